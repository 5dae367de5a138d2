/*
 * Plays ordinary levels through the host process and reads the printed page dumps. The tests cover
 * pouring through to the red envelope and the settle page, refused pours and their tips, undo paid
 * for by a video, reset, extra bottles from stock and then from a video, and skipping mid-pour. Go
 * waits through start-up and presses the start button; each save seeds the level index and item
 * counts that the test needs.
 */
using Xunit;

public class PlayJobTests
{
    const string Go = "wait 3;click Start/clickBtn;wait 1;";
    /// <summary>
    /// Zero-based index 2 is level 3. Bottle 0 there starts as 0x1 1x2 0x1, and bottle 2 is empty.
    /// </summary>
    const string Level3 = "{\"CurLevelIndex\":2}";

    [Fact]
    public void PlayLevelsToTheEnvelopeThenTheSettlePage()
    {
        // Level 1 is solved by tap 0 then tap 1, and the first show captures the guide text while
        // bottle 0 is selected. On level 2 the opening tap 1;tap 1 selects and then deselects, so
        // the pours start at tap 0.
        string output = HostRun.Run(Go + "tap 0;show;tap 1;wait 4;show;click RedEnvelope/getRewardBtn;wait 3;click Settle/middleNextLevelBtn;wait 2;"
            + "tap 1;tap 1;tap 0;tap 2;wait 3;tap 1;tap 0;wait 3;tap 2;tap 1;wait 4;show");
        Assert.Contains("firstLevelGuide = Tap a bottle to pour it into another", output);
        Assert.Contains("pages: RedEnvelope", output);
        Assert.Contains("Audio PlaySound FillUp", output);
        // After keeps only the text from the last "pages:", which is the final dump.
        string end = HostRun.After(output, "pages:");
        Assert.Contains("pages: Settle", end);
        Assert.Contains("bottle 0: 0x4", end);
        Assert.Contains("bottle 1: 1x4", end);
    }

    [Fact]
    public void RefusedPourShakesAndTipsTwiceAtMost()
    {
        // The save seeds colorWrong at 2. Show 1 follows a pour into a full bottle, show 2 follows
        // a pour from empty bottle 2, and show 3 follows a real pour and then a wrong-colour tap.
        // That last tap logs IsColorWrong but shows no tip, because the count already stands at
        // its limit of two.
        string output = HostRun.Run(Go + "tap 0;tap 1;show;wait 0.5;tap 2;tap 0;show;wait 0.5;tap 1;tap 2;wait 3;tap 0;tap 2;show", "{\"CurLevelIndex\":2,\"colorWrong\":2}");
        Assert.Contains("Vibration Vibrate", output);
        string[] shows = output.Split("pages:");
        Assert.Contains("guideText = This bottle is full", shows[1]);
        // An empty source is refused with no tip of its own.
        Assert.DoesNotContain("guideText", shows[2]);
        Assert.Contains("IsColorWrong", output);
        Assert.DoesNotContain("guideText", shows[3]);
        Assert.Contains("bottle 2: 1x1", shows[3]);
    }

    [Fact]
    public void UndoWithNoChargeWatchesAVideoForFive()
    {
        // With no undo charges, the first click plays the "undo" video and grants five. The second
        // click spends one, leaving 4 and putting bottle 0 back as it started.
        string output = HostRun.Run(Go + "tap 0;tap 2;wait 3;click Main/btnUndo;wait 0.1;click Main/btnUndo;wait 0.1;show", "{\"CurLevelIndex\":2,\"UndoTimes\":0}");
        Assert.Contains("ShowRewardVideo undo", output);
        string end = HostRun.After(output, "pages:");
        Assert.Contains("textUndoTimes = 4", end);
        Assert.Contains("bottle 0: 0x1 1x2 0x1", end);
    }

    [Fact]
    public void ResetRestoresTheLevel()
    {
        string output = HostRun.Run(Go + "tap 0;tap 2;wait 3;show;click Main/btnReset;wait 1;show", Level3);
        Assert.Contains("bottle 2: 0x1", output);
        string end = HostRun.After(output, "pages:");
        Assert.Contains("bottle 0: 0x1 1x2 0x1", end);
        // The layer poured into bottle 2 has left it, so reset rebuilt the level rather than
        // adding to it.
        Assert.DoesNotContain("bottle 2: 0x1", end);
    }

    [Fact]
    public void ExtraBottleFromStockThenAfterAVideo()
    {
        string extra = "click Main/btnExtraBottle;wait 0.5;click ExtraBottle/clickBtn;wait 0.5;show;";
        // BottleAmount 1 pays for the first extra bottle from stock. After the reset the stock is
        // empty, so the second extra bottle needs the "level" video.
        string output = HostRun.Run(Go + extra + "click Main/btnReset;wait 1;" + extra, "{\"CurLevelIndex\":2,\"BottleAmount\":1}");
        int fromStock = output.IndexOf("bottle 3: ");
        // fromStock > 0 proves bottle 3 appeared, and the substring check proves no video came
        // before it.
        Assert.True(fromStock > 0 && !output.Substring(0, fromStock).Contains("ShowRewardVideo"), output);
        Assert.Contains("ShowRewardVideo level", output);
        string end = HostRun.After(output, "pages:");
        Assert.Contains("bottle 3: ", end);
        Assert.Contains("Main/btnExtraBottle off", end);
    }

    [Fact]
    public void SkipGoesToTheSettlePageAndOn()
    {
        // Skipped while a pour is under way: the next level's reset still works.
        string output = HostRun.Run(Go + "tap 0;tap 3;click Main/btnSkipLevel;wait 1;show;click Settle/nextLevelBtn;wait 2;show;click Main/btnReset", "{\"CurLevelIndex\":3}");
        Assert.Contains("pages: Settle", output);
        Assert.Contains("Main/textLevel =  5 ", HostRun.After(output, "pages:"));
        Assert.Contains("level_use_item level_id=5", output);
    }
}
