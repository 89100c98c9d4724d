/*
 * Builds the main issue-manager control: the constructor fills every lookup table and sentinel
 * before InitializeComponent, then lays out the form and loads three extra assemblies from the
 * program's own folder. Auto-sync requests from the grid go through CanAutoSync and become
 * commands from commandFactory that share the single autoSyncState object. FlushAutoSync suspends
 * pulling and runs pending sync work, and pulling stays suspended until ResumeAutoSyncPull is
 * called. The remaining members are small settings hooks: a Font that freezes once a project is
 * loaded, a static mandatory-star setting, analytics setup and a do-nothing event handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using App.Configuration;
using FieldIds;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        public override Font Font
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Font;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Once a project is loaded, assignments are dropped without error, so the font
                // stays whatever it was before loading.
                if (!IsProjectLoaded())
                {
                    base.Font = value;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadPluginAssembly(string fileName)
        {
            try
            {
                // The path is plain string concatenation: the executing assembly's directory, then
                // the GetRowValue(16964) string, then fileName, with no Path.Combine.
                Assembly.LoadFrom(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + GetRowValue(16964) + fileName);
            }
            catch (Exception) {
                // Any load failure is caught and shown as a localized message built from fileName
                // and another looked-up string, so a missing assembly does not stop construction.
                ShowMessage(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_DLL_LOAD_FAILURE, new object[] { fileName, GetRowValue(16092) }));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DlgMain(string language = "", string path = "")
        {
            InitializeBcfService();
            autoSyncState = new AutoSyncState();
            commandFactory = new CommandFactory();
            tileThumbnailCache = new Dictionary<int, Image>();
            // These -1 values lie below any valid row index, so no virtual range, issue range or
            // scroll position counts as known until it is first computed.
            _virtualStartIndex = -1;
            _virtualEndIndex = -1;
            _lastIssueInRange = -1;
            _firstIssueInRange = -1;
            _firstDisplayedScrollingRowIndex = -1;
            _filterText = string.Empty;
            // The jump target is a uint, so uint.MaxValue serves as the no-target value because it
            // cannot be -1.
            _issueIndexToJumpTo = uint.MaxValue;
            dataTable = new DataTable();
            _dictItemIndexToIssueIndex = new Dictionary<int, uint>();
            _dictIssueIndexToItemIndex = new Dictionary<uint, int>();
            // Twelve grid column names map to BCF field ids; columns left out, such as author or
            // number, have no field entry here.
            issueColumnToBCFieldMap = new Dictionary<string, FieldId> { { AppConfiguration.ISSUE_COLUMNNAME_TITLE, FieldId.fieldIdTitle }, { AppConfiguration.ISSUE_COLUMNNAME_STATUS, FieldId.fieldIdStatus }, { AppConfiguration.ISSUE_COLUMNNAME_AREA, FieldId.fieldIdArea }, { AppConfiguration.ISSUE_COLUMNNAME_TYPE, FieldId.fieldIdType }, { AppConfiguration.ISSUE_COLUMNNAME_LABELS, FieldId.fieldIdLabels }, { AppConfiguration.ISSUE_COLUMNNAME_MILESTONE, FieldId.fieldIdMilestone }, { AppConfiguration.ISSUE_COLUMNNAME_DEADLINE, FieldId.fieldIdDeadline }, { AppConfiguration.ISSUE_COLUMNNAME_PRIORITY, FieldId.fieldIdPriority }, { AppConfiguration.ISSUE_COLUMNNAME_VISIBLEFOR, FieldId.fieldIdVisibility }, { AppConfiguration.ISSUE_COLUMNNAME_APPROVAL, FieldId.fieldIdApprovers }, { AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT1, FieldId.fieldIdCustomSelect1 }, { AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT2, FieldId.fieldIdCustomSelect2 } };
            // Five column names whose state is not persisted; three of them come from GetRowValue
            // lookups, not AppConfiguration constants.
            issueColumnsNotPersist = new HashSet<string> { (string)GetRowValue(20046), (string)GetRowValue(20076), AppConfiguration.ISSUE_COLUMNNAME_INDEX, (string)GetRowValue(20102), AppConfiguration.ISSUE_SORT_COLUMNNAME_DEADLINE };
            mIssueGridColumnStateCurrentProject = PersistentSettingsStorage.OFFLINE_PROJECT_UUID;
            publishIssueProblems = new Dictionary<string, IssueModel.Issue>();
            tmpAnchorStorage = new Dictionary<string, AnchorStyles>();
            dgvIssues_SelectionChangedSuspend = new SuspendCounter();
            firstCacheItem = -1;
            iMarginHorizontal = 2;
            iMarginVertical = 8;
            // The Graphics object comes from a new Label that this code never adds to a parent.
            ellipseGraphics = new Label().CreateGraphics();
            // Eighteen columns, keyed through the comparer from GetInvariantComparer: for example
            // Title may grow from an optimal width of 35 characters, while ToPublish stays fixed
            // at 3.
            IssueGridColumnLayoutInfo = new Dictionary<string, ColumnLayoutInfo>((IEqualityComparer<string>)GetInvariantComparer()) { { AppConfiguration.ISSUE_COLUMNNAME_TITLE, new ColumnLayoutInfo { Growable = true, CellOptimalChars = 35 } }, { AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH, new ColumnLayoutInfo { Growable = false, CellOptimalChars = 3 } }, { AppConfiguration.ISSUE_COLUMNNAME_NR, new ColumnLayoutInfo { Growable = false, CellOptimalChars = 6 } }, { AppConfiguration.ISSUE_COLUMNNAME_MODIFIEDON, new ColumnLayoutInfo { Growable = false, CellOptimalChars = 11 } }, { AppConfiguration.ISSUE_COLUMNNAME_ASSIGNEDTO, new ColumnLayoutInfo { Growable = true, CellOptimalChars = 17 } }, { AppConfiguration.ISSUE_COLUMNNAME_AREA, new ColumnLayoutInfo { Growable = true, CellOptimalChars = 10 } }, { AppConfiguration.ISSUE_COLUMNNAME_STATUS, new ColumnLayoutInfo { Growable = false, CellOptimalChars = 10 } }, { AppConfiguration.ISSUE_COLUMNNAME_AUTHOR, new ColumnLayoutInfo { Growable = true, CellOptimalChars = 17 } }, { AppConfiguration.ISSUE_COLUMNNAME_FAVORITES, new ColumnLayoutInfo { Growable = false, CellOptimalChars = 3 } }, { AppConfiguration.ISSUE_COLUMNNAME_TYPE, new ColumnLayoutInfo { Growable = true, CellOptimalChars = 8 } }, { AppConfiguration.ISSUE_COLUMNNAME_LABELS, new ColumnLayoutInfo { Growable = true, CellOptimalChars = 16 } }, { AppConfiguration.ISSUE_COLUMNNAME_MILESTONE, new ColumnLayoutInfo { Growable = true, CellOptimalChars = 17 } }, { AppConfiguration.ISSUE_COLUMNNAME_DEADLINE, new ColumnLayoutInfo { Growable = false, CellOptimalChars = 10 } }, { AppConfiguration.ISSUE_COLUMNNAME_PRIORITY, new ColumnLayoutInfo { Growable = false, CellOptimalChars = 10 } }, { AppConfiguration.ISSUE_COLUMNNAME_VISIBLEFOR, new ColumnLayoutInfo { Growable = true, CellOptimalChars = 17 } }, { AppConfiguration.ISSUE_COLUMNNAME_APPROVAL, new ColumnLayoutInfo { Growable = true, CellOptimalChars = 17 } }, { AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT1, new ColumnLayoutInfo { Growable = true, CellOptimalChars = 17 } }, { AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT2, new ColumnLayoutInfo { Growable = true, CellOptimalChars = 17 } } };
            addIssueEnabled = true;
            lblProgress = new Label();
            pbVisibleComponents = new ProgressBar();

            // _instance is set before the hook, InitializeComponent and the layout run, so
            // anything that reads _instance during those calls gets this object.
            _instance = this;
            RunObfuscatorStartupHook();
            InitializeComponent();
            // The flag is true only while ApplyMainLayout applies the language and path arguments
            // and is cleared right after it returns.
            mSetupFormInProgress = true;
            ApplyMainLayout(language, path);
            mSetupFormInProgress = false;
            // Each assembly loads on its own, so a failure is reported for that file and the next
            // load still runs.
            LoadPluginAssembly((string)GetRowValue(20142));
            LoadPluginAssembly((string)GetRowValue(20192));
            LoadPluginAssembly((string)GetRowValue(20250));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetMandatoryStarSpacing(bool space) {
            // The flag is stored inverted and static: SetMandatoryStarSpacing(true) sets it to
            // false, and the change reaches every user of AppConfiguration.
            AppConfiguration.bMandatoryStarCloserToLabel = !space;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CanAutoSync()
        {
            // Auto-sync needs the web service and the auto-sync setting both on, and is blocked
            // whenever robot mode is active.
            return IsWebServiceEnabled() && IsAutoSyncEnabled() && !_robotModeActive;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AutoSyncIssues(IList<IssueModel.Issue> issues, IList<uint> issueIndices, bool option)
        {
            if (!CanAutoSync())
            {
                return;
            }
            // The command receives this control and the shared autoSyncState, plus the option flag
            // that the issue-set variant below does not take.
            commandFactory.CreateIssueListCommand(this, autoSyncState, issues, issueIndices, option).Run();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AutoSyncIssueSet(IList<IssueModel.Issue> issues, IList<uint> issueIndices)
        {
            if (!CanAutoSync())
            {
                return;
            }
            // Same gate as AutoSyncIssues, but builds the list-view command from the factory.
            commandFactory.CreateIssueListViewCommand(this, autoSyncState, issues, issueIndices).Run();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FlushAutoSync(bool clearIssueViews)
        {
            // Pulling is suspended before the pending work runs and is still suspended on return;
            // only ResumeAutoSyncPull lifts it.
            SetAutoSyncPullSuspended(autoSyncState, true);
            RunPendingSync(autoSyncState);
            // With clearIssueViews false, the call only flushes and leaves every view showing its
            // issues.
            if (!clearIssueViews)
            {
                return;
            }
            // Every issue view is detached from its issues, and the quick comment and quick info
            // panels are switched off.
            ucIssuesTitle.Issues = null;
            ucIssueDetails.Issues = null;
            ucQuickEditIssues.Issues = null;
            SetQuickCommentState(ucQuickComment, false);
            ucSelectNotifiedUsers.Issues = null;
            SetQuickIssueInfoData(ucQuickIssueInfo, null);
            SetQuickIssueInfoState(ucQuickIssueInfo, false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResumeAutoSyncPull()
        {
            SetAutoSyncPullSuspended(autoSyncState, false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ConfigureAnalytics()
        {
            string runningApp = AppConfiguration.runningApp;
            string sApplicationPrefixApplication = AppConfiguration.sApplicationPrefixApplication;
            // The third argument is the negation of bAllowStatisticsTracking, so it is true
            // exactly when statistics tracking is not allowed.
            SharedAnalytics.SetupAnalytics(runningApp, sApplicationPrefixApplication, !AppConfiguration.bAllowStatisticsTracking);
        }

        /// <summary>
        /// Its signature matches EventHandler, so attaching it to an event makes that event do
        /// nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void IgnoreEvent(object sender, EventArgs e)
        {
        }
    }
}
