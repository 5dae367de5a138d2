/// <summary>
/// Identifies UI pages by name. Values are implicit integers from 0 in declared order, so inserting
/// a member shifts every later number, including any that have been stored.
/// </summary>
public enum UIPageId
{
    Splash,
    Main,
    Settle,
    Rate,
    Info,
    Tips,
    Shop,
    Start,
    Wallet,
    RedEnvelope,
    Record,
    ExtraBottle,
    SpeedUp,
    Challenge,
    ChallengeLevelSettle,
    ChallengeLevelFailed,
    ChallengeLevelExit,
    NormalChallenge,
    FirstNormalChallenge,
    NormalChallengeLevelSettle,
}
