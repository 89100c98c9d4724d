/*
 * ApplyMainLayout builds the main panel's working state in one pass, and the order of its steps
 * matters. It first settles the interface language and loads the language file, so that every
 * later tooltip and label lookup runs against loaded text. Next it creates and inserts the IDS
 * palette button, applies status colors, double buffering and display scaling, and binds
 * localization keys to toolbar buttons, split buttons, drop-downs and menu items. It then restores
 * the zoom and capture menu choices from AppConfiguration, creates and registers the shared data
 * model, hooks grid and application events, and publishes controls through App_Interface. It ends
 * by sizing the split container and running the first issue-view refresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Win32;
using App.Configuration;
using BCF_Manager.ControlExtension;
using DataModels;
using DropDownButtons;
using MenuItems;
using SplitButtons;
using ToolStripButtons;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        /// <summary>
        /// An empty language keeps the stored AppConfiguration.sLanguage, and an empty languagePath
        /// lets the path be chosen from the resolved language. A non-empty value for either
        /// argument overrides that choice.
        /// </summary>
        private void ApplyMainLayout(string language = "", string languagePath = "")
        {
            string sLanguagePath;
            float fScaleFactor;
            int iIconSize;
            ToolStripButtonItem[] aitToolStripButton;
            SplitButtonItem[] aitSplitButton;
            DropDownButtonItem[] aitDropDownButton;
            MenuItemEntry[] aitMenuItem;
            bool bHasButtonImportIssues;
            bool bHasButtonMinMax;
            float fSplitterDistance;
            ZoomToMode zoomToMode;

            // The resolver is hooked before the remaining setup, so assembly loads that fail to
            // resolve during the later steps are routed through
            // AppConfiguration.OnAssemblyResolve.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AppConfiguration.OnAssemblyResolve);

            // Each border panel moves one pixel left and grows by two, so it overhangs its parent
            // by one pixel on each side. For example, a panel at Left 0 with Width 200 ends up
            // spanning -1 to 201.
            panelIssuesBorder.Left = -1;
            panelIssuesBorder.Width += 2;
            panelCommentsBorder.Left = -1;
            panelCommentsBorder.Width += 2;

            ResetDataState();
            InitializeDataAccess();
            SetToolStripItemVisible(tsButton_NewVersion, false);
            dgvIssues.AllowUserToOrderColumns = true;
            lvIssueTiles.OwnerDraw = true;

            // Interface Language
            if (!IsNullOrEmptyString(language))
                AppConfiguration.sLanguage = language;
            // This is reached when neither the argument nor the stored configuration supplied a
            // language. The fallback is whatever GetRowValue(12462) returns.
            if (IsNullOrEmptyString(AppConfiguration.sLanguage))
                AppConfiguration.sLanguage = (string)GetRowValue(12462);
            if (IsNullOrEmptyString(languagePath))
            {
                // The custom language path is used only when the resolved language equals the
                // value of GetRowValue(12648). Any other language uses the default path.
                if (AppConfiguration.sLanguage == (string)GetRowValue(12648))
                    sLanguagePath = SettingsLanguage.CUSTOM_LANGUAGE_PATH;
                else
                    sLanguagePath = SettingsLanguage.DEFAULT_LANGUAGE_PATH;
            }
            else
            {
                sLanguagePath = languagePath;
            }
            // A failed load is logged and setup carries on, so a bad language file does not stop
            // the panel from being built. The default path is passed as well as the chosen one.
            try
            {
                LoadLanguageFile(
                    sLanguagePath,
                    AppConfiguration.sLanguage,
                    SettingsLanguage.DEFAULT_LANGUAGE_PATH);
            }
            catch (Exception ex)
            {
                LogMessage(ex);
            }

            // IDS palette button
            tsButton_ShowIDSPalette = new ToolStripButton();
            // The button is created here in code, and its AccessibleName and Name come from the
            // same lookup. AutoSize is off, so the fixed 32×27 size set below stays in force.
            tsButton_ShowIDSPalette.AccessibleName = (string)GetRowValue(20298);
            tsButton_ShowIDSPalette.AutoSize = false;
            tsButton_ShowIDSPalette.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsButton_ShowIDSPalette.ImageTransparentColor = Color.Magenta;
            tsButton_ShowIDSPalette.Name = (string)GetRowValue(20298);
            SetToolStripItemPadding(tsButton_ShowIDSPalette, new Padding(4, 0, 3, 0));
            tsButton_ShowIDSPalette.Size = new Size(32, 27);
            SetToolStripItemText(tsButton_ShowIDSPalette, "");
            SetToolStripItemToolTipText(tsButton_ShowIDSPalette, GetLocalizedText(AppConfiguration.GUI_TLTP_SHOW_IDS_SPECIFICATIONS_PALETTE));
            // The click is routed to RunCommandClick.
            tsButton_ShowIDSPalette.Click += new EventHandler(RunCommandClick);
            // The button is inserted directly after the Publish split button. If that split button
            // is not in the collection, IndexOf returns -1 and the button goes to index 0.
            SetToolStripItemVisible(tsButton_ShowIDSPalette, true);
            ((ToolStripItemCollection)GetToolStripItems(tsMain)).Insert(((ToolStripItemCollection)GetToolStripItems(tsMain)).IndexOf(tsSplitButton_Publish) + 1, tsButton_ShowIDSPalette);

            InitializeToolbarState();
            ApplyLocalizedTooltipsAndLabels();

            // Change color scheme
            colIssueStatusActive = Color.FromArgb(76, 75, 75);
            // These fixed RGB values overwrite whatever status colors the fields held before this
            // point.
            colIssueStatusDue = Color.FromArgb(244, 111, 93);
            colIssueStatusToApprove = Color.FromArgb(113, 63, 234);
            colIssueStatusResolved = Color.FromArgb(0, 197, 229);
            colIssueStatusClosed = Color.FromArgb(204, 202, 200);

            // Double buffering on the owner-drawn tile list and on the grid reduces flicker while
            // they repaint. The tile size is applied in between.
            SetDoubleBuffered(lvIssueTiles, true);
            ApplyTileSize();
            SetDoubleBuffered(dgvIssues, true);
            ucIssueDetails.SetDoubleBuffered(true);
            ucQuickEditIssues.SetDoubleBuffered(true);
            ucQuickComment.SetDoubleBuffered(true);

            // The back colors pass through ToDisplayColor, while the text colors are assigned
            // unchanged.
            ucIssueDetails.SelectedBackColor = ToDisplayColor(ColorSelected);
            ucIssueDetails.SelectedForeColor = ColorSelectedText;
            ucIssueDetails.NonActiveBackColor = ToDisplayColor(ColorSelectedNonActive);
            ucIssueDetails.NonActiveForeColor = ColorSelectedTextNonActive;

            try
            {
                // The SEM_FAILCRITICALERRORS bit is ORed into the current Win32 error mode only
                // when it is missing, so the other mode bits are kept. A failure here is logged
                // rather than thrown.
                if ((ControlHelper.GetErrorMode() & ErrorModes.SEM_FAILCRITICALERRORS) != ErrorModes.SEM_FAILCRITICALERRORS)
                    ControlHelper.SetErrorMode(ControlHelper.GetErrorMode() | ErrorModes.SEM_FAILCRITICALERRORS);
            }
            catch (Exception ex)
            {
                LogMessage(ex);
            }

            // DataGridView and Images
            fScaleFactor = GetScaleFactor();
            // The scale factor multiplies the heights and the int cast truncates the result; for
            // example, 22 × 1.25 = 27.5 becomes 27. The row height is set again from the font
            // further down.
            dgvIssues.RowTemplate.Height = (int)(dgvIssues.RowTemplate.Height * fScaleFactor);
            dgvIssues.ColumnHeadersHeight = (int)(dgvIssues.ColumnHeadersHeight * fScaleFactor);

            // A single square icon size is applied to all three tool strips.
            iIconSize = GetIconSize();
            tsMain.ImageScalingSize = new Size(iIconSize, iIconSize);
            tsFilterBar.ImageScalingSize = new Size(iIconSize, iIconSize);
            tsViewpointManagement.ImageScalingSize = new Size(iIconSize, iIconSize);

            // Each entry pairs a control with a localization key. The entries in this array use
            // literal keys, while several in the later arrays come from GetRowValue.
            aitToolStripButton = new ToolStripButtonItem[]
                {
                    new ToolStripButtonItem(tsButton_NewOfflineProject, "Button.Tooltip.CreateNewOfflineProject"),
                    new ToolStripButtonItem(tsButton_Save, "Button.Tooltip.AddVersionFolderWithNewTopic"),
                    new ToolStripButtonItem(tsButton_NewVersion, "Button.Tooltip.AddVersionFolderWithTheSameTopic"),
                    new ToolStripButtonItem(tsButton_Large, "Button.Tooltip.ShowLargeIcons"),
                    new ToolStripButtonItem(tsButton_Small, "Button.Tooltip.ShowSmallIcons"),
                    new ToolStripButtonItem(tsButton_ImportIssues, "Button.Tooltip.ImportIssuesFromFile"),
                    new ToolStripButtonItem(tsButton_EditIssue, "ContextMenu.IssueDetails.EditIssue"),
                    new ToolStripButtonItem(tsButton_AddIssue, "ContextMenu.IssueDetails.AddIssue"),
                    new ToolStripButtonItem(tsButton_DeleteIssue, "Menu.DeleteIssue"),
                    new ToolStripButtonItem(tsButton_VPViewpointInfo, "Button.Tooltip.ShowViewpointInfo"),
                    new ToolStripButtonItem(tsButton_VPLargeView, "Dlg.DlgMain.VPLargeView"),
                    new ToolStripButtonItem(tsButton_VPEditImage, "ContextMenu.IssueDetails.EditIssue"),
                    new ToolStripButtonItem(tsButton_VPMakeDefault, "Button.Tooltip.ChangeVPImageToBeDisplayedInBcfPublisher"),
                    new ToolStripButtonItem(tsButton_VPDelete, "Button.Tooltip.DeleteViewpointImage"),
                    new ToolStripButtonItem(tsButton_VPBoundingBox, "Button_VPBoundingBox"),
                    new ToolStripButtonItem(tsButton_VPZoomMessage, "Dlg.DlgMain.IsMakingSure"),
                    new ToolStripButtonItem(tsButton_ShowIDSPalette, "IDS.ShowIdsSpecificationsPalette")
                };

            aitSplitButton = new SplitButtonItem[]
                {
                    new SplitButtonItem(tsSplitButton_Open, (string)GetRowValue(20838)),
                    new SplitButtonItem(tsSplitButton_Connect, (string)GetRowValue(20860)),
                    new SplitButtonItem(tsSplitButton_Publish, (string)GetRowValue(20878)),
                    new SplitButtonItem(tsSplitButton_VPZoomTo, (string)GetRowValue(20908)),
                    new SplitButtonItem(tsSplitButton_VPCaptureViewpoint, (string)GetRowValue(20934))
                };

            // The filter drop-down and the filter menu item share the key from GetRowValue(20990).
            // The View drop-down shares its literal key with the compact-list menu item.
            aitDropDownButton = new DropDownButtonItem[]
                {
                    new DropDownButtonItem(tsDropDownButton_View, "Dlg.DlgMain.ShowIconsAsCompactList"),
                    new DropDownButtonItem(tsDropDownButton_Filter, (string)GetRowValue(20990)),
                    new DropDownButtonItem(tsDropDownButton_Misc, (string)GetRowValue(21016))
                };

            aitMenuItem = new MenuItemEntry[]
                {
                    new MenuItemEntry(tsMenuItemFilter, (string)GetRowValue(20990)),
                    new MenuItemEntry(tsMenuItemFavoritesRed, (string)GetRowValue(21038)),
                    new MenuItemEntry(tsMenuItemFavoritesYellow, (string)GetRowValue(21064)),
                    new MenuItemEntry(tsMenuItemFavoritesGreen, (string)GetRowValue(21090)),
                    new MenuItemEntry(tsMenuItem_View_List, "Dlg.DlgMain.ShowIconsAsCompactList"),
                    new MenuItemEntry(tsMenuItem_View_Tile_Small, "Dlg.DlgMain.ShowIconsAsSmallTiles"),
                    new MenuItemEntry(tsMenuItem_View_Tile_Medium, "Dlg.DlgMain.ShowIconsAsMediumTiles"),
                    new MenuItemEntry(tsMenuItem_View_Tile_Large, "Dlg.DlgMain.ShowIconsAsLargeTiles"),
                    new MenuItemEntry(tsDropDownButton_Misc_Settings, "Dlg.DlgMain.Settings"),
                    new MenuItemEntry(tsDropDownButton_Misc_Info, "Dlg.DlgMain.AboutBCFManager"),
                    new MenuItemEntry(tsDropDownButton_Misc_Help, "Dlg.DlgMain.Help")
                };

            // The four arrays are handed over only after LoadLanguageFile has run above.
            SetToolStripButtonItems(aitToolStripButton);
            SetSplitButtonItems(aitSplitButton);
            SetDropDownButtonItems(aitDropDownButton);
            SetMenuItemEntries(aitMenuItem);

            InitializeFilterMenu();

            // These four controls start disabled, and nothing later in this method enables them.
            tsDropDownButton_Filter.Enabled = false;
            tsButton_VPLargeView.Enabled = false;
            tsButton_VPViewpointInfo.Enabled = false;
            tsButton_VPMakeDefault.Enabled = false;

            // The renderers are assigned before ScaleToolStripItems runs on the same tool strips,
            // which are passed by reference.
            tsMain.Renderer = new ArrowRenderer();
            tsViewpointManagement.Renderer = new BorderlessRenderer();
            ScaleToolStripItems(ref tsMain);
            ScaleToolStripItems(ref tsViewpointManagement);

            SetupIssueTableColumns();
            BuildIssueColumnContextMenu();

            // The Publish drop-down takes both its image list and that list's image size, so the
            // scaling size matches the images.
            tsSplitButton_Publish.DropDown.ImageScalingSize = ilToolStripImages.ImageSize;
            tsSplitButton_Publish.DropDown.ImageList = ilToolStripImages;

            UpdateAutoSyncMenuState();

            // The two zoom items form a radio group. The saved mode then checks one of them; any
            // other ZoomToMode value leaves both unchecked.
            tsSplitButton_VPZoomTo.InitializeRadioGroup(
                (string)GetRowValue(21318),
                new ToolStripMenuItem[]
                {
                    tsMenu_VPFullZoom,
                    tsMenu_VPQuickZoom
                });

            zoomToMode = AppConfiguration.zoomToMode;
            if (zoomToMode == ZoomToMode.FullZoom)
                tsMenu_VPFullZoom.CheckMenuItem(true, true);
            else if (zoomToMode == ZoomToMode.QuickZoom)
                tsMenu_VPQuickZoom.CheckMenuItem(true, true);

            // The click handlers are attached only after the saved zoom mode has been restored.
            // The zoom split button starts disabled.
            AddMenuItemCheckedHandler(tsMenu_VPFullZoom, new ToolStripItemClickedEventHandler(OnZoomModeClicked));
            AddMenuItemCheckedHandler(tsMenu_VPQuickZoom, new ToolStripItemClickedEventHandler(OnZoomModeClicked));
            tsSplitButton_VPZoomTo.Enabled = false;

            // Seven items form a radio group for the capture mode. The two selection and
            // override-color items are added separately as independent check items.
            tsSplitButton_VPCaptureViewpoint.InitializeRadioGroup(
                (string)GetRowValue(21334),
                new ToolStripMenuItem[]
                {
                    tsMenu_VPOpenImage,
                    tsMenu_VPCaptureOrPasteImage,
                    tsMenu_VPSaveCameraPropertiesOnly,
                    tsMenu_VPSaveAutoVisibleHidden,
                    tsMenu_VPSaveVisible,
                    tsMenu_VPSaveHidden,
                    tsMenu_VPSaveSelected
                });

            tsSplitButton_VPCaptureViewpoint.InitializeCheckItems(
                new ToolStripMenuItem[]
                {
                    tsMenu_VPSaveSelections,
                    tsMenu_VPSaveOverrideColors
                });

            // Two radio items are hidden and the override-color item is shown before
            // UpdateViewpointMenuChecks syncs the check marks.
            tsMenu_VPSaveAutoVisibleHidden.Visible = false;
            tsMenu_VPSaveHidden.Visible = false;
            tsMenu_VPSaveOverrideColors.Visible = true;
            UpdateViewpointMenuChecks();

            // All nine capture items share OnSaveOptionClicked, including the two hidden above.
            AddMenuItemCheckedHandler(tsMenu_VPOpenImage, new ToolStripItemClickedEventHandler(OnSaveOptionClicked));
            AddMenuItemCheckedHandler(tsMenu_VPCaptureOrPasteImage, new ToolStripItemClickedEventHandler(OnSaveOptionClicked));
            AddMenuItemCheckedHandler(tsMenu_VPSaveCameraPropertiesOnly, new ToolStripItemClickedEventHandler(OnSaveOptionClicked));
            AddMenuItemCheckedHandler(tsMenu_VPSaveAutoVisibleHidden, new ToolStripItemClickedEventHandler(OnSaveOptionClicked));
            AddMenuItemCheckedHandler(tsMenu_VPSaveVisible, new ToolStripItemClickedEventHandler(OnSaveOptionClicked));
            AddMenuItemCheckedHandler(tsMenu_VPSaveHidden, new ToolStripItemClickedEventHandler(OnSaveOptionClicked));
            AddMenuItemCheckedHandler(tsMenu_VPSaveSelected, new ToolStripItemClickedEventHandler(OnSaveOptionClicked));
            AddMenuItemCheckedHandler(tsMenu_VPSaveSelections, new ToolStripItemClickedEventHandler(OnSaveOptionClicked));
            AddMenuItemCheckedHandler(tsMenu_VPSaveOverrideColors, new ToolStripItemClickedEventHandler(OnSaveOptionClicked));

            // The model is stored in AppConfiguration.mDataModel here, and that field is what
            // AttachDataModel receives further down. Between those two points, the model gets the
            // zoom-message delegates and a user-local timestamp format.
            AppConfiguration.mDataModel = (DataModel)CreateDataModel(GetDataModelSource(), GetDataModelSettings(), GetDataModelOptions());
            RegisterDataModel(AppConfiguration.mDataModel);
            RegisterShowZoomMessage(new App_Interface.ShowZoomMessageDelegate(UpdateZoomMessageButton2));
            RegisterAddZoomMessage(new App_Interface.AddZoomMessageDelegate(ApplyFilter));
            AppConfiguration.mDataModel.SetTimestampFormat(AppConfiguration.BC_TIMESTAMP_FORMAT_USER_LOCAL, (string)GetRowValue(21362));

            // Register events
            dgvIssues.ColumnAdded += new DataGridViewColumnEventHandler(OnColumnAdded);
            dgvIssues.ColumnRemoved += new DataGridViewColumnEventHandler(OnColumnRemoved);
            dgvIssues.ColumnStateChanged += new DataGridViewColumnStateChangedEventHandler(OnColumnStateChanged);

            lblFilterInfo.Width -= 5;

            // UnitsChanged is subscribed on the document that is active at this moment. A later
            // document reaches this code only through the ActiveDocumentChanged subscription.
            Autodesk.Navisworks.Api.Application.ActiveDocumentChanged += new EventHandler<EventArgs>(OnEmptyHandlerA);
            Autodesk.Navisworks.Api.Application.ActiveDocument.UnitsChanged += new EventHandler<EventArgs>(OnEmptyHandlerB);

            dgvIssues.AllowUserToResizeColumns = true;

            // Initial sizing
            iInitialDialogWidth = Width;
            iInitialDialogHeight = Height;

            // The grid and the issue details share one tooltip text about double-clicking to zoom.
            SetToolTipText(ToolTip1, dgvIssues, GetLocalizedText(AppConfiguration.GUI_TLTP_DOUBLECLICK_TO_ZOOM_TO));
            ucIssueDetails.SetToolTip(ToolTip1, GetLocalizedText(AppConfiguration.GUI_TLTP_DOUBLECLICK_TO_ZOOM_TO));
            SetToolStripItemToolTipText(tsButton_VPLargeView, GetLocalizedText(AppConfiguration.GUI_TLTP_ZOOM_SNAPSHOT));

            // Of the viewpoint buttons, only the zoom-message button stays hidden;
            // InitializeZoomMessage runs after this visibility is set.
            logoPrivivex.Visible = true;
            SetToolStripItemVisible(tsButton_VPLargeView, true);
            SetToolStripItemVisible(tsButton_VPViewpointInfo, true);
            SetToolStripItemVisible(tsButton_VPMakeDefault, true);
            SetToolStripItemVisible(tsButton_VPBoundingBox, true);
            SetToolStripItemVisible(tsButton_VPZoomMessage, false);

            InitializeZoomMessage();

            // Exposes this dialog, the progress bar and the progress label through static
            // App_Interface fields.
            App_Interface.dlgMain = this;
            App_Interface.pbVisibleComponents = pbVisibleComponents;
            App_Interface.lblProgress = lblProgress;

            // The optional buttons are hidden according to App_Interface flags. When the large and
            // small buttons are hidden, the Misc drop-down copies the small button's margin.
            bHasButtonImportIssues = App_Interface.hasButtonImportIssues;
            bHasButtonMinMax = App_Interface.hasButtonMinMax;
            if (!bHasButtonImportIssues)
                SetToolStripItemVisible(tsButton_ImportIssues, false);
            if (!bHasButtonMinMax)
            {
                SetToolStripItemVisible(tsButton_Large, false);
                SetToolStripItemVisible(tsButton_Small, false);
                SetToolStripItemMargin(tsDropDownButton_Misc, GetToolStripItemMargin(tsButton_Small));
            }

            // Both minimum sizes are scaled before the distance is computed, because the scaled
            // Panel1MinSize is subtracted from the scaled distance. Example at a factor of 1.5
            // with mins of 100 and 50: a distance of 300 gives 450 − 150 = 300, which is kept. A
            // distance of 100 gives 150 − 150 = 0, which is below 75, so 75 is used.
            splitContainer1.Panel1MinSize = (int)(splitContainer1.Panel1MinSize * fScaleFactor);
            splitContainer1.Panel2MinSize = (int)(splitContainer1.Panel2MinSize * fScaleFactor);
            fSplitterDistance = splitContainer1.SplitterDistance * fScaleFactor - splitContainer1.Panel1MinSize;
            if (fSplitterDistance >= splitContainer1.Panel2MinSize)
                splitContainer1.SplitterDistance = (int)fSplitterDistance;
            else
                splitContainer1.SplitterDistance = splitContainer1.Panel2MinSize;

            // This replaces the scaled row height from above with the font height plus 6 pixels.
            dgvIssues.RowTemplate.Height = dgvIssues.Font.Height + 6;

            AppConfiguration.sMinimizedState = (string)GetRowValue(18512);
            DoNothing();
            // The message box caption used by this dialog comes from a GetRowValue lookup.
            sMessageBoxCaption = (string)GetRowValue(16092);
            AttachDataModel(AppConfiguration.mDataModel);
            // -1 marks that no project is selected yet. Web services are flagged as disabled
            // before InitializeWebServices runs.
            iSelectedProjectIndex = -1;
            AppConfiguration.mWS_Params.IsEnabled = false;
            InitializeWebServices();

            // The handler is attached before the title is cleared, so clearing a non-empty title
            // raises it once. An already empty title raises no TextChanged.
            lblProjectTitle.TextChanged += new EventHandler(HandleProjectOnlineStatusChanged);
            SetControlText(lblProjectTitle, string.Empty);
            SetToolTipText(ToolTip1, lblProjectTitle, string.Empty);

            // The recent-project menus, the new-version button and the column widths are set up
            // before the grid selection is cleared.
            BuildMruMenu();
            RebuildRecentProjectsMenu();
            ShowNewVersionButtonIfNeeded();
            AutoSizeIssueColumns();
            dgvIssues.ClearSelection();

            // Issue updates are switched off and the viewpoint buttons disabled before the first
            // refresh and workflow run. Any exception in this block is logged and setup continues.
            try
            {
                SetIssueUpdatesEnabled(false);
                RefreshIssueView(true);
                DisableViewpointButtons();
                RunIssueWorkflow(GetCurrentProject());
            }
            catch (Exception ex)
            {
                LogMessage(ex);
            }

            // The saved tile size is cast to TileSize only in tile view; list view refreshes
            // through RefreshIssueView2 instead.
            if (AppConfiguration._isTileView)
                SetTileSize((TileSize)AppConfiguration.iTileSize);
            else
                RefreshIssueView2();

            // Mouse events are hooked on the first split panel, and the issues section is expanded
            // last.
            HookMouseEvents(splitContainer1.Panel1);
            SetSectionExpanded(IssueSection.IssuesSection, true);
        }
    }
}
