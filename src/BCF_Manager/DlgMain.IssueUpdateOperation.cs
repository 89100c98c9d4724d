/*
 * Pushes newly selected issues through an update step and redraws them. Run compares the current
 * selection's keys (from eEJ6UNStPr) with the set AutoSyncState kept from the previous run, stores
 * the current keys in their place, and sends each issue that was not selected before and for which
 * FcHsALbwSi is false through IwLAHeVcoL and a row redraw. When any issue changed, it refreshes
 * the tiles, the visible view and the toolbar. IssueActionAdapter wraps either a status change for
 * a list of issues or a context-menu command, and its Run picks one of the two paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using App.Configuration;
using Execution;
using IssueIndexing;

namespace BCF_Manager
{
    public partial class DlgMain : System.Windows.Forms.UserControl
    {
        internal partial class IssueUpdateOperation : IssueOperationBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Run()
            {
                // Returning here leaves the stored selection as it was, so the next allowed run
                // still compares against the older selection.
                if (!mDlgMain.CanAutoSync())
                {
                    return;
                }
                // A suspended pull also keeps the stored selection unchanged.
                if (mAutoSyncState.AutoSyncPullSuspended)
                {
                    return;
                }

                List<IssueModel.Issue> newlySelectedIssues = new List<IssueModel.Issue>();
                List<uint> newlySelectedIssueIndices = new List<uint>();

                // Walks by position so each issue is paired with the index at the same position in
                // mIssueIndices. Example: if the last selection was {"A"} and the current one is
                // A, B, only B and its index are collected.
                foreach (int index in Enumerable.Range(0, mIssues.Count))
                {
                    IssueModel.Issue issue = mIssues[index];
                    if (mAutoSyncState.IssueGuidsLastSelection.Contains(issue.eEJ6UNStPr()))
                    {
                        continue;
                    }
                    newlySelectedIssues.Add(issue);
                    newlySelectedIssueIndices.Add(mIssueIndices[index]);
                }

                // The stored set is replaced only after the comparison, and even when nothing is
                // new. An issue therefore counts as new only in the first run in which it appears
                // selected, and counts as new again after it is deselected and reselected.
                mAutoSyncState.IssueGuidsLastSelection.Clear();
                foreach (string guid in mIssues.Select(issue => issue.eEJ6UNStPr()))
                {
                    mAutoSyncState.IssueGuidsLastSelection.Add(guid);
                }

                // With no new issues, no row, tile or toolbar work is done.
                if (newlySelectedIssues.Count == 0)
                {
                    return;
                }
                if (newlySelectedIssueIndices.Count != newlySelectedIssues.Count)
                {
                    return;
                }

                bool anyUpdated = false;
                IEnumerable<IndexedIssue<IssueModel.Issue, uint>> entries = Enumerable.Range(0, newlySelectedIssues.Count)
                    .Select(i => new IndexedIssue<IssueModel.Issue, uint>(newlySelectedIssues[i], newlySelectedIssueIndices[i]));
                foreach (IndexedIssue<IssueModel.Issue, uint> entry in entries)
                {
                    // Issues for which FcHsALbwSi returns true are skipped and do not count
                    // towards anyUpdated.
                    if (entry.issue.FcHsALbwSi())
                    {
                        continue;
                    }
                    entry.issue.IwLAHeVcoL();
                    // The row is redrawn right after IwLAHeVcoL, so it shows the issue's state
                    // after that call.
                    mDlgMain.UpdateIssueRow(entry.issue, entry.issueIndex);
                    anyUpdated = true;
                }

                if (!anyUpdated)
                {
                    return;
                }

                // Receives the index of every newly selected issue, including the skipped ones.
                mDlgMain.RefreshIssueTiles(newlySelectedIssueIndices);
                // Only the view that is shown now is redrawn, chosen by the tile-view flag.
                if (AppConfiguration._isTileView)
                {
                    mDlgMain.lvIssueTiles.Refresh();
                }
                else
                {
                    mDlgMain.dgvIssues.Refresh();
                }
                mDlgMain.UpdateToolbarState();
            }
        }

        /// <summary>
        /// Holds the state that carries from one IssueUpdateOperation run to the next.
        /// </summary>
        internal class AutoSyncState
        {
            private ISet<string> mIssueGuidsLastSelection;

            private bool mAutoSyncPullSuspended;
            public bool AutoSyncPullSuspended
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mAutoSyncPullSuspended;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    mAutoSyncPullSuspended = value;
                }
            }
            public ISet<string> IssueGuidsLastSelection
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return mIssueGuidsLastSelection;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public AutoSyncState()
            {
                // The set ignores case under the invariant culture, so "ab" and "AB" count as the
                // same key.
                mIssueGuidsLastSelection = new HashSet<string>((IEqualityComparer<string>)GetInvariantComparer());
                // Pulling starts enabled.
                mAutoSyncPullSuspended = false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ClearIssueGuids()
            {
                ClearStringSet(mIssueGuidsLastSelection);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetInvariantComparer()
            {
                // The comparer is returned as an object and cast back in the constructor.
                return (object)StringComparer.InvariantCultureIgnoreCase;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ClearStringSet(object set)
            {
                ((ICollection<string>)set).Clear();
            }
        }

        internal partial class IssueActionAdapter : IRunnable
        {
            private readonly DlgMain mDlgMain;
            private readonly List<IssueModel.Issue> mIssues;
            private readonly List<uint> mIssueIndices;
            /// <summary>
            /// mStatus and mAnalyticsEvent are set only by the first constructor.
            /// </summary>
            private readonly uint mStatus;
            private readonly string mAnalyticsEvent;
            private readonly ContextMenuStatus mContextMenuStatusCommand;
            private readonly ViewEvents.RightClickEventData mRightClickEventData;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public IssueActionAdapter(DlgMain dlgMain, List<IssueModel.Issue> issues, List<uint> issueIndices, uint status, string analyticsEvent)
            {
                mDlgMain = dlgMain;
                mIssues = issues;
                mIssueIndices = issueIndices;
                mStatus = status;
                mAnalyticsEvent = analyticsEvent;
                // NoCommand makes Run take the RunStatusCommand path.
                mContextMenuStatusCommand = ContextMenuStatus.NoCommand;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public IssueActionAdapter(DlgMain dlgMain, ContextMenuStatus command, ViewEvents.RightClickEventData eventData)
            {
                mDlgMain = dlgMain;
                // Any command other than NoCommand makes Run call DispatchStatusCommand.
                mContextMenuStatusCommand = command;
                mRightClickEventData = eventData;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Run()
            {
                if (mContextMenuStatusCommand != ContextMenuStatus.NoCommand)
                {
                    DispatchStatusCommand();
                }
                else
                {
                    RunStatusCommand();
                }
            }
        }
    }
}
