using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Title page shown once the game starts; its button starts the saved level.
/// </summary>
public class StartPage : UIBasePage
{
    [SerializeField] private Button clickBtn;

    private RectTransform _trans;
    private CanvasGroup _canvasGroup;

    private void Awake()
    {
        _trans = GetComponent<RectTransform>();
        _canvasGroup = GetComponent<CanvasGroup>();
        _trans.localScale = Vector3.zero;
        _canvasGroup.alpha = 0;
        clickBtn.onClick.AddListener(OnClick);
    }

    public override void OnOpen()
    {
        _canvasGroup.DOFade(1, 0.5f).SetUpdate(true);
        _trans.DOScale(1, 0.3f).SetUpdate(true);
    }

    private void OnClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        UIController.Close(UIPageId.Start);
        GameController.Instance.StartLevel(RecordManager.RecordData.CurLevelIndex);
    }
}
