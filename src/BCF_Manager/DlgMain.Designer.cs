using System.Drawing;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
    // Designer part of the main panel: the controls, their layout and their event hookups. Texts,
    // tooltips and icons are set at run time (ApplyMainLayout, ApplyLocalizedTooltipsAndLabels).
    partial class DlgMain
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ToolTip1 = new ToolTip(this.components);
            this.ilToolStripImages = new ImageList(this.components) { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.ctxIssueGridColumnSelect = new ContextMenuStrip(this.components) { Name = "ctxIssueGridColumnSelect" };
            this.ctxMenu_VPCaptureViewpoint_QCClone = new ContextMenuStrip(this.components) { Name = "ctxMenu_VPCaptureViewpoint_QCClone" };
            this.tsSeparator_ColumnContextBottom = new ToolStripSeparator { Name = "tsSeparator_ColumnContextBottom" };
            this.tsMenuItem_ColumnContextReset = new ToolStripMenuItem { Name = "tsMenuItem_ColumnContextReset" };
            this.tsMenuItem_ColumnContextResize = new ToolStripMenuItem { Name = "tsMenuItem_ColumnContextResize" };

            // main toolbar
            this.tsMain = new ToolStrip { Name = "tsMain", Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, TabIndex = 0 };
            this.tsButton_NewOfflineProject = NewButton("tsButton_NewOfflineProject");
            this.tsSplitButton_Open = new ToolStripSplitButton { Name = "tsSplitButton_Open", DisplayStyle = ToolStripItemDisplayStyle.Image };
            this.tsSplitButton_Connect = new ToolStripSplitButton { Name = "tsSplitButton_Connect", DisplayStyle = ToolStripItemDisplayStyle.Image };
            this.tsButton_Save = NewButton("tsButton_Save");
            this.tsSplitButton_Publish = new ToolStripSplitButton { Name = "tsSplitButton_Publish", DisplayStyle = ToolStripItemDisplayStyle.Image };
            this.tsMenuItem_AutoSync = new ToolStripMenuItem { Name = "tsMenuItem_AutoSync" };
            this.tsmi_DiscardAndReloadProject = new ToolStripMenuItem { Name = "tsmi_DiscardAndReloadProject" };
            this.tsButton_AddIssue = NewButton("tsButton_AddIssue");
            this.tsButton_EditIssue = NewButton("tsButton_EditIssue");
            this.tsButton_DeleteIssue = NewButton("tsButton_DeleteIssue");
            this.tsButton_ImportIssues = NewButton("tsButton_ImportIssues");
            this.tsTextBox_DisplayFilter = new ToolStripTextBox { Name = "tsTextBox_DisplayFilter", AutoSize = false, Size = new Size(100, 23) };
            this.tsDropDownButton_Filter = new ToolStripDropDownButton { Name = "tsDropDownButton_Filter", DisplayStyle = ToolStripItemDisplayStyle.Image };
            this.tsMenuItemFilter = new ToolStripMenuItem { Name = "tsMenuItemFilter" };
            this.tsMenuItemFavoritesRed = new ToolStripMenuItem { Name = "tsMenuItemFavoritesRed" };
            this.tsMenuItemFavoritesYellow = new ToolStripMenuItem { Name = "tsMenuItemFavoritesYellow" };
            this.tsMenuItemFavoritesGreen = new ToolStripMenuItem { Name = "tsMenuItemFavoritesGreen" };
            this.tsMenuItemResetFilter = new ToolStripMenuItem { Name = "tsMenuItemResetFilter" };
            this.tsDropDownButton_View = new ToolStripDropDownButton { Name = "tsDropDownButton_View", DisplayStyle = ToolStripItemDisplayStyle.Image };
            this.tsMenuItem_View_List = new ToolStripMenuItem { Name = "tsMenuItem_View_List" };
            this.tsMenuItem_View_Tile_Small = new ToolStripMenuItem { Name = "tsMenuItem_View_Tile_Small" };
            this.tsMenuItem_View_Tile_Medium = new ToolStripMenuItem { Name = "tsMenuItem_View_Tile_Medium" };
            this.tsMenuItem_View_Tile_Large = new ToolStripMenuItem { Name = "tsMenuItem_View_Tile_Large" };
            this.tsDropDownButton_Misc = new ToolStripDropDownButton { Name = "tsDropDownButton_Misc", DisplayStyle = ToolStripItemDisplayStyle.Image, Alignment = ToolStripItemAlignment.Right };
            this.tsDropDownButton_Misc_Settings = new ToolStripMenuItem { Name = "tsDropDownButton_Misc_Settings" };
            this.tsDropDownButton_Misc_Info = new ToolStripMenuItem { Name = "tsDropDownButton_Misc_Info" };
            this.tsDropDownButton_Misc_Help = new ToolStripMenuItem { Name = "tsDropDownButton_Misc_Help" };
            this.tsButton_Small = NewButton("tsButton_Small");
            this.tsButton_Large = NewButton("tsButton_Large");
            this.tsButton_NewVersion = NewButton("tsButton_NewVersion");
            this.tsButton_Small.Alignment = this.tsButton_Large.Alignment = this.tsButton_NewVersion.Alignment = ToolStripItemAlignment.Right;

            // project title and filter info bar (top of the issues section)
            this.tsFilterBar = new ToolStrip { Name = "tsFilterBar", Dock = DockStyle.Top, AutoSize = false, Height = 25, GripStyle = ToolStripGripStyle.Hidden, TabIndex = 0 };
            this.lblProjectOnlineStatus = new Label { Name = "lblProjectOnlineStatus", Location = new Point(2, 2), Size = new Size(20, 20), ImageAlign = ContentAlignment.MiddleCenter };
            this.lblProjectTitle = new Label { Name = "lblProjectTitle", Location = new Point(24, 2), Size = new Size(200, 20), AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft };
            this.lblFilterInfo = new Label { Name = "lblFilterInfo", Location = new Point(230, 2), Size = new Size(205, 20), AutoEllipsis = true, TextAlign = ContentAlignment.MiddleRight, Anchor = AnchorStyles.Top | AnchorStyles.Right };

            // issue list: grid and tiles
            this.splitContainer1 = new SplitContainer { Name = "splitContainer1", Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterWidth = 5, TabIndex = 1 };
            this.panelIssuesBorder = new Panel { Name = "panelIssuesBorder", BorderStyle = BorderStyle.FixedSingle, Location = new Point(0, 25), Size = new Size(440, 275), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            this.dgvIssues = new DataGridView
            {
                Name = "dgvIssues", Dock = DockStyle.Fill, VirtualMode = true, ReadOnly = true, MultiSelect = true,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BorderStyle = BorderStyle.None, BackgroundColor = Color.White, CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing, ColumnHeadersHeight = 22,
                ShowCellErrors = false, ShowRowErrors = false, TabIndex = 0
            };
            this.dgvIssues.RowTemplate.Height = 22;
            this.dgvIssues.Columns.AddRange(new DataGridViewColumn[]
            {
                NewColumn(new DataGridViewImageColumn(), AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH, 24, true),
                NewColumn(new DataGridViewImageColumn(), AppConfiguration.ISSUE_COLUMNNAME_FAVORITES, 24, true),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_NR, 40, true),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_TITLE, 160, true),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_STATUS, 60, true),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_ASSIGNEDTO, 80, true),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_MODIFIEDON, 70, true),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_AUTHOR, 80, false),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_AREA, 60, false),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_TYPE, 60, false),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_LABELS, 80, false),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_MILESTONE, 80, false),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_DEADLINE, 70, false),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_PRIORITY, 60, false),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_VISIBLEFOR, 80, false),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_APPROVAL, 80, false),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT1, 80, false),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT2, 80, false),
                // hidden sort and key columns
                NewColumn(new DataGridViewTextBoxColumn(), (string)GetRowValue(20076), 40, false),
                NewColumn(new DataGridViewTextBoxColumn(), (string)GetRowValue(20046), 40, false),
                NewColumn(new DataGridViewTextBoxColumn(), AppConfiguration.ISSUE_COLUMNNAME_INDEX, 40, false),
                NewColumn(new DataGridViewTextBoxColumn(), (string)GetRowValue(20102), 40, false)
            });
            this.lvIssueTiles = new ListView
            {
                Name = "lvIssueTiles", Dock = DockStyle.Fill, View = View.LargeIcon, VirtualMode = true, OwnerDraw = true,
                MultiSelect = true, HideSelection = false, ShowItemToolTips = true, BorderStyle = BorderStyle.None,
                UseCompatibleStateImageBehavior = false, Visible = false, TabIndex = 1
            };
            this.pbIssueTile = new PictureBox { Name = "pbIssueTile", Size = new Size(160, 120), Visible = false, TabStop = false };

            // issue details section
            this.ucIssuesTitle = new UcIssuesTitle { Name = "ucIssuesTitle", Dock = DockStyle.Top };
            this.ucQuickEditIssues = new UcQuickEditIssues { Name = "ucQuickEditIssues", Dock = DockStyle.Top };
            this.panelMiddleSectionHeader = new Panel { Name = "panelMiddleSectionHeader", Dock = DockStyle.Top, Height = 30 };
            this.tsViewpointManagement = new ToolStrip { Name = "tsViewpointManagement", Dock = DockStyle.None, GripStyle = ToolStripGripStyle.Hidden, Location = new Point(200, 2), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            this.tsButton_VPZoomMessage = NewButton("tsButton_VPZoomMessage");
            this.tsButton_VPBoundingBox = NewButton("tsButton_VPBoundingBox");
            this.tsSeparator_VPSeparator1 = new ToolStripSeparator { Name = "tsSeparator_VPSeparator1" };
            this.tsSplitButton_VPCaptureViewpoint = new ToolStripSplitButton { Name = "tsSplitButton_VPCaptureViewpoint", DisplayStyle = ToolStripItemDisplayStyle.Image };
            this.tsMenu_VPOpenImage = new ToolStripMenuItem { Name = "tsMenu_VPOpenImage" };
            this.tsMenu_VPCaptureOrPasteImage = new ToolStripMenuItem { Name = "tsMenu_VPCaptureOrPasteImage" };
            this.tsMenu_VPSaveCameraPropertiesOnly = new ToolStripMenuItem { Name = "tsMenu_VPSaveCameraPropertiesOnly" };
            this.tsMenu_VPSaveAutoVisibleHidden = new ToolStripMenuItem { Name = "tsMenu_VPSaveAutoVisibleHidden" };
            this.tsMenu_VPSaveVisible = new ToolStripMenuItem { Name = "tsMenu_VPSaveVisible" };
            this.tsMenu_VPSaveHidden = new ToolStripMenuItem { Name = "tsMenu_VPSaveHidden" };
            this.tsMenu_VPSaveSelected = new ToolStripMenuItem { Name = "tsMenu_VPSaveSelected" };
            this.tsMenu_VPSaveSelections = new ToolStripMenuItem { Name = "tsMenu_VPSaveSelections" };
            this.tsMenu_VPSaveOverrideColors = new ToolStripMenuItem { Name = "tsMenu_VPSaveOverrideColors" };
            this.tsButton_VPEditImage = NewButton("tsButton_VPEditImage");
            this.tsButton_VPDelete = NewButton("tsButton_VPDelete");
            this.tsSeparator_VPSeparator2 = new ToolStripSeparator { Name = "tsSeparator_VPSeparator2" };
            this.tsSplitButton_VPZoomTo = new ToolStripSplitButton { Name = "tsSplitButton_VPZoomTo", DisplayStyle = ToolStripItemDisplayStyle.Image };
            this.tsMenu_VPSmartZoom = new ToolStripMenuItem { Name = "tsMenu_VPSmartZoom", Available = false };
            this.tsMenu_VPFullZoom = new ToolStripMenuItem { Name = "tsMenu_VPFullZoom" };
            this.tsMenu_VPQuickZoom = new ToolStripMenuItem { Name = "tsMenu_VPQuickZoom" };
            this.tsButton_VPViewpointInfo = NewButton("tsButton_VPViewpointInfo");
            this.tsButton_VPMakeDefault = NewButton("tsButton_VPMakeDefault");
            this.tsButton_VPLargeView = NewButton("tsButton_VPLargeView");
            this.panelCommentsBorder = new Panel { Name = "panelCommentsBorder", BorderStyle = BorderStyle.FixedSingle, Location = new Point(0, 108), Size = new Size(440, 46), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            this.ucIssueDetails = new UcIssueDetails { Name = "ucIssueDetails", Dock = DockStyle.Fill };
            this.ucSelectNotifiedUsers = new UcSelectNotifiedUsers { Name = "ucSelectNotifiedUsers", Dock = DockStyle.Bottom, Height = 40 };
            this.ucQuickComment = new UcQuickComment { Name = "ucQuickComment", Dock = DockStyle.Bottom, Height = 40 };
            this.panelBottomHalf = new Panel { Name = "panelBottomHalf", Dock = DockStyle.Bottom, Height = 106 };
            this.ucQuickIssueInfo = new UcQuickIssueInfo { Name = "ucQuickIssueInfo", Dock = DockStyle.Fill };
            this.ucEditComment = new UcEditComment { Name = "ucEditComment", Dock = DockStyle.Fill, Visible = false };
            this.logoPrivivex = new PictureBox { Name = "logoPrivivex", Dock = DockStyle.Bottom, Height = 20, SizeMode = PictureBoxSizeMode.Zoom, Image = (Image)GetLogoImage(), Cursor = Cursors.Hand, TabStop = false };

            ((System.ComponentModel.ISupportInitialize)this.dgvIssues).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbIssueTile).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.logoPrivivex).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.tsViewpointManagement.SuspendLayout();
            this.SuspendLayout();

            // items
            this.ctxIssueGridColumnSelect.Items.AddRange(new ToolStripItem[] { this.tsSeparator_ColumnContextBottom, this.tsMenuItem_ColumnContextReset, this.tsMenuItem_ColumnContextResize });
            this.tsSplitButton_Publish.DropDownItems.AddRange(new ToolStripItem[] { this.tsMenuItem_AutoSync, this.tsmi_DiscardAndReloadProject });
            this.tsDropDownButton_Filter.DropDownItems.AddRange(new ToolStripItem[] { this.tsMenuItemFilter, new ToolStripSeparator(), this.tsMenuItemFavoritesRed, this.tsMenuItemFavoritesYellow, this.tsMenuItemFavoritesGreen, new ToolStripSeparator(), this.tsMenuItemResetFilter });
            this.tsDropDownButton_View.DropDownItems.AddRange(new ToolStripItem[] { this.tsMenuItem_View_List, this.tsMenuItem_View_Tile_Small, this.tsMenuItem_View_Tile_Medium, this.tsMenuItem_View_Tile_Large });
            this.tsDropDownButton_Misc.DropDownItems.AddRange(new ToolStripItem[] { this.tsDropDownButton_Misc_Settings, this.tsDropDownButton_Misc_Help, this.tsDropDownButton_Misc_Info });
            this.tsMain.Items.AddRange(new ToolStripItem[]
            {
                this.tsButton_NewOfflineProject, this.tsSplitButton_Open, this.tsSplitButton_Connect, this.tsButton_Save, this.tsSplitButton_Publish,
                this.tsButton_AddIssue, this.tsButton_EditIssue, this.tsButton_DeleteIssue, this.tsButton_ImportIssues,
                this.tsTextBox_DisplayFilter, this.tsDropDownButton_Filter, this.tsDropDownButton_View,
                this.tsDropDownButton_Misc, this.tsButton_Small, this.tsButton_Large, this.tsButton_NewVersion
            });
            this.tsSplitButton_VPCaptureViewpoint.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.tsMenu_VPOpenImage, this.tsMenu_VPCaptureOrPasteImage, new ToolStripSeparator(), this.tsMenu_VPSaveCameraPropertiesOnly,
                this.tsMenu_VPSaveAutoVisibleHidden, this.tsMenu_VPSaveVisible, this.tsMenu_VPSaveHidden, this.tsMenu_VPSaveSelected,
                new ToolStripSeparator(), this.tsMenu_VPSaveSelections, this.tsMenu_VPSaveOverrideColors
            });
            this.tsSplitButton_VPZoomTo.DropDownItems.AddRange(new ToolStripItem[] { this.tsMenu_VPSmartZoom, this.tsMenu_VPFullZoom, this.tsMenu_VPQuickZoom });
            this.tsViewpointManagement.Items.AddRange(new ToolStripItem[]
            {
                this.tsButton_VPZoomMessage, this.tsButton_VPBoundingBox, this.tsSeparator_VPSeparator1,
                this.tsSplitButton_VPCaptureViewpoint, this.tsButton_VPEditImage, this.tsButton_VPDelete, this.tsSeparator_VPSeparator2,
                this.tsSplitButton_VPZoomTo, this.tsButton_VPViewpointInfo, this.tsButton_VPMakeDefault, this.tsButton_VPLargeView
            });

            // layout
            this.panelIssuesBorder.Controls.Add(this.dgvIssues);
            this.panelIssuesBorder.Controls.Add(this.lvIssueTiles);
            this.splitContainer1.Panel1.Controls.Add(this.lblProjectOnlineStatus);
            this.splitContainer1.Panel1.Controls.Add(this.lblProjectTitle);
            this.splitContainer1.Panel1.Controls.Add(this.lblFilterInfo);
            this.splitContainer1.Panel1.Controls.Add(this.tsFilterBar);
            this.splitContainer1.Panel1.Controls.Add(this.panelIssuesBorder);
            this.splitContainer1.Panel1.Controls.Add(this.pbIssueTile);
            this.panelMiddleSectionHeader.Controls.Add(this.tsViewpointManagement);
            this.panelCommentsBorder.Controls.Add(this.ucIssueDetails);
            this.panelBottomHalf.Controls.Add(this.ucQuickIssueInfo);
            this.panelBottomHalf.Controls.Add(this.ucEditComment);
            this.splitContainer1.Panel2.Controls.Add(this.panelCommentsBorder);
            this.splitContainer1.Panel2.Controls.Add(this.ucQuickComment);
            this.splitContainer1.Panel2.Controls.Add(this.ucSelectNotifiedUsers);
            this.splitContainer1.Panel2.Controls.Add(this.panelBottomHalf);
            this.splitContainer1.Panel2.Controls.Add(this.panelMiddleSectionHeader);
            this.splitContainer1.Panel2.Controls.Add(this.ucQuickEditIssues);
            this.splitContainer1.Panel2.Controls.Add(this.ucIssuesTitle);
            this.splitContainer1.Size = new Size(440, 645);
            this.splitContainer1.Panel1MinSize = 50;
            this.splitContainer1.Panel2MinSize = 200;
            this.splitContainer1.SplitterDistance = 300;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.logoPrivivex);
            this.Controls.Add(this.tsMain);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "DlgMain";
            this.Size = new Size(440, 690);

            // events: panel
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Load += new System.EventHandler(this.AttachFormClosing);
            this.Resize += new System.EventHandler(this.DlgMail_Resize);
            this.logoPrivivex.Click += new System.EventHandler(this.OpenBimcollabWebsite);
            this.splitContainer1.SplitterMoved += new SplitterEventHandler(this.OnSplitterMoved);
            this.splitContainer1.SplitterMoving += new SplitterCancelEventHandler(this.OnSplitterMoving);
            this.panelMiddleSectionHeader.Resize += new System.EventHandler(this.OnMiddleSectionHeaderResize);

            // events: main toolbar
            this.tsButton_NewOfflineProject.Click += new System.EventHandler(this.OnSaveAndClose);
            this.tsSplitButton_Open.ButtonClick += new System.EventHandler(this.OnMessageBoxTriggered);
            this.tsSplitButton_Open.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.OnRecentMenuItemClick);
            this.tsSplitButton_Connect.ButtonClick += new System.EventHandler(this.OnManualRefresh);
            this.tsSplitButton_Connect.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.OnFavoriteMenuItemClick);
            this.tsButton_Save.Click += new System.EventHandler(this.OnSaveClick);
            this.tsSplitButton_Publish.ButtonClick += new System.EventHandler(this.OnPublishClick);
            this.tsMenuItem_AutoSync.Click += new System.EventHandler(this.RunAlternateCommandClick);
            this.tsmi_DiscardAndReloadProject.Click += new System.EventHandler(this.OnDiscardClick);
            this.tsButton_AddIssue.Click += new System.EventHandler(this.OnAddIssueClick);
            this.tsButton_AddIssue.EnabledChanged += new System.EventHandler(this.UpdateAddIssueEnabled);
            this.tsButton_EditIssue.Click += new System.EventHandler(this.OnConnectButtonClicked);
            this.tsButton_EditIssue.EnabledChanged += new System.EventHandler(this.UpdateEditIssueEnabled);
            this.tsButton_DeleteIssue.Click += new System.EventHandler(this.HandleDeleteClick);
            this.tsButton_DeleteIssue.EnabledChanged += new System.EventHandler(this.UpdateDeleteIssueEnabled);
            this.tsButton_ImportIssues.Click += new System.EventHandler(this.OnClashCheckClick);
            this.tsTextBox_DisplayFilter.KeyDown += new KeyEventHandler(this.OnFilterTextKeyDown);
            this.tsDropDownButton_Filter.MouseDown += new MouseEventHandler(this.OnFilterMenuOpening);
            this.tsDropDownButton_Filter.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.OnFavoriteFilterClick);
            this.tsMenuItemFilter.Click += new System.EventHandler(this.OnControlLoad);
            this.tsMenuItemFavoritesRed.Click += new System.EventHandler(this.OnFavoriteRedClick);
            this.tsMenuItemFavoritesYellow.Click += new System.EventHandler(this.OnFavoriteYellowClick);
            this.tsMenuItemFavoritesGreen.Click += new System.EventHandler(this.OnFavoriteGreenClick);
            this.tsMenuItemResetFilter.Click += new System.EventHandler(this.OnViewStateChanged);
            this.tsDropDownButton_View.MouseDown += new MouseEventHandler(this.UpdateViewMenuChecks);
            this.tsMenuItem_View_List.Click += new System.EventHandler(this.OnRefreshLayoutClick);
            this.tsMenuItem_View_Tile_Small.Click += new System.EventHandler(this.OnTileSmallClick);
            this.tsMenuItem_View_Tile_Medium.Click += new System.EventHandler(this.OnTileMediumClick);
            this.tsMenuItem_View_Tile_Large.Click += new System.EventHandler(this.OnTileLargeClick);
            this.tsDropDownButton_Misc_Settings.Click += new System.EventHandler(this.OnDlgMainLoad);
            this.tsDropDownButton_Misc_Info.Click += new System.EventHandler(this.OnRefreshClicked);
            this.tsDropDownButton_Misc_Help.Click += new System.EventHandler(this.OnHelpLinkClicked);
            this.tsButton_NewVersion.Click += new System.EventHandler(this.OnNewVersionClick);

            // events: issue grid
            this.dgvIssues.CellValueNeeded += new DataGridViewCellValueEventHandler(this.FillIssueCell);
            this.dgvIssues.CellClick += new DataGridViewCellEventHandler(this.HandleCellClick);
            this.dgvIssues.CellClick += new DataGridViewCellEventHandler(this.OnIssueGridCellClick);
            this.dgvIssues.CellDoubleClick += new DataGridViewCellEventHandler(this.OnIssueCellDoubleClick);
            this.dgvIssues.CellMouseClick += new DataGridViewCellMouseEventHandler(this.HandleIssueCellMouseClick);
            this.dgvIssues.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.HandleColumnHeaderClick);
            this.dgvIssues.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(this.OnColumnChanged);
            this.dgvIssues.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.OnColumnChanged);
            this.dgvIssues.CurrentCellDirtyStateChanged += new System.EventHandler(this.CommitGridEdits);
            this.dgvIssues.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.OnIssueGridBindingComplete);
            this.dgvIssues.DataError += new DataGridViewDataErrorEventHandler(this.OnIssueGridDataError);
            this.dgvIssues.SortCompare += new DataGridViewSortCompareEventHandler(this.OnIssueSortCompare);
            this.dgvIssues.SelectionChanged += new System.EventHandler(this.OnIssueSelectionChanged);
            this.dgvIssues.KeyDown += new KeyEventHandler(this.OnIssueKeyDown);
            this.dgvIssues.KeyDown += new KeyEventHandler(this.OnDeleteKeyDown);
            this.dgvIssues.MouseDown += new MouseEventHandler(this.HandleIssuesMouseDown);
            this.dgvIssues.MouseEnter += new System.EventHandler(this.DataGridView1_MouseEnter);
            this.ctxIssueGridColumnSelect.Opening += new System.ComponentModel.CancelEventHandler(this.OnColumnMenuOpening);
            this.ctxIssueGridColumnSelect.Closing += new ToolStripDropDownClosingEventHandler(this.OnColumnMenuClosing);
            this.ctxIssueGridColumnSelect.ItemClicked += new ToolStripItemClickedEventHandler(this.OnColumnMenuItemClicked);

            // events: issue tiles
            this.lvIssueTiles.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.OnRetrieveVirtualItem);
            this.lvIssueTiles.CacheVirtualItems += new CacheVirtualItemsEventHandler(this.OnCacheVirtualItems);
            this.lvIssueTiles.DrawItem += new DrawListViewItemEventHandler(this.OnDrawIssueTile);
            this.lvIssueTiles.VirtualItemsSelectionRangeChanged += new ListViewVirtualItemsSelectionRangeChangedEventHandler(this.OnVirtualSelectionChanged);
            this.lvIssueTiles.SelectedIndexChanged += new System.EventHandler(this.RefreshIssueViews);
            this.lvIssueTiles.KeyDown += new KeyEventHandler(this.OnIssueKeyDown);
            this.lvIssueTiles.KeyDown += new KeyEventHandler(this.HandleTilesKeyDown);
            this.lvIssueTiles.MouseDown += new MouseEventHandler(this.HandleTileMouseDown);
            this.lvIssueTiles.MouseUp += new MouseEventHandler(this.HandleTileMouseUp);
            this.lvIssueTiles.MouseDoubleClick += new MouseEventHandler(this.OnIssueMouseDown);
            this.lvIssueTiles.MouseEnter += new System.EventHandler(this.invIssueTiles_MouseEnter);
            this.lvIssueTiles.Resize += new System.EventHandler(this.OnTileListResize);

            // events: viewpoint toolbar
            foreach (ToolStripItem item in this.tsViewpointManagement.Items)
                item.VisibleChanged += new System.EventHandler(this.UpdateViewpointToolbarButtons);
            this.tsButton_VPZoomMessage.Click += new System.EventHandler(this.ShowZoomMessages);
            this.tsButton_VPBoundingBox.Click += new System.EventHandler(this.OnSectionBoxClick);
            this.tsSplitButton_VPCaptureViewpoint.Click += new System.EventHandler(this.OnViewpointCaptureClicked);
            this.tsSplitButton_VPCaptureViewpoint.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.OnViewpointSplitButtonClicked);
            this.tsSplitButton_VPCaptureViewpoint.DropDownOpened += new System.EventHandler(this.OnViewpointMenuDropDownOpened);
            this.tsSplitButton_VPCaptureViewpoint.DropDown.Closing += new ToolStripDropDownClosingEventHandler(this.OnViewpointMenuClosing);
            this.tsButton_VPEditImage.Click += new System.EventHandler(this.OnSaveImageClicked);
            this.tsButton_VPDelete.Click += new System.EventHandler(this.OnIssueListRefreshRequested);
            this.tsSplitButton_VPZoomTo.Click += new System.EventHandler(this.OnZoomToIssueClicked);
            this.tsSplitButton_VPZoomTo.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.OnViewpointSplitButtonClicked);
            this.tsButton_VPViewpointInfo.Click += new System.EventHandler(this.OnIssueIndexChanged);
            this.tsButton_VPMakeDefault.Click += new System.EventHandler(this.OnIssueCommandClicked);
            this.tsButton_VPLargeView.Click += new System.EventHandler(this.OnIssueSelectionChanged2);

            // events: detail panes
            this.ucIssueDetails.MouseEnter += new System.EventHandler(this.UcIssueDetails1_MouseEnter);
            this.ucIssueDetails.CommentsSelectionChanged += new System.EventHandler(this.OnIssueSelectionChanged3);
            this.ucIssueDetails.CommentDoubleClick += new System.EventHandler(this.HandleIssueSelectionChanged);
            this.ucIssueDetails.CommentsKeyDown += new KeyEventHandler(this.HandleKeyDownOpenIssue);
            WireCommentsKeyUp(this.ucIssueDetails, new KeyEventHandler(this.OnDeleteKeyPressed));
            this.ucQuickEditIssues.ChangeIssueStatus += new ChangeIssueStatusEventHandler(this.HandleChangeIssueStatus);
            this.ucQuickEditIssues.ChangeIssueOwner += new ChangeIssueOwnerEventHandler(this.HandleChangeIssueOwner);
            this.ucQuickComment.AddQuickComment += new AddQuickCommentEventHandler(this.QuickEditIssue_CommentSubmit);
            this.ucQuickComment.CameraDropDownClick += new System.EventHandler(this.ShowCaptureContextMenu);
            this.ucSelectNotifiedUsers.NotifiableUsersSelectionChanged += new System.EventHandler(this.ApplyNotifiedUserChanges);
            WireControlDoubleClick(this.ucQuickIssueInfo, new System.EventHandler(this.OnZoomToIssueClicked));
            this.ucQuickIssueInfo.ShowLargeSnapshotClick += new System.EventHandler(this.OnLoadIssueAttachment);
            this.ucQuickIssueInfo.ShowViewpointInfoClick += new System.EventHandler(this.OnDownloadIssueRequested);
            this.ucEditComment.ShowLargeSnapshotClick += new EditCommentShowLargeSnapshotEventHandler(this.OnShowLargeSnapshot);
            this.ucEditComment.ShowViewpointInfoClick += new System.EventHandler(this.OnDownloadCurrentIssue);
            this.ucEditComment.TakeSnapshotClick += new EditCommentTakeSnapshotEventHandler(this.OnTakeSnapshot);
            this.ucEditComment.SaveCommentTextChanges += new System.EventHandler(this.OnEditCommentRequested);
            this.ucEditComment.AbortCommentTextEdit += new System.EventHandler(this.HandleRefreshClick);

            this.tsViewpointManagement.ResumeLayout(false);
            this.tsViewpointManagement.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dgvIssues).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbIssueTile).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.logoPrivivex).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static ToolStripButton NewButton(string name)
        {
            return new ToolStripButton { Name = name, DisplayStyle = ToolStripItemDisplayStyle.Image, ImageTransparentColor = Color.Magenta };
        }

        // Grid columns are named as the data table columns they show; the program sorts them itself.
        private static DataGridViewColumn NewColumn(DataGridViewColumn column, string name, int width, bool visible)
        {
            column.Name = name;
            column.Width = width;
            column.Visible = visible;
            column.SortMode = DataGridViewColumnSortMode.Programmatic;
            if (column is DataGridViewImageColumn)
                column.DefaultCellStyle.NullValue = null;
            return column;
        }

        #endregion

        private ToolTip ToolTip1;
        private ImageList ilToolStripImages;
        private SaveFileDialog saveFileDialog;
        private ContextMenuStrip ctxIssueGridColumnSelect;
        private ContextMenuStrip ctxMenu_VPCaptureViewpoint_QCClone;
        private ToolStripSeparator tsSeparator_ColumnContextBottom;
        private ToolStripMenuItem tsMenuItem_ColumnContextReset;
        private ToolStripMenuItem tsMenuItem_ColumnContextResize;
        private ToolStripMenuItem tsMenu_IssueModifiedOn;
        private ToolStripMenuItem tsMenu_IssueAssignedTo;
        private ToolStripMenuItem tsMenu_IssueStatus;
        private ToolStripMenuItem tsMenu_IssueAuthor;
        private ToolStripMenuItem tsMenu_IssueFavorites;
        private ToolStripMenuItem tsMenu_IssueArea;
        private ToolStripMenuItem tsMenu_IssueType;
        private ToolStripMenuItem tsMenu_IssueLabels;
        private ToolStripMenuItem tsMenu_IssueMilestone;
        private ToolStripMenuItem tsMenu_IssueDeadline;
        private ToolStripMenuItem tsMenu_IssuePriority;
        private ToolStripMenuItem tsMenu_IssueVisibleFor;
        private ToolStripMenuItem tsMenu_IssueApproval;
        private ToolStripMenuItem tsMenu_IssueCustomSelect1;
        private ToolStripMenuItem tsMenu_IssueCustomSelect2;
        private ToolStrip tsMain;
        private ToolStripButton tsButton_NewOfflineProject;
        private ToolStripSplitButton tsSplitButton_Open;
        private ToolStripSplitButton tsSplitButton_Connect;
        private ToolStripButton tsButton_Save;
        private ToolStripSplitButton tsSplitButton_Publish;
        private ToolStripMenuItem tsMenuItem_AutoSync;
        private ToolStripMenuItem tsmi_DiscardAndReloadProject;
        private ToolStripButton tsButton_ShowIDSPalette;
        private ToolStripButton tsButton_AddIssue;
        private ToolStripButton tsButton_EditIssue;
        private ToolStripButton tsButton_DeleteIssue;
        private ToolStripButton tsButton_ImportIssues;
        private ToolStripTextBox tsTextBox_DisplayFilter;
        private ToolStripDropDownButton tsDropDownButton_Filter;
        private ToolStripMenuItem tsMenuItemFilter;
        private ToolStripMenuItem tsMenuItemResetFilter;
        private ToolStripDropDownButton tsDropDownButton_View;
        private ToolStripMenuItem tsMenuItem_View_List;
        private ToolStripMenuItem tsMenuItem_View_Tile_Small;
        private ToolStripMenuItem tsMenuItem_View_Tile_Medium;
        private ToolStripMenuItem tsMenuItem_View_Tile_Large;
        private ToolStripDropDownButton tsDropDownButton_Misc;
        private ToolStripMenuItem tsDropDownButton_Misc_Settings;
        private ToolStripMenuItem tsDropDownButton_Misc_Info;
        private ToolStripMenuItem tsDropDownButton_Misc_Help;
        private ToolStripButton tsButton_Small;
        private ToolStripButton tsButton_Large;
        private ToolStripButton tsButton_NewVersion;
        private ToolStrip tsFilterBar;
        private Label lblProjectOnlineStatus;
        private Label lblProjectTitle;
        private Label lblFilterInfo;
        private Label lblProgress;
        private ProgressBar pbVisibleComponents;
        private SplitContainer splitContainer1;
        private Panel panelIssuesBorder;
        private PictureBox pbIssueTile;
        private UcIssuesTitle ucIssuesTitle;
        private UcQuickEditIssues ucQuickEditIssues;
        private Panel panelMiddleSectionHeader;
        private ToolStrip tsViewpointManagement;
        private ToolStripButton tsButton_VPZoomMessage;
        private ToolStripButton tsButton_VPBoundingBox;
        private ToolStripSeparator tsSeparator_VPSeparator1;
        private ToolStripSplitButton tsSplitButton_VPCaptureViewpoint;
        private ToolStripMenuItem tsMenu_VPOpenImage;
        private ToolStripMenuItem tsMenu_VPCaptureOrPasteImage;
        private ToolStripMenuItem tsMenu_VPSaveCameraPropertiesOnly;
        private ToolStripMenuItem tsMenu_VPSaveAutoVisibleHidden;
        private ToolStripMenuItem tsMenu_VPSaveVisible;
        private ToolStripMenuItem tsMenu_VPSaveHidden;
        private ToolStripMenuItem tsMenu_VPSaveSelected;
        private ToolStripMenuItem tsMenu_VPSaveSelections;
        private ToolStripMenuItem tsMenu_VPSaveOverrideColors;
        private ToolStripButton tsButton_VPEditImage;
        private ToolStripButton tsButton_VPDelete;
        private ToolStripSeparator tsSeparator_VPSeparator2;
        private ToolStripSplitButton tsSplitButton_VPZoomTo;
        private ToolStripMenuItem tsMenu_VPSmartZoom;
        private ToolStripMenuItem tsMenu_VPFullZoom;
        private ToolStripMenuItem tsMenu_VPQuickZoom;
        private ToolStripButton tsButton_VPViewpointInfo;
        private ToolStripButton tsButton_VPMakeDefault;
        private ToolStripButton tsButton_VPLargeView;
        private Panel panelCommentsBorder;
        private UcIssueDetails ucIssueDetails;
        private UcSelectNotifiedUsers ucSelectNotifiedUsers;
        private UcQuickComment ucQuickComment;
        private Panel panelBottomHalf;
        private UcQuickIssueInfo ucQuickIssueInfo;
        private UcEditComment ucEditComment;
        private PictureBox logoPrivivex;
    }
}
