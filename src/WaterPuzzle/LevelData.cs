/*
 * Defines the serializable level asset. A LevelData ScriptableObject lists its bottles, and each
 * bottle holds WaterLayer entries made of an amount and a colour index. The asset also carries
 * step, time and bottle-count fields and a restriction type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace WaterPuzzle
{
    [CreateAssetMenu(menuName = "WaterPuzzle/LevelData", fileName = "LevelData", order = 2)]
    public class LevelData : ScriptableObject
    {
        /// <summary>
        ///  关卡提示次数：当前使用三倍色块，TwoColorBlockCount = 1，ThreeColorBlockCount = 0
        ///  反之，关卡当前使用两倍色块，ThreeColorBlockCount = 1，TwoColorBlockCount = 0
        /// </summary>
        public int TwoColorBlockCount;

        public int ThreeColorBlockCount;

        /// <summary>
        /// 0 1 0
        /// 2 -1 -1
        /// </summary>
        public string Solution;

        /// <summary>
        /// One entry per bottle, each holding its own layer list.
        /// </summary>
        public List<BottleData> BottleData;

        /// <summary>
        /// 当前关卡需要的步数
        /// </summary>
        public int steps;

        /// <summary>
        /// 当前关卡限制的时间
        /// </summary>
        public int time;

        /// <summary>
        /// 瓶子的数量
        /// </summary>
        public int bottles;

        public bool isNormalChallenge;

        /// <summary>
        /// Counts, across all bottles, the layers whose Amount truncates to block; for example,
        /// Amounts of 2.0 and 2.7 both count for block 2. A null bottle list or layer list throws.
        /// </summary>
        public int GetRealColorBlockCount(int block)
        {
            return BottleData.Sum(data =>
            {
                return data.WaterLayers.FindAll(layer => (int)layer.Amount == block).Count;
            });
        }

        /// <summary>
        /// 当前关卡 满色瓶子个数
        /// </summary>
        public int FullBottleCount = 2;
        
        /// <summary>
        /// 当前关卡 空瓶子个数
        /// </summary>
        public int EmptyBottleCount = 2;
        
        /// <summary>
        /// 当前关卡 限制类型
        /// </summary>
        public RestrictType restrictType = RestrictType.None;
    }

    [Serializable]
    public class BottleData
    {
        public List<WaterLayer> WaterLayers;

        public float GetTotalAmount()
        {
            return WaterLayers.Sum(layer => layer.Amount);
        }

        /// <summary>
        /// Compares every layer with the first. A single layer counts as one colour, and an empty
        /// list throws because WaterLayers[0] does not exist.
        /// </summary>
        public bool IsUniqueColor()
        {
            var color = WaterLayers[0].ColorIndex;
            for (int i = 1; i < WaterLayers.Count; i++)
            {
                if (WaterLayers[i].ColorIndex != color)
                {
                    return false;
                }
            }

            return true;
        }
    }

    [Serializable]
    public struct WaterLayer
    {
        public float Amount;

        public int ColorIndex;

        /// <summary>
        /// Both parameters are optional, so new WaterLayer(1f) gives colour index 0.
        /// </summary>
        public WaterLayer(float amount = 0.0f, int colorIndex = 0)
        {
            Amount = amount;
            ColorIndex = colorIndex;
        }

        public override string ToString()
        {
            return $"Amount: {Amount} Color: {ColorIndex}";
        }
    }
}
