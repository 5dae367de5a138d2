/*
 * Holds the game's level lists and presentation data in one ScriptableObject. Its lookups return
 * null instead of throwing when an index is out of range or a name is absent. The two random
 * pickers collect the indices of skins or backgrounds whose names are missing from the saved
 * record's lists and return one of them. Both pickers share a scratch list that each call clears
 * first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace WaterPuzzle
{
    [CreateAssetMenu(menuName = "WaterPuzzle/Puzzle Database", fileName = "Puzzle Database", order = 1)]
    public class PuzzleDatabase : ScriptableObject
    {
        public LevelData[] LevelData;
        public LevelData[] ChallengeLevelData;
        public LevelData[] NormalChallengeLevelData;
        public int[] challengeRedEnvelope = new int[] { 1, 2, 1, 2, 1, 1, 8 };
        public float[] CameraSize = { 6f, 6f, 6f, 6f, 6.5f, 7f, 7f, 7.8f };
        public Vector2 BottleSize = new Vector2(90f, 320f);
        public Vector2 ReferenceResolution = new Vector2(432f, 768f);
        public Color[] Palette;
        public List<BottleSkinData> Skins;
        public List<BgData> BackGrounds;

        public List<CashRuleData> cashRules;
        public List<ChallengeRewardData> challengeRewardDatas;

        #region ![Editor View Param]
        
        public Vector2 BottleSizeEditor = new Vector2(34f, 244f);
        public float BottleThicknessEditor = 4f;
        public float BottleTopSpaceEditor = 40f;
        public Color BackgroundColorEditor = Color.black;

        #endregion

        /// <summary>
        /// Accepts 0 to LevelData.Length − 1; a negative index, or one at or past the end, returns
        /// null, so callers can treat null as no such level.
        /// </summary>
        public LevelData GetLevel(int index)
        {
            if (index < 0 || index >= LevelData.Length)
            {
                return null;
            }

            return LevelData[index];
        }

        public LevelData GetChallengeLevel(int index)
        {
            if (index < 0 || index >= ChallengeLevelData.Length)
            {
                return null;
            }

            return ChallengeLevelData[index];
        }

        public LevelData GetNormalChallengeLevel(int index)
        {
            if (index < 0 || index >= NormalChallengeLevelData.Length)
            {
                return null;
            }

            return NormalChallengeLevelData[index];
        }

        /// <summary>
        /// Scans in order and returns the first skin with an exactly equal name, so any later
        /// entries with a duplicate name are never returned.
        /// </summary>
        public BottleSkinData GetSkinDataByName(string name)
        {
            foreach (var skin in Skins)
            {
                if (skin.Name == name)
                {
                    return skin;
                }
            }

            return null;
        }
        
        public BgData GetBgDataByName(string name)
        {
            foreach (var bg in BackGrounds)
            {
                if (bg.Name == name)
                {
                    return bg;
                }
            }

            return null;
        }

        private List<int> tempIndexList = new List<int>();
        /// <summary>
        /// Collects only the indices of names that are not present in UnlockedBottleNames, so the
        /// result is one of the entries missing from that list.
        /// </summary>
        public int RandomGetUnlockBottleIndex()
        {
            tempIndexList.Clear();
            var unlockNames = RecordManager.RecordData.UnlockedBottleNames;
            for (var index = 0; index < Skins.Count; index++)
            {
                if (!unlockNames.Contains(Skins[index].Name))
                {
                    tempIndexList.Add(index);
                }
            }

            // If every skin name is in the list, tempIndexList is empty, Random.Range(0, 0)
            // returns 0, and indexing the empty list throws ArgumentOutOfRangeException.
            int randomIndex = UnityEngine.Random.Range(0, tempIndexList.Count);
            return tempIndexList[randomIndex];
        }

        /// <summary>
        /// Works the same way as the skin picker, applied to BackGrounds and UnlockBgNames, and
        /// throws the same way when no name remains.
        /// </summary>
        public int RandomGetUnlockBgIndex()
        {
            tempIndexList.Clear();
            var unlockNames = RecordManager.RecordData.UnlockBgNames;
            for (var index = 0; index < BackGrounds.Count; index++)
            {
                if (!unlockNames.Contains(BackGrounds[index].Name))
                {
                    tempIndexList.Add(index);
                }
            }

            int randomIndex = UnityEngine.Random.Range(0, tempIndexList.Count);
            return tempIndexList[randomIndex];
        }
    }
}
