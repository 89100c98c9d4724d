using System.Windows.Forms;

namespace BCF_Manager.ControlExtension
{
    public static class DataGridViewExtension
    {
        /// <summary>
        /// ColumnWidths is indexed like dgv.Columns and holds unscaled widths. dScale is passed
        /// back out so that ResizeColumnData can convert screen widths into these stored widths.
        /// </summary>
        public static void ResizeDatagridviewColumns(this DataGridView dgv, int[] ColumnWidths, ref double dScale, int iColumnForRoundErrors)
        {
            int iDisplayRectangleWidth = dgv.DisplayRectangle.Width;
            int iColumnWidth = 0;
            int iNewColumnWidth = 0;
            int iColumnWidthDiff = 0;

            //If we don't know what Widths the columns are meant to have we do not resize
            if (ColumnWidths != null)
            {
                //Calculates the width for all visible resizable columns prior to resize and adds it up to iColumnWidth
                //Subtracts the width of all visible non resizable columns from the width of the display rectangle in iDisplayRectangleWidth
                for (int i = 0; i < dgv.Columns.Count; i++)
                {
                    DataGridViewColumn dgvc = dgv.Columns[i];

                    if (dgvc.Visible)
                    {
                        // Fixed columns keep their stored width and are taken off the available
                        // width.
                        if (dgvc.Resizable == DataGridViewTriState.False)
                        {
                            iDisplayRectangleWidth = iDisplayRectangleWidth - ColumnWidths[i];
                        }
                        else
                        {
                            iColumnWidth = iColumnWidth + ColumnWidths[i];
                        }
                    }
                }

                // Scaling only happens when the fixed columns leave room for the resizable ones.
                if (iDisplayRectangleWidth > 0)
                {
                    //Saves the scale between the available width and the width of all resizable columns
                    dScale = (double)iDisplayRectangleWidth / (double)iColumnWidth;

                    //resizing visible resizable columns with dScale, non resizable columns get their original width
                    for (int i = 0; i < dgv.Columns.Count; i++)
                    {
                        DataGridViewColumn dgvc = dgv.Columns[i];

                        if (dgvc.Visible)
                        {
                            if (dgvc.Resizable == DataGridViewTriState.False)
                            {
                                dgv.Columns[i].Width = ColumnWidths[i];
                            }
                            else
                            {
                                // The cast truncates rather than rounds, so the scaled columns
                                // usually add up to a little less than the room available. For
                                // example, 100 * 1.333 gives 133. The shortfall is corrected on
                                // the round-error column below.
                                dgv.Columns[i].Width = (int)(ColumnWidths[i] * dScale);
                            }
                            iNewColumnWidth = iNewColumnWidth + dgv.Columns[i].Width;
                        }
                    }

                    //calculates the difference between the width of all columns and the width of the display rectangle
                    iColumnWidthDiff = iNewColumnWidth - dgv.DisplayRectangle.Width;

                    //it is possible that there is still an issue that the control width does not have the same width as all columns together so that a scroll bar appears though it is not necessary.
                    //to handle this issue the column for round errors has the difference subtracted from its width
                    if (iColumnWidthDiff != 0)
                    {
                        DataGridViewColumn dgvc = dgv.Columns[iColumnForRoundErrors];
                        // A positive difference narrows this column and a negative one widens it,
                        // so the columns exactly fill the display width.
                        dgvc.Width = dgvc.Width - iColumnWidthDiff;
                    }
                }
            }
        }

        public static void ResizeColumnData(this DataGridView dgv, int[] ColumnWidths, int iColumn, int iNewWidth, int iResizableColumns, double dScale)
        {
            int iWidthDiff = 0;
            int iMinimumWidth = 0;

            //only a column that is followed by another resizable column changes the stored widths
            if (iColumn < iResizableColumns - 1)
            {
                //calculates width difference between new width and old width
                iWidthDiff = (int)((iNewWidth / dScale) - ColumnWidths[iColumn]);

                //if difference is positive the width of the following columns are reduced until the difference is used up; a column that is too narrow is set to its minimum width
                if (iWidthDiff >= 0)
                {
                    ColumnWidths[iColumn] = ColumnWidths[iColumn] + iWidthDiff;
                    // If the loop reaches the last stored width, any difference still left is not
                    // taken from any column.
                    while (iWidthDiff > 0 && iColumn < ColumnWidths.Length - 1)
                    {
                        iColumn = iColumn + 1;
                        if (ColumnWidths[iColumn] >= iWidthDiff)
                        {
                            ColumnWidths[iColumn] = ColumnWidths[iColumn] - iWidthDiff;
                            iWidthDiff = 0;
                        }
                        else
                        {
                            iMinimumWidth = dgv.Columns[iColumn].MinimumWidth;
                            // A column already below the difference only gives up its width above
                            // MinimumWidth, and the rest carries on to the next column.
                            iWidthDiff = iWidthDiff - (ColumnWidths[iColumn] - iMinimumWidth);
                            ColumnWidths[iColumn] = iMinimumWidth;
                        }
                    }
                }

                //if difference is negative the column next to it gets the width the resized column gives up
                else
                {
                    ColumnWidths[iColumn] = ColumnWidths[iColumn] + iWidthDiff;
                    // iWidthDiff is negative here, so subtracting it adds the freed width to the
                    // next column.
                    ColumnWidths[iColumn + 1] = ColumnWidths[iColumn + 1] - iWidthDiff;
                }
            }
        }

    }
}
