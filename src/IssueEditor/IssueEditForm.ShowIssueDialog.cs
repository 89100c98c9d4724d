/*
 * Shows the issue editor as a modal dialog in one of four modes (add issue, edit issue, add
 * comment, edit comment) and writes the user's changes back into the caller's issue list. Before
 * the dialog opens, it configures the controls from the data model's field visibility and the
 * web-service setting, fills the combo boxes and loads any snapshot image. After OK, it saves the
 * dialog preferences and then runs the Apply* helpers in a fixed order. Label, field and owner
 * changes come first, then the comment action, then the web-service-only notification and approval
 * changes, and the status change last. Any exception is logged and turns the result into Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;
using AttachmentLibrary;
using BcfModel;
using ComboItems;
using CommentModel;
using FieldIds;
using IssueModel;
using static IssueOperationCatalog;
using MarkupModels;
using Media2;


namespace IssueEditor
{
    //***************************** CLASS ****************************
    internal partial class IssueEditForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this entry point. The list is passed by ref
        /// because add mode replaces its first element with a newly created issue. AddedComment is
        /// always written from bResolveAndClose once the dialog has been shown, even when the user
        /// cancels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DialogResult ShowIssueDialog(
          ref List<Issue> issues,
          uint currentViewpointIndex,
          ref bool AddedComment,
          AppConfiguration.ActionNames copyToDoStatus,
          string picturePath = "",
          Image pictureImage = null,
          SnapshotCreator createSnapshot = null,
          OkToSetViewCallback okToSetView = null,
          SetViewHandler setView = null,
          bool tookSnapshot = false,
          bool completeViewpointWhenDone = false)
        {
            // This check happens outside the try block. In add mode a null first element is
            // accepted because a new issue is created after OK. A null list, or a null first issue
            // in any other mode, shows an internal error and returns Cancel.
            if (issues == null || (issues[0] == null && copyToDoStatus != AppConfiguration.ActionNames.AddIssue))
            {
                MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_ERROR_INTERNAL, (object)"IV"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return DialogResult.Cancel;
            }
            // Per-dialog state is reset here so that values from an earlier run of the same form
            // do not carry over into status or approval changes.
            this.newStatus = 0U;
            this.newApprovalStatus = string.Empty;
            this.cmbNotification.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbNotification.DrawItem += new DrawItemEventHandler(this.DrawNotificationItem);
            this.cmbApprovers.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbApprovers.DrawItem += new DrawItemEventHandler(this.DrawApproverItem);
            this.chckSaveSelection.Checked = AppConfiguration.bSaveSelected;
            this.chckSaveColored.Checked = AppConfiguration.saveComponentColor;
            this.tookSnapshot = tookSnapshot;
            this.completeViewpointWhenDone = completeViewpointWhenDone;
            // The vertical span from the top issue group down to the comment/snapshot group is
            // what gets collapsed in comment modes. For example, with grpIssueTop at Y=10 and
            // grpCommentSnapshot at Y=310, the form later shrinks by 300 pixels.
            this.iHideIssueHeight = this.grpCommentSnapshot.Location.Y - this.grpIssueTop.Location.Y;
            this.btnCancel.Text = AppConfiguration.GUI_CANCEL;
            this.btnOk.Enabled = true;
            this.copyIssuesList = issues;
            this.copyToDoStatus = copyToDoStatus;
            // Without the web service, the assignee can be typed freely. With it, the value must
            // come from the list.
            if (!AppConfiguration.mWS_Params.IsEnabled)
            {
                this.cmbAssignedTo.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else
            {
                this.cmbAssignedTo.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            this.pbFavorites.Enabled = false;
            // flag is true exactly when a single issue is being shown. Many branches below only
            // touch issues[0] or show per-issue details when this holds, and multi-issue edit
            // takes a separate path.
            bool flag = 1 == issues.Count<Issue>();
            // The favorites star is only active for a single issue in edit mode with the web
            // service enabled. In every other case it stays disabled, as set above.
            if (AppConfiguration.mWS_Params.IsEnabled && flag && copyToDoStatus == AppConfiguration.ActionNames.EditIssue)
            {
                this.pbFavorites.Image = this.GetStarImage(issues[0], false);
                this.pbFavorites.Enabled = true;
            }
            this.mPicturePath = picturePath;
            this.mCreateSnapshot = createSnapshot;
            this.mOkToSetView = okToSetView;
            this.mSetView = setView;
            this.btnTakeSnapshot.Visible = true;
            this.btnChangeSnapshot.Visible = true;
            this.btnPasteSnapshot.Visible = true;
            // A caller-supplied picture becomes the current image and marks a snapshot as present
            // before any stored snapshot is considered.
            if (pictureImage != null)
            {
                this.currentImage = pictureImage;
                this.pictPreview.Image = pictureImage;
                AppConfiguration.AdjustPicture(ref this.pictPreview);
                this.pictPreview.Refresh();
                this.bSnapshotPresent = true;
            }
            try
            {
                DataModel mDataModel = (DataModel)AppConfiguration.mDataModel;
                // flag2 is true if any of the six optional fields is visible. Both
                // LayoutCommentSnapshot and the comment-mode collapse below depend on it.
                bool flag2 = mDataModel.GetField(FieldId.fieldIdVisibility).IsVisible || mDataModel.GetField(FieldId.fieldIdCustomSelect1).IsVisible || mDataModel.GetField(FieldId.fieldIdCustomSelect2).IsVisible || mDataModel.GetField(FieldId.fieldIdCustomText1).IsVisible || mDataModel.GetField(FieldId.fieldIdCustomText2).IsVisible || mDataModel.GetField(FieldId.fieldIdApprovers).IsVisible;
                this.LayoutCommentSnapshot(flag2, mDataModel);
                this.UpdateRequiredMarkers(ref mDataModel);
                // These loaders run in this order before any per-mode selection below. Each one
                // receives whether existing issues are shown (every mode except add) along with
                // the issue list.
                this.BuildAssignments(ref mDataModel, ref issues, copyToDoStatus);
                this.LoadIssueOptions(ref mDataModel, copyToDoStatus != AppConfiguration.ActionNames.AddIssue, ref issues);
                this.LoadPriorityOptions(ref mDataModel, copyToDoStatus != AppConfiguration.ActionNames.AddIssue, ref issues);
                this.LoadLabelItems(ref mDataModel, ref issues);
                if (AppConfiguration.mWS_Params.IsEnabled)
                {
                    this.PublishIssueMilestone(AppConfiguration.mDataModel, ref mDataModel, copyToDoStatus != AppConfiguration.ActionNames.AddIssue, ref issues);
                    this.PopulateVisibilityOptions(ref mDataModel, copyToDoStatus != AppConfiguration.ActionNames.AddIssue, ref issues);
                    this.LoadAreaOptions(mDataModel, copyToDoStatus != AppConfiguration.ActionNames.AddIssue, ref issues);
                    this.SyncNotifiedUsers(ref mDataModel, ref issues);
                    this.LoadApprovers(ref mDataModel, ref issues, copyToDoStatus);
                    // The current assignee is preselected only for a single existing issue. An
                    // unassigned issue passes an empty string, and failures are swallowed so the
                    // dialog still opens.
                    if (copyToDoStatus != AppConfiguration.ActionNames.AddIssue && flag)
                    {
                        try
                        {
                            string assignedTo = issues[0].IsAssigned ? issues[0].AssignedTo.ToString() : "";
                            this.SelectAssignedUser(assignedTo);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    this.mXvKSSBjqw(AppConfiguration.mDataModel, ref mDataModel, copyToDoStatus != AppConfiguration.ActionNames.AddIssue, ref issues);
                }
                else
                {
                    // Without the web service, the notification controls are hidden and the custom
                    // fields' visibility is set from the data model instead.
                    this.txtNotification.Visible = false;
                    this.cmbNotification.Visible = false;
                    this.ApplyCustomFieldVisibility(mDataModel, ref issues);
                }
                this.dtpDeadline.Format = DateTimePickerFormat.Custom;
                this.dtpDeadline.CustomFormat = AppConfiguration.DATE_DMY_FORMAT;
                // The deadline starts as NO_DEADLINE and is replaced by the first ten characters
                // of the issue's deadline string only for a single existing issue. SetupDeadline
                // then applies this value.
                this.sCurrentDeadline = AppConfiguration.NO_DEADLINE;
                if (copyToDoStatus != AppConfiguration.ActionNames.AddIssue && flag)
                    this.sCurrentDeadline = issues[0].DeadLineString.Substring(0, 10);
                this.SetupDeadline(null);
                string msg = "";
                bool failed = false;
                // OkToSetView is called as a probe with false. If it reports failure, the
                // link-object and save-selection controls are hidden.
                BCF_Manager.App_Interface.OkToSetView(ref msg, ref failed, false);
                this.cmbLinkObjects.Visible = !failed;
                this.chckSaveSelection.Visible = !failed;
                this.chckSaveColored.Visible = !failed;
                this.lblLinkObjects.Visible = !failed;
                // The first entry is the default, and the loop then selects the entry whose Tag
                // matches the saved sLinkObjects setting. That setting is written back from the
                // selection after OK.
                this.cmbLinkObjects.SelectedIndex = 0;
                for (int index = 0; index < this.cmbLinkObjects.Items.Count; ++index)
                {
                    if (((NameTag)this.cmbLinkObjects.Items[index]).Tag == AppConfiguration.sLinkObjects)
                    {
                        this.cmbLinkObjects.SelectedIndex = index;
                        break;
                    }
                }
                // For existing issues the link-object options are hidden regardless of the probe
                // result above. The fields are then filled from the first issue in the list.
                if (copyToDoStatus != AppConfiguration.ActionNames.AddIssue)
                {
                    this.cmbLinkObjects.Visible = false;
                    this.chckSaveSelection.Visible = false;
                    this.chckSaveColored.Visible = false;
                    this.lblLinkObjects.Visible = false;
                    try
                    {
                        this.txtSubjectTopic.Visible = true;
                        string Subject = this.copyIssuesList[0].Subject;
                        // OK is enabled only if the user may add a comment to the first issue,
                        // which is how read-only issues are locked.
                        this.btnOk.Enabled = this.copyIssuesList[0].HasPermision(IssueOperation.operationIssueCreateComment);
                        // When the subject already matches, brRhliltAi is called directly rather
                        // than reassigning the same text.
                        if (!this.txtSubjectTopic.Text.Equals(Subject))
                            this.txtSubjectTopic.Text = Subject;
                        else
                            this.brRhliltAi();
                        // Line breaks stored as NORMAL_LF are converted to WINDOWS_LF before the
                        // description is shown in the text box.
                        this.txtDescription.Text = this.copyIssuesList[0].Description.Replace(AppConfiguration.NORMAL_LF, AppConfiguration.WINDOWS_LF);
                        this.txtSubjectTopic.Select(0, 0);
                        this.lblIssueStatus.Text = AppConfiguration.TEXT_STATUS + ": " + this.copyIssuesList[0].Status;
                        this.txtComment.Text = "";
                        this.txtComment.Select();
                    }
                    catch (Exception ex)
                    {
                        StaticErrorLog.LogError(ex);
                    }
                }
                else
                {
                    this.lblIssueStatus.Text = AppConfiguration.TEXT_STATUS + ": " + AppConfiguration.STATUS_ACTIVE;
                    // In add mode, area and milestone preselect their first entry only when
                    // entries exist and the field is optional. A required field starts at -1 (no
                    // selection), so the user has to choose a value.
                    this.cmbArea.SelectedIndex = this.cmbArea.Items.Count > 0 && !mDataModel.GetField(FieldId.fieldIdArea).IsRequired ? 0 : -1;
                    this.cmbMilestone.SelectedIndex = this.cmbMilestone.Items.Count > 0 && !mDataModel.GetField(FieldId.fieldIdMilestone).IsRequired ? 0 : -1;
                    this.ResetFieldValues(mDataModel);
                }
                // saveViewpoint stays true except in the two comment modes, where it drives the
                // form collapse below. comToEdit stays uint.MaxValue unless a specific comment is
                // edited, and ApplyCommentAction receives it after OK.
                bool saveViewpoint = true;
                this.pComm = null;
                uint index1 = 0;
                uint comToEdit = uint.MaxValue;
                if (copyToDoStatus == AppConfiguration.ActionNames.AddComment)
                {
                    saveViewpoint = false;
                    this.bEditViewpointAllowed = true;
                    this.bAddingNewComment = true;
                    this.ReadViewpoint(issues[0]);
                }
                else if (currentViewpointIndex != uint.MaxValue && copyToDoStatus == AppConfiguration.ActionNames.EditComment)
                {
                    comToEdit = currentViewpointIndex;
                    this.pComm = (Comment2)this.copyIssuesList[0].GetComment(currentViewpointIndex);
                    string str = this.copyIssuesList[0].GetComment(comToEdit).Text;
                    // The stored comment text is sanitized in place before it is shown for
                    // editing.
                    AppConfiguration.SanitizeInput(ref str);
                    this.txtComment.Text = str;
                    this.bEditComment = true;
                    saveViewpoint = false;
                    this.bEditViewpointAllowed = true;
                    this.txtComment.SelectionStart = 0;
                    this.txtComment.SelectionLength = 0;
                }
                else if (copyToDoStatus == AppConfiguration.ActionNames.EditIssue)
                {
                    this.bEditViewpointAllowed = true;
                    try
                    {
                        if (flag)
                        {
                            if (this.copyIssuesList[0].CommentCount > 0U)
                            {
                                // objsPH7t0d fills index1 by reference, and GetComment then uses
                                // that index.
                                this.copyIssuesList[0].objsPH7t0d(ref index1);
                                this.pComm = (Comment2)this.copyIssuesList[0].GetComment(index1);
                            }
                            this.pComm = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        StaticErrorLog.LogError(ex);
                    }
                    if (flag)
                    {
                        // The title is set here from the edit and comment permissions. The switch
                        // further down sets it again for every mode.
                        this.ReadViewpoint(issues[0]);
                        this.Text = this.copyIssuesList[0].HasPermision(IssueOperation.operationIssueActionEdit) || this.copyIssuesList[0].HasPermision(IssueOperation.operationIssueCreateComment) ? AppConfiguration.GUI_EDIT_ISSUE : AppConfiguration.GUI_VIEW_ISSUE;
                    }
                }
                else
                {
                    this.bEditViewpointAllowed = true;
                    this.bViewpointPresent = true;
                }
                // A stored snapshot is loaded only when the comment carries one and its buffer is
                // JPEG or PNG. Both formats copy GetNumberOfBytes bytes into an array and decode
                // it with Image.FromStream. Any other format leaves the preview and presence flags
                // unchanged.
                if (this.pComm != null && this.pComm.IsSnapshot())
                {
                    Viewpoint2 snapshot = (Viewpoint2)this.pComm.Snapshot;
                    if (snapshot.HasSnapshot())
                    {
                        this.currentSnapshot = (ByteBuffer)snapshot.GetSnapshot();
                        this.sViewpointGuid = (string)snapshot.GetGuid();
                        if (this.currentSnapshot != null)
                        {
                            if (this.currentSnapshot.IsJpeg())
                            {
                                uint numberOfBytes = this.currentSnapshot.GetNumberOfBytes();
                                byte[] buffer = new byte[numberOfBytes];
                                this.currentSnapshot.GetBytes(buffer, numberOfBytes);
                                this.pictPreview.Image = Image.FromStream(new MemoryStream(buffer));
                                AppConfiguration.AdjustPicture(ref this.pictPreview);
                                this.pictPreview.Refresh();
                                this.bViewpointPresent = true;
                                this.bSnapshotPresent = true;
                            }
                            else if (this.currentSnapshot.IsPng())
                            {
                                uint numberOfBytes = this.currentSnapshot.GetNumberOfBytes();
                                byte[] buffer = new byte[numberOfBytes];
                                this.currentSnapshot.GetBytes(buffer, numberOfBytes);
                                this.pictPreview.Image = Image.FromStream(new MemoryStream(buffer));
                                AppConfiguration.AdjustPicture(ref this.pictPreview);
                                this.pictPreview.Refresh();
                                this.bViewpointPresent = true;
                                this.bSnapshotPresent = true;
                            }
                        }
                    }
                }
                // The approvers, notification and visibility flags default to false. If an
                // exception occurs while they are computed, any flag not yet set stays false, so
                // its controls are hidden.
                bool flag3 = false;
                bool flag4 = false;
                bool flag5 = false;
                try
                {
                    UserRecord mDataModel1 = (UserRecord)mDataModel.CurrentUser;
                    flag3 = mDataModel.HasFieldId(FieldId.fieldIdApprovers) && mDataModel.GetField(FieldId.fieldIdApprovers).IsVisible;
                    // Notification controls appear only if the current user may both add and
                    // remove notified users.
                    flag4 = mDataModel1.MayHaveRole(IssueOperation.operationIssueCreateNotifiedUser) && mDataModel1.MayHaveRole(IssueOperation.operationIssueRemoveNotifiedUser);
                    flag5 = mDataModel.HasFieldId(FieldId.fieldIdVisibility) && mDataModel.GetField(FieldId.fieldIdVisibility).IsVisible;
                }
                catch (Exception)
                {
                }
                // In comment modes the issue groups are disabled and the form shrinks by
                // iHideIssueHeight. When no optional field is visible, only the top group's height
                // is removed.
                if (!saveViewpoint)
                {
                    this.grpIssueTop.Enabled = false;
                    this.grpIssueBottom.Enabled = false;
                    if (!flag2)
                        this.iHideIssueHeight = this.grpIssueTop.Height;
                    this.PositionAboveLabel(this.grpCommentSnapshot);
                    this.Height = this.Height - this.iHideIssueHeight;
                }
                this.txtApprovers.Visible = flag3;
                this.cmbApprovers.Visible = flag3;
                this.txtNotification.Visible = flag4;
                this.cmbNotification.Visible = flag4;
                this.cmbVisibility.Visible = flag5;
                this.lblVisibility.Visible = flag5;
                if (!saveViewpoint)
                {
                    this.lblVisibility.Enabled = false;
                    this.cmbVisibility.Enabled = false;
                    this.lblArea.Enabled = false;
                    this.cmbArea.Enabled = false;
                    this.lblMilestone.Enabled = false;
                    this.cmbMilestone.Enabled = false;
                    this.lblDeadline.Enabled = false;
                    this.lblDeadlineValue.Enabled = false;
                    this.dtpDeadline.Enabled = false;
                    this.btnClearDeadline.Enabled = false;
                    // In comment modes the assignee label and combo move 50 pixels right, and the
                    // labels panel and text box grow by 10 pixels.
                    this.lblAssignedTo.Location = new Point(this.lblAssignedTo.Location.X + 50, this.lblAssignedTo.Location.Y);
                    this.cmbAssignedTo.Location = new Point(this.cmbAssignedTo.Location.X + 50, this.cmbAssignedTo.Location.Y);
                    System.Windows.Forms.Panel pnlLabels = this.pnlLabels;
                    pnlLabels.Height = pnlLabels.Height + 10;
                    System.Windows.Forms.RichTextBox richTextLabels = this.richTextLabels;
                    richTextLabels.Height = richTextLabels.Height + 10;
                }
                // Without the web service, the visibility, area and milestone controls are hidden.
                // The milestone combo is also switched to a free-text style.
                if (!AppConfiguration.mWS_Params.IsEnabled)
                {
                    this.cmbVisibility.Visible = false;
                    this.cmbArea.Visible = false;
                    this.cmbMilestone.DropDownStyle = ComboBoxStyle.DropDown;
                    this.cmbMilestone.Visible = false;
                    this.lblMilestone.Visible = false;
                    this.lblMilestoneStar.Visible = false;
                }

                if (copyToDoStatus == AppConfiguration.ActionNames.EditIssue)
                {
                    if (flag)
                    {
                        // The result of UpdateApprovalButtons feeds UpdateStatusButtons, so
                        // approval state is evaluated before the status buttons are set.
                        bool flag6 = this.UpdateApprovalButtons(issues[0]);
                        this.UpdateStatusButtons(flag6, issues[0]);
                    }
                }
                else if (!AppConfiguration.mWS_Params.IsEnabled && copyToDoStatus == AppConfiguration.ActionNames.AddIssue)
                {
                    this.cmbMilestone.Text = "";
                    this.btnClearDeadline.Visible = false;
                }
                // bLoadingIssue is cleared before LoadOriginalValues runs, which receives whether
                // this is a new issue.
                this.bLoadingIssue = false;
                this.LoadOriginalValues(ref issues, ref mDataModel, copyToDoStatus == AppConfiguration.ActionNames.AddIssue);
                this.UpdateViewpointControls();
                this.UpdateSaveColoredOption();
                if (copyToDoStatus == AppConfiguration.ActionNames.EditIssue)
                {
                    // Multi-issue edit fills the fields through PopulateFields, because the
                    // single-issue loaders above skipped per-issue values.
                    if (!flag)
                        this.PopulateFields(ref issues, ref mDataModel);
                    this.UpdateControlStates(ref issues, copyToDoStatus);
                }
                switch (this.copyToDoStatus)
                {
                    case AppConfiguration.ActionNames.AddIssue:
                        this.Text = AppConfiguration.GUI_ADD_ISSUE;
                        break;
                    case AppConfiguration.ActionNames.EditIssue:
                        // With several issues the title includes the count. For example, three
                        // issues format GUI_EDIT_N_ISSUES with 3. If the first issue allows
                        // neither edit nor comment, the title becomes the view title.
                        this.Text = (flag ? AppConfiguration.GUI_EDIT_ISSUE : string.Format(AppConfiguration.GUI_EDIT_N_ISSUES, (object)issues.Count<Issue>()));
                        if (!issues[0].HasPermision(IssueOperation.operationIssueActionEdit) && !issues[0].HasPermision(IssueOperation.operationIssueCreateComment))
                        {
                            this.Text = AppConfiguration.GUI_VIEW_ISSUE;
                            break;
                        }
                        break;
                    case AppConfiguration.ActionNames.AddComment:
                        this.Text = AppConfiguration.GUI_ADD_COMMENT;
                        break;
                    case AppConfiguration.ActionNames.EditComment:
                        this.DisableEditControls();
                        // The title is read after DisableEditControls runs, so it reflects the
                        // comment box's ReadOnly state at that point.
                        this.Text = this.txtComment.ReadOnly ? AppConfiguration.GUI_VIEW_COMMENT : AppConfiguration.GUI_EDIT_COMMENT;
                        break;
                }
                // Original values are captured last, after every control has been filled and the
                // title set, and immediately before the modal dialog opens.
                this.CaptureOriginalValues();
                DialogResult dialogResult = this.ShowDialog();
                AddedComment = bResolveAndClose;
                if (dialogResult == DialogResult.Cancel)
                    return DialogResult.Cancel;
                // The link-object choice and save checkboxes are persisted only when the dialog is
                // not cancelled.
                AppConfiguration.sLinkObjects = ((NameTag)this.cmbLinkObjects.Items[this.cmbLinkObjects.SelectedIndex]).Tag;
                AppConfiguration.bSaveSelected = this.chckSaveSelection.Checked;
                AppConfiguration.saveComponentColor = this.chckSaveColored.Checked;
                AppConfiguration.SaveSettings();
                if (copyToDoStatus == AppConfiguration.ActionNames.AddIssue)
                {
                    try
                    {
                        BCF_Manager.App_Interface.UpdateInitVariables();
                        // In add mode, BCF_Manager.App_Interface.UpdateInitVariables runs first,
                        // and a new issue from the data model then replaces the first list entry.
                        // Through the ref list, the caller sees this replacement. A failure here
                        // is logged and reported, and processing continues.
                        issues[0] = (Issue)mDataModel.NewIssue();
                    }
                    catch (Exception ex)
                    {
                        StaticErrorLog.LogError(ex);
                        MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_ERROR_INTERNAL, (object)"CC"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                if (copyToDoStatus == AppConfiguration.ActionNames.AddIssue || copyToDoStatus == AppConfiguration.ActionNames.EditIssue)
                {
                    // Field changes apply only when adding or editing issues. The two custom
                    // select fields and two custom text fields share generic helpers, each given
                    // its control, field id and required operation.
                    this.ApplyLabelChanges(ref issues);
                    this.ApplyTitleChange(ref issues);
                    this.ApplyDescriptionChanges(ref issues);
                    this.ApplyVisibilityChange(ref issues);
                    this.ApplyTypeChange(ref issues);
                    this.ApplyAreaChange(ref issues);
                    this.ApplyMilestoneChange(ref issues, ref mDataModel);
                    this.ApplyPriorityChange(ref issues);
                    this.ApplyOwnerChange(ref issues, ref mDataModel, copyToDoStatus);
                    this.ApplyDeadlineChanges(ref issues);
                    this.ApplyComboBoxChange(ref issues, customField1ComboBox, FieldId.fieldIdCustomSelect1, IssueOperation.operationIssueChangeCustomSelectField1);
                    this.ApplyComboBoxChange(ref issues, customField2ComboBox, FieldId.fieldIdCustomSelect2, IssueOperation.operationIssueChangeCustomSelectField2);
                    this.ApplyTextBoxChange(ref issues, customField3TextBox, FieldId.fieldIdCustomText1, IssueOperation.operationIssueChangeCustomTextField1);
                    this.ApplyTextBoxChange(ref issues, customField4TextBox, FieldId.fieldIdCustomText2, IssueOperation.operationIssueChangeCustomTextField2);
                }
                // The comment action runs in every mode. It receives the mode, the picture path
                // and the edited comment index, which stays uint.MaxValue when no specific comment
                // was chosen.
                this.ApplyCommentAction(ref issues, copyToDoStatus, picturePath, comToEdit);
                if (AppConfiguration.mWS_Params.IsEnabled)
                {
                    this.ApplyNotifiedUsers(ref issues);
                    this.ApplyApproverChanges(ref issues, ref mDataModel);
                    this.ApplyApprovalAction(ref issues, newApprovalStatus);
                }
                // The status change applies only to edited issues and runs after every other
                // change.
                if (copyToDoStatus == AppConfiguration.ActionNames.EditIssue)
                    this.ApplyStatusChange(ref issues);
                return DialogResult.OK;
            }
            catch (Exception ex)
            {
                // An exception anywhere in the setup or apply steps is logged and reported as
                // Cancel. Changes already applied to the issues before the failure are not
                // reverted by this method.
                StaticErrorLog.LogError(ex);
                return DialogResult.Cancel;
            }
        }
    }
}
