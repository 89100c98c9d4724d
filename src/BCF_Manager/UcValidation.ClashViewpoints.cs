/*
 * Saves Navisworks clash results and clash groups as viewpoints on issue comments. It also handles
 * the validation grid's selection, checkbox and header-sort clicks, and loads the clash guids of
 * the chosen test. SaveClashViewpoints and SaveClashGroup decide which items get a viewpoint and
 * when a new comment is read from the issue. SaveItemViewpoint does the capture, snapshot and note
 * text for one item into one comment. Guid lookups go through the shared savedViewpointLinks and
 * existingClashIssues dictionaries on ClashIssueHelper. LoadClashGuidsCurrentTest relies on
 * CollectClashGuids to fill clashGuidList and mark the test as fetched, which the fetch button
 * state then reads.
 */
using App.Configuration;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using BCF_Manager.DataGridViewUtils;
using IssueLookup;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BCF_Manager
{
    public partial class UcValidation : UserControl
    {
        /// <summary>
        /// With multiple viewpoints on, a group and each of its children get their own comment, so
        /// a group with n children saves n+1 viewpoints. Otherwise only an item that already has a
        /// stored saved viewpoint is saved. The ref comment ends as the last comment written, and
        /// issueCreated is set on the group path regardless of lookups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveClashViewpoints(ref IssueModel.Issue issue, ref CommentModel.Comment2 comment, string itemGuid,
                                         SavedItem item, ImportIssueProperties properties, ref Boolean issueCreated,
                                         int testIndex, int resultIndex)
        {
            SavedViewpoint savedViewpoint;

            if (item is ClashResultGroup && _multipleViewpoints)
            {
                // A stored saved viewpoint for this guid is reused in the document; without one a
                // new viewpoint is built for the item.
                if (BCF_Manager.Navisworks.Utils.ClashIssueHelper.savedViewpointLinks.TryGetValue(Guid.Parse(itemGuid), out savedViewpoint))
                {
                    AddSavedItemToDocument(savedViewpoint);
                }
                else
                {
                    CreateViewpointForItem(item, true, null);
                }

                SaveItemViewpoint(testIndex, resultIndex, item, comment, properties.saveCameraAndSectionPlaneOnly, false);
                // The group's comment now holds its viewpoint, so the first child starts on a
                // comment newly read from the issue.
                comment = (CommentModel.Comment2)ReadTargetValue(issue);

                ClashResultGroup group = item as ClashResultGroup;
                if (group == null)
                {
                    return;
                }

                int savedCount = 0;
                foreach (SavedItem child in group.Children)
                {
                    itemGuid = child.Guid.ToString();

                    if (BCF_Manager.Navisworks.Utils.ClashIssueHelper.savedViewpointLinks.TryGetValue(Guid.Parse(itemGuid), out savedViewpoint))
                    {
                        AddSavedItemToDocument(savedViewpoint);
                    }
                    else
                    {
                        CreateViewpointForItem(child, true, null);
                    }

                    SaveItemViewpoint(testIndex, resultIndex, child, comment, properties.saveCameraAndSectionPlaneOnly, false);
                    savedCount++;

                    // A new comment is read after every child but the last. Example: with 3
                    // children, reads happen after the first and second, so no unused comment is
                    // left behind.
                    if (savedCount < group.Children.Count)
                    {
                        comment = (CommentModel.Comment2)ReadTargetValue(issue);
                    }
                }

                issueCreated = true;
                return;
            }

            // Items without a stored saved viewpoint are skipped here and issueCreated is left
            // unchanged.
            if (!BCF_Manager.Navisworks.Utils.ClashIssueHelper.savedViewpointLinks.TryGetValue(Guid.Parse(itemGuid), out savedViewpoint))
            {
                return;
            }

            issueCreated = true;
            AddSavedItemToDocument(savedViewpoint);
            SaveItemViewpoint(testIndex, resultIndex, item, comment, properties.saveCameraAndSectionPlaneOnly, false);
        }

        // ClashGroup subitems
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveClashGroup(ref IssueModel.Issue issue, ref CommentModel.Comment2 comment,
                                    SavedItem item, ImportIssueProperties properties, int testIndex, int resultIndex)
        {
            // A plain result gets one item viewpoint. A group gets a group viewpoint on the
            // current comment and, when multiple viewpoints are on, one further comment per child.
            if (!(item is ClashResultGroup))
            {
                SaveItemViewpoint(testIndex, resultIndex, item, comment, properties.saveCameraAndSectionPlaneOnly, false);
                return;
            }

            SaveItemViewpoint(testIndex, resultIndex, item, comment, properties.saveCameraAndSectionPlaneOnly, true);

            if (!_multipleViewpoints)
            {
                return;
            }

            ClashResultGroup group = item as ClashResultGroup;
            if (group == null)
            {
                return;
            }

            foreach (SavedItem childClash in group.Children)
            {
                // Reading before each child keeps the group's comment intact, and the caller sees
                // the last child's comment through the ref parameter.
                comment = (CommentModel.Comment2)ReadTargetValue(issue);
                SaveItemViewpoint(testIndex, resultIndex, childClash, comment, properties.saveCameraAndSectionPlaneOnly, false);
                // The first child reuses the group's result index, then it advances. Example: a
                // group at index 4 with three children captures them at 4, 5 and 6.
                resultIndex++;
            }
        }

        /// <summary>
        /// Writes one item's view into the viewpoint held by the comment, either from saved
        /// viewpoints or from the clash result view. It fills empty note text with the clash
        /// report, then resets the clash snapshot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveItemViewpoint(int testIndex, int resultIndex,
                                       SavedItem item, CommentModel.Comment2 comment,
                                       Boolean cameraAndSectionPlaneOnly,
                                       Boolean groupViewpoint = false)
        {
            try
            {
                AttachmentLibrary.Viewpoint2 viewpoint = (AttachmentLibrary.Viewpoint2)GetNoteSummary(comment);
                // The same snapshot path serves both branches and is linked to the viewpoint only
                // in the cases below.
                string snapshotPath = (string)ConcatStrings(AppConfiguration.sUnzipPath, LookupById(16964));

                if (_importIssueProperties.useSavedViewpoints)
                {
                    // Capture runs without the many-components prompt, links visible components
                    // and does not save the selection. The prompt flag is turned back on once
                    // capture is done.
                    AppConfiguration.bAskSaveManyComponents = false;
                    AppConfiguration.sLinkObjects = AppConfiguration.COMPONENT_OPTION_VISIBLE;
                    AppConfiguration.bSaveSelected = false;

                    if (_importIssueProperties.createViewpoints || _importIssueProperties.saveCameraAndSectionPlaneOnly)
                    {
                        // Capture happens only when viewpoints are to be created or only camera
                        // and section planes are kept.
                        App_Interface.CaptureViewpoint(viewpoint, true, cameraAndSectionPlaneOnly, null);
                    }

                    AppConfiguration.bAskSaveManyComponents = true;

                    // The snapshot is linked only if saving it succeeded.
                    if (SaveSnapshot(snapshotPath))
                    {
                        LinkHostItems(viewpoint, snapshotPath);
                    }

                    ResetViewpoint(_clashSnapshot);
                    return;
                }

                // Group captures link the snapshot file, while single results bind host items to
                // the view current after the capture.
                if (_clashSnapshot.TryCaptureClashResult(testIndex, resultIndex, item, groupViewpoint))
                {
                    if (groupViewpoint)
                    {
                        LinkHostItems(viewpoint, snapshotPath);
                    }
                    else
                    {
                        BindHostItems(viewpoint, GetCurrentViewpoint(_clashSnapshot));
                    }
                }

                // The clash report is written only into a comment that has no text yet, so
                // existing note text is kept.
                if (IsEmptyText(GetNoteText(comment)))
                {
                    new ClashReport.ClashReportWriter(ref _originalUnit, ref _newUnit);
                    WriteNoteText(comment, _clashComment.GetClashReport(item.Guid.ToString(), ""));
                }

                AppConfiguration.bAskSaveManyComponents = false;
                AppConfiguration.sLinkObjects = AppConfiguration.COMPONENT_OPTION_VISIBLE;
                AppConfiguration.bSaveSelected = false;

                // A group is captured from the current view, while a single result is captured
                // against the clash snapshot's saved viewpoint.
                if (groupViewpoint)
                {
                    App_Interface.CaptureViewpoint(viewpoint, true, cameraAndSectionPlaneOnly, null);
                }
                else
                {
                    Viewpoint clashViewpoint = (Viewpoint)GetSavedViewpoint(_clashSnapshot);
                    App_Interface.CaptureViewpoint(viewpoint, true, cameraAndSectionPlaneOnly, clashViewpoint);
                }

                AppConfiguration.bAskSaveManyComponents = true;
                ResetViewpoint(_clashSnapshot);
            }
            catch (System.Exception ex)
            {
                // Failures go to ClearCachedState and are not rethrown, so callers move on to the
                // next item.
                ClearCachedState(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CaptureSelectedRows(object oSender, DataGridViewCellMouseEventArgs e)
        {
            // Only clicks in column 0, the column the checkbox helpers work on, record the
            // selection for the later checkbox update.
            if (GetClickedColumn(e) == 0)
            {
                _selectedRows = ((DataGridView)oSender).SelectedRows;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleRowCheckboxes(object oSender, DataGridViewCellMouseEventArgs e)
        {
            // Uses the selection recorded by the preceding column-0 click.
            DataGridViewHelper.CheckAndSetCheckboxes((DataGridView)oSender, 0, ref _selectedRows);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CaptureSelectedRowsFromGrid(object oSender, DataGridViewCellMouseEventArgs e)
        {
            // Same rule as CaptureSelectedRows: only column 0 clicks replace the stored selection.
            if (GetClickedColumn(e) == 0)
            {
                _selectedRows = ((DataGridView)oSender).SelectedRows;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleCheckboxClick(object oSender, DataGridViewCellMouseEventArgs e)
        {
            // Passes the clicked cell together with the grid, table and stored selection, so the
            // helper can update checkboxes in both grid and table.
            DataGridViewHelper.CheckAndSetCheckboxes(ref dgvValidation, ref _dataTable, 0, (string)LookupById(18192), GetClickedRow(e),
                                               GetClickedColumn(e), ref _selectedRows);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleGridMouseClick(object oSender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hitInfo = dgvValidation.HitTest(e.X, e.Y);

            // Only clicks on the header row, where RowIndex is -1, lead to sorting.
            if (hitInfo.RowIndex != -1)
            {
                return;
            }

            // Column 0 and -1, a click outside any column, are not sortable.
            if (hitInfo.ColumnIndex <= 0)
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            // The direction and column fields go by ref so the helper keeps sort state between
            // header clicks.
            BCF_Manager.DataGridViewUtils.DataGridViewHelper.SortDatatable(
               dgvValidation, ref _dataTable, hitInfo.ColumnIndex,
               ref direction, ref newColumn, ref oldColumn, ref previousSortedColumn);
            Cursor = Cursors.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshActiveProject(object oSender, EventArgs e)
        {
            // Nothing loads while the control is shown in the designer.
            if (IsInDesignMode(this))
            {
                return;
            }

            // The project is refreshed first so LoadClashInfo runs against it.
            _activeProject = _GetActiveProject();
            LoadClashInfo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadClashGuidsCurrentTest()
        {
            // Index 0 is excluded, so only a later entry in the list leads to loading.
            if (cmbClashProjects.SelectedIndex <= 0)
            {
                return;
            }

            ProjectComboItem comboBoxItem = (ProjectComboItem)cmbClashProjects.SelectedItem;
            if (comboBoxItem == null)
            {
                return;
            }

            CollectClashGuids(comboBoxItem.Index);

            foreach (string strClashGuid in clashGuidList)
            {
                uint elementId = 0u;

                // Guids that do not resolve to an element in the project are skipped.
                if (_activeProject.FindClashElement(strClashGuid, ref elementId) != FindResult.findResultFound)
                {
                    continue;
                }

                // A guid already registered keeps its first element id, and Add is never called
                // with a duplicate key.
                if (BCF_Manager.Navisworks.Utils.ClashIssueHelper.existingClashIssues.ContainsKey(strClashGuid))
                {
                    continue;
                }

                BCF_Manager.Navisworks.Utils.ClashIssueHelper.existingClashIssues.Add(strClashGuid, elementId);
            }

            RefreshClashTests(AppConfiguration.iLastTestSelected);
            // Fetch is enabled only with a project entry selected. The second argument tells
            // whether the last selected test was already fetched.
            EnableFetch(cmbClashProjects.SelectedIndex > 0, fetchedTests.Contains(AppConfiguration.iLastTestSelected));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectClashGuids(int clashTestNumber)
        {
            DocumentClashTests testsData = Autodesk.Navisworks.Api.Application.ActiveDocument.GetClash().TestsData;
            clashGuidList.Clear();

            // clashTestNumber is 1-based: test 1 reads Tests[0].
            ClashTest clashTest = (ClashTest)testsData.Tests[clashTestNumber - 1];

            foreach (SavedItem navisItem in clashTest.Children)
            {
                // Group children are listed before the group itself. Example: a group with two
                // children adds child1, child2, then the group guid.
                if (navisItem is ClashResultGroup)
                {
                    // here clash is a parent or clash group
                    foreach (SavedItem subNavisItem in (navisItem as ClashResultGroup).Children)
                    {
                        clashGuidList.Add(subNavisItem.Guid.ToString());
                    }
                }

                clashGuidList.Add(navisItem.Guid.ToString());
            }

            // The stopwatch times only AssignStringList.
            stopwatch.Reset();
            stopwatch.Start();
            AssignStringList(_activeProject, clashGuidList);
            stopwatch.Stop();

            // A test number is recorded once, however often it is collected.
            if (!fetchedTests.Contains(clashTestNumber))
            {
                fetchedTests.Add(clashTestNumber);
            }
        }
    }
}
