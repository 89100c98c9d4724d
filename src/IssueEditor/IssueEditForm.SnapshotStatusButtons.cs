/*
 * Handles snapshot images and the status and approval buttons for an issue editing form. Loading a
 * snapshot from a file and editing it in an outside program both end by putting a new Bitmap in
 * currentImage and showing it in pictPreview, so later edits start from the latest picture. If no
 * image is loaded yet, EditSnapshot first builds currentImage from the byte buffer in
 * currentSnapshot. The click handlers only log usage and store a pending choice in newStatus or
 * newApprovalStatus. The Update methods set which buttons show from the issue's numeric status,
 * the operation catalog and the viewpoint fields.
 */
namespace IssueEditor
{
    partial class IssueEditForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Loads a snapshot from an image file chosen by the user.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ChooseSnapshotFile()
        {
            // r_value stays false unless an image is decoded and shown, so every early return
            // reports failure.
            bool r_value = false;
            System.Windows.Forms.OpenFileDialog openFileDialog = null;
            string fileName="";

            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.FileName = "";
            // The two configuration strings are joined into one Filter value, so together they
            // must form the description and pattern pairs the dialog expects.
            openFileDialog.Filter = App.Configuration.AppConfiguration.TEXT_FILTER_IMAGE_FILES +
                    App.Configuration.AppConfiguration.FILTER_IMAGE_FILES;

            // Cancelling the dialog returns false before tookSnapshot or the current image are
            // touched.
            if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return r_value;
            }

            // The flag is set once a file is chosen, and each catch below clears it again when
            // reading fails.
            tookSnapshot = true;
            fileName = openFileDialog.FileName;
            if (string.IsNullOrEmpty(fileName) || !System.IO.File.Exists(fileName))
            {
                return r_value;
            }

