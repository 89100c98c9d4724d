namespace App.Configuration
{
    using System;
    using System.Diagnostics;
    using System.Drawing.Imaging;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// Members the other pieces of AppConfiguration call and no piece holds. Many are second
    /// names of helpers that AppConfiguration.FrameworkWrappers.cs holds under other names; they call those.
    /// </summary>
    internal partial class AppConfiguration
    {
        internal static bool bProjectLoaded;
        private static bool bProjectModified;

        public const string CTRL_NAME_DATE_PICKER = "dtpDatePicker";
        public const string PROJECT_SEP = " - ";
        public const string TEXT_URL_JALTATRA_COM = "";
        public const string NW_ACTIVE_CHECKED = "Sel";
        public const string NW_COL_HEADER_CLASHGUID = "clGuid";
        public const string NW_COL_HEADER_CLASHSTATUS = "clStatusNW";
        public const string NW_COL_HEADER_ISSUEASSIGNEDTO = "clAssignedBC";
        public const string NW_COL_HEADER_ISSUETYPE = "IssueType";
        public const string NW_ISSUE_GUID = "IssueFlag";
        public const string NW_P_CLASH_DATETIME_MODIFIED = "IssueModified";
        public const string NW_SAVED_ITEM = "SavedItem";
        public static readonly ImageFormat SNAPSHOT_IMAGE_FORMAT = ImageFormat.Png;
        public static string TEXT_ERROR = GetString("Error");
        public static string appTitle => BCF_Manager.App_Interface.GetApplicationName();

        /// <summary>
        /// Marks a text for translation: the key is the English text itself, looked up in the
        /// language file when shown.
        /// </summary>
        public static string GetString(string key) => key;

        public static string GetText(object key) => PRIVIVEX.Localization.GetText((string)key);
        internal static string GetLocalizedString(string key) => GetText(key);

        public static void LogException(Exception ex) => Logging.ErrorLog.LogException(ex);

        public static void SaveSettings() => SaveSettingsToRegistry();

        public static void ClearProjectData(bool close) => ResetFilters(close);

        public static void ResetFilterSettings(bool close) => ResetFilters(close);

        public static void SetProjectLoaded(bool loaded) => bProjectLoaded = loaded;

        // false: the open project counts as unchanged (saved, dropped at the save prompt or just
        // loaded), so IsDirty asks again only after the next edit
        public static void SetModified(bool modified) { bProjectModified = modified; if (!modified) mDataModel?.Issues.ForEach(i => i.SetFlag(false)); }

        public static bool IsDirty(object model) => bProjectModified || (model != null && ((BcfModel.DataModel)model).IsPageModified());

        public static float GetDpiScale() => IconResources.IconHelper.GetDpiScale();

        public static uint TransformToNumericStatus(IssueModel.Issue issue) => issue.GetStatus();

        public static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args) => ResolveAssembly(sender, args);

        /// <summary>
        /// Shows the whole picture in the box, scaled to fit.
        /// </summary>
        public static void AdjustPicture(ref PictureBox box) => box.SizeMode = PictureBoxSizeMode.Zoom;
        public static void FitPictureBox(ref PictureBox box) => AdjustPicture(ref box);

        internal static object CreateRegistryKey(object key, object name) => CreateRegistrySubKey(key, name);
        internal static object CreateSubKey(object key, object name) => CreateRegistrySubKey(key, name);
        internal static object OpenSubKey(object key, object name, bool writable) => OpenRegistrySubKey(key, name, writable);
        internal static void WriteRegistryValue(object key, object name, object value) => SetRegistryValue(key, name, value);
        internal static bool IsAutoSyncEnabled() => IsAutoSyncEnabledValue();
        internal static void SaveFileHistory(object key) => SaveRecentProjects(key);
        internal static void SaveConnectionHistory(object key) => SaveRecentConnections(key);
        internal static void SaveProjectHistory(object key) => SaveProjectFilters(key);
        internal static object LoadAssemblyFile(object path) => LoadAssemblyFrom(path);
        internal static object LaunchProcess(object fileName, object arguments) => StartProcess(fileName, arguments);
        internal static bool IsProcessReady(object process) => HasProcessExited(process) || ((Process)process).MainWindowHandle != IntPtr.Zero;
        internal static object GetCurrentProcess() => Process.GetCurrentProcess();
        internal static IntPtr GetMainWindowHandle(object process) => ((Process)process).MainWindowHandle;
        internal static object GetControlFromHandle(IntPtr handle) => Control.FromHandle(handle);
        internal static object GetTopLevelControl(object control) => ((Control)control)?.TopLevelControl;
        internal static object GetBusyCursor() => GetWaitCursor();
        internal static void Sleep(int milliseconds) => Thread.Sleep(milliseconds);
        internal static object GetRequestedName(object args) => GetResolveAssemblyName(args);
        internal static object GetCurrentCulture() => GetTwoLetterIsoLanguageName(GetCurrentUiCulture());
        internal static object SplitString(object text, char[] separators, int count) => ((string)text).Split(separators, count);
        internal static bool StringContains(object text, object part) => ((string)text).Contains((string)part);
        internal static bool StringEquals(object first, object second) => IsTextEqual(first, second);
        internal static bool TextEquals(object first, object second) => IsTextEqual(first, second);
        internal static bool MatchesText(object first, object second) => IsTextEqual(first, second);
        internal static object Translate(object key) => GetLocalizedText(key);
        internal static bool IsSupportedLanguage(object code) => IsValidLanguageCode(code);
        internal static object NormalizeLanguage(object code) => ToLowerText(TrimText(code));
        internal static object NormalizeText(object text) => ToLowerText(TrimText(text));
        internal static object GetActivationEmail(object activation) => GetUserEmail(activation);
        internal static bool IsActivationValid(object activation) => activation != null && IsProductActivated(activation);
        internal static void InvokeOnDispatcher(Action action) => action();
        internal static System.Windows.MessageBoxResult ShowWpfMessage(object text, object caption, System.Windows.MessageBoxButton buttons, System.Windows.MessageBoxImage icon) => ShowMessageBox(text, caption, buttons, icon);
        internal static void ShowForm(object form, object owner) => ((Form)form).ShowDialog(owner as IWin32Window);
        internal static void HandleException(Exception ex) => LogException(ex);
        internal static object OpenRegistryKey(object key, object name, bool writable) => OpenRegistrySubKey(key, name, writable);
        internal static RegistryKey PrepareSettingsKey(object pluginKey) => OpenRegistryKey(pluginKey);
        internal static void LoadAdditionalSettings(object key) => LoadFilterState(key);
        internal static object DecodeProxyPassword(object text) => UnsealHexPayload(text);
        internal static object ProtectPassword(object text) => GetDjwValue(text);
        internal static void SaveLanguageSetting() => WriteRegistryValue(OpenSettingsKey(), REG_VALUE26, sLanguage);
        internal static bool HasText(object text) => !IsNullOrEmptyText(text);
        internal static bool IsEmptyText(object text) => IsNullOrEmptyText(text);
        internal static object LocalizeText(object key) => GetLocalizedText(key);
        internal static object TranslateText(object key) => GetLocalizedText(key);
        internal static bool MessageContains(object text, object part) => StringContains(text, part);
        internal static object GetFieldDefinitions(object model) => model;
        internal static System.Drawing.Bitmap CropRegion(System.Drawing.Bitmap picture, System.Drawing.Rectangle region) => picture.Clone(region, picture.PixelFormat);
        // Project members, as the member lists read them: the project (model) holds them.
        internal static object GetItemModel(object model) => model;
        internal static object GetDisplayText(object user) => ((MarkupModels.UserRecord)user).GetName();
        internal static object GetKeyText(object user) => ((MarkupModels.UserRecord)user).GetUserDetail();
        internal static bool IsItemChecked(object user) => ((MarkupModels.UserRecord)user).IsCheckedItem();
        internal static TeamRoles.TeamMemberRole GetMemberRole(object user) => (TeamRoles.TeamMemberRole)((MarkupModels.UserRecord)user).Role;
        internal static string BFGetLanguageString(string key) => PRIVIVEX.Localization.GetText(key);

        /// <summary>
        /// A stored deadline filter below zero means none (0).
        /// </summary>
        internal static int ConvertDeadlineFilter(int value) => Math.Max(value, 0);

        /// <summary>
        /// The licence manager's message keys.
        /// </summary>
        internal static class strings
        {
            internal const string _INVALID_LICENSE = "_INVALID_LICENSE";
            internal const string _INVALID_PLUGIN_VERSION = "_INVALID_PLUGIN_VERSION";
            internal const string _LA_CANT_VALIDATE_MESSAGE = "_LA_CANT_VALIDATE_MESSAGE";
            internal const string _LICENSE_MANAGER_LICENSE_EXPIRED = "_LICENSE_MANAGER_LICENSE_EXPIRED";
            internal const string _LICENSE_MANAGER_NOT_VALID_PC = "_LICENSE_MANAGER_NOT_VALID_PC";
            internal const string _LICENSE_MANAGER_USER_NAME_NOT_VALID = "_LICENSE_MANAGER_USER_NAME_NOT_VALID";
        }

        /// <summary>
        /// Priority filter index for "no priority chosen".
        /// </summary>
        internal enum ZeroOrHighestPriority
        {
            WWLC_NULL_PRIORITY = -1
        }
    }

    internal static class PluginSettings
    {
        internal static void SetAutoSyncActive(bool active) => AppConfiguration.SetAutoSyncEnabled(active);
    }
}

/// <summary>
/// The hash the compiler uses for switch statements over strings (32-bit FNV-1a).
/// </summary>
internal static class StringHasher
{
    internal static uint ComputeStringHash(string text)
    {
        uint hash = 2166136261u;
        if (text != null)
            foreach (char c in text)
                hash = (c ^ hash) * 16777619u;
        return hash;
    }
}
