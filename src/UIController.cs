/*
 * Shows and hides pages held in the singleton's serialized array, indexing it by each UIPageId's
 * integer value, so the array order must follow the enum.
 */
using UnityEngine;

/// <summary>
/// Opens and closes the pages, which are indexed by (int)UIPageId.
/// </summary>
public class UIController : Singleton<UIController>
{
    [SerializeField] private UIDefine uiDefine;
    [SerializeField] private UIBasePage[] pages;

    public static UIDefine UIDefine { get => Instance.uiDefine; }

    public static void Open(UIPageId id)
    {
        UIBasePage page = Instance.pages[(int)id];
        // The page is activated before OnOpen runs; Close reverses this order by calling OnClose
        // before deactivating it.
        page.gameObject.SetActive(true);
        page.OnOpen();
    }

    public static void Close(UIPageId id)
    {
        UIBasePage page = Instance.pages[(int)id];
        page.OnClose();
        page.gameObject.SetActive(false);
    }

    public static bool IsOpened(UIPageId id)
    {
        return Instance.pages[(int)id].gameObject.activeSelf;
    }
}
