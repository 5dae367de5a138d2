using DG.Tweening;
using Jalnono.Tools;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skin shop with a background tab and a bottle tab. A tile of an unlocked item selects it; a
/// locked tile does nothing.
/// </summary>
public class ShopPage : UIBasePage
{
    public static ItemType nowChosen;
    private static ShopPage instance;

    [SerializeField] private Button closeBtn;
    [SerializeField] private Button backgroundBtn;
    [SerializeField] private Button bottleBtn;
    [SerializeField] private ContentField[] contentFields;

    private RectTransform _trans;
    private CanvasGroup _canvasGroup;

    private void Awake()
    {
        instance = this;
        _trans = GetComponent<RectTransform>();
        _canvasGroup = GetComponent<CanvasGroup>();
        _trans.localScale = Vector3.zero;
        _canvasGroup.alpha = 0;
        closeBtn.onClick.AddListener(Close);
        backgroundBtn.onClick.AddListener(() => ChangeType(ItemType.Background));
        bottleBtn.onClick.AddListener(() => ChangeType(ItemType.Bottle));
        for (int i = 0; i < contentFields.Length; i++)
        {
            contentFields[i].InitializeContent(i, OnUseClick);
        }
    }

    public override void OnOpen()
    {
        _canvasGroup.DOFade(1, 0.5f).SetUpdate(true);
        _trans.DOScale(1, 0.3f).SetUpdate(true);
        RefreshContents();
    }

    /// <summary>
    /// Applies option index of the chosen type and selects it.
    /// </summary>
    public static void ChangeOptions(int index)
    {
        if (nowChosen == ItemType.Background)
        {
            string bgName = GameController.LevelDatabase.BackGrounds[index].Name;
            BgController.Instance.ChangeSprite(bgName);
            RecordManager.RecordData.SelectedBgName = bgName;
        }
        else
        {
            string bottleName = GameController.LevelDatabase.Skins[index].Name;
            BottlesManager.ChangeSkin(bottleName);
            RecordManager.RecordData.SelectedBottleName = bottleName;
        }
        if (instance != null)
        {
            instance.RefreshContents();
        }
    }

    private void ChangeType(ItemType type)
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        nowChosen = type;
        RefreshContents();
    }

    private void OnUseClick(int index)
    {
        if (!IsUnlocked(index))
            return;
        AudioController.PlaySound(AudioController.Sounds.Click);
        ChangeOptions(index);
        if (nowChosen == ItemType.Background)
            AnalyticsManager.OnThemeChanged(index);
        else
            AnalyticsManager.OnBottleChanged(index);
        RecordManager.Instance.Save();
    }

    private bool IsUnlocked(int index)
    {
        if (nowChosen == ItemType.Background)
            return RecordManager.RecordData.IsBgUnlocked(GameController.LevelDatabase.BackGrounds[index].Name);
        return RecordManager.RecordData.IsBottleUnlocked(GameController.LevelDatabase.Skins[index].Name);
    }

    /// <summary>
    /// Tiles past the chosen type's item count are hidden.
    /// </summary>
    private void RefreshContents()
    {
        bool isBg = nowChosen == ItemType.Background;
        int count = isBg ? GameController.LevelDatabase.BackGrounds.Count : GameController.LevelDatabase.Skins.Count;
        for (int i = 0; i < contentFields.Length; i++)
        {
            contentFields[i].gameObject.SetActive(i < count);
            if (i >= count)
                continue;
            contentFields[i].RefreshContent(i, nowChosen);
            string itemName = isBg ? GameController.LevelDatabase.BackGrounds[i].Name : GameController.LevelDatabase.Skins[i].Name;
            if (!IsUnlocked(i))
                contentFields[i].Lock();
            else if (itemName == (isBg ? RecordManager.RecordData.SelectedBgName : RecordManager.RecordData.SelectedBottleName))
                contentFields[i].Select();
            else
                contentFields[i].Deselect();
        }
    }

    private void Close()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        _trans.DOScale(0, 0.3f).SetUpdate(true).OnComplete(() =>
        {
            UIController.Close(UIPageId.Shop);
        });
    }
}
