/*
 * Writes the control's size, position and issue grid column widths into shared AppConfiguration
 * fields, handles closing, shows an issue's attached snapshot image, and keeps the
 * most-recently-used lists. AddToMRUlist reorders AppConfiguration.MruList and then calls
 * BuildMruMenu, so the Open split button's dropdown matches the list after each insert.
 * SelectProjectMRUbyName searches AppConfiguration.MRUs_Project and passes a match to
 * SelectProjectMRU, which clamps the index and applies that entry. Closing is gated on SaveOnExit,
 * and settings are saved only when the close goes ahead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        #region FORM

        private void OnDummyEvent(object sender, EventArgs e)
        {
        }

        private void OnNoOpEvent(object sender, EventArgs e)
        {
        }

        private void DoNothing()
        {
        }

        /// <summary>
        /// Copies the current width, height and location, then the widths of eight issue grid
        /// columns, into AppConfiguration.
        /// </summary>
        private void SaveWindowLayout()
        {
            // used to save main screen pos. for next time
            Point point = this.Location;

            // save width
            AppConfiguration.iMainWindowWidth = this.Width;

            // save height
            AppConfiguration.iMainWindowHeight = this.Height;

            // save screen left
            AppConfiguration.iMainScreenPosX = point.X;

            // save screen top
            AppConfiguration.iMainScreenPosY = point.Y;

            // Each column name must exist in dgvIssues, because the string indexer of the column
            // collection returns null for an unknown name.
            AppConfiguration.iDgvIssues_HeaderWidth_Favorites = dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_FAVORITES].Width;
            AppConfiguration.iDgvIssues_HeaderWidth_ToPublish = dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH].Width;
            AppConfiguration.iDgvIssues_HeaderWidth_IssueIndex = dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_NR].Width;
            AppConfiguration.iDgvIssues_HeaderWidth_Title = dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_TITLE].Width;
            AppConfiguration.iDgvIssues_HeaderWidth_Author = dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_AUTHOR].Width;
            AppConfiguration.iDgvIssues_HeaderWidth_Assigned = dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_ASSIGNEDTO].Width;
            AppConfiguration.iDgvIssues_HeaderWidth_Status = dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_STATUS].Width;
            AppConfiguration.iDgvIssues_HeaderWidth_Date = dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_MODIFIEDON].Width;
        }

        /// <summary>
        /// The close is cancelled whenever SaveOnExit(true) returns false, but analytics tracking
        /// is shut down either way.
        /// </summary>
        private void OnFormClosing2(object sender, FormClosingEventArgs e)
        {
            // shall we save the project on exit?
            e.Cancel = !SaveOnExit(true);

            // clean up
            ShutdownAnalyticsTracking();

            if (!e.Cancel)
            {
                // Runs only when the close goes ahead, so the other closing handler and the
                // settings save are skipped after a cancel.
                OnFormClosing(sender, e);

                SaveSettings(AppConfiguration.mDataModel);
            }
        }

        #endregion

        #region IMAGE

        /// <summary>
        /// Both indices use uint.MaxValue to mean "nothing selected". With no issue nothing
        /// happens, and with no comment the issue's own viewpoint is used.
        /// </summary>
        private void LoadIssueAttachment(uint issueIndex, uint commentIndex)
        {
            byte[] imageData = null;
            try
            {
                if (issueIndex != uint.MaxValue)
                {
                    AttachmentLibrary.Viewpoint2 viewpoint = null;
                    if (commentIndex != uint.MaxValue)
                    {
                        viewpoint = GetRecordAt(issueIndex, commentIndex);
                    }
                    // Falls back to the issue-level viewpoint both when no comment is selected and
                    // when the comment lookup returns null.
                    if (viewpoint == null)
                    {
                        viewpoint = FindViewpointByIndex(issueIndex);
                    }

                    Image image = null;
                    bool loaded = false;
                    if (viewpoint != null)
                    {
                        Media2.ByteBuffer buffer = (Media2.ByteBuffer)GetCurrentItem(viewpoint);
                        if (buffer != null)
                        {
                            try
                            {
                                // The buffer length sizes the array, the bytes are copied into it,
                                // and GetHelperValue turns them into an Image. Any exception in
                                // these steps leaves loaded false, so no preview opens and nothing
                                // is logged.
                                uint length = GetBufferLength(buffer);
                                imageData = new byte[length];
                                WriteBufferBytes(buffer, imageData, length);
                                image = (Image)GetHelperValue(imageData);
                                loaded = true;
                            }
                            catch (Exception)
                            {
                                loaded = false;
                            }
                        }
                    }

                    // The tracking event and the preview dialog happen only after an image was
                    // built successfully.
                    if (loaded)
                    {
                        TrackEvent(GetAnalyticsTracker(), GetZoomSnapshotDialogEvent());
                        SetSnapshotTargetImage(new EditCommentModels.PreviewForm(), image);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the inner try, such as in the viewpoint lookups, are logged and
                // not rethrown.
                LogMessage(ex);
            }
        }

        private void OnIssueSelectionChanged2(object sender, EventArgs e)
        {
            // Reloads the attachment for the current issue and whichever comment is selected in
            // the details control.
            LoadIssueAttachment(_issueDataIssueIndex, GetSelectedCommentIndex(ucIssueDetails));
        }

        #endregion

        #region TOOLBAR MRU's

        /// <summary>
        /// Rebuilds the dropdown from scratch, so calling it repeatedly never duplicates entries.
        /// </summary>
        private void BuildMruMenu()
        {
            // remove all entries
            tsSplitButton_Open.DropDownItems.Clear();

            // item will point to index
            int itemIndex = 0;

            // now show last loaded files in main menu
            for (int i = 0; i < AppConfiguration.MruList.Count; i++)
            {
                // Blank entries are skipped without using up a tag, so tags count only the shown
                // items: ["a", "", "b"] gives a tag 0 and b tag 1.
                if (string.IsNullOrEmpty(AppConfiguration.MruList[i]))
                {
                    continue;
                }

                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Text = AppConfiguration.MruList[i];
                menuItem.Tag = itemIndex;
                tsSplitButton_Open.DropDownItems.Add(menuItem);

                itemIndex++;
            }

            // Separator and clear entry are added whenever MruList has items, even if all were
            // blank; the clear entry's tag is its own index, the last one of the list.
            if (AppConfiguration.MruList.Count > 0)
            {
                // add a separator line
                tsSplitButton_Open.DropDownItems.Add(new ToolStripSeparator());

                // entry to clear the list
                ToolStripMenuItem clearItem = new ToolStripMenuItem();
                clearItem.Text = GetLocalizedText(AppConfiguration.GUI_CLEAR_MENU);
                clearItem.Tag = tsSplitButton_Open.DropDownItems.Count;
                clearItem.Image = IconResources.IconHelper.LoadBitmap((string)GetRowValue(20712));
                tsSplitButton_Open.DropDownItems.Add(clearItem);
            }
        }

        /// <summary>
        /// Moves or adds a path to the front of AppConfiguration.MruList, drops any older copy,
        /// trims the list to MAX_MRU entries and refreshes the menu. Null or empty paths are
        /// ignored.
        /// </summary>
        private void AddToMRUlist(string newMRU)
        {
            // check length
            if (string.IsNullOrEmpty(newMRU))
            {
                return;
            }

            if (AppConfiguration.MruList.Count == 0)
            {
                // An empty list needs neither a duplicate check nor trimming.
                AppConfiguration.MruList.Add(newMRU);
            }
            else
            {
                // add this item to the first position
                AppConfiguration.MruList.Insert(0, newMRU);

                // check if already in list - remove the older entry
                for (int i = 1; i < AppConfiguration.MruList.Count; i++)
                {
                    // The search starts at 1 so the entry just inserted isn't matched. The
                    // comparison ignores case and stops at the first match: ["B", "a"] plus "A"
                    // becomes ["A", "B", "a"] and then ["A", "B"].
                    if (AppConfiguration.MruList[i].ToUpper() == newMRU.ToUpper())
                    {
                        AppConfiguration.MruList.RemoveAt(i);
                        break;
                    }
                }

                // have we max elements?
                while (AppConfiguration.MruList.Count > AppConfiguration.MAX_MRU)
                {
                    // remove element at the end
                    AppConfiguration.MruList.RemoveAt(AppConfiguration.MruList.Count - 1);
                }
            }

            // The cache is cleared before the menu is rebuilt from the new order.
            ClearCache();
            BuildMruMenu();
        }

        /// <summary>
        /// Loads entry mruIndex of AppConfiguration.MRUs_Project by applying its filter state, with
        /// a wait cursor shown while it runs.
        /// </summary>
        public void SelectProjectMRU(int mruIndex)
        {
            int mruToLoad = 0;
            AppConfiguration.CurrentProjectEntry currentMRU = default;

            this.Cursor = Cursors.WaitCursor;

            // index defines which MRU we will load by MRU DropDown List
            mruToLoad = mruIndex;

            // check project index position first
            if (mruToLoad == -1)
            {
                // -1 means nothing was chosen, so no project is applied.
                return;
            }

            // Other out-of-range values are clamped rather than rejected: with 3 entries, -5
            // becomes 0 and 7 becomes 2.
            if (mruToLoad < 0)
            {
                mruToLoad = 0;
            }
            else if (mruToLoad >= AppConfiguration.MRUs_Project.Count)
            {
                mruToLoad = AppConfiguration.MRUs_Project.Count - 1;
            }

            // get infos
            currentMRU = AppConfiguration.MRUs_Project[mruToLoad];

            // select current proj
            ApplyFilterState(currentMRU, true);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Finds the first project entry whose sService and sProjectName exactly match, case
        /// included, selects it, and returns whether one was found.
        /// </summary>
        public bool SelectProjectMRUbyName(string spaceName, string projectName)
        {
            bool result = false;
            int mruToSelect = -1;

            this.Cursor = Cursors.WaitCursor;

            // get the project item with that service and project name
            for (int i = 0; i < AppConfiguration.MRUs_Project.Count; i++)
            {
                if (AppConfiguration.MRUs_Project[i].sService == spaceName &&
                    AppConfiguration.MRUs_Project[i].sProjectName == projectName)
                {
                    mruToSelect = i;
                    result = true;
                    break;
                }
            }

            if (mruToSelect > -1)
            {
                // The index comes from the loop, so it is already in range and SelectProjectMRU
                // doesn't clamp it.
                SelectProjectMRU(mruToSelect);
            }

            return result;
        }

        #endregion
    }
}
