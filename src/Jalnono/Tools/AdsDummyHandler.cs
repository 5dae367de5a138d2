/*
 * Implements IAdsHandler without an ad network. Each call is logged and, where it has a visible
 * effect, forwarded to an AdsDummyController instantiated from the "AdsDummyCanvas" resource.
 * Readiness checks return a random coin flip, and a rewarded-video callback is held until
 * OnRewardVideoWatched runs it. Init must run before any show or hide call, because those calls
 * use the controller that Init creates.
 */
using UnityEngine;

namespace Jalnono.Tools
{
    public class AdsDummyHandler : MonoBehaviour, IAdsHandler
    {
        private static AdsDummyHandler instance = null;

        /// <summary>
        /// Creates a GameObject carrying this component on first access and keeps it across scene
        /// loads; later accesses return the same component.
        /// </summary>
        public static AdsDummyHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject();
                    instance = go.AddComponent<AdsDummyHandler>();
                    go.name = "AdsDummyHandler";
                    DontDestroyOnLoad(go);
                }
                return instance;
            }
        }

        public string RewardVideoId { get; set; }
        RewardedVideoCallback rewardedVideoCallback;

        AdsDummyController adsDummyController;

        /// <summary>
        /// Each call instantiates a new canvas from the resource and keeps only the latest
        /// controller.
        /// </summary>
        public void Init(AppConfigs appConfigs)
        {
            var canvas = (GameObject)Resources.Load("AdsDummyCanvas");
            adsDummyController = Instantiate(canvas).GetComponent<AdsDummyController>();
        }

        public void ShowBanner(string sceneId, BannerPos bannerPos)
        {
            Debug.Log("ShowBanner " + sceneId + " " + bannerPos.ToString());
            adsDummyController.ShowBanner(bannerPos);
        }

        public void HideBanner()
        {
            Debug.Log("HideBanner");
            adsDummyController.HideBanner();
        }

        public bool IsInterstitialReady()
        {
            // Random.Range with int bounds excludes the upper bound, so the value is 0 or 1 and
            // the check is true half the time.
            bool result = UnityEngine.Random.Range(0, 2) > 0;
            Debug.Log("IsInterstitialReady " + result);
            return result;
        }

        public void ShowInterstitial(string sceneId)
        {
            Debug.Log("ShowInterstitial " + sceneId);
            adsDummyController.ShowInterstitial();
        }

        public bool IsFullScreenVideoReady()
        {
            bool result = UnityEngine.Random.Range(0, 2) > 0;
            Debug.Log("IsFullScreenVideoReady " + result);
            return result;
        }

        public void ShowFullScreenVideo(string sceneId)
        {
            Debug.Log("ShowFullScreenVideo " + sceneId);
            // Full-screen video reuses the controller's interstitial panel.
            adsDummyController.ShowInterstitial();
        }

        public bool IsRewardVideoReady()
        {
            bool result = UnityEngine.Random.Range(0, 2) > 0;
            return result;
        }

        public void ShowRewardVideo(string id, RewardedVideoCallback callback)
        {
            Debug.Log("ShowRewardVideo " + id);
            // Only the latest id and callback are kept; calling again before the reward is watched
            // replaces the earlier callback.
            RewardVideoId = id;
            rewardedVideoCallback = callback;
            adsDummyController.ShowRewardedVideo();
        }

        public bool IsFloatReady()
        {
            return true;
        }

        public void ShowFloat(string sceneId)
        {
        }

        public void HideFloat()
        {
        }

        public bool IsNativeAdReady()
        {
            bool result = UnityEngine.Random.Range(0, 2) > 0;
            Debug.Log("IsNativeAdReady " + result);
            return result;
        }

        public void ShowNativeAd(string id, int x, int y, int width, int height)
        {
            Debug.Log("ShowNativeAd " + id);
            adsDummyController.ShowNativeAd(x, y, width, height);
        }

        public void HideNativeAd()
        {
            Debug.Log("HideNativeAd");
            adsDummyController.CloseNativeAd();
        }

        public void OnRewardVideoWatched()
        {
            Debug.Log("OnRewardVideoWatched");
            // The callback runs at most once. Both fields are cleared afterwards, so a repeated
            // call only logs.
            if (rewardedVideoCallback != null)
            {
                rewardedVideoCallback();
            }
            RewardVideoId = "";
            rewardedVideoCallback = null;
        }
    }
}
