/*
 * Adds a new issue through an editor dialog, refreshes the grid and tile views, downloads
 * viewpoint components, tallies comment states and handles comment edits and snapshot requests
 * from the details pane. AddIssue reads a captured snapshot image from the unzip folder, checks
 * that the project loads and that users are assignable, then opens the dialog with path and
 * viewpoint callbacks. On OK it appends a row, resizes both views and selects the last issue, and
 * afterwards it deletes the snapshot file. The handlers share _issueDataIssueIndex, dataTable,
 * dgvIssues, lvIssueTiles and ucIssueDetails, and use uint.MaxValue as the comment index meaning
 * no comment is selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
    public partial class DlgMain : System.Windows.Forms.UserControl
    {
        #region AddIssue
        /// <summary>
        /// The outer catch only logs, so an unexpected failure anywhere in the flow ends it
        /// silently with no message box.
        /// </summary>
        public void AddIssue()
        {
            try {
                
                IssueEditor.IssueEditForm addIssueWindow = new IssueEditor.IssueEditForm();
                ResetDataState();
                bool issueAdded = false;
                bool dialogCancelled = true;
                Image snapshot = null;
                string capturedImagesFolder = GetUnzipFolderPath();

                // Stays true when the snapshot file was read; it becomes false only when the user
                // agrees to continue without a snapshot, and it is passed to the dialog as its
                // last argument.
                bool validReview = true;
                
                // Tells the dialog whether the snapshot image passed next to it was actually
                // loaded from disk.
                bool capturedSnapshot = false;
                
                // Capturar la imagen
                if (IsValidProjectPath(capturedImagesFolder))
                {
                    // The file is opened read-only and the stream is closed when the using block
                    // ends; the file itself is removed later, after the dialog closes.
                    using (FileStream fs = new FileStream(
                        (string)CombinePath(capturedImagesFolder, AppConfiguration.FILE_SNAPSHOT), 
                        FileMode.Open, 
                        FileAccess.Read))
                    {
                        snapshot = (Image)LoadImage(fs);
                        capturedSnapshot = true;
                    }
                }
                else
                {
                    // With no valid capture folder, Yes continues without a snapshot and No
                    // returns before any dialog opens, so nothing needs cleaning up.
                    DialogResult dialogResult = ShowMessageBox(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_ERROR_CREATING_SNAPSHOT2, new object[] { GetLocalizedText(AppConfiguration.GUI_YES), GetLocalizedText(AppConfiguration.GUI_NO) }), sMessageBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        validReview = false;
                    }
                    else
                    {
                        return;
                    }
                }
                
                BcfModel.DataModel issue = null;
                try
                {
                    // A failure to read the current project is logged, reported as an internal
                    // error and ends the add.
                    issue = GetCurrentProject();
                }
                catch (System.Exception ex)
                {
                    LogMessage(ex);
                    ShowMessageBox(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_ERROR_INTERNAL, new object[] { GetRowValue(18518) }), GetRowValue(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                
                // The assignable-user check runs only when the web service parameters are enabled;
                // otherwise issues can be added without it.
                if (AppConfiguration.mWS_Params.IsEnabled && !IsHelperReady(issue))
                {
                    // There are'nt any assignable users
                    ShowMessageBox(GetLocalizedText(AppConfiguration.TEXT_ERROR_NO_ASSIGNABLE_USERS), GetRowValue(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                
                // A one-element list holding null; the dialog fills element 0 through the ref
                // parameter, and only that element is read after OK.
                List<IssueModel.Issue> issueSnapshotsQueue = new List<IssueModel.Issue>() { null };
                bool isWindowClosed = false;
                
                // uint.MaxValue fills the index slot, the same no-selection value this file uses
                // for comments. The three delegates let the dialog check a path, ask whether a
                // view may be set and open a viewpoint.
                var result = addIssueWindow.ShowIssueDialog(
                    ref issueSnapshotsQueue, 
                    uint.MaxValue, 
                    ref isWindowClosed, 
                    AppConfiguration.ActionNames.AddIssue,
                    capturedImagesFolder, 
                    snapshot, 
                    new IssueEditor.IssueEditForm.SnapshotCreator(IsValidProjectPath), 
                    new IssueEditor.IssueEditForm.OkToSetViewCallback(CanSetView), 
                    new IssueEditor.IssueEditForm.SetViewHandler(TryOpenViewpoint), 
                    capturedSnapshot,
                    validReview
                );
                
                if (result == DialogResult.OK)
                {
                    dialogCancelled = false;
                    issueAdded = true;
                    // Replaces the project reference with the collection of the new issue, and
                    // that collection is what SelectIssue later uses to pick the last index.
                    issue = (BcfModel.DataModel)GetItemCollection(issueSnapshotsQueue[0]);
                    RefreshIssueViews(issueSnapshotsQueue[0]);

                    if (ShouldRefreshTiles())
                    {
                        // The new row is taken to be the last one: with 5 rows in dataTable the
                        // tile list refreshes index 4, which relies on RefreshIssueViews having
                        // appended it at the end.
                        IList<uint> issues = new List<uint>() { (uint)(GetInternalCollectionCount(GetRows(dataTable)) - 1) };
                        RefreshIssueTiles(issues);
                    }
                    SelectIssue(issue);
                }
                
                // Runs after both OK and Cancel, so a later AddIssue or OnTakeSnapshot, which read
                // the same path, will not pick up this capture.
                try
                {
                    if (FileExists(CombinePath(capturedImagesFolder, AppConfiguration.FILE_SNAPSHOT)))
                    {
                        // The inner catch covers the delete and the outer one covers the existence
                        // check and path building; both only log.
                        try
                        {
                            DeleteFile(CombinePath(capturedImagesFolder, AppConfiguration.FILE_SNAPSHOT));
                        }
                        catch (System.Exception ex)
                        {
                            LogMessage(ex);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    LogMessage(ex);
                }
                
                
                if (!issueAdded && !dialogCancelled)
                {
                    ShowMessageBox(GetLocalizedText(AppConfiguration.TEXT_NEW_ISSUE_ERROR), sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                
                // Focus returns to the issue grid whatever the dialog outcome.
                FocusControl(dgvIssues);
            }
            catch (System.Exception ex)
            {
                LogMessage(ex);
            }
        }
        #endregion

        /// <summary>
        /// Selects the issue, adds its row at the main model's last index (count minus one), then
        /// sizes the grid and the virtual tile list to the dataTable row count. Example: after the
        /// add the project holds 3 issues, so the row goes in at index 2 and both views show 3
        /// items.
        /// </summary>
        private void RefreshIssueViews(IssueModel.Issue aIssue)
        {
            try {

                BcfModel.DataModel _mainModel;
                _mainModel = (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);

                SelectIssue(aIssue);

                AddIssueRow(aIssue, GetProjectIssueCount(_mainModel) - 1u);

                // Add issue to datagridview
                SetRowCount(dgvIssues, GetInternalCollectionCount(GetRows(dataTable)));

                ClearGridSelection(dgvIssues);
                
                // Add issue to tile view
                SetVirtualListSize(lvIssueTiles, GetInternalCollectionCount(GetRows(dataTable)));
            }
            catch (System.Exception ex)
            {
                LogMessage(ex);
            }
        }
        
        /// <summary>
        /// Works only on a non-empty project: it scrolls to the last issue, selects it and
        /// refreshes the view. Checking the count first matters because 0u - 1 would wrap to
        /// uint.MaxValue.
        /// </summary>
        private void SelectIssue(BcfModel.DataModel issue)
        {
            uint lastIsseIndex = 0;
            
            if (GetProjectIssueCount(issue) > 0)
            {
                lastIsseIndex = GetProjectIssueCount(issue) - 1;

                RefreshIssueView3();
                
                // Scroll to current issue
                EnsureIssueVisible(lastIsseIndex, true);

                SelectIssue(lastIsseIndex);

                RefreshIssueView(true);

                SelectIssue(true);
            }
        }
        
        /// <summary>
        /// Passes uint.MaxValue as the comment index, the value that means no particular comment.
        /// </summary>
        private void OnLoadIssueAttachment(object sender, EventArgs e)
        {
            LoadIssueAttachment(_issueDataIssueIndex, uint.MaxValue);
        }

        /// <summary>
        /// With uint.MaxValue as the comment index, DownloadIssueComponents usually falls back to
        /// the issue's first item.
        /// </summary>
        private void OnDownloadIssueRequested(object sender, EventArgs e)
        {
            DownloadIssueComponents(_issueDataIssueIndex, uint.MaxValue);
        }
        
        #region DownloadIssueComponents
        
        /// <summary>
        /// Resolves the viewpoint from the given comment, or else from the issue's first item, then
        /// asks about a component download only when that viewpoint has components to fetch. A No
        /// answer skips the component check form. When no question is asked,
        /// askDownloadOtherComponents stays true and the form still runs, even if no viewpoint was
        /// found.
        /// </summary>
        private void DownloadIssueComponents(uint aIssueIndex, uint aCommentIndex)
        {                        
            DialogResult userDialogResult = DialogResult.No;
            
            AttachmentLibrary.Viewpoint2 currentIssue = null;
            
            try
            {
                // Get information from datagridview
                IssueModel.Issue row = GetIssueAt(aIssueIndex);
                
                // A failed comment lookup is ignored on purpose, leaving currentIssue null so that
                // the first-item fallback below applies.
                try {
                    currentIssue = (AttachmentLibrary.Viewpoint2)GetPayloadValue(
                        GetCommentAt(row, aCommentIndex));
                } catch (Exception) {
                    //Just ignore this exception
                }
                
                // Get item from issues list
                if (currentIssue == null)
                {
                    currentIssue = (AttachmentLibrary.Viewpoint2)GetFirstItem(row);
                }
                
                SetCurrentCursor(GetDefaultCursor());
            }
            catch (System.Exception ex)
            {
                LogMessage(ex);
            }

            try
            {
                bool askDownloadOtherComponents = true;
                
                if (currentIssue != null && HasComponentsToDownload(currentIssue))
                {   
                    userDialogResult = ShowMessageBox(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_DOWNLOAD_ALL_COMPONENTS, new object[] { GetCounterValue(currentIssue) }), GetRowValue(16092), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                
                    if (userDialogResult == DialogResult.Yes)
                    {
                        SetCounterValue(currentIssue, GetCounterValue(currentIssue));
                    }
                    else if (userDialogResult == DialogResult.No)
                    {
                        askDownloadOtherComponents = false;
                    }
                }

                if (askDownloadOtherComponents)
                {
                    TrackEvent(GetViewpointCategory(), GetViewPointInfoEvent());

                    ComponentWriters.ComponentCheckForm writer = new ComponentWriters.ComponentCheckForm();
                    
                    writer.UpdateViewpointInfo(ref currentIssue);
                }
            }
            catch (System.Exception ex)
            {
                LogMessage(ex);
            }
        }

        /// <summary>
        /// Walks the issue view states while IsIssueViewActive holds and counts each state by its
        /// comment text, box readiness and box text. commentCount, emptyCount and readyCount are
        /// reset here, but textOnlyCount is not, so it adds onto the caller's value. It returns
        /// true unless a per-state read throws.
        /// </summary>
        internal static bool CollectIssueCounts(ref AttachmentLibrary.Viewpoint2 mainIssue, ref uint commentCount, ref uint emptyCount, ref uint textOnlyCount, ref uint readyCount)
        {
            bool result = false;
            bool hasCommentText = false;
            bool hasBoxText = false;

            result = true;

            uint issueCount = GetCounterValue(mainIssue);
            commentCount = 0;
            emptyCount = 0;
            readyCount = 0;

            // The counter is unsigned, so this test is really a check for zero; a zero count
            // returns true with the reset counters still at zero.
            if (issueCount <= 0) {
                return result;
            }
            
            try {
                
                RefreshIssueView(mainIssue);

                // A do-while, so one state is read before IsIssueViewActive is first checked.
                do {
                    try {
                        Interop.Wrappers.NativeHandle viewState = (Interop.Wrappers.NativeHandle)GetIssueViewState(mainIssue);
                        if (viewState != null)
                        {
                            bool isReady = IsCommentBoxReady(viewState);
                            hasCommentText = HasCommentText(viewState);
                            hasBoxText = !IsNullOrEmptyString(GetCommentBoxText(viewState));

                            // There are two separate tallies. A ready box with comment text counts
                            // in both commentCount and readyCount. A box that is not ready, has
                            // box text and has no comment text counts only in textOnlyCount. One
                            // with nothing counts only in emptyCount.
                            if (hasCommentText)
                            {
                                commentCount = commentCount + 1;
                            }
                            else if (!isReady && !hasBoxText)
                            {
                                emptyCount = emptyCount + 1;
                            }

                            if (isReady)
                            {
                                readyCount = readyCount + 1;
                            }
                            else if (hasBoxText)
                            {
                                textOnlyCount = textOnlyCount + 1;
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failing state is logged and marks the result false, but the loop goes
                        // on to the next state.
                        LogMessage(ex);
                        result = false;
                    }
                }
                while (IsIssueViewActive(mainIssue));
            }
            catch (System.Exception ex)
            {
                LogMessage(ex);
            }
            
            return result;
        }
        #endregion
        
        #region OnIssueSelectionChanged3
        /// <summary>
        /// Forwards the event to any SelectionFromIssueChanged subscribers first, then zooms to the
        /// selected comment, which may be uint.MaxValue, when exactly one item is selected.
        /// </summary>
        private void OnIssueSelectionChanged3(object sender, EventArgs e)
        {            
            if (SelectionFromIssueChanged != null)
            {
                RaiseChangeHandler(SelectionFromIssueChanged, sender, e);
            }

            if (IsSingleItemSelected())
            {
                uint commentIndex = GetSelectedCommentIndex(ucIssueDetails);

                ZoomTo(_issueDataIssueIndex, commentIndex);
            }
        }
        #endregion
        
        #region OnShowLargeSnapshot
        /// <summary>
        /// The image is fetched from the event args twice, once for the null check and once to
        /// assign it, and the form is disposed when the using block ends.
        /// </summary>
        private void OnShowLargeSnapshot(object sender, EditCommentShowLargeSnapshotEventArgs e)
        {
            EditCommentModels.PreviewForm window;

            if (GetLargeSnapshotImage(e) != null)
            {
                window = new EditCommentModels.PreviewForm();

                using (window)
                {
                    SetSnapshotTargetImage(window, GetLargeSnapshotImage(e));
                }
            }
        }
        #endregion

        private void OnShowIssuesSection(object sender, EventArgs e)
        {
            ShowSection(IssueSection.IssuesSection, false);
        }
        
        #region OnEditCommentRequested
        /// <summary>
        /// Each guard returns quietly: more than one item selected, no comment selected, no author,
        /// an author id other than the current user's id from the data model, or a comment without
        /// the edit operation.
        /// </summary>
        private void OnEditCommentRequested(object sender, EventArgs e)
        {
            if (!IsSingleItemSelected())
            {
                return;
            }

            if (GetSelectedCommentIndex(ucIssueDetails) == uint.MaxValue)
                return;

            try {

                // Get information from datagridview
                IssueModel.Issue row = GetIssueAt(_issueDataIssueIndex);

                CommentModel.Comment2 currentComment = (CommentModel.Comment2)GetCommentAt(row, GetSelectedCommentIndex(ucIssueDetails));

                MarkupModels.UserRecord author = (MarkupModels.UserRecord)GetDurationValue(currentComment);

                if (author == null)
                    return;

                if (AreDifferent(GetUserId(author), GetWrappedValue(AppConfiguration.mDataModel)))
                    return;

                if (!ContainsEntry(currentComment, IssueOperationCatalog.IssueOperation.operationCommentActionEdit))
                    return;

                uint commentIndex;
                
                List<uint> commentIndices;

                // Read before the refresh so that the same comment can be selected again once the
                // lists are rebuilt.
                commentIndex = GetSelectedCommentIndex(ucIssueDetails);

                // Update comment
                SetTextTargetValue(currentComment, GetCommentEditText(ucEditComment));

                SetEntryFlag(row, true);

                TrackEvent(GetIssueCommentsCategory(), GetEditCommentEvent());

                List<IssueModel.Issue> selectedIssues = GetSelectedIssues(true);

                // The indices come from the tile selection or the grid selection, whichever view
                // _isTileView marks as active.
                commentIndices = AppConfiguration._isTileView ? GetSelectedIssueIndices() : GetSelectedGridIssueIndices();

                if (ShouldRefreshTiles())
                {
                    RefreshIssueTiles(commentIndices);
                }
                else {
                    RefreshIssueList(selectedIssues, commentIndices, false, false, true, false);
                }

                SetSelectedCommentIndex(ucIssueDetails, commentIndex);

                ShowSection(IssueSection.IssuesSection, false);
            }
            catch (Exception ex)
            {
                LogMessage(ex);
            }
        }
        #endregion              

        /// <summary>
        /// Needs a single selected issue and a selected comment, then downloads for that comment
        /// rather than the issue's first item.
        /// </summary>
        private void OnDownloadCurrentIssue(object sender, EventArgs e)
        {
            if (!IsSingleItemSelected())
                return;

            if (GetSelectedCommentIndex(ucIssueDetails) == uint.MaxValue)
                return;

            DownloadIssueComponents(_issueDataIssueIndex, GetSelectedCommentIndex(ucIssueDetails));
        }
        
        #region OnTakeSnapshot
        
        /// <summary>
        /// Does nothing when another handler already supplied the image, or when the capture folder
        /// or the snapshot file is missing. Otherwise it loads the file into the event args and
        /// marks them handled. Unlike AddIssue, it leaves the file on disk.
        /// </summary>
        private void OnTakeSnapshot(object sender, EditCommentTakeSnapshotEventArgs e)
        {               
            string capturedFilesFolder = string.Empty;
            
            // Force a new capture of the image
            if (!GetSnapshotHandled(e))
            {
                capturedFilesFolder = GetUnzipFolderPath();
                
                if (!IsValidProjectPath(capturedFilesFolder))
                {
                    return;
                }

                if (!FileExists(CombinePath(capturedFilesFolder, AppConfiguration.FILE_SNAPSHOT)))
                {
                    return;
                }
            }
            else
            {
                return;
            }
            
            try
            {
                using (FileStream fs = new FileStream(
                    (string)CombinePath(capturedFilesFolder, AppConfiguration.FILE_SNAPSHOT), 
                    FileMode.Open, 
                    FileAccess.Read))
                {
                    SetSnapshotImage(e, LoadImage(fs));
                    
                    SetSnapshotHandled(e, true);
                }
            } 
            catch (Exception ex)
            {
                // A failure while reading the file is logged and shown as a snapshot error, and
                // the event stays unhandled.
                LogMessage(ex);
                    
                ShowMessageBox(GetLocalizedText(AppConfiguration.TEXT_ERROR_CREATING_SNAPSHOT), GetRowValue(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
    }
}
