/*
 * Serializable reward: a type and an index that defaults to 1.
 */
using System;

[Serializable]
public class ChallengeRewardData
{
    public RewardType RewardType;
    public int RewardIndex = 1;
}
