/*
 * A WinForms user control for managing BCF issues. It exposes Connected, Disconnected and
 * Synchronized events whose subscriber lists are updated without locks, and it raises them through
 * small On/Raise helpers. It also holds a lower-cased display filter, a save-as flow that writes
 * the model in a BCF version chosen by the dialog's filter index, DPI scaling of toolbar items,
 * and switching between the tile and grid issue views.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        /// <summary>
        /// Subscribers are kept in connectedHandler; add and remove replace the whole delegate
        /// atomically, so concurrent subscribers do not lose each other's handlers.
        /// </summary>
        public event EventHandler Connected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler eventHandler = this.connectedHandler;
                EventHandler eventHandler2;
                // Compare-and-swap loop: build the combined delegate from a snapshot, and publish
                // it only if the field still holds that snapshot; otherwise retry with the value
                // another thread wrote.
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.connectedHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Same retry loop as add, but Delegate.Remove drops the last matching entry from
                // the snapshot; removing a handler that was never added leaves the list unchanged.
                EventHandler eventHandler = this.connectedHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.connectedHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        /// <summary>
        /// Uses the same lock-free add/remove scheme as Connected, over disconnectedHandler.
        /// </summary>
        public event EventHandler Disconnected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler eventHandler = this.disconnectedHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.disconnectedHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler eventHandler = this.disconnectedHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.disconnectedHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        /// <summary>
        /// Uses the same lock-free add/remove scheme as Connected, over synchronizedHandler.
        /// </summary>
        public event EventHandler Synchronized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler eventHandler = this.synchronizedHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.synchronizedHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler eventHandler = this.synchronizedHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.synchronizedHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        /// <summary>
        /// The getter returns the processed filter, not the raw text typed by the user.
        /// </summary>
        public string FilterText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._filterText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The toolbar text box is kept in step only while it is shown; the stored filter
                // is updated either way.
                if (this.tsTextBox_DisplayFilter.Visible)
                {
                    this.tsTextBox_DisplayFilter.Text = value;
                }
                // Lower-casing here makes later comparisons against the filter case-insensitive,
                // provided the compared text is lower-cased too.
                this._filterText = value.ToLower();
                this._skipSearchingComments = false;
                // A filter that begins with the marker returned by GetRowValue(20038) sets
                // _skipSearchingComments; any other filter leaves it false, as reset just above.
                if (!this._filterText.StartsWith(GetRowValue(20038)))
                {
                    return;
                }
                this._skipSearchingComments = true;
                // Drops the first two characters and any leading whitespace after them, so the
                // stored filter holds only the search term.
                this._filterText = this._filterText.Substring(2).TrimStart();
            }
        }
        internal static DlgMain Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return DlgMain._instance;
            }
        }
        /// <summary>
        /// Returns true only when the file was written; cancelled separates a user abort from a
        /// failure, so callers can tell the two apart.
        /// </summary>
        private bool TrySaveFile(
          BcfModel.DataModel model,
          out bool cancelled)
        {
            bool flag = false;
            cancelled = false;
            // A null model returns false with cancelled still false, so it counts as a failure,
            // not a cancel.
            if (model == null)
                return false;
            // Without an active session nothing is saved, and the result is reported as cancelled.
            if (!HasActiveSession())
            {
                ReleaseObject(GetRowValue(16092));
                cancelled = true;
                return flag;
            }
            try
            {
                // The suggested name comes from GetOpenFileName or the model's project name,
                // depending on IsOpenFileEmpty.
                this.saveFileDialog.FileName = IsOpenFileEmpty() ? GetOpenFileName() : (string)GetProjectName(model);
                PromptForSavePath();
                this.saveFileDialog.Filter = "BCF files (*.bcfzip, *.zip)|*.bcfzip;*.zip";
                // A full path is split into folder and name so the dialog opens in that folder;
                // with no name, the last directory used is offered instead.
                if (!string.IsNullOrEmpty(this.saveFileDialog.FileName))
                {
                    this.saveFileDialog.InitialDirectory = Path.GetDirectoryName(this.saveFileDialog.FileName);
                    this.saveFileDialog.FileName = Path.GetFileName(this.saveFileDialog.FileName);
                }
                else
                {
                    ResetDataState();
                    this.saveFileDialog.InitialDirectory = AppConfiguration.sLastDirectoryUsed;
                }
                DialogResult dialogResult = this.saveFileDialog.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    string fileName = this.saveFileDialog.FileName;
                    // FilterIndex is 1-based: 1 saves BCF 2.1, 2 saves 2.0, 3 saves 1.1; any other
                    // index writes nothing but still runs the bookkeeping below.
                    switch (this.saveFileDialog.FilterIndex)
                    {
                        case 1:
                            SaveWithVersion(model, fileName, Versioning.BcfVersion.bcfVersion_2_1);
                            break;
                        case 2:
                            SaveWithVersion(model, fileName, Versioning.BcfVersion.bcfVersion_2_0);
                            break;
                        case 3:
                            SaveWithVersion(model, fileName, Versioning.BcfVersion.bcfVersion_1_1);
                            break;
                    }
                    // After a save, the chosen folder, the open dialog and the current-file state
                    // all point at the new file, and its full path becomes the title tooltip.
                    AppConfiguration.sLastDirectoryUsed = Path.GetDirectoryName(fileName);
                    this.openFileDialog.FileName = this.saveFileDialog.FileName;
                    UpdateCurrentFile(fileName);
                    Cursor.Current = Cursors.Default;
                    flag = true;
                    this.lblProjectTitle.Text = (string)GetLocalizedText(AppConfiguration.GUI_OFFLINE);
                    this.ToolTip1.SetToolTip(this.lblProjectTitle, fileName);
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    cancelled = true;
                }
            }
            catch (Exception ex)
            {
                // Any error is logged and reported as a failure rather than a cancel, and the
                // cursor is not reset here.
                LogMessage(ex);
                flag = false;
                cancelled = false;
            }
            return flag;
        }
        /// <summary>
        /// Multiplies each item's margin and padding by the integer DPI scale; for example, a scale
        /// of 2 turns a margin of 3 into 6. A scale of 1.5 truncates to 1, so nothing changes.
        /// </summary>
        internal static void ScaleToolStripItems(
          ref System.Windows.Forms.ToolStrip toolStrip)
        {
            int dpiScale = (int)GetScaleFactor();
            if (dpiScale == 1)
                return;
            foreach (object obj in toolStrip.Items)
            {
                (obj as ToolStripItem).Margin = new Padding((obj as ToolStripItem).Margin.Left * dpiScale, (obj as ToolStripItem).Margin.Top * dpiScale, (obj as ToolStripItem).Margin.Right * dpiScale, (obj as ToolStripItem).Margin.Bottom * dpiScale);
                (obj as ToolStripItem).Padding = new Padding((obj as ToolStripItem).Padding.Left * dpiScale, (obj as ToolStripItem).Padding.Top * dpiScale, (obj as ToolStripItem).Padding.Right * dpiScale, (obj as ToolStripItem).Padding.Bottom * dpiScale);

                // The exact type test means classes derived from ToolStripSplitButton do not get
                // their drop-down width scaled.
                if ((obj as ToolStripItem).GetType() == typeof(ToolStripSplitButton))
                {
                    ToolStripSplitButton sender = obj as ToolStripSplitButton;
                    sender.DropDownButtonWidth = sender.DropDownButtonWidth * dpiScale;
                }
            }
        }
        /// <summary>
        /// Only the view currently in use (tiles or grid) and the details panel have their cached
        /// data cleared.
        /// </summary>
        private void UpdateIssueViews()
        {
            if (AppConfiguration._isTileView)
            {
                ClearCachedData(this.lvIssueTiles);
            }
            else
            {
                ClearCachedData(this.dgvIssues);
            }
            ClearCachedData(this.ucIssueDetails);
        }

        /// <summary>
        /// Refreshes the active issue view, chosen by the same tile/grid flag, and then the details
        /// panel.
        /// </summary>
        private void ClearIssueViews()
        {
            if (!AppConfiguration._isTileView)
            {
                RefreshView(this.dgvIssues);
            }
            else
            {
                RefreshView(this.lvIssueTiles);
            }
            RefreshView(this.ucIssueDetails);
        }

        /// <summary>
        /// Forms an integer from 2 shorts. Using for Tile view column width
        /// </summary>
        public int MakeLong(short lowPart, short highPart)
        {
            // The low part is cast to ushort before the OR so a negative value does not
            // sign-extend into the high half; for example, low 100 and high 50 give 50 × 65536 +
            // 100 = 3276900.
            return (int)((ushort)lowPart | (uint)highPart << 16);
        }
        /// <summary>
        /// Conducts the DLL call making/resizing tiles based on column widths
        /// </summary>
        internal void SetTileSpacing(
          System.Windows.Forms.ListView listView,
          short cx,
          short cy)
        {
            // Sends the packed cx/cy pair as the message's LPARAM to the list view's native
            // window, so the control must already have a handle.
            ControlHelper.SendMessage(listView.Handle, 4149, IntPtr.Zero, new IntPtr(this.MakeLong(cx, cy)));
        }
        protected virtual void OnConnected(EventArgs e)
        {
            // The handler is copied to a local first so a concurrent unsubscribe cannot leave it
            // null between the check and the call.
            EventHandler eventHandler = this.connectedHandler;
            if (eventHandler != null)
                eventHandler(this, e);
            // The control is brought to the front after handlers run, even when there are none.
            this.BringToFront();
        }
        protected virtual void OnDisconnected(EventArgs e)
        {
            EventHandler eventHandler = this.disconnectedHandler;
            if (eventHandler == null)
                return;
            eventHandler(this, e);
        }
        private void RaiseSynchronized()
        {
            EventHandler handler = this.synchronizedHandler;
            if (handler == null)
                return;
            handler((object)this, EventArgs.Empty);
        }
        /// <summary>
        /// Delegates to ApplyLayout, passing 0 as its second argument.
        /// </summary>
        private void ApplyFilter(
          string filter)
        {
            ApplyLayout(filter, 0);
        }
        /// <summary>
        /// If zoom messages are specified, button "..." will appear in the toolbar
        /// </summary>
        private void UpdateZoomMessageButton2()
        {
            // The button is only ever shown here; with no zoom messages it keeps whatever
            // visibility it already had.
            if (AppConfiguration.lZoomMessages.Count <= 0)
                return;
            this.tsButton_VPZoomMessage.Visible = true;
            DlgMain.bZoomMessageVisible = true;
        }
    }
}
