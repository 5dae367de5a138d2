/*
 * A dialog for a failed challenge level: it scales and fades in on open, and each button shrinks
 * it away before acting. Retry starts the same challenge level again. The other button leaves
 * challenge mode and hands control to GameController.NextLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Jalnono.Tools;

public class ChallengeLevelFailedPage : UIBasePage
{
    [SerializeField] private Button clickBtn;
    [SerializeField] private Button retryBtn;
    private RectTransform _trans;
    private CanvasGroup _canvasGroup;

    private void Awake()
    {
        _trans = GetComponent<RectTransform>();
        _canvasGroup = GetComponent<CanvasGroup>();
        // Starting at zero scale and alpha lets the OnOpen tweens grow and fade the page in from
        // nothing.
        _trans.localScale = Vector3.zero;
        _canvasGroup.alpha = 0;
        clickBtn.onClick.AddListener(OnClick);
        retryBtn.onClick.AddListener(OnRetry);
    }

    public override void OnOpen()
    {
        // The true flag to SetUpdate makes the tween ignore Time.timeScale, so it still runs while
        // the game is paused.
        DOTweenModuleUI.DOFade(_canvasGroup, 1, 1).SetUpdate(UpdateType.Normal, true);
        _trans.DOScale(1, 0.6f).SetUpdate(UpdateType.Normal, true);
    }

    private void OnRetry()
    {
        _trans.DOScale(0, 0.4f).SetUpdate(UpdateType.Normal, true).OnComplete(() =>
        {
            UIController.Close(UIPageId.ChallengeLevelFailed);
            GameController.Instance.StartChallengeLevel(RecordManager.RecordData.GETRewardTimes);
        });
    }

    private void OnClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        GameController.enterChallengeLevel = false;
        // CurLevelIndex drops by one before NextLevel runs in the tween callback. Main closes at
        // once, but this page closes only after the shrink.
        RecordManager.RecordData.CurLevelIndex--;
        UIController.Close(UIPageId.Main);
        _trans.DOScale(0, 0.4f).SetUpdate(UpdateType.Normal, true).OnComplete(() =>
        {
            UIController.Close(UIPageId.ChallengeLevelFailed);
            GameController.NextLevel();
        });
    }
}
