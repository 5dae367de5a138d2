using Xunit;

public class ChallengeJobTests
{
    const string Level5 = "{\"CurLevelIndex\":4}";

    [Fact]
    public void DailyChallengeFromTheCalendarPaysADoubledRewardAndTheTimeLimitFailsTheNext()
    {
        string moves = "";
        foreach (string m in new[] { "1 3", "0 1", "2 0", "2 3", "1 2", "0 1", "0 3" })
            moves += "tap " + m.Replace(" ", ";tap ") + ";wait 3;";
        string output = HostRun.Run("wait 3;click Start/clickBtn;wait 1;click Main/btnChallenge;wait 1;show;click Challenge/clickBtn;wait 1;show;"
            + moves + "show;click ChallengeLevelSettle/rewardBtn;wait 1;show;click Challenge/clickBtn;wait 2;show;wait 119;show;click ChallengeLevelFailed/clickBtn;wait 1;show",
            "{\"CurLevelIndex\":4,\"loginDayNum\":2}");
        Assert.Contains("Challenge/contentFields/0/btnGet on", output);
        Assert.Contains("Main/challengeTitle/steps = 12", output);
        Assert.Contains("ChallengeLevelSettle/rewardAmountText = X1", output);
        Assert.Contains("ChallengeLevelSettle/redEnvelopeAmountText = 2 yuan", output);
        Assert.Contains("Main/textCashPool = 4 yuan", output);
        Assert.Contains("Main/textChallengeTimeClock = 0:1:57", output);
        Assert.Contains("ChallengeLevelFailed/retryBtn on", output);
        string end = HostRun.After(output, "pages:");
        Assert.Contains("pages: Main", end);
        Assert.Contains("bottle 0: 0x1 2x1 1x1 0x1", end);
    }

    [Fact]
    public void FirstNormalChallengeIntroStartsItAndItsSettleReturnsToPlay()
    {
        string output = HostRun.Run("wait 3;click Start/clickBtn;wait 1;click Main/btnNormalChallenge;wait 1;click FirstNormalChallenge/confirmBtn;wait 1;show;"
            + "click Main/btnSkipLevel;wait 1;show;click NormalChallengeLevelSettle/closeBtn;wait 1;show", Level5);
        Assert.Contains("bottle 7: ", output);
        Assert.Contains("pages: NormalChallengeLevelSettle", output);
        string end = HostRun.After(output, "pages:");
        Assert.Contains("pages: Main NormalChallenge", end);
        Assert.Contains("Main/textLevel =  5 ", end);
        Assert.DoesNotContain("bottle 4", end);
    }

    [Fact]
    public void AdsAndAnalyticsReachTheirStandIns()
    {
        string output = HostRun.Run("wait 5;click Start/clickBtn;wait 2", "{\"CurLevelIndex\":9}");
        Assert.Contains("MainActivity ShowBanner Level_Start Bottom", output);
        Assert.Contains("MainActivity ShowInterstitial In_Level", output);
        int ready = output.IndexOf("AndroidHandler OnRqGameInitted");
        Assert.True(ready >= 0 && ready < output.IndexOf("ThinkingAnalytics Track level_start level_id=10"), output);
    }
}
