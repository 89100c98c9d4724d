using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using App.Configuration;

namespace BCF_Manager
{
    public partial class DlgMain : System.Windows.Forms.UserControl
    {
        #region Synchronization (tiles and grid lines)

        /// <summary>
        /// This function selects the tile of the issue to jump to (if requested) and applies the current selection.
        /// </summary>
        private void SyncTileSelection()
        {
            try
            {
                // if we need to jump to an item, select it and de-select all other tiles
                if (_jumpToItem)
                {
                    // -1 is the fallback when the issue has no tile; the loop below is then
                    // skipped and the current selection is kept.
                    int it = -1;

                    if (_dictIssueIndexToItemIndex.TryGetValue(_issueIndexToJumpTo, out it))
                    {
                        for (int i = 0; i < lvIssueTiles.Items.Count; ++i)
                        {
                            // Every tile except the target is deselected, so the jump leaves
                            // exactly one selected tile.
                            if (i != it)
                            {
                                // de-select all other tiles
                                lvIssueTiles.Items[i].Selected = false;
                            }
                            else
                            {
                                // select that item
                                lvIssueTiles.Items[i].Selected = true;
                                lvIssueTiles.Items[i].Focused = true;
                                lvIssueTiles.Items[i].EnsureVisible();
                            }
                        }
                    }
                }

                // Applied after the jump so the selection includes the tile selected above.
                ApplySelectedIssues();

                UpdateToolbarState();
            }
            catch (Exception ex)
            {
                // The loading flag is cleared here so a failure during selection does not leave
                // the view marked as still loading; filter info, redraw and focus below still run.
                bIssuesLoading = false;
                Trace.Exception(ex);
            }

            UpdateFilterInfo();

            lvIssueTiles.Invalidate();
            lvIssueTiles.Focus();
        }

        /// <summary>
        /// The function finds the index of the current item (the focused tile or the current grid row).
        /// </summary>
        private int GetSelectedItemIndex()
        {
            int it = -1;
            // Grid view uses the current row and tile view the focused tile; the result is -1 when
            // neither exists.
            if (!AppConfiguration._isTileView)
            {
                if (dgvIssues.CurrentRow != null)
                    it = dgvIssues.CurrentRow.Index;
            }
            else if (lvIssueTiles.FocusedItem != null)
                it = lvIssueTiles.FocusedItem.Index;
            return it;
        }

        /// <summary>
        /// The function finds the issue index of the current item.
        /// </summary>
        private uint GetSelectedIssueIndex()
        {
            // UInt32.MaxValue means no issue, both when nothing is current and when the item has
            // no issue mapped.
            int index = GetSelectedItemIndex();
            if (index >= 0)
                return GetIssueIndexForItem(index);
            else
                return UInt32.MaxValue;
        }
        
        #endregion


        /// Navigation: Use the toolbar to select and jump to a corresponding issue ///

        private void SelectItemAt(int index)
        {
            if (!AppConfiguration._isTileView)
                SelectGridRow(index);
            else
                SelectTileAt(index);
        }

        private void SelectIssue(uint index)
        {
            if (!AppConfiguration._isTileView)
                SelectGridRowByIssue(index);
            else
                SelectTileByIssue(index);
        }

        private void SelectIssues(List<uint> ixs)
        {
            if (AppConfiguration._isTileView)
            {
                SelectTilesByIssues(ixs);
                return;
            }
            SelectGridRowsByIssues(ixs);
        }

        private void EnsureItemVisible(int index)
        {
            if (!AppConfiguration._isTileView)
                ScrollGridToRow(index, true);
            else
                FocusTileAt(index);
        }

        private void EnsureIssueVisible(uint index, bool center = true)
        {
            // UInt32.MaxValue is the no-issue value from GetSelectedIssueIndex, so there is
            // nothing to scroll to.
            if (index == UInt32.MaxValue)
                return;

            // An unknown issue gives -1, which both scroll paths reject through their range
            // checks.
            int itemIndex = GetItemIndexForIssue(index);

            if (!AppConfiguration._isTileView)
                ScrollGridToRow(itemIndex, center);
            else
                FocusTileAt(itemIndex);
        }

        /// <summary>
        /// The function sets the focus to the issue tile with the given item index and scrolls it into view.
        /// </summary>
        private void FocusTileAt(int index)
        {
            // The range is checked against the data table row count, not the tile count, so the
            // two counts are expected to match.
            if (index >= 0 && index < dataTable.Rows.Count)
            {
                lvIssueTiles.Items[index].Focused = true;
                lvIssueTiles.Items[index].EnsureVisible();
            }
        }

