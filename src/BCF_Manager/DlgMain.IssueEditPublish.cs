/*
 * Edits and publishes BCF issues from the main dialog: it rebuilds notified users, opens
 * IssueEditForm to edit issues or comments, discards local changes and publishes changed topics.
 * Most actions follow the same path. They read the selected indices from the tile view or the
 * grid, depending on AppConfiguration._isTileView, and load fresh issue objects from
 * AppConfiguration.mDataModel. They then change the issues through the dialog or helper calls,
 * save with SaveIssues, and refresh the list, selection and details. The shared state is the data
 * model, the view-mode flag and the publishIssueProblems dictionary, which publishing receives and
 * DiscardAndReloadIssues trims by issue GUID. Exceptions are logged in each action rather than
 * passed on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Navisworks.Api;

using App.Configuration;
using IssueEditor;

namespace BCF_Manager
{
    /// <summary>
    /// Control containing the functionality of the main dialog.
    /// </summary>
    public partial class DlgMain : UserControl
    {
        /// <summary>
        /// Rebuilds the notified-user list of each qualifying selected issue from the indices
        /// chosen in ucSelectNotifiedUsers, and saves and refreshes only if some issue was actually
        /// changed.
        /// </summary>
        private void ApplyNotifiedUserChanges(object sender, EventArgs e)
        {
            List<IssueModel.Issue> selectedIssues = GetSelectedBCFIssues(true);
            // With nothing selected there is nothing to update, so the method leaves before
            // reading the user control or saving.
            if (GetEntryListCount(selectedIssues) == 0)
            {
                return;
            }

            // Copies the control's indices into a new list, so the loop below iterates a fixed
            // snapshot while the issues change.
            List<uint> uniqueNotifiableUserIndices = new List<uint>(ucSelectNotifiedUsers.NotifiableUserIndices);
            bool hasModifications = false;
            foreach (IssueModel.Issue issue in selectedIssues)
            {
                // Only issues for which both the create- and remove-notified-user operations pass
                // the filter are rewritten; any other selected issue is left untouched and does
                // not count as a modification.
                if (ContainsItemFilter(issue, IssueOperationCatalog.IssueOperation.operationIssueCreateNotifiedUser) &&
                    ContainsItemFilter(issue, IssueOperationCatalog.IssueOperation.operationIssueRemoveNotifiedUser))
                {
                    // Existing entries are cleared first, so the result replaces the old list
                    // rather than merging with it: an issue holding users 1 and 3, with users 3
                    // and 5 selected, ends with 3 and 5.
                    if (GetItemCountValue(issue) > 0u)
                    {
                        ClearItemCollection(issue);
                        hasModifications = true;
                    }
                    foreach (uint userIndex in uniqueNotifiableUserIndices)
                    {
                        // A failure for one user is logged and the loop goes on, so one bad index
                        // does not stop the remaining users from being added to this or later
                        // issues.
                        try
                        {
                            AddNotifiedUser(issue, userIndex);
                            hasModifications = true;
                        }
                        catch (Exception exc)
                        {
                            LogMessage(exc);
                        }
                    }
                    // The usage event is tracked per issue, and only when the issue has at least
                    // one item after the rebuild.
                    if (GetItemCountValue(issue) > 0u)
                    {
                        TrackEvent(GetAnalyticsCategory(), GetNotifyIsUsedEvent());
                    }
                }
            }

            // Nothing is saved or refreshed when no issue qualified, or when every add failed and
            // nothing had been cleared.
            if (!hasModifications)
            {
                return;
            }

            // The selected positions are read before saving so that RefreshIssueList can restore
            // the same selection.
            List<uint> issueIndices =
                AppConfiguration._isTileView
                    ? GetSelectedIssueIndices()
                    : FindSelectedIssueGridRowIndices();
            SaveIssues(selectedIssues);
            RefreshIssueList(selectedIssues, issueIndices, false, false, false, true);
        }

        /// <summary>
        /// Returns the issue at the given index of the current data model.
        /// </summary>
        /// <param name="index">(Client data) index of the issue (= BCF topic)</param>
        /// <returns>the issue at the given index</returns>
        private IssueModel.Issue GetIssueAt(
            uint index)
        {
            // Stays null when the lookup throws, so a caller gets null instead of an exception for
            // an index that cannot be read.
            IssueModel.Issue issue = null;
            try
            {
                issue = (IssueModel.Issue)GetEntryAt(GetOpenProject(AppConfiguration.mDataModel), index);
            }
            catch (Exception exc) { LogMessage(exc); }

            return issue;
        }

        /// <summary>
        /// Returns a very latest list of selected issues from the issue data grid view or the issue tile view
        /// (depending on the current presentation mode).
        /// </summary>
        /// <param name="includeAll">Specifies whether to include all selected issues or
        ///   to skip those with status 2</param>
        /// <returns>the freshly loaded selected issues</returns>
        private List<IssueModel.Issue> GetSelectedBCFIssues(bool includeAll = true)
        {
            // Issues are loaded anew from the data model on each call rather than taken from the
            // view.
            List<IssueModel.Issue> selectedIssues =
                new List<IssueModel.Issue>();
            try
            {
                BcfModel.DataModel bcfData = AppConfiguration.mDataModel
                    .GetData();

                List<uint> selectedIssueIndices =
                    AppConfiguration._isTileView
                        ? GetSelectedIssueIndices()
                        : FindSelectedIssueGridRowIndices();
                // An empty selection yields an empty list, and so does a selection larger than the
                // model's issue count.
                if ((selectedIssueIndices.Count > 0) &&
                    (selectedIssueIndices.Count <= bcfData.GetIssueCount()))
                {
                    foreach (
                        uint selectedIssueIndex in
                        selectedIssueIndices)
                    {
                        IssueModel.Issue issue =
                            bcfData.LoadIssue(selectedIssueIndex);
                        // With includeAll false, issues whose status is 2 are skipped; with the
                        // default true, every selected issue is returned.
                        if (includeAll || (issue.GetStatus() != 2u))
                        {
                            selectedIssues.Add(issue);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // On an exception the state is reset, and the issues loaded before the failure are
                // still returned, so the list may be partial.
                AppConfiguration.ResetState(exc);
            }

            return selectedIssues;
        }

        /// <summary>
        /// Opens the issue editor in EditIssue mode for the selected issues, then saves them and
        /// rebuilds rows, order and selection.
        /// </summary>
        internal void CreateIssue()
        {
            List<uint> issueIndices = default;
            List<IssueModel.Issue> issues = default;
            uint firstSelectedIssueIndex = default;
            try
            {
                string unzipFolderPath = GetUnzipFolderPath();

                // Returns quietly when the open project has no issues, before any selection is
                // read.
                if (GetProjectIssueCount(GetOpenProject(AppConfiguration.mDataModel)) <= 0u)
                {
                    return;
                }

                issueIndices =
                    AppConfiguration._isTileView
                        ? GetSelectedIssueIndices()
                        : FindSelectedIssueGridRowIndices();
                issues = GetSelectedBCFIssues(true);

                // Editing several issues at once requires AppConfiguration.mWS_Params.IsEnabled;
                // with it off, a selection of two or more shows a message and stops, while a
                // single issue goes ahead.
                if (!AppConfiguration.mWS_Params.IsEnabled &&
                    (GetEntryListCount(issues) > 1))
                {
                    ShowMessage(GetLocalizedText(AppConfiguration.TEXT_MULTI_EDIT_ONLINE), GetRowValue(16092));
                    return;
                }

                // Stops without opening the editor when AnyVisibleProject reports true for the
                // selected issues.
                if (AnyVisibleProject(issues))
                {
                    return;
                }

                IssueEditForm form = new IssueEditForm();
                bool suppressError = false;
                // uint.MaxValue stands where EditIssueComment passes the selected comment index;
                // IsValidProjectPath, CanSetView and TryOpenViewpoint are handed to the form as
                // its callbacks.
                if (
                    form.ShowIssueDialog(
                        ref issues,
                        uint.MaxValue,
                        ref suppressError,
                        AppConfiguration.ActionNames.EditIssue,
                        unzipFolderPath,
                        null,
                        new IssueEditForm.SnapshotCreator(IsValidProjectPath),
                        new IssueEditForm.OkToSetViewCallback(CanSetView),
                        new IssueEditForm.SetViewHandler(TryOpenViewpoint),
                        false,
                        false) !=
                    DialogResult.OK)
                {
                    return;
                }

                // The first selected index is taken after the dialog returns OK and before any
                // reorder, so the view can scroll back to it afterwards.
                firstSelectedIssueIndex = GetSelectedIssueIndex();
                // Recorded publish problems for these issues are cleared before the edited issues
                // are saved.
                ClearPublishProblems(issues);
                SaveIssues(issues);
                // Rows are reordered only while a sort is active; rows are then updated at the
                // indices captured before the dialog opened.
                if (IsSortActive())
                {
                    ReorderIssueData(issues, issueIndices, false);
                }
                UpdateIssueRows(issues, issueIndices);
                RefreshIssueView3();
                EnsureIssueVisible(firstSelectedIssueIndex, true);
                SelectIssues(issueIndices);
                RefreshIssueView(true);
                RefreshIssueList(issues, issueIndices, false, false, true, true);
            }
            catch (Exception exc)
            {
                // A failure at any step is logged, and steps already done, such as the save, are
                // not rolled back.
                LogMessage(exc);
            }
        }

        /// <summary>
        /// <para>Prompts the user for comment data and tries to add a new comment
        /// to the file and the issue list in the UI.</para>
        /// </summary>
        private void AddIssueComment()
        {
            // Unlike CreateIssue, this action has no check on the number of selected issues or on
            // the online setting, so the whole selected list goes to the dialog.
            List<uint> issueIndices = default;
            List<IssueModel.Issue> issues = default;
            bool suppressError = default;
            try
            {
                IssueEditForm form = new IssueEditForm();
                string unzipFolderPath = GetUnzipFolderPath();

                if (GetProjectIssueCount(GetOpenProject(AppConfiguration.mDataModel)) <= 0u)
                {
                    return;
                }

                issueIndices =
                    AppConfiguration._isTileView
                        ? GetSelectedIssueIndices()
                        : FindSelectedIssueGridRowIndices();
                issues = GetSelectedBCFIssues(true);
                suppressError = false;

                if (AnyVisibleProject(issues))
                {
                    return;
                }

                if (
                    form.ShowIssueDialog(
                        ref issues,
                        uint.MaxValue,
                        ref suppressError,
                        AppConfiguration.ActionNames.AddComment,
                        unzipFolderPath,
                        null,
                        new IssueEditForm.SnapshotCreator(IsValidProjectPath),
                        new IssueEditForm.OkToSetViewCallback(CanSetView),
                        new IssueEditForm.SetViewHandler(TryOpenViewpoint),
                        false,
                        false) ==
                    DialogResult.OK)
                {
                    // On OK the event is tracked and the issues are saved before the views
                    // refresh, so the refresh reads the saved data.
                    TrackEvent(GetIssueCommentsCategory(), GetAddCommentEvent());
                    SaveIssues(issues);
                    RefreshIssueView2(true);
                    // The details pane and the viewpoint buttons are updated only when exactly one
                    // issue is selected.
                    if (GetUintListCount(issueIndices) == 1)
                    {
                        ShowIssueDetails(issueIndices[0], true);
                        UpdateViewpointButtons(issueIndices[0]);
                    }
                }

                // Focus returns to the details control whether the dialog was confirmed or
                // cancelled.
                FocusIssueDetails(ucIssueDetails);
            }
            catch (Exception exc)
            {
                LogMessage(exc);
            }
        }

        /// <summary>
        /// <para>Prompts the user for comment data on an existing comment and tries to modify it
        /// in the file and the issue list in the UI.</para>
        /// </summary>
        /// <param name="index">Index of the issue whose selected comment is edited</param>
        private void EditIssueComment(
            uint index)
        {
            BcfModel.DataModel bcfData = default;
            List<IssueModel.Issue> issues = default;
            bool suppressError = default;
            try
            {
                IssueEditForm form = new IssueEditForm();
                string unzipFolderPath = GetUnzipFolderPath();

                bcfData = (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);
                if (GetProjectIssueCount(bcfData) <= 0u)
                {
                    return;
                }

                issues = new List<IssueModel.Issue>();
                suppressError = false;
                // Only the issue at the given index is edited, whatever the list selection is; the
                // comment to edit is the one selected in ucIssueDetails.
                issues.Add((IssueModel.Issue)GetEntryAt(bcfData, index));

                if (
                    form.ShowIssueDialog(
                        ref issues,
                        GetSelectedCommentIndex(ucIssueDetails),
                        ref suppressError,
                        AppConfiguration.ActionNames.EditComment,
                        unzipFolderPath,
                        null,
                        new IssueEditForm.SnapshotCreator(IsValidProjectPath),
                        new IssueEditForm.OkToSetViewCallback(CanSetView),
                        new IssueEditForm.SetViewHandler(TryOpenViewpoint),
                        false,
                        false) ==
                    DialogResult.OK)
                {
                    // On OK the event is tracked, the single issue is saved, and both issue views
                    // are refreshed.
                    TrackEvent(GetIssueCommentsCategory(), GetEditCommentEvent());
                    SaveIssues(issues);
                    RefreshIssueView2(true);
                    RefreshIssueView(true);
                }

                // Focus returns to the details control whether the dialog was confirmed or
                // cancelled.
                FocusIssueDetails(ucIssueDetails);
            }
            catch (Exception exc)
            {
                LogMessage(exc);
            }
        }

        /// <summary>
        /// <para>Discards all local changes by reloading from the main BCF file.</para>
        /// </summary>
        public void DiscardAndReloadIssues()
        {
            try
            {
                BcfModel.DataModel bcfData = (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);
                uint numIssues = GetProjectIssueCount(bcfData);

                // selectedIndex holds the number of tiles or grid rows before reloading; comparing
                // it with the count afterwards decides whether the old selection is restored.
                int selectedIndex = AppConfiguration._isTileView
                                        ? GetListViewItemCount(GetListViewItems(lvIssueTiles))
                                        : GetGridRowCount(dgvIssues);
                List<uint> issueIndices = AppConfiguration._isTileView
                                              ? GetSelectedIssueIndices()
                                              : FindSelectedIssueGridRowIndices();
                // Reverse order keeps lower indices valid while issues are deleted. The uint loop
                // ends by wraparound: after index 0 the decrement gives uint.MaxValue, which fails
                // issueIndex < numIssues, and with numIssues 0 the start value already wraps, so
                // the body never runs.
                for (uint issueIndex = numIssues - 1; issueIndex < numIssues; issueIndex--) // Run in reverse order
                {
                    // An error for one issue is logged and the loop goes on with the next lower
                    // index.
                    try
                    {
                        IssueModel.Issue issue = (IssueModel.Issue)
                            GetEntryAt(bcfData, issueIndex);

                        // A stored version that throws while loading counts as none, so that issue
                        // is not reloaded and is deleted below like an added one.
                        bool snapshotLoaded = false;
                        try
                        {
                            snapshotLoaded = TryLoadSnapshot(issue);
                        }
                        catch (Exception)
                        {
                            snapshotLoaded = false;
                        }
                        bool wasNew = false;
                        // wasNew is computed only for issues that have local changes and whose
                        // stored version loaded.
                        if (HasLocalChanges(issue) &&
                            snapshotLoaded)
                        {
                            wasNew = IsHelperAvailable(issue);
                        }

                        // The row at this index is updated from the issue before any
                        // publish-problem cleanup or deletion for it.
                        UpdateIssueRow(issue, issueIndex);

                        // When wasNew is true, any recorded publish problem for the issue is
                        // removed by its GUID. Otherwise only an issue with no stored version (an
                        // added one) is deleted, when the data model reports an object id at its
                        // index; unchanged issues stay as they are.
                        if (wasNew)
                        {
                            try
                            {
                                if (publishIssueProblems.ContainsKey((string)GetIssueGuid(issue)))
                                {
                                    publishIssueProblems.Remove((string)GetIssueGuid(issue));
                                }
                            }
                            catch (Exception exc)
                            {
                                LogMessage(exc);
                            }
                        }
                        else if (!snapshotLoaded && ContainsObjectId(bcfData, issueIndex))
                        {
                            TryDeleteIssue(issueIndex);
                        }
                    }
                    catch (Exception exc)
                    {
                        LogMessage(exc);
                    }
                }

                // Update UI
                LoadFilteredIssues();
                RefreshIssueView3();
                int newSelectedIndex = AppConfiguration._isTileView
                                           ? GetListViewItemCount(GetListViewItems(lvIssueTiles))
                                           : GetGridRowCount(dgvIssues);
                // When the item count did not change, the earlier selection indices are reused;
                // otherwise the first item is scrolled into view and selected.
                if (selectedIndex == newSelectedIndex)
                {
                    if (issueIndices.Count > 0)
                    {
                        EnsureIssueVisible(
                            issueIndices[0],
                            false);
                    }
                    SelectIssues(issueIndices);
                }
                else
                {
                    EnsureItemVisible(0);
                    SelectItemAt(0);
                }
                // The views, the selection and the tile control are refreshed on both branches.
                RefreshIssueView(true);
                SelectIssue(true);
                InvalidateControl(lvIssueTiles);
            }
            catch (Exception ex)
            {
                LogMessage(ex);
            }
        }

        /// <summary>
        /// Publishes the current (file) topic folder changes to the server.
        /// </summary>
        /// <returns>true, if all publishable topic folders were published without failure</returns>
        private bool PublishTopicFolders()
        {
            // published starts true, so a project with no publishable issues returns true.
            bool published = true;
            Progress progress = null;
            IssueModel.Issue issue;
            uint numIssues;
            List<uint> publishableIssueIndices;
            uint index;
            try
            {
                BcfModel.DataModel bcfData = (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);

                numIssues = GetProjectIssueCount(bcfData);
                publishableIssueIndices = new List<uint>();
                // The first pass collects the indices of non-null publishable issues, so the
                // progress fraction has a known denominator.
                for (index = 0;
                     index < numIssues;
                     index++)
                {
                    issue = (IssueModel.Issue)
                        GetEntryAt(bcfData, index);
                    if ((issue != null) && IsPublishable(issue))
                    {
                        publishableIssueIndices.Add(index);
                    }
                }

                if (GetUintListCount(publishableIssueIndices) > 0)
                {
                    // The control is disabled while publishing and enabled again after the loop,
                    // or in the catch block.
                    SetControlEnabled(this, false);
                    progress = (Progress)BeginProgressDisplay(GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_PUBLISH));

                    // The loop stops at the first issue whose processing returns false.
                    for (int i = 0;
                         (i < GetUintListCount(publishableIssueIndices)) && published;
                         i++)
                    {
                        // Cancelling breaks out without setting published to false, so a cancelled
                        // run returns true if no earlier issue failed.
                        if (IsProgressCanceled(progress))
                        {
                            break;
                        }

                        issue = (IssueModel.Issue)
                            GetEntryAt(bcfData, publishableIssueIndices[i]);

                        published = AppConfiguration.ProcessEntry(issue, publishIssueProblems, false);
                        if (published)
                        {
                            // Progress shows the completed share: with 4 publishable issues,
                            // finishing i = 1 sets 2 / 4 = 0.5.
                            ScaleValue(progress, (i + 1d) / GetUintListCount(publishableIssueIndices));
                        }
                        else
                        {
                            // On failure the progress display is ended before any error is shown;
                            // the error appears only when IsEntryReady is true for the issue, and
                            // !_robotModeActive is passed along.
                            if (!IsNativeHandleDisposed(progress))
                            {
                                EndProgressDisplay();
                            }
                            if (IsEntryReady(issue))
                            {
                                AppConfiguration.ShowPublishResultError(issue, publishIssueProblems, !_robotModeActive);
                            }
                        }
                    }

                    SetControlEnabled(this, true);
                    // EndProgressDisplay is called here only when the progress handle is not
                    // disposed, which covers a display already ended after a failure.
                    if (!IsNativeHandleDisposed(progress))
                    {
                        EndProgressDisplay();
                    }
                }

                // ResetObjectSet runs whether or not any issue was publishable.
                ResetObjectSet(bcfData);
            }
            catch (Exception exc)
            {
                // No message box appears in robot mode; otherwise the text depends on whether the
                // exception message contains the text returned by GetRowValue(21756).
                if (!_robotModeActive)
                {
                    ShowMessageBox(ContainsText(GetExceptionMessage(exc), GetRowValue(21756))
                                       ? GetLocalizedText(AppConfiguration.TEXT_REFRESH_ERROR_CONN)
                                       : GetLocalizedText(AppConfiguration.TEXT_REFRESH_ERROR),
                                   GetRowValue(16092),
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Asterisk);
                }
                // The control is enabled again because the exception may have come while it was
                // disabled, and the result is forced to false.
                SetControlEnabled(this, true);
                published = false;
                if (AreNativeHandlesDifferent(progress, null) && !IsNativeHandleDisposed(progress))
                {
                    EndProgressDisplay();
                }
            }

            // The toolbar state is updated after both the success path and the exception path.
            UpdateToolbarState();

            return published;
        }
    }
}
