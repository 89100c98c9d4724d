/*
 * Applies a red, yellow or green favorite color to the issues picked by a right-click in the main
 * dialog's issue list, then brings the display up to date. Run reads the selection, sends the
 * chosen color command to one per-color method, and each of those rebuilds the favorite colors of
 * every selected issue through UpdateIssueTile and redraws its row. After the change, Run logs an
 * analytics event and then re-filters or repaints the active grid or tile view. When the list is
 * sorted by status, it also restores the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using App.Configuration;
using Execution;

namespace BCF_Manager
{
    public partial class DlgMain : System.Windows.Forms.UserControl
    {
        internal partial class FavoritesContextMenuHandler : IRunnable
        {
            #region Run (Sub)

            /// <summary>
            /// Both lists are built from the same ItemData sequence, so position i in one matches
            /// position i in the other.
            /// </summary>
            public void Run()
            {
                List<IssueModel.Issue> selectedIssues = mRightClickEventData.ItemData.Select(itemData => itemData.Issue).ToList();
                List<uint> selectedIssueIndices = mRightClickEventData.ItemData.Select(itemData => itemData.IssueIndex).ToList();

                // With nothing selected, no color changes, no analytics event and no redraw take
                // place.
                if (0 == selectedIssues.Count)
                    return;

                // The counts must match because later steps pair each issue with the index at the
                // same position.
                if (selectedIssueIndices.Count != selectedIssues.Count)
                    return;

                // Any other command value changes no colors, but the analytics event and the
                // refresh below still run.
                switch (mContextMenuFavoritesCommand)
                {
                    case FavoriteColor.SetRedFavorites:
                        ShouldSetRedFavorites();
                        break;
                    case FavoriteColor.SetYellowFavorites:
                        ShouldSetYellowFavorites();
                        break;
                    case FavoriteColor.SetGreenFavorites:
                        ShouldSetGreenFavorites();
                        break;
                }

                SharedAnalytics.TrackEvent(AnalyticsCategories.IssueManagement, AnalyticsEvents.SetFavorite);

                // In favorites-only mode the filter is applied again so the view reflects the new
                // colors; otherwise only the visible grid or tile view is repainted.
                if (mDlgMain.ShouldShowFavoritesOnly())
                {
                    mDlgMain.FilterFavoriteIssues(selectedIssues, selectedIssueIndices, false);
                }
                else if (!AppConfiguration._isTileView)
                {
                    mDlgMain.dgvIssues.Invalidate();
                }
                else
                {
                    mDlgMain.lvIssueTiles.Invalidate();
                }

                // newColumn is null when no sort column is set, so the status branch is skipped.
                string sortColumnName = (null == mDlgMain.newColumn) ? null : mDlgMain.newColumn.Name;
                if (AppConfiguration.ISSUE_COLUMNNAME_STATUS == sortColumnName)
                {
                    mDlgMain.RefreshIssueView3();
                    // The early return on an empty selection makes index 0 valid here.
                    mDlgMain.EnsureIssueVisible(selectedIssueIndices[0], false);
                    mDlgMain.SelectIssues(selectedIssueIndices);
                    mDlgMain.RefreshIssueView(true);
                    mDlgMain.SelectIssue(true);
                }

                mDlgMain.UpdateToolbarState();
            }

            #endregion

            #region private bool ShouldSetRedFavorites (Function)

            private bool ShouldSetRedFavorites()
            {
                bool changed = false;
                // Works as a toggle: if all or none of the selection is red, setRed is false and
                // each item flips its own red flag. If the selection is mixed, setRed is true and
                // every item becomes red. For example, with two of three items red, all three end
                // up red.
                bool setRed = !mRightClickEventData.AllInFavoritesSetRed && !mRightClickEventData.NoneInFavoritesSetRed;

                foreach (var itemData in mRightClickEventData.ItemData)
                {
                    UpdateIssueTile(itemData.Issue, itemData.ItemIndex, setRed || !itemData.IsInFavoritesSetRed, itemData.IsInFavoritesSetYellow, itemData.IsInFavoritesSetGreen);
                    mDlgMain.UpdateIssueRow(itemData.Issue, itemData.IssueIndex);

                    // changed is set when at least one item leaves with red on.
                    if (setRed || !itemData.IsInFavoritesSetRed)
                        changed = true;
                }
                return changed;
            }

            #endregion

            #region private bool ShouldSetYellowFavorites (Function)

            private bool ShouldSetYellowFavorites()
            {
                bool changed = false;
                // Same toggle rule as red, applied to yellow only; the red and green flags keep
                // each item's current state.
                bool setYellow = !mRightClickEventData.AllInFavoritesSetYellow && !mRightClickEventData.NoneInFavoritesSetYellow;

                foreach (var itemData in mRightClickEventData.ItemData)
                {
                    UpdateIssueTile(itemData.Issue, itemData.ItemIndex, itemData.IsInFavoritesSetRed, setYellow || !itemData.IsInFavoritesSetYellow, itemData.IsInFavoritesSetGreen);
                    mDlgMain.UpdateIssueRow(itemData.Issue, itemData.IssueIndex);

                    if (setYellow || !itemData.IsInFavoritesSetRed)
                        changed = true;
                }
                return changed;
            }

            #endregion

            #region private bool ShouldSetGreenFavorites (Function)

            private bool ShouldSetGreenFavorites()
            {
                bool changed = false;
                // Same toggle rule as red, applied to green only; the red and yellow flags keep
                // each item's current state.
                bool setGreen = !mRightClickEventData.AllInFavoritesSetGreen && !mRightClickEventData.NoneInFavoritesSetGreen;

                foreach (var itemData in mRightClickEventData.ItemData)
                {
                    UpdateIssueTile(itemData.Issue, itemData.ItemIndex, itemData.IsInFavoritesSetRed, itemData.IsInFavoritesSetYellow, setGreen || !itemData.IsInFavoritesSetGreen);
                    mDlgMain.UpdateIssueRow(itemData.Issue, itemData.IssueIndex);

                    if (setGreen || !itemData.IsInFavoritesSetRed)
                        changed = true;
                }
                return changed;
            }

            #endregion

            #region UpdateIssueTile (Sub)

            /// <summary>
            /// Rebuilds an issue's favorites from the three flags: color codes 0, 1 and 2 stand for
            /// red, yellow and green. Any exception goes to AppConfiguration.ResetState and does
            /// not reach the caller.
            /// </summary>
            private void UpdateIssueTile(IssueModel.Issue issue, int itemIndex, bool isRed, bool isYellow, bool isGreen)
            {
                try
                {
                    // Clearing first makes the three flags set the full result rather than add to
                    // existing colors.
                    issue.ClearFavorites();

                    if (isRed)
                        issue.ApplyFavoriteColor(0u);

                    if (isYellow)
                        issue.ApplyFavoriteColor(1u);

                    if (isGreen)
                        issue.ApplyFavoriteColor(2u);

                    // The favorite flag is set to true even when all three color flags are false.
                    issue.SetFavoriteFlag(true);
                }
                catch (Exception ex)
                {
                    AppConfiguration.ResetState(ex);
                }
            }

            #endregion
        }
    }
}
