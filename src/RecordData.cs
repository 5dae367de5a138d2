/*
 * Holds the player's saved progress: unlocked and selected bottle and background names, the level,
 * coins, undo and bottle counts, the cash pool and assorted counters. Several setters clamp their
 * values against caps. The level, coin and cash setters broadcast the new value through Messenger
 * so listeners refresh. The undo and bottle caps are read from GameController.GameDefine, so those
 * setters need it loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public class RecordData
{
    public List<string> UnlockedBottleNames { get; set; } = new List<string>();
    public List<string> UnlockBgNames { get; set; } = new List<string>();

    /// <summary>
    /// Capacity 16 only reserves space; the list starts empty.
    /// </summary>
    public List<bool> GetRMB = new List<bool>(16);
    public int RedEnvelopeInterval = 2;
    public int loginDayNum = 1;

    public bool IsRateShowed { get; set; }
    private int curLevelIndex;

    public int CurLevelIndex
    {
        get { return curLevelIndex; }
        set
        {
            curLevelIndex = value;
            // Broadcasts after every assignment, even when the value is unchanged.
            Messenger<int>.Broadcast("OnLevelUpdate", curLevelIndex);
        }
    }

    private int coinCount;

    public int CoinCount
    {
        get { return coinCount; }
        set
        {
            // The analytics delta is the change kept after the cap, so adding 20 to 99990 reports
            // +9.
            Jalnono.Tools.AnalyticsManager.OnCoinChanged(Mathf.Min(99999, value) - coinCount);
            // Caps at 99999; values below zero are stored as given.
            coinCount = Mathf.Min(99999, value);
            Messenger<int>.Broadcast("OnCoinUpdate", coinCount);
            Messenger<int>.Broadcast("OnFirstGuideUpdate", coinCount);
        }
    }
    private int _undoTimes = 5;

    public int UndoTimes
    {
        get { return _undoTimes; }
        set
        {
            _undoTimes = value;
            // Only an upper cap applies; for example, with undoLimit 5, setting 7 stores 5.
            if (_undoTimes > GameController.GameDefine.undoLimit)
            {
                _undoTimes = GameController.GameDefine.undoLimit;
            }
        }
    }

    private int _bottleAmount;

    public int BottleAmount
    {
        get
        {
            return _bottleAmount;
        }
        set
        {
            _bottleAmount = value;
            // Same upper cap using emptyBottleLimit; reaching the limit exactly stores the limit.
            if (_bottleAmount >= GameController.GameDefine.emptyBottleLimit)
            {
                _bottleAmount = GameController.GameDefine.emptyBottleLimit;
            }
        }
    }

    public int totalADNum;

    public int nowWalletContentIndex;

    public string SelectedBottleName { get; set; }

    public bool IsBottleUnlocked(string name)
    {
        return UnlockedBottleNames.Contains(name);
    }

    public void UnlockBottle(string name)
    {
        // Skips duplicates so each name is stored once.
        if (IsBottleUnlocked(name)) return;
        UnlockedBottleNames.Add(name);
    }

    public string SelectedBgName { get; set; }

    public bool IsBgUnlocked(string name)
    {
        return UnlockBgNames.Contains(name);
    }

    public void UnlockBg(string name)
    {
        if (IsBgUnlocked(name)) return;
        UnlockBgNames.Add(name);
    }

    private double _cashPool;

    public double CashPool
    {
        get { return _cashPool; }
        set
        {
            _cashPool = value;
            // Negative amounts become 0, and the broadcast sends the stored, clamped value.
            if (value < 0)
            {
                _cashPool = 0;
            }

            Messenger<double>.Broadcast("OnCashUpdate", _cashPool);
        }
    }

    public int bottleFull;
    public int colorWrong;

    public int year;
    public int month;
    public int day;
    public int hour;
    public int minute;

    private int _skipRedEnvelopeCount;

    public int SkipRedEnvelopeCount
    {
        get
        {
            // Reading the count has a side effect: once it reaches 2, the red envelope interval
            // rises from its default of 2 to 4 and stays there.
            if (_skipRedEnvelopeCount >= 2) RedEnvelopeInterval = 4;
            return _skipRedEnvelopeCount;
        }
        set { _skipRedEnvelopeCount = value; }
    }
    public bool RatePageClicked;


    public float LeftTime;
    public int SpeedUpScale;
    public int GETRewardTimes;
    public int NormalChallengeIndex;
    public bool NormalChallengeClicked;
    public long offLineTime;
}
