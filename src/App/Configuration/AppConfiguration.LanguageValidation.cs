/*
 * Checks that the language files the application needs are present, and falls back to a fixed
 * language code when the selected one is missing. Alongside this sit helpers for bit flags, icon
 * lookup by index, list splitting, window placement and proxy setup, plus one-line wrappers over
 * framework calls. ResolveLanguageStatus builds a three-way status from file checks, and
 * ValidateLanguage turns a status into a message box, a settings change or a false result. The
 * static field sLanguage holds the selected language code and is read by both; ValidateLanguage
 * may overwrite it and store it through SaveLanguageSetting. Most text, including file names and
 * messages, comes from GetLocalizedString, which reads StringTable by number.
 */
namespace App.Configuration
{
    using App.Startup;
    using BCF_Manager;
    using BCFLicenseManager;
    using DataModels;
    using IconResources;
    using InstalledPrograms;
    using Resources2;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class AppConfiguration
    {
        /// <summary>
        /// Scans the language codes listed for the default folder, and when one equals a fixed code
        /// from the string table, records whether a specific file exists in the default folder. If
        /// a language is set, it then checks for that language's file in the custom folder or the
        /// default folder. A missing default file decides the result first, giving
        /// DefaultLanguageNotFound even when the selected file exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static languageStatus ResolveLanguageStatus()
        {
            bool defaultFound = false;
            bool selectedFound = false;
            string defaultPath = SettingsLanguage.DEFAULT_LANGUAGE_PATH;
            // The struct enumerator is held in a local so the finally block can dispose of it, as
            // a foreach loop would.
            List<string>.Enumerator enumerator = PRIVIVEX.Localization.GetLanguageCodeList(defaultPath, (string)GetLocalizedString(12434)).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    if (TextEquals(enumerator.Current, GetLocalizedString(12462)))
                    {
                        defaultFound = FileExists(ConcatStrings(SettingsLanguage.DEFAULT_LANGUAGE_PATH, GetLocalizedString(12446)));
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }
            // With no language set, selectedFound stays false, so a present default file still
            // yields SelectedLanguageNotFound.
            if (HasText(sLanguage))
            {
                string customPath = SettingsLanguage.CUSTOM_LANGUAGE_PATH;
                // The custom folder is used only when sLanguage equals a fixed marker string. No
                // separator is inserted between folder and code, because ConcatThreeStrings is a
                // plain string.Concat.
                string folder = TextEquals(sLanguage, GetLocalizedString(12648)) ? customPath : defaultPath;
                selectedFound = FileExists(ConcatThreeStrings(folder, sLanguage, GetLocalizedString(12434)));
            }
            if (!defaultFound)
            {
                return languageStatus.DefaultLanguageNotFound;
            }
            if (selectedFound)
            {
                return languageStatus.OK;
            }
            return languageStatus.SelectedLanguageNotFound;
        }

        /// <summary>
        /// Returns true when the language is usable or has just been reset to the fallback code,
        /// and false when the default file is missing or any step throws. On
        /// SelectedLanguageNotFound the user is warned, sLanguage is replaced and saved, and the
        /// method still reports success. A status value not listed in the switch leaves flag false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ValidateLanguage()
        {
            bool flag = false;
            try
            {
                languageStatus status = GetLanguageStatus();
                switch (status)
                {
                    case languageStatus.OK:
                        flag = true;
                        break;

                    case languageStatus.SelectedLanguageNotFound:
                        // The warning names the language: a fixed string when sLanguage is the
                        // custom marker, otherwise the name looked up for the code.
                        string languageName = TextEquals(sLanguage, GetLocalizedString(12648)) ? (string)GetLocalizedString(84358) : (string)GetLanguageName(sLanguage);
                        ShowMessage(ConcatThreeStrings(GetLocalizedString(84380), languageName, GetLocalizedString(84452)), GetLocalizedString(16092), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Saving straight after the reset means later reads of the stored setting
                        // get the fallback code rather than the missing one.
                        sLanguage = (string)GetLocalizedString(12462);
                        SaveLanguageSetting();
                        flag = true;
                        break;

                    case languageStatus.DefaultLanguageNotFound:
                        ShowMessage(GetLocalizedString(84504), GetLocalizedString(16092), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
            }
            catch (Exception)
            {
                // Any exception, including one from the message box or the save, is reported as
                // false instead of reaching the caller.
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Accepts c only when it matches the first string-table entry and matches neither of the
        /// other two. Each failing test ends in false, so the order of the checks does not change
        /// the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidTarget(object c)
        {
            bool flag;
            if (!MatchesText(c, GetLocalizedString(84634)))
            {
                flag = false;
            }
            else if (MatchesText(c, GetLocalizedString(84640)))
            {
                flag = false;
            }
            else if (MatchesText(c, GetLocalizedString(84646)))
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Packs three flag tests into bits: flag 0 adds 1, flag 1 adds 2 and flag 2 adds 4. For
        /// example, flags 0 and 2 set give 1 + 4 = 5, and no flags set give 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint GetStatusFlags(object c)
        {
            uint num = 0;
            if (HasFlag(c, 0u))
            {
                num++;
            }
            if (HasFlag(c, 1u))
            {
                num += 2;
            }
            if (HasFlag(c, 2u))
            {
                num += 4;
            }
            return num;
        }

        /// <summary>
        /// Picks one of two image names for each index from 1 to 7, taking the alternate name when
        /// alternate is true. Any other index leaves the name empty and returns null without
        /// calling IconHelper, so callers must handle a null Image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image LoadIcon(object c, bool alternate)
        {
            string imageName = "";
            switch (GetCurrentIndex(c))
            {
                case 1:
                    imageName = (string)(alternate ? GetLocalizedString(84652) : GetLocalizedString(21038));
                    break;

                case 2:
                    imageName = (string)(alternate ? GetLocalizedString(84684) : GetLocalizedString(21064));
                    break;

                case 3:
                    imageName = (string)(alternate ? GetLocalizedString(84744) : GetLocalizedString(84716));
                    break;

                case 4:
                    imageName = (string)(alternate ? GetLocalizedString(84778) : GetLocalizedString(21090));
                    break;

                case 5:
                    imageName = (string)(alternate ? GetLocalizedString(84838) : GetLocalizedString(84810));
                    break;

                case 6:
                    imageName = (string)(alternate ? GetLocalizedString(84900) : GetLocalizedString(84872));
                    break;

                case 7:
                    imageName = (string)(alternate ? GetLocalizedString(84964) : GetLocalizedString(84934));
                    break;
            }
            if (IsEmptyText(imageName))
            {
                return null;
            }
            return IconHelper.LoadBitmap(imageName);
        }

        /// <summary>
        /// Compares GetNextValue for each index from 0 to GetTotalCount(c) - 1 with value, and
        /// stops at the first match. The count is read again on every pass. A count of zero returns
        /// false without reading any value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsValue(object c, uint value)
        {
            for (uint i = 0; i < GetTotalCount(c); i++)
            {
                if (GetNextValue(c, i) == value)
                {
                    return true;
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasEntries(object c)
        {
            return GetTotalCount(c) != 0u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBlankText(object c)
        {
            return IsBlank(c);
        }

        /// <summary>
        /// True only when every bit of e is also set in c. For example, Control|Shift in e needs
        /// both modifiers in c, and an empty e always gives true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasKeyFlags(Keys c, Keys e)
        {
            return ((c & e) == e);
        }

        /// <summary>
        /// Cuts input at each separator character. A whitespace separator becomes its own element
        /// after the text before it; any other separator stays attached to the end of that text.
        /// The text after the last separator is always added, so the result has at least one
        /// element, which may be empty. Example with separators space and comma: "a,b c" gives
        /// "a,", "b", " ", "c".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string[] SplitQuotedList(object input, object separators)
        {
            List<string> list = new List<string>();
            int index = 0;
            while (true)
            {
                int position = FindFirstOf(input, separators, index);
                if (position == -1)
                {
                    break;
                }
                string part = (string)GetSubstring(input, index, position - index);
                char ch = GetCharAt(GetSubstring(input, position, 1), 0);
                if (IsWhitespaceChar(ch))
                {
                    list.Add(part);
                    list.Add(ch.ToString());
                }
                else
                {
                    list.Add((string)ConcatStrings(part, ch.ToString()));
                }
                index = position + 1;
            }
            list.Add((string)GetSubstring(input, index));
            return (string[])ToStringArray(list);
        }

        /// <summary>
        /// Moves the form to 0,0 unless IsUnset reports c as unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EnsureWindowVisible(object c)
        {
            if (!IsUnset(c))
            {
                SetFormLocation(c, new Point(0, 0));
            }
        }

        /// <summary>
        /// True when the control's full bounds lie inside the working area of at least one screen.
        /// A window that spans two monitors fits inside neither and gives false. The rectangle is
        /// rebuilt on each pass from the control's current left, top, width and height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsWindowOnScreen(object c)
        {
            Screen[] allScreens = (Screen[])GetAllScreens();
            for (int i = 0; i < allScreens.Length; i++)
            {
                Screen screen = allScreens[i];
                Rectangle rectangle = new Rectangle(GetControlLeft(c), GetControlTop(c), GetControlWidth(c), GetControlHeight(c));
                Rectangle workingArea = GetWorkingArea(screen);
                if (workingArea.Contains(rectangle))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reloads mDataModel first, then passes it the proxy server, port, user name and password
        /// only when the proxy is enabled. When it is disabled, the data model is still reloaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyProxySettings()
        {
            Reload(mDataModel);
            if (bProxyEnabled)
            {
                SubmitRequest(mDataModel, sProxyServer, (uint)iProxyPort, sProxyName, sProxyPass);
            }
        }

        /// <summary>
        /// Reads an install location, not a language file: c is passed as a string to
        /// UninstallRegistryReader, which fills e, and the bool result comes from that reader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryReadLanguage(object c, ref string e)
        {
            return new UninstallRegistryReader().TryGetInstallLocation((string)c, ref e);
        }

        /// <summary>
        /// Each new instance runs the same static warm-up as InitializeComponents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppConfiguration()
        {
            InitializeComponents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeComponents()
        {
            StartupHelper.WarmUp();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppToken()
        {
            return App_Interface.GetToken();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegistryPrefix()
        {
            return App_Interface.GetRegistryValuePrefix();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RelayValue(object c)
        {
            return TrimTrailingSeparator(c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RelayObject(object c)
        {
            return ReadNonEmptyString(c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSpecialFolderPath(Environment.SpecialFolder c)
        {
            return Environment.GetFolderPath(c);
        }

        /// <summary>
        /// Every string-table lookup in this class goes through here. The result is typed object,
        /// which is why callers cast it to string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLocalizedString(int c)
        {
            return StringTable.GetString(c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombinePath(object c, object e)
        {
            return System.IO.Path.Combine((string)c, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object c, object e)
        {
            // A non-string argument makes the cast throw InvalidCastException, while a null string
            // is treated as empty by string.Concat.
            return string.Concat((string)c, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLanguageFilesFolder()
        {
            return App_Interface.GetLanguageFilesPath();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetApplicationName()
        {
            return App_Interface.GetApplicationName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object c, object e, object g)
        {
            return string.Concat((string)c, (string)e, (string)g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentAssembly()
        {
            return System.Reflection.Assembly.GetExecutingAssembly();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyLocation(object c)
        {
            return ((System.Reflection.Assembly)c).Location;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDirectoryName(object input)
        {
            return System.IO.Path.GetDirectoryName((string)input);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFourStrings(object c, object e, object g, object o)
        {
            return string.Concat((string)c, (string)e, (string)g, (string)o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EndsWithText(object c, object e)
        {
            return ((string)c).EndsWith((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object c)
        {
            return ((string)c).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSubstring(object c, int e, int g)
        {
            // Throws ArgumentOutOfRangeException when e or e + g falls outside the string.
            // SplitQuotedList therefore needs FindFirstOf to return positions inside input.
            return ((string)c).Substring(e, g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ConfigureDataModel(object c, bool e, bool g, bool o, bool p)
        {
            ((DataModel)c).SetOptions(e, g, o, p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object c)
        {
            // Works only on a List<ZoomMessage>; any other object throws on the cast.
            return ((List<ZoomMessage>)c).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object c, object e, object g)
        {
            return ((string)c).Replace((string)e, (string)g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsProductActivated(object c)
        {
            return ((BCFLicenseManager.ProductActivation)c).IsActivated;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object c)
        {
            // File.Exists returns false rather than throwing for null, empty or invalid paths and
            // for files the process cannot access. ResolveLanguageStatus therefore treats all of
            // these as missing files.
            return System.IO.File.Exists((string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object c, object e, MessageBoxButtons g, MessageBoxIcon o)
        {
            // Returns only after the user closes the box, so in ValidateLanguage the reset and
            // save happen after the warning is dismissed.
            return MessageBox.Show((string)c, (string)e, g, o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunLicenseCheck()
        {
            InitializeActivation();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLicenseActivated(object c)
        {
            return ((BCFLicenseManager.ProductActivation)c).IsActivated;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSecurityProtocol(SecurityProtocolType c)
        {
            // Sets a process-wide value, so it applies to every later connection made through
            // ServicePointManager, not to a single request.
            System.Net.ServicePointManager.SecurityProtocol = c;
        }
    }
}
