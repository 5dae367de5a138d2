using UnityEngine;

/// <summary>
/// Game-wide limits and coin rewards.
/// </summary>
public class GameDefine : ScriptableObject
{
    public int undoLimit;
    public int emptyBottleLimit;
    public int normalCoinGain;
}
