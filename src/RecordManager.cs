/*
 * Singleton that owns the saved RecordData. On Awake it builds the save path under
 * persistentDataPath and loads any existing file. On a first run with no backgrounds unlocked, it
 * grants and selects the first background and the first bottle skin from the level database, then
 * saves. RecordData is reachable statically through Instance.
 */
using Jalnono.Tools;
using System.IO;
using UnityChef;
using UnityEngine;

public class RecordManager : Singleton<RecordManager>
{
    private RecordData recordData = new RecordData();
    private string filename = "";
    public static RecordData RecordData => Instance.recordData;

    private void Awake()
    {
        string saveDir = Path.Combine(Application.persistentDataPath, "Save");
        IOHelper.CreateDirectory(saveDir);
        filename = Path.Combine(saveDir, "GameData.sav");
        Load();

        //如果背景皮肤列表没有任何元素，则将关卡0中的皮肤解锁并装备
        if (RecordData.UnlockBgNames.Count == 0)
        {
            string bgName = GameController.LevelDatabase.BackGrounds[0].Name;
            if (!RecordData.IsBgUnlocked(bgName))
            {
                RecordData.UnlockBg(bgName);
                RecordData.SelectedBgName = bgName;
                string bottleName = GameController.LevelDatabase.Skins[0].Name;
                RecordData.UnlockBottle(bottleName);
                RecordData.SelectedBottleName = bottleName;
                Save();
            }
        }
    }

    public void Save()
    {
        IOHelper.SetData(filename, recordData);
    }

    public void Load()
    {
        // With no save file, the fresh default RecordData is kept.
        if (!IOHelper.IsFileExists(filename)) return;
        recordData = (RecordData)IOHelper.GetData(filename, typeof(RecordData));
    }
}
