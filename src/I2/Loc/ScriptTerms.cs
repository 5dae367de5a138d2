	//$csharp-start$//
// This class is auto-generated
// It defines local variables pointing to all the strings stored on the language source names 'idt_ADTimes'
// This script will be re-created by the I2 Localization Editor if you select the menu Window/I2/Export Strings to Source Code

namespace I2.Loc
{
    /// <summary>
    /// Each constant's value equals its own name, except idt_challenage__Failed, so code can pass
    /// these constants instead of literal term keys. They are const, so callers get a copy of each
    /// value when compiled, and a changed key needs those callers rebuilt.
    /// </summary>
    public static class ScriptTerms
	{	
		/// <summary>
		/// Constants appear in ordinal order of their string values, with uppercase letters before
		/// lowercase. This is why the lowercase groups such as challenage_ and settle_ follow
		/// Wuxing, and why idt_challenage__Failed, whose value contains a space, sorts before
		/// idt_challenage_Accept.
		/// </summary>
		public const string idt_ADTimes = "idt_ADTimes";
		public const string idt_AdtoGetRewards = "idt_AdtoGetRewards";
		public const string idt_Again = "idt_Again";
		public const string idt_And = "idt_And";
		public const string idt_BottleReward = "idt_BottleReward";
		public const string idt_CaiTiXian = "idt_CaiTiXian";
		public const string idt_Cancel = "idt_Cancel";
		public const string idt_Cash = "idt_Cash";
		public const string idt_CashReward = "idt_CashReward";
		public const string idt_ChallengeExitConfirm = "idt_ChallengeExitConfirm";
		public const string idt_ChallengeFailed = "idt_ChallengeFailed";
		public const string idt_ChallengeLevel = "idt_ChallengeLevel";
		public const string idt_Chanpingbeian = "idt_Chanpingbeian";
		public const string idt_ChuBanFuWuDanWei = "idt_ChuBanFuWuDanWei";
		public const string idt_ChuBanWuHao = "idt_ChuBanWuHao";
		public const string idt_Click = "idt_Click";
		/// <summary>
		/// The key keeps the spelling Comfirm, so a reference written as idt_Confirm would not
		/// compile.
		/// </summary>
		public const string idt_Comfirm = "idt_Comfirm";
		public const string idt_DI = "idt_DI";
		/// <summary>
		/// Day keys run from idt_Day1 to idt_Day7; there is no idt_Day0 constant, so a zero-based
		/// day index needs one added before building a key.
		/// </summary>
		public const string idt_Day1 = "idt_Day1";
		public const string idt_Day2 = "idt_Day2";
		public const string idt_Day3 = "idt_Day3";
		public const string idt_Day4 = "idt_Day4";
		public const string idt_Day5 = "idt_Day5";
		public const string idt_Day6 = "idt_Day6";
		public const string idt_Day7 = "idt_Day7";
		public const string idt_DengJiBuGou = "idt_DengJiBuGou";
		public const string idt_DoubleReward = "idt_DoubleReward";
		public const string idt_Email = "idt_Email";
		public const string idt_ExitChallenge = "idt_ExitChallenge";
		public const string idt_Failed = "idt_Failed";
		public const string idt_GUAN = "idt_GUAN";
		public const string idt_Get = "idt_Get";
		public const string idt_GetBottle = "idt_GetBottle";
		public const string idt_GetText = "idt_GetText";
		public const string idt_GiftBox = "idt_GiftBox";
		/// <summary>
		/// Has four part keys, Background, Base, Buckle and Rope, which share their suffixes with
		/// the four idt_settle_New keys further down.
		/// </summary>
		public const string idt_GiftBox_Background = "idt_GiftBox_Background";
		public const string idt_GiftBox_Base = "idt_GiftBox_Base";
		public const string idt_GiftBox_Buckle = "idt_GiftBox_Buckle";
		public const string idt_GiftBox_Open = "idt_GiftBox_Open";
		public const string idt_GiftBox_Rope = "idt_GiftBox_Rope";
		public const string idt_GoldReward = "idt_GoldReward";
		public const string idt_Good = "idt_Good";
		public const string idt_HelpInfo = "idt_HelpInfo";
		public const string idt_LeftSteps = "idt_LeftSteps";
		public const string idt_Level = "idt_Level";
		public const string idt_LevelEnvelope = "idt_LevelEnvelope";
		public const string idt_Loading = "idt_Loading";
		public const string idt_Lock = "idt_Lock";
		public const string idt_LoginDays = "idt_LoginDays";
		public const string idt_MailAboutUsdesc = "idt_MailAboutUsdesc";
		public const string idt_Maildesc = "idt_Maildesc";
		public const string idt_MakeItDouble = "idt_MakeItDouble";
		public const string idt_Me = "idt_Me";
		public const string idt_MinLevel = "idt_MinLevel";
		public const string idt_MoreCoins = "idt_MoreCoins";
		public const string idt_MoreGame = "idt_MoreGame";
		public const string idt_MyWallet = "idt_MyWallet";
		public const string idt_NameText = "idt_NameText";
		/// <summary>
		/// The unnumbered idt_Neirong is a separate key from the numbered ones, which run from 1 to
		/// 4.
		/// </summary>
		public const string idt_Neirong = "idt_Neirong";
		public const string idt_Neirong1 = "idt_Neirong1";
		public const string idt_Neirong2 = "idt_Neirong2";
		public const string idt_Neirong3 = "idt_Neirong3";
		public const string idt_Neirong4 = "idt_Neirong4";
		public const string idt_NextLevel = "idt_NextLevel";
		public const string idt_PID = "idt_PID";
		public const string idt_Phone = "idt_Phone";
		public const string idt_PiZhunWenHao = "idt_PiZhunWenHao";
		public const string idt_PlayerID = "idt_PlayerID";
		public const string idt_Plus = "idt_Plus";
		public const string idt_Pour = "idt_Pour";
		public const string idt_Progress = "idt_Progress";
		public const string idt_QQText = "idt_QQText";
		public const string idt_Qq = "idt_Qq";
		public const string idt_RMB = "idt_RMB";
		public const string idt_Read = "idt_Read";
		public const string idt_Records = "idt_Records";
		public const string idt_RedPackets = "idt_RedPackets";
		public const string idt_Review = "idt_Review";
		public const string idt_RuanZhuDengJi = "idt_RuanZhuDengJi";
		public const string idt_SameColor = "idt_SameColor";
		/// <summary>
		/// Set_Close and Set_Open start with a capital S and are separate terms from
		/// idt_set_SoundClose and idt_set_SoundOpen further down.
		/// </summary>
		public const string idt_Set_Close = "idt_Set_Close";
		public const string idt_Set_Open = "idt_Set_Open";
		public const string idt_Settings = "idt_Settings";
		public const string idt_Settings_Sound = "idt_Settings_Sound";
		public const string idt_Settings_Vibrations = "idt_Settings_Vibrations";
		/// <summary>
		/// Differs from idt_settle_Awesome only in the case of two letters, so the two are
		/// different identifiers and different strings. Use the one whose value matches the term in
		/// the language source.
		/// </summary>
		public const string idt_Settle_Awesome = "idt_Settle_Awesome";
		public const string idt_Skin_button_open = "idt_Skin_button_open";
		public const string idt_SkipLevel = "idt_SkipLevel";
		/// <summary>
		/// The speed-up keys are SpeedUp, SpeedUpNow, SpeedUpThree and SpeedUpTwo; no SpeedUpOne
		/// constant exists.
		/// </summary>
		public const string idt_SpeedUp = "idt_SpeedUp";
		public const string idt_SpeedUpNow = "idt_SpeedUpNow";
		public const string idt_SpeedUpThree = "idt_SpeedUpThree";
		public const string idt_SpeedUpTwo = "idt_SpeedUpTwo";
		public const string idt_StartChallenge = "idt_StartChallenge";
		public const string idt_Treasure = "idt_Treasure";
		public const string idt_Treasure_Box = "idt_Treasure_Box";
		public const string idt_Treasure_Get1Key = "idt_Treasure_Get1Key";
		public const string idt_Treasure_GiveUp = "idt_Treasure_GiveUp";
		public const string idt_Treasure_NotEnoughKey = "idt_Treasure_NotEnoughKey";
		public const string idt_UnLockLevel = "idt_UnLockLevel";
		public const string idt_UndoReward = "idt_UndoReward";
		public const string idt_Uninstall = "idt_Uninstall";
		public const string idt_Use = "idt_Use";
		public const string idt_Version = "idt_Version";
		public const string idt_WU = "idt_WU";
		public const string idt_WanCheng = "idt_WanCheng";
		public const string idt_Watch = "idt_Watch";
		public const string idt_WatchAd = "idt_WatchAd";
		public const string idt_WatchAdGetWithdrawal = "idt_WatchAdGetWithdrawal";
		public const string idt_WithdrawCashAmount = "idt_WithdrawCashAmount";
		public const string idt_WithdrawFailed = "idt_WithdrawFailed";
		public const string idt_WithdrawRecord = "idt_WithdrawRecord";
		public const string idt_WithdrawRecordCash = "idt_WithdrawRecordCash";
		/// <summary>
		/// Record status keys run from 0 through 6 with the digit directly after Status, unlike
		/// idt_Withdrawstatus_1 to _6, which put an underscore before the digit.
		/// </summary>
		public const string idt_WithdrawRecordStatus0 = "idt_WithdrawRecordStatus0";
		public const string idt_WithdrawRecordStatus1 = "idt_WithdrawRecordStatus1";
		public const string idt_WithdrawRecordStatus2 = "idt_WithdrawRecordStatus2";
		public const string idt_WithdrawRecordStatus3 = "idt_WithdrawRecordStatus3";
		public const string idt_WithdrawRecordStatus4 = "idt_WithdrawRecordStatus4";
		public const string idt_WithdrawRecordStatus5 = "idt_WithdrawRecordStatus5";
		public const string idt_WithdrawRecordStatus6 = "idt_WithdrawRecordStatus6";
		public const string idt_WithdrawRecordTime = "idt_WithdrawRecordTime";
		/// <summary>
		/// This record group has only _1 and _2, so a key built from any other number has no
		/// constant here.
		/// </summary>
		public const string idt_WithdrawRecordec_1 = "idt_WithdrawRecordec_1";
		public const string idt_WithdrawRecordec_2 = "idt_WithdrawRecordec_2";
		public const string idt_Withdrawal = "idt_Withdrawal";
		/// <summary>
		/// idt_Withdrawec0, 1 and 2 (digit directly after ec) and idt_Withdrawec_1, _3, _4, _6 and
		/// _7 (underscore before the digit) are distinct keys. Only these eight exist, so a key
		/// made by appending a number has a constant for only these cases.
		/// </summary>
		public const string idt_Withdrawec0 = "idt_Withdrawec0";
		public const string idt_Withdrawec1 = "idt_Withdrawec1";
		public const string idt_Withdrawec2 = "idt_Withdrawec2";
		public const string idt_Withdrawec_1 = "idt_Withdrawec_1";
		public const string idt_Withdrawec_3 = "idt_Withdrawec_3";
		public const string idt_Withdrawec_4 = "idt_Withdrawec_4";
		public const string idt_Withdrawec_6 = "idt_Withdrawec_6";
		public const string idt_Withdrawec_7 = "idt_Withdrawec_7";
		/// <summary>
		/// Status 0 has no underscore while statuses 1 through 6 do, so code that assembles these
		/// keys from a number has to treat zero separately.
		/// </summary>
		public const string idt_Withdrawstatus0 = "idt_Withdrawstatus0";
		public const string idt_Withdrawstatus_1 = "idt_Withdrawstatus_1";
		public const string idt_Withdrawstatus_2 = "idt_Withdrawstatus_2";
		public const string idt_Withdrawstatus_3 = "idt_Withdrawstatus_3";
		public const string idt_Withdrawstatus_4 = "idt_Withdrawstatus_4";
		public const string idt_Withdrawstatus_5 = "idt_Withdrawstatus_5";
		public const string idt_Withdrawstatus_6 = "idt_Withdrawstatus_6";
		public const string idt_Wuxing = "idt_Wuxing";
		public const string idt_YinsiZhengce = "idt_YinsiZhengce";
		public const string idt_YinsiZhengce1 = "idt_YinsiZhengce1";
		public const string idt_YonHuxieYI = "idt_YonHuxieYI";
		public const string idt_YonHuxieYI1 = "idt_YonHuxieYI1";
		public const string idt_YouXiZhuZuoRen = "idt_YouXiZhuZuoRen";
		/// <summary>
		/// Spelled challeange, unlike the challenage prefix of the keys below, so this and
		/// idt_challenage_TryAgain1 are unrelated keys. Each value is the exact term key, spelling
		/// included.
		/// </summary>
		public const string idt_challeange_TryAgain = "idt_challeange_TryAgain";
		/// <summary>
		/// This is the only constant whose value differs from its name. The value has a space after
		/// the underscore where the name has a second underscore, because an identifier cannot
		/// contain a space.
		/// </summary>
		public const string idt_challenage__Failed = "idt_challenage_ Failed";
		public const string idt_challenage_Accept = "idt_challenage_Accept";
		public const string idt_challenage_BestScore = "idt_challenage_BestScore";
		public const string idt_challenage_Completed = "idt_challenage_Completed";
		/// <summary>
		/// idt_challenage_Completed and idt_challenage_Completed14 are two separate terms, not a
		/// base key plus a parameter.
		/// </summary>
		public const string idt_challenage_Completed14 = "idt_challenage_Completed14";
		public const string idt_challenage_Continue = "idt_challenage_Continue";
		public const string idt_challenage_GetIt = "idt_challenage_GetIt";
		public const string idt_challenage_Later = "idt_challenage_Later";
		/// <summary>
		/// Differs from idt_challenage_level below only in the case of L, so they are two distinct
		/// identifiers and strings.
		/// </summary>
		public const string idt_challenage_Level = "idt_challenage_Level";
		public const string idt_challenage_NotavAilable = "idt_challenage_NotavAilable";
		public const string idt_challenage_ReachLevel = "idt_challenage_ReachLevel";
		public const string idt_challenage_ReachingChallenageLevel = "idt_challenage_ReachingChallenageLevel";
		public const string idt_challenage_Reward = "idt_challenage_Reward";
		public const string idt_challenage_TackleLeveTime = "idt_challenage_TackleLeveTime";
		public const string idt_challenage_TackleLevelStep = "idt_challenage_TackleLevelStep";
		public const string idt_challenage_TryAgain1 = "idt_challenage_TryAgain1";
		public const string idt_challenage_challenage = "idt_challenage_challenage";
		public const string idt_challenage_level = "idt_challenage_level";
		public const string idt_challenage_time = "idt_challenage_time";
		public const string idt_common_button_cancel = "idt_common_button_cancel";
		public const string idt_common_button_ok = "idt_common_button_ok";
		public const string idt_common_money_sign = "idt_common_money_sign";
		public const string idt_editor_text_apply = "idt_editor_text_apply";
		public const string idt_editor_text_auto = "idt_editor_text_auto";
		public const string idt_editor_text_cost = "idt_editor_text_cost";
		public const string idt_editor_text_do = "idt_editor_text_do";
		public const string idt_editor_text_longrope = "idt_editor_text_longrope";
		public const string idt_editor_text_maxstep = "idt_editor_text_maxstep";
		public const string idt_editor_text_maxtime = "idt_editor_text_maxtime";
		public const string idt_editor_text_mode = "idt_editor_text_mode";
		/// <summary>
		/// mode and mode1 are separate keys; there is no mode0 or mode2.
		/// </summary>
		public const string idt_editor_text_mode1 = "idt_editor_text_mode1";
		public const string idt_editor_text_reset = "idt_editor_text_reset";
		public const string idt_editor_text_resetrope = "idt_editor_text_resetrope";
		public const string idt_editor_text_reward = "idt_editor_text_reward";
		public const string idt_editor_text_ropecount = "idt_editor_text_ropecount";
		public const string idt_editor_text_ropematerialindex = "idt_editor_text_ropematerialindex";
		public const string idt_editor_text_save = "idt_editor_text_save";
		public const string idt_equip_text_bless0 = "idt_equip_text_bless0";
		public const string idt_equip_text_remodel0 = "idt_equip_text_remodel0";
		public const string idt_gameplay_Skip = "idt_gameplay_Skip";
		public const string idt_gameplay_level = "idt_gameplay_level";
		public const string idt_gameplay_step = "idt_gameplay_step";
		public const string idt_gameplay_tap = "idt_gameplay_tap";
		public const string idt_loding_game_start = "idt_loding_game_start";
		public const string idt_loding_game_title = "idt_loding_game_title";
		/// <summary>
		/// The info text keys are numbered from 1 to 4; there is no text0.
		/// </summary>
		public const string idt_loding_info_text1 = "idt_loding_info_text1";
		public const string idt_loding_info_text2 = "idt_loding_info_text2";
		public const string idt_loding_info_text3 = "idt_loding_info_text3";
		public const string idt_loding_info_text4 = "idt_loding_info_text4";
		public const string idt_loding_notice_text = "idt_loding_notice_text";
		public const string idt_main_button_store = "idt_main_button_store";
		public const string idt_main_text_deep = "idt_main_text_deep";
		public const string idt_main_text_size = "idt_main_text_size";
		public const string idt_set_Setting = "idt_set_Setting";
		/// <summary>
		/// Three separate sound keys exist: idt_Settings_Sound, idt_set_Sound and
		/// idt_set_menu_sound. Each is its own term.
		/// </summary>
		public const string idt_set_Sound = "idt_set_Sound";
		public const string idt_set_SoundClose = "idt_set_SoundClose";
		public const string idt_set_SoundOpen = "idt_set_SoundOpen";
		/// <summary>
		/// The plain hands key and its _l and _r variants are three independent terms.
		/// </summary>
		public const string idt_set_menu_hands = "idt_set_menu_hands";
		public const string idt_set_menu_hands_l = "idt_set_menu_hands_l";
		public const string idt_set_menu_hands_r = "idt_set_menu_hands_r";
		public const string idt_set_menu_language = "idt_set_menu_language";
		public const string idt_set_menu_music = "idt_set_menu_music";
		public const string idt_set_menu_shake = "idt_set_menu_shake";
		public const string idt_set_menu_sound = "idt_set_menu_sound";
		public const string idt_set_shop = "idt_set_shop";
		public const string idt_set_shop_Theme = "idt_set_shop_Theme";
		public const string idt_set_shop_ThemeChange = "idt_set_shop_ThemeChange";
		public const string idt_set_shop_Tube = "idt_set_shop_Tube";
		public const string idt_set_ui_name = "idt_set_ui_name";
		public const string idt_settle_Awesome = "idt_settle_Awesome";
		public const string idt_settle_Continue = "idt_settle_Continue";
		/// <summary>
		/// Double, Triple and Quardruple are separate terms, and Quardruple keeps that spelling as
		/// part of its key.
		/// </summary>
		public const string idt_settle_Double = "idt_settle_Double";
		public const string idt_settle_Equipped = "idt_settle_Equipped";
		public const string idt_settle_Fail = "idt_settle_Fail";
		public const string idt_settle_GetIt = "idt_settle_GetIt";
		public const string idt_settle_GetMoreCoin = "idt_settle_GetMoreCoin";
		public const string idt_settle_GetSetp = "idt_settle_GetSetp";
		public const string idt_settle_GiftBox = "idt_settle_GiftBox";
		public const string idt_settle_GiveUp = "idt_settle_GiveUp";
		public const string idt_settle_NewBackground = "idt_settle_NewBackground";
		public const string idt_settle_NewBase = "idt_settle_NewBase";
		public const string idt_settle_NewBuckle = "idt_settle_NewBuckle";
		public const string idt_settle_NewRope = "idt_settle_NewRope";
		public const string idt_settle_Quardruple = "idt_settle_Quardruple";
		public const string idt_settle_SoClose = "idt_settle_SoClose";
		public const string idt_settle_Triple = "idt_settle_Triple";
		public const string idt_settle_TryAgain = "idt_settle_TryAgain";
		public const string idt_store_text_name0 = "idt_store_text_name0";
		public const string idt_tip1 = "idt_tip1";
		public const string idt_tip2 = "idt_tip2";
	}
}
