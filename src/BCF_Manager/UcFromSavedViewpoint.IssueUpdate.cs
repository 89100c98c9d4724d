/*
 * Lists the Navisworks saved viewpoints in a grid and turns them into issues.
 * PopulateViewpointGrid collects the viewpoints into dataTable, and when clash linking is on it
 * matches each one by folder and name to a clash GUID. Grid mouse handlers share the cached
 * _selectedRows and the sort fields with DataGridViewHelper. For a chosen viewpoint,
 * UpdateIssueFromViewpoint copies its comments into the issue and hands the newest comment to
 * ApplyIssueStatusFromComment, which can rewrite the issue status. ShowIssueCreationResult then
 * reports how many issues were created and how many were skipped.
 */
using App.Configuration;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.ComApi;
using BCF_Manager.DataGridViewUtils;
using PRIVIVEX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using static PRIVIVEX.Localization;
namespace BCF_Manager
{
    public partial class UcFromSavedViewpoint : UserControl
    {
        /// <summary>
        /// The status is compared case-insensitively after lowering both sides. Nothing changes
        /// when updating is switched off or when no comment was found, so the issue keeps its
        /// existing status.
        /// </summary>
        private void ApplyIssueStatusFromComment(ref IssueModel.Issue issue, ref Autodesk.Navisworks.Api.Comment mostRecentComment, ImportIssueProperties issueProperties)
        {
            if (!issueProperties.updateIssueStatus)
            {
                return;
            }
            if (mostRecentComment == null)
            {
                return;
            }
            string status = mostRecentComment.Status.ToString().ToLower();
            if (status == AppConfiguration.ST_APPROVED.ToLower())
            {
                SetIssueStatus(issue, issueProperties.uiApprovedIssueState);
                return;
            }
            if (status == AppConfiguration.ST_RESOLVED.ToLower())
            {
                SetIssueStatus(issue, issueProperties.uiResolvedIssueState);
                return;
            }
            // Any status other than approved or resolved sets status 0 (active), overwriting a value set
            // earlier.
            SetIssueStatus(issue, 0u);
        }
        /// <summary>
        /// SetAuthor runs only when AppConfiguration.mWS_Params.IsEnabled is true. Otherwise the
        /// issue is left untouched.
        /// </summary>
        private void LogWhenEnabled(ref IssueModel.Issue issue, string guidString)
        {
            if (AppConfiguration.mWS_Params.IsEnabled)
            {
                SetAuthor(issue, guidString);
            }
        }
        /// <summary>
        /// The viewpoint data is prepared with the saveColored and saveCameraAndSectionPlaneOnly
        /// flags read from the _importIssueProperties field, while comment creation and status
        /// updating come from the issueProperties parameter.
        /// </summary>
        private void UpdateIssueFromViewpoint(ref IssueModel.Issue issue, ref SavedViewpoint viewpoint, ImportIssueProperties issueProperties)
        {
            AttachmentLibrary.Viewpoint2 viewpointData = PrepareIssue(issue, _importIssueProperties.saveColored, _importIssueProperties.saveCameraAndSectionPlaneOnly);

            // The comment path runs only when the viewpoint has comments and comment creation is
            // enabled. Otherwise control falls through to build a single comment that carries only
            // the selection text.
            if (viewpoint.Comments.Count > 0 && issueProperties.createComments)
            {
                // The newest comment is tracked by Unix seconds. Because the comparison is >=, a
                // later comment with an equal time wins: times 100, 200, 200 select the third.
                uint latestUnixTimestamp = 0;
                Autodesk.Navisworks.Api.Comment latestComment = null;
                foreach (Autodesk.Navisworks.Api.Comment comment in viewpoint.Comments)
                {
                    // A comment object is fetched from the issue on every pass. The comment body
                    // is set as its filter text, and the selection value is added only when
                    // viewpoint data exists.
                    CommentModel.Comment2 item = (CommentModel.Comment2)GetIssueValue(issue);
                    SetFilterText(item, comment.Body);
                    if (viewpointData != null)
                    {
                        SetSelectedText(item, GetSelectedValue(viewpointData));
                    }
                    // If the date conversion throws, the error goes to InvokeSharedAction and the
                    // loop moves on, so that comment cannot become latestComment.
                    try
                    {
                        TimeSpan t = comment.CreationDate - new DateTime(1970, 1, 1);
                        uint publicationDateTime = (uint)t.TotalSeconds;
                        if (publicationDateTime >= latestUnixTimestamp)
                        {
                            latestUnixTimestamp = publicationDateTime;
                            latestComment = comment;
                        }
                    }
                    catch (Exception ex)
                    {
                        InvokeSharedAction(ex);
                    }
                }
                // latestComment is still null here if no conversion succeeded, and then
                // ApplyIssueStatusFromComment leaves the status as it is.
                ApplyIssueStatusFromComment(ref issue, ref latestComment, issueProperties);
                return;
            }

            CommentModel.Comment2 issueComment = (CommentModel.Comment2)GetIssueValue(issue);
            if (viewpointData != null)
            {
                SetSelectedText(issueComment, GetSelectedValue(viewpointData));
            }
        }
        /// <summary>
        /// True only for exactly zero, so negative values give false.
        /// </summary>
        private bool IsZeroCount(int digitsA)
        {
            return digitsA == 0;
        }
        /// <summary>
        /// The stored index is the identifier minus one, so identifier 5 is recorded as 4 under
        /// propertyGuid. Any exception from the conversion or from Add is passed to
        /// InvokeSharedAction rather than thrown to the caller.
        /// </summary>
        private void AddExistingClashIssue(string propertyGuid, ref BcfModel.IssueDataModel naItem)
        {
            try
            {
                int clashIndex = (int)GetIdentifier(naItem) - 1;
                BCF_Manager.Navisworks.Utils.ClashIssueHelper.existingClashIssues.Add(propertyGuid, (uint)clashIndex);
            }
            catch (Exception ex)
            {
                InvokeSharedAction(ex);
            }
        }
        /// <summary>
        /// The message key follows singular or plural forms for both counts. For example, 3 rows
        /// with 1 skipped picks CREATED_P_SKIPPED_S, 1 row with 0 skipped picks
        /// IMPORT_ISSUE_CREATED_S, and any skipped count of zero or below uses a created-only text.
        /// </summary>
        private void ShowIssueCreationResult(int selectedRowsCount, int skippedCount)
        {
            string message;
            if (selectedRowsCount == 1)
            {
                if (skippedCount <= 0)
                {
                    message = PRIVIVEX.Localization.GetText(AppConfiguration.NW_IMPORT_ISSUE_CREATED_S, (object)selectedRowsCount);
                }
                else if (skippedCount == 1)
                {
                    message = PRIVIVEX.Localization.GetText(AppConfiguration.NW_SVPT_ISSUE_CREATED_S_SKIPPED_S, (object)selectedRowsCount, (object)skippedCount);
                }
                else
                {
                    message = PRIVIVEX.Localization.GetText(AppConfiguration.NW_SVPT_ISSUE_CREATED_S_SKIPPED_P, (object)selectedRowsCount, (object)skippedCount);
                }
            }
            else
            {
                message = skippedCount <= 0 ? PRIVIVEX.Localization.GetText(AppConfiguration.NW_IMPORT_ISSUE_CREATED_P, (object)selectedRowsCount)
                    : (skippedCount != 1 ? PRIVIVEX.Localization.GetText(AppConfiguration.NW_SVPT_ISSUE_CREATED_P_SKIPPED_P, (object)selectedRowsCount, (object)skippedCount) : PRIVIVEX.Localization.GetText(AppConfiguration.NW_SVPT_ISSUE_CREATED_P_SKIPPED_S, (object)selectedRowsCount, (object)skippedCount));
            }
            // A note about too many components is appended whenever any viewpoint was counted in
            // AppConfiguration.tooLargeViewpoints.
            message += AppConfiguration.tooLargeViewpoints > 0 ? Localization.GetText(AppConfiguration.NW_SVPT_ISSUE_VP_TOO_MANY_COMPONENTS) : string.Empty;
            MessageBox.Show(message, (string)GetResourceString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// The selection is cached only for clicks in column 0, the checkbox column, so that the
        /// later checkbox handler can work on the rows selected before the click.
        /// </summary>
        private void CacheSelectedRowsOnClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                _selectedRows = ((DataGridView)sender).SelectedRows;
            }
        }
        private void HandleCheckboxCellClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Column 0 and the "Enabled" column are passed with the cached selection by reference,
            // so the helper can use the cached rows and update them.
            DataGridViewHelper.CheckAndSetCheckboxes(ref dgvSavedViewpoints, ref dataTable, 0, "Enabled",
                e.RowIndex, e.ColumnIndex, ref _selectedRows);
        }

