/*
 * Settings asset holding coin amounts; the inspector limits each to 1–999.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LotteryDefine", menuName = "Settings/LotteryDefine")]
public class LotteryDefine : ScriptableObject
{
    [Range(1, 999)]
    public int[] CoinCount;
}