        private void ScrollGridToRow(int index, bool center = true)
        {
            if (index < 0 || index >= dataTable.Rows.Count)
                return;

            // find the visible column with the lowest display index
            System.Windows.Forms.DataGridViewColumn firstVisibleColumn = dgvIssues.Columns.Cast<System.Windows.Forms.DataGridViewColumn>()
                                            .Where(column => column.Visible == true)
                                            .OrderBy(column => column.DisplayIndex)
                                            .FirstOrDefault();

            if (firstVisibleColumn != null)
            {
                // Setting CurrentCell needs a visible cell and also scrolls the row into view;
                // with no visible column this step is skipped.
                this.dgvIssues.CurrentCell = this.dgvIssues.Rows[index].Cells[firstVisibleColumn.Index];
            }

            if (!center)
                return;

            // Half the displayed rows, so the target ends up near the middle; with 20 rows shown
            // and index 50, the first displayed row becomes 40.
            int visibleRowCount = this.dgvIssues.DisplayedRowCount(false) / 2;
            // Clamped at 0 so rows near the top do not give a negative scroll index.
            this.dgvIssues.FirstDisplayedScrollingRowIndex = Math.Max(0, index - visibleRowCount);
        }

        /// <summary>
        /// Select a single grid row by its index (the first row if the index is out of range).
        /// </summary>
        private void SelectGridRow(int index)
        {
            // skip if the selection is already correct
            if (AreGridRowsSelected(new List<int>(1) { index }))
                return;

            // ResetGrid runs before the new row is selected; the out-of-range fallback to row 0
            // only applies when the grid has rows.
            ResetGrid();

            if (dgvIssues.RowCount > 0)
            {
                if (index < 0 || index >= dgvIssues.RowCount)
                    index = 0;

                dgvIssues.Rows[index].Selected = true;
            }
        }

