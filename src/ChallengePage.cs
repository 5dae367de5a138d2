/*
 * Lists challenge rewards in seven slots and lets the player start the next challenge level. On
 * open, SetContentFieldData fills slot counts and icons from LevelDatabase.challengeRewardDatas.
 * CheckContentField then sets each slot's state from GETRewardTimes and loginDayNum. The start
 * button is enabled only while loginDayNum exceeds GETRewardTimes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using I2.Loc;


public class ChallengePage : UIBasePage
{

    [SerializeField] private Button clickBtn;
    [SerializeField] private Button closeBtn;
    [SerializeField] private ChallengePageContentField[] contentFields;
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
        DOTweenModuleUI.DOFade(_canvasGroup, 1, 0.5f).SetUpdate(UpdateType.Normal, true);
        _trans.DOScale(1, 0.3f).SetUpdate(UpdateType.Normal, true);
        SetContentFieldData();
        CheckContentField();
    }

    void Close()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        _trans.DOScale(0, 0.3f).SetUpdate(UpdateType.Normal, true).OnComplete(() =>
        {
            UIController.Close(UIPageId.Challenge);
        });
    }

    void SetContentFieldData()
    {
        // Rewards cycle through the fourteen entries, so the second half shows for claims 7 to 13
        // of each cycle.
        int rewardOffset = RecordManager.RecordData.GETRewardTimes % 14 <= 6 ? 0 : 7;
        // Slots 0 to 5 are filled from entries offset to offset+5. Any type other than Bottle gets
        // the undo icon.
        for (int i = 0; i <= 5; i++)
        {
            ChallengeRewardData data = GameController.LevelDatabase.challengeRewardDatas[i + rewardOffset];
            if (data.RewardType == RewardType.Bottle)
            {
                contentFields[i].undoImage.enabled = false;
                contentFields[i].bottleImage.enabled = true;
            }
            else
            {
                contentFields[i].undoImage.enabled = true;
                contentFields[i].bottleImage.enabled = false;
            }
            contentFields[i].rewardText.text = "X" + data.RewardIndex.ToString();
        }
    }

    void CheckContentField()
    {
        // Slots below GETRewardTimes % 7 show as claimed and the rest as default. The loop reaches
        // index 6, so contentFields needs at least seven entries.
        for (int i = 0; i < RecordManager.RecordData.GETRewardTimes % 7; i++)
        {
            contentFields[i].RewardGetStatus();
        }
        for (int i = RecordManager.RecordData.GETRewardTimes % 7; i <= 6; i++)
        {
            contentFields[i].DefaultStatus();
        }
        if (RecordManager.RecordData.loginDayNum > RecordManager.RecordData.GETRewardTimes)
        {
            clickBtn.interactable = true;
            // The available run starts at the first unclaimed slot, spans loginDayNum -
            // GETRewardTimes slots and stops at slot 6. With GETRewardTimes 9 and loginDayNum 11,
            // slots 0 and 1 are claimed and slots 2 and 3 become available.
            for (int i = RecordManager.RecordData.GETRewardTimes % 7; i <= 6 && i < RecordManager.RecordData.GETRewardTimes % 7 + RecordManager.RecordData.loginDayNum - RecordManager.RecordData.GETRewardTimes; i++)
            {
                contentFields[i].NowAvailable();
            }
        }
        else
        {
            clickBtn.interactable = false;
        }
    }

    void OnClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        GameController.Instance.StartChallengeLevel(RecordManager.RecordData.GETRewardTimes);
        // ChallengeLevelSettlePage reads this index modulo 14 to choose the reward, so it matches
        // the level just started.
        GameController.CurChallengeLevelIndex = RecordManager.RecordData.GETRewardTimes;
        Messenger<bool>.Broadcast("OnEnterChallengeLevel", true);
        UIController.Close(UIPageId.Challenge);
    }
}
