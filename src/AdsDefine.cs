/// <summary>
/// Each constant holds the string value used for one ad placement. Many values differ from their
/// field names: RewardTip is "Tips" and RewardMoreCoin is "success". Match on the value, not the
/// name. These are const fields, so callers get a copy of each string when they are compiled, and
/// changing a value needs those callers rebuilt.
/// </summary>
public static class AdsDefine
{
    public const string RewardExtraBottle = "level";//获取额外的瓶子
    public const string RewardUndo = "undo";//额外撤销次数
    public const string RewardSpeedUp = "speedUp";//加速开瓶子
    public const string Revive = "Revive";//复活
    public const string In_Level = "In_Level";//关卡内插全屏
    public const string Level_Start = "Level_Start";//点击关卡插全屏
    public const string Level_Finished = "Level_Finished";//关卡完成
    public const string Free_Coins_shop = "Free_Coins_shop";//金币商店免费领取
    public const string Game_Open = "Game_Open";//游戏大厅插全屏
    public const string Double_Bonus_LevelEnd = "Double_Bonus_LevelEnd";//奖励加倍
    //以下是后来需要用到的广告
    public const string InterSwitchIn = "switchin";//切出插屏
    public const string InterNoAction = "noaction";//10分钟未操作
    public const string InterGarage = "garage";//皮肤界面进入插屏
    public const string InterEnd = "end";//退出游戏插屏
    public const string RewardTip = "Tips";//提示视频
    public const string RewardMoreCoin = "success";//关卡完成激励
    public const string RewardLottery = "box";//抽奖
    public const string RewardSurpriseBox = "gift";//惊喜宝箱激励
    public const string RewardGarageAdCoin = "gold";//皮肤界面激励
    public const string BannerMain = "main";//主界面banner
    /// <summary>
    /// Shares the value "level" with RewardExtraBottle, so comparing a string against these two
    /// constants cannot tell them apart.
    /// </summary>
    public const string NativeLevel = "level";//关卡内原生
}
