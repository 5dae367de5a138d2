/*
 * Shows one shop cell: an item sprite plus overlay objects for locked, selected (check) and usable
 * states. A button click reports the cell's index to the caller's callback. RefreshContent picks
 * the sprite from the background or skin list by index. Lock, Deselect and Select switch between
 * the overlay states.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContentField : MonoBehaviour
{
    [SerializeField] public Image contentFieldItem;
    [SerializeField] public GameObject lockedItem;
    [SerializeField] public GameObject lockedStatus;
    [SerializeField] public GameObject check;
    [SerializeField] public GameObject useStatus;
    [SerializeField] public Button contentFieldBtn;

    /// <summary>
    /// The lambda captures index, so a click always reports the index given here, whatever
    /// RefreshContent is later called with.
    /// </summary>
    public void InitializeContent(int index, System.Action<int> onUseClick)
    {
        contentFieldBtn.onClick.AddListener(() => { onUseClick(index); });
    }

    public void RefreshContent(int index, ItemType skinTypeChosen)
    {
        // The Background choice reads from BackGrounds and any other type reads from Skins.
        if (skinTypeChosen == ItemType.Background)
        {
            contentFieldItem.sprite = GameController.LevelDatabase.BackGrounds[index].BgInShopSprite;
        }
        else
        {
            contentFieldItem.sprite = GameController.LevelDatabase.Skins[index].SkinInShopSprite;
        }
    }

    /// <summary>
    /// Lock, Deselect and Select each set all four overlays, so whichever was called last decides
    /// the cell's look on its own.
    /// </summary>
    public void Lock()
    {
        lockedItem.SetActive(true);
        lockedStatus.SetActive(true);
        check.SetActive(false);
        useStatus.SetActive(false);
    }

    public void Deselect()
    {
        check.SetActive(false);
        useStatus.SetActive(true);
        lockedStatus.SetActive(false);
        lockedItem.SetActive(false);
    }

    public void Select()
    {
        check.SetActive(true);
        useStatus.SetActive(false);
        lockedStatus.SetActive(false);
        lockedItem.SetActive(false);
    }
}
