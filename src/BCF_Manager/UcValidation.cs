/*
 * Defines a Windows Forms user control for a Navisworks plug-in that holds two grids, dgvAllTests
 * and dgvValidation, plus a DataTable whose Sel column records row selection. The constructor sets
 * up the working state, runs InitializeComponent and scales both grids by a factor from
 * GetFloatValue. TranslateCaptions then replaces column headers and control labels with localized
 * text. HasClashSelected reports whether anything is ticked, reading the grid checkboxes or the
 * table depending on which grid is visible. Custom accessors make subscribing to
 * CreatingIssuesStart and CreatingIssuesEnd safe across threads, and a static delegate set through
 * SetEnableFetchDelegate is shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using App.Configuration;
using Syscore = System.Windows.Forms;

namespace BCF_Manager
{
    public partial class UcValidation : Syscore.UserControl
    {
        private const int IDX_MESSAGE = 4;
        private const int IDX_OBJECTS = 2;
        private const int IDX_STATUS = 1;
        private const int IDX_TARGET = 0;
        private const int IDX_TITLE = 3;
        /// <summary>
        /// Static, so one delegate serves every instance of the control.
        /// </summary>
        private static UcValidation.EnableFetchDelegate EnableFetch;
        internal Func<BcfModel.DataModel> _GetActiveProject;
        public Func<int> _LoadIssueList;
        /// <summary>
        /// Both unit fields are static, so a value set through one instance is seen by all others.
        /// </summary>
        public static Autodesk.Navisworks.Api.Units _originalUnit;
        public static Autodesk.Navisworks.Api.Units _newUnit;
        private BcfModel.DataModel _activeProject;
        private DataTable _dataTable;
        private bool _groupHeadersOnly;
        private ListSortDirection direction;
        private DataGridViewColumn newColumn;
        private DataGridViewColumn oldColumn;
        private DataGridViewColumn previousSortedColumn;
        private ClashAssignments.ClashAssigneeIndex _clashOwner;
        private ClashReport.ClashReportWriter _clashDescription;
        private ClashReport2.ClashReportWriter _clashComment;
        private TeamMembers.TeamMemberRegistry _teamMembers;
        private ClashSnapshots.ClashSnapshotCapturer _clashSnapshot;
        private GuidData.ClashGuidCollection clashGuidList;
        /// <summary>
        /// Static, so this flag is shared by all instances rather than kept per control.
        /// </summary>
        private static bool _multipleViewpoints;
        private ImportIssueProperties _importIssueProperties;
        private bool _isInitialized;
        private uint _issueIndex;
        private DataGridViewSelectedRowCollection _selectedRows;
        private int _updateOwnerIndex;
        private bool _updateOwnerEnabled;
        private bool _lastChckGroupUseCheckState;
        private bool _lastChckGroupShowCheckState;
        public Stopwatch stopwatch;
        private List<int> fetchedTests;
        private EventHandler creatingIssuesEnd;
        private EventHandler creatingIssuesStart;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEnableFetchDelegate(UcValidation.EnableFetchDelegate EnableFetchDelegate)
        {
            // Overwrites the shared static field, so the instance that calls this last decides the
            // delegate used by every instance.
            EnableFetch = EnableFetchDelegate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TranslateCaptions()
        {
            // Each header is found by passing a numeric key to LookupById and using its result as
            // the Columns index. Because the columns are created by InitializeComponent, this must
            // only be called after construction.
            dgvValidation.Columns[LookupById(18032)].HeaderText = GetLocalizedText(AppConfiguration.NW_CLSH_COLUMN_STATUS);
            dgvValidation.Columns[LookupById(17956)].HeaderText = GetLocalizedText(AppConfiguration.NW_CLSH_COLUMN_CREATED);
            chckGroupIndividualShow.Text = GetLocalizedText(AppConfiguration.NW_CLSH_GUI_LBL_SHOW_INDIVIDUAL);
            dgvValidation.Columns[LookupById(17982)].HeaderText = GetLocalizedText(AppConfiguration.NW_CLSH_COLUMN_TITLE);
            radioGroupIndividualUse.Text = GetLocalizedText(AppConfiguration.NW_CLSH_GUI_LBL_FROM_INDIVIDUAL);
            dgvValidation.Columns[LookupById(18004)].HeaderText = GetLocalizedText(AppConfiguration.NW_CLSH_COLUMN_ASSIGNED);
            dgvAllTests.Columns[LookupById(18128)].HeaderText = GetLocalizedText(AppConfiguration.NW_CLSH_COLUMN_NR_INDIVIDUAL);
            dgvValidation.Columns[LookupById(17934)].HeaderText = GetLocalizedText(AppConfiguration.NW_CLSH_COLUMN_OBJECTS);
            dgvAllTests.Columns[LookupById(18092)].HeaderText = GetLocalizedText(AppConfiguration.NW_CLSH_COLUMN_NR_GROUP);
            dgvValidation.Columns[LookupById(17910)].HeaderText = GetLocalizedText(AppConfiguration.NW_CLSH_COLUMN_NW_STATUS);
            dgvValidation.Columns[LookupById(17882)].HeaderText = GetLocalizedText(AppConfiguration.NW_CLSH_COLUMN_NW_ASSIGNED);
            dgvAllTests.Columns[LookupById(18056)].HeaderText = GetLocalizedText(AppConfiguration.NW_CLSH_COLUMN_CLASH_TITLE);
            dgvValidation.Columns[LookupById(17860)].HeaderText = GetLocalizedText(AppConfiguration.NW_CLSH_COLUMN_NW_TITLE);
            lblTests.Text = GetLocalizedText(AppConfiguration.NW_CLSH_GUI_LBL_TESTS);
            radioGroupUse.Text = GetLocalizedText(AppConfiguration.NW_CLSH_GUI_LBL_FROM_GROUP);
            chckShowClosed.Text = GetLocalizedText(AppConfiguration.NW_CLSH_GUI_LBL_SHOW_BC_CLOSED);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UcValidation()
        {
            _dataTable = new DataTable();
            clashGuidList = new GuidData.ClashGuidCollection();
            _groupHeadersOnly = true;
            _issueIndex = uint.MaxValue;
            _updateOwnerIndex = -1;
            stopwatch = new Stopwatch();
            fetchedTests = new List<int>();
            // Creates the grids and their columns, so all the size scaling below has to come after
            // this call.
            InitializeComponent();
            // One multiplier is applied to row template heights, header heights and column widths
            // of both grids. The int casts truncate: a 22-pixel row with a factor of 1.25 gives
            // 27.5 and is stored as 27, and a factor of 1 leaves every size unchanged.
            float samplingRateMulti = GetFloatValue();
            dgvValidation.RowTemplate.Height = (int)(dgvValidation.RowTemplate.Height * samplingRateMulti);
            dgvValidation.ColumnHeadersHeight = (int)(dgvValidation.ColumnHeadersHeight * samplingRateMulti);
            foreach (DataGridViewColumn column in dgvValidation.Columns)
                column.Width = (int)(column.Width * samplingRateMulti);
            dgvAllTests.RowTemplate.Height = (int)(dgvAllTests.RowTemplate.Height * samplingRateMulti);
            dgvAllTests.ColumnHeadersHeight = (int)(dgvAllTests.ColumnHeadersHeight * samplingRateMulti);
            foreach (DataGridViewColumn column in dgvAllTests.Columns)
                column.Width = (int)(column.Width * samplingRateMulti);
        }

        public event EventHandler CreatingIssuesEnd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Lock-free add. It reads the current delegate, builds a combined one and
                // publishes it only if the field still holds what was read. If another thread
                // changed the field in between, CompareExchange returns that newer delegate, so
                // the loop retries on it and no subscription is lost. Delegate.Combine with a null
                // list returns the new handler alone.
                EventHandler creatingIssuesEventHandler = creatingIssuesEnd;
                EventHandler comparand;
                do
                {
                    comparand = creatingIssuesEventHandler;
                    EventHandler creatingIssuesEventHandler2 = (EventHandler)Delegate.Combine(comparand, value);
                    creatingIssuesEventHandler = Interlocked.CompareExchange(ref creatingIssuesEnd, creatingIssuesEventHandler2, comparand);
                }
                while (creatingIssuesEventHandler != comparand);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Same compare-and-swap loop for removal. Delegate.Remove returns null once the
                // last handler is gone, and it leaves the list as it was when the handler was
                // never subscribed.
                EventHandler creatingIssuesEventHandler = creatingIssuesEnd;
                EventHandler comparand;
                do
                {
                    comparand = creatingIssuesEventHandler;
                    EventHandler creatingIssuesEventHandler2 = (EventHandler)Delegate.Remove(comparand, value);
                    creatingIssuesEventHandler = Interlocked.CompareExchange(ref creatingIssuesEnd, creatingIssuesEventHandler2, comparand);
                }
                while (creatingIssuesEventHandler != comparand);
            }
        }

        public event EventHandler CreatingIssuesStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Same retrying compare-and-swap add as CreatingIssuesEnd, applied to the
                // creatingIssuesStart field.
                EventHandler creatingIssuesEventHandler = creatingIssuesStart;
                EventHandler comparand;
                do
                {
                    comparand = creatingIssuesEventHandler;
                    EventHandler creatingIssuesEventHandler2 = (EventHandler)Delegate.Combine(comparand, value);
                    creatingIssuesEventHandler = Interlocked.CompareExchange(ref creatingIssuesStart, creatingIssuesEventHandler2, comparand);
                }
                while (creatingIssuesEventHandler != comparand);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Retrying compare-and-swap removal on creatingIssuesStart, matching the
                // CreatingIssuesEnd accessor.
                EventHandler creatingIssuesEventHandler = creatingIssuesStart;
                EventHandler comparand;
                do
                {
                    comparand = creatingIssuesEventHandler;
                    EventHandler creatingIssuesEventHandler2 = (EventHandler)Delegate.Remove(comparand, value);
                    creatingIssuesEventHandler = Interlocked.CompareExchange(ref creatingIssuesStart, creatingIssuesEventHandler2, comparand);
                }
                while (creatingIssuesEventHandler != comparand);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasClashSelected()
        {
            // The visible grid decides the source of truth. When dgvAllTests is shown, only its
            // checkbox cells count and _dataTable is not consulted at all.
            if (dgvAllTests.Visible)
            {
                foreach (DataGridViewRow row in dgvAllTests.Rows)
                {
                    // The cast requires the clCheck column to hold checkbox cells. The method
                    // returns at the first row whose value matches the cell's TrueValue, and an
                    // empty grid falls through to false.
                    DataGridViewCheckBoxCell checkBoxCell = (DataGridViewCheckBoxCell)row.Cells["clCheck"];
                    if (checkBoxCell.Value == checkBoxCell.TrueValue)
                        return true;
                }
                return false;
            }
            // With dgvAllTests hidden, selection comes from the Sel column of _dataTable. A row
            // counts only when that value is a boxed bool equal to true, so DBNull or any other
            // type is treated as unselected, and an empty table returns false.
            foreach (DataRow row in _dataTable.Rows)
            {
                object obj = row["Sel"];
                if (obj.GetType() == typeof(bool) && (bool)obj)
                    return true;
            }
            return false;
        }
    }
}
