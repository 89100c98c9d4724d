/*
 * Imports Navisworks clash results as issues, and matches clash results to saved viewpoints by
 * display name. Initialize stores the host's callbacks and helper objects and builds the grid and
 * its backing table; LoadClashInfo refuses to run until that is done. StartIssueImport asks for
 * import options, then runs under one shared progress report: it collects new clash issues,
 * updates existing issues, creates new ones, reports the counts, and reloads the issue list. The
 * static helpers flatten saved-viewpoint folders into name lookups, and apply a viewpoint through
 * a temporary saved view that CleanTemporalViews removes afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Interop.ComApi;
using PRIVIVEX;

namespace BCF_Manager
{
    public partial class UcValidation : System.Windows.Forms.UserControl
    {
        internal void Initialize(
          Func<BcfModel.DataModel> GetActiveProject,
          Func<int> LoadIssueList,
          ref uint issueIndex,
          ref ClashAssignments.ClashAssigneeIndex clashOwner,
          ref ClashReport.ClashReportWriter clashDescription,
          ref ClashReport2.ClashReportWriter clashComment,
          ref TeamMembers.TeamMemberRegistry teamMembers,
          ref ClashSnapshots.ClashSnapshotCapturer clashSnapshot)
        {
            // The ref parameters are only read here; their current values are copied into fields,
            // so later reassignment of the caller's variables is not seen by this control.
            _issueIndex = issueIndex;
            _clashOwner = clashOwner;
            _clashDescription = clashDescription;
            _clashComment = clashComment;
            _teamMembers = teamMembers;
            _clashSnapshot = clashSnapshot;
            _GetActiveProject = GetActiveProject;
            _LoadIssueList = LoadIssueList;
            // Puts dgvAllTests at the same position and size as dgvValidation, so the two grids
            // occupy the same area.
            dgvAllTests.Location = dgvValidation.Location;
            dgvAllTests.Size = dgvValidation.Size;
            UpdateGroupingControls();
            // In virtual mode the grid stores no cell values and calls OnValidationCellValueNeeded
            // each time it must draw a cell.
            dgvValidation.VirtualMode = true;
            dgvValidation.CellValueNeeded += new DataGridViewCellValueEventHandler(OnValidationCellValueNeeded);
            DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn = (DataGridViewCheckBoxColumn)dgvAllTests.Columns["clCheck"];
            // Setting the check column's false and true values to booleans makes the checked state
            // read back as bool.
            dataGridViewCheckBoxColumn.FalseValue = false;
            dataGridViewCheckBoxColumn.TrueValue = true;
            // Column names and types define the row shape that the rest of the control reads from
            // _dataTable; renaming or retyping one breaks those readers.
            _dataTable.Columns.Add(new DataColumn("ColumnCheck", typeof(bool)));
            _dataTable.Columns.Add(new DataColumn("ColumnIndex", typeof(int)));
            _dataTable.Columns.Add(new DataColumn("ColumnGUID", typeof(string)));
            _dataTable.Columns.Add(new DataColumn("ColumnClashStatus", typeof(string)));
            _dataTable.Columns.Add(new DataColumn("ColumnClashAssigned", typeof(string)));
            _dataTable.Columns.Add(new DataColumn("ColumnClashmarker", typeof(int)));
            _dataTable.Columns.Add(new DataColumn("ColumnClashOwner", typeof(string)));
            _dataTable.Columns.Add(new DataColumn("ColumnClashDate", typeof(DateTime)));
            _dataTable.Columns.Add(new DataColumn("ColumnClashDescription", typeof(string)));
            _dataTable.Columns.Add(new DataColumn("ColumnClashPriority", typeof(string)));
            _dataTable.Columns.Add(new DataColumn("ColumnClashTestName", typeof(string)));
            _dataTable.Columns.Add(new DataColumn("ColumnClashViewpointId", typeof(Guid)));
            _dataTable.Columns.Add(new DataColumn("ColumnClashStage", typeof(int)));
            TranslateCaptions();
            // Set last, so a failure in any step above leaves LoadClashInfo refusing to run.
            _isInitialized = true;
        }

        public void LoadClashInfo()
        {
            if (!_isInitialized)
            {
                throw new Exception("UcValidation is not initialized");
            }
            PopulateClashProjects();
        }
        public void StartIssueImport()
        {
            // When this check fails the method returns here, before the issue list reload at the
            // end.
            if (!CheckCondition(AppConfiguration.mDataModel))
            {
                ShowMessageDialog(GetLocalizedText(AppConfiguration.NW_UPDATE_CLASH_NOT_ONLINE), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            uint num1;
            uint num2;
            num2 = 0U;
            num1 = 0U;

            try
            {
                // If the options dialog returns false, nothing is imported, but the finally block
                // and _LoadIssueList still run.
                if (ShowImportIssueDialog(out _importIssueProperties))
                {
                    // issueCount is the total passed to both phases for progress scaling, and
                    // counter is shared through ref so each phase advances the same position.
                    uint issueCount = SumIssueCounts();
                    uint counter = 0U;
                    double percentage = 0.0;
                    AppConfiguration.progress = (Progress)BeginProgressReport(GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_CREATE_CLASH_ISSUES));
                    percentage = 0.05;
                    BeginSubProgress(AppConfiguration.progress, percentage, GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_SYNC_CLIENTISSUEIDS));
                    ReportProgressValue(AppConfiguration.progress, 1.0);
                    // isSelected is true only when at least one new clash issue was collected; it
                    // gates creation and the end event.
                    bool isSelected = CollectNewClashIssues() > 0;
                    EndSubProgress(AppConfiguration.progress);
                    ResetTemporaryMaterials(GetDocumentModels(GetActiveDocument()));
                    // Updating runs before creating, so issues made in this run are not passed
                    // through the status update; num2 holds the update count.
                    if (_importIssueProperties.updateIssues)
                    {
                        num2 = ApplyIssueStatuses(ref _importIssueProperties, issueCount, ref counter, ref percentage, !_importIssueProperties.createIssues);
                    }
                    // Creation is skipped if the user cancelled the progress during the update
                    // phase.
                    if (_importIssueProperties.createIssues && isSelected && !IsProgressCanceled(AppConfiguration.progress))
                    {
                        // counter restarts at zero so the create phase reports its progress from
                        // the start.
                        counter = 0U;
                        num1 = ImportClashResults(_activeProject, ref _importIssueProperties, issueCount, ref counter, ref percentage);
                    }
                    ReportProgressValue(AppConfiguration.progress, 1.0);
                    // The report is ended and the shared field cleared here, so the finally block
                    // finds null and does not end it a second time.
                    if (AppConfiguration.progress != null && !IsHandleDisposed(AppConfiguration.progress))
                    {
                        EndProgressReport();
                        AppConfiguration.progress = null;
                    }
                    // Message key chosen by which phases ran, then singular or plural by count;
                    // for example, 1 created and 3 updated selects the created-singular,
                    // updated-plural text.
                    if (_importIssueProperties.createIssues && _importIssueProperties.updateIssues)
                    {
                        string msg;
                        if (num1 == 1U)
                        {
                            if (num2 == 1U)
                            {
                                msg = Localization.GetText(AppConfiguration.NW_CLSH_ISSUE_CREATED_S_UPDATED_S, num1, num2);
                            }
                            else
                            {
                                msg = Localization.GetText(AppConfiguration.NW_CLSH_ISSUE_CREATED_S_UPDATED_S, num1, num2);
                            }
                        }
                        else if (num2 == 1U)
                        {
                            msg = Localization.GetText(AppConfiguration.NW_CLSH_ISSUE_CREATED_P_UPDATED_S, num1, num2);
                        }
                        else
                        {
                            msg = Localization.GetText(AppConfiguration.NW_CLSH_ISSUE_CREATED_P_UPDATED_P, num1, num2);
                        }
                        ShowMessageDialog(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (_importIssueProperties.createIssues)
                    {
                        if (num1 == 1U)
                        {
                            ShowMessageDialog(Localization.GetText(AppConfiguration.NW_IMPORT_ISSUE_CREATED_S, num1), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            ShowMessageDialog(Localization.GetText(AppConfiguration.NW_IMPORT_ISSUE_CREATED_P, num1), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else if (_importIssueProperties.updateIssues)
                    {
                        if (num2 == 1U)
                        {
                            ShowMessageDialog(Localization.GetText(AppConfiguration.NW_CLSH_ISSUE_UPDATED_S, num2), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            ShowMessageDialog(Localization.GetText(AppConfiguration.NW_CLSH_ISSUE_UPDATED_P, num2), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    if (isSelected)
                    {
                        ForwardIssuesEndEvent(this, EventArgs.Empty);
                    }
                    AppConfiguration.optimizeViewpoint = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the import is passed to ClearCachedState and not rethrown, so
                // the grid refresh and issue list reload below still run.
                ClearCachedState(ex);
            }
            finally
            {
                // Closes the progress report when an exception or early exit left it open.
                if (AppConfiguration.progress != null && !IsHandleDisposed(AppConfiguration.progress))
                {
                    ReportProgressValue(AppConfiguration.progress, 1.0);
                    EndProgressReport();
                    AppConfiguration.progress = null;
                }
            }
            // The validation grid is refreshed only when at least one issue was created or
            // updated.
            if (num2 > 0U || num1 > 0U)
            {
                RefreshValidationGrid();
            }
            _LoadIssueList();
        }

        protected virtual void OnCreatingIssuesEnd(EventArgs e)
        {
            // Copying the handler to a local first avoids a null call if the last subscriber
            // detaches between the check and the call.
            var handler = creatingIssuesEnd;
            if (handler == null)
                return;
            handler(this, e);
        }

        protected virtual void OnCreatingIssuesStart(EventArgs e)
        {
            var handler = creatingIssuesStart;
            if (handler == null)
                return;
            handler(this, e);
        }
        /// <summary>
        /// Recursively flattens a saved-item folder into a name lookup holding leaf items only;
        /// group items are not added. If two leaves anywhere in the tree share a display name, the
        /// first one visited wins and later ones are skipped. The item passed in must be a
        /// GroupItem, or the cast throws.
        /// </summary>
        private static void AddChildrenToDictionary(
          object item,
          ref Dictionary<string, SavedItem> dict)
        {
            foreach (SavedItem savedItem in (SavedItemCollection)((GroupItem)item).Children)
            {
                if (savedItem.IsGroup)
                {
                    AddChildrenToDictionary(savedItem, ref dict);
                }
                else
                {
                    if (dict.ContainsKey(savedItem.DisplayName))
                        continue;
                    dict.Add(savedItem.DisplayName, savedItem);
                }
            }
        }
        /// <summary>
        /// Pairs with TemporarilyApplyPoint, which appends its view at the end of the saved views,
        /// so this must run before anything else is added after it.
        /// </summary>
        private static void CleanTemporalViews()
        {
            RemoveLastSavedView(((InwOpState10)GetComApiState()).SavedViews());
        }

        /// <summary>
        /// The viewpoint must be a COM InwNvViewPoint or the cast throws. The method adds a saved
        /// view named "Temporal", applies the last saved view, which is the one just added, and
        /// returns true in every case that does not throw.
        /// </summary>
        private static bool TemporarilyApplyPoint(object viewpoint)
        {
            InwOpState10 state10 = (InwOpState10)GetComApiState();
            InwOpView item = (InwOpView)state10.ObjectFactory(nwEObjectType.eObjectType_nwOpView);
            item.name = "Temporal";
            item.anonview.ViewPoint = (InwNvViewPoint)viewpoint;
            state10.SavedViews().Add(item);
            state10.ApplyView((InwOpView)state10.SavedViews().Last());
            return true;
        }

        /// <summary>
        /// Returns a two-level lookup: top-level folder name, then the display name of every leaf
        /// viewpoint inside it at any depth. Top-level viewpoints outside a folder are skipped.
        /// Folders with the same name share one inner dictionary, so their leaves merge and the
        /// first leaf with a given name wins.
        /// </summary>
        private static Dictionary<string, Dictionary<string, SavedItem>> GetSavedViewpointsStructure()
        {
            Dictionary<string, Dictionary<string, SavedItem>> structure = new Dictionary<string, Dictionary<string, SavedItem>>();
            foreach (SavedItem savedItem in Autodesk.Navisworks.Api.Application.ActiveDocument.SavedViewpoints.ToSavedItemCollection())
            {
                if (savedItem.IsGroup)
                {
                    Dictionary<string, SavedItem> dict;
                    if (!structure.TryGetValue(savedItem.DisplayName, out dict))
                    {
                        dict = new Dictionary<string, SavedItem>();
                        structure.Add(savedItem.DisplayName, dict);
                    }
                    AddChildrenToDictionary(savedItem, ref dict);
                }
            }
            return structure;
        }

        /// <summary>
        /// Adds clash result GUID to saved viewpoint pairs to dict and returns false when a
        /// required name has no match. dict.Add throws if a GUID is already present, and each cast
        /// throws if the matched item is not a SavedViewpoint. Entries added before a false return
        /// stay in dict.
        /// </summary>
        private static bool TryGetSavedViewpointFromNames(
          object clashResultObject,
          bool multipleViewpoints,
          Dictionary<string, SavedItem> savedViewpointsStructure,
          ref Dictionary<Guid, SavedViewpoint> dict)
        {
            SavedItem savedItem;
            if (((SavedItem)clashResultObject).IsGroup)
            {
                // When viewpoints are requested per group and the static _multipleViewpoints is
                // false, only the group itself is matched: first by its exact name, then by its
                // name plus " - " and the localized suffix.
                if (multipleViewpoints && !_multipleViewpoints)
                {
                    if (savedViewpointsStructure.TryGetValue(((SavedItem)clashResultObject).DisplayName, out savedItem))
                    {
                        dict.Add(((SavedItem)clashResultObject).Guid, (SavedViewpoint)savedItem);
                    }
                    else
                    {
                        if (!savedViewpointsStructure.TryGetValue(((SavedItem)clashResultObject).DisplayName + " - " + Localization.GetText(AppConfiguration.NW_MATCHING_GROUP_POST_NAME), out savedItem))
                            return false;
                        dict.Add(((SavedItem)clashResultObject).Guid, (SavedViewpoint)savedItem);
                    }
                }
                else
                {
                    // When _multipleViewpoints is true, a group viewpoint is added if either name
                    // form matches, and a miss does not fail; the children are matched below
                    // either way.
                    if (_multipleViewpoints)
                    {
                        if (savedViewpointsStructure.TryGetValue(((SavedItem)clashResultObject).DisplayName, out savedItem))
                        {
                            dict.Add(((SavedItem)clashResultObject).Guid, (SavedViewpoint)savedItem);
                        }
                        else if (savedViewpointsStructure.TryGetValue(((SavedItem)clashResultObject).DisplayName + " - " + Localization.GetText(AppConfiguration.NW_MATCHING_GROUP_POST_NAME), out savedItem))
                        {
                            dict.Add(((SavedItem)clashResultObject).Guid, (SavedViewpoint)savedItem);
                        }
                    }
                    // Every child must match by display name. For example, with children "Clash1"
                    // and "Clash2" and only "Clash1" saved, Clash1 is added and the method returns
                    // false at Clash2.
                    foreach (SavedItem child in ((ClashResultGroup)clashResultObject).Children)
                    {
                        if (savedViewpointsStructure.TryGetValue(child.DisplayName, out savedItem))
                        {
                            dict.Add(child.Guid, (SavedViewpoint)savedItem);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else if (savedViewpointsStructure.TryGetValue(((SavedItem)clashResultObject).DisplayName, out savedItem))
            {
                dict.Add(((SavedItem)clashResultObject).Guid, (SavedViewpoint)savedItem);
            }
            else
            {
                return false;
            }
            return true;
        }
    }
}
