/*
 * Static entry point for platform features. Init picks AndroidHandler as the platform handler,
 * loads the AppConfigs asset, and passes it to that handler, then to AdsManager, then to
 * AnalyticsManager. The other members forward unchanged to the handler, so all of them need Init
 * first. Unlike AnalyticsManager, there is no null check, so a call made before Init throws.
 */
namespace Jalnono.Tools
{
    /// <summary>
    /// App管理器
    /// </summary>
    public static class AppManager
    {
        private static IPlatformHandler platformHandler;
        private static AppConfigs appConfigs;

        public static void Init()
        {
            // Fixed to AndroidHandler. PCHandler implements the same interface and answers without
            // native code.
            platformHandler = AndroidHandler.Instance;
            // Resources.Load returns null if no asset named AppConfigs sits under a Resources
            // folder, and that null is then passed to every Init.
            appConfigs = UnityEngine.Resources.Load<AppConfigs>("AppConfigs");
            platformHandler.Init(appConfigs);

            AdsManager.Init(appConfigs);
            AnalyticsManager.Init(appConfigs);
        }

        public static string PId
        {
            get { return platformHandler.PId; }
        }
        public static string PlayerId
        {
            get { return platformHandler.PlayerId; }
        }
        public static string WeChatName
        {
            get { return platformHandler.WeChatName; }
        }

        /// <summary>
        /// 退出游戏
        /// </summary>
        public static void ExitGame()
        {
            platformHandler.ExitGame();
        }

        /// <summary>
        /// 跳转到应用市场
        /// </summary>
        public static void GotoMarket()
        {
            platformHandler.GotoMarket();
        }

        /// <summary>
        /// 用户协议
        /// </summary>
        public static void ShowUserProtocolDetail()
        {
            platformHandler.ShowUserProtocolDetail();
        }

        /// <summary>
        /// 隐私协议
        /// </summary>
        public static void ShowPrivacyPolicyDetail()
        {
            platformHandler.ShowPrivacyPolicyDetail();
        }

        /// <summary>
        /// addAdCount defaults to true, and that value reaches the handler when a caller leaves the
        /// argument out.
        /// </summary>
        public static void UpdatePlayerData(int maxLevel, float totalCash, bool addAdCount = true)
        {
            platformHandler.UpdatePlayerData(maxLevel, totalCash, addAdCount);
        }

        public static void GetPlayerData(GetPlayerDataCallback getPlayerDataCallback)
        {
            platformHandler.GetPlayerData(getPlayerDataCallback);
        }


        public static void GetWithdrawConfig(GetWithdrawConfigCallback getWithdrawConfigCallback)
        {
            platformHandler.GetWithdrawConfig(getWithdrawConfigCallback);
        }

        public static void GetWithdrawRecord(GetWithdrawRecordCallback getWithdrawCallback)
        {
            platformHandler.GetWithdrawRecord(getWithdrawCallback);
        }

        public static void Withdraw(int degree, float cash, WithdrawCallback withdrawCallback)
        {
            platformHandler.Withdraw(degree, cash, withdrawCallback);
        }
    }
}
