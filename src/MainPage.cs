/*
 * Runs the in-level HUD. On each opening it refreshes the level, coin, cash and undo labels from
 * RecordManager.RecordData, sets the buttons up for a normal or a challenge level, applies the
 * saved speed-up time, and can queue an interstitial ad. While the page exists, Messenger events
 * keep the labels and button states current. Button clicks mostly play a sound and open another
 * page through UIController. Update re-polls ad-dependent buttons every 5 seconds and runs the
 * countdown of time-limited challenges.
 */
using DG.Tweening;
using Jalnono.Tools;
using I2.Loc;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class MainPage : UIBasePage
{
    [SerializeField] private TextMeshProUGUI textLevel;
    [SerializeField] private TextMeshProUGUI textCoin;
    [SerializeField] private TextMeshProUGUI textUndoTimes;
    [SerializeField] private TextMeshProUGUI textCashPool;
    [SerializeField] private TextMeshProUGUI textChallengeState;
    [SerializeField] private TextMeshProUGUI textChallengeTimeClock;
    [SerializeField] private TextMeshProUGUI textChallengeSteps;
    [SerializeField] private TextMeshProUGUI textChallengeLockState;

    /// <summary>
    /// Set in Awake from the first child of challengeTitle. UpdateChallengeSteps is static and
    /// reads this field, so it only works after a MainPage instance has run Awake.
    /// </summary>
    private static TextMeshProUGUI textChallengeStepsCount;
    /// <summary>
    /// Seconds left in a time-limited challenge. SetChallenge loads it from LevelData.time and
    /// Update decrements it.
    /// </summary>
    private float ChallengeTimeClock;

    [SerializeField] private Button btnReset;
    [SerializeField] private Button btnUndo;
    [SerializeField] private Button btnExtraBottle;
    [SerializeField] private Button btnMoreGame;
    [SerializeField] private Button btnSetting;
    [SerializeField] private Button btnRedEnvelope;
    [SerializeField] private Button btnSkipLevel;
    [SerializeField] private Button btnSpeedUp;
    /// <summary>
    /// Label under the speed-up button, cached in Awake. SetTimeScale writes the speed-up prompt
    /// into it once the boost time has run out.
    /// </summary>
    public static TextMeshProUGUI timeText;
    [SerializeField] private Image speedUpImage;
    [SerializeField] private Button btnChallenge;
    public GameObject RedPoint;
    [SerializeField] private Button btnExitChallenge;
    [SerializeField] private Button btnNormalChallenge;
    [SerializeField] private GameObject adUndoTips;
    [SerializeField] private GameObject levelTitle;
    [SerializeField] private GameObject challengeTitle;
    [SerializeField] private RectTransform rightDownPos;
    /// <summary>
    /// Last reward-video readiness result, written by SetSpeedUp and UpdateExtraBottleBtn. Update
    /// polls again only while this is false.
    /// </summary>
    private bool canShow;

    private int currentLevel = -1;

    private void Awake()
    {
        // Both lookups expect the first child of challengeTitle and of btnSpeedUp to carry a
        // TextMeshProUGUI.
        textChallengeStepsCount = challengeTitle.transform.GetChild(0).GetComponent<TextMeshProUGUI>();
        timeText = btnSpeedUp.transform.GetChild(0).GetComponent<TextMeshProUGUI>();

        Messenger<int>.AddListener("OnLevelUpdate", UpdateLevel);
        Messenger<int>.AddListener("OnCoinUpdate", UpdateCoin);

        btnReset.onClick.AddListener(OnResetClick);
        btnUndo.onClick.AddListener(OnUndoClick);
        btnExtraBottle.onClick.AddListener(OnExtraBottleClick);
        btnMoreGame.onClick.AddListener(OnMoreGameClick);
        btnSetting.onClick.AddListener(OnSettingClick);
        btnRedEnvelope.onClick.AddListener(OnRedEnvelopeClick);
        btnSkipLevel.onClick.AddListener(OnSkipLevelClick);
        btnSpeedUp.onClick.AddListener(OnSpeedUpClick);
        btnChallenge.onClick.AddListener(OnChallengeClick);
        btnExitChallenge.onClick.AddListener(OnExitChallengeClick);
        btnNormalChallenge.onClick.AddListener(OnNormalChallengeClick);

        Messenger<double>.AddListener("OnCashUpdate", UpdateCashPool);

        Messenger<bool>.AddListener("OnExtraBottleButton", ExtraUpdateBottleBtn);
        Messenger<bool>.AddListener("OnEnterChallengeLevel", ClearPage);
    }


    private void Start()
    {
        CheckIfDisplayMoreGame();
    }


    private void OnDestroy()
    {
        Messenger<int>.RemoveListener("OnLevelUpdate", UpdateLevel);
        Messenger<int>.RemoveListener("OnCoinUpdate", UpdateCoin);
    }


    private void CheckIfDisplayMoreGame()
    {
        btnMoreGame.gameObject.SetActive(false);
    }


    public override void OnOpen()
    {
        // The steps texts are hidden first. SetChallenge shows them again, but only for a Steps
        // restriction.
        ChallengeTextDisable();
        if (GameController.enterChallengeLevel)
            levelTitle.SetActive(false);
        else
            levelTitle.SetActive(true);

        // These lines restore the normal-level layout, which SetChallenge later overrides for
        // challenges. Because interactable is already true here, UpdateExtraBottleBtn keeps the
        // extra-bottle button enabled from level index 2 up and switches it off below that.
        btnExtraBottle.interactable = true;
        btnChallenge.gameObject.SetActive(true);
        btnSpeedUp.gameObject.SetActive(true);
        btnExitChallenge.gameObject.SetActive(false);
        currentLevel = GameController.CurLevelIndex;
        // Labels are filled from the saved record instead of waiting for the next Messenger
        // broadcast.
        UpdateLevel(RecordManager.RecordData.CurLevelIndex);
        UpdateCoin(RecordManager.RecordData.CoinCount);
        UpdateCashPool(RecordManager.RecordData.CashPool);
        UpdateExtraBottleBtn();
        UpdateUndoBtn();
        // The banner appears from level index 2 upward.
        if (GameController.CurLevelIndex >1)
            AdsManager.ShowBanner(AdsDefine.Level_Start, BannerPos.Bottom);

        // This cancels a pending ShowAD or ShowResetAD from an earlier opening, so at most one
        // delayed interstitial is queued. From level index 9 on, outside challenges, a new one is
        // queued.
        StopAllCoroutines();
        if (GameController.CurLevelIndex > 8 && !GameController.enterChallengeLevel)
        {
            StartCoroutine(ShowAD());
        }
        // SetChallenge runs after SetTimeScale, so its SpeedUpGame(1) replaces the restored
        // speed-up scale on challenge levels.
        SetTimeScale();
        SetSpeedUp();
        SetChallengeBtn();
        if(GameController.enterChallengeLevel)
            SetChallenge();
        // Saving persists the LeftTime and SpeedUpScale values that SetTimeScale just changed.
        RecordManager.Instance.Save();
    }

    private void SetTimeScale()
	{
        // The offline minutes are read once and then zeroed, so the same absence is not subtracted
        // twice.
        RecordManager.RecordData.offLineTime = Jalnono.OfflineTimeManager.Instance.GetOfflineTimeToInt(Jalnono.TimeType.Minute);
        // Subtracts the offline minutes in seconds. For example, LeftTime 630 with 3 offline
        // minutes leaves 450 seconds.
        float countDownGameSpeed = RecordManager.RecordData.LeftTime - RecordManager.RecordData.offLineTime * 60;
        RecordManager.RecordData.offLineTime = 0;
        // When the boost has run out, both the remaining time and the scale are cleared. Otherwise
        // the reduced time is stored and the saved scale is applied again.
        if (countDownGameSpeed <= 0)
		{
            RecordManager.RecordData.LeftTime = 0;
            RecordManager.RecordData.SpeedUpScale = 0;
            timeText.text = ScriptLocalization.idt_SpeedUp;
        }
        else
		{
            RecordManager.RecordData.LeftTime = countDownGameSpeed;
            TimeController.SpeedUpGame(RecordManager.RecordData.SpeedUpScale);
        }

    }

    private void SetSpeedUp()
	{
        canShow = AdsManager.IsRewardVideoReady();
        // The button turns grey at 0.72 and is disabled below level index 6 or when no reward
        // video is ready.
        if (GameController.CurLevelIndex < 6 || !canShow) 
		{
            speedUpImage.color = new Color(0.72f, 0.72f, 0.72f);
            timeText.color = new Color(0.72f, 0.72f, 0.72f);
            btnSpeedUp.interactable = false;
        }
            
		else
		{
            speedUpImage.color = Color.white;
            timeText.color = Color.white;
            btnSpeedUp.interactable = canShow;
        }
    }

    public override void OnClose()
	{
        // This re-shows the extra-bottle button that a Bottles restriction hides, and hides the
        // challenge clock.
        btnExtraBottle.gameObject.SetActive(true);
        textChallengeTimeClock.gameObject.SetActive(false);
    }


    private void SetChallenge()
    {
        btnChallenge.gameObject.SetActive(false);
        btnSpeedUp.gameObject.SetActive(false);
        btnExitChallenge.gameObject.SetActive(true);
        // Challenges always run at speed 1, whatever boost is saved.
        TimeController.SpeedUpGame(1);
        // Bottles hides the extra-bottle button, Steps shows the remaining moves, and Time starts
        // the clock that Update counts down. None needs no change.
        switch (GameController.LevelData.restrictType)
        {
            case WaterPuzzle.RestrictType.None:
                {
                    ChallengeTextDisable();
                }
                break;
            case WaterPuzzle.RestrictType.Bottles:
                {
                    ChallengeTextDisable();
                    btnExtraBottle.gameObject.SetActive(false);
                }
                break;
            case WaterPuzzle.RestrictType.Steps:
                {
                    ChallengeTextEnable();
                    UpdateChallengeSteps();
                }
                break;
            case WaterPuzzle.RestrictType.Time:
                {
                    ChallengeTextDisable();
                    ChallengeTimeClock = GameController.LevelData.time;
                    textChallengeTimeClock.gameObject.SetActive(true);
                }
                break;
            default:
                break;
        }
    }
    private void SetBtnPos()
	{
        // Converts the extra-bottle and undo buttons from world space to screen space, then pins
        // both to the same screen height, Screen.width / 2.43.
        //将世界坐标系转换为屏幕坐标系
        Vector2 screenCorrect = RectTransformUtility.WorldToScreenPoint(CameraController.MainCamera, btnExtraBottle.transform.position);
        // For example, with a screen 1080 pixels wide both buttons land about 444 pixels up.
        float buttonY = Screen.width / 2.43f;
        screenCorrect = new Vector2(screenCorrect.x, buttonY);
        Vector2 localPos;
        // The screen point is mapped into this page's RectTransform using Camera.main, while the
        // world-to-screen step above uses CameraController.MainCamera.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), screenCorrect, Camera.main, out localPos);
        btnExtraBottle.GetComponent<RectTransform>().localPosition = localPos;


        Vector2 screenCorrect1 = RectTransformUtility.WorldToScreenPoint(CameraController.MainCamera, btnUndo.transform.position);
        screenCorrect1 = new Vector2(screenCorrect1.x, buttonY);
        Vector2 localPos1;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), screenCorrect1, Camera.main, out localPos1);
        btnUndo.GetComponent<RectTransform>().localPosition = localPos1;
    }

    private void UpdateExtraBottleBtn()
    {
        // Below level index 2 the button is always disabled.
        if (GameController.CurLevelIndex < 2)
        {
            btnExtraBottle.interactable = false;
            return;
        }

        // canShow is true only when the extra bottle has not been taken on this level and a reward
        // video is ready.
        canShow = !BottlesManager.ExtraEmptyBottleGetted && Jalnono.Tools.AdsManager.IsRewardVideoReady();
        // This path can only enable the button. Disabling comes from ExtraUpdateBottleBtn or the
        // early return above.
        if (!btnExtraBottle.interactable)
            btnExtraBottle.interactable = canShow;
    }
    

    private void UpdateLevel(int levelCount)
    {
        // The level is shown 1-based with padding spaces, so index 0 shows " 1 ".
        textLevel.text = " " + (levelCount + 1).ToString() + " ";
    }


    private void UpdateCoin(int coinCount)
    {
        textCoin.text = coinCount.ToString();
    }


    public void UpdateCashPool(double cash)
    {
        // The amount is rounded to two decimals before the localized currency suffix is added:
        // 3.14159 becomes "3.14". Trailing zeros are not padded, so 0.20 prints "0.2".
        textCashPool.text = System.Math.Round(cash,2).ToString() + ScriptLocalization.idt_RMB;
    }


    public void UpdateUndoBtn()
    {
        int undoTimes = RecordManager.RecordData.UndoTimes;
        textUndoTimes.text = undoTimes.ToString();

        bool isReady = AdsManager.IsRewardVideoReady();
        // Undo stays usable with stored charges or with an ad ready. The ad hint shows only when
        // the charges are gone and an ad is ready.
        btnUndo.interactable = (undoTimes > 0) || isReady;
        adUndoTips.gameObject.SetActive(undoTimes <= 0 && isReady);
    }

    private void OnResetClick()
    {
        // Clicks are ignored while any bottle counts as active.
        if (BottleController.ActiveBottleCount != 0)
            return;
        // The analytics item id is 1 for reset and 2 for undo, and the level is reported 1-based.
        AnalyticsManager.OnLevelUseItem(GameController.CurLevelIndex + 1, 1);
        AudioController.PlaySound(AudioController.Sounds.Click);
        BottlesManager.ResetBottles();
        // Clearing the flag lets UpdateExtraBottleBtn offer the extra bottle again after a reset.
        BottlesManager.ExtraEmptyBottleGetted = false;
        UpdateExtraBottleBtn();
        // From level index 2 up, a reset triggers an interstitial one second later.
        if (GameController.CurLevelIndex > 1)
            StartCoroutine(ShowResetAD());
    }

    IEnumerator ShowResetAD()
    {
        yield return new WaitForSeconds(1);
        AdsManager.ShowInterstitial(AdsDefine.Revive);
    }

    IEnumerator ShowAD()
	{
        yield return new WaitForSeconds(1);
        AdsManager.ShowInterstitial(AdsDefine.In_Level);
    }

    private void OnExtraBottleClick()
    {
        if (BottleController.ActiveBottleCount != 0)
            return;
        AudioController.PlaySound(AudioController.Sounds.Click);
        UIController.Open(UIPageId.ExtraBottle);
    }

    /// <summary>
    /// Messenger handler that sets the button state directly, including disabling it.
    /// </summary>
    private void ExtraUpdateBottleBtn(bool canUse)
	{
        btnExtraBottle.interactable = canUse;
    }

    /// <summary>
    /// The bool argument is ignored; entering a challenge level only hides the level title.
    /// </summary>
    private void ClearPage(bool canUse)
	{
        levelTitle.SetActive(false);
	}

    private void OnUndoClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        // The click is ignored while a bottle is active, or when there is nothing to undo but
        // charges remain. With zero charges it goes on to offer the ad even if the stack is empty.
        if (BottleController.ActiveBottleCount != 0 || (BottlesManager.MoveOpStack.Count == 0 && (RecordManager.RecordData.UndoTimes) > 0))
            return;

        // With no charges left, a reward video is offered, and OnUndoAdWatched grants the charges.
        if (RecordManager.RecordData.UndoTimes <= 0)
        {
            AdsManager.ShowRewardVideo(AdsDefine.RewardUndo, OnUndoAdWatched);
            return;
        }
        // A charge is spent and saved only when an undo actually happens.
        if (BottlesManager.CanUndo)
        {
            BottlesManager.Undo();
            RecordManager.RecordData.UndoTimes -= 1;
            RecordManager.Instance.Save();
            UpdateUndoBtn();

            AnalyticsManager.OnLevelUseItem(GameController.CurLevelIndex + 1, 2);
        }
    }


    private void OnUndoAdWatched()
    {
        // Watching the ad grants five charges, taking 0 to 5. The ad count is recorded and the
        // data is saved and uploaded.
        RecordManager.RecordData.UndoTimes += 5;
        UpdateUndoBtn();
        RecordManager.RecordData.totalADNum++;

        RecordManager.Instance.Save();
        GameController.UploadPlayerDataToServer();
    }


    private void OnShopClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Open);
        UIController.Open(UIPageId.Shop);
    }


    private void OnMoreGameClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
    }


    private void OnSettingClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        UIController.Open(UIPageId.Info);
    }

    private void OnRedEnvelopeClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        UIController.Open(UIPageId.Wallet);
    }

    private void OnSkipLevelClick()
    {
        // Skipping saves first and then finishes the level, with no sound.
        RecordManager.Instance.Save();
        GameController.FinishLevel();
    }
    private void OnSpeedUpClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        UIController.Open(UIPageId.SpeedUp);
    }

    private void OnChallengeClick()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        UIController.Open(UIPageId.Challenge);
    }


    private void OnNormalChallengeClick()
	{
        AudioController.PlaySound(AudioController.Sounds.Click);
        // The first-time page opens until NormalChallengeClicked is set; this method does not set
        // it.
        if (!RecordManager.RecordData.NormalChallengeClicked)
		{
            UIController.Open(UIPageId.FirstNormalChallenge);
		}
		else
		{
            UIController.Open(UIPageId.NormalChallenge);
        }
	}


    private void OnExitChallengeClick()
	{
        AudioController.PlaySound(AudioController.Sounds.Click);
        UIController.Open(UIPageId.ChallengeLevelExit);
	}

    /// <summary>
    /// Accumulates Time.deltaTime and resets only when a poll fires. While canShow is true it keeps
    /// growing, so polling resumes on the next frame after canShow turns false.
    /// </summary>
    private float updateTimer = 0f;
    private GameObject go = null;
    void Update()
    {
        // Nothing runs until a level's data exists.
        if(GameController.LevelData==null)
		{
            return;
		}
        updateTimer += Time.deltaTime;
        if (updateTimer >= 5 && !canShow)
        {
            updateTimer = 0f;
            UpdateExtraBottleBtn();
            UpdateUndoBtn();
        }
        // Only a time-limited challenge counts down; SetChallenge starts its clock.
        if (GameController.LevelData.restrictType == WaterPuzzle.RestrictType.Time && ChallengeTimeClock >= 0)
        {
            // The label shows whole seconds, truncated by the int cast. Once the clock drops below
            // zero, the >= 0 test stops the countdown.
            ChallengeTimeClock -= Time.deltaTime;
            textChallengeTimeClock.text = GameController.FormatTime((int)ChallengeTimeClock);
            if (ChallengeTimeClock <= 0)
            {
                //挑战失败跳转
                Debug.Log("shibaile");
                UIController.Open(UIPageId.ChallengeLevelFailed);
            }
        }
    }


    public static void UpdateChallengeSteps()
    {
        // Remaining moves are the step limit minus the moves made, so a 20-step level with 7 moves
        // shows 13.
        textChallengeStepsCount.text = (GameController.LevelData.steps - BottlesManager.MoveOpStack.Count).ToString();
    }

    private void ChallengeTextDisable()
    {
        textChallengeSteps.gameObject.SetActive(false);
        textChallengeStepsCount.gameObject.SetActive(false);
    }

    private void ChallengeTextEnable()
    {
        textChallengeSteps.gameObject.SetActive(true);
        textChallengeStepsCount.gameObject.SetActive(true);
    }


    private void SetChallengeBtn()
    {
        // Challenges unlock at level index 4. The red point shows while loginDayNum is greater
        // than GETRewardTimes.
        if (GameController.CurLevelIndex >= 4)
        {
            textChallengeLockState.gameObject.SetActive(false);
            textChallengeState.gameObject.SetActive(true);
            textChallengeState.text = ScriptLocalization.idt_ChallengeLevel;
            btnChallenge.interactable = true;
            if (RecordManager.RecordData.loginDayNum > RecordManager.RecordData.GETRewardTimes)
            {
                RedPoint.SetActive(true);
            }
            else
            {
                RedPoint.SetActive(false);
            }

        }
        else
        {
            textChallengeLockState.gameObject.SetActive(true);
            textChallengeState.gameObject.SetActive(false);
            textChallengeLockState.text = ScriptLocalization.idt_UnLockLevel;
            btnChallenge.interactable = false;
        }
    }
}
