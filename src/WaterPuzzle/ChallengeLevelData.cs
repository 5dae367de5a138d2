using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace WaterPuzzle
{
    [CreateAssetMenu(menuName = "WaterPuzzle/ChallengeLevelData", fileName = "ChallengeLevelData", order = 2)]
    public class ChallengeLevelData : ScriptableObject
    {
        /// <summary>
        ///  关卡提示次数：当前使用三倍色块，TwoColorBlockCount = 1，ThreeColorBlockCount = 0
        ///  反之，关卡当前使用两倍色块，ThreeColorBlockCount = 1，TwoColorBlockCount = 0
        /// </summary>
        public int TwoColorBlockCount;

        /// <summary>
        /// Only one of this and TwoColorBlockCount is 1, as the summary above says.
        /// </summary>
        public int ThreeColorBlockCount;

        /// <summary>
        /// 0 1 0
        /// 2 -1 -1
        /// </summary>
        public string Solution;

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
}
