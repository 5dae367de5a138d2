/*
 * Both buttons play the click sound. Close shrinks the page before closing it, while confirm
 * starts from the saved NormalChallengeIndex and closes the page at once. The open tweens ignore
 * Time.timeScale, so they play during a pause.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using I2.Loc;


/// <summary>
/// Normal challenge page: confirm starts the next normal challenge, close closes.
/// </summary>
public class NormalChallengePage : UIBasePage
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
    }

    void Close()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        _trans.DOScale(0, 0.3f).SetUpdate(UpdateType.Normal, true).OnComplete(() =>
        {
            UIController.Close(UIPageId.NormalChallenge);
        });
    }

    void OnClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        GameController.Instance.StartNormalChallengeLevel(RecordManager.RecordData.NormalChallengeIndex);
        // The current index is set to the same saved value given to StartNormalChallengeLevel.
        // OnEnterChallengeLevel is broadcast with true before the page closes.
        GameController.CurNormalChallengeLevelIndex = RecordManager.RecordData.NormalChallengeIndex;
        Messenger<bool>.Broadcast("OnEnterChallengeLevel", true);
        UIController.Close(UIPageId.NormalChallenge);
    }
}
