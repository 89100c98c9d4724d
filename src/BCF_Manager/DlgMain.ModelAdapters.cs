using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using FieldIds;

namespace BCF_Manager
{
    // Members of DlgMain that its other parts call: data model, project fields and issues.
    public partial class DlgMain : UserControl
    {
        internal static class KUBS_IssueTileList
        {
            // The row flag column that DataTable setup (DlgMain.IssueListLoad.cs) creates with a "False" default.
            internal static string strIndexIsClash => (string)GetRowValue(21514);
        }

        // ApplyMainLayout's start-up steps: attaching the data model subscribes to the document's
        // model collection (DlgMain.HostLayoutWrappers.cs's StartBootstrap, which nothing else calls); the toolbar step
        // fills the tool strip image list, which BuildIssueColumnContextMenu needs first. The body of
        // the filter-menu step was lost and nothing in the tree says what it set.
        private static void AttachDataModel(object dataModel) => StartBootstrap();
        private void InitializeToolbarState() => InitializeToolStripImages();
        private void InitializeFilterMenu() { }

        // Toolbar handlers lost with the designer: export, publish and section box (the events
        // GetSaveBcfEvent and GetCreateSectionBoxEvent track had no other caller).
        private void OnSaveClick(object sender, EventArgs e)
        {
            TrackEvent(GetAnalyticsCategory(), GetSaveBcfEvent());
            try
            {
                TrySaveFile(AppConfiguration.mDataModel, out _);
            }
            catch (Exception ex)
            {
                // The "export unavailable" box is WPF, which cannot load where WPF does not run.
                LogMessage(ex);
            }
        }

        private void OnPublishClick(object sender, EventArgs e) => PublishTopicFolders();

        private void OnSectionBoxClick(object sender, EventArgs e)
        {
            TrackEvent(GetNavisWorksCategory(), GetCreateSectionBoxEvent());
            ApplyBoundingBox();
        }

        private static DlgMain _instance;
        private static bool bIssuesLoading, bZoomMessageVisible;
        private static uint _issueDataIssueIndex;
        private static int iSelectedProjectIndex, iInitialDialogWidth, iInitialDialogHeight;
        private static string sMessageBoxCaption;
        internal static Brush ColorSelected, ColorSelectedNonActive;
        internal static Color ColorSelectedText, ColorSelectedTextNonActive;
        internal static uint MIN_ISSUE_COLUMN_WIDTH_PX;

        private bool _dgvIssuesSizeChangedIgnore, _hasVirtualSelection, _jumpToItem, _skipSearchingComments, addIssueEnabled, bFilterOnText, bSetupIssuelistDone;
        private bool mIssueGridSuspendColumnStateSave, mSetupFormInProgress;
        private Dictionary<uint, int> _dictIssueIndexToItemIndex;
        private Dictionary<int, uint> _dictItemIndexToIssueIndex;
        private string _filterText, mIssueGridColumnStateCurrentProject;
        private int _firstDisplayedScrollingRowIndex, _firstIssueInRange, _lastIssueInRange, _virtualStartIndex, _virtualEndIndex, firstCacheItem, iMarginHorizontal, iMarginVertical;
        private uint _issueIndexToJumpTo;
        private AutoSyncState autoSyncState;
        private ListViewItem[] cacheTiles;
        private Color colIssueStatusActive, colIssueStatusClosed, colIssueStatusDue, colIssueStatusResolved, colIssueStatusToApprove;
        private EventHandler connectedHandler, disconnectedHandler, synchronizedHandler;
        private DataTable dataTable;
        private Graphics ellipseGraphics;
        private Dictionary<string, FieldId> issueColumnToBCFieldMap;
        private HashSet<string> issueColumnsNotPersist;
        private IssueSection mActiveSection;
        private string[] mIssueGridColumnsDefaultVisible;
        private Dictionary<int, Image> tileThumbnailCache;
        private Dictionary<string, AnchorStyles> tmpAnchorStorage;
        private Dictionary<string, ColumnLayoutInfo> IssueGridColumnLayoutInfo;

        // Obfuscator start-up hook called by the constructor; nothing is left to run.
        private void RunObfuscatorStartupHook() { }

