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
}
