/*
 * Runs two deferred jobs against the main issue dialog. IssueCommentUpdater clears the viewpoint
 * selection of a selected comment and, only when something was cleared, re-syncs that one issue
 * and refreshes its row, the details pane, the toolbar and whichever issue view is active.
 * IssueApprovalTask approves or rejects the issues carried by a right-click event, skips those
 * that do not allow the operation, then records analytics, syncs and refreshes the view. Both keep
 * the DlgMain passed to them and call its members directly, and AppConfiguration._isTileView
 * decides whether the tile list or the grid is invalidated and focused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using App.Configuration;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        /// <summary>
        /// Stores the dialog, issue and both indices at construction and does nothing until Run is
        /// called.
        /// </summary>
        internal class IssueCommentUpdater : Execution.IRunnable
        {
            private readonly DlgMain mDlgMain;
            private readonly IssueModel.Issue mIssue;
            private readonly uint mIssueIndex;
            private readonly uint mCommentIndex;

            public IssueCommentUpdater(DlgMain dlgMain, IssueModel.Issue issue, uint issueIndex, uint commentIndex)
            {
                mDlgMain = dlgMain;
                mIssue = issue;
                mIssueIndex = issueIndex;
                mCommentIndex = commentIndex;
            }

            public void Run()
            {
                try
                {
                    // An index at or past the comment count ends Run with no change, e.g. index 3
                    // on an issue with 3 comments.
                    if (mCommentIndex < mIssue.GetCommentCount())
                    {
                        CommentModel.Comment2 comment = mIssue.GetComment(mCommentIndex);
                        // Becomes true only when a selected comment's viewpoint had a selection
                        // that was cleared, so every refresh below is skipped otherwise.
                        bool selectionCleared = false;

                        if (comment.IsSelected())
                        {
                            AttachmentLibrary.Viewpoint2 viewpoint = comment.GetViewpoint();
                            if (viewpoint.HasSelection())
                            {
                                viewpoint.ClearSelection();
                                selectionCleared = true;
                            }
                        }

                        if (selectionCleared)
                        {
                            mDlgMain.SelectIssue(mIssue);

                            // A one-element list, because SyncIssues and RefreshIssueTiles take
                            // lists of indices.
                            IList<uint> issueIndices = new List<uint>() { mIssueIndex };
                            // The sync is skipped when the issue list is not ready, but the row
                            // and view refresh still run.
                            if (mDlgMain.IsIssueListReady())
                            {
                                IList<IssueModel.Issue> issues = new List<IssueModel.Issue>() { mIssue };
                                mDlgMain.SyncIssues(issues, issueIndices, false);
                            }

                            // Maps the issue index to its data table row; an index missing from
                            // the dictionary throws, and the catch below receives it.
                            DataRow row = mDlgMain.dataTable.Rows[mDlgMain._dictIssueIndexToItemIndex[mIssueIndex]];
                            mDlgMain.SetIssueRowPublishState(mIssue, row);

                            if (AppConfiguration._isTileView)
                                mDlgMain.lvIssueTiles.Invalidate();
                            else
                                mDlgMain.dgvIssues.Invalidate();

                            mDlgMain.UpdateViewpointButtons(mIssueIndex);
                            mDlgMain.ucIssueDetails.ReloadIssueData();
                            // Set after ReloadIssueData so the details pane again points at the
                            // comment whose selection was cleared.
                            mDlgMain.ucIssueDetails.CommentsSelectedCommentIndex = mCommentIndex;
                            mDlgMain.UpdateToolbarState();
                            mDlgMain.RefreshIssueSection(IssueSection.IssuesSection, false);

                            if (AppConfiguration._isTileView)
                            {
                                mDlgMain.RefreshIssueTiles(issueIndices);
                                mDlgMain.lvIssueTiles.Focus();
                            }
                            else
                            {
                                mDlgMain.dgvIssues.Focus();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during the update goes to ResetState instead of leaving Run.
                    AppConfiguration.ResetState(ex);
                }
            }
        }

        internal partial class IssueApprovalTask : Execution.IRunnable
        {
            private readonly DlgMain mDlgMain;
            private readonly DlgMain.ApprovalCommand mApprovalCommand;
            private readonly ViewEvents.RightClickEventData mRightClickEventData;

            public IssueApprovalTask(DlgMain dlgMain, DlgMain.ApprovalCommand approvalCommand, ViewEvents.RightClickEventData rightClickEventData)
            {
                mDlgMain = dlgMain;
                mApprovalCommand = approvalCommand;
                mRightClickEventData = rightClickEventData;
            }

            public void Run()
            {
                // Both lists are built from ItemData in the same order, so position i in each
                // refers to the same item; they include items skipped below.
                List<IssueModel.Issue> issues = mRightClickEventData.ItemData.Select(item => item.Issue).ToList();
                List<uint> issueIndices = mRightClickEventData.ItemData.Select(item => item.IssueIndex).ToList();

                bool anyChanged = false;
                bool approve = mApprovalCommand == DlgMain.ApprovalCommand.Approve;

                IssueOperationCatalog.IssueOperation operation = approve
                    ? IssueOperationCatalog.IssueOperation.ApproveIssue
                    : IssueOperationCatalog.IssueOperation.RejectIssue;

                foreach (IssueRecords.ListItem item in mRightClickEventData.ItemData)
                {
                    // Items that disallow approving or rejecting are left untouched and do not
                    // count as a change.
                    if (!item.Issue.IsOperationAllowed(operation))
                        continue;

                    anyChanged = true;
                    item.Issue.Approve(approve);
                    mDlgMain.SelectIssue(item.Issue);
                    mDlgMain.UpdateIssueRow(item.Issue, item.IssueIndex);
                }

                // With no item changed, no analytics event is sent and nothing is synced or
                // refreshed.
                if (!anyChanged)
                    return;

                if (approve)
                    SharedAnalytics.TrackEvent(AnalyticsCategories.IssueManagement, AnalyticsEvents.ApproveIssue);
                else
                    SharedAnalytics.TrackEvent(AnalyticsCategories.IssueManagement, AnalyticsEvents.RejectIssue);

                if (mDlgMain.IsIssueListReady())
                    mDlgMain.SyncIssues(issues, issueIndices, false);

                DataGridViewColumn column = mDlgMain.newColumn;
                // A null column yields a null name, which matches the approval column name only if
                // that constant is also null.
                string columnName = column == null ? null : column.Name;
                if (AppConfiguration.ISSUE_COLUMNNAME_APPROVAL == columnName)
                {
                    // The current index is read before ResetCurrent runs, so the view can scroll
                    // back to it before the changed issues are selected again.
                    uint currentIndex = GetCurrentIndex(mDlgMain);
                    ResetCurrent(mDlgMain);
                    mDlgMain.EnsureIssueVisible(currentIndex, true);
                    mDlgMain.SelectIssues(issueIndices);
                }

                // Runs whenever at least one issue changed, whichever column is current.
                mDlgMain.RefreshIssueView(true);
                mDlgMain.SelectIssue(true);
            }
        }
    }
}
