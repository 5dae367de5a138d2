/*
 * Implements the analytics interface without reporting anything. Apart from the lazily created
 * singleton that survives scene loads, only Init, OnLevelStart and OnLevelFinish write a log line,
 * and every other event method is empty. Using this handler where an IAnalyticsHandler is expected
 * turns all tracking off while every call site stays unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

namespace Jalnono.Tools
{
    /// <summary>
    /// 空统计
    /// </summary>
    public class AnalyticsDummyHandler : MonoBehaviour, IAnalyticsHandler
    {
        /// <summary>
        /// Same pattern as the other handlers: the first read builds a persistent GameObject, and
        /// later reads reuse it.
        /// </summary>
        public static AnalyticsDummyHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    // 自动生成管理对象
                    GameObject adsManagerObj = new GameObject();
                    instance = adsManagerObj.AddComponent<AnalyticsDummyHandler>();
                    adsManagerObj.name = nameof(AnalyticsDummyHandler);

                    // 保证在切换场景时，该管理对象不会被销毁
                    GameObject.DontDestroyOnLoad(adsManagerObj);
                }

                return instance;
            }
        }
        private static AnalyticsDummyHandler instance;

        public void Init(AppConfigs appConfigs)
        {
            Debug.Log("Init");
        }

        public void OnLevelStart(int levelIndex)
        {
            Debug.Log("OnLevelStart " + levelIndex);

        }

        public void OnLevelJump(int levelIndex)
        {

        }

        public void OnLevelUseItem(int levelIndex, int itemIndex)
        {

        }

        /// <summary>
        /// Logs only the level index; the coin and cash counts are discarded.
        /// </summary>
        public void OnLevelFinish(int levelIndex, float coinCount, float cashCount)
        {
            Debug.Log("OnLevelFinish " + levelIndex);
        }

        public void OnRedpackShow(string redpackType, int result, float cashCount)
        {
        }

        public void OnCoinChanged(int changeCount)
        {
        }

        public void OnTotalCashChanged(float totalCash)
        {
        }
        public void OnWithdrawSucceed(float withdrawCount)
        {
        }

        public void OnThemeChanged(int index)
        {
        }

        public void OnBottleChanged(int index)
        {
        }

        /// <summary>
        /// AnalyticsManager has no method that forwards to this string overload; it only forwards
        /// to the int overload above.
        /// </summary>
        public void OnLevelFinish(string levelId)
        {
        }

        /// <summary>
        /// Events are discarded outright, so nothing is queued here, unlike the cache kept by
        /// AnalyticsVivoHandler.
        /// </summary>
        public void ThinkingTrack(string key, Dictionary<string, object> properties)
        {
        }

        public void SendEventCash(float totalCash)
        {
        }

        public void SendEventPay(float totalPay)
        {
        }

        public void SendEventMaxLevel(int maxLevel)
        {
        }
    }
}
