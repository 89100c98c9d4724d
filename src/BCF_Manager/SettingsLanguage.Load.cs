using PRIVIVEX;

namespace BCF_Manager
{
    public static partial class SettingsLanguage
    {
        public static bool LoadLanguageSettings(string languagePath, string languageCode, string defaultLanguagePath) => Localization.LoadLanguageTextFile(languagePath, languageCode, defaultLanguagePath);
    }
}
