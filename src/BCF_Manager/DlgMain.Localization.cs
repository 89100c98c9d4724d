/*
 * Puts display text onto the main control and its parts: the control's own caption, the issue
 * grid's column headers, six embedded sub-controls, toolstrip items and tooltips. A single
 * straight-line method does the work. Almost every string is fetched by an AppConfiguration key
 * through GetLocalizedText and passed to a small setter helper, and the setter chosen depends on
 * the kind of target. There is no branching and no state of its own; the only state touched is the
 * designer fields it writes into. The grid headers are matched by column name, so the grid's
 * columns must carry the ISSUE_COLUMNNAME names for their headers to get text.
 */
using System.Windows.Forms;
using App.Configuration;
using AppMetadata;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        /// <summary>
        /// Nothing is cached here: each call reads every text again from its source, so a second
        /// call writes whatever the lookups return at that moment. The order of the groups below
        /// does not matter, because no step reads a value an earlier step wrote.
        /// </summary>
        private void ApplyLocalizedTooltipsAndLabels()
        {
            SetControlText(this, GetRowValue(16092));

            // Each header is looked up by the column's Name, taken from an ISSUE_COLUMNNAME
            // constant, and not by its index, so changing the order of the grid's columns does not
            // change which header gets which text. The column collection is fetched again for
            // every lookup.
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_NR), GetLocalizedText(AppConfiguration.GUI_COLUMN_NR));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_MODIFIEDON), GetLocalizedText(AppConfiguration.GUI_COLUMN_MODIFIED));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_TITLE), GetLocalizedText(AppConfiguration.GUI_COLUMN_TITLE));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_STATUS), GetLocalizedText(AppConfiguration.GUI_COLUMN_STATUS));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_ASSIGNEDTO), GetLocalizedText(AppConfiguration.GUI_COLUMN_ASSIGNED));
            // From here several headers use keys from the GUI_LBL_ISSUE group (creator, area,
            // type, label, milestone, deadline, priority, visibility, approval) or the
            // custom-field labels rather than GUI_COLUMN keys. Changing one of those strings
            // changes these headers too.
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_AUTHOR), GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_CREATOR));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_FAVORITES), GetLocalizedText(AppConfiguration.GUI_COLUMN_FAVORITES));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH), GetLocalizedText(AppConfiguration.GUI_COLUMN_MODIFIED));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_AREA), GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_AREA));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_TYPE), GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_TYPE));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_LABELS), GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_LABEL));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_MILESTONE), GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_MILESTONE));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_DEADLINE), GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_DEADLINE));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_PRIORITY), GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_PRIORITY));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_VISIBLEFOR), GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_VISIBILITY));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_APPROVAL), GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_APPROVAL));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT1), GetLocalizedText(AppConfiguration.GUI_LBL_CUSTOM_ONE));
            SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT2), GetLocalizedText(AppConfiguration.GUI_LBL_CUSTOM_TWO));

            // Each embedded sub-control is localized by its own helper, which receives the
            // designer field. This method does not reach into their child controls itself.
            LocalizeIssueDetails(ucIssueDetails);
            LocalizeQuickEditIssues(ucQuickEditIssues);
            LocalizeQuickComment(ucQuickComment);
            LocalizeQuickIssueInfo(ucQuickIssueInfo);
            LocalizeEditComment(ucEditComment);
            LocalizeSelectNotifiedUsers(ucSelectNotifiedUsers);

            // Texts for the view menu, which has a list entry and three tile sizes, and for the
            // misc drop-down entries. The Settings, Info and Help entries get their tooltips
            // further down.
            SetToolStripItemText(tsMenuItem_View_List, GetLocalizedText(AppConfiguration.GUI_LIST));
            SetToolStripItemText(tsMenuItem_View_Tile_Small, GetLocalizedText(AppConfiguration.GUI_SMALL));
            SetToolStripItemText(tsMenuItem_View_Tile_Medium, GetLocalizedText(AppConfiguration.GUI_MEDIUM));
            SetToolStripItemText(tsMenuItem_View_Tile_Large, GetLocalizedText(AppConfiguration.GUI_LARGE));
            SetToolStripItemText(tsDropDownButton_Misc_Settings, GetLocalizedText(AppConfiguration.GUI_SETTINGS));
            SetToolStripItemText(tsDropDownButton_Misc_Info, GetLocalizedText(AppConfiguration.GUI_INFO));
            SetToolStripItemText(tsDropDownButton_Misc_Help, GetLocalizedText(AppConfiguration.GUI_HELP));
            // Filter menu entries: the filter dialog, one entry for each favorite colour, and
            // reset.
            SetToolStripItemText(tsMenuItemFilter, GetLocalizedText(AppConfiguration.GUI_ISSUE_FILTER));
            SetToolStripItemText(tsMenuItemFavoritesRed, GetLocalizedText(AppConfiguration.GUI_MENU_SHOW_RED_FAVORITES));
            SetToolStripItemText(tsMenuItemFavoritesYellow, GetLocalizedText(AppConfiguration.GUI_MENU_SHOW_YELLOW_FAVORITES));
            SetToolStripItemText(tsMenuItemFavoritesGreen, GetLocalizedText(AppConfiguration.GUI_MENU_SHOW_GREEN_FAVORITES));
            SetToolStripItemText(tsMenuItemResetFilter, GetLocalizedText(AppConfiguration.GUI_RESET));

            // lblFilterInfo is a plain Control and not a ToolStripItem, so its tooltip goes
            // through the shared ToolTip1 component. Toolstrip items hold their tooltip in their
            // own ToolTipText, which the SetToolStripItemToolTipText calls set.
            SetToolTipText(ToolTip1, lblFilterInfo, GetLocalizedText(AppConfiguration.GUI_TLTP_FILTER_INFO));

            // Tooltips for the main toolbar buttons. Most of these buttons show no text of their
            // own, so the tooltip is their only localized label here.
            SetToolStripItemToolTipText(tsButton_NewOfflineProject, GetLocalizedText(AppConfiguration.GUI_LBL_OFFLINE_PROJECT));
            SetToolStripItemToolTipText(tsSplitButton_Open, GetLocalizedText(AppConfiguration.GUI_IMPORT_BCF_FILE));
            SetToolStripItemToolTipText(tsButton_Save, GetLocalizedText(AppConfiguration.GUI_EXPORT_BCF_FILE));
            SetToolStripItemToolTipText(tsSplitButton_Connect, GetLocalizedText(AppConfiguration.GUI_TLTP_CONNECT));
            SetToolStripItemToolTipText(tsSplitButton_Publish, GetLocalizedText(AppConfiguration.GUI_SYNC_PROJECT));
            // This is the only formatted text in the method. The template found under
            // TEXT_BCF_MANAGER_NOT_UP_TO_DATE receives one argument, the same GetRowValue(16092)
            // used for the caption, through the GetText overload that takes an object array. Every
            // other text is a plain key lookup.
            SetToolStripItemToolTipText(tsButton_NewVersion, PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_BCF_MANAGER_NOT_UP_TO_DATE, new object[] { GetRowValue(16092) }));
            SetToolStripItemToolTipText(tsDropDownButton_View, GetLocalizedText(AppConfiguration.GUI_TLTP_SWITCH_BETWEEN_LIST_TILE_VIEW));
            SetToolStripItemToolTipText(tsDropDownButton_Filter, GetLocalizedText(AppConfiguration.GUI_TLTP_SHOW_FILTER_DIALOG));
            SetToolStripItemToolTipText(tsTextBox_DisplayFilter, GetLocalizedText(AppConfiguration.GUI_TLTP_SEARCH_ISSUE));
            SetToolStripItemToolTipText(tsDropDownButton_Misc, GetLocalizedText(AppConfiguration.GUI_TLTP_SHOW_BCF_OPTIONS));
            SetToolStripItemToolTipText(tsDropDownButton_Misc_Settings, GetLocalizedText(AppConfiguration.GUI_TLTP_OPEN_SETTINGS));
            SetToolStripItemToolTipText(tsDropDownButton_Misc_Info, GetLocalizedText(AppConfiguration.GUI_TLTP_OPEN_INFO));
            SetToolStripItemToolTipText(tsDropDownButton_Misc_Help, GetLocalizedText(AppConfiguration.GUI_TLTP_OPEN_HELP));
            SetToolStripItemToolTipText(tsButton_VPLargeView, GetLocalizedText(AppConfiguration.GUI_TLTP_ZOOM_SNAPSHOT));
            SetToolStripItemToolTipText(tsButton_VPViewpointInfo, GetLocalizedText(AppConfiguration.GUI_TLTP_SHOW_VIEWPOINT_INFO));
            SetToolStripItemToolTipText(tsButton_VPBoundingBox, GetLocalizedText(AppConfiguration.GUI_TLTP_BOX));

            // The discard-and-reload and auto-sync menu items each get a text and a tooltip from a
            // matching pair of keys (the GUI_TLTP variant for the tooltip).
            SetToolStripItemText(tsmi_DiscardAndReloadProject, GetLocalizedText(AppConfiguration.GUI_DISCARD_AND_RELOAD_PROJECT));
            SetToolStripItemToolTipText(tsmi_DiscardAndReloadProject, GetLocalizedText(AppConfiguration.GUI_TLTP_DISCARD_AND_RELOAD_PROJECT));
            SetToolStripItemText(tsMenuItem_AutoSync, GetLocalizedText(AppConfiguration.GUI_MENU_TOGGLE_AUTO_SYNC));
            SetToolStripItemToolTipText(tsMenuItem_AutoSync, GetLocalizedText(AppConfiguration.GUI_TLTP_MENU_TOGGLE_AUTO_SYNC));

            // Tooltips for the viewpoint toolbar. The capture and zoom-to split buttons get their
            // own tooltips here, and their drop-down entries follow below.
            SetToolStripItemToolTipText(tsButton_VPZoomMessage, GetLocalizedText(AppConfiguration.GUI_TLTP_ZOOM_INFO));
            SetToolStripItemToolTipText(tsSplitButton_VPCaptureViewpoint, GetLocalizedText(AppConfiguration.GUI_ADDVP_TTIP_TEXT));
            SetToolStripItemToolTipText(tsButton_VPEditImage, GetLocalizedText(AppConfiguration.GUI_TLTP_EDIT_IMAGE));
            SetToolStripItemToolTipText(tsButton_VPDelete, GetLocalizedText(AppConfiguration.GUI_TLTP_DELETE_VIEWPOINT));
            SetToolStripItemToolTipText(tsSplitButton_VPZoomTo, GetLocalizedText(AppConfiguration.GUI_ZOOMTO_TTIP_TEXT));
            SetToolStripItemToolTipText(tsButton_VPMakeDefault, GetLocalizedText(AppConfiguration.GUI_TLTP_OVERRIDE_DEFAULT_VP));

            // Drop-down entries of the capture split button (paste or open an image, and the save
            // options for camera, visible, hidden, selected, selections and colour overrides),
            // then the three zoom-to modes. Each entry's text comes from a GUI_ADDVP_LBL or
            // GUI_ZOOMTO_LBL key.
            SetToolStripItemText(tsMenu_VPCaptureOrPasteImage, GetLocalizedText(AppConfiguration.GUI_ADDVP_LBL_PASTEIMAGE));
            SetToolStripItemText(tsMenu_VPOpenImage, GetLocalizedText(AppConfiguration.GUI_ADDVP_LBL_OPENIMAGE));
            SetToolStripItemText(tsMenu_VPSaveCameraPropertiesOnly, GetLocalizedText(AppConfiguration.GUI_ADDVP_LBL_CAMERAONLY));
            SetToolStripItemText(tsMenu_VPSaveAutoVisibleHidden, GetLocalizedText(AppConfiguration.GUI_ADDVP_LBL_AUTOVISIBLEHIDDEN));
            SetToolStripItemText(tsMenu_VPSaveVisible, GetLocalizedText(AppConfiguration.GUI_ADDVP_LBL_VISIBLECOMPS));
            SetToolStripItemText(tsMenu_VPSaveHidden, GetLocalizedText(AppConfiguration.GUI_ADDVP_LBL_HIDDENCOMPS));
            SetToolStripItemText(tsMenu_VPSaveSelected, GetLocalizedText(AppConfiguration.GUI_ADDVP_LBL_SELECTEDCOMPS));
            SetToolStripItemText(tsMenu_VPSaveSelections, GetLocalizedText(AppConfiguration.GUI_ADDVP_LBL_SAVESELECTION));
            SetToolStripItemText(tsMenu_VPSaveOverrideColors, GetLocalizedText(AppConfiguration.GUI_ADDVP_LBL_SAVECOLOROVERRIDE));
            SetToolStripItemText(tsMenu_VPSmartZoom, GetLocalizedText(AppConfiguration.GUI_ZOOMTO_LBL_SMART));
            SetToolStripItemText(tsMenu_VPFullZoom, GetLocalizedText(AppConfiguration.GUI_ZOOMTO_LBL_FULL));
            SetToolStripItemText(tsMenu_VPQuickZoom, GetLocalizedText(AppConfiguration.GUI_ZOOMTO_LBL_QUICK));

            // Tooltips for the same drop-down entries, in the same order. They mostly use the TTIP
            // counterpart of each LBL key above; the two image entries use GUI_TLTP keys instead.
            SetToolStripItemToolTipText(tsMenu_VPCaptureOrPasteImage, GetLocalizedText(AppConfiguration.GUI_TLTP_PASTE_IMAGE));
            SetToolStripItemToolTipText(tsMenu_VPOpenImage, GetLocalizedText(AppConfiguration.GUI_TLTP_OPEN_IMAGE));
            SetToolStripItemToolTipText(tsMenu_VPSaveCameraPropertiesOnly, GetLocalizedText(AppConfiguration.GUI_ADDVP_TTIP_CAMERAONLY));
            SetToolStripItemToolTipText(tsMenu_VPSaveAutoVisibleHidden, GetLocalizedText(AppConfiguration.GUI_ADDVP_TTIP_AUTOVISIBLEHIDDEN));
            SetToolStripItemToolTipText(tsMenu_VPSaveVisible, GetLocalizedText(AppConfiguration.GUI_ADDVP_TTIP_VISIBLECOMPS));
            SetToolStripItemToolTipText(tsMenu_VPSaveHidden, GetLocalizedText(AppConfiguration.GUI_ADDVP_TTIP_HIDDENCOMPS));
            SetToolStripItemToolTipText(tsMenu_VPSaveSelected, GetLocalizedText(AppConfiguration.GUI_ADDVP_TTIP_SELECTEDCOMPS));
            SetToolStripItemToolTipText(tsMenu_VPSaveSelections, GetLocalizedText(AppConfiguration.GUI_ADDVP_TTIP_SAVESELECTION));
            SetToolStripItemToolTipText(tsMenu_VPSaveOverrideColors, GetLocalizedText(AppConfiguration.GUI_ADDVP_TTIP_SAVECOLOROVERRIDE));
            SetToolStripItemToolTipText(tsMenu_VPSmartZoom, GetLocalizedText(AppConfiguration.GUI_ZOOMTO_TTIP_SMART));
            SetToolStripItemToolTipText(tsMenu_VPFullZoom, GetLocalizedText(AppConfiguration.GUI_ZOOMTO_TTIP_FULL));
            SetToolStripItemToolTipText(tsMenu_VPQuickZoom, GetLocalizedText(AppConfiguration.GUI_ZOOMTO_TTIP_QUICK));

            // The import tooltip comes from GetImportButtonCaption instead of a fixed key, so its
            // text is whatever that method builds when this runs.
            SetToolStripItemToolTipText(tsButton_ImportIssues, GetImportButtonCaption());
            // Issue toolbar tooltips for edit, add and delete.
            SetToolStripItemToolTipText(tsButton_EditIssue, GetLocalizedText(AppConfiguration.GUI_EDIT_ISSUE));
            SetToolStripItemToolTipText(tsButton_AddIssue, GetLocalizedText(AppConfiguration.GUI_TLTP_ADD_NEW_ISSUE));
            SetToolStripItemToolTipText(tsButton_DeleteIssue, GetLocalizedText(AppConfiguration.GUI_TLTP_DELETE_SELECTED_ISSUE));

            // The grid, like the filter label, is a Control, so its hint about double-clicking to
            // zoom is registered with ToolTip1.
            SetToolTipText(ToolTip1, dgvIssues, GetLocalizedText(AppConfiguration.GUI_TLTP_DOUBLECLICK_TO_ZOOM_TO));
            // The logo tooltip is VersionInfo.sDisplayCopyRight used as it is, with no
            // localization lookup, so it stays the same whatever the language.
            SetToolTipText(ToolTip1, logoPrivivex, VersionInfo.sDisplayCopyRight);
        }
    }
}
