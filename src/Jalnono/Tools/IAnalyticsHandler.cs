/*
 * Declares the analytics calls: setup from AppConfigs, plus reports for level start, item use and
 * finish, reward popups, and changes to coins, cash, theme and bottle.
 */
namespace Jalnono.Tools
{
    /// <summary>
    /// This interface provides a pack for specific analytics implementation.
    /// 该接口为特定分析实现提供包。
    /// </summary>
    public interface IAnalyticsHandler
    {
        void Init(AppConfigs appConfigs);

        void OnLevelStart(int levelIndex);

        void OnLevelUseItem(int levelIndex, int itemIndex);

        /// <summary>
        /// The coin amount is a float here, while OnCoinChanged takes an int.
        /// </summary>
        void OnLevelFinish(int levelId, float coinCount, float cashCount);

        void OnRedpackShow(string redpackType, int result, float cashCount);

        void OnCoinChanged(int changeCount);

        void OnTotalCashChanged(float changeCount);

        void OnThemeChanged(int index);

        void OnBottleChanged(int index);
    }
}
