/*
 * Drives the built game through HostRun with a scripted command list and a seeded save, then
 * searches the printed output for the daily calendar challenge, the first and second normal
 * challenge, and the ad and analytics calls made at level start. Most checks split the output on
 * "pages:", so shows[n] is the text after the n-th show command, up to the next one. Adding or
 * removing a show in a script therefore shifts every later index.
 */
using Xunit;

public class ChallengeJobTests
{
    /// <summary>
    /// CurLevelIndex is zero-based: index 4 is displayed as level 5, which the normal challenge
    /// test checks after returning to play.
    /// </summary>
    const string Level5 = "{\"CurLevelIndex\":4}";

    [Fact]
    public void DailyChallengeFromTheCalendarPaysADoubledRewardAndTheTimeLimitFailsTheNext()
    {
        // Each "a b" becomes a tap on a, a tap on b and a three-second wait; these seven pours end
        // the challenge, and the settle page's reward button is clicked next.
        string moves = HostRun.Pours("1 3", "0 1", "2 0", "2 3", "1 2", "0 1", "0 3");
        // Show order: 1 is the calendar, 2 is the started challenge, 3 follows the pours, 4
        // follows the reward, 5 and 6 are two and 121 seconds into a second attempt, 7 follows the
        // failed page's button, and 8 follows a skip and the settle page's return. loginDayNum 2
        // in the save picks the calendar entry.
        string output = HostRun.Run("wait 3;click Start/clickBtn;wait 1;click Main/btnChallenge;wait 1;show;click Challenge/clickBtn;wait 1;show;"
            + moves + "show;click ChallengeLevelSettle/rewardBtn;wait 1;show;click Challenge/clickBtn;wait 2;show;wait 119;show;click ChallengeLevelFailed/clickBtn;wait 1;show;"
            + "click Main/btnChallenge;wait 1;click Challenge/clickBtn;wait 1;click Main/btnSkipLevel;wait 1;click ChallengeLevelSettle/returnBtn;wait 1;show",
            "{\"CurLevelIndex\":4,\"loginDayNum\":2}");
        Assert.Contains("Challenge/contentFields/0/btnGet on", output);
        Assert.Contains("Main/challengeTitle/steps = 12", output);
        Assert.Contains("ChallengeLevelSettle/rewardAmountText = X1", output);
        Assert.Contains("ChallengeLevelSettle/redEnvelopeAmountText = 2 yuan", output);
        // The pool holds twice the 2 yuan shown on the settle page once rewardBtn is taken.
        Assert.Contains("Main/textCashPool = 4 yuan", output);
        // FormatTime prints hours, minutes and seconds without zero padding. The later wait 119
        // runs this clock out, which opens the failed page.
        Assert.Contains("Main/textChallengeTimeClock = 0:1:57", output);
        Assert.Contains("ChallengeLevelFailed/retryBtn on", output);
        string[] shows = output.Split("pages:");
        // Each token is a colour index followed by its layer count, so bottle 0 holds four single
        // layers again after the failed page's button.
        Assert.Contains("bottle 0: 0x1 2x1 1x1 0x1", shows[7]);
        // The reward page's return pays nothing and brings back the calendar over play.
        Assert.Contains(" Main Challenge", shows[8]);
        Assert.Contains("Main/textCashPool = 4 yuan", shows[8]);
    }

    [Fact]
    public void FirstNormalChallengeIntroStartsItAndItsSettleReturnsToPlay()
    {
        // Show order: 1 is the first challenge after its intro, 2 follows a skip, 3 follows the
        // settle page's close, 4 is the second visit's start, and 5 follows its skip.
        string output = HostRun.Run("wait 3;click Start/clickBtn;wait 1;click Main/btnNormalChallenge;wait 1;click FirstNormalChallenge/confirmBtn;wait 1;show;"
            + "click Main/btnSkipLevel;wait 1;show;click NormalChallengeLevelSettle/closeBtn;wait 1;show;"
            + "click NormalChallenge/confirmBtn;wait 1;show;click Main/btnSkipLevel;wait 1;show", Level5);
        string[] shows = output.Split("pages:");
        // The challenge board has at least eight bottles. By show 3 the level 5 board has no
        // bottle 4, so those extra bottles are gone.
        Assert.Contains("bottle 7: ", shows[1]);
        Assert.Contains("NormalChallengeLevelSettle/closeBtn", shows[2]);
        // The leading space keeps this from matching a longer page name that ends with the same
        // words.
        Assert.Contains(" Main NormalChallenge", shows[3]);
        Assert.Contains("Main/textLevel =  5 ", shows[3]);
        Assert.DoesNotContain("bottle 4", shows[3]);
        // The second visit's start button plays normal challenge 2; its end pays no daily reward.
        Assert.Contains("bottle 0: 2x1 1x1 0x1 5x1", shows[4]);
        Assert.Contains("NormalChallengeLevelSettle/closeBtn", shows[5]);
        // The leading space makes sure NormalChallengeLevelSettle does not satisfy this check.
        Assert.DoesNotContain(" ChallengeLevelSettle", shows[5]);
    }

    [Fact]
    public void AdsAndAnalyticsReachTheirStandIns()
    {
        // Save index 9 is level 10, so the level_start event carries level_id=10.
        string output = HostRun.Run("wait 5;click Start/clickBtn;wait 2", "{\"CurLevelIndex\":9}");
        Assert.Contains("MainActivity ShowBanner Level_Start Bottom", output);
        Assert.Contains("MainActivity ShowInterstitial In_Level", output);
        int ready = output.IndexOf("AndroidHandler OnRqGameInitted");
        // ready >= 0 rules out a missing init line; the order then requires the init callback to
        // print before the first level's analytics event.
        Assert.True(ready >= 0 && ready < output.IndexOf("ThinkingAnalytics Track level_start level_id=10"), output);
    }
}
