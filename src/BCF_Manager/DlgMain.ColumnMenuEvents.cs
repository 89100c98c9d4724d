/*
 * Handles part of the main control's issue work: looking up issue comments and their payloads,
 * running the startup load sequence, colouring issue grid rows after binding, and driving the
 * column-chooser context menu. The column menu works as a small state machine over shared boolean
 * fields. Opening clears them, item clicks and the Escape key set them, and closing reads them to
 * decide whether to stay open, apply visibility, resize and save the column layout.
 * ApplyColumnVisibility is the shared step that matches menu item names to grid column names.
 * Several handlers log exceptions instead of rethrowing them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        /// <summary>
        /// Returns at once for a null issue. Otherwise, when TestStoredFlag passes, it casts the
        /// issue's stored payload to a byte buffer and hands it to ReadPayloadBytes, logging any
        /// exception from these steps.
        /// </summary>
        private bool TryProcessItem(IssueModel.Issue issue)
        {
            bool result = false;
            if (issue == null)
            {
                return result;
            }
            try
            {
                if (TestStoredFlag(issue))
                {
                    Media2.ByteBuffer buffer = (Media2.ByteBuffer)GetStoredPayload(issue);
                    ReadPayloadBytes(buffer);
                }
            }
            catch (Exception exception)
            {
                LogMessage(exception);
            }
            return result;
        }

        /// <summary>
        /// Looks up an issue by its position in the open project, then delegates to ResolveRecord.
        /// An out-of-range issueIndex leaves the issue null, which ResolveRecord turns into a null
        /// result; for example, with 3 issues, index 3 yields null.
        /// </summary>
        private AttachmentLibrary.Viewpoint2 GetRecordAt(uint issueIndex, uint viewpointIndex)
        {
            BcfModel.DataModel dataModel = (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);
            IssueModel.Issue issue = null;
            uint issueCount = GetProjectIssueCount(dataModel);
            if (issueCount > 0U && issueIndex < issueCount)
            {
                issue = (IssueModel.Issue)GetEntryAt(dataModel, issueIndex);
            }
            return ResolveRecord(issue, viewpointIndex);
        }

        /// <summary>
        /// Picks the comment at viewpointIndex when it is within the issue's comment count, and
        /// returns that comment's payload cast to a viewpoint only if TestCommentFlag passes. Any
        /// exception, including a failed cast, is swallowed and gives null, so callers must treat
        /// null as not found.
        /// </summary>
        private AttachmentLibrary.Viewpoint2 ResolveRecord(IssueModel.Issue issue, uint viewpointIndex)
        {
            AttachmentLibrary.Viewpoint2 newVp = null;
            try
            {
                CommentModel.Comment2 comment = null;
                if (issue != null)
                {
                    uint commentCount = GetCommentCount(issue, true);
                    if (commentCount > 0U && viewpointIndex < commentCount)
                    {
                        comment = (CommentModel.Comment2)GetCommentAt(issue, viewpointIndex);
                    }
                }
                if (comment != null && TestCommentFlag(comment))
                {
                    newVp = (AttachmentLibrary.Viewpoint2)GetPayloadValue(comment);
                }
            }
            catch (Exception)
            {
            }
            return newVp;
        }

        /// <summary>
        /// Tries the primary buffer first and falls back to the secondary one. In either branch the
        /// reported length sizes a new array, the bytes are read into it, the zoom message button
        /// is refreshed and true is returned. A null buffer, or one with neither buffer, returns
        /// false.
        /// </summary>
        private bool ReadPayloadBytes(Media2.ByteBuffer buffer)
        {
            bool ok = false;
            if (buffer == null)
            {
                return ok;
            }
            if (HasPrimaryBuffer(buffer))
            {
                uint length = GetPrimaryBufferLength(buffer);
                byte[] array = new byte[(int)length];
                ReadPrimaryBuffer(buffer, array, length);
                UpdateZoomMessageButton();
                ok = true;
            }
            else if (HasSecondaryBuffer(buffer))
            {
                uint length = GetBufferLength(buffer);
                byte[] array = new byte[(int)length];
                WriteBufferBytes(buffer, array, length);
                UpdateZoomMessageButton();
                ok = true;
            }
            return ok;
        }

        /// <summary>
        /// The load event is tracked before any startup work begins.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            TrackEvent(GetAnalyticsCategory2(), GetLoadEventName());
            RunStartupSequence();
        }

        /// <summary>
        /// Wraps the loading steps between BeginStartup and EndStartup. EndStartup sits after the
        /// catch, so it runs whether or not a step throws. Issues are loaded and the view refreshed
        /// before the first row is scrolled into view and selected, and the synchronized
        /// notification is raised only after that selection.
        /// </summary>
        private void RunStartupSequence()
        {
            BeginStartup(true);
            try
            {
                SetCurrentCursor(GetWaitCursor());
                // The web service connection is made only when configuration enables it, and
                // always before issues are loaded.
                if (AppConfiguration.mWS_Params.IsEnabled)
                {
                    ConnectWebService();
                }
                UpdateIssueViews();
                LoadFilteredIssues();
                RefreshIssueView3();
                EnsureItemVisible(0);
                SelectItemAt(0);
                RefreshIssueView(true);
                SelectIssue(false);
                RaiseSynchronized();
                ClearIssueViews();
                SetCurrentCursor(GetDefaultCursor());
            }
            catch (Exception exception)
            {
                LogMessage(exception);
            }
            EndStartup();
        }

        private void OnMessageBoxTriggered(object sender, EventArgs e)
        {
            // Acts only when the main flag is enabled: it disposes the resource keyed by the
            // message box caption, then calls OpenProject with an empty path.
            if (IsMainFlagEnabled())
            {
                DisposeResource(sMessageBoxCaption);
                OpenProject(string.Empty, false);
            }
        }

        private void ClearStatusMessage()
        {
            OpenProject(string.Empty, false);
        }

        /// <summary>
        /// True only for a non-null issue whose stored payload check passes.
        /// </summary>
        private bool CanProcessItem(IssueModel.Issue issue)
        {
            bool result = false;
            if (issue == null)
            {
                return result;
            }
            if (HasStoredPayload(issue))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Runs after each data binding of the issue grid. Columns and rows are enumerated by hand,
        /// and each enumerator is disposed in a finally block, as a foreach loop would do.
        /// </summary>
        private void OnIssueGridBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataRowView dataRowView;
            DataRow dataRow;
            try
            {
                IEnumerator enumerator = (IEnumerator)GetColumnEnumerator(GetGridColumns(dgvIssues));
                try
                {
                    while (MoveNextEnumerator(enumerator))
                    {
                        // Programmatic sort mode stops header clicks from sorting on their own,
                        // which leaves sorting to code.
                        SetColumnSortMode((DataGridViewColumn)GetEnumeratorCurrent(enumerator), DataGridViewColumnSortMode.Programmatic);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        DisposeObject(disposable);
                    }
                }
                enumerator = (IEnumerator)GetRowEnumerator(GetGridRows(dgvIssues));

                try
                {
                    while (MoveNextEnumerator(enumerator))
                    {
                        DataGridViewRow dataGridViewRow = (DataGridViewRow)GetEnumeratorCurrent(enumerator);

                        dataRowView = GetRowDataBoundItem(dataGridViewRow) as DataRowView;

                        // Rows not bound to a DataRowView are skipped and keep their current
                        // colour.
                        if (dataRowView == null)
                        {
                            continue;
                        }
                        dataRow = (DataRow)GetDataRow(dataRowView);
                        if (dataRow != null)
                        {
                            // The colour is set on the row's default cell style, so the row's
                            // cells inherit it unless a cell has its own style.
                            SetBackColor(GetBandDefaultCellStyle(dataGridViewRow), GetStatusColor(dataRow));
                        }
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        DisposeObject(disposable);
                    }
                }
            }
            catch (Exception exception)
            {
                LogMessage(exception);
            }
        }

        /// <summary>
        /// Clears the Escape and structure-changed flags at the start of each menu session and
        /// attaches the key handler that watches for Escape. Custom column labels are refreshed
        /// from the current project before the menu shows.
        /// </summary>
        private void OnColumnMenuOpening(object sender, CancelEventArgs e)
        {
            bIssueColumnSelectEscapeKeyPressed = false;
            bIssueGridColumnStructureChanged = false;
            AddPreviewKeyDownHandler(ctxIssueGridColumnSelect, new PreviewKeyDownEventHandler(OnColumnMenuPreviewKeyDown));
            RefreshCustomColumnLabels(GetCurrentProject());
        }

        /// <summary>
        /// Decides how the column menu closes. The close is cancelled when
        /// bKeepIssueGridColumnSelectVisible is set, which keeps the menu open after a column item
        /// is toggled so several columns can be changed in one session.
        /// </summary>
        private void OnColumnMenuClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            SetCancelRequested(e, bKeepIssueGridColumnSelectVisible);

            // Escape overrides that: the menu closes, and pending toggles are dropped without
            // being applied to the grid.
            if (bIssueColumnSelectEscapeKeyPressed)
            {
                SetCancelRequested(e, false);
                bIssueGridColumnStructureChanged = false;
            }
            else
            {
                // A reset uses the default visible names; otherwise the names of checked menu
                // items tagged SAVED_COLUMN form the visible set. For example, with items A, B and
                // C and only A and C checked, the set is {A, C}.
                IEnumerable<string> enumerable = mIssueGridColumnsDefaultVisible;
                if (!bResetIssueGridColumnsVisibility)
                {
                    enumerable = (from toolStripMenuItem_0 in (from toolStripMenuItem_1 in ctxIssueGridColumnSelect.Items.OfType<ToolStripMenuItem>()
                                                               where (string)toolStripMenuItem_1.Tag == "SAVED_COLUMN"
                                                               select toolStripMenuItem_1).ToArray<ToolStripMenuItem>()
                                  where toolStripMenuItem_0.Checked
                                  select toolStripMenuItem_0.Name).ToArray<string>();
                }

                // The suspend flag is held while visibility and widths change, and cleared before
                // the single SaveColumnState call.
                if (bResizeIssueGridColumns || bResetIssueGridColumnsVisibility)
                {
                    mIssueGridSuspendColumnStateSave = true;
                    if (bIssueGridColumnStructureChanged || bResetIssueGridColumnsVisibility)
                    {
                        ApplyColumnVisibility(enumerable, bResetIssueGridColumnsVisibility);
                    }
                    ResizeIssueColumns();
                    mIssueGridSuspendColumnStateSave = false;
                    SaveColumnState();
                }
                else if (!bKeepIssueGridColumnSelectVisible && bIssueGridColumnStructureChanged)
                {
                    mIssueGridSuspendColumnStateSave = true;
                    ApplyColumnVisibility(enumerable, bResetIssueGridColumnsVisibility);
                    mIssueGridSuspendColumnStateSave = false;
                    SaveColumnState();
                }

                if (bIssueGridColumnStructureChanged)
                {
                    TrackEvent(GetAnalyticsCategory(), GetColumnsChangedEventName());
                }
            }

            // The key handler stays attached while the menu remains open and is detached only on a
            // real close. A new delegate for the same method and instance matches the one that was
            // added.
            if (!IsCancelRequested(e))
            {
                RemovePreviewKeyDownHandler(ctxIssueGridColumnSelect, new PreviewKeyDownEventHandler(OnColumnMenuPreviewKeyDown));
            }
            // These one-shot flags are cleared after every closing attempt, whether cancelled or
            // not.
            bResetIssueGridColumnsVisibility = false;
            bResizeIssueGridColumns = false;
            bKeepIssueGridColumnSelectVisible = false;
            bIssueColumnSelectEscapeKeyPressed = false;
        }

        /// <summary>
        /// Records whether the last key previewed in the menu was Escape; any other key clears the
        /// flag.
        /// </summary>
        private void OnColumnMenuPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            bIssueColumnSelectEscapeKeyPressed = (GetKeyCode(e) == Keys.Escape);
        }

        /// <summary>
        /// Clicks on anything other than a menu item are ignored. The reset and resize items only
        /// set their flags and let the menu close normally; every other menu item is treated as a
        /// column toggle.
        /// </summary>
        private void OnColumnMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (!(GetClickedItem(e) is ToolStripMenuItem))
            {
                return;
            }
            ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)GetClickedItem(e);
            if (toolStripMenuItem == tsMenuItem_ColumnContextReset)
            {
                bResetIssueGridColumnsVisibility = true;
                return;
            }
            if (toolStripMenuItem == tsMenuItem_ColumnContextResize)
            {
                bResizeIssueGridColumns = true;
                return;
            }
            // The check state is flipped here by hand, and the close that follows this click is
            // cancelled through bKeepIssueGridColumnSelectVisible.
            toolStripMenuItem.Checked = (toolStripMenuItem.Checked ? false : true);
            bKeepIssueGridColumnSelectVisible = true;
            bIssueGridColumnStructureChanged = true;
        }

        /// <summary>
        /// Hidden names are the SAVED_COLUMN menu items that are not in visibleFields. Grid columns
        /// named in neither list keep their current visibility. With items A, B and C and
        /// visibleFields {A, C}, column B is hidden, A and C are shown, and a grid column D is left
        /// alone.
        /// </summary>
        private void ApplyColumnVisibility(IEnumerable<string> visibleFields, bool bResetColumns)
        {
            string[] hiddenFields = (from toolStripMenuItem_0 in (from toolStripMenuItem_1 in ctxIssueGridColumnSelect.Items.OfType<ToolStripMenuItem>()
                                                                  where (string)toolStripMenuItem_1.Tag == "SAVED_COLUMN"
                                                                  select toolStripMenuItem_1).ToArray<ToolStripMenuItem>()
                                     where !visibleFields.Contains(toolStripMenuItem_0.Name)
                                     select toolStripMenuItem_0.Name).ToArray<string>();

            foreach (DataGridViewColumn dataGridViewColumn in dgvIssues.Columns.OfType<DataGridViewColumn>())
            {
                if (hiddenFields.Contains(dataGridViewColumn.Name))
                {
                    dataGridViewColumn.Visible = false;
                }
                else if (visibleFields.Contains(dataGridViewColumn.Name))
                {
                    dataGridViewColumn.Visible = true;
                }
            }
            // On reset, each column's display order goes back to its position in the Columns
            // collection, which undoes any reordering of columns.
            if (bResetColumns)
            {
                foreach (DataGridViewColumn dataGridViewColumn in dgvIssues.Columns.OfType<DataGridViewColumn>())
                {
                    dataGridViewColumn.DisplayIndex = dataGridViewColumn.Index;
                }
            }
        }
    }
}
