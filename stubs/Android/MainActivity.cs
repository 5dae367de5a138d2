// Plain stand-in for the phone-side SDK com.jalnono.sdk.MainActivity (ads service, the game's server): ads are always ready and only logged;
// the server keeps the player's data and withdrawals in memory for the run; answers go back through UnitySendMessage (delivered next frame).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityPlayer = com.unity3d.player.UnityPlayer;

namespace com.jalnono.sdk
{
    public static class MainActivity
    {
        const string PId = "100001", PlayerId = "200001";
        static int maxlevel, videonum, lastOrderId;
        static decimal totalcash;
        static JArray withdrawConfig;
        static readonly HashSet<int> paidDegrees = new HashSet<int>();
        static readonly List<object> records = new List<object>();

        static MainActivity()
        {
            UnityPlayer.UnitySendMessage("AndroidHandler", "OnRqGameInitted", PId);
            UnityPlayer.UnitySendMessage("AndroidHandler", "OnUpdatePlayerId", PlayerId);
        }

        static void Log(string line) { Debug.Log("MainActivity " + line); }
        static void Answer(string method, object data) { UnityPlayer.UnitySendMessage("AndroidHandler", method, JsonConvert.SerializeObject(data)); }

        // Ads
        public static bool IsInterstitialReady() { return true; }
        public static bool IsFullScreenVideoReady() { return true; }
        public static bool IsRewardVideoReady() { return true; }
        public static bool IsFloatReady() { return true; }
        public static bool IsNativeAdReady() { return true; }
        public static void ShowBanner(string sceneId, string position) { Log("ShowBanner " + sceneId + " " + position); }
        public static void HideBanner() { Log("HideBanner"); }
        public static void ShowInterstitial(string sceneId) { Log("ShowInterstitial " + sceneId); }
        public static void ShowFullScreenVideo(string sceneId) { Log("ShowFullScreenVideo " + sceneId); }
        public static void ShowFloat(string sceneId) { Log("ShowFloat " + sceneId); }
        public static void HideFloat() { Log("HideFloat"); }
        public static void ShowNativeAd(string sceneId, int x, int y, int width, int height) { Log("ShowNativeAd " + sceneId + " " + x + "," + y + " " + width + "x" + height); }
        public static void HideNativeAd() { Log("HideNativeAd"); }

        public static void ShowRewardVideo(string sceneId)
        {
            Log("ShowRewardVideo " + sceneId);
            UnityPlayer.UnitySendMessage("AdsVivoHandler", "OnRewardVideoWatched", sceneId);
        }

        // Device
        public static void ExitGame() { Application.Quit(); }
        public static void GotoMarket() { Log("GotoMarket"); }
        public static void SendEventMaxLevel(int level) { Log("SendEventMaxLevel " + level); }
        public static void SendEventCash(float cash) { Log("SendEventCash " + cash.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

        // Server. totalCash is in yuan; tier cash is in hundredths of a yuan.
        public static void UpdatePlayerData(int maxLevel, float totalCash, bool addAdCount)
        {
            maxlevel = maxLevel;
            totalcash = (decimal)totalCash;
            if (addAdCount) videonum++;
        }

        public static void GetPlayerData()
        {
            Answer("OnGetPlayerDataSuccess", new { ec = 0, data = new { videonum, totalcash, maxlevel } });
        }

        static JArray Tiers
        {
            get
            {
                if (withdrawConfig == null)
                {
                    string path = Path.Combine(System.AppContext.BaseDirectory, "withdraw-config.json");
                    withdrawConfig = JArray.Parse(File.ReadAllText(path));
                }
                return withdrawConfig;
            }
        }

        public static void GetWithdrawConfig()
        {
            Answer("OnGetWithdrawConfigSuccess", new { ec = 0, withdrawConfig = Tiers });
        }

        // Checks in order: tier already paid (-1), too few videos (-3), level too low (-4), too little cash (-5); else paid (0).
        public static void Withdraw(int degree)
        {
            JToken tier = Tiers.First(t => (int)t["degree"] == degree);
            decimal cash = (int)tier["cash"] / 100m;
            int status = paidDegrees.Contains(degree) ? -1
                : videonum < (int)tier["videonumlimiit"] ? -3
                : maxlevel < (int)tier["levellimit"] ? -4
                : totalcash < cash ? -5 : 0;
            int orderid = 0;
            if (status == 0)
            {
                paidDegrees.Add(degree);
                totalcash -= cash;
                orderid = ++lastOrderId;
                records.Add(new { insertTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), cash, status = 0, type = "cash" });
            }
            Answer("OnWithdrawSuccess", new { ec = 0, status, totalcash, orderid });
        }

        public static void GetWithdrawRecord()
        {
            Answer("OnGetWithdrawRecordSuccess", new { ec = 0, data = records });
        }
    }
}
