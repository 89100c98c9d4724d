/*
 * Toggles a checkbox column across the selected rows of a DataGridView and sorts a DataTable by a
 * clicked column. The first overload writes grid cells directly. It works out the new value from
 * the current cell's edited and stored values, applies it to the remembered selection or to one
 * row, and then restores the selection. When the click is not on a checkbox in that column, it
 * saves the grid's selection into the caller's ref parameter for the next click. The second
 * overload writes the negated value into DataTable rows instead. SortDatatable keeps the last
 * sorted column in a caller-held ref so repeated clicks flip the direction.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using App.Configuration;

namespace BCF_Manager.DataGridViewUtils
{
    public class DataGridViewHelper
    {
        /// <summary>
        /// This method sets the new values for the checkboxes in a datagridview.
        /// It updates all the cells in the specified checkbox column for the selected rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckAndSetCheckboxes(DataGridView dgv, int checkboxColumnIndex, ref DataGridViewSelectedRowCollection selectedRows)
        {
            try
            {
                // The selectedRows checked below come from an earlier call's else branch, so they
                // hold the selection from before this click rather than the grid's current one.
                DataGridViewCell currentCell = (DataGridViewCell)dgv.CurrentCell;
                if (currentCell != null
                    && currentCell.RowIndex >= 0
                    && currentCell.ColumnIndex == checkboxColumnIndex
                    && currentCell.GetType() == typeof(DataGridViewCheckBoxCell))
                {
                    DataGridViewCheckBoxCell currentCheckBoxCell = (DataGridViewCheckBoxCell)dgv.Rows[currentCell.RowIndex].Cells[currentCell.ColumnIndex];
                    // Outcomes: edited checked with stored true gives FalseValue; edited checked
                    // with stored false or null gives TrueValue; edited unchecked with stored null
                    // or false gives TrueValue; edited unchecked with stored true keeps
                    // FalseValue.
                    object newValue = currentCheckBoxCell.FalseValue;
                    if (currentCheckBoxCell != null && currentCheckBoxCell.EditedFormattedValue != null)
                    {
                        if (currentCheckBoxCell.EditedFormattedValue.Equals(true))
                        {
                            if (currentCheckBoxCell.Value != null && currentCheckBoxCell.Value.Equals(true))
                                newValue = currentCheckBoxCell.FalseValue;
                            else
                                newValue = currentCheckBoxCell.TrueValue;
                        }
                        else if (currentCheckBoxCell.Value == null || currentCheckBoxCell.Value.Equals(false))
                        {
                            newValue = currentCheckBoxCell.TrueValue;
                        }
                    }

                    // The value spreads to every saved row only when the clicked row is one of
                    // them; cells in that column that are not checkbox cells are skipped.
                    if (selectedRows.Contains(dgv.Rows[currentCell.RowIndex]))
                    {
                        for (int i = 0; i < selectedRows.Count; i++)
                        {
                            DataGridViewCell checkboxCell = (DataGridViewCell)dgv.Rows[selectedRows[i].Index].Cells[currentCell.ColumnIndex];
                            if (checkboxCell.GetType() == typeof(DataGridViewCheckBoxCell))
                            {
                                checkboxCell.Value = newValue;
                            }
                        }
                        // Committing and then clearing the current cell ends the edit, so the
                        // clicked cell shows the written value; the loop that follows puts the
                        // saved selection back.
                        dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
                        dgv.CurrentCell = null;
                        for (int i = 0; i < selectedRows.Count; i++)
                        {
                            dgv.Rows[selectedRows[i].Index].Selected = true;
                        }
                    }
                    else
                    {
                        currentCheckBoxCell.Value = newValue;
                        dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
                        dgv.CurrentCell = null;
                        dgv.Rows[currentCell.RowIndex].Selected = true;
                    }
                }
                else
                {
                    // A click anywhere else records the current selection for the next checkbox
                    // click.
                    selectedRows = dgv.SelectedRows;
                }
            }
            catch (Exception exception) { AppConfiguration.ResetState((object)exception); }
        }
        /// <summary>
        /// This method sets the new values for the checkboxes in a datagridview.
        /// It updates all the cells in the specified checkbox column for the selected rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckAndSetCheckboxes(
            ref DataGridView dgv,
            ref DataTable dTable,
            int checkboxColumnIndex,
            string checkboxName,
            int RowIndex,
            int ColumnIndex,
            ref DataGridViewSelectedRowCollection selectedRows)
        {
            // Header clicks (row index -1) and clicks in other columns return without changes.
            if (RowIndex <= -1)
                return;
            if (ColumnIndex != checkboxColumnIndex)
                return;
            try
            {
                // The checkbox is read from the clicked column.
                DataGridViewCell currentCell = (DataGridViewCell)dgv.Rows[RowIndex].Cells[ColumnIndex];
                if (currentCell.GetType() == typeof(DataGridViewCheckBoxCell))
                {
                    // This is the inverse of the stored value, so a stored false or DBNull gives
                    // true. A null Value throws here, and the catch below handles it.
                    bool flag2 = !currentCell.Value.Equals(true);
                    if (selectedRows.Contains(dgv.Rows[RowIndex]))
                    {
                        foreach (DataGridViewRow selectedRow in selectedRows)
                        {
                            // Table rows are looked up by grid row index, so this assumes the grid
                            // shows the table's rows in the same order.
                            dTable.Rows[selectedRow.Index][checkboxName] = flag2;
                            dgv.InvalidateRow(selectedRow.Index);
                            dgv.Rows[selectedRow.Index].Selected = true;
                        }
                    }
                    else
                    {
                        dTable.Rows[RowIndex][checkboxName] = flag2;
                        dgv.InvalidateRow(RowIndex);
                    }
                }
                // RefreshEdit redraws the current cell from the new underlying value.
                dgv.RefreshEdit();
            }
            catch (Exception exception) { AppConfiguration.ResetState((object)exception); }
        }
        /// <summary>
        /// Sorts a datatable or dataview by clicked column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SortDatatable(
            DataGridView dgv,
            ref DataTable dataTable,
            int iColumnIndex,
            ref ListSortDirection direction,
            ref DataGridViewColumn newColumn,
            ref DataGridViewColumn oldColumn,
            ref DataGridViewColumn previousSortedColumn)
        {
            string strSortDirection;
            newColumn = (DataGridViewColumn)dgv.Columns[iColumnIndex];
            oldColumn = previousSortedColumn;
            // Example: the first click on column A sorts ascending, the second descending, and the
            // third ascending again. A click on column B sorts ascending and clears A's sort
            // glyph.
            if (oldColumn == null)
            {
                direction = ListSortDirection.Ascending;
            }
            else if (oldColumn == newColumn && direction == ListSortDirection.Ascending)
            {
                direction = ListSortDirection.Descending;
            }
            else
            {
                direction = ListSortDirection.Ascending;
                oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            previousSortedColumn = newColumn;

            if (direction == ListSortDirection.Ascending)
                strSortDirection = (string)Resources2.StringTable.GetString(21806);
            else
                strSortDirection = (string)Resources2.StringTable.GetString(21792);

            dgv.ClearSelection();
            DataView defaultView = dataTable.DefaultView;
            // The expression is the grid column's Name followed by the string-table suffix, so
            // that name must match a DataTable column.
            defaultView.Sort = newColumn.Name.ToString() + strSortDirection;
            // ToTable copies the view into a new table in sorted order and replaces the caller's
            // reference; the grid is only invalidated here.
            dataTable = defaultView.ToTable();
            dgv.Invalidate();
        }
    }
}