        // Plain comparisons and text helpers.
        internal static bool AreEqual(object a, object b) => (string)a == (string)b;
        internal static bool AreDifferent(object a, object b) => StringNotEquals(a, b);
        internal static bool AreStringsEqual(object a, object b) => AreEqual(a, b);
        internal static bool AreStringsDifferent(object a, object b) => StringNotEquals(a, b);
        internal static bool StringsDiffer(object a, object b) => StringNotEquals(a, b);
        internal static bool AreNativeHandlesDifferent(object a, object b) => a != b;
        internal static bool IsEmptyText(object t) => string.IsNullOrEmpty((string)t);
        internal static object ConcatText(object a, object b) => (string)a + (string)b;
        internal static bool ContainsText(object a, object b) => ((string)a).Contains((string)b);
        internal static object CombinePath(object a, object b) => Path.Combine((string)a, (string)b);
        internal static void DeleteFile(object p) => File.Delete((string)p);
        internal static object GetInvalidFileChars() => Path.GetInvalidFileNameChars();
        internal static void SleepMilliseconds(int ms) => SleepThread(ms);
        internal static void DisposeResource(object c) => (c as IDisposable)?.Dispose();
        internal static object GetRootException(object e) => ((Exception)e).GetBaseException();
        internal static long GetHelperIndex(object e) => ((Exception)e).HResult;
        internal static object FormatErrorMessage(object e, object service) => ComputeHostResult(e, service);
        internal static object LoadImage(object s) { using (Image i = Image.FromStream((Stream)s)) return new Bitmap(i); }
        internal static object GetHelperValue(object bytes) => Image.FromStream(new MemoryStream((byte[])bytes));
        internal static void RaiseChangeHandler(SelectionChangedHandler h, object sender, EventArgs e) => h?.Invoke(sender, e);
        internal static object GetUserKey(object email) => PersistentSettingsStorage.GeneratePersistUserId((string)email);
        internal static object GetUserStorageKey(object email) => GetUserKey(email);

        // Controls.
        internal static void RefreshControl(object c) => ((Control)c).Refresh();
        internal static void FocusIssueDetails(object c) => FocusControl2(c);
        internal static Point GetControlLocation(object c) => GetControlLocation2(c);
        internal static Size GetButtonSize(object c) => GetControlSize(c);
        internal static void SetControlSize(object c, Size s) => SetSplitterPanelSize(c, s);
        internal static void SetMaximumSize(object c, Size s) => SetSplitterPanelMaximumSize(c, s);
        internal static void SetMinimumSize(object c, Size s) => SetSplitterPanelMinimumSize(c, s);
        internal static void SuspendControlLayout(object c) => SuspendControlLayout2(c);
        internal static object GetPanel1(object c) => GetSplitPanel1(c);
        internal static bool IsPanel2Collapsed(object c) => GetSplitPanel2Collapsed(c);
        internal static void SetPanel2Collapsed(object c, bool v) => SetSplitPanel2Collapsed(c, v);
        internal static int GetFormLeft(object f) => ((Form)f).Left;
        internal static int GetFormTop(object f) => ((Form)f).Top;
        internal static int GetFormWidth(object f) => ((Form)f).Width;
        internal static int GetFormHeight(object f) => ((Form)f).Height;
        internal static object GetCurrentCursor() => Cursor.Current;
        internal static object GetApplicationGui() => AppConfiguration.GetApplicationGui();
        internal static object GetMainWindow(object gui) => AppConfiguration.GetMainWindow(gui);
        internal static IntPtr GetWindowHandle(object w) => AppConfiguration.GetWindowHandle(w);
        internal static object GetControlFromHandle(IntPtr h) => Control.FromHandle(h);
        internal static IntPtr GetMainWindowHandle() => App_Interface.GetApplicationMainWindowHandle();
        internal static void SetVirtualListSize(object lv, int n) => ((ListView)lv).VirtualListSize = n;
        internal static void SetRowCount(object g, int n) => ((DataGridView)g).RowCount = n;
        internal static void SetColumnVisible(object c, bool v) => ((DataGridViewColumn)c).Visible = v;
        internal static void SetQuickCommentState(object c, bool v) => SetQuickCommentEnabled(c, v);
        internal static void SetQuickIssueInfoData(object c, object issue) => SetQuickIssueInfoIssue(c, issue);
        internal static void SetQuickIssueInfoState(object c, bool v) => SetControlEnabled2(c, v);
        internal static void SetSelectedCommentIndex(object c, uint i) => ((UcIssueDetails)c).CommentsSelectedCommentIndex = i;
        internal static object GetCommentEditText(object c) => ((UcEditComment)c).CommentEditText;
        internal static Color ToDisplayColor(object b) => GetBrushColor(b);
        internal static bool ShouldRefreshTiles() => AppConfiguration._isTileView;