        /// <summary>
        /// Select items by using indices directly.
        /// </summary>
        private void SelectGridRows(List<int> ixs)
        {
            // skip if the selection is already correct
            if (AreGridRowsSelected(ixs))
                return;

            ResetGrid();

            // set the selection from the list of indices
            if (dgvIssues.RowCount > 0)
            {
                // Redraw and the SelectionChanged handler are suspended so selecting rows one by
                // one does not repaint or raise an event per row.
                ControlHelper.SuspendRedraw(dgvIssues);
                dgvIssues_SelectionChangedSuspend.Suspend();

                // we have to do it one by one as the selection could have been not continuous
                foreach (int ii in ixs)
                {
                    if (ii >= 0 && ii < dgvIssues.RowCount)
                    {
                        dgvIssues.Rows[ii].Selected = true;
                    }
                }

                // Resumed in reverse order of suspension.
                dgvIssues_SelectionChangedSuspend.Resume();
                ControlHelper.ResumeRedraw(dgvIssues);

                // trigger the selection change (the event is not fired otherwise)
                OnIssueSelectionChanged(dgvIssues, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns true if the selection of the grid view items is exactly as the one defined by the list of item indices.
        /// </summary>
        private bool AreGridRowsSelected(List<int> ixs)
        {
            // The count is compared first, so a list with duplicates or out-of-range indices never
            // matches a selection of a different size.
            if (dgvIssues.SelectedRows.Count != ixs.Count)
                return false;

            foreach (int ii in ixs)
            {
                // Out-of-range indices are skipped rather than failing the match, so they only
                // count through the size check above.
                if (ii >= 0 && ii < dgvIssues.RowCount) {

                    if( !dgvIssues.Rows[ii].Selected)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true if the selection of the tile view items is exactly as the one defined by the list of item indices.
        /// </summary>
        private bool AreTilesSelected(List<int> ixs)
        {
            // Same rule as AreGridRowsSelected, applied to the tiles.
            if (lvIssueTiles.SelectedIndices.Count != ixs.Count)
                return false;

            foreach (int ii in ixs)
            {
                if (ii >= 0 && ii < lvIssueTiles.Items.Count)
                {

                    if (!lvIssueTiles.Items[ii].Selected)
                        return false;
                }
            }

            return true;
        }

        ///////

        private void SelectGridRowByIssue(uint index)
        {
            SelectGridRow(GetItemIndexForIssue(index));
        }

        private void SelectGridRowsByIssues(List<uint> ixs)
        {
            SelectGridRows(ToItemIndices(ixs));
        }

        /// <summary>
        /// Select a single tile by its index (the first tile if the index is out of range) and scroll it into view.
        /// </summary>
        private void SelectTileAt(int index)
        {
            // Tile events are attached and a rebuild requested before selecting; RebindTileEvents
            // below runs even when the selection throws.
            AttachTileEvents();
            RequestTileRebuild();

            try
            {
                if (lvIssueTiles.Items.Count > 0)
                {
                    // Out-of-range indices, including -1 for an unknown issue, fall back to the
                    // first tile.
                    if (index < 0 || index >= lvIssueTiles.Items.Count)
                        index = 0;

                    System.Windows.Forms.ListViewItem item = (System.Windows.Forms.ListViewItem)lvIssueTiles.Items[index];
                    if (null != item)
                    {
                        item.Selected = true;
                        item.Focused = true;
                        item.EnsureVisible();
                    }
                }
            }
            catch (Exception)
            {
            }

            RebindTileEvents();
        }

        /// <summary>
        /// Select items by using indices directly.
        /// </summary>
        private void SelectTiles(List<int> ixs)
        {
            // skip if the selection is already correct
            if (AreTilesSelected(ixs))
                return;

            AttachTileEvents();
            RequestTileRebuild();

            // set the selection from the list of indices
            try
            {
                if (lvIssueTiles.Items.Count > 0)
                {
                    // The count is read once before the loop because only the Selected flag
                    // changes inside it.
                    int iMaxIndex = lvIssueTiles.Items.Count;

                    // we have to do it one by one as the selection could have been not continuous
                    foreach (int ii in ixs)
                    {
                        if (ii >= 0 && ii < iMaxIndex)
                        {
                            lvIssueTiles.Items[ii].Selected = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            RebindTileEvents();
        }

        private void SelectTileByIssue(uint index)
        {
            SelectTileAt(GetItemIndexForIssue(index));
        }

        private void SelectTilesByIssues(List<uint> ixs)
        {
            SelectTiles(ToItemIndices(ixs));
        }

        private uint GetIssueIndexForItem(int index)
        {
            // Unmapped items give UInt32.MaxValue, the same no-issue value used by the selection
            // getters.
            if (_dictItemIndexToIssueIndex.ContainsKey(index))
                return _dictItemIndexToIssueIndex[index];
            else
                return UInt32.MaxValue;
        }

        private int GetItemIndexForIssue(uint index)
        {
            // Unmapped issues give -1, which the select methods turn into the first row or tile.
            if (_dictIssueIndexToItemIndex.ContainsKey(index))
                return _dictIssueIndexToItemIndex[index];
            else
                return -1;
        }

        private List<int> ToItemIndices(List<uint> list_1)
        {
            List<int> list_2 = new List<int>();
            foreach (uint li in list_1)
            {
                // Unknown issues are dropped, so the result can be shorter than the input; the
                // selection checks compare against this shorter list.
                if (_dictIssueIndexToItemIndex.ContainsKey(li))
                    list_2.Add(_dictIssueIndexToItemIndex[li]);
            }
            return list_2;
        }

        /// <summary>
        /// Returns the number of selected rows in the grid.
        /// </summary>
        private int GetSelectedGridRowCount()
        {
            return dgvIssues.SelectedRows.Count;
        }

        private uint GetFirstSelectedIssueIndex()
        {
            uint issue = UInt32.MaxValue;

            if (dgvIssues.Rows.Count > 0 && dgvIssues.SelectedRows.Count > 0)
            {
                // This is the first row in SelectedRows, which is not necessarily the row with the
                // lowest index.
                int itemIndex = dgvIssues.SelectedRows[0].Index;
                if (_dictItemIndexToIssueIndex.ContainsKey(itemIndex))
                    issue = _dictItemIndexToIssueIndex[itemIndex];
            }

            return issue;
        }

        private List<uint> GetSelectedGridIssues()
        {
            List<uint> issues = new List<uint>();

            if (dgvIssues.Rows.Count > 0)
            {
                if (dgvIssues.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow item in dgvIssues.SelectedRows)
                    {
                        int itemIndex = item.Index;
                        // Rows with no issue mapping are left out, so the list can hold fewer
                        // entries than the selected row count.
                        if (_dictItemIndexToIssueIndex.ContainsKey(itemIndex))
                            issues.Add(_dictItemIndexToIssueIndex[itemIndex]);
                    }
                }
            }
            return issues;
        }
    }
}
