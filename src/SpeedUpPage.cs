using DG.Tweening;
using I2.Loc;
using Jalnono.Tools;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Speeds the game up for ten more minutes per rewarded ad: double speed after the first ad of a
/// boost, triple after later ones.
/// </summary>
public class SpeedUpPage : UIBasePage
{
    [SerializeField] private Button clickBtn;
    [SerializeField] private Button closeBtn;
    [SerializeField] private TextMeshProUGUI speedText;

    private RectTransform _trans;
    private CanvasGroup _canvasGroup;

    private void Awake()
    {
        _trans = GetComponent<RectTransform>();
        _canvasGroup = GetComponent<CanvasGroup>();
        _trans.localScale = Vector3.zero;
        _canvasGroup.alpha = 0;
        clickBtn.onClick.AddListener(OnClick);
        closeBtn.onClick.AddListener(Close);
    }

    public override void OnOpen()
    {
        _canvasGroup.DOFade(1, 0.5f).SetUpdate(true);
        _trans.DOScale(1, 0.3f).SetUpdate(true);
        // Names the speed the next ad gives.
        speedText.text = GameController.Instance.watchADTimes == 0 ? ScriptLocalization.idt_SpeedUpTwo : ScriptLocalization.idt_SpeedUpThree;
    }

    private void OnClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        AdsManager.ShowRewardVideo(AdsDefine.RewardSpeedUp, () =>
        {
            GameController.Instance.watchADTimes++;
            RecordManager.RecordData.SpeedUpScale = GameController.Instance.watchADTimes > 1 ? 3 : 2;
            RecordManager.RecordData.LeftTime += 600;
            TimeController.SpeedUpGame(RecordManager.RecordData.SpeedUpScale);
            RecordManager.RecordData.totalADNum++;
            RecordManager.Instance.Save();
            GameController.UploadPlayerDataToServer();
            Close();
        });
    }

    private void Close()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        _trans.DOScale(0, 0.3f).SetUpdate(true).OnComplete(() =>
        {
            UIController.Close(UIPageId.SpeedUp);
        });
    }
}