        // Tool strips and images.
        internal static void SetItemEnabled(object c, bool v) => SetToolItemEnabled(c, v);
        internal static bool IsItemEnabled(object c) => ((ToolStripItem)c).Enabled;
        internal static void SetItemImage(object c, object img) => SetToolItemImage(c, img);
        internal static void SetToolStripItemImageIndex(object c, int i) => SetToolItemImageIndex(c, i);
        internal static void SetToolStripItemName(object c, object name) => SetToolItemName(c, name);
        // The mark is an image index of ilToolStripImages (see GetDefaultToolStripImage), as in the column menu.
        internal static void SetMenuItemCheckState(object c, int v) => SetToolItemImageIndex(c, v);
        internal static void ClearToolStripItems(object items) => ((ToolStripItemCollection)items).Clear();
        internal static void AddToolStripItems(object items, ToolStripItem[] add) => ((ToolStripItemCollection)items).AddRange(add);
        internal static void SetImageScalingSize(object c, Size s) => SetToolStripImageScalingSize(c, s);
        internal static void SetImageListSize(object il, Size s) => ((ImageList)il).ImageSize = s;
        internal static object GetImageCollection(object il) => ((ImageList)il).Images;
        internal static void AddImage(object images, object img) => ((ImageList.ImageCollection)images).Add((Image)img);
        internal static void DrawImage(object g, object img, int x, int y, int w, int h) => ((Graphics)g).DrawImage((Image)img, x, y, w, h);
        internal static int GetIconSize() => GetLayoutHeight();
        internal static int GetToolStripIconSize() => GetLayoutHeight();

        // Data table.
        internal static object GetRows(object t) => ((DataTable)t).Rows;
        internal static object CreateNewRow(object t) => ((DataTable)t).NewRow();
        internal static void AddRow(object rows, object row) => ((DataRowCollection)rows).Add((DataRow)row);
        internal static void SetRowValue(object row, object column, object value) => ((DataRow)row)[(string)column] = value ?? DBNull.Value;

        // Analytics.
        internal static object GetIssueCommentsCategory() => AnalyticsCategories.IssueComments;
        internal static object GetIssueFilterCategory() => AnalyticsCategories.IssueFilter;
        internal static object GetSettingsCategory() => AnalyticsCategories.Settings;
        internal static object GetViewpointCategory() => AnalyticsCategories.IssueDetails;
        internal static object GetAnalyticsTracker() => AnalyticsCategories.IssueDetails;
        internal static object GetTrackingCategory() => AnalyticsCategories.Help;
        internal static object GetAddCommentEvent() => AnalyticsEvents.AddComment;
        internal static object GetEditCommentEvent() => AnalyticsEvents.EditComment;
        internal static object GetSearchEvent() => AnalyticsEvents.Search;
        internal static object GetNotifyIsUsedEvent() => AnalyticsEvents.NotifyIsUsed;
        internal static object GetShowSettingsDialogEvent() => AnalyticsEvents.ShowSettingsDialog;
        internal static object GetViewPointInfoEvent() => AnalyticsEvents.ShowViewPointInfoDialog;
        internal static object GetZoomSnapshotDialogEvent() => AnalyticsEvents.ShowZoomSnapshotDialog;

