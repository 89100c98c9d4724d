/*
 * Delegate and enum types for the BCF manager UI: handler delegates for comments, snapshots, issue
 * owner and status, autosync and picture-box tools, plus enums for host UI flags, viewpoint
 * capture, zoom and language lookup. They hold no state and only fix shared signatures and values.
 */
namespace BCF_Manager
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public delegate void AddQuickCommentEventHandler(object sender, AddQuickCommentEventArgs args);

    /// <summary>
    /// Unlike the other handlers here, this one gets no sender, only the arguments.
    /// </summary>
    public delegate void AutosyncToggledEventHandler(AutosyncChangedEventArgs args);

    public delegate void ChangeIssueOwnerEventHandler(object sender, ChangeIssueOwnerEventArgs args);

    public delegate void ChangeIssueStatusEventHandler(object sender, ChangeIssueStatusEventArgs args);

    public delegate void EditCommentShowLargeSnapshotEventHandler(object sender, EditCommentShowLargeSnapshotEventArgs args);

    public delegate void EditCommentTakeSnapshotEventHandler(object sender, EditCommentTakeSnapshotEventArgs args);

    /// <summary>
    /// Each member is a distinct single bit, so options combine with bitwise OR, for example DIALOG
    /// | SCROLL_NO is 9; no member is zero.
    /// </summary>
    [Flags]
    public enum HostUIFlags
    {
        ACTIVATE_CLIENTHIT_ONLY = 0x200,
        CODEPAGELINKEDFONTS = 0x800,
        DIALOG = 1,
        DISABLE_EDIT_NS_FIXUP = 0x400000,
        DISABLE_HELP_MENU = 2,
        DISABLE_OFFSCREEN = 0x40,
        DISABLE_SCRIPT_INACTIVE = 0x10,
        DISABLE_UNTRUSTEDPROTOCOL = 0x1000000,
        DIV_BLOCKDEFAULT = 0x100,
        DPI_AWARE = 0x40000000,
        ENABLE_ACTIVEX_INACTIVATE_MODE = 0x20000000,
        ENABLE_FORMS_AUTOCOMPLETE = 0x4000,
        ENABLE_INPLACE_NAVIGATION = 0x10000,
        ENABLE_REDIRECT_NOTIFICATION = 0x4000000,
        FLAT_SCROLLBAR = 0x80,
        HOST_NAVIGATES = 0x2000000,
        IME_ENABLE_RECONVERSION = 0x20000,
        LOCAL_MACHINE_ACCESS_CHECK = 0x800000,
        NO3DBORDER = 4,
        NO3DOUTERBORDER = 0x200000,
        NOPICS = 0x100000,
        NOTHEME = 0x80000,
        OPENNEWWIN = 0x20,
        OVERRIDEBEHAVIORFACTORY = 0x400,
        SCROLL_NO = 8,
        THEME = 0x40000,
        URL_ENCODING_DISABLE_UTF8 = 0x1000,
        URL_ENCODING_ENABLE_UTF8 = 0x2000,
        USE_WINDOWED_SELECTCONTROL = 0x10000000,
        USE_WINDOWLESS_SELECTCONTROL = 0x8000000
    }

    public delegate void PictureBoxToolClickedEventHandler(object sender, PictureBoxToolClickedEventArgs args);

    /// <summary>
    /// OpenImage is 0, so an unset field means open image.
    /// </summary>
    public enum ViewpointCaptureMode
    {
        CaptureOrPasteImage = 1,
        LinkObjects = 2,
        OpenImage = 0
    }

    /// <summary>
    /// Values are implicit: FullZoom is 0 and the default, QuickZoom is 1.
    /// </summary>
    public enum ZoomToMode
    {
        FullZoom,
        QuickZoom
    }

    /// <summary>
    /// Backed by uint; OK is 0, and the nonzero values tell which language was missing.
    /// </summary>
    public enum languageStatus : uint
    {
        DefaultLanguageNotFound = 2,
        OK = 0,
        SelectedLanguageNotFound = 1
    }
}