        private void SortOnHeaderClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo myHitTest = this.dgvSavedViewpoints.HitTest(e.X, e.Y);

            // A row index other than -1 means a cell was hit, so only header-row clicks go on to
            // sort.
            if (myHitTest.RowIndex != -1)
            {
                return;
            }

            // Column 0, the checkbox column, and -1, outside any column, are never sorted. The
            // sort state fields are passed by reference so that direction and the previous column
            // carry over between clicks.
            if (myHitTest.ColumnIndex > 0)
            {
                this.Cursor = Cursors.WaitCursor;
                DataGridViewHelper.SortDatatable(dgvSavedViewpoints, ref dataTable, myHitTest.ColumnIndex,
                    ref direction, ref newColumn, ref oldColumn, ref previousSortedColumn);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// This handler only restores the default cursor.
        /// </summary>
        private void OnViewpointsRefreshRequested(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Throws when the control is not initialized. With no argument it walks every top-level
        /// item of the active document's saved viewpoints; otherwise it walks only the given item.
        /// </summary>
        private void PopulateViewpointGrid(Autodesk.Navisworks.Api.SavedItem savedItemCollection = null)
        {
            if (!_isInitialized)
            {
                throw new Exception((string)GetResourceString(88888));
            }

            this.Cursor = Cursors.WaitCursor;
            // The table and the grid are both cleared first so that rows from an earlier call do
            // not remain. The grid's row count is reset to match the table at the end.
            dataTable.Rows.Clear();
            dgvSavedViewpoints.RowCount = 0;
            dgvSavedViewpoints.Rows.Clear();

            var allSavedViewpoints = new List<SavedViewpoint>();
            if (savedItemCollection == null)
            {
                foreach (var item in Autodesk.Navisworks.Api.Application.ActiveDocument.SavedViewpoints.RootItem.Children)
                {
                    CollectViewpoints(item, ref allSavedViewpoints);
                }
            }
            else
            {
                CollectViewpoints(savedItemCollection, ref allSavedViewpoints);
            }

            foreach (var viewpoint in allSavedViewpoints)
            {
                bool addToTable = true;

                DataRow dataRow = dataTable.NewRow();
                var folderName = GetTopFolderName(viewpoint);

                dataRow[(string)GetResourceString(88844)] = viewpoint;
                dataRow[(string)GetResourceString(88696)] = viewpoint.DisplayName;
                // Viewpoints without a parent leave the parent column unset.
                if (viewpoint.Parent != null)
                {
                    dataRow[(string)GetResourceString(88670)] = viewpoint.Parent.DisplayName;
                }
                dataRow[(string)GetResourceString(88638)] = folderName;
                dataRow[(string)GetResourceString(88712)] = viewpoint.Comments.Count;
                // The two match columns start empty and are filled only when a clash GUID matches.
                dataRow[(string)GetResourceString(88740)] = "";
                dataRow[(string)GetResourceString(88756)] = "";

                // Matching is two-level: the top folder name selects a map, and within it the
                // viewpoint's display name selects the clash GUID.
                if (_linkClash)
                {
                    if (_testAndResultNamesWithGuids.TryGetValue(folderName, out var foundGuids))
                    {
                        if (foundGuids.TryGetValue(viewpoint.DisplayName, out var guid))
                        {
                            // A GUID already in existingClashIssues is a duplicate. Both match
                            // columns are marked, and the row is dropped unless chckShowInBC is
                            // checked.
                            if (BCF_Manager.Navisworks.Utils.ClashIssueHelper.existingClashIssues.ContainsKey(guid.ToString()))
                            {
                                dataRow[(string)GetResourceString(88740)] = GetResourceString(32672);
                                dataRow[(string)GetResourceString(88756)] = GetResourceString(32672);
                                dataRow[(string)GetResourceString(18218)] = guid.ToString();
                                dataRow[(string)GetResourceString(88778)] = Localization.GetText(AppConfiguration.NW_TLTP_MATCHING_CLASH_DUPLICATE);
                                dataRow[(string)GetResourceString(88808)] = Localization.GetText(AppConfiguration.NW_TLTP_MATCHING_CLASH_DUPLICATE);
                                if (chckShowInBC.Checked == false)
                                {
                                    addToTable = false;
                                }
                            }
                            else
                            {
                                // A new match marks only the second column, which tells it apart
                                // from a duplicate.
                                dataRow[(string)GetResourceString(88756)] = GetResourceString(32672);
                                dataRow[(string)GetResourceString(18218)] = guid.ToString();
                                dataRow[(string)GetResourceString(88778)] = Localization.GetText(AppConfiguration.NW_TLTP_MATCHING_CLASH);
                                dataRow[(string)GetResourceString(88808)] = Localization.GetText(AppConfiguration.NW_TLTP_MATCHING_CLASH);
                            }
                        }
                        else
                        {
                            dataRow[(string)GetResourceString(88778)] = Localization.GetText(AppConfiguration.NW_TLTP_NO_MATCHING_CLASH);
                            dataRow[(string)GetResourceString(88808)] = Localization.GetText(AppConfiguration.NW_TLTP_NO_MATCHING_CLASH);
                        }
                    }
                    else
                    {
                        dataRow[(string)GetResourceString(88778)] = Localization.GetText(AppConfiguration.NW_TLTP_NO_MATCHING_CLASH);
                        dataRow[(string)GetResourceString(88808)] = Localization.GetText(AppConfiguration.NW_TLTP_NO_MATCHING_CLASH);
                    }
                }
                else
                {
                    // Without clash linking, every row gets the clash-only-online tooltip, and the
                    // match columns stay empty.
                    dataRow[(string)GetResourceString(88778)] = Localization.GetText(AppConfiguration.NW_TLTP_CLASH_ONLY_ONLINE);
                    dataRow[(string)GetResourceString(88808)] = Localization.GetText(AppConfiguration.NW_TLTP_CLASH_ONLY_ONLINE);
                }
                if (addToTable)
                {
                    dataTable.Rows.Add(dataRow);
                }
            }
            dgvSavedViewpoints.RowCount = dataTable.Rows.Count;
            this.Cursor = Cursors.Default;
        }
    }
}
