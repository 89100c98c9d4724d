/*
 * Fills the validation grid's data table from Navisworks clash results, creates issues from
 * results that have none yet, and pushes clash status and owner changes into existing issues.
 * CollectClashRows picks, per clash group, between one header row and one row per child result;
 * FillResultRow writes each row and then hands it to FillIssueRow. ImportClashResult and
 * ApplyIssueUpdate both turn a clash status into an issue status through ResolveStatus, keyed by
 * the clash item's GUID string. The checkbox and project combo handlers set _groupHeadersOnly and
 * the selected test, then reload or refresh the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using BCF_Manager.Navisworks.Utils;
using App.Configuration;

namespace BCF_Manager
{
    public partial class UcValidation : UserControl
    {
        /// <summary>
        /// Rows are added only for items that are IClashResult; other saved items are skipped. When
        /// parentReference is passed, that row is filled and added instead of a new one. id goes up
        /// by one only when firstNamedParent is true, so a group header leaves the counting to its
        /// caller.
        /// </summary>
        void FillResultRow(SavedItem clashItem, ref int id, DataRow parentReference = null, bool firstNamedParent = true)
        {
            IClashResult result = clashItem as IClashResult;
            if (result != null)
            {
                DataRow row;
                if (parentReference != null)
                {
                    row = parentReference;
                }
                else
                {
                    row = _dataTable.NewRow();
                }
                row[LookupById(17860)] = GetClashResultName(result);
                // Element count is the sum of model items in both composite selections, e.g. 3 on
                // one side and 5 on the other gives 8.
                row[LookupById(17934)] = GetModelItemCount(GetFirstCompositeSelection(result)) + GetModelItemCount(GetSecondCompositeSelection(result));
                row[LookupById(17910)] = GetClashResultStatus(result).ToString();
                row[LookupById(18218)] = GetSavedItemGuid(clashItem).ToString();
                row[LookupById(17882)] = GetClashAssignee(result);
                row[LookupById(18234)] = clashItem;
                row[LookupById(18202)] = 1;
                row[LookupById(18260)] = id;
                _dataTable.Rows.Add(row);
                if (firstNamedParent)
                {
                    id++;
                }
                // Passed by ref after the row is already in the table, so the issue columns are
                // filled on the stored row.
                FillIssueRow(ref row);
            }
        }

        /// <summary>
        /// Items that are not a ClashResultGroup add nothing here.
        /// </summary>
        void CollectClashRows(SavedItem clashItem, ref int id)
        {
            ClashResultGroup clashGroup = clashItem as ClashResultGroup;
            if (clashGroup != null)
            {
                if (_groupHeadersOnly)
                {
                    DataRow row = _dataTable.NewRow();
                    // firstNamedParent is false, so FillResultRow leaves id alone and the next
                    // line moves it past every child. A group of 4 starting at id 10 gives the
                    // header id 10 and the next row 14, the same ids the children would have used.
                    FillResultRow(clashItem, ref id, row, false);
                    id += GetSavedItemCount(GetGroupChildren(clashGroup));
                }
                else
                {
                    // In this mode each child gets its own row and its own id, one per child.
                    foreach (SavedItem ele in (SavedItemCollection)GetGroupChildren(clashGroup))
                    {
                        FillResultRow(ele, ref id);
                    }
                }
            }
        }

        private void OnGridSelectionChanged(object sender, EventArgs e)
        {
            // Skips the refresh while the grid is hidden.
            if (dgvValidation.Visible)
            {
                RefreshClashTests(AppConfiguration.iLastTestSelected);
            }
        }

        private void OnGroupShowCheckedChanged(object sender, EventArgs e)
        {
            RefreshGroupOptions();
            // Before initialization the checkbox state is applied only to the group options, so
            // setting it up does not save state or reload the clash data.
            if (_isInitialized)
            {
                _lastChckGroupShowCheckState = chckGroupIndividualShow.Checked;
                // Unchecked means groups show as single header rows; checked means each child
                // result gets a row.
                if (!chckGroupIndividualShow.Checked)
                {
                    _groupHeadersOnly = true;
                }
                else
                {
                    _groupHeadersOnly = false;
                }
                LoadClashInfo();
            }
        }

        private void ImportClashResult(SavedItem clashItem, BcfModel.DataModel dataModel, uint totalCount, ref uint processedCount, ref uint importedCount, ref ImportIssueProperties props, string testName, int testIndex, ref int issueIndex, bool countIssue = true)
        {
            IClashResult result = clashItem as IClashResult;
            Guid resultGuid = GetSavedItemGuid(clashItem);
            string resultKey = resultGuid.ToString();
            ReportProgressValue(AppConfiguration.progress, (processedCount * 3d + 1d) / (totalCount * 3d));

            // Results whose GUID key already has an issue are left as they are; only new keys are
            // imported and counted.
            if (!ClashIssueHelper.existingClashIssues.ContainsKey(resultKey))
            {
                try
                {
                    // With appendTestnameToTitle set, the title is the test name and the result
                    // name joined by the separator text.
                    string title = (string)(AppConfiguration.appendTestnameToTitle ? testName + LookupById(18412) + GetClashResultName(result) : GetClashResultName(result));
                    string description = DescribeGridLocation((Point3D)GetClashResultCenter(result));
                    // A blank grid location is replaced by localized default text, so the
                    // description is never left empty.
                    if (string.IsNullOrWhiteSpace(description))
                    {
                        description = (string)GetLocalizedText(LookupById(18422));
                    }

                    string prefix = props.cip.descriptionPrefix.Trim();
                    if (!string.IsNullOrEmpty(prefix))
                    {
                        description = prefix + LookupById(18412) + description;
                    }

                    // Arguments 2 and 1 make an approved clash give a closed status and a resolved
                    // clash give a resolved status.
                    string resultStatus = ResolveStatus(result, 2u, 1u);
                    string elementCount = string.Empty + (GetModelItemCount(GetFirstCompositeSelection(result)) + GetModelItemCount(GetSecondCompositeSelection(result))).ToString();

                    ApplyIssueChanges(dataModel, title, description, resultStatus, resultKey, totalCount, elementCount, clashItem, testName, testIndex, issueIndex, ref processedCount, ref props);
                }
                catch (Exception ex)
                {
                    ClearCachedState(ex);
                }
                // Counted even when the try block throws, because the exception is caught above.
                importedCount++;
            }

            ReportProgressValue(AppConfiguration.progress, (processedCount * 3d + 3d) / (totalCount * 3d));
            processedCount++;
            // With countIssue false the issue index stays the same, so the next result gets the
            // same index.
            if (countIssue)
            {
                issueIndex++;
            }
        }

        private void ApplyIssueUpdate(SavedItem clashItem, uint resolvedStatus, uint approvedStatus, bool reopenIssues, bool updateStatus, bool updateOwner, ref uint uiUpdatedIssues)
        {
            IClashResult result = clashItem as IClashResult;
            // Returns quietly for null items and items that are not clash results, such as groups.
            if (clashItem == null || result == null)
            {
                return;
            }

            string issueKey = GetSavedItemGuid(clashItem).ToString();
            IssueModel.Issue issue = FindClashIssue(issueKey);
            if (issue == null)
            {
                return;
            }

            uint currentStatus = ReadHandleId(issue);
            // Stays uint.MaxValue when the resolved status matches none of the three names below.
            uint targetStatus = uint.MaxValue;
            string resultStatus = ResolveStatus(result, approvedStatus, resolvedStatus);
            resultStatus = resultStatus.ToLower();

            if (resultStatus == AppConfiguration.ST_ACTIVE.ToLower())
            {
                targetStatus = 0u;
            }
            else if (resultStatus == AppConfiguration.ST_RESOLVED.ToLower())
            {
                targetStatus = 1u;
            }
            else if (resultStatus == AppConfiguration.ST_CLOSED.ToLower())
            {
                targetStatus = 2u;
            }

            try
            {
                bool statusChanged = false;
                bool ownerChanged = false;

                // A status change needs the issue to allow the change-status operation for the
                // target status.
                if (HasEntryAt(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeStatus, targetStatus))
                {
                    ClashResultStatus status = GetClashResultStatus(result);
                    string clashStatus = status.ToString().ToLower();

                    // Approved or resolved in the clash test, with the issue not yet at the
                    // target, counts as a change only when updateStatus is set.
                    bool closedInClash = (clashStatus == AppConfiguration.ST_RESOLVED.ToLower() || clashStatus == AppConfiguration.ST_APPROVED.ToLower()) && currentStatus != targetStatus;
                    if (closedInClash && updateStatus)
                    {
                        statusChanged = true;
                    }

                    // A resolved (1) or closed (2) issue whose clash is active again is reopened
                    // only when reopenIssues is set.
                    bool reopened = (currentStatus == 1u || currentStatus == 2u) && targetStatus == 0u;
                    if (reopened && reopenIssues)
                    {
                        statusChanged = true;
                    }

                    if (statusChanged)
                    {
                        RemoveEntryAt(issue, targetStatus);
                    }
                }

                if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeOwner))
                {
                    uint currentOwner = GetEntryCount(issue);
                    uint newOwner = currentOwner;
                    bool ownerFound = false;

                    // The clash owner name is looked up by issue key; when it maps to a team
                    // member id, newOwner takes that id.
                    if (updateOwner && _teamMembers.TryGetMemberId((string)FindEntryByName(_clashOwner, issueKey), ref newOwner))
                    {
                        ownerFound = true;
                    }

                    // With no owner match, the configured default owner index is used when it is
                    // enabled and not -1.
                    if (_updateOwnerEnabled && _updateOwnerIndex > -1 && !ownerFound)
                    {
                        newOwner = (uint)_updateOwnerIndex;
                    }

                    // The owner is written only when it differs, so an unchanged owner does not
                    // mark the issue as updated.
                    if (newOwner != currentOwner)
                    {
                        ownerChanged = true;
                        SetIssueOwner(issue, newOwner);
                    }
                }

                // The update flag and the counter are set only when status or owner changed.
                if (statusChanged || ownerChanged)
                {
                    SetEntryFlag(issue, true);
                    uiUpdatedIssues++;
                    ReleaseEntries(issue);
                }
            }
            catch (Exception ex)
            {
                ClearCachedState(ex);
            }
        }

        /// <summary>
        /// approvedStatus and resolvedStatus pick the result for approved and resolved clashes: 1
        /// gives resolved and 2 gives closed. Any other value, and any other clash status, gives
        /// active.
        /// </summary>
        string ResolveStatus(IClashResult result, uint approvedStatus, uint resolvedStatus)
        {
            string resultStatus = AppConfiguration.ST_ACTIVE;
            ClashResultStatus status = GetClashResultStatus(result);
            string clashStatus = status.ToString().ToLower();

            if (clashStatus == AppConfiguration.ST_APPROVED.ToLower())
            {
                if (approvedStatus == 1u)
                {
                    resultStatus = AppConfiguration.ST_RESOLVED;
                }
                else if (approvedStatus == 2u)
                {
                    resultStatus = AppConfiguration.ST_CLOSED;
                }
            }
            else if (clashStatus == AppConfiguration.ST_RESOLVED.ToLower())
            {
                if (resolvedStatus == 1u)
                {
                    resultStatus = AppConfiguration.ST_RESOLVED;
                }
                else if (resolvedStatus == 2u)
                {
                    resultStatus = AppConfiguration.ST_CLOSED;
                }
            }

            return resultStatus;
        }

        private void OnClashProjectChanged(object sender, EventArgs e)
        {
            RefreshGroupOptions();
            // The selected combo item's Index, not the combo position, is stored as the last
            // selected test.
            AppConfiguration.iLastTestSelected = ((ProjectComboItem)cmbClashProjects.Items[cmbClashProjects.SelectedIndex]).Index;
            RefreshClashTests(AppConfiguration.iLastTestSelected);
            // Fetch is enabled only past the first combo entry; the second argument says whether
            // this test has already been fetched.
            EnableFetch.Invoke(cmbClashProjects.SelectedIndex > 0, fetchedTests.Contains(AppConfiguration.iLastTestSelected));
        }
    }
}
