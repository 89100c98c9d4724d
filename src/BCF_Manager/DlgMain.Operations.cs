/*
 * Implements commands that the main issue dialog runs through IRunnable: refreshing the auto-sync
 * menu item, toggling auto-sync, and pushing edited issues back into the visible issue grid or
 * tile list. The toggle command flips the static AppConfiguration flag, reports the new state to
 * analytics, saves settings, refreshes the dialog's menu state and then enables the notified-users
 * selector only when it holds issues. Issue operations share a base that keeps the dialog, an
 * auto-sync state, an issue list and a parallel list of issue indices. IssueAddOperation walks
 * those lists together, processes and redraws each eligible issue, then refreshes the active view
 * and the dependent panels. Every constructor calls StartupHelper.WarmUp before storing anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using App.Startup;
using Execution;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        internal partial class AutoSyncMenuUpdater : IRunnable
        {
            /// <summary>
            /// Warm-up and InitializeInstance run before the dialog is stored, and Run reads
            /// mDlgMain without a null check, so a null dialog fails when Run is called.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public AutoSyncMenuUpdater(DlgMain dialog)
            {
                EnsureInitialized();
                InitializeInstance(this);
                mDlgMain = dialog;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Run()
            {
                // The enabled state is recomputed from the dialog's web-service check on every
                // call, so Run has to be called again whenever that check's result may have
                // changed.
                SetEnabledState(mDlgMain.tsMenuItem_AutoSync, QueryWebServiceEnabled(mDlgMain));
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void EnsureInitialized()
            {
                StartupHelper.WarmUp();
            }
            /// <summary>
            /// The parameter is typed object and cast to DlgMain, so passing any other type throws
            /// InvalidCastException.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool QueryWebServiceEnabled(object dialog)
            {
                return ((DlgMain)dialog).IsWebServiceEnabled();
            }
            /// <summary>
            /// The item must be a ToolStripItem; the cast throws for other types.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetEnabledState(object item,  bool enabled)
            {
                ((ToolStripItem)item).Enabled = enabled;
            }
        }

        internal partial class AutoSyncToggleCommand : IRunnable
        {
            private readonly DlgMain mDlgMain;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public AutoSyncToggleCommand(DlgMain dialog)
            {
                EnsureLoaded();
                InitializeInstance(this);
                mDlgMain = dialog;
            }

            /// <summary>
            /// Each call inverts the current auto-sync flag, then records, saves and redraws in
            /// that order.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Run()
            {
                SetAutoSyncEnabled(!IsAutoSyncEnabled());

                object analyticsEvent;
                // The flag is read again after being set, so the tracked event matches the new
                // state: false becomes true and AutoSyncOn is tracked, true becomes false and
                // AutoSyncOff is tracked.
                if (IsAutoSyncEnabled())
                {
                    analyticsEvent = GetAutoSyncOnEvent();
                }
                else
                {
                    analyticsEvent = GetAutoSyncOffEvent();
                }
                TrackAnalyticsEvent(GetAnalyticsCategory(), (string)analyticsEvent);

                // Settings are saved only after the analytics event, and the menu is refreshed
                // after the save, so the redraw sees the persisted value.
                PersistSettings();
                RefreshMainView(mDlgMain);

                DlgMain dialog = mDlgMain;
                IList<IssueModel.Issue> issues = mDlgMain.ucSelectNotifiedUsers.Issues;
                bool hasIssues;
                // A null issue list and an empty list both leave the notified-users selector
                // disabled; one or more issues enable it.
                if (issues == null)
                {
                    hasIssues = false;
                }
                else
                {
                    hasIssues = CountIssues(issues) > 0;
                }
                SetNotifiedUsersEnabled(dialog, hasIssues);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void EnsureLoaded()
            {
                StartupHelper.WarmUp();
            }
            /// <summary>
            /// The flag is static on AppConfiguration, so every instance of this command, and any
            /// other reader of the flag, sees the same value.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool IsAutoSyncEnabled()
            {
                return AppConfiguration.isAutoSyncEnabled;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAutoSyncEnabled(bool enabled)
            {
                AppConfiguration.isAutoSyncEnabled = enabled;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetAutoSyncOffEvent()
            {
                return AnalyticsEvents.AutoSyncOff;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetAutoSyncOnEvent()
            {
                return AnalyticsEvents.AutoSyncOn;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetAnalyticsCategory()
            {
                return AnalyticsCategories.BIMcollab;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void TrackAnalyticsEvent(object category, object eventName)
            {
                // Category and event name are cast to string, so the AnalyticsCategories and
                // AnalyticsEvents values must be strings.
                SharedAnalytics.TrackEvent((string)category, (string)eventName);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void PersistSettings()
            {
                AppConfiguration.SaveSettingsToRegistry();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RefreshMainView(object dialog)
            {
                ((DlgMain)dialog).UpdateAutoSyncMenuState();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int CountIssues(object issues)
            {
                return ((ICollection<IssueModel.Issue>)issues).Count;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetNotifiedUsersEnabled(object dialog, bool enabled)
            {
                ((DlgMain)dialog).UpdateSelectNotifiedUserState(enabled);
            }
        }

        /// <summary>
        /// Base for commands that act on a batch of issues; subclasses read the protected fields in
        /// their Run.
        /// </summary>
        internal abstract class IssueOperationBase : IRunnable
        {
            #region Protected Fields

            protected readonly DlgMain mDlgMain;
            protected readonly AutoSyncState mAutoSyncState;
            /// <summary>
            /// The issues and the indices are parallel: position i in mIssueIndices gives the
            /// dialog-wide index of mIssues[i].
            /// </summary>
            protected IList<IssueModel.Issue> mIssues;
            protected IList<uint> mIssueIndices;

            #endregion

            #region Constructors

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected IssueOperationBase(DlgMain dialog, AutoSyncState autoSyncState, IList<IssueModel.Issue> issues, IList<uint> issueIndices)
            {
                StartupHelper.WarmUp();
                mDlgMain = dialog;
                mAutoSyncState = autoSyncState;
                // Null lists become empty lists, so a subclass loop over them runs zero times
                // instead of throwing.
                mIssues = issues ?? new List<IssueModel.Issue>();
                mIssueIndices = issueIndices ?? new List<uint>();
            }

            #endregion

            #region Public Methods

            public abstract void Run();

            #endregion
        }

        internal class IssueAddOperation : IssueOperationBase
        {
            private readonly bool mIsIssueAdd;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public IssueAddOperation(DlgMain dialog, AutoSyncState autoSyncState, IList<IssueModel.Issue> issues, IList<uint> issueIndices, bool isIssueAdd) : base(dialog, autoSyncState, issues, issueIndices)
            {
                // Runs the warm-up again after the base constructor's own call.
                StartupHelper.WarmUp();
                mIsIssueAdd = isIssueAdd;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void Run()
            {
                // When the issue view is not ready the whole batch is skipped: nothing is
                // processed and nothing is refreshed.
                if (!IsDialogReady(mDlgMain))
                {
                    return;
                }

                bool anyUpdated = false;
                // The count is read once, so for three issues the loop visits 0, 1 and 2; the same
                // position is used for both parallel lists, so mIssueIndices must be at least as
                // long as mIssues or indexing it throws ArgumentOutOfRangeException.
                IEnumerator<int> enumerator = Enumerable.Range(0, GetIssueCount(mIssues)).GetEnumerator();
                try
                {
                    while (MoveNextIndex(enumerator))
                    {
                        int item = enumerator.Current;
                        IssueModel.Issue issueInfo = mIssues[item];
                        // Ineligible issues get no processing, no view update, and do not count
                        // toward the final refresh.
                        if (IsIssueEligible(issueInfo))
                        {
                            try
                            {
                                // The dialog's publishIssueProblems value and the inverse of
                                // robotModeActive are passed along; any exception is discarded, so
                                // the row and tile are still redrawn for this issue.
                                AppConfiguration.ProcessEntry(issueInfo, mDlgMain.publishIssueProblems, !AppConfiguration.robotModeActive);
                            }
                            catch (Exception)
                            {
                            }

                            // The grid row is located by the stored dialog-wide index, not by the
                            // loop position.
                            ApplyIssueToView(mDlgMain, issueInfo, mIssueIndices[item]);

                            // Tile text is rebuilt only in tile view and only when the issue index
                            // has a tile item; unmapped issues are updated by ApplyIssueToView
                            // alone.
                            if (AppConfiguration._isTileView && mDlgMain._dictIssueIndexToItemIndex.ContainsKey(mIssueIndices[item]))
                            {
                                // Data rows and tile items share positions: if issue index 7 maps
                                // to item 2, row 2 of dataTable supplies the text for tile item 2.
                                DataRow dataRow = (DataRow)GetRowAt(GetDataRows(mDlgMain.dataTable), mDlgMain._dictIssueIndexToItemIndex[mIssueIndices[item]]);
                                // The virtual-item handler is called directly with the mapped item
                                // index to obtain the ListViewItem, whose text is then overwritten
                                // with freshly built tile text.
                                RetrieveVirtualItemEventArgs retrieveVirtualItemEventArgs = new RetrieveVirtualItemEventArgs(mDlgMain._dictIssueIndexToItemIndex[mIssueIndices[item]]);
                                // lvIssueTiles is passed as the sender, as if the list view itself
                                // had requested that item.
                                HandleVirtualItem(mDlgMain, mDlgMain.lvIssueTiles, retrieveVirtualItemEventArgs);
                                SetItemText(GetEventItem(retrieveVirtualItemEventArgs), BuildItemText(mDlgMain, dataRow));
                            }

                            // Set once any eligible issue was handled, even if ProcessEntry threw
                            // for it.
                            anyUpdated = true;
                        }
                    }
                }
                finally
                {
                    // The finally block disposes the enumerator even when an update throws partway
                    // through the batch.
                    if (enumerator != null)
                    {
                        DisposeEnumerator(enumerator);
                    }
                }

                // With no eligible issues, no control or panel is refreshed.
                if (!anyUpdated)
                {
                    return;
                }

                // Only the control for the current view mode is repainted; the hidden one keeps
                // its old drawing until it is refreshed elsewhere.
                if (AppConfiguration._isTileView)
                {
                    RefreshControl(mDlgMain.lvIssueTiles);
                }
                else
                {
                    RefreshControl(mDlgMain.dgvIssues);
                }

                // Quick edit receives the full batch, ineligible issues included.
                mDlgMain.ucQuickEditIssues.SetIssues(mIssues);
                // Details are refreshed after quick edit gets the new list, and the toolbar state
                // is updated last.
                RefreshIssueDetails(mDlgMain.ucIssueDetails);
                RefreshUiState(mDlgMain);
            }

            /// <summary>
            /// Each helper below casts its object arguments to the concrete type and throws
            /// InvalidCastException on any other type.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool IsDialogReady(object dialog)
            {
                return ((DlgMain)dialog).IsIssueViewReady();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetIssueCount(object issues)
            {
                return ((ICollection<IssueModel.Issue>)issues).Count;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool IsIssueEligible(object issue)
            {
                return ((IssueModel.Issue)issue).IsEligible();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void ApplyIssueToView(object dialog, object issue, uint issueIndex)
            {
                ((DlgMain)dialog).UpdateIssueRow((IssueModel.Issue)issue, issueIndex);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataRows(object table)
            {
                return ((DataTable)table).Rows;
            }
            /// <summary>
            /// The index is not range-checked here; an item index beyond the table's rows throws
            /// from the collection indexer.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRowAt(object rows, int index)
            {
                return ((DataRowCollection)rows)[index];
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void HandleVirtualItem(object dialog, object sender, object args)
            {
                ((DlgMain)dialog).OnRetrieveVirtualItem(sender, (RetrieveVirtualItemEventArgs)args);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEventItem(object args)
            {
                return ((RetrieveVirtualItemEventArgs)args).Item;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object BuildItemText(object dialog, object row)
            {
                return ((DlgMain)dialog).GetTileText((DataRow)row);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetItemText(object item, object text)
            {
                ((ListViewItem)item).Text = (string)text;
            }
            /// <summary>
            /// Advances through the non-generic IEnumerator interface, which the Range enumerator
            /// implements.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool MoveNextIndex(object enumerator)
            {
                return ((System.Collections.IEnumerator)enumerator).MoveNext();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void DisposeEnumerator(object enumerator)
            {
                ((IDisposable)enumerator).Dispose();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RefreshControl(object control)
            {
                ((Control)control).Refresh();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RefreshIssueDetails(object details)
            {
                ((UcIssueDetails)details).RefreshDetails();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RefreshUiState(object dialog)
            {
                ((DlgMain)dialog).UpdateToolbarState();
            }
        }

        internal partial class IssueUpdateOperation : IssueOperationBase
        {
            /// <summary>
            /// Forwards all arguments to the base constructor, which replaces null lists with empty
            /// ones, then runs the warm-up again.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public IssueUpdateOperation(DlgMain dialog, AutoSyncState autoSyncState, IList<IssueModel.Issue> issues, IList<uint> issueIndices) : base(dialog, autoSyncState, issues, issueIndices)
            {
                StartupHelper.WarmUp();
            }
        }
    }
}
