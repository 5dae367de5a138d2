/*
 * Bridges the game's ad calls to static methods on the native Android MainActivity class through
 * AndroidJavaClass. A lazily created singleton that survives scene loads holds the class handle,
 * and Init must set that handle before any show, hide or readiness query. Readiness queries return
 * the native boolean directly, while show and hide calls return nothing. Reward videos are the
 * only ads with a result path: ShowRewardVideo stores the id and callback, and
 * OnRewardVideoWatched later runs the callback and clears both.
 */
using UnityEngine;

namespace Jalnono.Tools
{
    /// <summary>
    /// Vivo平台的移动广告
    /// </summary>
    public class AdsVivoHandler : MonoBehaviour, IAdsHandler
    {
        /// <summary>
        /// The first read builds a new GameObject with this component and marks it to survive scene
        /// loads, so later reads return that same instance. The first read must happen on the main
        /// thread because it creates Unity objects.
        /// </summary>
        public static AdsVivoHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    //自动生成管理对象
                    GameObject adsManagerObj = new GameObject();
                    instance = adsManagerObj.AddComponent<AdsVivoHandler>();
                    adsManagerObj.name = nameof(AdsVivoHandler);

                    //保证在切换场景时，该管理对象不会被销毁
                    GameObject.DontDestroyOnLoad(adsManagerObj);
                }

                return instance;
            }
        }
        private static AdsVivoHandler instance;
        /// <summary>
        /// Holds only the latest reward callback. If ShowRewardVideo is called again before the
        /// watched message arrives, the second callback replaces the first, and the first never
        /// runs.
        /// </summary>
        private RewardedVideoCallback rewardedVideoCallback;
        /// <summary>
        /// Static and shared by every instance. It stays null until Init runs, so every other
        /// method throws a NullReferenceException if called before Init.
        /// </summary>
        private static AndroidJavaClass mainActivity;
        public string RewardVideoId { get; set; }

        public void Init(AppConfigs appConfigs)
        {
            Debug.Log("AdsVivoHandler Init");
            mainActivity = new AndroidJavaClass("com.jalnono.sdk.MainActivity");
        }

        public void ShowBanner(string sceneId, BannerPos bannerPos)
        {
            Debug.Log("AdsVivoHandler ShowBanner" + sceneId + " " + bannerPos.ToString());
            // The position is sent as its enum member name, so the native side must accept those
            // exact names.
            mainActivity.CallStatic("ShowBanner", sceneId, bannerPos.ToString());
        }

        public void HideBanner()
        {
            Debug.Log("AdsVivoHandler HideBanner");
            mainActivity.CallStatic("HideBanner");
        }



        public bool IsInterstitialReady()
        {
            Debug.Log("AdsVivoHandler IsInterstitialReady");
            return mainActivity.CallStatic<bool>("IsInterstitialReady");
        }

        public void ShowInterstitial(string sceneId)
        {
            Debug.Log("AdsVivoHandler ShowInterstitial " + sceneId);
            mainActivity.CallStatic("ShowInterstitial", sceneId);
        }

        public bool IsFullScreenVideoReady()
        {
            Debug.Log("AdsVivoHandler IsFullScreenVideoReady");
            return mainActivity.CallStatic<bool>("IsFullScreenVideoReady");
        }

        public void ShowFullScreenVideo(string sceneId)
        {
            Debug.Log("AdsVivoHandler ShowFullScreenVideo " + sceneId);
            mainActivity.CallStatic("ShowFullScreenVideo", sceneId);
        }

        public bool IsRewardVideoReady()
        {
            Debug.Log("AdsVivoHandler IsRewardVideoReady");
            return mainActivity.CallStatic<bool>("IsRewardVideoReady");
        }

        /// <summary>
        /// 展示激励视频
        /// </summary>
        public void ShowRewardVideo(string id, RewardedVideoCallback callback)
        {
            Debug.Log("AdsVivoHandler ShowRewardVideo " + id);
            // The id and callback are stored before the native call, so they are already in place
            // if the watched message arrives straight away.
            this.RewardVideoId = id;
            rewardedVideoCallback = callback;
            mainActivity.CallStatic("ShowRewardVideo", id);
        }

        /// <summary>
        /// 是否悬浮广告准备好了
        /// </summary>
        /// <returns></returns>
        public bool IsFloatReady()
        {
            Debug.Log("AdsVivoHandler IsFloatReady");
            return mainActivity.CallStatic<bool>("IsFloatReady");
        }

        /// <summary>
        /// 展示悬浮广告
        /// </summary>
        public void ShowFloat(string sceneId)
        {
            Debug.Log("AdsVivoHandler ShowFloat " + sceneId);
            mainActivity.CallStatic("ShowFloat", sceneId);
        }

        /// <summary>
        /// 隐藏悬浮广告
        /// </summary>
        public void HideFloat()
        {
            Debug.Log("AdsVivoHandler HideFloat");
            mainActivity.CallStatic("HideFloat");
        }

        /// <summary>
        /// 原生广告准备好了
        /// </summary>
        /// <returns></returns>
        public bool IsNativeAdReady()
        {
            Debug.Log("AdsVivoHandler IsNativeAdReady");
            return mainActivity.CallStatic<bool>("IsNativeAdReady");
        }

        /// <summary>
        /// 展示原生广告
        /// </summary>
        public void ShowNativeAd(string id, int x, int y, int width, int height)
        {
            // A request made when no native ad is ready returns silently with no log line, whereas
            // the other show methods call native code without checking readiness.
            if (!IsNativeAdReady())
            {
                return;
            }
            Debug.Log("AdsVivoHandler ShowNativeAd");
            mainActivity.CallStatic("ShowNativeAd", id, x, y, width, height);
        }

        /// <summary>
        /// 移除展示的原生广告
        /// </summary>
        public void HideNativeAd()
        {
            Debug.Log("AdsVivoHandler HideNativeAd");
            mainActivity.CallStatic("HideNativeAd");
        }

        /// <summary>
        /// 激励视频看完后的回调
        /// </summary>
        private void OnRewardVideoWatched()
        {
            Debug.Log("OnRewardVideoWatched");
            // The callback runs before the id is cleared, so it can still read RewardVideoId.
            // Clearing both afterwards means each show pays out a reward at most once.
            rewardedVideoCallback?.Invoke();
            this.RewardVideoId = "";
            rewardedVideoCallback = null;
        }
    }
}
