/*
 * Calls the game's own classes in this process rather than through the host. The GameScene fixture
 * loads the game scene once for the whole class, so every test shares its static state, and a test
 * that changes levels, flags or pages puts them back in a finally block. The tests cover record
 * setter caps, out-of-range database lookups, time formatting, pour rules, the challenge step
 * limit and the wallet's refusal messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using I2.Loc;
using Jalnono.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;
using WaterPuzzle;
using Xunit;

// The game scene, built once in this process (static engine state), with a fresh save folder.
public class GameScene
{
    /// <summary>
    /// xUnit builds this once per test class through IClassFixture, before any test in RuleTests
    /// runs.
    /// </summary>
    public GameScene()
    {
        // Set before the scene loads, so the save is read from and written to an empty temporary
        // folder.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("watersort").FullName);
        SceneManager.Register("Game", Scenes.BuildGame);
        SceneManager.LoadScene("Game");
        // One second of engine time lets the scene's start-up finish before any test touches the
        // managers.
        Engine.Run(1);
        // Forces English so the infoText comparisons match whatever the machine's locale is.
        LocalizationManager.CurrentLanguage = "English";
    }
}

// Rules the jobs rest on, called on the game's own classes.
public class RuleTests : IClassFixture<GameScene>
{
    /// <summary>
    /// Both are the managers' live static collections, not copies, so they reflect each tap as it
    /// happens.
    /// </summary>
    static List<BottleController> Bottles => BottlesManager.bottleControllers;
    static Stack<BottlesManager.BottleMoveData> Moves => BottlesManager.MoveOpStack;

    /// <summary>
    /// Calls the same hit check that a touch on a bottle goes through.
    /// </summary>
    static void Tap(params int[] ns) { foreach (int n in ns) BottlesManager.CheckHitBottle(Bottles[n]); }

    [Fact]
    public void RecordSettersCapAndClamp()
    {
        var r = new RecordData();
        GameDefine d = GameController.GameDefine;
        // Setters cap at the GameDefine limits: one over stores the limit, while one under is kept
        // as given.
        r.UndoTimes = d.undoLimit + 1; Assert.Equal(d.undoLimit, r.UndoTimes);
        r.UndoTimes = d.undoLimit - 1; Assert.Equal(d.undoLimit - 1, r.UndoTimes);
        r.BottleAmount = d.emptyBottleLimit + 1; Assert.Equal(d.emptyBottleLimit, r.BottleAmount);
        r.BottleAmount = d.emptyBottleLimit - 1; Assert.Equal(d.emptyBottleLimit - 1, r.BottleAmount);
        // Coins cap at 99999, and the cash pool clamps negative values to 0.
        r.CoinCount = 100000; Assert.Equal(99999, r.CoinCount);
        r.CoinCount = 99998; Assert.Equal(99998, r.CoinCount);
        r.CashPool = -0.5; Assert.Equal(0, r.CashPool);
        r.CashPool = 1.25; Assert.Equal(1.25, r.CashPool);
    }

    [Fact]
    public void DatabaseLookupsOutOfRangeGiveNull()
    {
        var db = Resources.Load<PuzzleDatabase>("Puzzle Database");
        // Each lookup is paired with its backing array. Index -1 and index Length both give null,
        // while the last valid index returns the same element the array holds.
        foreach (var (get, list) in new (Func<int, LevelData>, LevelData[])[]
            { (db.GetLevel, db.LevelData), (db.GetChallengeLevel, db.ChallengeLevelData), (db.GetNormalChallengeLevel, db.NormalChallengeLevelData) })
        {
            Assert.Null(get(-1));
            Assert.Null(get(list.Length));
            Assert.Same(list[^1], get(list.Length - 1));
        }
        Assert.Null(db.GetSkinDataByName("none"));
        // A name that isn't found gives null, and the entry at index 1, looked up by its own name,
        // returns that same object.
        Assert.Same(db.Skins[1], db.GetSkinDataByName(db.Skins[1].Name));
        Assert.Null(db.GetBgDataByName("none"));
        Assert.Same(db.BackGrounds[1], db.GetBgDataByName(db.BackGrounds[1].Name));
    }

    /// <summary>
    /// 3725 seconds is 1 hour (3600), 2 minutes (120) and 5 seconds, printed with no zero padding.
    /// </summary>
    [Theory]
    [InlineData(3725, "1:2:5")]
    [InlineData(59, "0:0:59")]
    [InlineData(0, "0:0:0")]
    public void FormatTimeShowsHoursMinutesSeconds(int seconds, string shown) => Assert.Equal(shown, GameController.FormatTime(seconds));

    [Fact]
    public void PourRules()
    {
        GameController.Instance.StartLevel(1); // bottles 0 and 1 full (tops 1 and 0), bottle 2 empty
        Engine.Run(1);
        // Clears flags that start-up or an earlier test may have left set, so the checks below see
        // only these taps.
        GameController.IsBottleFull = GameController.IsColorWrong = false;
        Tap(0, 0, 2, 2); // tapping the selected bottle deselects it: no shake, no pour
        Assert.False(Bottles[0].isVibration);
        Assert.Empty(Moves);
        Tap(0, 1); // full target
        Assert.True(GameController.IsBottleFull);
        Assert.True(Bottles[1].isVibration);
        Engine.Run(0.5f);
        Tap(0, 2); // an empty target takes any colour
        Assert.Single(Moves);
        Assert.False(GameController.IsBottleFull || GameController.IsColorWrong);
        Engine.Run(3);
        // The earlier pour moved both colour-1 layers from bottle 0 onto the empty bottle 2,
        // giving 1x2. Bottle 1's colour 0 is refused there, so the move stack stays at one.
        Tap(1, 2); // colour 0 onto colour 1
        Assert.True(GameController.IsColorWrong);
        Assert.Single(Moves);
        Assert.Equal(new[] { "1x2" }, Scenes.Layers(Bottles[2]));
    }

    [Fact]
    public void ChallengeFailsWhenMovesReachTheStepLimit()
    {
        // Challenge 0 is limited by moves. The limit is lowered to 2 here and restored in finally,
        // because LevelData is shared.
        GameController.Instance.StartChallengeLevel(0); // a Steps challenge; bottle 3 empty
        Engine.Run(1);
        int steps = GameController.LevelData.steps;
        GameController.LevelData.steps = 2;
        try
        {
            Tap(0, 3); Engine.Run(3);
            // Undo pops the move and returns its step, so after the next pour the count is 1
            // again, not 2.
            BottlesManager.Undo(); Engine.Run(3); // gives the step back
            Tap(0, 3); Engine.Run(3);
            Assert.False(UIController.IsOpened(UIPageId.ChallengeLevelFailed));
            // The second counted move reaches the limit, and the failed page opens on this tap,
            // before any engine time passes.
            Tap(2, 0);
            Assert.True(UIController.IsOpened(UIPageId.ChallengeLevelFailed));
        }
        finally
        {
            GameController.LevelData.steps = steps;
            GameController.enterChallengeLevel = false;
            UIController.Close(UIPageId.ChallengeLevelFailed);
        }
    }

    [Theory]
    [InlineData("{\"ec\":0,\"status\":-1}", "Each tier can be withdrawn only once, and this one already has been")]
    [InlineData("{\"ec\":0,\"status\":-3}", "Not enough videos watched")]
    [InlineData("{\"ec\":0,\"status\":-4}", "Complete 3 levels to withdraw")]
    [InlineData("{\"ec\":0,\"status\":-5}", "Insufficient balance")]
    [InlineData("{\"ec\":1}", "Withdrawal request failed")]
    [InlineData("{\"ec\":-3}", "User OpenID error")]
    [InlineData("{\"ec\":9}", "wrong ec")]
    [InlineData(null, "Withdrawal failed, please try again later")]
    public void WithdrawalRefusalShowsItsReason(string answer, string text)
    {
        // Three ads reach the first tier, and clearing GetRMB[0] marks that tier as unclaimed, so
        // the button sends a request.
        RecordManager.RecordData.totalADNum = 3; // tier 1 reached, not yet claimed
        RecordManager.RecordData.GetRMB[0] = false;
        UIController.Open(UIPageId.Wallet);
        WalletPage page = UnityEngine.Object.FindObjectOfType<WalletPage>();
        page.GetComponentsInChildren<WalletContentField>()[0].getCashBtn.onClick.Invoke();
        // The server's answer as the device sends it (before the stand-in's, due next frame).
        AndroidHandler.Instance.SendMessage(answer == null ? "OnWithdrawFailed" : "OnWithdrawSuccess", answer ?? "");
        Assert.Equal(text, page.infoText.text);
        Engine.Run(0.5f);
        // Half a second later the host's own server reply has arrived and replaced the ad count
        // set above with 0.
        Assert.Equal(0, RecordManager.RecordData.totalADNum); // the ad count is reloaded from the server
    }
}
