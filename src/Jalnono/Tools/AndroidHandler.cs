/*
 * Connects the game's platform calls to static methods on the native MainActivity class and turns
 * native string messages back into C# results. Each request method stores one callback and calls
 * native code. The matching private Success or Failed method then deserializes the JSON reply with
 * Newtonsoft.Json, invokes the callback with a success flag, and clears it. OnRqGameInitted sets
 * up the ThinkingAnalytics identity and properties and sets the static rqGameIniited flag that
 * AnalyticsVivoHandler checks. Withdraw also records the requested degree and cash so
 * SendWithdrawEvent can report them when the reply arrives.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using Newtonsoft.Json;
using DG.Tweening;

namespace Jalnono.Tools
{
    /// <summary>
    /// Android平台的操作
    /// </summary>
    public class AndroidHandler : MonoBehaviour, IPlatformHandler
    {
        /// <summary>
        /// AppManager uses this instance as its platform handler, and like the other handlers it
        /// lives across scene loads.
        /// </summary>
        public static AndroidHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    //自动生成管理对象
                    GameObject adsManagerObj = new GameObject();
                    instance = adsManagerObj.AddComponent<AndroidHandler>();
                    adsManagerObj.name = nameof(AndroidHandler);

                    //保证在切换场景时，该管理对象不会被销毁
                    GameObject.DontDestroyOnLoad(adsManagerObj);
                }

                return instance;
            }
        }
        private static AndroidHandler instance;
        private static AndroidJavaClass mainActivity;
        /// <summary>
        /// Set by the OnUpdatePId or OnRqGameInitted messages, and null until one of them runs.
        /// </summary>
        public string PId { get; private set; }
        public string PlayerId { get; private set; }
        public string WeChatName { get; private set; }

        /// <summary>
        /// Each request kind keeps one pending callback. A new request made before the reply
        /// replaces the older callback, which then never runs.
        /// </summary>
        private GetPlayerDataCallback getPlayerDataCallback;
        private GetWithdrawConfigCallback getWithdrawConfigCallback;
        private GetWithdrawRecordCallback getWithdrawRecordCallback;
        private WithdrawCallback withdrawCallback;

        /// <summary>
        /// Hold the last Withdraw arguments so SendWithdrawEvent can attach them to the reply. A
        /// second Withdraw made before the first reply overwrites them.
        /// </summary>
        private int withdrawDegree = 0;
        private float withdrawCash = 0;

        /// <summary>
        /// Static and set in OnRqGameInitted before the cache replay; most analytics calls drop
        /// their events until it is true.
        /// </summary>
        public static bool rqGameIniited = false;

        private void OnUpdatePId(string pId)
        {
            PId = pId;
        }
        private void OnUpdatePlayerId(string playerId)
        {
            PlayerId = playerId;
        }
        private void OnUpdateWeChatName(string weChatName)
        {
            WeChatName = weChatName;
        }
        public void Init(AppConfigs appConfigs)
        {
            Debug.Log("AndroidHandler Init");
            mainActivity = new AndroidJavaClass("com.jalnono.sdk.MainActivity");
        }

        /// <summary>
        /// Called from native code once the game backend is initialised. The order is identify and
        /// log in, set super properties, open the gate, replay the cache, then set user properties.
        /// </summary>
        private void OnRqGameInitted(string pid)
        {
            PId = pid;
            Debug.Log("AndroidHandler OnRqGameInitted " + pid);
            // The distinct id is the pid plus a fixed suffix, and the account id is the bare pid.
            // Both are set before any property or event, so everything that follows is attributed
            // to this player.
            ThinkingAnalytics.ThinkingAnalyticsAPI.Identify(pid + "vid");
            ThinkingAnalytics.ThinkingAnalyticsAPI.Login(pid);
            var superProperty = new Dictionary<string, object>() {
                { "channel", "WaterVIVO01" },
                { "platform", "vivo"},
                    };
            ThinkingAnalytics.ThinkingAnalyticsAPI.SetSuperProperties(superProperty);
            ThinkingAnalytics.ThinkingAnalyticsAPI.EnableAutoTrack(ThinkingAnalytics.AUTO_TRACK_EVENTS.ALL);
            // The flag is set before InitThinkingTrack because ThinkingTrack drops events while it
            // is false, which would lose the replay.
            rqGameIniited = true;
            AnalyticsVivoHandler.Instance.InitThinkingTrack();
            var firtsTimeProperty = new Dictionary<string, object>() {
                { "first_game_start_time", DateTime.Now },
                { "channel", "WaterVIVO01" },
            };
            // UserSetOnce keeps the start time and channel from the very first run, while the
            // UserSet below overwrites the last start time on every call.
            ThinkingAnalytics.ThinkingAnalyticsAPI.UserSetOnce(firtsTimeProperty);
            var lastTimeProperty = new Dictionary<string, object>() {
                { "last_game_start_time", DateTime.Now },
            };
            ThinkingAnalytics.ThinkingAnalyticsAPI.UserSet(lastTimeProperty);
        }

        public void ExitGame()
        {
            Debug.Log("AndroidHandler ExitGame");
            mainActivity.CallStatic("ExitGame");
        }

        public void GotoMarket()
        {
            Debug.Log("AndroidHandler GotoMarket");
            mainActivity.CallStatic("GotoMarket");
        }

        public void ShowUserProtocolDetail()
        {
            Debug.Log("AndroidHandler ShowUserProtocolDetail");
            Application.OpenURL("https://games.example/legal/conditioncn.html");
        }

        public void ShowPrivacyPolicyDetail()
        {
            Debug.Log("AndroidHandler ShowPrivacyPolicyDetail");
            Application.OpenURL("https://games.example/legal/privacycn.html");
        }

        /// <summary>
        /// Only passes the values to native code, with no callback. AppManager defaults addAdCount
        /// to true.
        /// </summary>
        public void UpdatePlayerData(int maxLevel, float totalCash, bool addAdCount)
        {
            mainActivity.CallStatic("UpdatePlayerData", maxLevel, totalCash, addAdCount);
        }

        public void GetPlayerData(GetPlayerDataCallback getPlayerDataCallback)
        {
            Debug.Log("AndroidHandler GetPlayerData");
            this.getPlayerDataCallback = getPlayerDataCallback;
            mainActivity.CallStatic("GetPlayerData");
        }

        /// <summary>
        /// If the JSON is malformed, DeserializeObject throws before the callback runs, and the
        /// callback stays stored for the next reply.
        /// </summary>
        private void OnGetPlayerDataSuccess(string info)
        {
            var data = JsonConvert.DeserializeObject<PlayerData>(info);
            getPlayerDataCallback?.Invoke(true, data);
            this.getPlayerDataCallback = null;
        }

        private void OnGetPlayerDataFailed(string err)
        {
            // A failure carries no data: the callback receives false and null, and the error text
            // is ignored.
            getPlayerDataCallback?.Invoke(false, null);
            this.getPlayerDataCallback = null;
        }


        public void GetWithdrawConfig(GetWithdrawConfigCallback getWithdrawConfigCallback)
        {
            Debug.Log("AndroidHandler GetWithdrawConfig");
            this.getWithdrawConfigCallback = getWithdrawConfigCallback;

            mainActivity.CallStatic("GetWithdrawConfig");
        }

        private void OnGetWithdrawConfigSuccess(string info)
        {
            var data = JsonConvert.DeserializeObject<WithdrawConfig>(info);


            getWithdrawConfigCallback?.Invoke(true, data);
            this.getWithdrawConfigCallback = null;
        }

        private void OnGetWithdrawConfigFailed(string info)
        {
            getWithdrawConfigCallback?.Invoke(false, null);
            this.getWithdrawConfigCallback = null;
        }

        public void GetWithdrawRecord(GetWithdrawRecordCallback getWithdrawRecordCallback)
        {
            Debug.Log("AndroidHandler GetWithdrawRecord");
            this.getWithdrawRecordCallback = getWithdrawRecordCallback;

            mainActivity.CallStatic("GetWithdrawRecord");
        }

        private void OnGetWithdrawRecordSuccess(string info)
        {
            var data = JsonConvert.DeserializeObject<WithdrawRecord>(info);

            getWithdrawRecordCallback?.Invoke(true, data);
            this.getWithdrawRecordCallback = null;
        }

        private void OnGetWithdrawRecordFailed(string info)
        {
            getWithdrawRecordCallback?.Invoke(false, null);
            this.getWithdrawRecordCallback = null;
        }

        public void Withdraw(int degree, float cash, WithdrawCallback withdrawCallback)
        {
            this.withdrawDegree = degree;
            this.withdrawCash = cash;
            Debug.Log("AndroidHandler Withdraw " + degree);
            this.withdrawCallback = withdrawCallback;
            mainActivity.CallStatic("Withdraw", degree);
        }

        /// <summary>
        /// The analytics event is sent before the callback so it uses this request's withdrawDegree
        /// and withdrawCash. If the callback started another Withdraw, it would overwrite those
        /// values.
        /// </summary>
        private void OnWithdrawSuccess(string info)
        {
            var data = JsonConvert.DeserializeObject<WithdrawStatus>(info);
            SendWithdrawEvent(data.ec, data.status);
            withdrawCallback?.Invoke(true, data);
            this.withdrawCallback = null;
        }

        private void OnWithdrawFailed(string info)
        {
            // No analytics event is sent on failure; only the callback is told.
            withdrawCallback?.Invoke(false, null);
            this.withdrawCallback = null;
        }

        /// <summary>
        /// Only replies with ec 0 are reported. Status 0 means success: result becomes 1 and
        /// total_withdraw_amount grows by the requested cash. Statuses -1, -2, -3 and -5 keep
        /// result 0 and set a fixed Chinese reason, and any other status sends result 0 with an
        /// empty reason. For example, status -3 sends withdraw_result 0 with the reason that too
        /// few videos were watched.
        /// </summary>
        private void SendWithdrawEvent(int ec, int status)
        {
            if (ec == 0)
            {
                var withdrawEventProperty = new Dictionary<string, object>() {
                    { "withdraw_id", withdrawDegree },
                    { "withdraw_amount", withdrawCash },
                    };
                int result = 0;
                string failedReason = "";
                switch (status)
                {
                    case 0:
                        ThinkingAnalytics.ThinkingAnalyticsAPI.UserAdd("total_withdraw_amount", withdrawCash);
                        result = 1;
                        failedReason = "提现成功";
                        break;
                    case -1:
                        failedReason = "每个档位只能提现一次,此档位已提现";
                        break;
                    case -2:
                        failedReason = "连续登录天数不够";
                        break;
                    case -3:
                        failedReason = "观看视频次数不够";
                        break;
                    case -5:
                        failedReason = "余额不足";
                        break;
                }
                withdrawEventProperty.Add("withdraw_result", result);
                withdrawEventProperty.Add("failed_reason", failedReason);

                ThinkingAnalytics.ThinkingAnalyticsAPI.Track("tixian", withdrawEventProperty);
            }
        }
    }
}
