/*
 * Handles the image and viewpoint actions of the main control: importing an image file, pasting a
 * clipboard image, and re-encoding the snapshot file from the unzip folder. Each of these fills a
 * small state object and hands one of its methods to ReloadIssues as the callback. All three first
 * require exactly one selected item and a selected comment. The menu handlers write zoom and
 * capture choices into static AppConfiguration fields and then clear the cache. The remaining
 * handlers run the clash dialog with sync paused, open help, show or reset zoom messages and run
 * factory commands.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog is cancelled or the chosen
        /// file no longer exists.
        /// </summary>
        private string ChooseImageFile()
        {
            string res = string.Empty;
            OpenFileDialog dlg = null;
            try
            {
                dlg = new OpenFileDialog();
                dlg.FileName = "";
                dlg.Filter = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_FILTER_IMAGE_FILES) + AppConfiguration.FILTER_IMAGE_FILES;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    res = dlg.FileName;
                }
            }
            finally
            {
                // The dialog is disposed even if ShowDialog throws; the exception still propagates
                // to the caller.
                if (dlg != null)
                    dlg.Dispose();
            }
            // File.Exists returns false for an empty string, so a cancelled dialog also ends here
            // and returns empty.
            if (!File.Exists(res))
                return string.Empty;
            return res;
        }

        private void ImportCaptureImage()
        {
            ImageRequest request = new ImageRequest();
            if (!IsSingleItemSelected())
                return;
            // uint.MaxValue is the sentinel returned for no selected comment, and the action stops
            // on it; the same check guards the paste and snapshot actions.
            if (GetSelectedCommentIndex(ucIssueDetails) == uint.MaxValue)
                return;
            request.imageFileName = ChooseImageFile();
            // An empty or missing path from ChooseImageFile fails this check, so ReloadIssues runs
            // only for a real file.
            if (File.Exists(request.imageFileName))
            {
                ReloadIssues(new ActionCallback(request.OpenImage));
            }
        }

        private void PasteClipboardImage()
        {
            ClipboardState state = new ClipboardState();
            if (!IsSingleItemSelected())
                return;
            if (GetSelectedCommentIndex(ucIssueDetails) == uint.MaxValue)
                return;
            // Without an image on the clipboard, the user gets a localized message box and nothing
            // is reloaded.
            if (!Clipboard.ContainsImage())
            {
                MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_ERROR_PASTING_SNAPSHOT), GetRowValue(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            state.clipboardImage = Clipboard.GetImage();
            ReloadIssues(new ActionCallback(state.PasteImage));
            // The image is disposed as soon as ReloadIssues returns, so PasteImage cannot rely on
            // it after that point.
            state.clipboardImage?.Dispose();
        }

        private void CreateSnapshot()
        {
            SnapshotState state = new SnapshotState();
            state.Owner = this;
            if (!IsSingleItemSelected())
                return;
            if (GetSelectedCommentIndex(ucIssueDetails) == uint.MaxValue)
                return;
            string folder = GetUnzipFolderPath();
            string view = string.Empty;
            state.bIs2D = false;
            // CanSetView fills view and bIs2D through ref parameters and can veto the snapshot.
            if (!CanSetView(ref view, ref state.bIs2D, true))
                return;
            if (!IsValidProjectPath(folder))
                return;
            // The folder and file name are joined by plain concatenation, not Path.Combine, so the
            // separator must come from one of the two values.
            if (!File.Exists(folder + AppConfiguration.FILE_SNAPSHOT))
                return;
            state.imageArray = null;
            try
            {
                // The nested usings keep the file stream open while Image.FromStream's image is in
                // use. They close the stream before ReloadIssues runs, so the callback only ever
                // sees the re-encoded bytes in imageArray.
                using (var fs = new FileStream(folder + AppConfiguration.FILE_SNAPSHOT, FileMode.Open, FileAccess.Read))
                {
                    using (var img = Image.FromStream(fs))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            // The image is re-saved in the format from GetSnapshotImageFormat, so
                            // the bytes may differ in encoding from the file on disk.
                            img.Save(memoryStream, GetSnapshotImageFormat());
                            state.imageArray = memoryStream.ToArray();
                        }
                    }
                }
                ReloadIssues(new ActionCallback(state.SaveSnapshot));
            }
            catch (Exception e)
            {
                LogMessage(e);
                MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_ERROR_CREATING_SNAPSHOT), GetRowValue(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void OnZoomModeClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Clicks on other items change nothing here, but the cache is still cleared below.
            if (e.ClickedItem == tsMenu_VPFullZoom)
            {
                TrackEvent(GetAnalyticsCategory(), GetFullZoomEventName());
                AppConfiguration.zoomToMode = ZoomToMode.FullZoom;
            }
            else if (e.ClickedItem == tsMenu_VPQuickZoom)
            {
                TrackEvent(GetAnalyticsCategory(), GetQuickZoomEventName());
                AppConfiguration.zoomToMode = ZoomToMode.QuickZoom;
            }
            ClearCache();
        }

        private void OnSaveOptionClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == tsMenu_VPOpenImage)
            {
                AppConfiguration.viewpointCaptureMode = ViewpointCaptureMode.OpenImage;
            }
            else if (e.ClickedItem == tsMenu_VPCaptureOrPasteImage)
            {
                AppConfiguration.viewpointCaptureMode = ViewpointCaptureMode.CaptureOrPasteImage;
            }
            else if (e.ClickedItem == tsMenu_VPSaveCameraPropertiesOnly)
            {
                // Each of the five link-object items sets the same capture mode and differs only
                // in the component option stored in sLinkObjects.
                AppConfiguration.viewpointCaptureMode = ViewpointCaptureMode.LinkObjects;
                AppConfiguration.sLinkObjects = AppConfiguration.COMPONENT_OPTION_NONE;
            }
            else if (e.ClickedItem == tsMenu_VPSaveAutoVisibleHidden)
            {
                AppConfiguration.viewpointCaptureMode = ViewpointCaptureMode.LinkObjects;
                AppConfiguration.sLinkObjects = AppConfiguration.COMPONENT_OPTION_AUTO;
            }
            else if (e.ClickedItem == tsMenu_VPSaveVisible)
            {
                AppConfiguration.viewpointCaptureMode = ViewpointCaptureMode.LinkObjects;
                AppConfiguration.sLinkObjects = AppConfiguration.COMPONENT_OPTION_VISIBLE;
            }
            else if (e.ClickedItem == tsMenu_VPSaveHidden)
            {
                AppConfiguration.viewpointCaptureMode = ViewpointCaptureMode.LinkObjects;
                AppConfiguration.sLinkObjects = AppConfiguration.COMPONENT_OPTION_HIDDEN;
            }
            else if (e.ClickedItem == tsMenu_VPSaveSelected)
            {
                AppConfiguration.viewpointCaptureMode = ViewpointCaptureMode.LinkObjects;
                AppConfiguration.sLinkObjects = AppConfiguration.COMPONENT_OPTION_SELECTED;
            }
            else if (e.ClickedItem == tsMenu_VPSaveSelections)
            {
                // The two check items copy their Checked state rather than toggling, so the stored
                // flag always matches the menu.
                AppConfiguration.bSaveSelected = tsMenu_VPSaveSelections.Checked;
            }
            else if (e.ClickedItem == tsMenu_VPSaveOverrideColors)
            {
                AppConfiguration.saveComponentColor = tsMenu_VPSaveOverrideColors.Checked;
            }
            ClearCache();
        }

        private void OnViewSplitLoad(object sender, EventArgs e)
        {
            splitContainer1.Invalidate();
        }

        private void OnClashCheckClick(object sender, EventArgs e)
        {
            if (!IsMainFlagEnabled())
                return;
            TrackEvent(GetClashAnalyticsCategory(), GetClashCheckEventName());
            // When the service flag is off, the user is offered a manual connection; the method
            // returns whether or not they accept, so the dialog never opens in that state.
            if (!AppConfiguration.mWS_Params.IsEnabled)
            {
                if (MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_NO_CLASH_ISSUE_MESSAGE, new object[] { AppConfiguration.runningApp }), GetRowValue(16092), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    ExecuteCommand(AppConfiguration.ConnectingType.Manual, false, default(AppConfiguration.CurrentProjectEntry));
                }
                return;
            }
            // Sync is paused while the modal dialog runs. RestoreSyncState sits after the catch,
            // so it runs even when the dialog or the reload throws.
            SetSyncEnabled(false);
            try
            {
                uint issueIndex = uint.MaxValue;
                // issueIndex starts at the uint.MaxValue sentinel and is passed by ref; its value
                // afterwards is not read here.
                new DlgClashViewpointIssues(GetCurrentProject, ResolveSelectionIndex, ref issueIndex).ShowDialog();
                ReloadIssueList(false);
            }
            catch (Exception ex)
            {
                LogMessage(ex);
            }
            RestoreSyncState();
        }

        private void OnIssueIndexChanged(object sender, EventArgs e)
        {
            // The issue index comes from the _issueDataIssueIndex field, while the comment index
            // is read live from the details control.
            DownloadIssueComponents(_issueDataIssueIndex, GetSelectedCommentIndex(ucIssueDetails));
        }

        private void OnHelpLinkClicked(object sender, EventArgs e)
        {
            TrackEvent(GetHelpAnalyticsCategory(), GetHelpEventName());
            string language = (string)GetLanguagePath();
            string url = AppConfiguration.TEXT_URL_JALTATRA_COM + language + AppConfiguration.TEXT_WEBSITE_HELP;
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                LogMessage(ex);
            }
        }

        /// <summary>
        /// Resets rather than recomputes: it clears the shared message list, drops the visibility
        /// flag and hides the button.
        /// </summary>
        private void UpdateZoomMessageButton()
        {
            bZoomMessageVisible = false;
            AppConfiguration.lZoomMessages.Clear();
            tsButton_VPZoomMessage.Visible = false;
        }

        private void ShowZoomMessages(object sender, EventArgs e)
        {
            if (AppConfiguration.lZoomMessages.Count > 0)
            {
                string szMessage = string.Empty;
                // The separator from GetRowValue(19932) goes only between entries. For example,
                // three messages A, B and C give "A", separator, "B", separator, "C", with none
                // after C; an empty list shows no box at all.
                for (int i = 0; i < AppConfiguration.lZoomMessages.Count; i++)
                {
                    szMessage += AppConfiguration.lZoomMessages[i].sMessage;
                    if (i < AppConfiguration.lZoomMessages.Count - 1)
                    {
                        szMessage += GetRowValue(19932);
                    }
                }
                MessageBox.Show(szMessage, GetRowValue(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void OnCommandExecuted(object sender, EventArgs e)
        {
            // A new command is built from commandFactory for every event, with this control passed
            // to CreateCommand, and then run at once.
            RunCommand(CreateCommand(commandFactory, this));
        }
    }
}
