/*
 * Pushes issue status changes from the selected clash results onto their linked issues, and
 * refreshes the validation grid from the active project's issues. ApplyIssueStatuses reads its
 * selection from the All Tests grid when that grid is visible, and otherwise from the validation
 * data table. It sends each chosen clash item through ApplyIssueUpdate, which shares one flags
 * value that is returned to the caller. RefreshValidationGrid rebuilds each table row through
 * FillIssueRow, and the virtual-mode handler OnValidationCellValueNeeded then serves those row
 * values to dgvValidation. The rest derives the group-viewpoint setting and handles grid events.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using App.Configuration;

namespace BCF_Manager
{
    public partial class UcValidation : UserControl
    {
        /// <summary>
        /// Runs one step of a longer progress sequence: the caller passes its running lowerLimit
        /// and test counter by reference, so they carry over from one call to the next.
        /// </summary>
        private uint ApplyIssueStatuses(ref ImportIssueProperties p, uint nTests, ref uint nTestsDone, ref double lowerLimit, bool lastStep)
        {
            uint flags = 0;

            // The wait cursor stays for the whole pass and is reset to the default just before
            // returning.
            Cursor.Current = Cursors.WaitCursor;

            // Update the progress indicator
            double step = 0.1;

            if (lastStep)
            {
                // On the last step the sub-operation takes all remaining progress. For example,
                // with lowerLimit 0.3 a normal step gets a weight of 0.1 / 0.7 ≈ 0.143 and leaves
                // lowerLimit at 0.4. A last step gets 0.7 / 0.7 = 1.0 and leaves lowerLimit at
                // 1.0.
                step = 1.0 - lowerLimit;
            }

            AppConfiguration.progress.BeginSubOperation(step / (1.0 - lowerLimit), GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_UPDATE_CLASH_ISSUES));
            lowerLimit += step;

            if (dgvAllTests.Visible)
            {
                // All Tests view
                foreach (DataGridViewRow theRow in dgvAllTests.Rows)
                {
                    // Cancellation is checked at each loop level, so a cancel stops both the outer
                    // and inner loops and control still reaches EndSubOperation.
                    if (AppConfiguration.progress.IsCanceled) break;

                    if (theRow.Visible == false) continue;

                    DataGridViewCheckBoxCell cb = (DataGridViewCheckBoxCell)theRow.Cells[AppConfiguration.NW_ACTIVE_CHECKED];
                    if (cb.Value != cb.TrueValue) continue;

                    // Rows whose Tag is not a ClashTest are skipped.
                    ClashTest theTest = theRow.Tag as ClashTest;
                    if (theTest == null) continue;

                    foreach (SavedItem theResult in theTest.Children)
                    {
                        if (AppConfiguration.progress.IsCanceled) break;

                        if (theResult.IsGroup)
                        {
                            // With group headers only, each group counts and updates as a single
                            // item; otherwise each of its members is updated separately.
                            if (_groupHeadersOnly)
                            {
                                // Progress is reported before the counter moves on. For example,
                                // with nTests 20 and nTestsDone 4 this reports 0.25, and the
                                // counter then becomes 5.
                                AppConfiguration.progress.Update((nTestsDone + 1.0) / nTests);
                                nTestsDone++;

                                ApplyIssueUpdate(theResult, p.uiResolvedIssueState, p.uiApprovedIssueState, p.allowIssueReactivate, p.updateIssueStatus, p.mapUsersUpdate, ref flags);
                            }
                            else
                            {
                                foreach (SavedItem subItem in (theResult as ClashResultGroup).Children)
                                {
                                    if (AppConfiguration.progress.IsCanceled) break;

                                    AppConfiguration.progress.Update((nTestsDone + 1.0) / nTests);
                                    nTestsDone++;

                                    ApplyIssueUpdate(subItem, p.uiResolvedIssueState, p.uiApprovedIssueState, p.allowIssueReactivate, p.updateIssueStatus, p.mapUsersUpdate, ref flags);
                                }
                            }
                        }
                        else
                        {
                            AppConfiguration.progress.Update((nTestsDone + 1.0) / nTests);
                            nTestsDone++;

                            ApplyIssueUpdate(theResult, p.uiResolvedIssueState, p.uiApprovedIssueState, p.allowIssueReactivate, p.updateIssueStatus, p.mapUsersUpdate, ref flags);
                        }
                    }
                }
            }
            else
            {
                // This branch updates issues without advancing nTestsDone or the progress
                // fraction.
                foreach (DataRow row in _dataTable.Rows)
                {
                    if (AppConfiguration.progress.IsCanceled) break;

                    // FillIssueRow writes 0 here for closed issues while closed issues are hidden,
                    // so those rows are never updated.
                    if ((int)row[AppConfiguration.NW_ISSUE_GUID] == 0) continue;

                    object checkActive = row[AppConfiguration.NW_ACTIVE_CHECKED];
                    // The type test skips rows whose active cell holds anything other than a bool,
                    // such as DBNull.
                    if (checkActive.GetType() == typeof(bool) && (bool)checkActive == true)
                    {
                        SavedItem item = (SavedItem)row[AppConfiguration.NW_SAVED_ITEM];

                        ApplyIssueUpdate(item, p.uiResolvedIssueState, p.uiApprovedIssueState, p.allowIssueReactivate, p.updateIssueStatus, p.mapUsersUpdate, ref flags);
                    }
                }
            }

            // This ends the sub-operation begun above, on both the normal path and the cancel
            // path.
            AppConfiguration.progress.EndSubOperation();

            Cursor.Current = Cursors.Default;

            return flags;
        }

        private void RefreshValidationGrid()
        {
            // Fill each row from its issue
            for (int i = 0; i < _dataTable.Rows.Count; i++)
            {
                DataRow row = _dataTable.Rows[i];

                FillIssueRow(ref row);
                // Clearing the active checkbox means a refreshed row must be selected again before
                // it can be applied.
                row[AppConfiguration.NW_ACTIVE_CHECKED] = false;
            }

            // Redraw the DataGridView
            dgvValidation.Invalidate();
            dgvValidation.Refresh();
        }

        private void FillIssueRow(ref DataRow row)
        {
            string clashGuid = row[AppConfiguration.NW_COL_HEADER_CLASHGUID].ToString();
            IssueModel.Issue issue = null;
            uint issueHandle = 0;

            // FindIssue has three outcomes handled below: found, found but not visible, and
            // anything else.
            IssueLookup.FindResult result = _activeProject.FindIssue(clashGuid, ref issueHandle);

            if (result == IssueLookup.FindResult.findResultFound)
            {
                issue = (IssueModel.Issue)GetSourceRecord(_activeProject, issueHandle);

                row[AppConfiguration.NW_P_CLASH_DATETIME_MODIFIED] = GetIssueModifiedTime(issue);
                row[AppConfiguration.NW_COL_HEADER_ISSUETYPE] = GetIssueType(issue);

                if (AppConfiguration.mWS_Params.IsEnabled)
                {
                    row[AppConfiguration.NW_COL_HEADER_ISSUEASSIGNEDTO] = MapUserName(GetIssueAssignee(issue));
                }
                else
                {
                    row[AppConfiguration.NW_COL_HEADER_ISSUEASSIGNEDTO] = FormatUserName(GetIssueAssignee(issue));
                }

                int issueExists = 1;

                // The handle id maps to a status: 0 is Active, 1 is Resolved and 2 is Closed. Any
                // other value leaves the status column as it was, but the row is still flagged 1.
                switch (ReadHandleId(issue))
                {
                    case 0:
                        row[AppConfiguration.NW_COL_HEADER_CLASHSTATUS] = AppConfiguration.ST_ACTIVE;
                        break;
                    case 1:
                        row[AppConfiguration.NW_COL_HEADER_CLASHSTATUS] = AppConfiguration.ST_RESOLVED;
                        break;
                    case 2:
                        row[AppConfiguration.NW_COL_HEADER_CLASHSTATUS] = AppConfiguration.ST_CLOSED;
                        // Closed issues are flagged 0 unless "show closed" is checked.
                        issueExists = chckShowClosed.Checked ? 1 : 0;
                        break;
                }

                row[AppConfiguration.NW_ISSUE_GUID] = issueExists;
            }
            else if (result == IssueLookup.FindResult.findResultInvisible)
            {
                // An issue the user cannot see is still flagged 1. Its modified time of 0 makes
                // the date cell display blank.
                row[AppConfiguration.NW_COL_HEADER_CLASHSTATUS] = GetLocalizedText(AppConfiguration.NW_CLSH_NO_ACCESS);
                row[AppConfiguration.NW_ISSUE_GUID] = 1;
                row[AppConfiguration.NW_P_CLASH_DATETIME_MODIFIED] = 0;
            }
            else
            {
                // Only the modified time is reset here; the status and flag columns keep their
                // earlier values.
                row[AppConfiguration.NW_P_CLASH_DATETIME_MODIFIED] = 0;
            }
        }

        // database event handlers -------------------

        private void OnValidationCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // prevent the event from firing if no
            // data in the cell
            if (e.RowIndex > (int)_dataTable.Rows.Count - 1) return;

            DataRow row = (DataRow)_dataTable.Rows[e.RowIndex];

            // which column header ?
            string column = (string)dgvValidation.Columns[e.ColumnIndex].Name;

            if (column == AppConfiguration.NW_P_CLASH_DATETIME_MODIFIED)
            {
                // The stored time is in milliseconds since the Unix epoch. For example, 86400000 /
                // 1000 = 86400 seconds, which is one day after the epoch.
                ulong dtModified = (ulong)row[column];

                if (dtModified > 0ul)
                {
                    DateTimeOffset theDateTime = DateTimeOffset.FromUnixTimeSeconds((long)(dtModified / 1000ul));

                    e.Value = theDateTime.ToString(AppConfiguration.DATE_DMY_FORMAT);
                }
                else
                {
                    // A zero value means there is no modified time, so the cell is shown empty.
                    e.Value = "";
                }

                return;
            }

            // Every other column is passed through unformatted.
            e.Value = row[column];
        }

        private void OnValidationDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Grid data errors are not shown to the user; the exception is handed to
            // ClearCachedState.
            ClearCachedState(e.Exception);
        }

        private void UpdateMultipleViewpoints()
        {
            bool c;

            // The individual-use radio wins when it is shown and checked. Otherwise the show
            // checkbox decides, if it is visible, and the result defaults to false.
            if (radioGroupIndividualUse.Visible && radioGroupIndividualUse.Checked)
            {
                c = true;
            }
            else if (chckGroupIndividualShow.Visible)
            {
                c = chckGroupIndividualShow.Checked;
            }
            else
            {
                c = false;
            }

            // For example, when the radio is hidden, the checkbox is visible but unchecked, and
            // createGroupViewpoints is true, c is false and multiple viewpoints are enabled.
            _multipleViewpoints = !c && _importIssueProperties.createGroupViewpoints;
        }

        private void OnGroupShowCheckChanged(object sender, EventArgs e)
        {
            // Both group controls route through the same RefreshGroupOptions call.
            RefreshGroupOptions();
        }

        private void OnGroupRadioChanged(object sender, EventArgs e)
        {
            RefreshGroupOptions();
        }

        private void RefreshGroupOptions()
        {
        }
    }
}
