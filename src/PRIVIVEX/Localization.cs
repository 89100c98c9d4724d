/*
 * Loads translated text into a shared static dictionary and answers lookups from it by key. The
 * file loaders build a requested-language path and a fallback path and read both files. Each is
 * parsed line by line into its own dictionary, and fallback entries are merged under the requested
 * ones before the result replaces the shared table. An embedded resource can be loaded the same
 * way, without a fallback. Each source has its own flag that turns repeated loads into no-ops, and
 * ClearText resets only the file flag, so it must be called before loading another language from
 * files.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;
using System.Reflection;

namespace PRIVIVEX
{
    public static partial class Localization
    {
        private static readonly object LoadTextLock = new object();

        /// <summary>
        /// デフォルトの言語コード
        /// </summary>
        public const string DEFAULT_LANGUAGE_CODE = "en";

        /// <summary>
        /// デフォルトの言語名
        /// </summary>
        public const string DEFAULT_LANGUAGE_NAME = "English";

        /// <summary>
        /// カスタム言語コード
        /// </summary>
        public const string CUSTOM_LANGUAGE_CODE = "custom";

        /// <summary>
        /// 文章のロードが実行されタか
        /// </summary>
        private static bool _hasLoaded = false;

        /// <summary>
        /// リソースから文章のロードに成功したか
        /// </summary>
        private static bool _hasLoadedFromResource = false;

        /// <summary>
        /// 文章を格納するディクショナリ
        /// </summary>
        private static Dictionary<string, string> _texts = new Dictionary<string, string>();

        /// <summary>
        /// 文章のロードが実行済みか取得します
        /// </summary>
        public static bool HasLoadedTranslation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Set by the file-based LoadText after any attempt, successful or not, and reset
                // only by ClearText; the resource loader keeps its own flag.
                return _hasLoaded;
            }
        }

        /// <summary>
        /// リソースから文章のロードに成功したか取得します
        /// </summary>
        public static bool HasLoadedTranslationFromResource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _hasLoadedFromResource;
            }
        }

        /// <summary>
        /// 文章を格納するディクショナリ
        /// </summary>
        public static Dictionary<string, string> Texts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Returns the live dictionary; since ClearText and a successful load assign a new
                // instance, a reference taken earlier keeps the old contents.
                return _texts;
            }
        }

        /// <summary>
        /// 文章を取得します
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetText(string key)
        {
            string text = string.Empty;
            try {
                // A missing key throws, and the empty catch turns that into an empty string rather
                // than an error.
                text = _texts[key];
            } catch (Exception) { }

            return text;
        }

        /// <summary>
        /// 文章を取得します
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetText(string key, params object[] args)
        {
            string text = string.Empty;
            try {
                // Both a missing key and a format mismatch, such as stored text "{0} of {1}" with
                // one argument, end in the empty catch and return an empty string.
                text = string.Format(_texts[key], args);
            } catch (Exception) { }

            return text;
        }

        /// <summary>
        /// 文章をクリアします
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearText()
        {
            // Assigns a fresh dictionary rather than clearing the old one, and resets only the
            // file-load flag, so HasLoadedTranslationFromResource stays unchanged.
            _texts = new Dictionary<string, string>();
            _hasLoaded = false;
        }

        /// <summary>
        /// テキストファイルから文章を読み込みます
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LoadText(ref string[] fileLines, ref Dictionary<string, string> languageDictionary)
        {
            // The caller's dictionary is emptied first, so only entries from these lines end up in
            // it.
            languageDictionary.Clear();

            // Becomes false when any non-comment line lacks a comma, but parsing continues so
            // every valid line is still added.
            bool result = true;
            bool inBlockComment = false;

            foreach (string fileLine in fileLines) {
                string text = fileLine.Trim();

                // Trimmed lines shorter than two characters, including blank ones, are skipped
                // before any comment check, so they neither end a block comment nor count as
                // malformed.
                if (text.Length < 2) {
                    continue;
                }

                bool isComment = false;

                if (inBlockComment) {
                    // Only a line that begins with the closing marker ends the block; the rest of
                    // that line is discarded, and a marker later in a line does not count.
                    if (text[0] == '*' && text[1] == '/') {
                        inBlockComment = false;
                    }
                    continue;
                }

                if (text[0] == '/' && text[1] == '/') {
                    isComment = true;
                }

                if (text[0] == '/' && text[1] == '*') {
                    isComment = true;
                    // A line opening a block comment stays a single-line comment when it also
                    // contains this table string; otherwise every following line is skipped until
                    // a closing line.
                    if (text.IndexOf(LookupString(12412)) == -1) {
                        inBlockComment = true;
                    }
                }

                if (isComment) {
                    continue;
                }

                // The first comma splits key from value, so later commas belong to the value:
                // "msg, a, b" gives key "msg" and value "a, b".
                int separatorIndex = text.IndexOf(',');
                if (separatorIndex == -1) {
                    result = false;
                    continue;
                }

                // The key is not trimmed on its right, so "msg ,x" stores key "msg " and
                // GetText("msg") would not find it.
                string key = text.Substring(0, separatorIndex);
                string str = text.Substring(separatorIndex + 1).Trim();

                // Each occurrence of this table string becomes Environment.NewLine, letting one
                // line hold multi-line text.
                if (str.Contains(LookupString(12420))) {
                    str = str.Replace(LookupString(12420), Environment.NewLine);
                }

                try {
                    // Add throws on a repeated key; the empty catch keeps the first definition and
                    // leaves the result unaffected.
                    languageDictionary.Add(key, str);
                } catch (Exception) {
                }
            }

            return result;
        }

        /// <summary>
        /// 辞書ファイルのリストを取得します
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetLanguageCodeList(string path, string extension)
        {
            List<string> list = new List<string>();

            try {
                foreach (var file in Directory.GetFiles(path, "*" + extension)) {
                    // Paths come back prefixed with path as given, so the prefix and extension are
                    // cut by length: path "languages\", extension ".txt", file "languages\fr.txt"
                    // gives "fr". This expects path to end with a separator.
                    string filename = file.Substring(path.Length, file.Length - path.Length - extension.Length);

                    list.Add(filename);
                }

                // An exception from the directory listing skips the rest of the block and returns
                // whatever was collected, which is an empty list if GetFiles itself failed.
                list.Sort();
            } catch (Exception) {
            }

            return list;
        }

        /// <summary>
        /// テキストファイルを読み込みます
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LoadLanguageTextFile(string languagePath, string languageCode, string defaultLanguagePath)
        {
            // The fallback is always "en.txt" in defaultLanguagePath, matching
            // DEFAULT_LANGUAGE_CODE; no separator is inserted, so both folder arguments need a
            // trailing one.
            return LoadText(languagePath + languageCode + ".txt", defaultLanguagePath + "en.txt");
        }

        /// <summary>
        /// 言語ファイルからテキストを読み込みます
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LoadTextFile(string languageCode, string path = "", string subfolder = @"languages\", string extension = ".txt")
        {
            // With the defaults and code "fr" this reads "languages\fr.txt" backed by
            // "languages\en.txt"; for code "en" both paths are equal, so the file is read once
            // with no fallback.
            return LoadText(path + subfolder + languageCode + extension, path + subfolder + "en" + extension);
        }

        /// <summary>
        /// 言語ファイルからテキストを読み込みます(シンプルなコードで汎用的に使用可能)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LoadTextFiles(string languageCode, string path = "", string subfolder = @"languages\", string extension = ".txt")
        {
            return LoadTextFile(languageCode, path, subfolder, extension);
        }

        /// <summary>
        /// 言語名から言語コードを取得します
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLanguageCode(string languageName)
        {
            string result = languageName;
            // Matching ignores case, and a null name throws here. A name matching no entry is
            // returned unchanged, in its original case.
            string lowerName = languageName.ToLowerInvariant();

            if (lowerName.Equals(LookupString(12470))) {
                result = LookupString(12488);
            } else if (lowerName.Equals(LookupString(12496))) {
                result = LookupString(12516);
            } else if (lowerName.Equals(LookupString(12524))) {
                result = LookupString(12542);
            } else if (lowerName.Equals(LookupString(12550))) {
                result = "en";
            } else if (lowerName.Equals(LookupString(12568))) {
                result = LookupString(12578);
            } else if (lowerName.Equals(LookupString(12586))) {
                result = LookupString(12610);
            } else if (lowerName.Equals(LookupString(12618))) {
                result = LookupString(12640);
            } else if (lowerName.Equals(GetCustomLanguageName().ToLowerInvariant())) {
                if (!languageName.Equals("")) {
                    result = CUSTOM_LANGUAGE_CODE;
                }
            }

            return result;
        }

        /// <summary>
        /// 言語コードから言語名を取得します
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLanguageName(string languageCode)
        {
            // The codes tested are the same table entries GetLanguageCode returns, plus "en" and
            // CUSTOM_LANGUAGE_CODE; any other code gives "".
            string lowerCode = languageCode.ToLowerInvariant();

            if (lowerCode.Equals(LookupString(12488))) {
                return LookupString(12664);
            }

            if (lowerCode.Equals(LookupString(12516))) {
                return LookupString(12682);
            }

            if (lowerCode.Equals(LookupString(12542))) {
                return LookupString(12702);
            }

            if (lowerCode.Equals("en")) {
                return "English";
            }

            if (lowerCode.Equals(LookupString(12578))) {
                return LookupString(12568);
            }

            if (lowerCode.Equals(LookupString(12610))) {
                return LookupString(12738);
            }

            if (lowerCode.Equals(LookupString(12640))) {
                return LookupString(12762);
            }

            if (lowerCode.Equals(CUSTOM_LANGUAGE_CODE)) { // カスタム
                // Depends on "_customlang_name" being present in the current texts, so before any
                // load this returns "".
                return GetCustomLanguageName();
            }

            return "";
        }

        /// <summary>
        /// ファイルからテキストを読み込みます
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LoadText(string filePath, string defaultFilePath)
        {
            // Once any file load has run, further calls return true without reading, even if that
            // earlier load failed, until ClearText.
            if (_hasLoaded) {
                return true;
            }

            bool result;
            // Cleared first, so if parsing fails below and _texts is not reassigned, lookups
            // return empty strings.
            _texts.Clear();

            try {
                string[] loadedTextLines = new string[0];
                try {
                    // A missing or unreadable requested file leaves an empty array, and only the
                    // default file's entries are used. If the requested file is the default file,
                    // the error goes to the outer catch instead.
                    loadedTextLines = File.ReadAllLines(filePath);
                } catch {
                    if (filePath == defaultFilePath) {
                        throw;
                    }
                }

                string[] defaultTextLines = new string[0];
                if (filePath != defaultFilePath) {
                    // Skipped when both paths are the same, which leaves an empty default array
                    // and so no merge.
                    defaultTextLines = File.ReadAllLines(defaultFilePath);
                }

                result = LoadText(ref loadedTextLines, ref defaultTextLines);
            } catch (Exception) {
                result = false;
            }

            // Set even after a failure, which is why the early return above reports true on later
            // calls.
            _hasLoaded = true;
            return result;
        }

        /// <summary>
        /// テキストを設定します
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool LoadText(ref string[] textLines, ref string[] defaultTextLines)
        {
            Dictionary<string, string> dictionaryText = new Dictionary<string, string>();
            // The requested language is parsed first; a malformed line there stops the default
            // from being merged and leaves _texts unassigned.
            bool loadedAllText = LoadText(ref textLines, ref dictionaryText);

            if (loadedAllText && defaultTextLines.Length != 0) {
                Dictionary<string, string> dictionaryDefaultText = new Dictionary<string, string>();
                loadedAllText = LoadText(ref defaultTextLines, ref dictionaryDefaultText);

                if (loadedAllText) {
                    // Default entries only fill keys missing from the requested language, so a
                    // translated key wins: requested {a:"x"} plus default {a:"y", b:"z"} yields
                    // {a:"x", b:"z"}.
                    foreach (string key in dictionaryDefaultText.Keys) {
                        if (!dictionaryText.ContainsKey(key)) {
                            try {
                                dictionaryText.Add(key, dictionaryDefaultText[key]);
                            } catch (Exception) {
                                loadedAllText = false;
                            }
                        }
                    }
                }
            }

            if (loadedAllText) {
                // Replaced only when every stage succeeded, so GetText never sees a half-merged
                // table.
                _texts = dictionaryText;
            }

            return loadedAllText;
        }

        /// <summary>
        /// リソースからテキストを読み込みます
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LoadTextFromResource(string resourceName)
        {
            bool result = false;

            if (_hasLoadedFromResource) {
                result = true;
            } else {
                _texts.Clear();
                string[] loadedTextLines;
                string[] defaultTextLines;

                try {
                    // Reads the entry assembly's embedded resource line by line; a missing
                    // resource or no entry assembly ends in the empty catch with result false.
                    using (StreamReader streamReader = new StreamReader(Assembly.GetEntryAssembly().GetManifestResourceStream(resourceName))) {
                        List<string> list = new List<string>();
                        string value;

                        while ((value = streamReader.ReadLine()) != null) {
                            list.Add(value);
                        }

                        loadedTextLines = list.ToArray();
                        // Resources get no fallback language; the empty default array skips the
                        // merge step.
                        defaultTextLines = new string[0];

                        result = LoadText(ref loadedTextLines, ref defaultTextLines);
                    }
                } catch (Exception) {
                }

                // Set even when reading failed, so later calls return true without retrying;
                // _hasLoaded is untouched, so the file loader still runs afterwards.
                _hasLoadedFromResource = true;
            }

            return result;
        }

        /// <summary>
        /// カスタム言語の名称を設定します
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCustomLanguageName()
        {
            return GetText("_customlang_name");
        }

        /// <summary>
        /// 文字列テーブルから文字列を取得します
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string LookupString(int id)
        {
            // Every numeric id used in this class is resolved through this one table.
            return Resources2.StringTable.GetString(id);
        }
    }
}