        // Progress.
        internal static object BeginProgressDisplay(object title) => Autodesk.Navisworks.Api.Application.BeginProgress((string)title);
        internal static void EndProgressDisplay() => Autodesk.Navisworks.Api.Application.EndProgress();
        internal static bool IsNativeHandleDisposed(object p) => ((Autodesk.Navisworks.Api.Progress)p).IsDisposed;
        internal static bool IsProgressCanceled(object p) => ((Autodesk.Navisworks.Api.Progress)p).IsCanceled;
        internal static void ScaleValue(object p, double f) => ((Autodesk.Navisworks.Api.Progress)p).Update(f);

        // Byte buffers (snapshots).
        internal static uint GetBufferLength(object b) => ((Media2.ByteBuffer)b).GetSize();
        internal static bool HasBufferData(object b) => ((Media2.ByteBuffer)b).HasData();
        internal static void WriteBufferBytes(object b, byte[] bytes, uint n) => ((Media2.ByteBuffer)b).GetBytes(bytes, n);
        internal static bool HasEncodedData(object b) => ((Media2.ByteBuffer)b).hasThumbnail();
        internal static uint GetEncodedLength(object b) => ((Media2.ByteBuffer)b).getThumbnailSize();
        internal static void WriteEncodedBytes(object b, byte[] bytes, uint n) => ((Media2.ByteBuffer)b).readThumbnail(bytes, n);
        internal static bool HasCurrentItem(object vp) => ((AttachmentLibrary.Viewpoint2)vp).HasSnapshot();

        // Viewpoint components walked by CollectIssueCounts.
        internal static object GetIssueViewState(AttachmentLibrary.Viewpoint2 vp) => vp.GetCurrentComponent();
        internal static bool IsIssueViewActive(AttachmentLibrary.Viewpoint2 vp) => vp.MoveToNextComponent();
        internal static bool IsCommentBoxReady(object c) => ((Interop.Wrappers.NativeHandle)c).IsEnabled();
        internal static bool HasCommentText(object c) => !((Interop.Wrappers.NativeHandle)c).IsActive();
        internal static object GetCommentBoxText(object c) => ((Interop.Wrappers.NativeHandle)c).GetTitle();

        // Session (DataModels.DataModel) and projects.
        internal static object GetDataModelSource() => GetAccessToken();
        internal static object GetDataModelSettings() => GetHostValue();
        internal static object GetDataModelOptions() => GetClientId();
        internal static object CreateDataModel(object token, object host, object clientId) => InvokeViewerCommand(token, host, clientId);
        internal static void RegisterDataModel(object m) => AppConfiguration.mDataModel = (DataModels.DataModel)m;
        internal static void RegisterShowZoomMessage(object d) => SetShowZoomMessageHandler(d);
        internal static void RegisterAddZoomMessage(object d) => SetAddZoomMessageHandler(d);
        internal static void ClearDataModel(object m) => CloseViewer(m);
        internal static uint GetUpdateStatus(object m) => GetViewerId(m);
        internal static object GetSettingByIndex(object m, uint i) => ((DataModels.DataModel)m).GetProject(i);
        // The index of the last project, i.e. the one SetSettingValue has just added.
        internal static uint GetSettingCount(object m) => ((DataModels.DataModel)m).ProjectCount - 1;
        internal static void SetSettingValue(object m, object email, object name) => ((DataModels.DataModel)m).AddOfflineProject((string)email, (string)name);
        internal static void RemoveSettingAt(object m, uint i) => ((DataModels.DataModel)m).Open(i);
        internal static void ApplySettingAt(object m, uint i) => ((DataModels.DataModel)m).Reload();
        internal static void ReleaseHelperResource(Action a) => a();
        internal static int GetReportEntryCount(object l) => ((ICollection)l).Count;
        internal static void ClearItemCache(object d) => ((IDictionary)d).Clear();
        internal static bool IsHelperReady(object p) => ((BcfModel.DataModel)p).UserCount > 0;
        internal static object GetItemCollection(object i) => ((IssueModel.Issue)i).GetProject();
        internal static bool HasComponentsToDownload(object v) => ((AttachmentLibrary.Viewpoint2)v).Counter < ((AttachmentLibrary.Viewpoint2)v).GetComponentCount();
        internal static object GetSettingsSnapshot(object m) => ((DataModels.DataModel)m).sRefreshToken;
        internal static void SetSettingWithCallback(object m, object server, Enum mode) => ((DataModels.DataModel)m).Connect((string)server, mode);
        internal static object GetGuidText(object p) => ((BcfModel.DataModel)p).Guid;
        internal static object GetProjectUuid(object p) => ((BcfModel.DataModel)p).Guid;
        internal static object CombineHelperValues(object p, object email) => ((BcfModel.DataModel)p).GetUserEmail((string)email);
        internal static bool ContainsObjectId(object p, uint i) => ((BcfModel.DataModel)p).IsIndexValid(i);

