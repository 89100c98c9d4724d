/*
 * Sorts the issue grid when a column header is clicked and keeps the grid, its sort glyphs and the
 * row-to-issue index maps in step with the sorted data. The shared fields newColumn, direction and
 * previousSortedColumn hold the sort state: the header click handler updates them,
 * UpdateSortGlyphs draws them and RefreshIssueView3 applies them by rebuilding dataTable in sorted
 * order. The bIssuesLoading flag is raised during that rebuild, and the edit-commit and cell-click
 * handlers do nothing while it is set. The remaining helpers turn issue data into display strings,
 * logging any exception and returning an empty string instead, and flip an issue's publish flag
 * together with its grid icon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;

using Autodesk.Navisworks.Api.Plugins;
using System.Windows.Documents;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web;
using System.Xml.Serialization;
using static BCF_Manager.DlgMain;
using App.Configuration;
using IconResources;

namespace BCF_Manager
{
    public partial class DlgMain : System.Windows.Forms.UserControl
    {
        #region Issue grid

        /// <summary>
        /// A right click opens the column show/hide menu and does not sort. A left click on the
        /// column already sorted reverses the direction, and a click on any other column starts
        /// ascending, except the favorites column, which starts descending.
        /// </summary>
        private void HandleColumnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // open columns to show / hide context menu
            if (e.Button == MouseButtons.Right)
            {
                ctxIssueGridColumnSelect.Show(System.Windows.Forms.Control.MousePosition);
                return;
            }

            newColumn = dgvIssues.Columns[e.ColumnIndex];
            oldColumn = previousSortedColumn;

            // update the current column sort direction
            if ((oldColumn != null) && (oldColumn == newColumn))
                direction = (direction == ListSortDirection.Ascending) ? ListSortDirection.Descending : ListSortDirection.Ascending;
            else
                direction = ListSortDirection.Ascending;

            // the favorites column starts descending sorted
            if ((previousSortedColumn != newColumn) && (newColumn.Name == AppConfiguration.ISSUE_COLUMNNAME_FAVORITES))
                direction = ListSortDirection.Descending;

            // update the sorted column
            this.previousSortedColumn = newColumn;
            UpdateSortGlyphs();

            // The selection and current issue are read before re-sorting because the grid
            // positions they map to are renumbered by RebuildIndexMaps.
            List<uint> selectedIssues = AppConfiguration._isTileView ? GetSelectedIssueIndices() : GetSelectedListIssueIndices();
            uint currentIssue = GetSelectedIssueIndex();
            // The order matters: re-sort the table, scroll the previous current issue into view,
            // restore the selection, then refresh the view and the selected issue.
            RefreshIssueView3();
            EnsureIssueVisible(currentIssue, true);
            SelectIssues(selectedIssues);
            RefreshIssueView(true);
            SelectIssue(true);
        }

        #endregion

        /// <summary>
        /// Sets only the sort state and glyphs to ascending on the number column; dataTable is not
        /// reordered until RefreshIssueView3 runs. previousSortedColumn is left unchanged.
        /// </summary>
        private void SortByDefaultColumn()
        {
            newColumn = dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_NR];
            direction = System.ComponentModel.ListSortDirection.Ascending;
            UpdateSortGlyphs();
        }

        private void UpdateSortGlyphs()
        {
            // Every column first receives the current direction, then every column except
            // newColumn is reset to None. If newColumn is null, all glyphs end up as None.
            foreach (System.Windows.Forms.DataGridViewColumn col in dgvIssues.Columns)
            {
                col.HeaderCell.SortGlyphDirection = direction == System.ComponentModel.ListSortDirection.Ascending
                    ? System.Windows.Forms.SortOrder.Ascending
                    : System.Windows.Forms.SortOrder.Descending;

                if (col != newColumn)
                    col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
            }
        }

        private void RefreshIssueView3()
        {
            // While this flag is set, CommitGridEdits and HandleCellClick ignore grid events
            // raised by the rebuild.
            bIssuesLoading = true;

            string sortColumn;
            // With no sorted column, the table is sorted by the number column and the grid scrolls
            // back to its first row. Some display columns sort by a different data column name,
            // for example the deadline column uses a separate sort column.
            if (newColumn == null)
            {
                sortColumn = AppConfiguration.ISSUE_COLUMNNAME_NR;
                if (dgvIssues.Rows.Count > 0)
                    dgvIssues.FirstDisplayedScrollingRowIndex = 0;
            }
            else if (newColumn.Name == AppConfiguration.ISSUE_COLUMNNAME_NR)
                sortColumn = (string)GetRowValue(20076);
            else if (newColumn.Name == AppConfiguration.ISSUE_COLUMNNAME_MODIFIEDON)
                sortColumn = (string)GetRowValue(20046);
            else if (newColumn.Name == AppConfiguration.ISSUE_COLUMNNAME_FAVORITES)
                sortColumn = (string)GetRowValue(20102);
            else if (newColumn.Name == AppConfiguration.ISSUE_COLUMNNAME_DEADLINE)
                sortColumn = AppConfiguration.ISSUE_SORT_COLUMNNAME_DEADLINE;
            else
                sortColumn = newColumn.Name;

            // The sort expression is the column name followed by ASC or DESC. For example, a
            // column X sorted descending gives "X DESC".
            var dataView = new DataView(dataTable)
            {
                Sort = $"{sortColumn} {(direction == System.ComponentModel.ListSortDirection.Ascending ? "ASC" : "DESC")}"
            };

            // ToTable copies the rows in sorted order and replaces dataTable, so row positions in
            // dataTable now follow the displayed order.
            dataTable = dataView.ToTable();
            RebuildIndexMaps();
            ClearThumbnailCache();

            bIssuesLoading = false;
        }

        /// <summary>
        /// Maps each row position to the issue index stored in that row, in both directions. For
        /// rows whose index column reads 7 then 3, the item-to-issue map gets 0→7 and 1→3, and the
        /// issue-to-item map gets 7→0 and 3→1. A row whose index does not parse as an unsigned
        /// integer throws. A repeated issue index keeps only its later position in the
        /// issue-to-item map.
        /// </summary>
        private void RebuildIndexMaps()
        {
            _dictItemIndexToIssueIndex.Clear();
            _dictIssueIndexToItemIndex.Clear();
            int i = 0;
            foreach (DataRow row in dataTable.Rows)
            {
                uint issueIndex;
                if (uint.TryParse(row[AppConfiguration.ISSUE_COLUMNNAME_INDEX].ToString(), out issueIndex))
                {
                    _dictItemIndexToIssueIndex[i] = issueIndex;
                    _dictIssueIndexToItemIndex[issueIndex] = i;

                    i++;
                }
                else
                    throw new Exception();
            }
        }

        /// <summary>
        /// Commits a pending cell edit right away, so a change such as a checkbox toggle reaches
        /// the data source without the user leaving the cell.
        /// </summary>
        private void CommitGridEdits(object sender, EventArgs e)
        {
            if (this.dgvIssues.IsCurrentCellDirty)
            {
                if (bIssuesLoading == true)
                    return;
                this.dgvIssues.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Clicks on the header row (index -1) are ignored. A click on the publish column toggles
        /// that row's publish state unless the grid is being rebuilt. Any exception is logged
        /// rather than raised.
        /// </summary>
        private void HandleCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex != -1)
                {
                    if ((e.ColumnIndex == dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH].Index) && !bIssuesLoading)
                        ProcessPublishProblem(e.RowIndex);
                }
            }
            catch (Exception ex)
            {
                LogMessage(ex);
            }
        }

        /// <summary>
        /// Returns the issue title as display text, or an empty string if reading it fails.
        /// </summary>
        private string GetDisplayValue(IssueModel.Issue issue)
        {
            string title = string.Empty;

            try
            {
                title = (string)ToDisplayText(GetIssueTitle(issue));
            }
            catch (System.Exception ex)
            {
                LogMessage(ex);
            }
            return title;
        }

        /// <summary>
        /// Issues without distribution users show the localized "unassigned" text instead of a
        /// model entry.
        /// </summary>
        private string GetAssigneeText(IssueModel.Issue issue)
        {
            if (IssueHasDistributionUsers(issue))
            {
                uint issueIndex = GetIssueNr(issue);
                return GetStringByIndex(issueIndex);
            }
            return (string)GetLocalizedText(AppConfiguration.GUI_UNASSIGNED);
        }

        private string GetIndexedText(IssueModel.Issue issue)
        {
            string author = string.Empty;

            try
            {
                author = GetStringByIndex(GetIssueNr(issue));
            }
            catch (System.Exception ex)
            {
                LogMessage(ex);
            }
            return author;
        }

        /// <summary>
        /// Looks up the model entry for the issue index in the open project and converts it to
        /// display text. Any failure is logged and gives an empty string.
        /// </summary>
        private string GetStringByIndex(uint issueIndex)
        {
            string author = string.Empty;

            try
            {
                author = (string)ToDisplayText(GetModelEntry(GetOpenProject(AppConfiguration.mDataModel), issueIndex));
            }
            catch (System.Exception ex)
            {
                LogMessage(ex);
            }
            return author;
        }

        private string GetStringForIssue(IssueModel.Issue issue)
        {
            string priority = string.Empty;

            try
            {
                priority = (string)GetModelValue(GetOpenProject(AppConfiguration.mDataModel), GetIssueNr(issue));
            }
            catch (System.Exception ex)
            {
                LogMessage(ex);
            }
            return priority;
        }

        /// <summary>
        /// Builds one text per issue index position through the context and joins them with the
        /// separator string. ToArray runs the lookups inside the try block, so their exceptions are
        /// caught and logged.
        /// </summary>
        private string JoinIssueIndices(IssueModel.Issue issue)
        {
            IssueRangeContext context = new IssueRangeContext();
            context.issue = issue;
            string resultStr = string.Empty;
            context.project = (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);

            try
            {
                IEnumerable<string> items = Enumerable.Range(0, (int)GetIssueIndexCount(context.issue)).Select<int, string>(context.GetItemText).ToArray();
                resultStr = string.Join((string)GetRowValue(21818), items);
            }
            catch (System.Exception ex)
            {
                LogMessage(ex);
            }
            return resultStr;
        }

        private string JoinIssueValues(IssueModel.Issue issue)
        {
            IssueValueContext context = new IssueValueContext();
            context.issue = issue;
            string resultStr = string.Empty;

            try
            {
                // Each position is turned into a user record and then into its text. string.Join
                // enumerates this lazy sequence inside the try block.
                IEnumerable<string> values = Enumerable.Range(0, (int)GetIssueUserCount(context.issue))
                    .Select<int, MarkupModels.UserRecord>(context.GetUser)
                    .Select<MarkupModels.UserRecord, string>(ColumnDelegateCache.Handlers.GetUserText);
                resultStr = string.Join((string)GetRowValue(21818), values);
            }
            catch (System.Exception ex)
            {
                LogMessage(ex);
            }
            return resultStr;
        }

        /// <summary>
        /// Sets the issue's flag to the opposite of its current published state and updates the row
        /// icon to match. Unpublishing and publishing each record an analytics event. When the web
        /// service is disabled, an issue being marked for publishing gets its own icon and no event
        /// is recorded.
        /// </summary>
        private void UpdatePublishFlag(ref IssueModel.Issue issue, DataRow dataRow)
        {
            bool published = IsIssuePublished(issue);

            SetEntryFlag(issue, !published);
            if (published)
            {
                TrackEvent(GetAnalyticsCategory2(), GetUnpublishEventName());
                dataRow[AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH] = IconHelper.LoadBitmap((string)GetRowValue(21618));
            }
            else if (!AppConfiguration.mWS_Params.IsEnabled)
                dataRow[AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH] = IconHelper.LoadBitmap((string)GetRowValue(21594));
            else
            {
                TrackEvent(GetAnalyticsCategory2(), GetPublishEventName());
                dataRow[AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH] = IconHelper.LoadBitmap((string)GetRowValue(21550));
            }
        }
    }
}
