/*
 * Declares enums for translation status, plural categories, spreadsheet update modes and language
 * data flags.
 */
using UnityEngine;

namespace I2.Loc
{
	public enum TranslationFlag : byte { Normal=1, AutoTranslated=2 }
    
    public enum ePluralType
    {
        Zero,
        One,
        Two,
        Few,
        Many,
        Plural
    }
    
    public enum eSpreadsheetUpdateMode
    {
        None,
        Replace,
        Merge,
        AddNewTerms
    }
    
    #region Conditional Spreadsheets
    /// <summary>
    /// Members are powers of two (1, 2, 4), so several can be combined with bitwise OR and tested
    /// with AND, and zero means none are set.
    /// </summary>
    public enum eLanguageDataFlags
    {
        DISABLED = 1,
        KEEP_LOADED = 2,
        NOT_LOADED = 4,
    }
    #endregion
}