        // Project fields; a filter index stays valid while its option is still active.
        internal static object GetFieldValue(object p, FieldId id) => ((BcfModel.DataModel)p).GetField(id);
        internal static object GetFieldDefinition(object p, FieldId id) => GetFieldValue(p, id);
        internal static bool IsFieldAvailable(object p, FieldId id) => GetFieldValue(p, id) != null;
        internal static bool IsFieldUsed(object p, FieldId id) => ((BcfModel.DataModel)p).IsFieldEnabled(id);
        internal static bool IsFieldEnabled(object f) => ((FieldValues.CustomSelectField)f).IsVisible;
        internal static bool GetFieldVisibility(object f) => ((FieldValues.CustomSelectField)f).IsVisible;
        internal static object GetFieldLabel(object f) => ((FieldValues.CustomSelectField)f).Label;
        internal static uint GetItemTableCount(object f) => ((FieldValues.CustomSelectField)f).ValueCount;
        internal static object GetItemTableEntry(object f, uint i) => ((FieldValues.CustomSelectField)f).GetValue(i);
        internal static bool IsStatusReady(object e) => ((Markup.MarkupElement)e)?.IsActive ?? false;
        internal static bool HasObjectIdEntry(object p, uint i) => ((BcfModel.DataModel)p).IsMilestoneActive(i);
        internal static bool IsObjectIdMarked(object p, uint i) => ((BcfModel.DataModel)p).IsAreaActive(i);
        internal static bool IsObjectIdVisible(object p, uint i) => IsStatusReady(((BcfModel.DataModel)p).GetField(FieldId.fieldIdType)?.GetValue(i));
        internal static bool ContainsObjectFlag(object p, uint i) => ((BcfModel.DataModel)p).IsLabelAvailable(i);
        internal static bool ContainsObjectIdTracked(object p, uint i) => ((BcfModel.DataModel)p).IsPriorityActive(i);

        // Issues, comments, users.
        internal static object GetIssueGuid(object i) => ((IssueModel.Issue)i).GetGuid();
        internal static bool ContainsItemFilter(object i, IssueOperationCatalog.IssueOperation op) => ((IssueModel.Issue)i).IsOperationAllowed(op);
        internal static uint GetItemCountValue(object i) => ((IssueModel.Issue)i).GetNotifiedUserCount();
        internal static void AddNotifiedUser(object i, uint user) => IssueEditor.IssueEditForm.AppendNotifiedUser(i, user);
        internal static bool HasLocalChanges(object i) => ((IssueModel.Issue)i).HasLocalChanges();
        internal static bool IsHelperAvailable(object i) => AppConfiguration.TryReloadSingleIssue(i); // true: reloaded as stored
        internal static bool IsEntryFlagged(object i) => ((IssueModel.Issue)i).GetFlag();
        internal static bool IsEntryMarked(object i) => !((IssueModel.Issue)i).IsResolved();
        internal static bool IsSelectableIssue(object i) => ((IssueModel.Issue)i).IsEligible();
        internal static bool IsIssueMarkedForPublish(object i) => ((IssueModel.Issue)i).IsModified();
        internal static bool IsPublishable(object i) => ((IssueModel.Issue)i).IsModified();
        internal static bool CanPublishIssue(object i) => ((IssueModel.Issue)i).GetIfSelectedSaveFile();
        internal static bool TryLoadSnapshot(object i) => !((IssueModel.Issue)i).IsNew(); // it has a stored (or saved file) version
        internal static void ClearItemCollection(object i) => ((IssueModel.Issue)i).Notified.Clear();
        internal static void SetTextTargetValue(object c, object text) => ((CommentModel.Comment2)c).SetText((string)text);
        internal static object GetUserId(object u) => ((MarkupModels.UserRecord)u).GetUserId();

