/*
 * Static facade that forwards game events to the single analytics handler chosen in Init. Every
 * forwarding method uses a null-conditional call, so events sent before Init are silently dropped
 * instead of throwing.
 */
namespace Jalnono.Tools
{
    /// <summary>
    /// 统计分析SDK
    /// </summary>
    public static class AnalyticsManager
    {
        private static IAnalyticsHandler analyticsHandler;
        /// <summary>
        /// 启动
        /// </summary>
        public static void Init(AppConfigs appConfigs)
        {
            // Fixed to AnalyticsVivoHandler. Assigning AnalyticsDummyHandler.Instance here instead
            // would turn reporting off without touching any caller.
            analyticsHandler = AnalyticsVivoHandler.Instance;
            analyticsHandler.Init(appConfigs);
        }

        public static void OnLevelStart(int levelIndex)
        {
            analyticsHandler?.OnLevelStart(levelIndex);
        }

        public static void OnLevelUseItem(int levelIndex, int itemIndex)
        {
            analyticsHandler?.OnLevelUseItem(levelIndex, itemIndex);
        }

        public static void OnLevelFinish(int levelIndex, float coinCount, float cashCount)
        {
            analyticsHandler?.OnLevelFinish(levelIndex, coinCount, cashCount);
        }

        public static void OnRedpackShow(string redpackType, int result, float cashCount)
        {
            analyticsHandler?.OnRedpackShow(redpackType, result, cashCount);
        }

        public static void OnCoinChanged(int changeCount)
        {
            analyticsHandler?.OnCoinChanged(changeCount);
        }

        /// <summary>
        /// The parameter is named changeCount, but its value is passed on unchanged as the
        /// handler's total-cash argument.
        /// </summary>
        public static void OnTotalCashChanged(float changeCount)
        {
            analyticsHandler?.OnTotalCashChanged(changeCount);
        }

        public static void OnThemeChanged(int index)
        {
            analyticsHandler?.OnThemeChanged(index);
        }

        public static void OnBottleChanged(int index)
        {
            analyticsHandler?.OnBottleChanged(index);
        }
    }
}
