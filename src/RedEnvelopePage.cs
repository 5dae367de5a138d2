/*
 * Shows the reward envelope at a level's end. Awake builds one paused DOTween sequence that fades
 * and scales in the page, the envelope and the buttons, and OnOpen restarts it and picks a cash
 * amount. Taking the reward plays a reward video, except on the first level; skipping counts a
 * skip. Both paths end in Close, which resets the scales for the next opening and either opens the
 * Settle page or sends it the amount.
 */
using DG.Tweening;
using Jalnono.Tools;
using I2.Loc;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RedEnvelopePage : UIBasePage
{
    [SerializeField] private TextMeshProUGUI rmbText;
    [SerializeField] private Button getRewardBtn;
    [SerializeField] private Button nextLevelBtn;

    [SerializeField] private RectTransform redEnvelopeRect;
    [SerializeField] private GameObject redMaskImage;
    [SerializeField] private GameObject aMask;
    /// <summary>
    /// Amount shown on the envelope, handed to GameController and to the Settle page.
    /// </summary>
    private double redEnvelopeCash;
    private RectTransform trans;
    private CanvasGroup canvasGroup;
    private Sequence openSequence;
    /// <summary>
    /// Looping pulse tween created when the sequence completes. Close kills it.
    /// </summary>
    private Tweener rewardBtn;
	/// <summary>
	/// Set to 0 on opening and to 1 inside the reward-video callback, then reported to analytics.
	/// </summary>
	private int rewardResult;
	private void Awake()
	{
		nextLevelBtn.onClick.AddListener(NextLevel);
		getRewardBtn.onClick.AddListener(GetReward);
		trans = GetComponent<RectTransform>();
		canvasGroup = GetComponent<CanvasGroup>();
        // Everything starts transparent and at zero scale so the first play grows in from nothing.
        // Close zeroes the inner scales again before the next restart.
        trans.localScale = Vector3.zero;
        canvasGroup.alpha = 0f;
        redEnvelopeRect.localScale = Vector3.zero;
        getRewardBtn.transform.localScale = Vector3.zero;
        nextLevelBtn.transform.localScale = Vector3.zero;
        // SetUpdate(true) runs these tweens on unscaled time. OnComplete belongs to the whole
        // sequence, so the pulse starts only after the next-level button has scaled in, 2.4
        // seconds in total. SetAutoKill(false) keeps the sequence alive for Restart, and Pause
        // stops it from playing before OnOpen.
        openSequence = DOTween.Sequence()
            .Append(canvasGroup.DOFade(1f, 0.5f).SetUpdate(true))
            .Append(trans.DOScale(1f, 0.3f).SetUpdate(true))
            .AppendInterval(0.2f)
            .Append(redEnvelopeRect.DOScale(1f, 0.3f).SetEase(Ease.OutBounce).SetUpdate(true))
            .AppendInterval(0.2f)
            .Append(getRewardBtn.transform.DOScale(1f, 0.2f).SetUpdate(true))
            .OnComplete(() =>
            {
                getRewardBtn.transform.localScale = Vector3.one;
                rewardBtn = getRewardBtn.transform.DOScale(1.1f, 1f).SetLoops(-1, LoopType.Yoyo);
                aMask.SetActive(false);
            })
            .AppendInterval(0.5f)
            .Append(nextLevelBtn.transform.DOScale(0.7f, 0.2f).SetUpdate(true))
            .SetAutoKill(false)
            .SetRecyclable(true)
            .Pause();
    }

    public override void OnOpen()
    {
        openSequence.Restart();
        rewardResult = 0;
        // The amount comes from GameController.GetRandomNumber with bounds 0.20 and 0.35 and
        // argument 2. On level index 0 it is fixed at 3.88, with the mask shown and the next-level
        // button hidden, so taking the reward is the only choice.
        redEnvelopeCash = GameController.GetRandomNumber(0.20f, 0.35f, 2);
        if (GameController.CurLevelIndex == 0)
		{
            redMaskImage.SetActive(true);
            nextLevelBtn.gameObject.SetActive(false);
            redEnvelopeCash = 3.88;
        }
        rmbText.text = redEnvelopeCash.ToString() + ScriptLocalization.idt_RMB;
    }

    IEnumerator RewardBtnEffect()
    {
        yield return new WaitForSeconds(4);
        getRewardBtn.transform.DOScale(1.1f, 1f).SetLoops(-1, LoopType.Yoyo);
    }
    private void NextLevel()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        GameController.Instance.getRedEnvelope = false;
        RecordManager.RecordData.SkipRedEnvelopeCount++;
        RecordManager.Instance.Save();
        // Skipping reloads the envelope interval from the saved record.
        GameController.redEnvelopeInterval = RecordManager.RecordData.RedEnvelopeInterval;
        Close();
    }


    private void GetReward()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        GameController.Instance.getRedEnvelope = true;
        GameController.Instance.envelopeCash = redEnvelopeCash;
        GameController.Instance.showInsertAD = false;//红包弹出不再弹插屏广告
        // On level index 0 the page saves and closes without a video. Otherwise Close runs only
        // inside the reward-video callback.
        if (RecordManager.RecordData.CurLevelIndex == 0)
		{
            RecordManager.Instance.Save();
            Close();
		}
		else
		{
            AdsManager.ShowRewardVideo(AdsDefine.Double_Bonus_LevelEnd, () => 
            {
                RecordManager.RecordData.totalADNum++;

                RecordManager.Instance.Save();
                float cashpool = (float)RecordManager.RecordData.CashPool;
			    AppManager.UpdatePlayerData(RecordManager.RecordData.CurLevelIndex+1, cashpool, true);
				rewardResult = 1;
				Close();
			});
		}
		// Analytics is sent right after ShowRewardVideo returns, using rewardResult as it stands
		// at that moment.
		AnalyticsManager.OnRedpackShow("guoguanhongbao", rewardResult,(float)redEnvelopeCash);
		AnalyticsManager.OnTotalCashChanged((float)redEnvelopeCash);
    }

    public void Close()
    {
        aMask.SetActive(true);
        rewardBtn.Kill();
        redEnvelopeRect.localScale = Vector3.zero;
        getRewardBtn.transform.localScale = Vector3.zero;
        nextLevelBtn.transform.localScale = Vector3.zero;
        // This restores the first-level layout so later openings show the next-level button again.
        if (redMaskImage.activeSelf)
        {
            redMaskImage.SetActive(false);
            nextLevelBtn.gameObject.SetActive(true);
        }
        // If Settle is already open, it receives the amount through a broadcast instead of being
        // opened again.
        if (!UIController.IsOpened(UIPageId.Settle))
        {
            UIController.Open(UIPageId.Settle);
        }
        else
            Messenger<double>.Broadcast("OnRedEnvelopeInSettleUpdate",redEnvelopeCash);
        UIController.Close(UIPageId.RedEnvelope);
    }
}
