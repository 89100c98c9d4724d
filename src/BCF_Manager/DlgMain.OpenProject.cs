/*
 * Loads a project file into the main dialog and keeps the issue panels in step with what the user
 * has selected. OpenProject asks to save pending work and picks a file from a dialog or an
 * argument. It then clears cached and modelled state and loads the file into the project from
 * GetCurrentProject, which builds an offline project first when the web service flag is off. Next
 * it flags or counts the loaded entries and selects the first issue. RefreshIssueView4 and
 * UpdateEditComment push the selected issues and comment into the detail controls. They share
 * AppConfiguration.mDataModel, iSelectedProjectIndex, the file dialogs and the dataTable behind
 * the issue list.
 */
using Autodesk.Navisworks.Api;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms.Integration;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PRIVIVEX;
using System.Drawing.Imaging;
using App.Configuration;
using AttachmentLibrary;
using BcfModel;
using CommentModel;
using IssueModel;

namespace BCF_Manager {
    public partial class DlgMain : System.Windows.Forms.UserControl {

        /// <summary>
        /// Synchronises the details, title, quick edit, quick info, comment and notification panels
        /// with the current selection. While bIssuesLoading is set, every panel is cleared and its
        /// buttons disabled, so none shows partial data. Otherwise the selection is read from the
        /// tile list when AppConfiguration._isTileView is set, or from the grid when it is not.
        /// Exceptions are logged and not rethrown.
        /// </summary>
        private void RefreshIssueView4() {
            if (bIssuesLoading) {
                ucIssueDetails.Issues = null;
                ucIssuesTitle.Issues = null;
                ucQuickEditIssues.Issues = null;
                ucQuickIssueInfo.Issue = null;
                ucQuickComment.UpdateAddCommentButtonEnabledState(false);
                ucSelectNotifiedUsers.Issues = null;
                UpdateSelectNotifiedUserState(false);
                DisableViewpointButtons();
            }
            else {
                Cursor.Current = Cursors.WaitCursor;
                try {
                    // The selection count drives button states: adding a comment needs at least
                    // one selected issue, and converting issues needs exactly one.
                    List<UInt32> selectedIssueIndices = (AppConfiguration._isTileView ? GetSelectedIssueIndices() : GetSelectedGridIssueIndices());
                    ucQuickComment.UpdateAddCommentButtonEnabledState(selectedIssueIndices.Count > 0);
                    ucQuickIssueInfo.UpdateConvertIssuesButtonsEnabledState(selectedIssueIndices.Count == 1);
                    if (selectedIssueIndices.Count > 0) {
                        UInt32 _issueDataIssueIndex = GetFirstSelectedIssueIndex();
                        List<UInt32> _lastSelectedIndices = (AppConfiguration._isTileView ? GetSelectedIssueIndices() : GetSelectedGridIssueIndices());
                        // These tile or row positions are indexed in step with the issues list
                        // below, so position n of issues marks the dataTable row at
                        // _lastResultSortOrder[n].
                        List<Int32> _lastResultSortOrder = (AppConfiguration._isTileView ? GetSelectedTileIndices() : GetSelectedRowIndices());
                        List<Issue> issues = GetSelectedIssue(true);
                        SetSelectedIssues(issues, _lastSelectedIndices);
                        ucIssueDetails.Issues = issues;
                        // With more than one issue selected, the details control is switched to
                        // its summary page.
                        if (issues.Count > 1) {
                            SetActiveDetailPage(ucIssueDetails, UcIssueDetails.DetailPage.SummaryPage);
                        }

                        //*** Update issue name edit control state after issue data has been retrieved from the server
                        ucIssuesTitle.Issues = issues;

                        //*** Update Quick Edit issue details page after issue data has been retrieved from the server
                        ucQuickEditIssues.Issues = issues;

                        //*** Update Quick Issue Info panel after issue data has been retrieved from the server
                        ucQuickIssueInfo.Issue = (issues.Count == 1 ? issues[0] : null);

                        //*** Update selected users in the send notification panel after issue data has been retrieved from the server
                        ucSelectNotifiedUsers.Issues = issues;

                        // UInt32.MaxValue is the "no issue" result of GetFirstSelectedIssueIndex.
                        // For each clash issue, bool.TrueString is written into the
                        // strIndexIsClash column of its row. For example, with row positions [4,
                        // 9] and only the second issue a clash, row 9 gets "True".
                        if (_issueDataIssueIndex != UInt32.MaxValue) {
                            for (Int32 index = 0; index < issues.Count; index++) {
                                if (issues[index].IsClashIssue()) {
                                    dataTable.Rows[_lastResultSortOrder[index]][KUBS_IssueTileList.strIndexIsClash] = bool.TrueString;
                                }
                            }
                        }
                    }
                    else {
                        // No issues selected; clear the issue details
                        SetSelectedIssues(null, null);
                        ucIssueDetails.Issues = null;

                        //*** Update issue name edit control state
                        ucIssuesTitle.Issues = null;

                        //*** Update Quick Edit issue details page
                        ucQuickEditIssues.Issues = null;

                        //*** Update Quick Issue Info panel
                        ucQuickIssueInfo.Issue = null;

                        //*** Update selected users in the send notification panel
                        ucSelectNotifiedUsers.Issues = null;
                    }

                    // Runs on both branches, so the notification panel is enabled only while at
                    // least one issue is selected.
                    UpdateSelectNotifiedUserState(selectedIssueIndices.Count > 0);

                    ucQuickComment.UpdateRemoveCommentButtonEnabledState();

                    // Display issue comments
                    if (selectedIssueIndices.Count == 1) {
                        // With exactly one selection, the issue is fetched by index and applied to
                        // the data model. Its details are then shown and its viewpoint buttons
                        // updated. A MaxValue index skips all of this.
                        UInt32 _issueDataIssueIndex = GetFirstSelectedIssueIndex();
                        if (_issueDataIssueIndex != UInt32.MaxValue) {
                            Issue issue = GetIssueAt(_issueDataIssueIndex);
                            ApplyDataModelItem(issue);
                            ShowIssueDetails(_issueDataIssueIndex, true);
                            UpdateViewpointButtons(_issueDataIssueIndex);
                        }
                    }
                    else {
                        // Zero or several selected issues leave no single viewpoint to act on, so
                        // the viewpoint buttons are disabled.
                        DisableViewpointButtons();
                    }

                    List<String> selectedIssues = new List<string>();
                    Issue currentIssue = null;

                    foreach (UInt32 uIndex in selectedIssueIndices) {
                        currentIssue = GetIssueAt(uIndex);
                        if (currentIssue == null) {
                            continue;
                        }

                        selectedIssues.Add((String)currentIssue.Name);
                    }

                    ApplyAllIssues();
                }
                catch (Exception e) {
                    LogMessage(e);
                }
                // The cursor is reset after the try block, so it returns to normal even when an
                // exception was caught and logged.
                Cursor.Current = Cursors.Default;
            }
            // Runs on both the loading and loaded paths, so the tile list repaints with the
            // cleared or updated state.
            lvIssueTiles.Invalidate();
        }

