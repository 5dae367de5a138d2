/*
 * A result page for a normal challenge level with a single close button. Close shrinks the page
 * away and moves on at once. It closes Main, opens the NormalChallenge page and lets
 * GameController.NextLevel advance the game.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NormalChallengeSettlePage : UIBasePage
{
    [SerializeField] private Button closeBtn;

    private RectTransform _trans;
    private CanvasGroup _canvasGroup;

    private void Awake()
    {
        _trans = GetComponent<RectTransform>();
        _canvasGroup = GetComponent<CanvasGroup>();
        // Starting at zero scale and alpha lets the OnOpen tweens grow and fade the page in.
        _trans.localScale = Vector3.zero;
        _canvasGroup.alpha = 0;
        closeBtn.onClick.AddListener(Close);
    }

    public override void OnOpen()
    {
        DOTweenModuleUI.DOFade(_canvasGroup, 1, 0.5f).SetUpdate(UpdateType.Normal, true);
        _trans.DOScale(1, 0.3f).SetUpdate(UpdateType.Normal, true);
    }

    void Close()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        _trans.DOScale(0, 0.3f).SetUpdate(UpdateType.Normal, true).OnComplete(() =>
        {
            UIController.Close(UIPageId.NormalChallengeLevelSettle);
        });
        // This runs right after the tween starts, not in its completion callback, so the next page
        // opens while this one is still shrinking.
        NextNormalLevel();
    }

    void OnClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        GameController.Instance.StartNormalChallengeLevel(0);
        GameController.CurNormalChallengeLevelIndex = 0;
        Messenger<bool>.Broadcast("OnEnterChallengeLevel", true);
        UIController.Close(UIPageId.NormalChallenge);
    }

    private void NextNormalLevel()
    {
        UIController.Close(UIPageId.Main);
        UIController.Open(UIPageId.NormalChallenge);
        GameController.NextLevel();
    }
}
