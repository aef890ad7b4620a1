// Replacement for the localization package (I2.Loc): the languages come from the scene's
// LanguageSource components; the current language is kept in PlayerPrefs.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace I2.Loc
{
    public class LanguageSource : MonoBehaviour
    {
        public string[] Languages = new string[0];
    }

    public static class LocalizationManager
    {
        const string Key = "I2 Language";

        static IEnumerable<string> Languages
        {
            get { return ((LanguageSource[])Resources.FindObjectsOfTypeAll(typeof(LanguageSource))).SelectMany(s => s.Languages); }
        }

        public static bool HasLanguage(string language, bool allowDiscartingRegion = true, bool initialize = true, bool skipDisabled = true)
        {
            return Languages.Contains(language);
        }

        public static string CurrentLanguage
        {
            get { return PlayerPrefs.HasKey(Key) ? PlayerPrefs.GetString(Key) : Languages.DefaultIfEmpty("English").First(); }
            set { PlayerPrefs.SetString(Key, value); }
        }
    }
}
