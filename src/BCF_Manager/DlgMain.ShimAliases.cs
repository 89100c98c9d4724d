using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
    // Members of DlgMain (pieces 21-48 and the nested helpers) that the recovered pieces call but
    // that were not in the tree. Most are the obfuscator's one-line shims.
    public partial class DlgMain
    {
        // State
        private bool bIssueColumnSelectEscapeKeyPressed, bIssueGridColumnStructureChanged, bKeepIssueGridColumnSelectVisible, bResetIssueGridColumnsVisibility, bResizeIssueGridColumns;
        private bool _listCellClicked, _tilesClicked, _lastItemVisible, _arrowsPressed, editIssueEnabled, deleteIssueEnabled;
        private ListViewItem _lastItem, currentTile, lvi;
        private DataGridViewColumn newColumn, oldColumn, previousSortedColumn;
        private ListSortDirection direction;
        private int iTileWidth, iTileHeight;
        private static Pen BlackPen;
        private static ListViewItem emptyItem;
        private static Color col;
        private static List<string> IFCelemsZoomedTo;
        private static readonly SolidBrush WhiteBrush = new SolidBrush(Color.White), ColorBrush = new SolidBrush(Color.Black);
        private IdsPalette.IdsPaletteForm dlgIDSPalette;
        private const uint WM_MOUSEFIRST = 0x0200, WM_MOUSELAST = 0x020E;
        internal event IssueEnabledChangedHandler AddIssueEnabledChanged;
        internal event DeleteIssueEnabledHandler DeleteIssueEnabledChanged;
        internal EditIssueEnabledChangedHandler EditIssueEnabledChanged;
        internal event SplitterMovedHandler SplitterMoved;
        internal event IssuePanelClickedHandler IssuePanelClicked;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool PeekMessage(out NativeMessage msg, IntPtr hWnd, uint messageFilterMin, uint messageFilterMax, uint flags);

        // Auto-sync is flushed and its pull suspended while a long job runs, then resumed.
        private void BeginStartup(bool clearIssueViews) => FlushAutoSync(clearIssueViews);
        private void BeginRefresh(bool clearIssueViews) => BeginStartup(clearIssueViews);
        private void SetSyncEnabled(bool clearIssueViews) => BeginStartup(clearIssueViews);
        private void EndStartup() => ResumeAutoSyncPull();
        private void EndRefresh() => EndStartup();
        private void RestoreSyncState() => EndStartup();
        private bool ShouldSyncIssues() => CanAutoSync();
        internal bool IsIssueListReady() => CanAutoSync();
        internal void SyncIssues(IList<IssueModel.Issue> issues, IList<uint> issueIndices, bool option) => AutoSyncIssues(issues, issueIndices, option);
        private void ConnectWebService() => InitializeWebServices();
        internal void RefreshIssueSection(IssueSection section, bool force) => SetActiveSection(section, force);
        private object getFilters() => CreateDefaultSet();
        private void ReloadIssues() => ReloadIssueList(false);
        internal static object AddIssueComment(object issue) => ((IssueModel.Issue)issue).CreateComment();

        // Selection
        private List<uint> GetSelectedListIssueIndices() => GetSelectedGridIssues();
        private List<uint> GetSelectedRowIssueIndices() => GetSelectedGridIssues();
        private List<uint> GetSelectedGridIndices() => GetSelectedGridIssues();
        private List<uint> GetSelectedIssueIndexesFromDataGridView() => GetSelectedGridIssues();
        private List<IssueModel.Issue> GetSelectedIssueList(bool includeAll) => GetSelectedBCFIssues(includeAll);
        private List<IssueModel.Issue> GetIssuesFromLastSelection(bool includeAll) => GetSelectedBCFIssues(includeAll);
        private uint GetIssueIndexForRow(int rowIndex) => _dictItemIndexToIssueIndex[rowIndex];
        private void SelectTile(int index) => SelectTiles(new List<int> { index });
        private Size sizeTileActions() => IconResources.IconHelper.LoadBitmap((string)GetRowValue(21550))?.Size ?? Size.Empty;
        private void StoreSelection(List<IssueModel.Issue> issues, List<uint> issueIndices) => AutoSyncIssueSet(issues, issueIndices);
        internal bool ShouldShowFavoritesOnly() => AppConfiguration.iFilterFavoriteIdx >= 0;
        internal void FilterFavoriteIssues(IList<IssueModel.Issue> issues, IList<uint> issueIndices, bool option) => RefreshFilteredIssues(issues, issueIndices, option);
        internal bool IsIssueFilterActive() => _dictIssueIndexToItemIndex.Count < AppConfiguration.mDataModel.GetData().GetIssueCount();
        internal bool CanEditIssues() => IsIssueFilterActive();
        internal void RefreshFilteredIssues(IList<IssueModel.Issue> issues, IList<uint> issueIndices, bool option) { LoadFilteredIssues(); RefreshIssueView3(); RefreshIssueView(true); }
        private void MarkIssuesModified(IList<IssueModel.Issue> issues) => SaveIssues(issues);
        internal void UpdateIssueList(IList<IssueModel.Issue> issues, IList<uint> issueIndices, bool option) => RefreshFilteredIssues(issues, issueIndices, option);
        internal bool IsIssueViewReady() => IsIssueListReady();
        private void UpdateStatusInfo() => UpdateFilterInfo();
        private void UpdateFilterControls(bool enabled) => UpdateFilterInfo();
        private void UpdateIssueStatus(object text, int value, int maximum) => LogInfo(text);
        private void SelectComponents(List<string> ifcGuids) { IFCelemsZoomedTo = ifcGuids; }
        private string TruncateTextToWidth(string text, Font font, int width) => EllipsizeTitle(text, font, width);
        private object GetTileText(object row) => GetTileTitle((DataRow)row);
        private void PassCommandCallerInfo(Execution.IRunnable command) => command.Run();

        // Analytics names
        internal static object GetLoadEventName() => AnalyticsEvents.Load;
        internal static object GetColumnsChangedEventName() => AnalyticsEvents.CustomHeaderColumnUsed;
        internal static object GetCommentAddedAction() => AnalyticsEvents.AddComment;
        internal static object GetDeleteCommentAction() => AnalyticsEvents.RemoveComment;
        internal static object GetAnalyticsAction() => GetRemoveIssueEvent();
        internal static object GetDeleteAction() => GetRemoveIssueEvent();
        internal static object GetDeleteEventName() => GetRemoveIssueEvent();
        internal static object GetFavoriteClearAction() => AnalyticsEvents.FilterFavoriteDisabled;
        internal static object GetFavoriteSetAction() => AnalyticsEvents.FilterFavoriteEnabled;
        internal static object GetFilterSelection() => AnalyticsEvents.ResetFilter;
        internal static object GetFullZoomEventName() => GetFullZoomEvent();
        internal static object GetQuickZoomEventName() => GetQuickZoomEvent();
        internal static object GetHelpAnalyticsCategory() => AnalyticsCategories.Help;
        internal static object GetHelpEventName() => GetHelpEvent();
        internal static object GetClashAnalyticsCategory() => GetNavisWorksCategory();
        internal static object GetClashCheckEventName() => GetImportIssuesEvent();
        internal static object GetRobotAnalyticsCategory() => GetNightshiftCategory();
        internal static object GetRobotCategory() => GetNightshiftCategory();
        internal static object GetManualRefreshEventLabel() => GetConnectEvent();
        internal static object GetConnectAction() => GetConnectEvent();
        internal static object GetOwnerChangedAction() => GetQuickAssignEvent();
        internal static object GetClearFlagEventLabel() => AnalyticsEvents.PutOnHold;
        internal static object GetUnpublishEventName() => GetClearFlagEventLabel();
        internal static object GetSetFlagEventLabel() => AnalyticsEvents.AllowToPublish;
        internal static object GetPublishEventName() => GetSetFlagEventLabel();
        internal static object GetRefreshEventLabel() => GetPublishNowEvent();
        internal static object GetRefreshAction() => GetReloadIssueEvent();
        internal static object GetRefreshListAction() => GetReloadIssueEvent();
        internal static object GetApplyChangesAction() => GetViewInBimcollabEvent();
        internal static object GetSaveAndCloseEventLabel() => GetNewOfflineProjectEvent();
        internal static object GetViewCategory() => AnalyticsCategories.IssueView;
        internal static object GetRefreshLayoutAction() => AnalyticsEvents.ListView;
        internal static object GetTileSmallAction() => AnalyticsEvents.SmallTile;
        internal static object GetTileMediumAction() => AnalyticsEvents.MediumTile;
        internal static object GetTileLargeAction() => AnalyticsEvents.LargeTile;

        // Issue, comment, viewpoint and buffer shims
        internal static object GetStoredPayload(object issue) => ((IssueModel.Issue)issue).GetSnapshot();
        internal static bool HasStoredPayload(object issue) => ((IssueModel.Issue)issue).HasSnapshot();
        internal static uint GetCommentCount(object issue, bool all) => ((IssueModel.Issue)issue).GetCommentCount();
        internal static bool HasPrimaryBuffer(object buffer) => ((Media2.ByteBuffer)buffer).HasData();
        internal static uint GetPrimaryBufferLength(object buffer) => ((Media2.ByteBuffer)buffer).GetSize();
        internal static void ReadPrimaryBuffer(object buffer, byte[] bytes, uint size) => ((Media2.ByteBuffer)buffer).GetBytes(bytes, size);
        internal static bool HasSecondaryBuffer(object buffer) => ((Media2.ByteBuffer)buffer).hasThumbnail();
        internal static bool HasImageData(object buffer) => HasPrimaryBuffer(buffer);
        internal static uint GetImageDataSize(object buffer) => GetPrimaryBufferLength(buffer);
        internal static void ReadImageData(object buffer, byte[] bytes, uint size) => ReadPrimaryBuffer(buffer, bytes, size);
        internal static bool HasSnapshot(object viewpoint) => ((AttachmentLibrary.Viewpoint2)viewpoint).HasSnapshot();
        internal static void SetSnapshot(object buffer, byte[] bytes, uint size) => ((Media2.ByteBuffer)buffer).SetData(bytes, size);
        internal static object GetCommentViewpoint(object comment) => ((CommentModel.Comment2)comment).Viewpoint;
        internal static void RemoveComment(object issue, uint index) => ((IssueModel.Issue)issue).Comments.RemoveAt((int)index);
        internal static bool CanDeleteComment(object issue, uint index) => IssueOperationCatalog.IsCommentOperationAllowed(((IssueModel.Issue)issue).GetComment(index), IssueOperationCatalog.IssueOperation.operationCommentActionEdit);
        internal static object GetIssueTitle(object issue) => ((IssueModel.Issue)issue).YBt6aGKwa8();
        internal static uint GetIssueStatus(object issue) => ((IssueModel.Issue)issue).GetStatus();
        internal static bool IssueHasDistributionUsers(object issue) => ((IssueModel.Issue)issue).BAZ6fwytt1();
        internal static bool HasAssignee(object issue) => IssueHasDistributionUsers(issue);
        internal static uint GetIssueNr(object issue) => ((IssueModel.Issue)issue).U9n6Oa9XhJ();
        internal static uint GetAssigneeId(object issue) => GetIssueNr(issue);
        internal static uint GetIssueUserCount(object issue) => ((IssueModel.Issue)issue).GetIssueUserCount();
        internal static uint GetAreaId(object issue) => ((IssueModel.Issue)issue).uXPAVWFj4E();
        internal static uint GetMilestoneId(object issue) => ((IssueModel.Issue)issue).LZXAN4QcDs();
        internal static uint GetIssueTypeId(object issue) => ((IssueModel.Issue)issue).cq4APcxvki();
        internal static uint GetVisibilityId(object issue) => ((IssueModel.Issue)issue).Br5Av1JYpN();
        internal static uint GetCustomFieldValueId(object issue, Enum id) => ((IssueModel.Issue)issue).GetCustomSelectValue(id);
        internal static object GetPublishMessage(object issue) => ((IssueModel.Issue)issue).GetMessage();
        internal static PublishMessages.MessageCode ToMessageCode(object message) => (PublishMessages.MessageCode)((CoreLibrary.Message)message).GetCode();
        internal static bool IsIssuePublished(object issue) => CanPublishIssue(issue);
        internal static bool IsPublishFlagSet(object issue) => ((IssueModel.Issue)issue).IsPendingPublish();
        internal static bool HasIssueStatus(object issue) => IsIssueMarkedForPublish((IssueModel.Issue)issue);
        internal bool HasIssueKey(object issue) => CanPublishIssue((IssueModel.Issue)issue);
        internal static object GetIssueKey(object issue) => GetIssueGuid(issue);
        internal static bool HasIssueBadge(object issue) => ((IssueModel.Issue)issue).GetMarkState() != 0;
        internal static object GetIssueBadge(object issue, bool large) => GetFavoriteImage(issue, large);
        internal static bool IsFavorite(object issue, uint set) => (((IssueModel.Issue)issue).GetMarkState() & (1u << (int)set)) != 0;
        internal static bool IsIssueDeleted(object issue) => ((IssueModel.Issue)issue).IsDeleted;
        internal static bool IsIssueMissing(object issue) => issue == null || IsIssueDeleted(issue);
        internal static bool IsIssueValid(object issue) => issue != null && !IsIssueDeleted(issue);
        internal static bool IsIssueReadOnly(object issue) => IsIssueDeleted(issue);
        internal static void ValidateIssueLink(object issue) { if (((IssueModel.Issue)issue).GetProject()?.Online != true) throw new InvalidOperationException(); }
        internal static bool ContainsStatusFilter(object issue, IssueOperationCatalog.IssueOperation op, uint status) => ((IssueModel.Issue)issue).CanPerformAction(op, status);
        internal static object GetAllowedOperations(object model) => model;
        internal static bool HasOperation(object model, IssueOperationCatalog.IssueOperation op) => ((BcfModel.DataModel)model).IsOperationAllowed(op);
        internal static bool ContainsOperation(object model, IssueOperationCatalog.IssueOperation op) => HasOperation(model, op);
        internal static uint GetViewpointCount(object issue) => ((IssueModel.Issue)issue).GetViewTotal();
        internal static uint GetComponentCount(object issue) => ((IssueModel.Issue)issue).GetFirstItem()?.GetComponentCount() ?? 0;
        internal static uint GetComponentIndex(object issue, uint i) => i;
        internal static object GetIssueLabel(object issue) => GetIssueTitle(issue);
        internal static object GetModelIssueLabel(object model, object guid) => ((BcfModel.DataModel)model).GetIssue(((BcfModel.DataModel)model).IndexOfGuid((string)guid))?.Title;
        internal static uint GetModelViewpointCount(object model, object guid) => ((BcfModel.DataModel)model).GetIssue(((BcfModel.DataModel)model).IndexOfGuid((string)guid))?.GetViewTotal() ?? 0;
        private object GetComponentGuid(object model, uint index) => GetIssueAt(_issueDataIssueIndex).GetFirstItem().Components[(int)index].IfcGuid;
        internal static object GetModelEntry(object model, uint index) => ((BcfModel.DataModel)model).GetUser(index)?.ePyP4c7LkB();
        internal static object GetModelValue(object model, uint index) => ((BcfModel.DataModel)model).GetPriorityName(index);
        internal static object GetUserById(object model, uint index) => ((BcfModel.DataModel)model).GetUser(index);
        internal static object GetUserName(object user) => ((MarkupModels.UserRecord)user).ePyP4c7LkB();
        internal static object GetAreaName(object model, uint index) => ((BcfModel.DataModel)model).GetAreaName(index);
        internal static object GetMilestoneName(object model, uint index) => ((BcfModel.DataModel)model).GetMilestoneName(index);
        internal static object GetIssueTypeName(object model, uint index) => ((BcfModel.DataModel)model).GetTypeName(index);
        internal static object GetVisibilityName(object model, uint index) => ((BcfModel.DataModel)model).GetVisibilityName(index);
        internal static object GetCustomField(object model, Enum id) => ((BcfModel.DataModel)model).GetCustomField(id);
        internal static object GetEntryName(object entry) => ((Markup.MarkupElement)entry).Label;
        internal static object GetEntryValue(object project) => GetProjectGuid(project);
        internal static string GetProjectGuid(object project) => ((BcfModel.DataModel)project).Guid;
        internal static object ToDisplayText(object text) => text ?? string.Empty;
        internal static object GetItemIssue(object item) => GetListItemIssue(item);
        internal static uint GetItemIndex(object item) => GetListItemIndex(item);
        // An issue's web address, formed as the publish-conflict dialog forms it.
        internal static object GetIssueWebAddress(object issue) => ((IssueModel.Issue)issue).VMJslZ98CD() + BcfPublishing.STRINGS.issue_url + (string)GetLanguageUrlCode();
        private void OnNewVersionClick(object sender, EventArgs e) => DisposeResource2(this);
        private void AttachFormClosing(object sender, EventArgs e) { if (ParentForm != null) ParentForm.FormClosing += OnFormClosing2; }
        internal static object GetLanguagePath() => AppConfiguration.sLanguage;
        internal static System.Drawing.Imaging.ImageFormat GetSnapshotImageFormat() => System.Drawing.Imaging.ImageFormat.Png;
        internal static object GetPlaceholderImage() => GetEmptyIssueTileImage();
        internal static Color GetDeletedIssueColor() => Color.Gray;
        internal static Color GetDeletedTileColor() => GetDeletedIssueColor();
        internal static object CreateBitmap(object image, Size size) => new Bitmap((Image)image, size);
        internal static object ResizeImage(object image, int width, int height) => new Bitmap((Image)image, width, height);
        internal static object CreateApprovalTask(CommandFactory factory, DlgMain dlg, ApprovalCommand command, ViewEvents.RightClickEventData eventData) => factory.CreateCommentSelectionCommand(dlg, command, eventData);
        internal static object CreateCommand(CommandFactory factory, DlgMain dlg) => factory.CreatePendingCommand(dlg);
        internal static void RunTask(object task) => ((Execution.IRunnable)task).Run();

        // Control shims
        internal static object GetTableRows(object table) => ((DataTable)table).Rows;
        internal static object GetColumnEnumerator(object columns) => ((DataGridViewColumnCollection)columns).GetEnumerator();
        internal static object GetRowEnumerator(object rows) => ((IEnumerable)rows).GetEnumerator();
        internal static object GetRowDataBoundItem(object row) => ((DataGridViewRow)row).DataBoundItem;
        internal static object GetDataRow(object view) => ((DataRowView)view).Row;
        internal static void SetBackColor(object style, Color color) => ((DataGridViewCellStyle)style).BackColor = color;
        internal static void SetColumnSortMode(object column, DataGridViewColumnSortMode mode) => ((DataGridViewColumn)column).SortMode = mode;
        internal static object GetDefaultCellStyle(object grid) => ((DataGridView)grid).DefaultCellStyle;
        internal static void SetSelectionBackColor(object style, Color color) => ((DataGridViewCellStyle)style).SelectionBackColor = color;
        internal static void SetSelectionForeColor(object style, Color color) => ((DataGridViewCellStyle)style).SelectionForeColor = color;
        internal static object GetColumnName(object column) => ((DataGridViewColumn)column).Name;
        internal static bool TextEquals(object a, object b) => string.Equals((string)a, (string)b);
        internal static int CompareText(string a, string b) => string.Compare(a, b);
        internal static object GetFirstCellValue(DataGridViewSortCompareEventArgs e) => e.CellValue1 ?? string.Empty;
        internal static object GetSecondCellValue(DataGridViewSortCompareEventArgs e) => e.CellValue2 ?? string.Empty;
        internal static void SetSortHandled(DataGridViewSortCompareEventArgs e, bool handled) => e.Handled = handled;
        internal static bool IsSuspended(object counter) => ((SuspendCounter)counter).IsSuspended;
        internal static bool IsDBNullValue(object value) => value == null || value is DBNull;
        internal static uint ToUInt32Value(object value) => Convert.ToUInt32(value);
        internal static Keys GetKeyCode(object e) => e is KeyEventArgs k ? k.KeyCode : ((PreviewKeyDownEventArgs)e).KeyCode;
        internal static bool HasModifier(Keys keys, Keys modifier) => (keys & modifier) == modifier;
        internal static object GetClickedItem(ToolStripItemClickedEventArgs e) => e.ClickedItem;
        internal static object GetItemTag(object item) => ((ToolStripItem)item).Tag;
        internal static void SetCancelRequested(CancelEventArgs e, bool cancel) => e.Cancel = cancel;
        internal static bool IsCancelRequested(CancelEventArgs e) => e.Cancel;
        internal static void AddPreviewKeyDownHandler(object control, PreviewKeyDownEventHandler handler) => ((ContextMenuStrip)control).PreviewKeyDown += handler;
        internal static void RemovePreviewKeyDownHandler(object control, PreviewKeyDownEventHandler handler) => ((ContextMenuStrip)control).PreviewKeyDown -= handler;
        internal static void SetTimerInterval(object timer, int interval) => ((Timer)timer).Interval = interval;
        internal static void AddTimerTick(object timer, EventHandler handler) => ((Timer)timer).Tick += handler;
        internal static void StartTimer(object timer) => ((Timer)timer).Start();
        internal static void SetMenuItemChecked(object item, bool value) => ((ToolStripMenuItem)item).Checked = value;
        internal static void SetMenuItemEnabled(object item, bool value) => ((ToolStripItem)item).Enabled = value;
        internal static void AddToolStripItem(object items, object item) => ((ToolStripItemCollection)items).Add((ToolStripItem)item);
        internal static void AddClickHandler(object item, EventHandler handler) => ((ToolStripItem)item).Click += handler;
        internal static void SetItemImageScaling(object item, ToolStripItemImageScaling scaling) => ((ToolStripItem)item).ImageScaling = scaling;
        internal static void SetContextMenuOption(object menu, bool value) => ((ContextMenuStrip)menu).ShowImageMargin = value;
        internal static void CopyDropDownItems(object menu, object button) => InitializeCloneMenu(menu, button);
        internal static void SetListViewItemState(object listView, int index, int state, int mask) { var l = (ListView)listView; int n = l.VirtualMode ? l.VirtualListSize : l.Items.Count; for (int i = Math.Max(index, 0); i < (index < 0 ? n : index + 1); i++) if ((mask & 2) != 0) l.Items[i].Selected = (state & 2) != 0; }
        internal static void SetListViewItemTag(object item, object tag) => ((ListViewItem)item).Tag = tag;
        internal static bool IsRangeSelected(ListViewVirtualItemsSelectionRangeChangedEventArgs e) => e.IsSelected;
        internal static int GetRangeStartIndex(ListViewVirtualItemsSelectionRangeChangedEventArgs e) => e.StartIndex;
        internal static int GetRangeEndIndex(ListViewVirtualItemsSelectionRangeChangedEventArgs e) => e.EndIndex;
        internal static object GetIssueDetailsMode(object details) => (int)((UcIssueDetails)details).ActivePage;
        internal static void SetCommentsActive(object details, bool active) => ((UcIssueDetails)details).Active = active;
        internal static void RefreshDetails(object details) => ((UcIssueDetails)details).RefreshDetails();
        internal static void ResetQuickComment(object control) => ((UcQuickComment)control).ClearComment();
        internal static void SetQuickIssueInfo(object control, object issue) => SetQuickIssueInfoData(control, issue);
        internal static void SetQuickInfoIssue(object control, object issue) => SetQuickIssueInfo(control, issue);
        internal static void SetQuickIssueInfoEnabled(object control, bool enabled) => SetQuickIssueInfoState(control, enabled);
        internal static void ClearReportEntries(object list) => ((IList)list).Clear();
        internal static void ClearStringList(object list) => ((IList)list).Clear();
        internal static void ApplyObjectFlag(object target, bool value) => ((Control)target).Visible = value;
        internal static void DisposeBase(DlgMain dlg, bool disposing) => dlg.DisposeUserControl(disposing);
        private void DisposeUserControl(bool disposing) => base.Dispose(disposing);
        internal static void ClearState() => AppConfiguration.ResetState(null);
        internal static DialogResult ShowYesNoMessageBox(bool first, bool second, object text) => MessageBox.Show((string)text, sMessageBoxCaption, first ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, second ? MessageBoxIcon.Question : MessageBoxIcon.Asterisk);
        internal void panel_main_Scroll() => UpdateTileGridLayout();

        // Loads the captured view image from the temporary snapshot file into memory, so the file can close.
        private static class ImageExporter { internal static object ModifyViewTempImage(System.IO.Stream stream) { using (Image i = Image.FromStream(stream)) return new Bitmap(i); } }

        // Nested helpers: second names for the members they already have.
        private sealed partial class MenuContext
        {
            internal void OnEditClick(object s, EventArgs e) => HandleOwnerTrigger(s, e);
            internal void OnOverwritePublishClick(object s, EventArgs e) => HandleSelectionChange(s, e);
            internal void OnPutOnHoldClick(object s, EventArgs e) => HandleDataChange(s, e);
            internal void OnAllowPublishClick(object s, EventArgs e) => HandleStateChange(s, e);
            internal void OnPublishNowClick(object s, EventArgs e) => HandleLayoutChange(s, e);
            internal void OnDiscardReloadClick(object s, EventArgs e) => HandleConnectionChange(s, e);
            internal void OnReloadClick(object s, EventArgs e) => HandleConnectionRetry(s, e);
            internal void OnViewInBcClick(object s, EventArgs e) => HandleRefreshRequest(s, e);
            internal void OnResolveClick(object s, EventArgs e) => ExecuteResolveNow(s, e);
            internal void OnResolveCloseClick(object s, EventArgs e) => ExecuteResolveAndCloseNow(s, e);
            internal void OnCloseClick(object s, EventArgs e) => ExecuteCloseNow(s, e);
            internal void OnReactivateClick(object s, EventArgs e) => ExecuteReactivateNow(s, e);
            internal void OnReopenClick(object s, EventArgs e) => ExecuteReopenNow(s, e);
            internal void OnApproveClick(object s, EventArgs e) => HandleFilterChange(s, e);
            internal void OnRejectClick(object s, EventArgs e) => HandleSortChange(s, e);
            internal void OnRedFavoriteClick(object s, EventArgs e) => ExecuteSetRedFavorites(s, e);
            internal void OnYellowFavoriteClick(object s, EventArgs e) => ExecuteSetYellowFavorites(s, e);
            internal void OnGreenFavoriteClick(object s, EventArgs e) => ExecuteSetGreenFavorites(s, e);
        }
        private sealed partial class SnapshotState
        {
            internal ref bool bIs2D => ref IsTwoDimensional;
            internal bool SaveSnapshot(CommentModel.Comment2 comment) => SaveComponentImage(comment);
        }
        private sealed partial class ImageRequest { internal bool OpenImage(CommentModel.Comment2 comment) => SaveImageFile(comment); }
        private sealed partial class ClipboardState { internal bool PasteImage(CommentModel.Comment2 comment) => SaveClipboardImage(comment); }
        private sealed partial class ImageSaveContext { internal bool ApplyModifiedImage(CommentModel.Comment2 comment) => SaveModifiedImage(comment); }
        private sealed partial class IssueRangeContext { internal string GetItemText(int index) => ResolveIssueField(index); }
        private sealed partial class IssueValueContext { internal MarkupModels.UserRecord GetUser(int index) => GetIssueItem(index); }
        private sealed partial class RecentOpenContext { internal void OnTimerTick(object s, EventArgs e) => OnConnectTimerTick(s, e); }
        private sealed partial class ColumnDelegateCache
        {
            internal static ColumnDelegateCache Handlers => SharedInstance;
            internal string GetUserText(MarkupModels.UserRecord user) => GetTreeItemName(user);
            internal bool ReloadComment(CommentModel.Comment2 comment) => ApplyToEligibleItem(comment);
        }
        internal partial class IssueActionAdapter
        {
            private void RunStatusCommand() => ChangeStatus(mIssues, mIssueIndices, mStatus, mAnalyticsEvent);

            // A context-menu status entry: the target status and event follow the entry; the issues come from the right-click data.
            private void DispatchStatusCommand()
            {
                ContextMenuStatus c = mContextMenuStatusCommand;
                uint status = c == ContextMenuStatus.ResolveNow ? 1u : c == ContextMenuStatus.ResolveAndCloseNow || c == ContextMenuStatus.CloseNow ? 2u : 0u;
                object evt = c == ContextMenuStatus.ResolveNow ? GetResolveIssueEvent() : c == ContextMenuStatus.ResolveAndCloseNow ? GetResolveAndCloseEvent() : c == ContextMenuStatus.CloseNow ? GetCloseIssueEvent() : c == ContextMenuStatus.ReopenNow ? GetReopenIssueEvent() : GetReactivateIssueEvent();
                ChangeStatus(mRightClickEventData.ItemData.Select(i => (IssueModel.Issue)GetIssue(i)).ToList(), mRightClickEventData.ItemData.Select(i => GetIssueIndex(i)).ToList(), status, (string)evt);
            }

            private void ChangeStatus(List<IssueModel.Issue> issues, List<uint> issueIndices, uint status, string analyticsEvent)
            {
                bool changed = false;
                foreach (IssueModel.Issue issue in issues)
                {
                    if (issue.GetStatus() == status || !CanPerformOperationFor(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeStatus, status))
                        continue;
                    issue.SetPriority(status);
                    changed = true;
                }
                if (!changed)
                    return;
                TrackAnalyticsEvent(GetIssueCategory(), analyticsEvent);
                if (mDlgMain.CanEditIssues())
                    mDlgMain.UpdateIssueList(issues, issueIndices, false);
                else
                    mDlgMain.RefreshIssueList(issues, issueIndices, false, false, false, true);
            }
        }
        internal partial class CommandFactory
        {
            internal Execution.IRunnable CreateIssueCommand(DlgMain dlg, IssueModel.IssueRecord issue, uint issueIndex, uint commentIndex) => CreateCommentUpdateCommand(dlg, (IssueModel.Issue)issue, issueIndex, commentIndex);
            internal Execution.IRunnable RunIndexedAction(DlgMain dlg, IssueModel.Issue issue, uint issueIndex, uint commentIndex) => CreateCommentUpdateCommand(dlg, issue, issueIndex, commentIndex);
            internal Execution.IRunnable MakeChangeIssueStatusCommand(DlgMain dlg, List<IssueModel.Issue> issues, List<uint> ids, uint status, string analyticsEvent) => CreateTopicCommand(dlg, issues, ids, status, analyticsEvent);
            internal Execution.IRunnable MakeChangeIssueOwnerCommand(DlgMain dlg, List<IssueModel.Issue> issues, List<uint> ids, uint owner, bool unassigned) => CreateSelectionCommand(dlg, issues, ids, owner, unassigned);
        }
    }
}
