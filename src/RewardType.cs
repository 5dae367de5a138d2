/// <summary>
/// Lists the kinds of reward; Bottle is the default value 0.
/// </summary>
public enum RewardType
{
    Bottle,
    UndoTime,
    BottleSkin,
    Background
}
