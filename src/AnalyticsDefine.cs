/*
 * Collects the event ids and parameter dictionaries used for analytics calls. Constant ids name
 * the events, and three one-entry dictionaries tag an open, ad or close action. Helper methods
 * build per-event parameters, turning each integer into a string. The action dictionaries are
 * static readonly: the field cannot be reassigned, but their contents can still be changed by any
 * caller.
 */
using System.Collections.Generic;

public static class AnalyticsDefine
{
    public const string UnlockCarEventId = "UnlockCar";

    public const string FinishLevelEventId = "FinishLevel";

    public const string SupriseBoxPageEventId = "SupriseBox";

    public const string ExtraCoinPageEventId = "ExtraCoin";

    public const string LotteryPageEventId = "Lottery";

    public const string GarageEventId = "Garage";

    public static readonly Dictionary<string, string> OpenAction = new Dictionary<string, string>()
    {
        { "Action1", "Open" }
    };

    public static readonly Dictionary<string, string> AdAction = new Dictionary<string, string>() 
    {
        { "Action2", "Ad" }
    };

    public static readonly Dictionary<string, string> CloseAction = new Dictionary<string, string>()
    {
        { "Action3", "Close" }
    };

    /// <summary>
    /// Level 12 gives "Level_12".
    /// </summary>
    public static string GetLevelEventId(int level) => "Level_" + level;

    public static Dictionary<string, string> GetUnlockCarEventParams(int carIndex, int levelCount)
    {
        // Each call returns a new dictionary, so a caller can add keys without affecting other
        // events.
        return new Dictionary<string, string>
        {
            {
                "CarIndex",
                carIndex.ToString()
            },
            {
                "LevelCount",
                levelCount.ToString()
            }
        };
    }

    public static Dictionary<string, string> GetFinishLevelEventParams(int levelIndex, int starCount)
    {
        return new Dictionary<string, string>
        {
            {
                "LevelIndex",
                levelIndex.ToString()
            },
            {
                "StarCount",
                starCount.ToString()
            }
        };
    }
}
