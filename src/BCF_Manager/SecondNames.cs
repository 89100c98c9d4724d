// Classes that the pieces name and that are other names of the project's own classes: each
// member calls the class it stands for.
using System;
using System.Drawing;
using App.Configuration;

namespace BCF_Manager
{
    /// <summary>
    /// An issue's status index, as the issue and the status field number them.
    /// </summary>
    public enum IssueStatus : uint
    {
        Active = 0,
        Resolved = 1,
        Closed = 2
    }

    internal static class FileLanguageHandler
    {
        internal static string gStrGetLanguageString(string key) => PRIVIVEX.Localization.GetText(key);
    }

    internal static class Localizer
    {
        internal static string getString(string key) => PRIVIVEX.Localization.GetText(key);
    }
}

namespace Dialogs
{
    internal static class Translator
    {
        internal static string GetTranslation(string key) => PRIVIVEX.Localization.GetText(key);
    }
}

namespace AppGlobals
{
    /// <summary>
    /// The settings of the snapshot preview window, kept in AppConfiguration.
    /// </summary>
    internal static class ViewerSettings
    {
        internal static int iZoomScreenPosX { get => AppConfiguration.iZoomScreenPosX; set => AppConfiguration.iZoomScreenPosX = value; }
        internal static int iZoomScreenPosY { get => AppConfiguration.iZoomScreenPosY; set => AppConfiguration.iZoomScreenPosY = value; }
        internal static int iZoomScreenSizeX { get => AppConfiguration.iZoomScreenSizeX; set => AppConfiguration.iZoomScreenSizeX = value; }
        internal static int iZoomScreenSizeY { get => AppConfiguration.iZoomScreenSizeY; set => AppConfiguration.iZoomScreenSizeY = value; }
        internal static string GUI_BIG_SNAPSHOT => AppConfiguration.GUI_BIG_SNAPSHOT;
        internal static string GUI_TLTP_RESIZE_CLICK => AppConfiguration.GUI_TLTP_RESIZE_CLICK;
        internal static string FILE_SNAPSHOT => AppConfiguration.FILE_SNAPSHOT;
        internal static void SaveSettings() => AppConfiguration.SaveSettings();
        internal static void ReportError(Exception ex) => AppConfiguration.LogException(ex);
        internal static void RegisterForm(System.Windows.Forms.Form form) => form.Activate();
    }
}

namespace ResourceIcons
{
    internal static class AppIconHolder
    {
        internal static Icon Icon => BcfManagerResources.Resources.Icon;
    }
}

namespace BCF_Manager
{
    partial class DlgMain
    {
        internal static System.Drawing.Image GetLargeSnapshotImage(EditCommentShowLargeSnapshotEventArgs e) => e.SnapshotImage;

        /// <summary>
        /// Shows the image in the preview window (modal).
        /// </summary>
        internal static void SetSnapshotTargetImage(ImagePreview.PreviewForm window, System.Drawing.Image image) => window.SetPreviewImage(image);
    }
}

namespace EditCommentModels
{
    /// <summary>
    /// The snapshot preview window under the name the main panel uses.
    /// </summary>
    internal class PreviewForm : ImagePreview.PreviewForm
    {
    }
}

namespace BCF_Manager
{
    /// <summary>
    /// Column names of the saved-viewpoint table (UcFromSavedViewpoint.cs) and of its grid.
    /// The clash guid column is the one whose name is a hidden string (18218).
    /// </summary>
    internal static class OwnCollections
    {
        internal const string vpisVisibleColumnName = "Checked";
        internal const string vptopFolderColumnName = "Top Group";
        internal const string vpSVPColumnName = "Save Viewpoint";
        internal const string vpTestNameColumnName = "Top Group";
        internal const string vpResultNameColumnName = "Name";
        internal const string clashTestToolTipNameColumnName = "Top Group";
        internal const string clashResultToolTipNameColumnName = "Name";
        internal static string vpClashGuidColumnName => Resources2.StringTable.GetString(18218);
    }
}

namespace BcfPublishing
{
    /// <summary>
    /// The conflict dialog's designer texts (ApplyLocalizedText translates them afterwards).
    /// </summary>
    internal static class STRINGS
    {
        internal static string gui_cancel => AppConfiguration.GUI_CANCEL;
        internal static string gui_ok => AppConfiguration.GUI_OK;
        internal static string gui_view_in_bc => AppConfiguration.GUI_VIEW_IN_BC;
        internal static string gui_save_changes => AppConfiguration.GUI_SAVE_CHANGES;
        internal static string gui_discard_reload_changes => AppConfiguration.GUI_DISCARD_RELOAD_CHANGES;
        internal static string gui_choose_action => AppConfiguration.GUI_CHOOSE_ACTION;
        internal static string issue_changed => AppConfiguration.GUI_ISSUE_CHANGED;
        // Joins the issue's address and the language code in the view-online link
        // (PublishConflictDialog.cs:76, and the panel's view online, DlgMain.ShimAliases.cs GetIssueWebAddress);
        // no code forms the part between them, so it is unknown.
        internal const string issue_url = "";
    }
}


namespace BCF_Manager.Navisworks.API
{
    internal static class Interfaces
    {
        /// <summary>
        /// Part of the runtime name of the host edition without clash detection.
        /// </summary>
        internal const string SIMULATE = "Simulate";
    }
}

namespace BCF_Manager.UI
{
    internal static class MessageBox
    {
        internal static void ShowWarningMessage(string text) =>
            System.Windows.Forms.MessageBox.Show(text, App_Interface.GetApplicationName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
    }
}

/// <summary>
/// Label order: case is ignored and an underscore sorts before every other character.
/// </summary>
internal static class StringHelpersW
{
    internal static int CompareUnderscoreAwareCI(string first, string second) => string.CompareOrdinal(SortKey(first), SortKey(second));

    private static string SortKey(string text) => (text ?? string.Empty).ToUpperInvariant().Replace('_', '\u0001');
}

namespace BCF_Manager
{
    partial class DlgImportIssueProperties
    {
        /// <summary>
        /// The cached label comparison the owner list is sorted with.
        /// </summary>
        private sealed class ComparisonCache
        {
            internal static readonly ComparisonCache Instance = new ComparisonCache();
            private readonly Comparers.LabelComparer _comparer = new Comparers.LabelComparer();

            internal int CompareLabels(IssueLists.LabeledEntry first, IssueLists.LabeledEntry second) => _comparer.Compare(first, second);
        }
    }
}