        // Column layout persistence.
        internal static object LoadPersistentSettings(object root, object user, object project) => PersistentSettingsStorage.Get((string)root, (string)user, (string)project);
        internal static void SetSettingsExceptionHandler(object s, PersistentSettingsStorage.HandleExceptionDelegate h) => ((PersistentSettingsStorage)s).Load(h);
        internal static object GetSettingsProperty(object s, object name) => ((PersistentSettingsStorage)s)[(string)name];
        private void SaveIssueGridColumnState(string userEmail, string projectID) => SaveIssueColumnStateGroup(userEmail, projectID);

        // Commands.
        internal static object CreateRunCommand(object f, DlgMain d) => MapDialog(f, d);
        internal static object CreateAlternateCommand(object f, DlgMain d) => UnmapDialog(f, d);
        internal static object LookupDlgMain(object f, DlgMain d) => ((CommandFactory)f).CreateAutoSyncCommand(d);
        internal static object ResolveDlgMain(object f, DlgMain d) => ((CommandFactory)f).CreateMainCommand(d);
        internal static void RunCommand(object c) => RefreshView2(c);

        // Events.
        private void RaiseDisconnected(object sender, EventArgs e) => OnDisconnected(e);
        private void RaiseProjectChanged(object sender, EventArgs e) => OnConnected(e);

