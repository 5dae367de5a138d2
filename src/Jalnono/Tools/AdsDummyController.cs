using UnityEngine;

namespace Jalnono.Tools
{
    /// <summary>
    /// The local canvas of AdsDummyHandler: each ad is a panel shown in place, and a rewarded video
    /// counts as watched at once.
    /// </summary>
    public class AdsDummyController : MonoBehaviour
    {
        [SerializeField] private GameObject banner;
        [SerializeField] private GameObject interstitial;
        [SerializeField] private GameObject nativeAd;

        public void ShowBanner(BannerPos bannerPos)
        {
            banner.SetActive(true);
        }

        public void HideBanner()
        {
            banner.SetActive(false);
        }

        public void ShowInterstitial()
        {
            interstitial.SetActive(true);
        }

        public void ShowRewardedVideo()
        {
            AdsDummyHandler.Instance.OnRewardVideoWatched();
        }

        public void ShowNativeAd(int x, int y, int width, int height)
        {
            nativeAd.SetActive(true);
        }

        public void CloseNativeAd()
        {
            nativeAd.SetActive(false);
        }
    }
}
