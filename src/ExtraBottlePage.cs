/*
 * Pop-up that gives the player one extra empty bottle. It spends a stored bottle from the saved
 * record, or plays a rewarded video when none are stored. Awake hides the panel and wires both
 * buttons, OnOpen animates it in, and every exit closes it through UIController.
 */
using Jalnono.Tools;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ExtraBottlePage : UIBasePage
{

    [SerializeField]
    private Button clickBtn;

    [SerializeField]
    private Button returnBtn;

    private RectTransform _trans;
    private CanvasGroup _canvasGroup;

    void Awake()
    {
        _trans = GetComponent<RectTransform>();
        _canvasGroup = GetComponent<CanvasGroup>();
        _trans.localScale = Vector3.zero;
        _canvasGroup.alpha = 0;
        clickBtn.onClick.AddListener(OnClick);
        returnBtn.onClick.AddListener(Close);

    }

    public override void OnOpen()
    {
        // SetUpdate(true) runs these tweens on unscaled time, so they still play while the game's
        // time scale is zero.
        _canvasGroup.DOFade(1, 0.5f).SetUpdate(true);
        _trans.DOScale(1, 0.3f).SetUpdate(true);
    }



    private void Close()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        _trans.DOScale(0, 0.3f).SetUpdate(true)
        .OnComplete(() =>
        {
            UIController.Close(UIPageId.ExtraBottle);
        });
    }


    private void OnClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        // A stored count of 2, for example, drops to 1 and is saved before the bottle is added.
        // Zero goes to the ad instead.
        if (RecordManager.RecordData.BottleAmount != 0)
        {
            RecordManager.RecordData.BottleAmount--;
            RecordManager.Instance.Save();
            BottlesManager.AddEmptyBottle();
            UIController.Close(UIPageId.ExtraBottle);
        }
        else
        {
            // The bottle is granted only inside the reward callback. The page closes right after
            // the request without waiting for it.
            AdsManager.ShowRewardVideo("level", () =>
            {
                BottlesManager.AddEmptyBottle();
                AnalyticsManager.OnLevelUseItem(GameController.CurLevelIndex + 1, 3);
                ++RecordManager.RecordData.totalADNum;
                RecordManager.Instance.Save();
                GameController.UploadPlayerDataToServer();
                Messenger<bool>.Broadcast("OnExtraBottleButton", false);
            });

            UIController.Close(UIPageId.ExtraBottle);
        }


    }

    private void OnReturn()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        UIController.Close(UIPageId.ExtraBottle);
    }
}
