/*
 * Settings and info pop-up. It shows the app version, two player identifiers and a sound toggle,
 * and links to the user protocol, privacy policy and shop. Awake wires the buttons and starts the
 * panel at zero scale and alpha, so OnOpen can fade and scale it in on unscaled time. Opening
 * hides the banner and, past level index 1, shows an interstitial. Closing restores the bottom
 * banner under the same level test.
 */
using DG.Tweening;
using Jalnono.Tools;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InfoPage : UIBasePage
{

    [SerializeField]
    private Button closeBtn;

    [SerializeField]
    private Button soundBtn;
    [SerializeField]
    private Image soundImage;

    [SerializeField]
    private Button userProtocol;

    [SerializeField]
    private Button privacyPolicy;


    [SerializeField]
    private Button shopBtn;
    [SerializeField]
    private GameObject kefuInfo;

    [SerializeField]
    private TextMeshProUGUI versionCode;

    [SerializeField]
    private TextMeshProUGUI pIdText;

    [SerializeField]
    private TextMeshProUGUI playerIdText;

    private RectTransform trans;
    private CanvasGroup canvasGroup;

    void Awake()
    {
        closeBtn.onClick.AddListener(OnCloseClick);
        soundBtn.onClick.AddListener(OnSoundBtnClick);
        userProtocol.onClick.AddListener(OnUserProtocolClick);
        privacyPolicy.onClick.AddListener(OnPrivacyPolicyClick);
        shopBtn.onClick.AddListener(OnUserCenterClick);

        versionCode.text = Application.version;
        trans = GetComponent<RectTransform>();
        canvasGroup = GetComponent<CanvasGroup>();
        trans.localScale = Vector3.zero;
        canvasGroup.alpha = 0;
    }

    public override void OnOpen()
    {
        canvasGroup.DOFade(1, 0.5f).SetUpdate(true);
        trans.DOScale(1, 0.3f).SetUpdate(true);
        // kefuInfo is hidden again every time the page opens.
        kefuInfo.SetActive(false);
        soundImage.sprite = AudioController.SoundEnabled ? UIController.UIDefine.soundOn : UIController.UIDefine.soundOff;
        AdsManager.HideBanner();
        pIdText.text = "PId " + AppManager.PId;
        playerIdText.text = "PlayerId " + AppManager.PlayerId;

        // Indices 0 and 1 skip the interstitial; index 2 and above show it.
        if (GameController.CurLevelIndex > 1)
        {
            AdsManager.ShowInterstitial("In_Level");
        }
    }

    public override void OnClose()
    {
        if (GameController.CurLevelIndex > 1)
        {
            AdsManager.ShowBanner(AdsDefine.BannerMain, BannerPos.Bottom);
        }
    }

    private void OnCloseClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        // Fade and scale both run for 0.3 s. The page is closed through UIController only when the
        // scale tween completes.
        canvasGroup.DOFade(0, 0.3f).SetUpdate(true);
        trans.DOScale(0, 0.3f).SetUpdate(true)
        .OnComplete(() =>
        {
            UIController.Close(UIPageId.Info);
        });
    }

    public void OnSoundBtnClick()
    {
        // The sprite is read back from SoundEnabled after the toggle, so the icon follows whatever
        // state AudioController ends up in.
        AudioController.ToggleSound(!AudioController.SoundEnabled);
        soundImage.sprite = AudioController.SoundEnabled ? UIController.UIDefine.soundOn : UIController.UIDefine.soundOff;
    }

    public void OnUserProtocolClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        AppManager.ShowUserProtocolDetail();
    }

    public void OnPrivacyPolicyClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        AppManager.ShowPrivacyPolicyDetail();
    }

    public void OnUserCenterClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Open);
        UIController.Open(UIPageId.Shop);
    }

}
