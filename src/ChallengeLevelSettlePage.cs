/*
 * Shows the reward for a cleared challenge level and pays it out. OnOpen picks a cash amount from
 * a seven-entry cycle and a reward from a fourteen-entry cycle. It then shows either a counted
 * item with the ad button, or a skin image without that button. Claim paths add cash and the
 * reward to RecordManager.RecordData and save it, and the ad path adds double. Every path then
 * calls Close and NextNormalLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using Jalnono.Tools;
using DG.Tweening;
using TMPro;

public class ChallengeLevelSettlePage : UIBasePage
{
    [SerializeField] private Button rewardBtn;
    [SerializeField] private Button normalBtn;
    [SerializeField] private Button returnBtn;
    [SerializeField] private Image undoImage;
    [SerializeField] private Image bottleImage;
    [SerializeField] private Image skinImage;
    [SerializeField] private Image skinBackgroundImage;
    [SerializeField] public TextMeshProUGUI rewardText;
    [SerializeField] public TextMeshProUGUI rewardAmountText;
    [SerializeField] public TextMeshProUGUI redEnvelopeAmountText;
    /// <summary>
    /// Set in OnOpen and read again by AddRewardItem, so a claim pays the entry the page showed.
    /// </summary>
    private ChallengeRewardData _rewardData;
    private RectTransform _trans;
    private CanvasGroup _canvasGroup;
    /// <summary>
    /// Multiplier passed to AddCashPool and AddRewardItem when the ad finishes.
    /// </summary>
    private int doubleReward = 2;
    
    private void Awake()
    {
        _trans = GetComponent<RectTransform>();
        _canvasGroup = GetComponent<CanvasGroup>();
        // Starting at zero scale and alpha lets the OnOpen tweens grow and fade the page in.
        _trans.localScale = Vector3.zero;
        _canvasGroup.alpha = 0;
        rewardBtn.onClick.AddListener(RewardBtnClick);
        normalBtn.onClick.AddListener(NormalBtnClick);
        returnBtn.onClick.AddListener(ReturnBtnClick);
    }

    public override void OnOpen()
    {
        DOTweenModuleUI.DOFade(_canvasGroup, 1, 0.5f).SetUpdate(UpdateType.Normal, true);
        _trans.DOScale(1, 0.3f).SetUpdate(UpdateType.Normal, true);
        // This uses the same index as AddCashPool, so the text shows what a normal claim adds. For
        // example, GETRewardTimes 9 reads entry 2.
        redEnvelopeAmountText.text = GameController.LevelDatabase.challengeRedEnvelope[RecordManager.RecordData.GETRewardTimes % 7] + I2.Loc.ScriptLocalization.idt_RMB;
        // ChallengePage sets CurChallengeLevelIndex to GETRewardTimes when the level starts. An
        // index of 15 picks entry 1.
        _rewardData = GameController.LevelDatabase.challengeRewardDatas[GameController.CurChallengeLevelIndex % 14];
        
        // A RewardType outside these four cases leaves the images, texts and reward button as the
        // previous open left them.
        switch (_rewardData.RewardType)
        {
            case RewardType.Bottle:
                bottleImage.enabled = true;
                undoImage.enabled = false;
                skinBackgroundImage.enabled = false;
                skinImage.enabled = false;
                rewardText.text = I2.Loc.ScriptLocalization.idt_BottleReward;
                // For counted items RewardIndex is the quantity, so a value of 3 shows as "X3".
                rewardAmountText.text = "X" + _rewardData.RewardIndex.ToString();
                ShowText();
                rewardBtn.gameObject.SetActive(true);
                break;
            case RewardType.UndoTime:
                bottleImage.enabled = false;
                undoImage.enabled = true;
                skinBackgroundImage.enabled = false;
                skinImage.enabled = false;
                rewardText.text = I2.Loc.ScriptLocalization.idt_UndoReward;
                rewardAmountText.text = "X" + _rewardData.RewardIndex.ToString();
                ShowText();
                rewardBtn.gameObject.SetActive(true);
                break;
            case RewardType.Background:
                bottleImage.enabled = false;
                undoImage.enabled = false;
                // For skins RewardIndex is an index into LevelDatabase.BackGrounds or Skins. The
                // ad button is hidden, so only the normal claim grants these rewards.
                skinImage.sprite = GameController.LevelDatabase.BackGrounds[_rewardData.RewardIndex].BgInShopSprite;
                skinBackgroundImage.enabled = true;
                skinImage.enabled = true;
                HideText();
                rewardBtn.gameObject.SetActive(false);
                break;
            case RewardType.BottleSkin:
                bottleImage.enabled = false;
                undoImage.enabled = false;
                skinImage.sprite = GameController.LevelDatabase.Skins[_rewardData.RewardIndex].SkinInShopSprite;
                skinBackgroundImage.enabled = true;
                skinImage.enabled = true;
                HideText();
                rewardBtn.gameObject.SetActive(false);
                break;
        }
    }

    private void HideText()
    {
        rewardAmountText.enabled = false;
        rewardText.enabled = false;
    }

    private void ShowText()
    {
        rewardAmountText.enabled = true;
        rewardText.enabled = true;
    }

    private void RewardBtnClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        // Everything here runs only when AdsManager invokes the callback. The player data is
        // reported before the cash pool grows, so it carries the pre-claim value.
        AdsManager.ShowRewardVideo("speedUp", () =>
        {
            RecordManager.RecordData.totalADNum++;
            AppManager.UpdatePlayerData(RecordManager.RecordData.CurLevelIndex, (float)RecordManager.RecordData.CashPool);
            // With doubleReward 2, an envelope entry of 5 adds 10 to CashPool, and a bottle reward
            // of 3 adds 6 bottles.
            AddCashPool(doubleReward);
            AddRewardItem(doubleReward);
            Close();
            NextNormalLevel();
        });
    }

    private void NormalBtnClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        AddCashPool();
        AddRewardItem();
        Close();
        NextNormalLevel();
    }

    private void ReturnBtnClick()
    {
        // Returning grants neither cash nor reward.
        Close();
        NextNormalLevel();
    }

    private void AddCashPool(int multiple = 1)
    {
        // There is no save here; the Save at the end of AddRewardItem, which every claim path
        // calls next, stores the new CashPool.
        RecordManager.RecordData.CashPool += GameController.LevelDatabase.challengeRedEnvelope[RecordManager.RecordData.GETRewardTimes % 7] * multiple;
    }

    private void AddRewardItem(int multiple = 1)
    {
        Debug.Log(_rewardData.RewardType);
        // The multiplier scales only counted rewards. A background or skin is unlocked and
        // selected by its Name, and the multiplier is ignored.
        switch (_rewardData.RewardType)
        {
            case RewardType.Bottle:
                RecordManager.RecordData.BottleAmount += _rewardData.RewardIndex * multiple;
                break;
            case RewardType.UndoTime:
                RecordManager.RecordData.UndoTimes += _rewardData.RewardIndex * multiple;
                Debug.Log(RecordManager.RecordData.UndoTimes);
                break;
            case RewardType.Background:
                RecordManager.RecordData.UnlockBg(GameController.LevelDatabase.BackGrounds[_rewardData.RewardIndex].Name);
                RecordManager.RecordData.SelectedBgName = GameController.LevelDatabase.BackGrounds[_rewardData.RewardIndex].Name;
                AnalyticsManager.OnThemeChanged(_rewardData.RewardIndex);
                ShopPage.nowChosen = ItemType.Background;
                ShopPage.ChangeOptions(_rewardData.RewardIndex);
                break;
            case RewardType.BottleSkin:
                RecordManager.RecordData.UnlockBottle(GameController.LevelDatabase.Skins[_rewardData.RewardIndex].Name);
                RecordManager.RecordData.SelectedBottleName = GameController.LevelDatabase.Skins[_rewardData.RewardIndex].Name;
                AnalyticsManager.OnBottleChanged(_rewardData.RewardIndex);
                ShopPage.nowChosen = ItemType.Bottle;
                ShopPage.ChangeOptions(_rewardData.RewardIndex);
                break;
        }
        RecordManager.Instance.Save();
    }

    /// <summary>
    /// Every exit (return and both claims) closes here before NextNormalLevel, so each plays the
    /// click sound.
    /// </summary>
    void Close()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        // Only the tween is started here and the page closes in its completion callback, while
        // callers go on to NextNormalLevel at once.
        _trans.DOScale(0, 0.3f).SetUpdate(UpdateType.Normal, true).OnComplete(() =>
        {
            UIController.Close(UIPageId.ChallengeLevelSettle);
        });
    }

    void NextNormalLevel()
    {
        // Main is closed and the Challenge page opened before GameController.NextLevel advances
        // the game.
        UIController.Close(UIPageId.Main);
        UIController.Open(UIPageId.Challenge);
        GameController.NextLevel();
    }   
}
