/*
 * Builds the issue grid and tile list from the current project's issues. Column layout is restored
 * per project from persisted settings, and the backing data table gets its columns once. Issues
 * that pass the current filter settings become table rows. ReloadIssueList drives the flow:
 * LoadFilteredIssues rebuilds dataTable, then the views are refreshed and the first item is
 * selected. Both views take their size from dataTable's row count, and GetIssueAtRow maps a row
 * back to its issue through the stored index column.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.DocumentParts;
using App.Configuration;
using FieldIds;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace BCF_Manager
{
    public partial class DlgMain : System.Windows.Forms.UserControl
    {
        #region Issue List
        /**
         *	Apply persisted column state to dgvIssues for the current project.
         */
        private void RestoreColumnState(BcfModel.DataModel dataModel)
        {
            // Turns true only if a column that was visible gets hidden for an unavailable or
            // disabled field, so widths are recomputed only when the layout actually lost a
            // column.
            bool bColumnHidden = false;
            string sProjectUuid;
            // Without the web service, settings are always stored under the offline project id.
            object oProject = PersistentSettingsStorage.OFFLINE_PROJECT_UUID;

            if (IsWebServiceEnabled())
                oProject = GetProjectUuid(dataModel);

            sProjectUuid = (string)oProject;
            // On a project change, the outgoing project's layout is saved before the incoming
            // layout overwrites the grid. The comparison ignores case.
            if (!string.Equals(sProjectUuid, mIssueGridColumnStateCurrentProject, StringComparison.OrdinalIgnoreCase))
                SaveIssueGridColumnState(AppConfiguration.mWS_Params.User_email, mIssueGridColumnStateCurrentProject);

            /* Set flag so restore does not trigger saving persisted settings again. */
            mIssueGridSuspendColumnStateSave = true;

            // Settings are looked up by user key and project id, so each user keeps a separate
            // layout per project.
            object oSettings = LoadPersistentSettings(AppConfiguration.PersistentSettingsPath
                , GetUserKey(AppConfiguration.mWS_Params.User_email)
                , sProjectUuid);
            SetSettingsExceptionHandler(oSettings
                , new PersistentSettingsStorage.HandleExceptionDelegate(AppConfiguration.ResetState));
            DataGridColumnStateGroup cgGroupState = GetSettingsProperty(oSettings
                , PersistentSettingsStorage.ISSUE_COLUMNS_STATE_GROUP) as DataGridColumnStateGroup;

            foreach (DataGridViewColumn dgvColumn in dgvIssues.Columns.Cast<DataGridViewColumn>())
            {
                // Columns with no stored state keep their current visibility, width and order, but
                // still go through the field check below.
                if (cgGroupState != null && cgGroupState.ContainsKey(dgvColumn.Name))
                {
                    DataGridColumnState cState = (DataGridColumnState)cgGroupState[dgvColumn.Name];
                    if (cState != null)
                    {
                        // The title and publish columns can never be hidden by stored state,
                        // though their width and position are still restored.
                        if (!dgvColumn.Name.Equals(AppConfiguration.ISSUE_COLUMNNAME_TITLE, StringComparison.CurrentCultureIgnoreCase)
                            && !dgvColumn.Name.Equals(AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH, StringComparison.CurrentCultureIgnoreCase))
                            dgvColumn.Visible = cState.Visible;

                        // Stored widths are raised to the minimum. A stored width of 5 becomes
                        // MIN_ISSUE_COLUMN_WIDTH_PX whenever that constant is larger.
                        dgvColumn.Width = Math.Max(cState.Width, (int)MIN_ISSUE_COLUMN_WIDTH_PX);
                        dgvColumn.DisplayIndex = cState.DisplayIndex;
                    }
                }

                FieldId fieldId = GetBcFieldForColumn(dgvColumn.Name);
                // Columns not tied to a field keep whatever visibility was restored above.
                if (fieldId == FieldId.fieldIdUnknown)
                    continue;

                if (IsFieldAvailable(dataModel, fieldId) && IsFieldEnabled(GetFieldDefinition(dataModel, fieldId)))
                    continue;

                // A column that was already hidden adds false here, so hiding it again does not
                // trigger a resize.
                bColumnHidden |= dgvColumn.Visible;
                dgvColumn.Visible = false;
            }

            if (bColumnHidden)
                ResizeIssueColumns();

            // The project is remembered so the next call can detect a change. The suspend flag is
            // cleared last, so only later user edits are saved.
            mIssueGridColumnStateCurrentProject = sProjectUuid;
            mIssueGridSuspendColumnStateSave = false;
        }

        /**
         *	Create table columns (initial setup only).
         */
        private void SetupIssueTableColumns()
        {
            // Columns are added only once, because adding a duplicate name to a DataTable throws.
            if (bSetupIssuelistDone)
                return;

            // Columns are taken in grid collection order, so each grid column gets a table column
            // of the same name.
            List<DataGridViewColumn> dgvColumns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn dgvColumn in dgvIssues.Columns)
                dgvColumns.Add(dgvColumn);

            for (int i = 0; i < dgvColumns.Count; i++)
            {
                // A column whose cell template type name matches the looked-up string gets a typed
                // data column; any other column gets the DataTable default type, string.
                if (dgvColumns[i].CellTemplate.GetType().FullName == (string)GetRowValue(21640))
                    dataTable.Columns.Add(dgvColumns[i].Name, GetTypeFromHandle(GetTypeHandleFromToken(16777433)));
                else
                    dataTable.Columns.Add(dgvColumns[i].Name);
            }

            // Three table columns are added beyond the grid's own: one untyped, one typed with a
            // default value, and a typed deadline column under the sort column name.
            dataTable.Columns.Add((string)GetRowValue(21536));
            dataTable.Columns.Add(new System.Data.DataColumn((string)GetRowValue(21514)
                , GetTypeFromHandle(GetTypeHandleFromToken(16777221))));
            dataTable.Columns[(string)GetRowValue(21514)].DefaultValue = bool.FalseString;

            System.Data.DataColumn dgvColumnabsoluteDeadline = new System.Data.DataColumn(AppConfiguration.ISSUE_SORT_COLUMNNAME_DEADLINE
                , GetTypeFromHandle(GetTypeHandleFromToken(16777475)));
            dataTable.Columns.Add(dgvColumnabsoluteDeadline);

            bSetupIssuelistDone = true;
        }   // Issuelist

        private IssueModel.Issue GetIssueAtRow(int index)
        {
            // An index past the table end yields null instead of an exception.
            if (index >= dataTable.Rows.Count)
                return null;

            // The row stores the issue's index as text. Text that does not parse as uint yields
            // null.
            string IssueIndex = dataTable.Rows[index][AppConfiguration.ISSUE_COLUMNNAME_INDEX].ToString();
            uint iIssueIndex = System.UInt32.MaxValue;
            if (System.UInt32.TryParse(IssueIndex, out iIssueIndex))
            {
                return ((BcfModel.DataModel)GetCurrentProject()).IssuesGetData(iIssueIndex);
            }
            return null;
        }
        #endregion      //  Issuelist

        #region UI
        private int SelectJumpTargetRow()
        {
            uint iIssueCount = 0;
            try
            {
                // When a jump is pending, only the row mapped to the target issue index is
                // selected and all others are deselected. An unmapped index leaves the selection
                // unchanged.
                if (_jumpToItem)
                {
                    int iMatchingRowIndex = -1;
                    if (_dictIssueIndexToItemIndex.TryGetValue(_issueIndexToJumpTo, out iMatchingRowIndex))
                    {
                        for (int i = 0; i < this.dgvIssues.Rows.Count; i++)
                        {
                            dgvIssues.Rows[i].Selected = i == (iMatchingRowIndex);
                        }
                    }
                }

                ApplyAllIssues();
                UpdateToolbarState();
                dgvIssues.Focus();
                ucIssueDetails.Refresh();
            }
            catch (System.Exception eX)
            {
                // A failure clears the loading flag and logs the error, but the filter info and
                // column styles below are still applied.
                bIssuesLoading = false;
                LogMessage(eX);
            }

            UpdateFilterInfo();

            ((DataGridViewImageColumn)dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH]).DefaultCellStyle.NullValue = null;
            ((DataGridViewImageColumn)dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_FAVORITES]).DefaultCellStyle.NullValue = null;

            // Forces a repaint so the changed null-value styles take effect.
            dgvIssues.Invalidate();
            dgvIssues.Focus();

            return (int)iIssueCount;
        }

        private int ReloadIssueList(bool bTrackEvent = true)
        {
            int iIssueCount = 0;

            try
            {
                // Rows are rebuilt first, then the first item is scrolled into view and selected.
                // Any exception in this sequence is caught, so the returned count stays 0 if
                // loading itself failed.
                iIssueCount = LoadFilteredIssues();

                RefreshIssueView3();
                EnsureItemVisible(0);
                SelectItemAt(0);
                RefreshIssueView(true);
                SelectIssue(true);
            }
            catch (System.Exception)
            {
            }

            // The reload analytics event is sent only when requested, even after a failed load.
            if (bTrackEvent)
                TrackEvent(GetAnalyticsCategory2(), GetReloadIssueEvent());

            return iIssueCount;
        }

        private int LoadFilteredIssues()
        {
            // Held true while rows are rebuilt and reset after the outer try, whether or not
            // loading succeeded.
            bIssuesLoading = true;

            try
            {
                BcfModel.DataModel mDataModel = (BcfModel.DataModel)AppConfiguration.mDataModel;

                // The filter settings are snapshotted from configuration. Text filtering applies
                // only when bFilterOnText is set, and comment search is additionally turned off by
                // _skipSearchingComments.
                IssueFilterValues filterValues = new IssueFilterValues
                {
                    mShowOpen = AppConfiguration.bShowActive,
                    mShowResolved = AppConfiguration.bShowResolved,
                    mShowClosed = AppConfiguration.bShowClosed,
                    mShowToApprove = AppConfiguration.bShowToApprove,
                    mHideInvisibleForAll = AppConfiguration.bHideInvisibleForAll,
                    iAreaFilterIndex = AppConfiguration.iFilterAreaIndex,
                    iMilestoneFilterIndex = AppConfiguration.iFilterMilestoneIndex,
                    iLabelFilterIndex = AppConfiguration.iFilterLabelIndex,
                    iTypeFilterIndex = AppConfiguration.iFilterTypeIndex,
                    iCustomField1FilterIndex = AppConfiguration.iFilterCustom1Index,
                    iCustomField2FilterIndex = AppConfiguration.iFilterCustom2Index,
                    iPriorityFilterIndex = AppConfiguration.iFilterPriorityIdx,
                    mPriorityOperator = AppConfiguration.filterPriorityOperator,
                    mTimeFilter = (uint)AppConfiguration.iFilterDeadline,
                    mTimeOperator = AppConfiguration.filterDeadlineOperator,
                    mAssignedToEmail = AppConfiguration.sFilterAssignedToEmail,
                    mCreatedByEmail = AppConfiguration.sFilterCreatedByEmail,
                    mApprovalEmail = AppConfiguration.sFilterApprovalEmail,
                    iFilterFavoriteIdx = (uint)AppConfiguration.iFilterFavoriteIdx,
                    sFilterText = this.bFilterOnText ? this.FilterText : String.Empty,
                    bSearchComments = (this.bFilterOnText) ? !this._skipSearchingComments : false
                };

                IssueIndexVector issuesFilteredIndices = new IssueIndexVector();
                // Fills issuesFilteredIndices with the indices of the selected project's issues
                // that pass every filter value.
                ApplyIssueFilters(iSelectedProjectIndex, filterValues, issuesFilteredIndices);

                // Both views and the table are emptied before refilling, so no stale rows stay
                // behind when the new result is smaller.
                this.dgvIssues.ClearSelection();
                this.dgvIssues.RowCount = 0;
                this.dgvIssues.Rows.Clear();
                this.lvIssueTiles.VirtualListSize = 0;
                this.dataTable.Rows.Clear();

                // Any pending jump is dropped on every reload.
                this._jumpToItem = false;
                uint iIssueCountFiltered = (uint)issuesFilteredIndices.Count;
                if (iIssueCountFiltered > 0)
                {
                    // BeginLoadData suspends notifications and index upkeep during the bulk add,
                    // and EndLoadData restores them.
                    dataTable.BeginLoadData();
                    for (uint i = 0; i < iIssueCountFiltered; i++)
                    {
                        uint uiIssueIndex = issuesFilteredIndices[(int)i];
                        // Each issue is guarded on its own. If one of 10 filtered issues throws,
                        // it is logged and the other 9 rows are still added.
                        try
                        {
                            IssueModel.Issue mIssueData = mDataModel.IssuesGetData(uiIssueIndex);
                            AddIssueRow(mIssueData, uiIssueIndex, CanProcessItem(mIssueData));
                        }
                        catch (System.Exception eX)
                        {
                            LogMessage(eX);
                        }
                    }

                    dataTable.EndLoadData();
                }
            }
            catch (System.Exception)
            {
            }

            bIssuesLoading = false;

            try
            {
                // Both virtual sizes follow the actual row count, which can be lower than the
                // filtered count when some rows failed.
                this.lvIssueTiles.VirtualListSize = this.dataTable.Rows.Count;
                this.dgvIssues.RowCount = this.dataTable.Rows.Count;
            }
            catch (System.Exception)
            {
            }

            return this.dataTable.Rows.Count;
        }

        private void RefreshIssueView(bool bSelect = true)
        {
            // Tile view syncs the tile selection and grid view runs the jump-row selection. Either
            // way, the selected issue is then applied.
            if (AppConfiguration._isTileView)
                SyncTileSelection();
            else
                SelectJumpTargetRow();

            SelectIssue(bSelect);
        }

        #endregion  //  UI
    }
}
