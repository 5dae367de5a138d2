/*
 * Checks the wallet side of play through the host: the settle page's progress bar, cash pool and
 * coins, claiming a skipped envelope by video, paying and refusing withdrawal tiers, the record
 * list and the rating prompt. Sixth seeds level 7 with a cash pool of 5 and 7 ads, and ThreeAds
 * adds videos through the speed-up page.
 */
using System.Text.RegularExpressions;
using Xunit;

public class WalletJobTests
{
    const string Play = "wait 3;click Start/clickBtn;wait 1;";
    // Level 7: three speed-up videos, each reported to the server (3 ads, level 7, the cash pool).
    const string ThreeAds = "click Main/btnSpeedUp;wait 0.5;click SpeedUp/clickBtn;wait 1;";
    /// <summary>
    /// Index 6 is level 7, matching the level named in the comment above.
    /// </summary>
    const string Sixth = "{\"CurLevelIndex\":6,\"CashPool\":5,\"totalADNum\":7}";

    [Fact]
    public void SettleFillsTheBarAndPoolThenOpensWalletAndNextLevel()
    {
        // Show 1 is taken one second after the envelope and show 2 four seconds later. Between
        // them the pool text goes from 0 to 3.88, so the pool fills over time. Shows 3 and 4
        // follow the cash button and the next-level button.
        string output = HostRun.Run(Play + "tap 0;tap 1;wait 4;click RedEnvelope/getRewardBtn;wait 1;show;wait 4;show;"
            + "click Settle/getCashBtn;wait 1;show;click Settle/middleNextLevelBtn;wait 1;show");
        Assert.DoesNotContain("ShowRewardVideo", output);
        Assert.Contains("Settle/sliderText = 33%", output);
        Assert.Contains("Settle/cashPoolText = 0 yuan", output);
        Assert.Contains("Settle/cashPoolText = 3.88 yuan", output);
        Assert.Contains("Settle/coinAmountText = 10", output);
        // Exactly one withdrawal sound plays.
        Assert.Single(Regex.Matches(output, "PlaySound Withdrawal"));
        Assert.Contains("pages: Settle Wallet", output);
        string main = HostRun.After(output, "pages:");
        Assert.Contains("Main/textLevel =  2 ", main);
        Assert.Contains("Main/textCoin = 10", main);
    }

    [Fact]
    public void EnvelopeSkippedThenClaimedFromSettleAfterVideo()
    {
        // Level 3 is skipped to its envelope, and the envelope's next button passes it by. It is
        // then claimed from the settle page, which plays the double-bonus video.
        string output = HostRun.Run(Play + "click Main/btnSkipLevel;wait 2;show;click RedEnvelope/nextLevelBtn;wait 1;"
            + "click Settle/redEnvelopeBtn;wait 2;click RedEnvelope/getRewardBtn;wait 6;show", "{\"CurLevelIndex\":2}");
        Assert.Contains("pages: RedEnvelope", output);
        Assert.Contains("MainActivity ShowRewardVideo Double_Bonus_LevelEnd", output);
        Assert.Matches(@"Settle/cashPoolText = 0\.[23]\d* yuan", HostRun.After(output, "pages:"));
    }

    [Fact]
    public void WithdrawPaysAFullTierAndAServerRefusalReloads()
    {
        // Show 1 is the wallet, with two tiers at 100%. Show 2 is after tier 0 pays 0.3, so the
        // pool drops from 5 to 4.7. Show 3 is after tier 1 is refused, and the reloaded counts
        // leave no bar full.
        string output = HostRun.Run(Play + ThreeAds + ThreeAds + ThreeAds + "click Main/btnRedEnvelope;wait 1;show;"
            + "click Wallet/contentFieldFather/0/getCashBtn;wait 0.5;show;click Wallet/contentFieldFather/1/getCashBtn;wait 0.5;show", Sixth);
        string[] shows = output.Split("pages:");
        Assert.Equal(2, Regex.Matches(shows[1], "100%").Count);
        Assert.Contains("Wallet/infoText = Withdrawal successful", shows[2]);
        Assert.Contains("Wallet/cashPoolText = 4.7 yuan", shows[2]);
        Assert.DoesNotContain("0.3 yuan", shows[2]);
        Assert.Contains("Wallet/infoText = Not enough videos watched", shows[3]);
        Assert.DoesNotContain("100%", shows[3]);
    }

    [Fact]
    public void RecordsListWhatTheServerPaid()
    {
        string output = HostRun.Run(Play + "click Main/btnRedEnvelope;wait 1;click Wallet/recordText;wait 1;show;click Record/closeBtn;"
            + ThreeAds + ThreeAds + ThreeAds + "click Wallet/contentFieldFather/0/getCashBtn;wait 0.5;click Wallet/recordText;wait 1;show", Sixth);
        // Removing \r lets the empty-list check work on either line ending. Before any withdrawal,
        // the record text is empty.
        Assert.Contains("Record/recordText = \n", output.Replace("\r", ""));
        // After the first tier is paid, the list shows one line: a timestamp, 0.3 yuan and the
        // success text.
        Assert.Matches(@"Record/recordText = \d{4}-\d\d-\d\d [\d:]+  0\.3 yuan  Withdrawn successfully", HostRun.After(output, "pages:"));
    }

    [Fact]
    public void SixthLevelSettleAsksForARatingThatOpensTheMarket()
    {
        // Index 5 is level 6. Skipping opens the settle page with the rating page over it.
        string output = HostRun.Run(Play + "click Main/btnSkipLevel;wait 1;show;click Rate/clickBtn;wait 1;show", "{\"CurLevelIndex\":5}");
        Assert.Contains("pages: Settle Rate", output);
        Assert.Contains("MainActivity GotoMarket", output);
        // The newline after Settle shows the rating page closed once the market opened.
        Assert.Contains("pages: Settle\n", HostRun.After(output, "pages:").Replace("\r", ""));
    }
}