            try
            {
                System.Drawing.Image image = null;
                bool bSnapshotImage = false;
                using (System.IO.FileStream fileStream = new System.IO.FileStream(
                    fileName,
                    System.IO.FileMode.Open,
                    System.IO.FileAccess.Read))
                {
                    try
                    {
                        // The picture is decoded from the stream and then copied into a new
                        // Bitmap, so the decoded image and the file stream can both be disposed.
                        // An Image made by FromStream needs its stream for as long as it lives,
                        // and copying also keeps the file from staying locked.
                        using (System.Drawing.Image decoded = System.Drawing.Image.FromStream(fileStream))
                            image = new System.Drawing.Bitmap(decoded);
                        bSnapshotImage = true;
                    }
                    catch (System.ArgumentException e)
                    {
                        // Image.FromStream throws ArgumentException when the data is not a usable
                        // image. Handling it here gives a reading-specific message and returns
                        // false without reaching the outer catch.
                        tookSnapshot = false;

                        AppContext.LogException(e);
                        _ = System.Windows.Forms.MessageBox.Show(App.Configuration.AppConfiguration.TEXT_ERROR_READING_SNAPSHOT, "Norvaria6", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }

                // bSnapshotImage is true only when decoding succeeded. Otherwise image is still
                // null and must not be copied.
                if (bSnapshotImage == true)
                {
                    // Two separate copies are made, so currentImage and the preview hold different
                    // objects and replacing one does not change the other.
                    this.currentImage = new System.Drawing.Bitmap(image);
                    pictPreview.Image = new System.Drawing.Bitmap(image);
                    // The fit is applied after the new Image is assigned, so it works on the new
                    // picture.
                    App.Configuration.AppConfiguration.FitPictureBox(ref pictPreview);
                    pictPreview.Show();
                    r_value = true;
                }
            }
            catch (System.Exception e)
            {
                // Any other failure, such as opening the file or copying the bitmap, also clears
                // the flag but shows the loading error instead of the reading error.
                tookSnapshot = false;

                AppContext.LogException(e);
                _ = System.Windows.Forms.MessageBox.Show(App.Configuration.AppConfiguration.TEXT_ERROR_LOADING_SNAPSHOT, "Norvaria6", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }

            return r_value;
        }

        /// <summary>
        /// Called by the edit button in order to edit the snapshot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool EditSnapshot()
        {
            // Returns true only when the edited file was saved by the outside program and
            // reloaded. A closed editor with no save returns false.
            bool r_value = false;
            try
            {
                // If no current image is loaded but a snapshot is available, load it as an image
                if (this.currentImage == null && this.currentSnapshot != null)
                {
                    // HasData is checked before HasAttachedData, so the main data wins when both
                    // are present. Each branch allocates a buffer of exactly the reported size
                    // before copying into it.
                    if (Media2.ByteBuffer.HasData(this.currentSnapshot))
                    {
                        uint size = Media2.ByteBuffer.GetSize(this.currentSnapshot);
                        byte[] snapshotBuffer = new byte[size];
                        Media2.ByteBuffer.CopyData(this.currentSnapshot, snapshotBuffer, size);

                        // The MemoryStream is not disposed, because an Image created by FromStream
                        // needs its stream for its whole lifetime.
                        System.IO.MemoryStream memStream = new System.IO.MemoryStream(snapshotBuffer);
                        this.currentImage = System.Drawing.Image.FromStream(memStream);
                    }
                    else if (Media2.ByteBuffer.HasAttachedData(this.currentSnapshot))
                    {
                        uint size = Media2.ByteBuffer.GetAttachedSize(this.currentSnapshot);
                        byte[] snapshotBuffer = new byte[size];
                        Media2.ByteBuffer.CopyAttachedData(this.currentSnapshot, snapshotBuffer, size);

                        System.IO.MemoryStream memStream = new System.IO.MemoryStream(snapshotBuffer);
                        this.currentImage = System.Drawing.Image.FromStream(memStream);
                    }
                }

                // If neither buffer held data, currentImage stays null and nothing is launched, so
                // the method returns false.
                if (this.currentImage != null)
                {
                    // Copy the image to the temporary file location
                    string tempImageFileName = string.Concat(App.Configuration.AppConfiguration.sSnapshotTempPath,
                        System.DateTime.Now.ToString("yyyyMMddHHmmssfff"), ".bmp");

                    // Ensure the temp directory exists
                    _ = System.IO.Directory.CreateDirectory(App.Configuration.AppConfiguration.sSnapshotTempPath);

                    // The image is always written as BMP, whatever format it was loaded from, to
                    // match the .bmp name.
                    this.currentImage.Save(tempImageFileName, System.Drawing.Imaging.ImageFormat.Bmp);

                    System.DateTime lastWriteTime = System.DateTime.MinValue;
                    if (System.IO.File.Exists(tempImageFileName))
                    {
                        // The write time is taken before the editor starts. A later time after the
                        // editor exits shows that the editor saved the file.
                        lastWriteTime = System.IO.File.GetLastWriteTime(tempImageFileName);

                        System.Diagnostics.Process executableProcess = new System.Diagnostics.Process();
                        try
                        {
                            // The quoted path is started with the shell verb "edit", so the
                            // program registered for editing .bmp files opens it.
                            executableProcess.StartInfo.FileName = string.Concat("\"", tempImageFileName, "\"");
                            executableProcess.StartInfo.Verb = "edit";
                            executableProcess.Start();
                        }
                        catch (System.Exception)
                        {
                            // If starting with the verb throws for any reason, the file is opened
                            // in mspaint with the path passed as a quoted argument.
                            executableProcess = new System.Diagnostics.Process();
                            executableProcess.StartInfo.FileName = "mspaint";
                            executableProcess.StartInfo.Arguments = string.Concat("\"", tempImageFileName, "\"");
                            executableProcess.Start();
                        }
                        // The loop checks every 500 ms on the calling thread, so the form handles
                        // no messages until the editor exits. The wait cursor shows that blocked
                        // state.
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                        while (executableProcess.HasExited == false)
                        {
                            System.Threading.Thread.Sleep(500);
                        }

                        // Check whether the file was modified and reload it if so
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                        // The image is reloaded only when the write time moved forward. For
                        // example, if the editor is closed without saving, the time is unchanged,
                        // currentImage keeps the old picture and the result stays false.
                        if (System.IO.File.Exists(tempImageFileName) &&
                            System.IO.File.GetLastWriteTime(tempImageFileName) > lastWriteTime)
                        {
                            using (System.IO.FileStream fileStream = new System.IO.FileStream(
                                tempImageFileName,
                                System.IO.FileMode.Open,
                                System.IO.FileAccess.Read))
                            {
                                // The same decode-then-copy pattern releases the temp file after
                                // reading. Unlike file loading, one object is shared by
                                // currentImage and the preview.
                                System.Drawing.Image newImage;
                                using (System.Drawing.Image decoded = System.Drawing.Image.FromStream(fileStream))
                                    newImage = new System.Drawing.Bitmap(decoded);
                                this.currentImage = newImage;
                                pictPreview.Image = newImage;
                                App.Configuration.AppConfiguration.FitPictureBox(ref pictPreview);
                                pictPreview.Show();
                                r_value = true;
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Failures in converting the buffer, saving, launching or reloading all end here,
                // are logged and return false.
                AppContext.LogException(e);
                _ = System.Windows.Forms.MessageBox.Show(App.Configuration.AppConfiguration.TEXT_ERROR_EDITING_SNAPSHOT, "Norvaria6", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }

            return r_value;
        }

        /// <summary>
        /// Records an issue edit and clears the resolve and close flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnEditModeChanged(object sender, System.EventArgs e)
        {
            // Usage is logged only when copyToDoStatus is the edit action, but bResolveAndClose is
            // cleared on every mode change.
            if (this.copyToDoStatus == App.Configuration.AppConfiguration.ActionNames.EditIssue)
            {
                AppContext.UsageLog.Record(AppContext.UsageEvents.EditModeChanged);
            }

            bResolveAndClose = false;
        }

        /// <summary>
        /// This function checks which status buttons can be shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateStatusButtons(bool enableReopen, IssueModel.Issue issue)
        {
            // The numeric status picks which buttons may appear, and each button is further gated
            // by IsStatusChangeAllowed with its own target value. For example, status 0 can show
            // only Resolved and Resolve-and-Close, status 1 can show Active (only when
            // enableReopen is false) and Closed, and status 2 can show Reopen. Any other value
            // hides all five.
            uint status = App.Configuration.AppConfiguration.TransformToNumericStatus(issue);
            btnSetActive.Visible = status == 1 && !enableReopen &&
                                   IssueOperationCatalog.IsStatusChangeAllowed(issue,
                                       IssueOperationCatalog.IssueOperation.operationIssueChangeStatus, 0u);
            btnSetReopen.Visible = status == 2 &&
                                   IssueOperationCatalog.IsStatusChangeAllowed(issue,
                                       IssueOperationCatalog.IssueOperation.operationIssueChangeStatus, 0u);
            btnSetResolved.Visible = status == 0 &&
                                     IssueOperationCatalog.IsStatusChangeAllowed(issue,
                                         IssueOperationCatalog.IssueOperation.operationIssueChangeStatus, 1u);
            btnSetClosed.Visible = status == 1 &&
                                   IssueOperationCatalog.IsStatusChangeAllowed(issue,
                                       IssueOperationCatalog.IssueOperation.operationIssueChangeStatus, 2u);
            btnResolveAndClose.Visible = status == 0 &&
                                         IssueOperationCatalog.IsStatusChangeAllowed(issue,
                                             IssueOperationCatalog.IssueOperation.operationIssueChangeStatus, 2u);
        }

        /// <summary>
        /// This function checks whether the approval buttons can be shown and enabled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UpdateApprovalButtons(IssueModel.Issue issue)
        {
            bool showButtons = false;
            // When mWS_Params is disabled, both buttons are hidden and false is returned without
            // checking the catalog.
            if (App.Configuration.AppConfiguration.mWS_Params.IsEnabled)
            {
                // Both buttons show if either operation is allowed, while each is enabled on its
                // own. For example, if only approve is allowed, both are visible but Disapprove is
                // greyed out.
                showButtons = IssueOperationCatalog.IsOperationAllowed(issue,
                                  IssueOperationCatalog.IssueOperation.operationIssueActionApprove) ||
                              IssueOperationCatalog.IsOperationAllowed(issue,
                                  IssueOperationCatalog.IssueOperation.operationIssueActionDisapprove);
                this.btnSetApproved.Visible = showButtons;
                this.btnSetApproved.Enabled = IssueOperationCatalog.IsOperationAllowed(issue,
                    IssueOperationCatalog.IssueOperation.operationIssueActionApprove);
                this.btnSetDisapproved.Visible = showButtons;
                this.btnSetDisapproved.Enabled = IssueOperationCatalog.IsOperationAllowed(issue,
                    IssueOperationCatalog.IssueOperation.operationIssueActionDisapprove);
            }
            else
            {
                this.btnSetApproved.Visible = false;
                this.btnSetDisapproved.Visible = false;
            }

            return showButtons;
        }

        /// <summary>
        /// Records the click and selects the new status.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSetResolvedClick(object sender, System.EventArgs e)
        {
            // Stores 0u as the pending status, the same value OnResolveAndCloseClick passes.
            AppContext.UsageLog.Record(AppContext.UsageEvents.SetResolvedClicked);
            SetNewStatus(0u);
        }

        /// <summary>
        /// Records the click and selects the new status.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSetClosedClick(object sender, System.EventArgs e)
        {
            AppContext.UsageLog.Record(AppContext.UsageEvents.SetClosedClicked);
            // Stores 1u as the pending status.
            SetNewStatus(1u);
        }

        /// <summary>
        /// Records the click and selects the new status.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSetReopenClick(object sender, System.EventArgs e)
        {
            AppContext.UsageLog.Record(AppContext.UsageEvents.SetReopenClicked);
            // Stores 2u, the same value OnSetActiveClick passes.
            SetNewStatus(2u);
        }

        /// <summary>
        /// Records the click and selects the new status.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSetActiveClick(object sender, System.EventArgs e)
        {
            AppContext.UsageLog.Record(AppContext.UsageEvents.SetActiveClicked);
            // Stores 2u, the same value OnSetReopenClick passes.
            SetNewStatus(2u);
        }

        /// <summary>
        /// Records the click and selects the new status.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnResolveAndCloseClick(object sender, System.EventArgs e)
        {
            AppContext.UsageLog.Record(AppContext.UsageEvents.ResolveAndCloseClicked);
            // Stores 0u, the same value OnSetResolvedClick passes.
            SetNewStatus(0u);
        }

        /// <summary>
        /// Called by the approve button.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnApproveClick(object sender, System.EventArgs e)
        {
            AppContext.UsageLog.Record(AppContext.UsageEvents.ApproveClicked);
            // The approval choice is kept as the configured display text, not as a number.
            SetNewApprovalStatus(App.Configuration.AppConfiguration.TEXT_LIST_MESSAGE_APPROVED);
        }

        /// <summary>
        /// Called by the disapprove button.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnDisapproveClick(object sender, System.EventArgs e)
        {
            AppContext.UsageLog.Record(AppContext.UsageEvents.DisapproveClicked);
            // The rejected choice is likewise stored as the configured display text.
            SetNewApprovalStatus(App.Configuration.AppConfiguration.TEXT_LIST_MESSAGE_DISAPPROVED);
        }

        /// <summary>
        /// Sets the new selected status.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetNewStatus(uint status)
        {
            // Only records the choice in the field. Nothing is applied to the issue here.
            this.newStatus = status;
        }

        /// <summary>
        /// Sets the new selected approval status.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetNewApprovalStatus(string
                approvalStatus)
        {
            // Only records the text. A later click overwrites an earlier one.
            this.newApprovalStatus = approvalStatus;
        }

        /// <summary>
        /// Called when a refresh is requested.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRefreshRequested(object sender, System.EventArgs e)
        {
            // Delegates the whole refresh to RefreshIssue and ignores the sender and event data.
            this.RefreshIssue();
        }

        /// <summary>
        /// Handles the enabling/disabling of the save colored option.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateSaveColoredOption()
        {
            // The checkbox is usable only when a viewpoint is present, editing it is allowed and
            // the viewpoint GUID is not the empty string.
            this.chckSaveColored.Enabled = this.bViewpointPresent && this.bEditViewpointAllowed && this.sViewpointGuid != "";
            if (this.chckSaveColored.Enabled)
            {
                // When enabled, the box starts from the saved configuration preference instead of
                // keeping its previous state.
                this.chckSaveColored.Checked = App.Configuration.AppConfiguration.saveComponentColor;
            }
            else
            {
                // When disabled, the box is forced off, so a setting that cannot be changed is
                // never left checked.
                this.chckSaveColored.Checked = false;
            }
        }
    }
}
