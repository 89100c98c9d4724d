/*
 * Turns the saved viewpoints chosen in the control into issues and fills each issue from the
 * import dialog's settings. SaveViewpoints drives the run: it opens the import dialog, builds a
 * map from clash GUID to issue index, then creates one issue per saved viewpoint item. ApplyTitle,
 * ApplyDescription, ApplyOwner and Set_Issue_AssignLabels each fill one part of that issue. Most
 * settings come from the shared _importIssueProperties, which SaveViewpoints replaces before the
 * loop and PrepareIssue also reads. Progress, viewpoint optimisation and prompt flags are kept in
 * static AppConfiguration fields, which the run sets at its start and resets at its end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using App.Configuration;
using AttachmentLibrary;
using Autodesk.Navisworks.Api;
using BcfModel;
using BCF_Manager.Navisworks.Utils;
using FieldIds;
using IssueModel;
using static IssueOperationCatalog;

namespace BCF_Manager
{
    public partial class UcFromSavedViewpoint : UserControl
    {
        private Viewpoint2 PrepareIssue(Issue issue, bool overwriteIssue, bool saveCameraAndSectionPlaneOnly)
        {
            // The capture below reads the three AppConfiguration flags set here: it links visible
            // components, does not save the selection and does not ask about many components. Only
            // the prompt flag is set back afterwards; the other two keep the values set here.
            Viewpoint2 viewpoint = (Viewpoint2)GetSourceValue(issue);
            AppConfiguration.bAskSaveManyComponents = false;
            AppConfiguration.sLinkObjects = AppConfiguration.COMPONENT_OPTION_VISIBLE;
            AppConfiguration.bSaveSelected = false;
            // A viewpoint is captured only if the dialog asked for new viewpoints or for camera
            // and section planes only. The method parameter of that name is still passed through
            // to the capture.
            if (_importIssueProperties.createViewpoints || _importIssueProperties.saveCameraAndSectionPlaneOnly)
            {
                App_Interface.CaptureViewpoint(viewpoint, overwriteIssue, saveCameraAndSectionPlaneOnly, null);
            }
            AppConfiguration.bAskSaveManyComponents = true;

            // The selection is cleared before the snapshot, so no selected items are shown in the
            // image.
            ClearCurrentSelection(GetCurrentSelection(GetActiveDocument()));
            string upload = string.Concat(AppConfiguration.sUnzipPath, GetResourceString(16964));
            // The handler is bound only when the snapshot file was written to the unzip folder.
            if (CreateViewpointSnapshot(upload))
            {
                BindEventHandler(viewpoint, upload);
            }
            return viewpoint;
        }

        private static List<Tuple<string, SavedItem>> GetSavedGroups()
        {
            // Only groups in the collection returned for the active document are kept, paired with
            // their display names. Groups nested inside them are not visited, and duplicate names
            // give separate entries.
            List<Tuple<string, SavedItem>> svList = new List<Tuple<string, SavedItem>>();
            foreach (SavedItem si in Autodesk.Navisworks.Api.Application.ActiveDocument.SavedViewpoints.ToSavedItemCollection())
            {
                if (si.IsGroup)
                {
                    svList.Add(new Tuple<string, SavedItem>(si.DisplayName, si));
                }
            }

            return svList;
        }

        /// <summary>
        /// Walks a group depth first and appends every non-group item to issues in tree order. The
        /// appended items keep their order within the group.
        /// </summary>
        private static void CollectViewpoints(object objItem, ref List<SavedViewpoint> issues)
        {
            try
            {
                // Items that are neither a group nor a SavedViewpoint make the cast throw. The
                // catch sits inside each recursive call, so only that child is skipped and its
                // siblings are still collected.
                if (objItem is GroupItem)
                {
                    foreach (var si in ((GroupItem)objItem).Children)
                    {
                        CollectViewpoints(si, ref issues);
                    }
                }
                else
                {
                    issues.Add((SavedViewpoint)objItem);
                }
            }
            catch (Exception ex)
            {
                Common_Functions.HandleExc_ShowOnlyInDebugMode(ex);
            }
        }

        #region event safe methods
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            RememberSelectedTopFolder();
        }

        private void OnViewpointsChanged(object sender, EventArgs e)
        {
            RememberSelectedTopFolder();
            FocusControl(dgvSavedViewpoints);
        }
        #endregion

        private bool SaveViewpoints()
        {
            DataModel dataModel = (DataModel)GetUnderlyingCollection(AppConfiguration.mDataModel);
            // With the web service on, a failed state check stops the run before the dialog opens,
            // and false is returned.
            if (AppConfiguration.mWS_Params.IsEnabled == true && ValidateState(dataModel) == false)
            {
                ShowMessage(GetLocalizedText(AppConfiguration.TEXT_ERROR_NO_ASSIGNABLE_USERS), GetResourceString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            DlgImportIssueProperties dlg = new DlgImportIssueProperties();
            uint nativeId = GetNativeId(dataModel);
            _importIssueProperties = new ImportIssueProperties(nativeId);
            // The dialog fills _importIssueProperties through the ref parameter, and every later
            // step reads it. If the dialog is cancelled, nothing changes except the new properties
            // object.
            if (dlg.ShowForm(false, false, ref _importIssueProperties) != DialogResult.OK)
            {
                return false;
            }

            AppConfiguration.optimizeViewpoint = true;
            AppConfiguration.tooLargeViewpoints = 0;
            List<SavedViewpointItem> items = GetSavedViewpointItems();
            try
            {
                int total = GetSavedViewpointItemCount(items);
                int created = 0;
                int failed = 0;
                AppConfiguration.progress = (Progress)StartProgress(GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_SAVE_CURRENT_VIEW));
                SetProgressPercent(AppConfiguration.progress, 1d);
                RaiseCreatingIssuesStart(this, EventArgs.Empty);
                ClearHostState();
                // Any first progress that is still open is closed before the issue-creation
                // progress starts, so only one progress is open at a time.
                if (NativeHandlesDiffer(AppConfiguration.progress, null) && !IsNativeHandleDisposed(AppConfiguration.progress))
                {
                    EndProgress();
                    AppConfiguration.progress = null;
                }
                AppConfiguration.progress = (Progress)StartProgressWithDescription(GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_CREATE_ISSUES_TITLE), GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_CREATE_ISSUES_MESSAGE));

                ClearItemList(clashGuidList);
                // Collects the GUIDs of rows whose check column holds true. A cell that is not a
                // bool, such as DBNull, counts as unchecked.
                for (int s = 0; s < dataTable.Rows.Count; s++)
                {
                    DataRow row = dataTable.Rows[s];
                    object value = GetRowValue(row, GetResourceString(18174));
                    if (value.GetType() == typeof(bool) && (bool)value)
                    {
                        AddItemName(clashGuidList, GetRowValue(row, GetResourceString(18218)).ToString());
                    }
                }
                AddItemToViewpoints(dataModel, clashGuidList);

                foreach (string clashGuid in clashGuidList)
                {
                    uint issueIndex = 0u;
                    // GUIDs for which this lookup returns 0 are left out of the map. A GUID
                    // already in existingClashIssues keeps its first index, so a repeated GUID
                    // does not make Add throw.
                    if (dataModel.xfpeiV5Bw3(clashGuid, ref issueIndex) == 0)
                    {
                        continue;
                    }
                    if (ClashIssueHelper.existingClashIssues.ContainsKey(clashGuid))
                    {
                        continue;
                    }
                    ClashIssueHelper.existingClashIssues.Add(clashGuid, issueIndex);
                }

                foreach (SavedViewpointItem svRecord in items)
                {
                    // Cancelling stops before the next item. Issues made up to then stay, and the
                    // summary is still shown.
                    if (IsProgressCanceled(AppConfiguration.progress))
                    {
                        break;
                    }
                    SavedViewpoint sv = svRecord.sv;
                    string folderName = string.Empty;
                    // The owner comes from the clash result that the row matched: the top folder
                    // names the test and the viewpoint's display name the result.
                    string clashGuid = string.Empty;
                    if (_linkClash && svRecord.sFolderName != null && _testAndResultNamesWithGuids.TryGetValue(svRecord.sFolderName, out var foundGuids) && foundGuids.TryGetValue(sv.DisplayName, out var guid))
                    {
                        clashGuid = guid.ToString();
                    }
                    // Each issue setting below is written only when TryAddItem returns true for
                    // its operation.
                    Issue id = (Issue)GetSelectionSnapshot(dataModel);
                    ApplyTitle(ref id, svRecord);
                    ApplyDescription(ref id, folderName, _importIssueProperties);
                    SetBusy(id, true);
                    if (TryAddItem(id, IssueOperation.operationIssueChangeType))
                    {
                        SetIssueType(id, _importIssueProperties.cip.type);
                    }
                    if (TryAddItem(id, IssueOperation.operationIssueChangePriority))
                    {
                        SetIssuePriority(id, _importIssueProperties.cip.priority);
                    }
                    if (TryAddItem(id, IssueOperation.operationIssueChangeVisibility))
                    {
                        SetIssueVisibility(id, _importIssueProperties.cip.visibility);
                    }
                    if (TryAddItem(id, IssueOperation.operationIssueChangeCustomSelectField1))
                    {
                        SetItemValue(id, FieldId.fieldIdCustomSelect1, _importIssueProperties.cip.customselect1);
                    }
                    if (TryAddItem(id, IssueOperation.operationIssueChangeCustomSelectField2))
                    {
                        SetItemValue(id, FieldId.fieldIdCustomSelect2, _importIssueProperties.cip.customselect2);
                    }
                    if (TryAddItem(id, IssueOperation.operationIssueChangeCustomTextField1))
                    {
                        SetItemText(id, FieldId.fieldIdCustomText1, _importIssueProperties.cip.customtext1);
                    }
                    if (TryAddItem(id, IssueOperation.operationIssueChangeCustomTextField2))
                    {
                        SetItemText(id, FieldId.fieldIdCustomText2, _importIssueProperties.cip.customtext2);
                    }
                    // Area, milestone and deadline are set only when the web service is enabled.
                    if (AppConfiguration.mWS_Params.IsEnabled == true)
                    {
                        if (TryAddItem(id, IssueOperation.operationIssueChangeArea))
                        {
                            SetIssueArea(id, _importIssueProperties.cip.area);
                        }
                        if (TryAddItem(id, IssueOperation.operationIssueChangeMilestone))
                        {
                            SetIssueMilestone(id, _importIssueProperties.cip.milestone);
                        }
                        if (TryAddItem(id, IssueOperation.operationIssueChangeDeadline))
                        {
                            SetIssueDeadline(id, _importIssueProperties.cip.deadline);
                        }
                    }
                    ApplyOwner(ref id, clashGuid, _importIssueProperties);
                    Set_Issue_AssignLabels(ref id, _importIssueProperties);
                    // Because of the &&, removing the approver is tried only after creating one
                    // succeeded. Both must succeed for the clash data to be applied.
                    if (TryAddItem(id, IssueOperation.operationIssueCreateApprover) && TryAddItem(id, IssueOperation.operationIssueRemoveApprover))
                    {
                        ApplyClashIssue(dataModel, id, _importIssueProperties);
                    }
                    // An error while loading the viewpoint into the issue is caught here, so the
                    // loop moves on. That item is still counted in created.
                    try
                    {
                        SetCurrentSavedViewpoint(GetSavedViewpoints(GetActiveDocument()), sv);
                        UpdateIssueFromViewpoint(ref id, ref sv, _importIssueProperties);
                    }
                    catch (Exception ex)
                    {
                        Common_Functions.HandleExc_ShowOnlyInDebugMode(ex);
                    }
                    created++;
                    // The bar shows processed items out of total. For example, with total 4 it
                    // reads 0.5 after the second item.
                    SetProgressPercent(AppConfiguration.progress, ((double)created + (double)failed) / total);
                }

                SetProgressPercent(AppConfiguration.progress, 1d);
                if (NativeHandlesDiffer(AppConfiguration.progress, null) && !IsNativeHandleDisposed(AppConfiguration.progress))
                {
                    EndProgress();
                    AppConfiguration.progress = null;
                }
                ShowIssueCreationResult(created, failed);
            }
            catch (Exception ex)
            {
                // On an error the progress is ended, but AppConfiguration.progress keeps its
                // reference.
                Common_Functions.HandleExc_ShowOnlyInDebugMode(ex);
                if (NativeHandlesDiffer(AppConfiguration.progress, null) && !IsNativeHandleDisposed(AppConfiguration.progress))
                {
                    EndProgress();
                }
            }
            // These steps run after success, cancel or a caught error. The method returns true in
            // all of these cases once the dialog was confirmed.
            ResetView();
            RaiseCreatingIssuesEnd(this, EventArgs.Empty);
            AppConfiguration.optimizeViewpoint = false;
            return true;
        }

        #region Method for Create Issue
        private void ApplyTitle(ref Issue id, SavedViewpointItem svRecord)
        {
            // The trimmed display name is used as the title. An empty or null result falls back to
            // the localized "untitled" text.
            string issueTitle = (string)TrimText(GetDisplayName(svRecord.sv));
            if (string.IsNullOrEmpty(issueTitle) == true)
            {
                issueTitle = (string)GetLocalizedText(AppConfiguration.NW_ISSUE_TITLE_UNTITLED);
            }

            if (AppConfiguration.appendFoldernameToTitle == true)
            {
                if (string.IsNullOrEmpty(svRecord.sFolderName) == false)
                {
                    // With the option on and a folder name present, the title becomes folder name,
                    // separator resource, then the viewpoint title. For folder "Test 1" and
                    // viewpoint "Result 3", the title starts with "Test 1" and ends with "Result
                    // 3".
                    issueTitle = string.Concat(svRecord.sFolderName, GetResourceString(18412), issueTitle);
                }
            }
            SetTitle(id, issueTitle);
        }

        private void ApplyDescription(ref Issue id, string folderName, ImportIssueProperties cip)
        {
            StringBuilder sbDescription = new StringBuilder();
            string description;
            string descriptionPrefix;
            description = (string)GetLocalizedText(AppConfiguration.NW_ISSUE_SAVEDVIEWPOINT_DESCRIPTION);

            // A prefix that is only whitespace trims to empty, so the plain localized description
            // is used without a separator.
            descriptionPrefix = (string)TrimText(cip.cip.descriptionPrefix);
            if (string.IsNullOrEmpty(descriptionPrefix) == false)
            {
                AppendLine2(sbDescription, string.Concat(descriptionPrefix, GetResourceString(18412), description));
            }
            else
            {
                AppendLine2(sbDescription, description);
            }
            SetDescription(id, sbDescription.ToString());
        }
        #endregion 

        #region Assign assignee
        /// <summary>
        /// With user mapping on, the owner assigned to the clash result is used. If no member
        /// matches, the default owner index from the settings is used instead.
        /// </summary>
        private void ApplyOwner(ref Issue id, string clashGuid, ImportIssueProperties cip)
        {
            uint userIndex = 0;
            if (cip.mapUsersCreate == true)
            {
                // The clash owner name is found by the clash GUID and then mapped to a team member
                // id. If the lookup fails, the 0 in userIndex is ignored and the configured
                // ownerByIndex is used.
                bool foundUserIndex = _teamMembers.TryGetMemberId((string)FindItemByName(_clashOwner, clashGuid), ref userIndex);
                SetIssueOwner(id, foundUserIndex ? userIndex : cip.cip.ownerByIndex);
            }
            else
            {
                SetIssueOwner(id, cip.cip.ownerByIndex);
            }

        }
        #endregion


        private void Set_Issue_AssignLabels(ref Issue id, ImportIssueProperties cip)
        {
            // The position in selectedLabels is the index passed to DeleteItem. DeleteItem is
            // called once for each position that is set to true.
            for (uint i = 0; i < cip.cip.selectedLabels.Length; i++)
            {
                if (cip.cip.selectedLabels[i] == true)
                {
                    DeleteItem(id, i);
                }
            }
        }
    }
}
