/*
 * Boots the game and drives its level flow. Awake sets the frame rate, the language, the bottle
 * pools, the daily login count and the cash rules, and Start opens the start page. The three
 * starters load the static LevelData that BottlesManager reads, and FinishLevel chooses a settle
 * page from the mode flags they set. Update runs a speed-up countdown and a refresh timer. The
 * saved record is written at several of these steps.
 */
using UnityEngine;
using WaterPuzzle;

using System;
using Jalnono.Tools;

public class GameController : Singleton<GameController>
{
    [SerializeField] private GameObject bottlePrefab;
    [SerializeField] private GameObject spoutPrefab;
    [SerializeField] private PuzzleDatabase levelDatabase;

    [SerializeField] private GameDefine gameDefine;

    /// <summary>
    /// These read the serialized fields through Instance, so the singleton must exist first.
    /// </summary>
    public static GameDefine GameDefine { get => Instance.gameDefine; }
    public static PuzzleDatabase LevelDatabase { get => Instance.levelDatabase; }

    public bool getRedEnvelope = false;
    public double envelopeCash;
    public float updateTimer = 0;
    public int offLineMinutes = 0;
    public float watchADTimes = 0;

    /// <summary>
    /// Set by StartChallengeLevel and cleared by FinishLevel. While it is true, BottlesManager
    /// checks the step limit.
    /// </summary>
    public static bool enterChallengeLevel = false;
    public static bool enterNormalChallengeLevel = false;

    public float sliderAimValue = 0;
    public bool showInsertAD = true;

    public bool canRefresh = true;


    public bool isWithdraw = false;

    public static int CurLevelIndex { get; private set; }

    public static int CurChallengeLevelIndex { get; set; }
    public static int CurNormalChallengeLevelIndex { get; set; }

    public static LevelData LevelData { get; private set; }

    public static bool getInsertRedEnvelope = false;

    /// <summary>
    /// Written by BottlesManager.CanMove to record why the last pour was refused.
    /// </summary>
    public static bool IsBottleFull { get; set; }
    public static bool IsColorWrong { get; set; }
    public static double CurPoolCash = 0d;
    public static int redEnvelopeInterval = 2;
    void Awake()
    {
        Application.targetFrameRate = 60;
        AppManager.Init();
        Loc.ChangeLanguageTo(Application.systemLanguage.ToString());
        // The pools must exist before any level starts, because InitBottles spawns from them.
        BottlesManager.InitBottlePool(bottlePrefab);
        BottlesManager.InitSpoutPool(spoutPrefab);
        TimeCheck();
        ResetCashRules();
    }

    void Start()
    {
        UIController.Open(UIPageId.Start);
        Debug.Log("Game Start... ...");
        // A saved name that is not found is reported as index -1.
        AnalyticsManager.OnThemeChanged(LevelDatabase.BackGrounds.FindIndex((bg) => { return bg.Name.Equals(RecordManager.RecordData.SelectedBgName); }));
        AnalyticsManager.OnBottleChanged(LevelDatabase.Skins.FindIndex((skin) => { return skin.Name.Equals(RecordManager.RecordData.SelectedBottleName); }));
    }

    void ResetCashRules()
    {
        // The server reply is asynchronous, so the GetRMB padding runs in the reply, after the
        // rules are swapped in.
        AppManager.GetWithdrawConfig((bool success, WithdrawConfig config) =>
        {
            // Server rules replace the local list only when the call succeeds with ec 0. Each
            // level limit is stored one lower, e.g. 5 becomes 4.
            if (success && config.ec == 0)
            {
                LevelDatabase.cashRules.Clear();
                foreach (var item in config.withdrawConfig)
                {
                    levelDatabase.cashRules.Add(new CashRuleData
                    {
                        degree = item.degree,
                        cash = item.cash,
                        logindaylimit = item.logindaylimit,
                        videonumlimiit = item.videonumlimiit,
                        levellimit = item.levellimit - 1
                    });
                }
            }
            // Pads GetRMB with false so it is at least as long as cashRules, e.g. 3 flags and 5
            // rules add 2.
            if (levelDatabase.cashRules.Count > RecordManager.RecordData.GetRMB.Count)
            {
                for (int i = RecordManager.RecordData.GetRMB.Count; i < levelDatabase.cashRules.Count; i++)
                {
                    RecordManager.RecordData.GetRMB.Add(false);
                }
            }
            Singleton<RecordManager>.Instance.Save();
        });
    }

