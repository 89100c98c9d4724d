/*
 * Tracks the viewpoint and snapshot for the comment being edited in the issue form. The event
 * handlers (new viewpoint, choose file, paste, edit, clear) set the preview image and a shared
 * group of flags (present, changed, replaced, deleted) plus sViewpointGuid, then refresh the
 * controls. SubmitComment, for a new comment, and PersistViewpoint, for an existing one, read
 * those flags to decide whether to create, reuse or delete a viewpoint. They then call
 * ApplySetView to store the view and SaveSnapshot to store currentImage. Most failures are written
 * to Trace and swallowed, so callers get no error signal.
 */
using System;
using System.IO;

using System.Windows.Forms;
using System.Diagnostics;
using App.Configuration;

namespace IssueEditor
{
    internal partial class IssueEditForm : System.Windows.Forms.Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReadViewpoint(IssueModel.Issue c)
        {
            // The comment cursor is passed by ref and advanced by GetFirstComment/GetNextComment.
            // When the issue has no comments the loop body never runs and pComm and sViewpointGuid
            // keep their previous values.
            uint iter = 0;
            if (c.GetFirstComment(ref iter))
            {
                do
                {
                    // get associated viewpoint
                    if (((CommentModel.Comment2)c.Item(iter)).HasViewpoint)
                    {
                        // Each matching comment overwrites the fields, so after the loop they hold
                        // the last comment in iteration order that has a viewpoint.
                        pComm = (CommentModel.Comment2)c.Item(iter);

                        // get viewpoint guid
                        sViewpointGuid = pComm.ViewpointGuid;
                    }
                } while (c.GetNextComment(ref iter));
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnViewpointChanged(object c, EventArgs e)
        {
            // UpdateViewpointControls runs whether or not a viewpoint was created, so the controls
            // always reflect the current flags.
            if (CreateViewpoint())
            {
                bSnapshotReplaced = false;
                bViewpointPresent = true;
                bSnapshotPresent = true;
                bViewpointChanged = true;
                bSnapshotChanged = true;
                // Clearing the guid makes SubmitComment take its create-new branch, which applies
                // the view and saves the snapshot. That is why bSnapshotReplaced can stay false
                // here.
                sViewpointGuid = "";
            }
            UpdateViewpointControls();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool TryPasteSnapshot()
        {
            // Any exception from the clipboard or AdjustPicture is swallowed and reported as a
            // failed paste.
            bool isPaste = false;
            try
            {
                if (Clipboard.ContainsImage())
                {
                    currentImage = Clipboard.GetImage();
                    pictPreview.Image = currentImage;
                    AppConfiguration.AdjustPicture(ref pictPreview);
                    // Success is judged after AdjustPicture, which receives the preview by ref, so
                    // the paste counts only if the preview still holds an image. currentImage is
                    // already replaced even when this check fails.
                    if (null != pictPreview.Image)
                    {
                        isPaste = true;
                    }
                }
            }
            catch
            { }

            return isPaste;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSnapshotStateChanged(object c, EventArgs e)
        {
            // Only the snapshot flags change here; the viewpoint flags are left as they were.
            // bSnapshotReplaced makes SubmitComment rewrite the snapshot of a reused viewpoint.
            if (ChooseSnapshotFile())
            {
                bSnapshotReplaced = true;
                bSnapshotPresent = true;
                bSnapshotChanged = true;
            }
            UpdateViewpointControls();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPasteSnapshotClick(object c, EventArgs e)
        {
            // Unlike the other handlers, the controls are refreshed only on success; a failed
            // paste shows a message instead.
            if (TryPasteSnapshot())
            {
                bSnapshotReplaced = true;
                bSnapshotPresent = true;
                bSnapshotChanged = true;
                UpdateViewpointControls();
            }
            else
            {
                MessageBox.Show(AppConfiguration.TEXT_ERROR_PASTING_SNAPSHOT, "BCF Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSnapshotOptionChanged(object c, EventArgs e)
        {
            // Same flag effect as choosing a snapshot file, but the image comes from EditSnapshot.
            if (EditSnapshot())
            {
                bSnapshotReplaced = true;
                bSnapshotPresent = true;
                bSnapshotChanged = true;
            }
            UpdateViewpointControls();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnViewpointCleared(object c, EventArgs e)
        {
            // bViewpointDeleted lets PersistViewpoint delete a stored viewpoint.
            // bSnapshotPresent=false keeps its snapshot block from recreating one even though
            // bSnapshotChanged is true.
            currentImage = null;
            pictPreview.Image = null;
            pictPreview.Refresh();
            bSnapshotReplaced = false;
            bSnapshotPresent = false;
            bSnapshotChanged = true;
            bViewpointDeleted = true;
            bViewpointPresent = false;
            bViewpointChanged = true;
            sViewpointGuid = "";
            UpdateViewpointControls();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SubmitComment(ref IssueModel.Issue c, string sID)
        {
            // Nothing is written unless the issue allows creating comments.
            if (c.IsOperationAllowed(IssueOperationCatalog.IssueOperation.operationIssueCreateComment))
            {
                try
                {
                    // Text is trimmed first, so a comment of only spaces with no viewpoint or
                    // snapshot creates nothing. For example, "  " has trimmed length 0, and with
                    // both flags false the check fails.
                    if (0 < txtComment.Text.Trim().Length || bViewpointPresent || bSnapshotPresent)
                    {
                        CommentModel.Comment2 v = (CommentModel.Comment2)c.CreateComment();
                        v.SetText(txtComment.Text.Trim());

                        AttachmentLibrary.Viewpoint2 vp;

                        if (bViewpointPresent)
                        {
                            // An empty guid means the viewpoint was made in this form and not
                            // taken from an existing comment by ReadViewpoint.
                            if (String.IsNullOrEmpty(sViewpointGuid))
                            {
                                // create new
                                vp = (AttachmentLibrary.Viewpoint2)v.CreateViewpoint();
                                ApplySetView(ref vp);
                                SaveSnapshot(ref vp, sID);
                            }
                            else
                            {
                                // use existing
                                v.ViewpointGuid = sViewpointGuid;
                                // With a reused guid the stored snapshot is kept unless a new
                                // image was chosen, pasted or edited.
                                if (bSnapshotReplaced)
                                {
                                    vp = (AttachmentLibrary.Viewpoint2)v.GetViewpoint();
                                    SaveSnapshot(ref vp, sID);
                                }
                            }
                        }
                        else if (bSnapshotPresent)
                        {
                            // A snapshot without a viewpoint still needs a viewpoint object to
                            // hold the image, but no view is applied to it.
                            vp = (AttachmentLibrary.Viewpoint2)v.CreateViewpoint();
                            SaveSnapshot(ref vp, sID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception here can leave the comment created with only some of its parts
                    // set.
                    Trace.WriteLine(ex);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PersistViewpoint(ref CommentModel.Comment2 c, string sID)
        {
            // The text is always rewritten, even when nothing about the viewpoint changed.
            c.SetText(txtComment.Text.Trim());

            if (bViewpointChanged)
            {
                if (bViewpointPresent)
                {
                    try
                    {
                        AttachmentLibrary.Viewpoint2 vp = null;
                        if (c.HasViewpoint)
                        {
                            // use existing
                            vp = (AttachmentLibrary.Viewpoint2)c.GetViewpoint();
                        }
                        else
                        {
                            // create new
                            vp = (AttachmentLibrary.Viewpoint2)c.CreateViewpoint();
                        }
                        // The view is applied to the existing viewpoint or to the one just
                        // created.
                        ApplySetView(ref vp);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex);
                    }
                }
                else if (c.HasViewpoint && bViewpointDeleted)
                {
                    // Deletion happens only when the viewpoint is absent and was explicitly
                    // cleared. A comment whose viewpoint was never loaded is left alone.
                    try
                    {
                        c.DeleteViewpoint();
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex);
                    }
                }
            }

            // This block runs after the viewpoint block, so a snapshot saved here goes into the
            // viewpoint that block just created or updated. One is created if none exists.
            if (bSnapshotChanged && bSnapshotPresent)
            {
                try
                {
                    AttachmentLibrary.Viewpoint2 vp = null;
                    if (c.HasViewpoint)
                    {
                        vp = (AttachmentLibrary.Viewpoint2)c.GetViewpoint();
                    }
                    else
                    {
                        vp = (AttachmentLibrary.Viewpoint2)c.CreateViewpoint();
                    }
                    SaveSnapshot(ref vp, sID);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveSnapshot(ref AttachmentLibrary.Viewpoint2 c, string sID)
        {
            // The viewpoint's snapshot buffer receives the encoded image bytes.
            Media2.ByteBuffer tGuid = (Media2.ByteBuffer)c.GetSnapshotBuffer();
            try
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                // currentImage is re-encoded as JPEG whatever its source format. If it is null or
                // encoding fails, the outer catch logs the error and nothing is stored.
                currentImage.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] bits = ms.ToArray();

                tGuid.SetData(bits, (uint)bits.Length);
                // The snapshot file in the sID folder is deleted only after its data has been
                // copied into the buffer. A failed delete is logged and does not undo the stored
                // data.
                if (File.Exists(Path.Combine(sID, AppConfiguration.FILE_SNAPSHOT)))
                {
                    try
                    {
                        File.Delete(Path.Combine(sID, AppConfiguration.FILE_SNAPSHOT));
                    }
                    catch (Exception ex)
                    { Trace.WriteLine(ex); }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplySetView(ref AttachmentLibrary.Viewpoint2 c)
        {
            try
            {
                // The cursor is reset only after both calls below return.
                Cursor.Current = Cursors.WaitCursor;

                string sPath = "";

                // Called with false, unlike CreateViewpoint which passes true; twoD is filled by
                // ref and used on the next line.
                mOkToSetView.Invoke(ref sPath, ref twoD, false);

                // The view is stored as 3D when twoD is false, and in colour according to the
                // checkbox.
                mSetView(!twoD, c, chckSaveColored.Checked);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CreateViewpoint()
        {
            bool ret = false;
            string sPath = "";
            bool setView = false;

            // When this check passes, completeViewpointWhenDone is set. Otherwise the user
            // chooses: Yes continues with completeViewpointWhenDone false, No stops with ret left
            // false.
            if (mOkToSetView.Invoke(ref sPath, ref twoD, true))
            {
                setView = true;
                completeViewpointWhenDone = true;
            }
            else
            {
                DialogResult res = MessageBox.Show(AppConfiguration.TEXT_NEW_VIEWPOINT_ERROR,
                    "BCF Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (DialogResult.Yes == res)
                {
                    setView = true;
                    completeViewpointWhenDone = false;
                }
                else if (DialogResult.No == res)
                {
                    setView = false;
                }
            }

            if (setView)
            {
                // mCreateSnapshot is expected to write FILE_SNAPSHOT into mPicturePath, which is
                // read back below.
                if (mCreateSnapshot(mPicturePath))
                {
                    tookSnapshot = true;
                    try
                    {
                        using (System.IO.FileStream fs = new System.IO.FileStream(Path.Combine(mPicturePath, AppConfiguration.FILE_SNAPSHOT),
                            System.IO.FileMode.Open, System.IO.FileAccess.Read))
                        {
                            System.Drawing.Image shot;
                            // Image.FromStream needs its stream to stay open for the image's
                            // lifetime. Copying into a new Bitmap lets both the source image and
                            // the file stream be closed.
                            using (System.Drawing.Image src = System.Drawing.Image.FromStream(fs))
                            {
                                shot = new System.Drawing.Bitmap(src);
                            }
                            currentImage = shot;
                            pictPreview.Image = shot;
                            AppConfiguration.AdjustPicture(ref pictPreview);
                            pictPreview.Refresh();
                            ret = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A missing or unreadable file clears tookSnapshot and leaves ret false,
                        // so callers do not set the viewpoint flags.
                        Trace.WriteLine(ex);
                        tookSnapshot = false;
                        MessageBox.Show(AppConfiguration.TEXT_ERROR_CREATING_SNAPSHOT,
                            "BCF Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    tookSnapshot = false;
                }
            }
            // Returns true only when the snapshot file was loaded into the preview.
            return ret;
        }
    }
}
