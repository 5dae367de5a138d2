/*
 * Reports game events to ThinkingAnalytics and sends a few values to the native MainActivity
 * class. Event methods build a property dictionary and route it through ThinkingTrack.
 * ThinkingTrack drops the event while AndroidHandler.rqGameIniited is false and queues it until
 * InitThinkingTrack has run. AndroidHandler.OnRqGameInitted sets that flag and then calls
 * InitThinkingTrack, which replays the queue. User-property methods call ThinkingAnalyticsAPI
 * directly, some behind the same flag check and some not.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using ThinkingAnalytics;
using System.Collections.Generic;

namespace Jalnono.Tools
{
    /// <summary>
    /// Vivo平台的统计分析
    /// </summary>
    public class AnalyticsVivoHandler : MonoBehaviour, IAnalyticsHandler
    {
        /// <summary>
        /// Read by AndroidHandler during its init callback as well as by AnalyticsManager, so both
        /// work on the same object and the same queue.
        /// </summary>
        public static AnalyticsVivoHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    //自动生成管理对象
                    GameObject adsManagerObj = new GameObject();
                    instance = adsManagerObj.AddComponent<AnalyticsVivoHandler>();
                    adsManagerObj.name = nameof(AnalyticsVivoHandler);

                    //保证在切换场景时，该管理对象不会被销毁
                    GameObject.DontDestroyOnLoad(adsManagerObj);
                }

                return instance;
            }
        }
        private static AnalyticsVivoHandler instance;
        private static AndroidJavaClass mainActivity;

        /// <summary>
        /// Events tracked before InitThinkingTrack are held here in order, with their event names.
        /// </summary>
        private List<KeyValuePair<string, Dictionary<string, object>>> thinkingCache = new List<KeyValuePair<string, Dictionary<string, object>>>();
        /// <summary>
        /// Becomes true in InitThinkingTrack and is never set back to false, so from then on
        /// ThinkingTrack sends events straight away.
        /// </summary>
        private bool thinkingInitted = false;


        public void Init(AppConfigs appConfigs)
        {
            Debug.Log("AnalyticsVivoHandler Init");
            mainActivity = new AndroidJavaClass("com.jalnono.sdk.MainActivity");
        }

        /// <summary>
        /// The flag is set before the replay so that each replayed ThinkingTrack call sends its
        /// event instead of appending to the list being iterated. Appending would make the foreach
        /// throw because the collection changed.
        /// </summary>
        public void InitThinkingTrack()
        {
            thinkingInitted = true;
            if (!AndroidHandler.rqGameIniited)
            {
                return;
            }

            if (thinkingCache.Count > 0)
            {
                foreach (KeyValuePair<string, Dictionary<string, object>> pair in thinkingCache)
                {
                    ThinkingTrack(pair.Key, pair.Value);
                }
            }
        }


        public void OnLevelStart(int levelIndex)
        {
            if (!AndroidHandler.rqGameIniited)
            {
                return;
            }
            var eventName = "level_start";
            var eventProperty = new Dictionary<string, object>() {
                { "level_id", levelIndex }, };
            ThinkingTrack(eventName, eventProperty);
        }

        public void OnLevelUseItem(int levelIndex, int itemIndex)
        {
            if (!AndroidHandler.rqGameIniited)
            {
                return;
            }
            var eventName = "level_use_item";
            var eventProperty = new Dictionary<string, object>() {
                { "level_id", levelIndex },
                { "item_id", itemIndex },
                };
            ThinkingTrack(eventName, eventProperty);
        }

        public void OnLevelFinish(int levelIndex, float coinCount, float cashCount)
        {
            // The native max-level call and the max_level user property run before the flag check,
            // so they are sent even before the backend is ready. Only the level_result event is
            // gated. Both need Init to have set mainActivity.
            mainActivity.CallStatic("SendEventMaxLevel", levelIndex);
            var maxLevelProperty = new Dictionary<string, object>() {
                { "max_level", levelIndex },
                };
            ThinkingAnalyticsAPI.UserSet(maxLevelProperty);

            if (!AndroidHandler.rqGameIniited)
            {
                return;
            }
            var eventName = "level_result";
            var eventProperty = new Dictionary<string, object>() {
                { "level_id", levelIndex },
                { "gold_nums", coinCount },
                { "redpack_nums", cashCount },
                { "win_lose", 1 }, };
            ThinkingTrack(eventName, eventProperty);
        }

        public void OnRedpackShow(string redpackType, int result, float cashCount)
        {
            if (!AndroidHandler.rqGameIniited)
            {
                return;
            }
            var eventName = "redpack_show";
            var eventProperty = new Dictionary<string, object>() {
                { "redpack_type", redpackType },
                { "get_result", result },
                { "redpack_nums", cashCount },};
            ThinkingTrack(eventName, eventProperty);

            // A result of 0 counts as a received red packet: first_get_redpack_time is set once,
            // and total_redpack_count is increased by 1. Any other result only sends the event.
            if (result == 0)
            {
                var firstRedpackProperty = new Dictionary<string, object>() {
                    { "first_get_redpack_time", DateTime.Now },
                };
                ThinkingAnalyticsAPI.UserSetOnce(firstRedpackProperty);
                var redpackCountProperty = new Dictionary<string, object>() {
                    { "total_redpack_count", 1 },
                };
                ThinkingAnalyticsAPI.UserAdd(redpackCountProperty);
            }
        }


        /// <summary>
        /// Has three outcomes: flag false drops the event; flag true but tracking not yet set up
        /// queues the same dictionary reference; both true sends it. For example, OnLevelStart(3)
        /// made before the backend callback is lost, not queued.
        /// </summary>
        public void ThinkingTrack(string key, Dictionary<string, object> properties)
        {
            if (!AndroidHandler.rqGameIniited)
            {
                return;
            }

            if (!thinkingInitted)
            {
                thinkingCache.Add(new KeyValuePair<string, Dictionary<string, object>>(key, properties));
                return;
            }
            ThinkingAnalyticsAPI.Track(key, properties);
        }


        public void OnCoinChanged(int changeCount)
        {
            // Not gated. This adds changeCount to total_gold_amount whenever it is called, and a
            // negative changeCount lowers it.
            ThinkingAnalyticsAPI.UserAdd("total_gold_amount", changeCount);
        }

        public void OnTotalCashChanged(float changeCount)
        {
            // Also ungated and needs Init first. The same value is sent to native code and added
            // to total_redpack_amount.
            mainActivity.CallStatic("SendEventCash", changeCount);
            var cashCountProperty = new Dictionary<string, object>() {
                    { "total_redpack_amount", changeCount },
                };
            ThinkingAnalyticsAPI.UserAdd(cashCountProperty);
        }

        public void OnThemeChanged(int index)
        {
            if (!AndroidHandler.rqGameIniited)
            {
                return;
            }
            var themeCountProperty = new Dictionary<string, object>() {
                    { "theme", index },
                };
            ThinkingAnalyticsAPI.UserSet(themeCountProperty);
        }

        public void OnBottleChanged(int index)
        {
            if (!AndroidHandler.rqGameIniited)
            {
                return;
            }
            var bottleCountProperty = new Dictionary<string, object>() {
                    { "bootle", index },
                };
            ThinkingAnalyticsAPI.UserSet(bottleCountProperty);
        }
    }
}