    /// <summary>
    /// Sends the saved level index and the cash pool with the flag true. FinishLevel sends index
    /// plus one with false.
    /// </summary>
    public static void UploadPlayerDataToServer()
    {
        float cash = (float)RecordManager.RecordData.CashPool;
        AppManager.UpdatePlayerData(RecordManager.RecordData.CurLevelIndex, cash, true);
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    public void StartLevel(int levelIndex)
    {
        CurLevelIndex = levelIndex;
        LevelData = LevelDatabase.GetLevel(levelIndex);
        // A missing level goes to CalcuNextLevel, which saves and starts the following normal
        // level.
        if (LevelData == null)
        {
            Debug.LogWarning("level " + levelIndex + " is null");
            CalcuNextLevel(false);
            return;
        }
        AnalyticsManager.OnLevelStart(levelIndex + 1);
        // The extra empty bottle from the previous level does not carry over.
        BottlesManager.ExtraEmptyBottleGetted = false;
        BottlesManager.InitBottles();
        UIController.Open(UIPageId.Main);
    }
    /// <summary>
    /// 挑战关 levelIndex为挑战关第几关
    /// </summary>
    /// <param name="levelIndex"></param>
    public void StartChallengeLevel(int levelIndex)
    {
        // Leaves CurLevelIndex unchanged; only LevelData and the challenge flag are set.
        LevelData = LevelDatabase.GetChallengeLevel(levelIndex);
        if (LevelData == null)
        {
            Debug.LogWarning("level " + levelIndex + " is null");
            CalcuNextLevel(false);
            return;
        }
        enterChallengeLevel = true;
        AnalyticsManager.OnLevelStart(levelIndex + 1);
        BottlesManager.ExtraEmptyBottleGetted = false;
        BottlesManager.InitBottles();
        UIController.Open(UIPageId.Main);
    }

    /// <summary>
    /// 挑战关 levelIndex为新解锁的挑战关关卡
    /// </summary>
    /// <param name="levelIndex"></param>
    public void StartNormalChallengeLevel(int levelIndex)
    {
        LevelData = LevelDatabase.GetNormalChallengeLevel(levelIndex);
        if (LevelData == null)
        {
            Debug.LogWarning("level " + levelIndex + " is null");
            CalcuNextLevel(false);
            return;
        }
        enterNormalChallengeLevel = true;
        AnalyticsManager.OnLevelStart(levelIndex + 1);
        BottlesManager.ExtraEmptyBottleGetted = false;
        BottlesManager.InitBottles();
        UIController.Open(UIPageId.Main);
    }

    public static void FinishLevel()
    {
        // Once the main page is closed, further calls do nothing.
        if (!UIController.IsOpened(UIPageId.Main))
        {
            return;
        }
        UIController.Close(UIPageId.Main);

        // Both challenge branches lower the saved level index by one and return before the cash
        // update.
        if (enterChallengeLevel)
        {
            enterChallengeLevel = false;
            RecordManager.RecordData.GETRewardTimes++;
            UIController.Open(UIPageId.ChallengeLevelSettle);
            RecordManager.RecordData.CurLevelIndex -= 1;
            return;
        }
        if (enterNormalChallengeLevel)
        {
            enterNormalChallengeLevel = false;
            RecordManager.RecordData.NormalChallengeIndex++;
            UIController.Open(UIPageId.NormalChallengeLevelSettle);
            RecordManager.RecordData.CurLevelIndex -= 1;
            return;
        }
        if (RecordManager.RecordData.SpeedUpScale != 0)
        {
            TimeController.StartGame();
        }
        float cash = (float)RecordManager.RecordData.CashPool;
        AppManager.UpdatePlayerData(RecordManager.RecordData.CurLevelIndex + 1, cash, false);
        CurPoolCash = RecordManager.RecordData.CashPool;
        //每隔多少关出现红包
        UIController.Open(RecordManager.RecordData.CurLevelIndex % redEnvelopeInterval == 0 ? UIPageId.RedEnvelope : UIPageId.Settle);
    }

    public static void NextLevel(bool withTransition = true)
    {
        CalcuNextLevel(false);
    }

    private static void CalcuNextLevel(bool withTransition)
    {
        // Wraps to 0 past the last level, e.g. index 49 with 50 levels gives 0. The index is saved
        // before the level starts.
        int targetLevel = RecordManager.RecordData.CurLevelIndex + 1;
        if (targetLevel >= LevelDatabase.LevelData.Length)
        {
            targetLevel = 0; //All levels played, back to first level
        }
        getInsertRedEnvelope = false;
        RecordManager.RecordData.CurLevelIndex = targetLevel;
        Singleton<RecordManager>.Instance.Save();

        Instance.StartLevel(targetLevel);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AppManager.ExitGame();
        }
        // canRefresh is set true again every 0.5 seconds.
        updateTimer += Time.deltaTime;
        if (updateTimer >= 0.5f)
        {
            updateTimer = 0;
            canRefresh = true;
        }
        // LeftTime falls by frame time divided by SpeedUpScale, so scale 2 halves the countdown
        // speed. Below zero, the scale, timer and watchADTimes are reset.
        if (RecordManager.RecordData.SpeedUpScale != 0)
        {
            RecordManager.RecordData.LeftTime -= Time.deltaTime / RecordManager.RecordData.SpeedUpScale;
            MainPage.timeText.text = FormatTime((int)RecordManager.RecordData.LeftTime);
            if (RecordManager.RecordData.LeftTime < 0)
            {
                RecordManager.RecordData.SpeedUpScale = 0;
                RecordManager.RecordData.LeftTime = 0;
                watchADTimes = 0;
                TimeController.StartGame();
                Debug.Log("timescale return to normal");
                MainPage.timeText.text = "0:0:0";
            }
        }
    }