        /// <summary>
        /// Loads the comment selected in ucIssueDetails into ucEditComment. Nothing happens while
        /// issues or comments are still loading. A MaxValue comment index means no comment is
        /// selected: the editor receives null and focus returns to the tile list if it is visible,
        /// otherwise to the grid.
        /// </summary>
        private void UpdateEditComment() {
            if (bIssuesLoading || GetCommentsLoading(ucIssueDetails)) {
                return;
            }

            try {
                Comment2 comment = null;
                UInt32 commentIndex = GetSelectedCommentIndex(ucIssueDetails);
                if (commentIndex != UInt32.MaxValue) {
                    // _issueDataIssueIndex here is the class field, not the same-named locals
                    // inside RefreshIssueView4. The record's binary content is read before the
                    // comment is fetched.
                    Viewpoint2 viewpoint = GetRecordAt(_issueDataIssueIndex, commentIndex);
                    if (viewpoint != null) {
                        ReadBinaryContent(viewpoint);
                    }
                    // A comment is taken only when exactly one issue is shown; with none or
                    // several, the editor is given null.
                    if (ucIssueDetails.Issues != null && ucIssueDetails.Issues.Count == 1) {
                        comment = (Comment2)GetCommentAt(ucIssueDetails.Issues[0], commentIndex);
                    }
                }

                SetEditCommentValue(ucEditComment, comment);
                UpdateViewpointButtons(_issueDataIssueIndex);

                if (commentIndex != UInt32.MaxValue) {
                    ShowSection(IssueSection.CommentsSection, false);
                }
                else if (lvIssueTiles.Visible) {
                    lvIssueTiles.Focus();
                }
                else {
                    dgvIssues.Focus();
                }
            }
            catch (Exception e) {
                LogMessage(e);
            }
        }

