using DG.Tweening;
using I2.Loc;
using Jalnono.Tools;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the player's withdrawals as the server reports them, one line each.
/// </summary>
public class RecordPage : UIBasePage
{
    [SerializeField] private Button closeBtn;
    [SerializeField] private TextMeshProUGUI recordText;

    private RectTransform _trans;
    private CanvasGroup _canvasGroup;

    private void Awake()
    {
        _trans = GetComponent<RectTransform>();
        _canvasGroup = GetComponent<CanvasGroup>();
        _trans.localScale = Vector3.zero;
        _canvasGroup.alpha = 0;
        closeBtn.onClick.AddListener(Close);
    }

    public override void OnOpen()
    {
        _canvasGroup.DOFade(1, 0.5f).SetUpdate(true);
        _trans.DOScale(1, 0.3f).SetUpdate(true);
        AppManager.GetWithdrawRecord((bool success, WithdrawRecord record) =>
        {
            if (!success || record.ec != 0)
            {
                recordText.text = ScriptLocalization.idt_WithdrawFailed;
                return;
            }
            recordText.text = string.Join("\n", record.data.Select(item => item.insertTime + "  " + item.cash +
                ScriptLocalization.idt_RMB + "  " + LocalizationManager.GetTranslation("idt_WithdrawRecordStatus" + item.status)));
        });
    }

    private void Close()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        _trans.DOScale(0, 0.3f).SetUpdate(true).OnComplete(() =>
        {
            UIController.Close(UIPageId.Record);
        });
    }
}
