// Stand-in for the I2 Localization plug-in's LocalizationManager: terms from Resources/I2Languages.csv, starts on the system language's column when it has one, else the first.
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static LanguageSourceData source;
        static int languageIndex;

        static LanguageSourceData Source
        {
            get
            {
                if (source == null)
                {
                    TextAsset asset = Resources.Load<TextAsset>("I2Languages");
                    if (asset == null) Debug.LogError("I2Languages.csv not found in Resources");
                    source = new LanguageSourceData(asset != null ? asset.text : "");
                    int index = source.GetLanguageIndex(Application.systemLanguage.ToString());
                    if (index >= 0) languageIndex = index;
                }
                return source;
            }
        }

        public static string CurrentLanguage
        {
            get { return languageIndex < Source.Languages.Count ? Source.Languages[languageIndex] : ""; }
            set
            {
                int index = Source.GetLanguageIndex(value);
                if (index >= 0) languageIndex = index;
            }
        }

        public static bool HasLanguage(string language)
        {
            return Source.GetLanguageIndex(language) >= 0;
        }

        public static string GetTranslation(string term)
        {
            return Source.GetTranslation(term, languageIndex);
        }
    }
}
