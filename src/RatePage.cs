/*
 * Asks for a rating. The click button opens the app market, records RatePageClicked, saves and
 * closes, while the return button only closes.
 */
using Jalnono.Tools;
using UnityEngine;
using UnityEngine.UI;

public class RatePage : UIBasePage
{
    [SerializeField] private Button clickBtn;
    [SerializeField] private Button returnBtn;

    private void Awake()
    {
        clickBtn.onClick.AddListener(OnClick);
        returnBtn.onClick.AddListener(OnReturn);
    }

    private void OnClick()
    {
        AppManager.GotoMarket();
        RecordManager.RecordData.RatePageClicked = true;
        RecordManager.Instance.Save();
        UIController.Close(UIPageId.Rate);
    }

    private void OnReturn()
    {
        UIController.Close(UIPageId.Rate);
    }
}
