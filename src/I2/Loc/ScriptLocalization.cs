namespace I2.Loc
{
    /// <summary>
    /// One property per term the game reads; each read translates it into the current language.
    /// </summary>
    public static class ScriptLocalization
	{
		public static string idt_BottleReward { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_BottleReward); } }
		public static string idt_CaiTiXian { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_CaiTiXian); } }
		public static string idt_ChallengeLevel { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_ChallengeLevel); } }
		public static string idt_GUAN { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_GUAN); } }
		public static string idt_Loading { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Loading); } }
		public static string idt_Pour { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Pour); } }
		public static string idt_RMB { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_RMB); } }
		public static string idt_SpeedUp { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_SpeedUp); } }
		public static string idt_SpeedUpThree { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_SpeedUpThree); } }
		public static string idt_SpeedUpTwo { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_SpeedUpTwo); } }
		public static string idt_UnLockLevel { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_UnLockLevel); } }
		public static string idt_UndoReward { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_UndoReward); } }
		public static string idt_WanCheng { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_WanCheng); } }
		public static string idt_WithdrawFailed { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_WithdrawFailed); } }
		public static string idt_Withdrawec1 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Withdrawec1); } }
		public static string idt_Withdrawec2 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Withdrawec2); } }
		public static string idt_Withdrawec_1 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Withdrawec_1); } }
		public static string idt_Withdrawec_3 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Withdrawec_3); } }
		public static string idt_Withdrawec_4 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Withdrawec_4); } }
		public static string idt_Withdrawec_6 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Withdrawec_6); } }
		public static string idt_Withdrawec_7 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Withdrawec_7); } }
		public static string idt_Withdrawstatus0 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Withdrawstatus0); } }
		public static string idt_Withdrawstatus_1 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Withdrawstatus_1); } }
		public static string idt_Withdrawstatus_2 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Withdrawstatus_2); } }
		public static string idt_Withdrawstatus_3 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Withdrawstatus_3); } }
		public static string idt_Withdrawstatus_5 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Withdrawstatus_5); } }
		public static string idt_Withdrawstatus_6 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_Withdrawstatus_6); } }
		public static string idt_tip1 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_tip1); } }
		public static string idt_tip2 { get { return LocalizationManager.GetTranslation(ScriptTerms.idt_tip2); } }
	}
}
