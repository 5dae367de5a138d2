/*
 * Static entry point for ads that forwards calls to one IAdsHandler chosen in Init, adding a
 * HideAds switch and a shared cooldown for interstitials and full-screen videos. Init must be
 * called first; until then, any call that reaches the handler throws a NullReferenceException.
 */
using UnityEngine;

namespace Jalnono.Tools
{
    public static class AdsManager
    {
        private static IAdsHandler adsHandler;

        /// <summary>
        /// When true, banner, interstitial, full-screen and native ads are not shown; hide calls
        /// and rewarded videos still go through.
        /// </summary>
        public static bool HideAds { get; set; } = false;

        #region API

        public static void Init(AppConfigs appConfigs)
        {
            adsHandler = AdsVivoHandler.Instance;
            adsHandler.Init(appConfigs);
        }

        public static void ShowBanner(string sceneId, BannerPos bannerPos = BannerPos.Bottom)
        {
            if (HideAds)
            {
                return;
            }
            adsHandler.ShowBanner(sceneId, bannerPos);
        }

        public static void HideBanner()
        {
            adsHandler.HideBanner();
        }

        /// <summary>
        /// Interstitials and full-screen videos both read and update this one timestamp, so showing
        /// either one blocks the other for interTimeInterval seconds.
        /// </summary>
        private static float interLastShowTime = 0;
        private static float interTimeInterval = 5;

        public static bool IsInterstitialReady()
        {
            return adsHandler.IsInterstitialReady();
        }

        public static void ShowInterstitial(string sceneId)
        {
            if (HideAds)
            {
                return;
            }
            // Example: a show at 12 s followed by a call at 15 s gives 3 < 5, and that call is
            // dropped silently; a call at 17 s is shown. Because the timestamp starts at 0,
            // nothing shows in the first 5 s after startup.
            if (Time.realtimeSinceStartup - interLastShowTime >= interTimeInterval)
            {
                interLastShowTime = Time.realtimeSinceStartup;
                adsHandler.ShowInterstitial(sceneId);
            }
        }

        public static bool IsFullScreenVideoReady()
        {
            return adsHandler.IsFullScreenVideoReady();
        }

        public static void ShowFullScreenVideo(string sceneId)
        {
            if (HideAds)
            {
                return;
            }
            if (Time.realtimeSinceStartup - interLastShowTime >= interTimeInterval)
            {
                interLastShowTime = Time.realtimeSinceStartup;
                adsHandler.ShowFullScreenVideo(sceneId);
            }
        }

        public static bool IsRewardVideoReady()
        {

            return adsHandler.IsRewardVideoReady();
        }

        public static void ShowRewardVideo(string sceneId, RewardedVideoCallback rewardedVideoCallback)
        {
            adsHandler.ShowRewardVideo(sceneId, rewardedVideoCallback);
        }

        public static void ShowNativeAd(string sceneId, int x, int y, int width, int height)
        {
            if (HideAds)
            {
                return;
            }
            adsHandler.ShowNativeAd(sceneId, x, y, width, height);
        }

        public static void HideNativeAd()
        {
            adsHandler.HideNativeAd();
        }

        #endregion
    }
}