    /// <summary>
    /// Formats seconds as h:m:s without zero padding, e.g. 3725 gives 1:2:5.
    /// </summary>
    public static string FormatTime(int leftseconds)
    {
        int showSecond = leftseconds % 60;
        int showHour = leftseconds / 60 / 60;
        int showMinute = leftseconds / 60 - showHour * 60;
        return showHour + ":" + showMinute + ":" + showSecond;
    }

    /// <summary>
    /// Stores the current date and hour, and adds a login day when the date has moved on. A saved
    /// day, hour and month of all zero is treated as a first run and only stores the time.
    /// </summary>
    void TimeCheck()
    {
        Singleton<RecordManager>.Instance.Save();
        int Month = DateTime.Now.Month;
        int Year = DateTime.Now.Year;
        int Day = DateTime.Now.Day;
        int Hour = DateTime.Now.Hour;
        if (RecordManager.RecordData.day == 0 && RecordManager.RecordData.hour == 0 && RecordManager.RecordData.month == 0)
        {
            RecordManager.RecordData.day = Day;
            RecordManager.RecordData.hour = Hour;
            RecordManager.RecordData.month = Month;
            RecordManager.RecordData.year = Year;
            return;
        }
        // With saved day 10 at hour 20, day 11 at 21:00 counts, day 11 at 08:00 does not, and day
        // 12 at any hour counts.
        if ((Day - RecordManager.RecordData.day > 0 && Hour - RecordManager.RecordData.hour >= 0) ||
             (Day - RecordManager.RecordData.day > 1) || (Month - RecordManager.RecordData.month > 0 &&
             Hour - RecordManager.RecordData.hour >= 0) ||
          (Month - RecordManager.RecordData.month > 0 &&
          Day != 1) || (Year - RecordManager.RecordData.year > 0 &&
          Hour - RecordManager.RecordData.hour >= 0) || (Year - RecordManager.RecordData.year > 0 && Day != 1))
        {
            RecordManager.RecordData.loginDayNum += 1;
        }
        RecordManager.RecordData.day = Day;
        RecordManager.RecordData.hour = Hour;
        RecordManager.RecordData.month = Month;
        RecordManager.RecordData.year = Year;
        Singleton<RecordManager>.Instance.Save();
    }

    /// <summary>
    /// Returns a value from minimum up to maximum, rounded to Len decimal places.
    /// </summary>
    public static double GetRandomNumber(double minimum, double maximum, int Len)
    {
        System.Random random = new System.Random();
        return Math.Round(random.NextDouble() * (maximum - minimum) + minimum, Len);
    }

    void OnApplicationQuit()
    {
        Singleton<RecordManager>.Instance.Save();
    }
}
