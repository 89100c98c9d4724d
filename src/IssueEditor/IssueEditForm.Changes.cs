/*
 * Applies the editor form's values to one or more selected issues, and keeps the form's labels and
 * panel borders in step with its controls. Each Apply method walks the issue list, asks
 * IsOperationAllowed whether that issue permits the change, and then writes the form's value
 * through a setter. Most of them catch and log exceptions per issue, so one failing issue does not
 * stop the others. The methods read form state set elsewhere: the approver and notification
 * selection arrays, newStatus, and the viewpoint and snapshot flags. Indexes in the selection
 * arrays line up with item indexes in the matching combo boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Autodesk.Navisworks.Api;
using Forms = System.Windows.Forms;

using App.Configuration;
using Interop.Wrappers.Users;

namespace IssueEditor
{
    internal partial class IssueEditForm : Form
    {
        #region Issue Update Functions
        /// <summary>
        /// For a single issue the text is written even when it is empty, so that one issue's
        /// description can be cleared. For several issues an empty box is taken to mean "leave each
        /// description as it is".
        /// </summary>
        private void ApplyDescriptionChanges(ref List<IssueModel.Issue> c)
        {
            // If the only issue does not allow the change, control falls through to the
            // multi-issue path below. There the permission check fails again, so nothing is
            // written.
            if (c.Count == 1)
            {
                if (IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeDescription))
                {
                    SetIssueDescription(c[0], GetDescriptionText());
                    return;
                }
            }

            String description = GetDescriptionText();

            // With several issues selected, an empty description box writes nothing, so each issue
            // keeps its own description.
            if (description != String.Empty)
            {
                foreach (IssueModel.Issue o in c)
                {
                    try
                    {
                        // The permission is checked per issue, because issues in one selection can
                        // allow different operations.
                        if (IsOperationAllowed(o, IssueOperationCatalog.IssueOperation.operationIssueChangeDescription))
                            SetIssueDescription(o, description);
                    }
                    catch (Exception e)
                    {
                        LogError(e);
                    }
                }
            }
        }

        /// <summary>
        /// The title is only applied when exactly one issue is being edited. With several issues
        /// selected, their titles are left unchanged.
        /// </summary>
        private void ApplyTitleChange(ref List<IssueModel.Issue> c)
        {
            if (c.Count == 1)
            {
                if (IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeTitle))
                {
                    SetIssueTitle(c[0], GetTitleText());
                }
            }
        }

        /// <summary>
        /// Decides per issue whether to submit a comment. Adding a new issue always submits one.
        /// When o is not uint.MaxValue, an existing comment's viewpoint is persisted instead.
        /// Otherwise a comment is sent only if there is text, or a viewpoint or snapshot was
        /// changed or deleted.
        /// </summary>
        private void ApplyCommentAction(ref List<IssueModel.Issue> c, AppConfiguration.ActionNames e, String g, uint o)
        {
            foreach (IssueModel.Issue y in c)
            {
                // SubmitComment takes the issue by ref, and a foreach iteration variable cannot be
                // passed by ref, so the loop item is copied into a local first.
                IssueModel.Issue r = y;
                if (e == AppConfiguration.ActionNames.AddIssue)
                {
                    SubmitComment(ref r, g);
                }
                else if (o != uint.MaxValue)
                {
                    if (IsCommentOperationAllowed(pComm, IssueOperationCatalog.IssueOperation.operationCommentActionEdit))
                    {
                        PersistViewpoint(ref pComm, g);
                    }
                }
                else if (NormalizeText(txtComment.Text) != "")
                {
                    SubmitComment(ref r, g);
                }
                else
                {
                    // When the comment box is empty, a comment is still worth sending if its
                    // attachments changed. Each continue stops later checks from submitting the
                    // same comment a second time.
                    if (bViewpointPresent)
                    {
                        if (bViewpointChanged || bSnapshotChanged)
                        {
                            SubmitComment(ref r, g);
                            continue;
                        }
                    }

                    if (bSnapshotPresent)
                    {
                        if (bSnapshotChanged)
                        {
                            SubmitComment(ref r, g);
                            continue;
                        }
                    }

                    if (bViewpointDeleted)
                    {
                        SubmitComment(ref r, g);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces each issue's notified users with the form's current selection. All existing
        /// entries are removed and every checked entry is added again, rather than computing a
        /// difference. The replacement is only done when the issue allows both adding and removing
        /// notified users.
        /// </summary>
        private void ApplyNotifiedUsers(ref List<IssueModel.Issue> c)
        {
            foreach (IssueModel.Issue g in c)
            {
                if (IsOperationAllowed(g, IssueOperationCatalog.IssueOperation.operationIssueCreateNotifiedUser) && IsOperationAllowed(g, IssueOperationCatalog.IssueOperation.operationIssueRemoveNotifiedUser))
                {
                    if (GetNotifiedUserCount(g) > 0)
                    {
                        RemoveAllNotifiedUsers(g);
                    }
                    // Slot o of currentSelectedNotifications belongs to item o of cmbNotification.
                    // For example, if slots 0 and 2 are true, the stamps of items 0 and 2 are
                    // appended.
                    for (uint o = 0; o < currentSelectedNotifications.Length; o++)
                    {
                        if (currentSelectedNotifications[o])
                        {
                            try
                            {
                                IssueLists.LabeledEntry p = (IssueLists.LabeledEntry) cmbNotification.Items[(int) o];
                                AppendNotifiedUser(g, GetEntryStamp(p));
                            }
                            catch (Exception e)
                            {
                                LogError(e);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the selected approvers match the originally selected ones. Otherwise,
        /// for each issue that allows both adding and removing approvers, it builds the set of
        /// stamps for the newly selected approvers and compares it with the issue's current
        /// approvers.
        /// </summary>
        private void ApplyApproverChanges(ref List<IssueModel.Issue> c, ref BcfModel.DataModel e)
        {
            if (!(
                    new List<bool>(currentSelectedApprovers.Select(x => IsSelected(x)))
                        .SequenceEqual(originalSelectedApprovers)))
            {
                foreach (IssueModel.Issue o in c)
                {
                    if (IsOperationAllowed(o, IssueOperationCatalog.IssueOperation.operationIssueCreateApprover) && IsOperationAllowed(o, IssueOperationCatalog.IssueOperation.operationIssueRemoveApprover))
                    {
                        bool bApproversChanged = true;
                        uint currentApproverCount = GetApproverCount(o);
                        List<uint> newApproversStamps = new List<uint>();
                        for (uint o2 = 0; o2 < currentSelectedApprovers.Length; o2++)
                        {
                            if (IsSelected(currentSelectedApprovers[o2]))
                            {
                                try
                                {
                                    IssueLists.LabeledEntry p = (IssueLists.LabeledEntry)cmbApprovers.Items[(int)o2];
                                    newApproversStamps.Add(GetEntryStamp(p));
                                }
                                catch (Exception ex)
                                {
                                    LogError(ex);
                                }
                            }
                        }

                        // bApproversChanged ends up false when the counts differ, or when some
                        // current approver's stamp is not in the new list. Only in that case is
                        // the add/remove pass below run.
                        if (newApproversStamps.Count != currentApproverCount)
                        {
                            bApproversChanged = false;
                        }
                        else
                        {
                            for (uint a = 0; (a < currentApproverCount) && bApproversChanged; a++)
                            {
                                UserProxy approver = (UserProxy)GetApproverAt(o, a);
                                // A current approver is matched through its user name, converted
                                // to a stamp via the data model e, so it can be compared with the
                                // stamps taken from the combo box entries.
                                uint approverStamp = LookupUserStamp(e, GetUserName(GetUserInfo(approver)));
                                bool bApproverFound = false;
                                foreach (uint newApprover in newApproversStamps)
                                {
                                    if (newApprover == approverStamp)
                                    {
                                        bApproverFound = true;
                                        break;
                                    }
                                }
                                if (!bApproverFound)
                                {
                                    bApproversChanged = false;
                                }
                            }
                        }

                        if (!bApproversChanged)
                        {
                            // Adds approvers that are selected now but were not selected
                            // originally, and removes those that were deselected. Entries whose
                            // selection did not change are left alone.
                            for (uint o3 = 0; o3 < currentSelectedApprovers.Length; o3++)
                            {
                                if (IsSelected(currentSelectedApprovers[o3]) && !originalSelectedApprovers[(int)o3])
                                {
                                    try
                                    {
                                        IssueLists.LabeledEntry p = (IssueLists.LabeledEntry)cmbApprovers.Items[(int)o3];
                                        AddApprover(o, GetEntryStamp(p));
                                    }
                                    catch (Exception ex)
                                    {
                                        LogError(ex);
                                    }
                                }

                                if (!IsSelected(currentSelectedApprovers[o3]) && originalSelectedApprovers[(int)o3])
                                {
                                    try
                                    {
                                        IssueLists.LabeledEntry p = (IssueLists.LabeledEntry)cmbApprovers.Items[(int)o3];
                                        // uint.MaxValue marks "no approver found". If several
                                        // approvers on the issue have the same name, the loop
                                        // keeps the last match.
                                        uint u = uint.MaxValue;
                                        for (uint u2 = 0; u2 < GetApproverCount(o); u2++)
                                        {
                                            if (TextEquals(GetEntryName(p), GetUserName(GetUserInfo(GetApproverAt(o, u2)))))
                                            {
                                                u = u2;
                                            }
                                        }
                                        if (u != uint.MaxValue)
                                        {
                                            RemoveApproverAt(o, u);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogError(ex);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// e is matched against the localized "approved" and "disapproved" texts. An empty value
        /// returns at once, and any other text changes no issue.
        /// </summary>
        private void ApplyApprovalAction(ref List<IssueModel.Issue> c, String e)
        {
            if (IsEmptyText(e)) return;
            foreach (IssueModel.Issue o in c)
            {
                try
                {
                    // Each branch also checks its own permission, so an issue that allows
                    // approving but not disapproving is only changed in one direction.
                    if (TextEquals(e, GetLocalizedText(AppConfiguration.TEXT_LIST_MESSAGE_APPROVED)))
                    {
                        if (IsOperationAllowed(o, IssueOperationCatalog.IssueOperation.operationIssueActionApprove))
                        {
                            SetIssueApproved(o, true);
                        }
                    }
                    else if (TextEquals(e, GetLocalizedText(AppConfiguration.TEXT_LIST_MESSAGE_DISAPPROVED)))
                    {
                        if (IsOperationAllowed(o, IssueOperationCatalog.IssueOperation.operationIssueActionDisapprove))
                        {
                            SetIssueApproved(o, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex);
                }
            }
        }

        /// <summary>
        /// uint.MaxValue in newStatus means no new status was chosen, and then no issue is touched.
        /// </summary>
        private void ApplyStatusChange(ref List<IssueModel.Issue> c)
        {
            if (newStatus != uint.MaxValue)
            {
                foreach (IssueModel.Issue g in c)
                {
                    if (IsOperationAllowed(g, IssueOperationCatalog.IssueOperation.operationIssueChangeStatus))
                    {
                        try
                        {
                            SetStatus(g, newStatus);
                        }
                        catch (Exception e)
                        {
                            LogError(e);
                        }
                    }
                }
            }
        }

        #endregion

        #region Control Change Event Functions
        /// <summary>
        /// A caption is shown only while its input control is enabled, so disabled fields show no
        /// orphaned labels. The comment label depends on the box being writable, and richTextLabels
        /// and btnClearDeadline follow the same rule as their related controls.
        /// </summary>
        private void UpdateLabelVisibility()
        {
            SetVisible(lblTitle, IsEnabled(txtSubjectTopic));
            SetVisible(lblType, IsEnabled(cmbType));
            SetVisible(lblAssignedTo, IsEnabled(cmbAssignedTo));
            SetVisible(lblLabels, IsEnabled(cmbLabels));
            SetVisible(richTextLabels, IsEnabled(cmbLabels));
            SetVisible(lblMilestone, IsEnabled(cmbMilestone));
            SetVisible(lblArea, IsEnabled(cmbArea));
            SetVisible(lblPriority, IsEnabled(cmbPriority));
            SetVisible(lblDescription, IsEnabled(txtDescription));
            SetVisible(lblVisibility, IsEnabled(cmbVisibility));
            SetVisible(lblDeadline, IsEnabled(dtpDeadline));
            SetVisible(btnClearDeadline, IsEnabled(dtpDeadline));
            SetVisible(lblApprovers, IsEnabled(cmbApprovers));
            SetVisible(lblNotification, IsEnabled(cmbNotification));
            SetVisible(lblDescription, IsEnabled(txtDescription));
            SetVisible(lblComment, !IsReadOnly(txtComment));
            SetVisible(customField1Label, IsEnabled(customField1ComboBox));
            SetVisible(customField2Label, IsEnabled(customField2ComboBox));
            SetVisible(customField3Label, IsEnabled(customField3TextBox));
            SetVisible(customField4Label, IsEnabled(customField4TextBox));
        }

        /// <summary>
        /// Draws only a one-pixel solid line along the panel's bottom edge. In
        /// ControlPaint.DrawBorder the four groups are left, top, right and bottom, and the first
        /// three have zero width and no style. A sender that is not a Panel is ignored.
        /// </summary>
        private void PaintPanelBorder(object c, PaintEventArgs e)
        {
            Panel p = c as Panel;

            if (p != null)
            {
                ControlPaint.DrawBorder(e.Graphics, p.ClientRectangle,
                    borderColor, 0, ButtonBorderStyle.None,
                    borderColor, 0, ButtonBorderStyle.None,
                    borderColor, 0, ButtonBorderStyle.None,
                    borderColor, 1, ButtonBorderStyle.Solid);
            }
        }
        #endregion
    }
}
