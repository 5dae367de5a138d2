/*
 * An introductory dialog for normal challenges. Opening it sets NormalChallengeClicked and saves,
 * so the flag is stored as soon as the page shows, whether or not the player confirms. Confirm
 * starts normal challenge level 0, and close only shrinks the page away.
 */
using DG.Tweening;
using Jalnono.Tools;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FirstNormalChallengePage : UIBasePage
{
    [SerializeField] private Button closeBtn;
    [SerializeField] private Button confirmBtn;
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
        confirmBtn.onClick.AddListener(OnClick);
    }

    public override void OnOpen()
    {
        DOTweenModuleUI.DOFade(_canvasGroup, 1, 0.5f).SetUpdate(UpdateType.Normal, true);
        _trans.DOScale(1, 0.3f).SetUpdate(UpdateType.Normal, true);
        RecordManager.RecordData.NormalChallengeClicked = true;
        RecordManager.Instance.Save();
    }

    void Close()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        _trans.DOScale(0, 0.3f).SetUpdate(UpdateType.Normal, true).OnComplete(() =>
        {
            UIController.Close(UIPageId.FirstNormalChallenge);
        });
    }

    void OnClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        GameController.Instance.StartNormalChallengeLevel(0);
        GameController.CurNormalChallengeLevelIndex = 0;
        Messenger<bool>.Broadcast("OnEnterChallengeLevel", true);
        // Unlike Close, confirm removes the page at once without the shrink tween.
        UIController.Close(UIPageId.FirstNormalChallenge);
    }
}
