/*
 * Popup for leaving a challenge level: it fades and scales in when opened and shrinks away before
 * closing itself. Confirming clears the challenge flag, steps the level index back by one and
 * swaps the main page for the challenge page. After the shrink tween finishes, it advances to the
 * next level. Cancelling only closes the popup.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ChallengeLevelExitPage : UIBasePage
{
    [SerializeField]
    private Button clickBtn;

    [SerializeField]
    private Button returnBtn;

    [SerializeField]
    private Button cancelBtn;

    private RectTransform _trans;

    private CanvasGroup _canvasGroup;

    private void Awake()
    {
        _trans = GetComponent<RectTransform>();
        _canvasGroup = GetComponent<CanvasGroup>();

        // Starts at zero scale and alpha so that OnOpen can animate it in.
        _trans.localScale = Vector3.zero;
        _canvasGroup.alpha = 0;

        clickBtn.onClick.AddListener(OnClick);
        returnBtn.onClick.AddListener(OnCancel);
        cancelBtn.onClick.AddListener(OnCancel);
    }

    public override void OnOpen()
    {
        // The true flag in SetUpdate runs these tweens on unscaled time, so they still play when
        // timeScale is zero.
        _canvasGroup.DOFade(1, 0.6f).SetUpdate(UpdateType.Normal, true);
        _trans.DOScale(1, 0.4f).SetUpdate(UpdateType.Normal, true);

    }

    private void OnClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);

        GameController.enterChallengeLevel = false;

        RecordManager.RecordData.CurLevelIndex -= 1;

        UIController.Close(UIPageId.Main);
        UIController.Open(UIPageId.Challenge);

        _trans.DOScale(0, 0.4f).SetUpdate(UpdateType.Normal, true).OnComplete(()=>
        {
            UIController.Close(UIPageId.ChallengeLevelExit);

            GameController.NextLevel(true);
        });
        
    }

    private void OnCancel()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);

        _trans.DOScale(0, 0.4f).SetUpdate(UpdateType.Normal, true).OnComplete(() =>
        {
            UIController.Close(UIPageId.ChallengeLevelExit);
        });
    }
}
