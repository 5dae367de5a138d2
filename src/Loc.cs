using I2.Loc;

public static class Loc
{
    /// <summary>
    /// A language the source does not have leaves the current one in place.
    /// </summary>
    public static void ChangeLanguageTo(string language)
    {
        if (LocalizationManager.HasLanguage(language))
        {
            LocalizationManager.CurrentLanguage = language;
        }
    }
}