        /// <summary>
        /// Opens a project file chosen in openFileDialog when filePath is blank, or the given path
        /// otherwise. It stops early if the main flag is off, if SaveOnExit declines or if the
        /// dialog is cancelled. Any exception is logged and not rethrown.
        /// </summary>
        private void OpenProject(string filePath = "", bool reopen = false) {
            if (!IsMainFlagEnabled()) {
                return;
            }

            try {
                // Reload File
                bool okToContinue = true;

                // A false result from SaveOnExit stops the open before any model or view state is
                // touched.
                if (!SaveOnExit(true)) {
                    okToContinue = false;
                }

                if (okToContinue) {
                    bool bRes = true;
                    String filename = String.Empty;

                    // Select file from folder
                    if (IsBlankString(filePath)) {
                        openFileDialog.FileName = string.Empty;
                        openFileDialog.InitialDirectory = AppConfiguration.sLastDirectoryUsed;
                        // Cancelling the dialog returns at once, so bRes is true on every path
                        // that reaches the load.
                        bRes = (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK);
                        if (bRes) {
                            filename = openFileDialog.FileName;
                        }
                        else {
                            return;
                        }
                    }
                    else {
                        openFileDialog.FileName = string.Empty;
                        filename = filePath;
                    }

                    if (bRes) {
                        // Storing the directory makes the next open dialog start in the folder of
                        // this file.
                        AppConfiguration.sLastDirectoryUsed = Path.GetDirectoryName(filename);

                        ClearCache();

                        // Turning the web service flag off makes GetCurrentProject create an
                        // offline project, and the same flag hides the publish column below.
                        AppConfiguration.mWS_Params.IsEnabled = false;

                        Cursor.Current = Cursors.WaitCursor;

                        //*** If the target path does not exist, then create it
                        if (!Directory.Exists(GetUnzipPath())) {
                            try {
                                Directory.CreateDirectory(GetUnzipPath());
                            }
                            catch (Exception) {
                                MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_CREATE_UNZIP_FOLDER_FAILED, GetUnzipPath()),
                                                sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        if (File.Exists(filename)) {
                            try {
                                // The order matters. The old model is cleared and the view reset
                                // before GetCurrentProject supplies a fresh project. The project
                                // is then marked unmodified and the file loaded into it.
                                ClearDataModel(AppConfiguration.mDataModel);

                                ResetProjectView(true, false);

                                SetPublishColumnVisible(AppConfiguration.mWS_Params.IsEnabled);
                                DataModel dataModel = GetCurrentProject();
                                AppConfiguration.SetModified(false);
                                TrackEvent(GetAnalyticsCategory(), GetOpenBcfEvent());
                                LoadItemFile(dataModel, filename);

                                UInt32 index = 0;
                                UInt32 removedCount = 0;

                                // The count is re-read on every pass. index advances only for
                                // entries that fail IsEntryReady, which are flagged with
                                // SetEntryFlag. For the others, SetItemId is called at the same
                                // index and removedCount grows, so the loop ends only as the count
                                // drops or the kept entries reach it.
                                while (index < GetProjectIssueCount(dataModel)) {
                                    Issue currentIssue = (Issue)GetEntryAt(dataModel, index);
                                    if (IsEntryReady(currentIssue)) {
                                        SetItemId(dataModel, index);
                                        removedCount++;
                                    }
                                    else {
                                        SetEntryFlag(currentIssue, true);
                                        index++;
                                    }
                                }

                                // More than one counted entry uses the plural text and exactly one
                                // uses the singular; zero shows no message. For example, three
                                // entries put "3" in front of the concatenated text.
                                if (removedCount > 1) {
                                    MessageBox.Show(String.Concat(removedCount.ToString(), GetRowValue(17854), PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_OPEN_FILE_ISSUES_FAILED)),
                                                     sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else if (removedCount > 0) {
                                    MessageBox.Show(String.Concat(removedCount.ToString(), GetRowValue(17854), PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_OPEN_FILE_ISSUE_FAILED)),
                                                     sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }

                                // The title shows the offline label while the tooltip carries the
                                // full path of the opened file.
                                lblProjectTitle.Text = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_OFFLINE);
                                ToolTip1.SetToolTip(lblProjectTitle, filename);
                                GetProjectCount(AppConfiguration.mDataModel);
                                AddToRecentFiles(filename);
                            }
                            catch (Exception e) {
                                LogMessage(e);
                                MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_OPEN_FILE_INVALID), sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                ResetProjectView(true, true);
                                iSelectedProjectIndex = -1;
                            }

                            // Runs whether the load succeeded or failed. It reapplies the issue
                            // filter and refreshes the views, then scrolls to and selects the
                            // first item before running the issue workflow.
                            LoadFilteredIssues();
                            RefreshIssueView3();
                            EnsureItemVisible(0);
                            SelectItemAt(0);
                            RefreshIssueView(true);
                            SelectIssue(true);
                            RunIssueWorkflow(GetCurrentProject());
                        }
                        else {
                            // When the file no longer exists, nothing is loaded. The lists are
                            // refreshed, the viewpoint buttons disabled and the user told the file
                            // was moved or deleted.
                            UpdateOnScreenMessageInfo(false);
                            LoadFilteredIssues();
                            RefreshIssueView(true);
                            DisableViewpointButtons();
                            RunIssueWorkflow(GetCurrentProject());
                            MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_OPEN_FILE_MOVED_OR_DELETED), sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // Both the loaded and missing-file branches end here, and the wait cursor
                        // is reset afterwards.
                        RunCommand(ResolveDlgMain(commandFactory, this));
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch (Exception e) {
                LogMessage(e);
            }
        }

        /// <summary>
        /// Replaces every invalid file name character in saveFileDialog.FileName. The pattern is
        /// the escaped invalid characters between two GetRowValue pieces, and the replacement is a
        /// third piece. The directory part is kept and re-prefixed with a separator. An empty file
        /// name leaves the dialog unchanged.
        /// </summary>
        private void PromptForSavePath() {
            String fileName = Path.GetFileName(saveFileDialog.FileName);
            String directory = String.Empty;
            if (String.IsNullOrEmpty(fileName)) {
                return;
            }

            // Regex.Escape stops metacharacters among the invalid characters from acting as
            // pattern syntax.
            String invalidChars = new String((char[])GetInvalidFileChars());
            Regex invalidCharsRegex = new Regex(String.Concat(GetRowValue(21738), Regex.Escape(invalidChars), GetRowValue(21744)));
            directory = Path.GetDirectoryName(saveFileDialog.FileName);
            // A bare name such as "a.bcf" has an empty directory part, so no separator is added
            // and the result stays a bare name.
            if (!String.IsNullOrEmpty(directory)) {
                directory = directory + Path.DirectorySeparatorChar.ToString();
            }

            saveFileDialog.FileName = directory + invalidCharsRegex.Replace(fileName, GetRowValue(21750));
        }

        private bool IsOpenFileEmpty() {
            return openFileDialog.FileName == String.Empty;
        }

        private string GetOpenFileName() {
            return Path.GetFileName(openFileDialog.FileName);
        }

        private bool IsValidProjectPath(string path) {
            return CreateSnapshotFile(path);
        }

        /// <summary>
        /// Passes through to App_Interface.OkToSetView, which fills message and result through the
        /// ref parameters.
        /// </summary>
        private bool CanSetView(ref string message, ref bool result, bool force = false) {
            return App_Interface.OkToSetView(ref message, ref result, force);
        }

        /// <summary>
        /// Acts only while the main flag is enabled; DisposeResource runs before the new issue is
        /// added.
        /// </summary>
        private void OnAddIssueClick(object sender, EventArgs e) {
            if (IsMainFlagEnabled()) {
                DisposeResource(sMessageBoxCaption);
                AddIssue();
            }
        }

        /// <summary>
        /// When the web service flag is off, an offline project is ensured first. Any exception
        /// yields null, so callers such as OpenProject can receive a null project.
        /// </summary>
        private DataModel GetCurrentProject() {
            DataModel result = null;
            try {
                if (!AppConfiguration.mWS_Params.IsEnabled) {
                    CreateOfflineProject();
                }

                result = (DataModel)GetOpenProject(AppConfiguration.mDataModel);
            }
            catch (Exception) {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Does nothing when AppConfiguration.mDataModel already holds a project. Otherwise it
        /// stores the offline email in the model and removes the setting at the index equal to the
        /// setting count. That index becomes iSelectedProjectIndex, and the title switches to the
        /// offline label.
        /// </summary>
        private void CreateOfflineProject(bool saveOnExit = false) {
            if (GetProjectCount(AppConfiguration.mDataModel) > 0) {
                return;
            }

            // Reset the detail list of any failed attempts to publish
            publishIssueProblems.Clear();

            try {
                String email = AppConfiguration.mWS_Params.User_email_OFFLINE;

                SetSettingValue(AppConfiguration.mDataModel, email, email);
                UInt32 index = GetSettingCount(AppConfiguration.mDataModel);
                RemoveSettingAt(AppConfiguration.mDataModel, index);
                iSelectedProjectIndex = (Int32)index;
                lblProjectTitle.Text = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_OFFLINE);
                // Listeners are told of the disconnect only after the offline title is set.
                RaiseDisconnected(this, EventArgs.Empty);
            }
            catch (Exception e) {
                LogMessage(e);
                // The cursor is switched to default for the error message box and the previous
                // cursor is restored afterwards.
                Cursor curCursor = this.Cursor;
                this.Cursor = Cursors.Default;
                MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_ERROR_CREATING_OFFLINE_PROJECT), AppConfiguration.appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Cursor = curCursor;
            }
        }
    }
}