        private void AddToRecentFiles(string fileName) => AddToMRUlist(fileName);
        private void UpdateCurrentFile(string fileName) => AddToMRUlist(fileName);
        private void InitializeZoomMessage() => UpdateZoomMessageButton();
        private void ReloadSettings() { AppConfiguration.LoadSettings(); ApplyLocalizedTooltipsAndLabels(); }
        private static void InitializeDataAccess() => ConfigureAnalytics();
        private static void InitializeWebServices() => InitializeHost();
        internal static void PrepareDataModel(object m) => ((DataModels.DataModel)m).UpdateBIMCollabWebApiLocation();
        internal static void PrepareConnection() => StopHostService();
        internal static void SaveSettings(object m) => AppConfiguration.SaveSettings();
        internal static void ShutdownAnalyticsTracking() => SharedAnalytics.TeardownAnalytics();
        internal static DialogResult ShowMessage(object text, object caption) => MessageBox.Show((string)text, (string)caption);
        internal static object ShowDialogForModel(object form, object m) => ((AboutDialogs.AboutForm)form).ShowAbout((DataModels.DataModel)m);
        internal static bool WasOfflineSelected(object form) => ((Dialogs.ProjectConnectForm)form).ConnectWasCalled;
        internal static object GetTrackingAction() => AnalyticsEvents.ShowAboutDialog;
        internal static object GetUserIdentifier(object email) { var p = AppConfiguration.mDataModel.GetData(); return p.GetUser(p.IndexOfUser((string)email))?.GetUserKey() ?? string.Empty; }
        internal static void SetItemId(object p, uint i) => ((BcfModel.DataModel)p).DeleteIssue(i);
        // Static overload used by CollectIssueCounts: rewinds the viewpoint's component walk.
        internal static void RefreshIssueView(AttachmentLibrary.Viewpoint2 vp) => vp.ResetComponents();
        // Row date: the modification date, or the creation date when the issue was never modified.
        internal static ulong GetPrimaryIdentityNumber(object i) => DateSeconds(((IssueModel.Issue)i).ModifiedDate);
        internal static object GetPrimaryIdentityName(object i) => ((IssueModel.Issue)i).ModifiedDate;
        internal static ulong GetFallbackIdentityNumber(object i) => DateSeconds(((IssueModel.Issue)i).CreationDate);
        internal static object GetFallbackIdentityName(object i) => ((IssueModel.Issue)i).CreationDate;
        private static ulong DateSeconds(string d) => DateTime.TryParse(d, null, System.Globalization.DateTimeStyles.AdjustToUniversal, out var t) ? (ulong)Math.Max(0, (t - new DateTime(1970, 1, 1)).TotalSeconds) : 0;
        private void UpdateProjectControls(bool showAction) => SetPublishColumnVisible(showAction);
        private void UpdateOnScreenMessageInfo(bool showAction) => SetPublishColumnVisible(showAction);
        private void ShowSection(IssueSection section, bool force) => SetActiveSection(section, force);
        private void SetSectionExpanded(IssueSection section, bool force) => SetActiveSection(section, force);
        private void OnColumnAdded(object sender, DataGridViewColumnEventArgs e) => SaveColumnState();
        // Auto-sync around edits, selection and project switches (DlgMain.ConstructorAutoSync.cs).
        private void PrepareProjectSwitch(bool clearIssueViews) => FlushAutoSync(clearIssueViews);
        private void FinishProjectSwitch() => ResumeAutoSyncPull();
        private void BeginFilterUpdate(bool clearIssueViews) => FlushAutoSync(clearIssueViews);
        private void EndFilterUpdate() => ResumeAutoSyncPull();
        private void SetIssueUpdatesEnabled(bool clearIssueViews) => FlushAutoSync(clearIssueViews);
        private bool IsSortActive() => CanAutoSync();
        private void ReorderIssueData(IList<IssueModel.Issue> issues, IList<uint> issueIndices, bool option) => AutoSyncIssues(issues, issueIndices, option);
        private void SetSelectedIssues(IList<IssueModel.Issue> issues, IList<uint> issueIndices) => AutoSyncIssueSet(issues, issueIndices);
        internal static void ApplyHelperFlags(bool assignedToMe, bool active, bool resolved, bool closed, bool toApprove) => AppConfiguration.RefreshFilteredView(assignedToMe, active, resolved, closed, toApprove);
        internal static void ResetObjectSet(object m) => RefreshViewer(m);
        private List<uint> GetSelectedGridIssueIndices() => GetSelectedRowIndices().Select(GetIssueIndexForItem).ToList();
        private List<uint> FindSelectedIssueGridRowIndices() => GetSelectedGridIssueIndices();
        private List<IssueModel.Issue> GetSelectedIssues(bool includeAll) => GetSelectedBCFIssues(includeAll);
        private List<IssueModel.Issue> GetSelectedIssue(bool includeAll) => GetSelectedBCFIssues(includeAll);
        private static void SaveIssues(IEnumerable<IssueModel.Issue> issues) { foreach (var i in issues) i.Apply(); }
        private bool CreateSnapshotFile(string path) => App_Interface.CreateSnapshot(path);
        internal static bool GetSnapshotHandled(object e) => ((EditCommentTakeSnapshotEventArgs)e).IsHandled;
        internal static void SetSnapshotHandled(object e, bool v) => ((EditCommentTakeSnapshotEventArgs)e).IsHandled = v;
        internal static void SetSnapshotImage(object e, object img) => ((EditCommentTakeSnapshotEventArgs)e).SnapshotImage = (Image)img;
        internal static void SetToolStripButtonItems(object items) => IconResources.IconHelper.ApplyToolStripButtonImages(items);
        internal static void SetSplitButtonItems(object items) => HideLayoutItem(items);
        internal static void SetDropDownButtonItems(object items) => ResetLayoutItem(items);
        internal static void SetMenuItemEntries(object items) => RefreshLayoutItem(items);
        // ilToolStripImages (InitializeToolStripImages): 0 the check mark, 1 a blank square; the column
        // menu marks a visible column with 0, the auto-sync item its on state.
        internal static object GetDefaultToolStripImage() => BcfManagerResources.Resources.Icon_Check_Sign;
        internal static object GetOverlayImage() => BcfManagerResources.Resources.Blank();
        internal static object GetFavoriteImage(object i, bool large) => BcfManagerResources.Resources.FavoritesIcon(((IssueModel.Issue)i).GetMarkState());

        private sealed partial class LoginContext
        {
            internal void RefreshLogin() => ReloadDataModel();
        }
    }
}
