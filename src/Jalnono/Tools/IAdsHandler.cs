namespace Jalnono.Tools
{
    /// <summary>
    /// Takes no arguments, so the callback carries no detail of the reward or its outcome.
    /// </summary>
    public delegate void RewardedVideoCallback();
    /// <summary>
    /// This interface provides ad service with specific implementation.
    /// 该接口提供具体实现的广告服务。
    /// </summary>
    public interface IAdsHandler
    {
        /// <summary>
        /// The videoId changes with placement.
        /// 视频ID随位置变化。
        /// </summary>
        string RewardVideoId { get; set; }
        /// <summary>
        /// Init with data.
        /// 通过数据初始化。
        /// </summary>
        void Init(AppConfigs appConfigs);

        void ShowBanner(string sceneId, BannerPos bannerPos);

        void HideBanner();

        /// <summary>
        /// Each Show method has a matching Is...Ready check. The interface defines no result for
        /// showing an ad that is not ready, so check first.
        /// </summary>
        bool IsInterstitialReady();

        void ShowInterstitial(string sceneId);

        bool IsFullScreenVideoReady();

        void ShowFullScreenVideo(string sceneId);

        bool IsRewardVideoReady();

        /// <summary>
        /// The result comes only through callback; when it fires is left to the implementation.
        /// </summary>
        void ShowRewardVideo(string sceneId, RewardedVideoCallback callback);

        bool IsFloatReady();

        void ShowFloat(string sceneId);

        void HideFloat();

        bool IsNativeAdReady();

        /// <summary>
        /// Unlike banners, the native ad takes an explicit rectangle; HideNativeAd removes it.
        /// </summary>
        void ShowNativeAd(string sceneId, int x, int y, int width, int height);

        void HideNativeAd();
    }
}
