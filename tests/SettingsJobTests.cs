/*
 * Runs the host for the settings page, shop selection, speed-up timing, exiting with escape and
 * language choice. Where a test must see what a previous run saved, it reuses one folder through
 * RunIn, so the second process reads the first one's GameData.sav. Saves seed login days, reward
 * counts, timers and an offline time so each flow starts where its check needs it.
 */
using System;
using System.IO;
using Xunit;

public class SettingsJobTests
{
    const string Play = "wait 2;click Start/clickBtn;";

    [Fact]
    public void SettingsKeepSoundOffAndOpenLinksAndShop()
    {
        // Both runs share this folder, so the second one starts with the sound setting the first
        // one saved.
        string dir = Directory.CreateTempSubdirectory("watersort").FullName;
        string o = HostRun.RunIn(dir, Play + "click Main/btnSetting;click Info/soundBtn;click Info/userProtocol;click Info/privacyPolicy;click Info/shopBtn;show");
        Assert.Contains("Info/pIdText = PId 100001", o);
        Assert.Contains("Info/playerIdText = PlayerId 200001", o);
        Assert.Contains("Audio ReleaseMusic", o);
        Assert.Contains("OpenURL https://games.example/legal/conditioncn.html", o);
        Assert.Contains("OpenURL https://games.example/legal/privacycn.html", o);
        Assert.Contains("pages: Main Info Shop", o);
        // A fresh run with the saved setting prints no audio call at all, not even music.
        Assert.DoesNotContain("Audio", HostRun.RunIn(dir, Play + "wait 1"));
    }

    [Fact]
    public void ChallengeRewardUnlocksASkinTheShopThenSelects()
    {
        // Login day 7 with six rewards taken: the challenge's normalBtn grants bottle skin 1. In
        // the shop, the script then clicks background 1, bottle 2 and bottle 1.
        string o = HostRun.Run(Play + "click Main/btnChallenge;click Challenge/clickBtn;click Main/btnSkipLevel;wait 1;click ChallengeLevelSettle/normalBtn;click Main/btnSetting;click Info/shopBtn;click Shop/backgroundBtn;click Shop/contentFields/1/contentFieldBtn;click Shop/bottleBtn;click Shop/contentFields/2/contentFieldBtn;click Shop/contentFields/1/contentFieldBtn",
            "{\"CurLevelIndex\":6,\"loginDayNum\":7,\"GETRewardTimes\":6}");
        Assert.Contains("UserSet bootle=1", o);
        // The tail from the last Open sound covers only the shop clicks. There, only skin 1 is
        // applied, and clicking background 1 and bottle 2 sets nothing.
        string shop = HostRun.After(o, "Audio PlaySound Open");
        Assert.Contains("UserSet bootle=1", shop);
        Assert.DoesNotContain("bootle=2", shop);
        Assert.DoesNotContain("theme=", shop);
        // Day 14's challenge, played to the end, pays the last reward: the forest background.
        string pours = HostRun.Pours("0 6", "2 6", "0 2", "0 7", "2 0", "2 7", "1 2", "4 2", "4 0", "4 6", "3 4", "1 3", "1 2", "1 4", "5 6", "5 7", "3 5", "3 7", "5 3", "4 5");
        // Login day 14 with thirteen rewards taken; the twenty pours finish the level before
        // normalBtn is clicked.
        o = HostRun.Run(Play + "click Main/btnChallenge;click Challenge/clickBtn;wait 1;" + pours + "wait 2;click ChallengeLevelSettle/normalBtn",
            "{\"CurLevelIndex\":6,\"loginDayNum\":14,\"GETRewardTimes\":13}");
        Assert.Contains("UserSet theme=1", o);
    }

    [Fact]
    public void SpeedUpRunsFasterUntilTheTimerEndsAndLosesOfflineMinutes()
    {
        // offLineTime is one minute ago in DateTime.ToBinary form, so the 150-second LeftTime
        // loses that minute at start. Show 1 is mid-pour at double speed, and the wait 90 after it
        // lets the timer run out. Shows 2, 3 and 4 are a normal-speed pour, the speed page on a
        // second visit, and a pour after another speed-up.
        string o = HostRun.Run(Play + "wait 1;tap 0;tap 4;wait 0.4;show;wait 90;tap 3;tap 5;wait 0.4;show;click Main/btnSpeedUp;click SpeedUp/clickBtn;wait 0.5;click Main/btnSpeedUp;show;click SpeedUp/clickBtn;wait 0.5;tap 1;tap 0;wait 0.4;show",
            "{\"CurLevelIndex\":6,\"LeftTime\":150,\"SpeedUpScale\":2,\"offLineTime\":" + DateTime.Now.AddMinutes(-1).ToBinary() + "}");
        string[] shows = o.Split("pages:");
        Assert.Contains("time = 0:1:2", shows[1]);
        // The fraction after 0x0 means the pour is partway through only 0.4 seconds in.
        Assert.Contains("bottle 4: 0x0.", shows[1]);
        Assert.Contains("timescale return to normal", shows[1]);
        // The newline pins the count at exactly 0, meaning the normal-speed pour has moved nothing
        // yet.
        Assert.Contains("bottle 5: 3x0\n", shows[2]);
        Assert.Contains("SpeedUp/speedText = Speed x3", shows[3]);
        Assert.Contains("time = 0:19:5", shows[4]);
        Assert.Contains("bottle 0: 3x1 2x1 1x2\n", shows[4]);
    }

    [Fact]
    public void ProgressIsRestoredAndTheTimeStoredWhenEscapeExits()
    {
        string dir = Directory.CreateTempSubdirectory("watersort").FullName;
        // pause and then escape exit the game, so the show afterward prints no dump.
        string o = HostRun.RunIn(dir, Play + "wait 1;tap 0;tap 1;wait 4;click RedEnvelope/getRewardBtn;wait 3;click Settle/middleNextLevelBtn;pause;key escape;show");
        Assert.DoesNotContain("pages:", HostRun.After(o, "AndroidHandler ExitGame"));
        // The save holds a nonzero offline time, written on exit.
        Assert.DoesNotContain("\"offLineTime\": 0", File.ReadAllText(Path.Combine(dir, "Save", "GameData.sav")));
        // A second run in the same folder resumes at level 2 with the 3.88 from level 1's
        // envelope.
        o = HostRun.RunIn(dir, Play + "show");
        Assert.Contains("Main/textLevel =  2 ", o);
        Assert.Contains("Main/textCashPool = 3.88 yuan", o);
    }

    [Fact]
    public void TextFollowsTheSystemLanguage()
    {
        // The first show runs before start, while the loading page is up. The language comes from
        // LC_ALL, which RunIn sets.
        string zh = HostRun.Run("show;" + Play + "show", null, "zh_CN.UTF-8");
        Assert.Contains("SceneLoading/text = 加载中 1%", zh);
        Assert.Contains("Main/btnSpeedUp/time = 加速", zh);
        Assert.Contains("Main/btnSpeedUp/time = Speed up", HostRun.Run(Play + "show", null, "en_US.UTF-8"));
    }
}
