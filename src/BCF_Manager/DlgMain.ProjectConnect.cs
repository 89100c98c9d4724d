/*
 * Connects the main window to a project and loads its issues into the issue grid. ConnectToProject
 * shows the connect dialog, which may change the shared data model and the selected project index.
 * It then either opens the chosen online project or builds an offline one. OpenOnlineProject and
 * LoadProjectData share one pattern: check the index against the model's project count, load the
 * project, build the title tooltip, refresh the views, and raise the project-changed event. The
 * row helpers keep the grid's DataTable in step with issues through _dictIssueIndexToItemIndex,
 * which maps an issue index to a row position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AboutDialogs;
using App.Configuration;
using Dialogs;

namespace BCF_Manager
{
    /// <summary>
    /// Main window class
    /// </summary>
    public partial class DlgMain : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ConnectToProject(AppConfiguration.ConnectingType connectingType = AppConfiguration.ConnectingType.Manual, bool reconnect = false, AppConfiguration.CurrentProjectEntry projectEntry = default)
        {
            // The reconnect flag goes to the form; below it also decides whether the project is
            // reopened and the publish column shown.
            ProjectConnectForm connectForm = new ProjectConnectForm(reconnect);
            // The data model and iSelectedProjectIndex are passed by ref, so the dialog can
            // replace them before the lines below read them back.
            if (connectForm.ShowConnectDialog(ref AppConfiguration.mDataModel, ref iSelectedProjectIndex, connectingType, projectEntry, new ProjectConnectForm.ClearAllCommand(ResetProjectView), new ProjectConnectForm.SaveOnExitHandler(SaveOnExit), new ProjectConnectForm.OfflineProjectFactory(CreateOfflineProject)) == DialogResult.OK)
            {
                SaveProjectMru();
                // On a reconnect the project already on screen stays loaded, and only the
                // recently-used list is saved.
                if (!reconnect)
                {
                    OpenOnlineProject(iSelectedProjectIndex);
                    SetPublishColumnVisible(true);
                }
                return true;
            }

            // The offline fallback runs only when the dialog picked offline and the web service
            // parameters are not enabled. Every other non-OK outcome returns false with nothing
            // changed.
            if (!WasOfflineSelected(connectForm) || AppConfiguration.mWS_Params.IsEnabled)
                return false;

            // An offline project is built and shown here, yet the method still returns false, so
            // callers cannot treat false as "nothing loaded".
            CreateOfflineProject(false);
            LoadFilteredIssues();
            RefreshIssueView(true);
            DisableViewpointButtons();
            RunIssueWorkflow(GetCurrentProject());
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRefreshClicked(object sender, EventArgs e)
        {
            TrackEvent(GetTrackingCategory(), GetTrackingAction());
            ShowDialogForModel(new AboutForm(), AppConfiguration.mDataModel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectIssue(IssueModel.Issue issue)
        {
            if (issue != null && IsSelectableIssue(issue))
                SetEntryFlag(issue, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkIssuesPublished(List<IssueModel.Issue> issues)
        {
            // Only non-null issues that report a modification are flagged as published; unmodified
            // ones keep their state.
            foreach (IssueModel.Issue issue in issues)
                if (issue != null)
                    if (issue.IsModified())
                        issue.SetPublished(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearPublishProblems(List<IssueModel.Issue> issues)
        {
            // Publish problems are keyed by issue GUID, so this clears only the entries of
            // modified issues and leaves the rest in the dictionary.
            foreach (IssueModel.Issue issue in issues)
                if (issue != null)
                    if (issue.IsModified())
                        if (publishIssueProblems.ContainsKey(issue.GetGuid()))
                            publishIssueProblems.Remove(issue.GetGuid());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddIssueRow(IssueModel.Issue issue, uint issueIndex)
        {
            // A new row is created from the table's schema, filled, and then appended to the
            // table's row collection.
            DataRow row = (DataRow)CreateNewRow(dataTable);
            FillIssueRow(row, issue, issueIndex);
            AddRow(GetRows(dataTable), row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateIssueRow(IssueModel.Issue issue, uint issueIndex)
        {
            // An issue index with no entry in the row map is ignored, so issues not shown in the
            // grid cause no error.
            if (!_dictIssueIndexToItemIndex.ContainsKey(issueIndex))
                return;
            DataRow row = (DataRow)GetDataRowAt(GetRows(dataTable), _dictIssueIndexToItemIndex[issueIndex]);
            FillIssueRow(row, issue, issueIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateIssueRows(List<IssueModel.Issue> issues, List<uint> issueIndices)
        {
            // issues and issueIndices are parallel lists. issueIndices needs at least issues.Count
            // entries, or indexing it throws.
            int count = issues.Count;
            for (int i = 0; i < count; i++)
                if (issues[i] != null)
                    if (issues[i].IsModified())
                        if (_dictIssueIndexToItemIndex.ContainsKey(issueIndices[i]))
                        {
                            DataRow row = dataTable.Rows[_dictIssueIndexToItemIndex[issueIndices[i]]];
                            FillIssueRow(row, issues[i], issueIndices[i]);
                            // Unlike UpdateIssueRow, this also refreshes the row's publish state
                            // after refilling it.
                            SetIssueRowPublishState(issues[i], row);
                        }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenOnlineProject(int projectIndex)
        {
            try
            {
                // A negative index means no project is selected. Then only the filter text is
                // cleared and the views refreshed, and no project-changed event is raised.
                if (projectIndex > -1)
                {
                    SetCurrentCursor(GetWaitCursor());
                    int index = projectIndex;
                    uint projectCount = GetProjectCount(AppConfiguration.mDataModel);
                    // The int index is compared with a uint count, so both are widened to long.
                    // With 3 projects, index 3 skips loading, but the event and cursor reset below
                    // still run.
                    if (index < projectCount)
                    {
                        // Publish problems of the previous project are cleared before the new one
                        // is read.
                        ClearItemCache(publishIssueProblems);
                        // This index call on the shared model runs before GetOpenProject reads the
                        // project back.
                        RemoveSettingAt(AppConfiguration.mDataModel, (uint)index);
                        BcfModel.DataModel dataModel = (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);
                        SetControlText(lblProjectTitle, GetProjectName(dataModel));
                        string userIdentifier = (string)GetUserIdentifier(AppConfiguration.mWS_Params.User_email);
                        string url = AppConfiguration.mWS_Params.WS_URL;
                        // The service URL is trimmed, then the project name and user email are
                        // appended, each after the same separator value. The user identifier
                        // follows only when it is not empty.
                        StripBimCollabUrl(ref url);
                        url = (string)ConcatThreeStrings(url, GetRowValue(18412), GetProjectName(dataModel));
                        url = (string)ConcatThreeStrings(url, GetRowValue(18412), AppConfiguration.mWS_Params.User_email);
                        if (!IsEmptyText(userIdentifier))
                            url = (string)ConcatThreeStrings(url, GetRowValue(18412), userIdentifier);
                        SetToolTipText(ToolTip1, lblProjectTitle, url);
                        LoadFilteredIssues();
                        RefreshIssueView3();
                        // Scrolling to, resetting and selecting the first row come after the issue
                        // list is reloaded, so they act on the new rows.
                        EnsureItemVisible(0);
                        ResetGrid();
                        SelectItemAt(0);
                        RefreshIssueView(true);
                        SelectIssue(true);
                        RunIssueWorkflow(GetCurrentProject());
                        // When this call succeeds for the edit operation, the user is told the
                        // project is read-only; loading still completes.
                        if (TryRemoveEntry(dataModel, IssueOperationCatalog.IssueOperation.operationIssueActionEdit))
                            ShowMessageBox(GetLocalizedText(AppConfiguration.TEXT_PROJECT_READONLY), sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // The event fires for every non-negative index, including one past the last
                    // project.
                    RaiseProjectChanged(this, EventArgs.Empty);
                    SetCurrentCursor(GetDefaultCursor());
                }
                else
                {
                    ClearFilterText();
                    RefreshIssueViews();
                }
            }
            catch (Exception ex)
            {
                LogMessage(ex);
                ClearFilterText();
                RefreshIssueViews();
                ShowMessageBox(GetLocalizedText(AppConfiguration.TEXT_ERROR_OPENING_ONLINE_PROJECT), sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadProjectData(int projectIndex, bool isUpdate = false, bool forceRefresh = false)
        {
            // loaded only reflects the range check. It is set before the loading steps, so it
            // stays true if one of them throws.
            bool loaded = false;
            try
            {
                if (projectIndex > -1)
                {
                    SetCurrentCursor(GetWaitCursor());
                    int index = projectIndex;
                    uint projectCount = GetProjectCount(AppConfiguration.mDataModel);
                    if (index < projectCount)
                    {
                        loaded = true;
                        ClearItemCache(publishIssueProblems);
                        // There are three modes. No update: the index call, then a full refresh.
                        // Update without force: ApplySettingAt only, no view refresh. Update with
                        // force: a full refresh without either index call.
                        if (!isUpdate)
                            RemoveSettingAt(AppConfiguration.mDataModel, (uint)index);
                        else if (!forceRefresh)
                            ApplySettingAt(AppConfiguration.mDataModel, (uint)index);
                        BcfModel.DataModel dataModel = (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);
                        if (!isUpdate || forceRefresh)
                        {
                            // The tooltip URL here leaves out the user identifier that
                            // OpenOnlineProject appends.
                            string url = AppConfiguration.mWS_Params.WS_URL;
                            StripBimCollabUrl(ref url);
                            url = (string)ConcatThreeStrings(url, GetRowValue(18412), GetProjectName(dataModel));
                            url = (string)ConcatThreeStrings(url, GetRowValue(18412), AppConfiguration.mWS_Params.User_email);
                            SetControlText(lblProjectTitle, GetProjectName(dataModel));
                            SetToolTipText(ToolTip1, lblProjectTitle, url);
                            LoadFilteredIssues();
                            RefreshIssueView3();
                            EnsureItemVisible(0);
                            SelectItemAt(0);
                            RefreshIssueView(true);
                            SelectIssue(true);
                            RunIssueWorkflow(GetCurrentProject());
                            if (TryRemoveEntry(dataModel, IssueOperationCatalog.IssueOperation.operationIssueActionEdit))
                                ShowMessageBox(GetLocalizedText(AppConfiguration.TEXT_PROJECT_READONLY), sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    RaiseProjectChanged(this, EventArgs.Empty);
                    SetCurrentCursor(GetDefaultCursor());
                }
                else
                {
                    ClearFilterText();
                    RefreshIssueViews();
                }
            }
            catch (Exception ex)
            {
                LogMessage(ex);
                ClearFilterText();
                RefreshIssueViews();
                ShowMessageBox(GetLocalizedText(AppConfiguration.TEXT_ERROR_OPENING_ONLINE_PROJECT), sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // The toolbar is refreshed after the try/catch, so it also runs after an error, but
            // only in the modes that refreshed the views.
            if (!isUpdate || forceRefresh)
                UpdateToolbarState();

            return loaded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ReadBinaryContent(AttachmentLibrary.Viewpoint2 viewpoint)
        {
            bool result = false;
            // Returns false for a null viewpoint, for no current item, or when the buffer has
            // neither encoded nor raw data.
            if (viewpoint == null)
                return result;

            Media2.ByteBuffer buffer = null;
            if (HasCurrentItem(viewpoint))
                buffer = (Media2.ByteBuffer)GetCurrentItem(viewpoint);
            if (buffer == null)
                return result;

            // Encoded data is checked first, so a buffer holding both forms is read through the
            // encoded path.
            if (HasEncodedData(buffer))
            {
                uint encodedLength = GetEncodedLength(buffer);
                // The array is sized from the reported length, and that length is passed on to the
                // copy call.
                byte[] encodedBytes = new byte[(int)encodedLength];
                WriteEncodedBytes(buffer, encodedBytes, encodedLength);
                UpdateZoomMessageButton();
                result = true;
            }
            else if (HasBufferData(buffer))
            {
                uint length = GetBufferLength(buffer);
                byte[] bytes = new byte[(int)length];
                WriteBufferBytes(buffer, bytes, length);
                UpdateZoomMessageButton();
                result = true;
            }

            return result;
        }
    }
}
