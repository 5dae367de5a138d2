/*
 * Applies a background from the level database to this object's Image: its sprite and either
 * sliced or tiled fill. Start applies the saved choice.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using WaterPuzzle;

public class BgController : Singleton<BgController>
{
    private Image image;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    // Start is called before the first frame update
    void Start()
    {
        ChangeSprite(RecordManager.RecordData.SelectedBgName);
    }

    public void ChangeSprite(string bgId)
    {
        // An unknown name gives null and leaves the image untouched. A null sprite keeps the old
        // sprite but still switches the fill mode.
        BgData bgData = GameController.LevelDatabase.GetBgDataByName(bgId);
        if (bgData != null)
        {
            Sprite newSprite = bgData.BgSprite;
            if (newSprite != null)
                image.sprite = newSprite;
            if (bgData.DrawMode == SpriteDrawMode.Sliced)
            {
                image.type = Image.Type.Sliced;
            }
            else
            {
                image.type = Image.Type.Tiled;
            }
        }
    }

    public void DoAnimHeight(float height, float duration)
    {
    }
}
