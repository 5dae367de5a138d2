/*
 * Starts the host fresh or from a save and checks the first moments of play. Level 1 ends at the
 * red envelope after a single pour, and a saved level index is restored, with the challenge button
 * enabled once a new day counts a login.
 */
using Xunit;

public class StartJobTests
{
    [Fact]
    public void Level1PlaysToTheRedEnvelope()
    {
        string output = HostRun.Run("wait 3;show;click Start/clickBtn;wait 1;tap 0;tap 1;wait 4;show");
        Assert.Contains("pages: Start", output);
        string end = HostRun.After(output, "pages:");
        Assert.Contains("pages: RedEnvelope", end);
        Assert.Contains("RedEnvelope/rmbText = 3.88", end);
        Assert.Contains("bottle 1: 0x4", end);
    }

    [Fact]
    public void SavedLevelStartsAndANewDayCountsALogin()
    {
        // CurLevelIndex 4 is level 5. The stored day differs from today, so a login is counted.
        string save = "{\"CurLevelIndex\":4,\"GETRewardTimes\":1,\"year\":2020,\"month\":1,\"day\":1}";
        string output = HostRun.Run("wait 3;click Start/clickBtn;wait 1;click Main/btnChallenge;wait 1;show", save);
        Assert.Contains("Main/textLevel =  5 ", output);
        Assert.Contains("Challenge/clickBtn on", output);
    }
}
