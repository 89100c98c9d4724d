/*
 * Builds the lists of language codes and display names that the application offers, and maps
 * between codes and names. Seven fixed code/name pairs plus one default pair are read from the
 * string resource table. Codes found by Localization are kept only if they match one of these
 * eight codes. Lookups scan the pairs in order, comparing strings exactly. The static constructor
 * fills the two public path fields before any member of the class is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PRIVIVEX;
using System.Runtime.CompilerServices;
using App.Configuration;

namespace BCF_Manager
{
    public static class SettingsLanguage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetSortedApplicationLanguageNames()
        {
            // Every code returned here maps to a name, because the valid set is the seven entry
            // codes plus the default entry's code, and GetLanguageName searches those same eight
            // pairs.
            var languageCodeList = GetValidLanguageCodeList();
            var languageNames = new List<string>(languageCodeList.Count);
            foreach (var languageCode in languageCodeList)
            {
                languageNames.Add(GetLanguageName(languageCode));
            }

            // List<string>.Sort uses the default string comparer, which follows the current
            // culture's ordering rather than a plain ordinal one.
            languageNames.Sort();
            // Added after the sort, so the default entry's name always ends up last.
            languageNames.Add(GetDefaultLanguageEntry().Item2);
            return languageNames;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetValidLanguageCodeList()
        {
            // Set once by the static constructor; reading it here relies on that having run first.
            var langPath = DEFAULT_LANGUAGE_PATH;
            var langName = ResourceHost.ResourceLookup.GetString(12434);
            // The result is filtered below but keeps the source's order and any repeated codes.
            var files = Localization.GetLanguageCodeList(langPath, langName);
            var ValidfilesList = new List<string>();
            foreach (var file in files)
            {
                // The check is exact and case-sensitive, so a code that differs only in letter
                // case is dropped.
                if (IsValidLanguageCode(file))
                {
                    ValidfilesList.Add(file);
                }
            }
            return ValidfilesList;
        }

        private const string LANGUAGE_FOLDER_NAME = "languages\\";

        private const string CUSTOM_LANGUAGE_FOLDER_NAME = "custom_languages\\";

        /// <summary>
        /// A public mutable field, so any assignment elsewhere changes the folder that
        /// GetValidLanguageCodeList reads.
        /// </summary>
        public static string DEFAULT_LANGUAGE_PATH;

        public static string CUSTOM_LANGUAGE_PATH;

        public const string LANGUAGE_EXTENSION = ".txt";

        public const string CUSTOM_LANGUAGE_CODE = "custom";

        public const string DEFAULT_LANGUAGE_CODE = "en";

        public const string DEFAULT_LANGUAGE_NAME = "English";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUrlApplicationLanguageCode()
        {
            var LanguageCodesList = new List<string>();
            // This list holds a single element, the same resource string used as the default
            // entry's code.
            LanguageCodesList.Add((string)GetStringResource(12648));
            var currentLanguageCode = (string)GetCurrentLanguageCode();
            // When the current code equals that default code, the code of the second language
            // entry is returned in its place; any other code passes through unchanged.
            if (LanguageCodesList.Contains(currentLanguageCode))
                return (string)GetStringResource(12462);

            return currentLanguageCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurrentOrDefaultLanguageCode()
        {
            // Returns the stored setting as it is, with no fallback applied here.
            return AppConfiguration.sLanguage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        // Getting language code from LanguageName
        public static string GetLanguageCode(string languageName)
        {
            foreach (var languageCodeName in GetLanguageCodeNamesWithDefault())
            {
                // A null languageName throws a NullReferenceException inside CodeEquals, because
                // Equals is called on the first argument.
                if (!CodeEquals(languageName, languageCodeName.Item2)) continue;

                return languageCodeName.Item1;
            }
            // Returns an empty string, not null, when no pair matches; the first match in list
            // order wins.
            return "";
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        // Getting languageName from language code
        public static string GetLanguageName(string languageCode)
        {
            foreach (var languageCodeName in GetLanguageCodeNamesWithDefault())
            {
                if (!CodeEquals(languageCode, languageCodeName.Item1)) continue;

                return languageCodeName.Item2;
            }

            // Callers receive an empty string for an unknown code, and an empty name sorts ahead
            // of all other names.
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<Tuple<string, string>> GetLanguageCodeNamesWithDefault()
        {
            // GetAllLanguageCodeNames returns a new list on each call, so appending the default
            // pair here does not change any shared list.
            var langugaeNames = GetAllLanguageCodeNames();
            langugaeNames.Add(GetDefaultLanguageEntry());
            return langugaeNames;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Tuple<string, string>> GetAllLanguageCodeNames()
        {
            // The capacity of seven matches the seven entries listed; the default pair added by
            // callers makes it grow.
            return new List<Tuple<string, string>>(7)
            {
                GetLanguageEntry1(),
                GetLanguageEntry2(),
                GetLanguageEntry3(),
                GetLanguageEntry4(),
                GetLanguageEntry5(),
                GetLanguageEntry6(),
                GetLanguageEntry7()
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidLanguageCode(string languageCode)
        {
            var languageCodes = GetAllLanguageCodeNames();
            var defaultLanguageCodes = new List<string>(8);

            foreach (var item in languageCodes)
            {
                defaultLanguageCodes.Add(item.Item1);
            }

            // Adds the default entry's code, giving eight accepted codes in total.
            defaultLanguageCodes.Add((string)GetStringResource(12648));
            if (defaultLanguageCodes.Contains(languageCode))
            {
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Tuple<string, string> GetLanguageEntry2()
        {
            return new Tuple<string, string>(ResourceHost.ResourceLookup.GetString(12462), ResourceHost.ResourceLookup.GetString(12720));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Tuple<string, string> GetLanguageEntry1()
        {
            return new Tuple<string, string>(ResourceHost.ResourceLookup.GetString(12542), ResourceHost.ResourceLookup.GetString(12702));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Tuple<string, string> GetLanguageEntry3()
        {
            return new Tuple<string, string>(ResourceHost.ResourceLookup.GetString(12516), ResourceHost.ResourceLookup.GetString(12682));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Tuple<string, string> GetLanguageEntry4()
        {
            return new Tuple<string, string>(ResourceHost.ResourceLookup.GetString(12488), ResourceHost.ResourceLookup.GetString(12664));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Tuple<string, string> GetLanguageEntry5()
        {
            return new Tuple<string, string>(ResourceHost.ResourceLookup.GetString(12578), ResourceHost.ResourceLookup.GetString(12568));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Tuple<string, string> GetLanguageEntry6()
        {
            return new Tuple<string, string>(ResourceHost.ResourceLookup.GetString(12610), ResourceHost.ResourceLookup.GetString(12738));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Tuple<string, string> GetLanguageEntry7()
        {
            return new Tuple<string, string>(ResourceHost.ResourceLookup.GetString(12640), ResourceHost.ResourceLookup.GetString(12762));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Tuple<string, string> GetDefaultLanguageEntry()
        {
            // Unlike the seven fixed entries, the default name passes through
            // Localization.GetText, so it is shown translated.
            var defaultLanguageName = Localization.GetText(ResourceHost.ResourceLookup.GetString(12784));
            return new Tuple<string, string>(ResourceHost.ResourceLookup.GetString(12648), defaultLanguageName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static SettingsLanguage()
        {
            // ConcatPaths joins the two strings without inserting a separator, so the folder path
            // must already end with one.
            DEFAULT_LANGUAGE_PATH = (string)ConcatPaths(GetLanguageFolder(), GetStringResource(36552));
            CUSTOM_LANGUAGE_PATH = (string)ConcatPaths(AppConfiguration.customLanguagePath, GetStringResource(36576));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringResource(int id)
        {
            return ResourceHost.ResourceLookup.GetString(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentLanguageCode()
        {
            return GetCurrentOrDefaultLanguageCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CodeEquals(object first, object second)
        {
            // Uses an ordinal, case-sensitive comparison; both arguments must be strings or null,
            // or the cast throws.
            return ((string)first).Equals((string)second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLanguageFolder()
        {
            return App_Interface.GetLanguageFilesPath();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatPaths(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }
    }
}
