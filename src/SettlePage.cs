/*
 * Runs the end-of-level result page. On open it fills the cash, reward and coin texts from saved
 * records and level data, chooses which next-level button shows, and may queue a full-screen ad or
 * the rate page. If a red envelope was claimed, envelopes fly to a target and the cash rolls into
 * CashPool frame by frame. The "OnRedEnvelopeInSettleUpdate" message reruns the slider and
 * envelope updates. Update moves the slider toward GameController's sliderAimValue. A next-level
 * button credits coins, saves, reports analytics, advances the level and resets the shared flags
 * before the page scales away.
 */
using DG.Tweening;
using Jalnono.Tools;
using Newtonsoft.Json;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class SettlePage : UIBasePage
{
    [SerializeField] private Button nextLevelBtn;
    [SerializeField] private Button middleNextLevelBtn;
    [SerializeField] private Button getCashBtn;
    [SerializeField] private Button redEnvelopeBtn;
    [SerializeField] private TMPro.TextMeshProUGUI rmbText;
    [SerializeField] private Slider slider;
    [SerializeField] private TMPro.TextMeshProUGUI sliderText;
    [SerializeField] public float duration = 1f;
    [SerializeField] public float lightduration = 1f;
    [SerializeField] public float delaytime = 1f;
    [SerializeField] private TMPro.TextMeshProUGUI coinAmountText;
    [SerializeField] private TMPro.TextMeshProUGUI cashPoolText;
    [SerializeField] private GameObject[] flyRedEnvelopes;
    [SerializeField] private Transform redEnvelopeField;
    [SerializeField] public Image lightOutLine;
    [SerializeField] private GameObject aMask;
    float sliderDuration = 3f;

    RectTransform _trans = null;
    CanvasGroup _canvasGroup = null;

    double EarnCashCount { get; set; }
    void Awake()
    {
        nextLevelBtn.onClick.AddListener(NextLevel);
        middleNextLevelBtn.onClick.AddListener(NextLevel);
        getCashBtn.onClick.AddListener(OpenWalletPage);
        redEnvelopeBtn.onClick.AddListener(PlayRedEnvelopeAD);
        Messenger<double>.AddListener("OnRedEnvelopeInSettleUpdate",
            UpdateRedEnvelopeData);

        _trans = GetComponent<RectTransform>();
        _canvasGroup = GetComponent<CanvasGroup>();
        // The page starts invisible at zero scale. The sequence fades in instantly, scales up over
        // 0.3 s, then holds 0.2 s. SetAutoKill(false) keeps it alive so OnOpen can replay it with
        // Restart. SetUpdate(true) runs it on unscaled time.
        _trans.localScale = Vector3.zero;
        _canvasGroup.alpha = 0f;

        _openSequence = DOTween.Sequence();
        _openSequence.Append(_canvasGroup.DOFade(1f, 0f).SetUpdate(true)).
                      Append(_trans.DOScale(Vector3.one, 0.3f).SetUpdate(true)).AppendInterval(0.2f).
                      SetRecyclable(true).SetAutoKill(false).Pause();
    }
    Sequence _openSequence = null;
    public override void OnOpen()
    {
        // The slider starts from the previous aim value. RefreshSlider below may raise the aim,
        // and Update then animates the gap.
        startSliderValue = Singleton<GameController>.Instance.sliderAimValue;
        slider.value = startSliderValue;
        // On the first two levels the envelope button is hidden and the centred next-level button
        // is used instead.
        if (GameController.CurLevelIndex < 2)
        {
            redEnvelopeBtn.gameObject.SetActive(false);
            middleNextLevelBtn.gameObject.SetActive(true);
            nextLevelBtn.gameObject.SetActive(false);
        }
        else
        {
            middleNextLevelBtn.gameObject.SetActive(false);
            nextLevelBtn.gameObject.SetActive(true);
        }
        if (Singleton<GameController>.Instance.getRedEnvelope)
        {
            redEnvelopeBtn.interactable = false;
        }

        _openSequence.Restart();

        cashPoolText.text = Math.Round(RecordManager.RecordData.CashPool, 2).ToString() +
                            I2.Loc.ScriptLocalization.idt_RMB;
        // The rule's cash is divided by 100 for display, so a value of 50 shows as 0.5.
        rmbText.text = (GameController.LevelDatabase.cashRules[RecordManager.RecordData.nowWalletContentIndex]
                            .cash / 100f)
                        .ToString() + I2.Loc.ScriptLocalization.idt_RMB;
        coinAmountText.text = GameController.GameDefine.normalCoinGain.ToString();

        // On the first level the count is increased before RefreshSlider runs, so the new slider
        // target already includes it.
        if (GameController.CurLevelIndex == 0)
        {
            RecordManager.RecordData.totalADNum += 1;
            AppManager.UpdatePlayerData(RecordManager.RecordData.CurLevelIndex + 1,
                (float)RecordManager.RecordData.CashPool, true);
        }
        RefreshSlider();

        // The interstitial ad plays only after level index 1. Index 5 is skipped because it opens
        // the rate page instead.
        if (Singleton<GameController>.Instance.showInsertAD && GameController.CurLevelIndex > 1 &&
            GameController.CurLevelIndex != 5)
        {
            StartCoroutine(ShowAD());
        }
        if (GameController.CurLevelIndex == 5 && GameController.CurLevelIndex != 0)
        {
            UIController.Open(UIPageId.Rate);
        }
        UpdateFlyEnvelope(Singleton<GameController>.Instance.envelopeCash);
    }
    /// <summary>
    /// After one second each envelope tweens to the field, started delaytime × i later so they
    /// arrive in turn. Each arrival hides its envelope and starts a RollCoin. The mask lifts once
    /// the last envelope sits exactly on the target position.
    /// </summary>
    IEnumerator ShowFlyEnvelope()
    {
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < flyRedEnvelopes.Length; i++)
        {
            GameObject flyRedEnvelope = flyRedEnvelopes[i];
            flyRedEnvelope.transform.DOLocalMove(redEnvelopeField.transform.localPosition, duration)
                .SetEase(Ease.InOutQuad).SetDelay(delaytime * i)
                    .OnStepComplete(() =>
                    {
                        flyRedEnvelope.gameObject.SetActive(false);
                        StartCoroutine(RollCoin());
                        if (flyRedEnvelopes[flyRedEnvelopes.Length - 1].transform.localPosition
                            == redEnvelopeField.transform.localPosition)
                        {
                            AudioController.PlaySound(AudioController.Sounds.Withdrawal);
                            aMask.SetActive(false);
                        }
                    });
        }
    }
    IEnumerator ShowAD()
    {
        yield return new WaitForSeconds(1f);
        AdsManager.ShowFullScreenVideo("Level_Finished");
    }
    /// <summary>
    /// Clears the per-level flags for the next settle, advances the level and stops any coin roll
    /// still running. The page then shrinks over lightduration; only when that finishes is the
    /// outline restored to full alpha and the page closed.
    /// </summary>
    void Close()
    {
        currentProgress = 0;
        Singleton<GameController>.Instance.isWithdraw = false;
        aMask.SetActive(true);
        redEnvelopeBtn.gameObject.SetActive(true);
        redEnvelopeBtn.interactable = true;
        GameController.NextLevel(true);
        Singleton<GameController>.Instance.getRedEnvelope = false;
        StopAllCoroutines();
        Singleton<GameController>.Instance.showInsertAD = true;
        _trans.DOScale(Vector3.zero, lightduration).SetUpdate(true).
            OnComplete(() =>
            {
                lightOutLine.DOFade(1, 0.1f);
                UIController.Close(UIPageId.Settle);
            });
    }
    void NextLevel()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        RecordManager.RecordData.CoinCount += GameController.GameDefine.normalCoinGain;
        Singleton<RecordManager>.Instance.Save();
        // Pool growth since the level began, measured before Close advances the level.
        float cashGain = (float)(RecordManager.RecordData.CashPool - GameController.CurPoolCash);
        AnalyticsManager.OnLevelFinish(
            GameController.CurLevelIndex + 1,
            GameController.GameDefine.normalCoinGain,
            cashGain);
        Close();
    }
    void OpenWalletPage()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        UIController.Open(UIPageId.Wallet);
    }
    void PlayRedEnvelopeAD()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        UIController.Open(UIPageId.RedEnvelope);
        redEnvelopeBtn.interactable = false;
        aMask.SetActive(true);
    }
    void UpdateCashPool(double cash)
    {
        cashPoolText.text = Math.Round(cash, 2).ToString() + I2.Loc.ScriptLocalization.idt_RMB;
    }
    /// <summary>
    /// After a withdrawal the slider drops to 0, and Update animates it back up toward the
    /// refreshed aim.
    /// </summary>
    void UpdateRedEnvelopeData(double cash)
    {
        RefreshSlider();
        if (Singleton<GameController>.Instance.isWithdraw)
        {
            slider.value = 0;
        }
        UpdateFlyEnvelope(cash);
    }
    void UpdateFlyEnvelope(double cash)
    {
        // Without a claimed envelope there is nothing to animate, so the mask and highlight are
        // cleared at once.
        if (Singleton<GameController>.Instance.getRedEnvelope)
        {
            foreach (var flyRedEnvelope in flyRedEnvelopes)
            {
                flyRedEnvelope.SetActive(true);
                flyRedEnvelope.transform.position = Vector3.zero;
            }
            lightOutLine.gameObject.SetActive(true);
            EarnCashCount = cash;
            StartCoroutine(ShowFlyEnvelope());
            // Five fade-to-zero loops make the outline blink. Close sets the alpha back to 1.
            lightOutLine.DOFade(0, 0.3f).SetUpdate(true).SetDelay(0.9f).SetLoops(5);
            Singleton<RecordManager>.Instance.Save();
        }
        else
        {
            aMask.SetActive(false);
            lightOutLine.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each envelope's coroutine reads and lowers the shared EarnCashCount, so together they add
    /// the amount only once. The step is a twentieth of what remains, rounded to cents: 2.0 gives
    /// 0.1 per frame over 20 frames. 0.04 gives 0.002, which rounds to 0, so the whole amount is
    /// added in one frame.
    /// </summary>
    IEnumerator RollCoin()
    {
        double coinInterval = Mathf.Max(0, (float)EarnCashCount / 20);
        coinInterval = Math.Round(coinInterval, 2);
        while (EarnCashCount > 0)
        {
            if (coinInterval > 0 && EarnCashCount > coinInterval)
            {
                RecordManager.RecordData.CashPool += coinInterval;
                EarnCashCount -= coinInterval;
            }
            else
            {
                RecordManager.RecordData.CashPool += EarnCashCount;
                EarnCashCount = 0;
            }
            UpdateCashPool(RecordManager.RecordData.CashPool);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Sets the aim to the fraction of ads watched toward the current cash rule's limit. Past the
    /// first rule, the fraction counts from the previous rule's limit. With limits 10 and 30, index
    /// 1 and 20 ads: (20-10)/(30-10)=0.5, shown as "50%". The text truncates, so 0.999 shows "99%".
    /// </summary>
    void RefreshSlider()
    {
        if (RecordManager.RecordData.nowWalletContentIndex == 0)
        {
            Singleton<GameController>.Instance.sliderAimValue
                = (float)RecordManager.RecordData.totalADNum
                / GameController.LevelDatabase.cashRules[RecordManager.RecordData.nowWalletContentIndex]
                .videonumlimiit;
        }
        else
        {
            Singleton<GameController>.Instance.sliderAimValue
                = (RecordManager.RecordData.totalADNum - (float)GameController.LevelDatabase
                .cashRules[RecordManager.RecordData.nowWalletContentIndex - 1]
                .videonumlimiit)
                / (GameController.LevelDatabase.cashRules[RecordManager.RecordData.nowWalletContentIndex]
                .videonumlimiit - GameController.LevelDatabase
                .cashRules[RecordManager.RecordData.nowWalletContentIndex - 1].videonumlimiit);
        }
        if (Singleton<GameController>.Instance.sliderAimValue >= 1)
        {
            sliderText.text = "100%";
            Singleton<RecordManager>.Instance.Save();
        }
        else
        {
            sliderText.text = ((int)(Singleton<GameController>.Instance.sliderAimValue * 100f)).ToString() + "%";
        }
    }
    float currentProgress;
    float startSliderValue;
    /// <summary>
    /// The value climbs by one unit per sliderDuration seconds from startSliderValue. Once the
    /// elapsed time reaches sliderDuration, it snaps to the aim. Update stops calling this as soon
    /// as the value reaches the aim. For example, starting at 0.2 with an aim of 0.5, that takes
    /// 0.9 s.
    /// </summary>
    void ProgressBar()
    {
        currentProgress += Time.deltaTime;
        slider.value = startSliderValue + currentProgress / sliderDuration;
        if (currentProgress >= sliderDuration)
        {
            slider.value = Singleton<GameController>.Instance.sliderAimValue;
        }
    }

    private void Update()
    {
        if (slider.value < Singleton<GameController>.Instance.sliderAimValue)
        {
            ProgressBar();
        }
    }
}
