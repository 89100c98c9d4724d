/*
 * Sets the enabled, read-only and visible state of the issue editor's controls from per-issue
 * operation permissions, and writes label and deadline edits back to the selected issues.
 * UpdateControlStates takes the selection and the current action: most field permissions are read
 * from the first issue only, while the workflow buttons need every selected issue to qualify.
 * DisableEditControls locks the comment and snapshot controls unless the current comment pComm may
 * have its text changed. ApplyLabelChanges and ApplyDeadlineChanges check permission for each
 * issue and catch failures per issue or per label, so one failure does not stop the rest of the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;

using BcfData = IssueModel.Issue;

namespace IssueEditor
{
    internal partial class IssueEditForm : Form
    {
        /// <summary>
        /// The list c must hold at least one issue, because c[0] is read whatever its size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateControlStates(ref List<BcfData> c, AppConfiguration.ActionNames e)
        {
            // Title, visibility, approvers, snapshot editing and snapshot deletion need exactly
            // one issue: with three issues selected, the title box stays disabled even when the
            // first issue allows a title change.
            bool singleIssue = c.Count() == 1;
            if (singleIssue)
                newStatus = GetIssueStatus(c[0]);
            btnOk.Enabled = false;

            txtSubjectTopic.Enabled = singleIssue && IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeTitle);
            cmbVisibility.Enabled = singleIssue && IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeVisibility);
            lblVisibility.Enabled = singleIssue && IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeVisibility);
            txtApprovers.Enabled = singleIssue && IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueCreateApprover);
            cmbApprovers.Enabled = singleIssue && IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueCreateApprover);
            // Type, area, priority, owner, deadline, description, labels and custom fields skip
            // the single-issue test, so for a multi-selection they follow only the permissions of
            // c[0].
            cmbType.Enabled = IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeType);
            cmbArea.Enabled = IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeArea);
            // The milestone list also needs the mWS_Params.IsEnabled configuration flag, whatever
            // the issue allows.
            cmbMilestone.Enabled = 
                AppConfiguration.mWS_Params.IsEnabled
                && IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeMilestone);
            cmbPriority.Enabled = IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangePriority);
            // Assigned to
            cmbAssignedTo.Enabled = IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeOwner);

            bool canChangeDeadline = IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeDeadline);
            lblDeadlineValue.Enabled = canChangeDeadline;
            dtpDeadline.Enabled = canChangeDeadline;
            txtDescription.Enabled = IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeDescription);

            // Labels are editable only when both adding and removing labels are allowed.
            cmbLabels.Enabled = IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueCreateLabel) && IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueRemoveLabel);
            BcfModel.DataModel dataModel
                = (BcfModel.DataModel)
                    ResolveDataModel(AppConfiguration.mDataModel);

            // The select-type custom fields also need loaded items, and the text-type ones need
            // their field definition enabled in the data model resolved above.
            customField1ComboBox.Enabled = customField1ComboBox.Items.Count > 0 && IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeCustomSelectField1);
            customField2ComboBox.Enabled = customField2ComboBox.Items.Count > 0 && IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeCustomSelectField2);
            customField3TextBox.Enabled = IsFieldEnabled(GetFieldDefinition(dataModel, FieldIds.FieldId.fieldIdCustomText1)) && IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeCustomTextField1);
            customField4TextBox.Enabled = IsFieldEnabled(GetFieldDefinition(dataModel, FieldIds.FieldId.fieldIdCustomText2)) && IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueChangeCustomTextField2);

            // Snapshot
            bool canSnapshot = IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueCreateSnapshot);
            btnTakeSnapshot.Enabled = canSnapshot;
            btnChangeSnapshot.Enabled = canSnapshot;
            btnEditSnapshot.Enabled = singleIssue & canSnapshot;
            btnPasteSnapshot.Enabled = canSnapshot;
            btnDeleteSnapshot.Enabled = singleIssue && IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueRemoveSnapshot);

            // Any action the switch does not list leaves canComment false, so the comment box
            // becomes read-only.
            bool canComment = false;
            switch (e)
            {
                case AppConfiguration.ActionNames.AddComment:
                    {
                        canComment = IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueCreateComment);
                        break;
                    }
                case AppConfiguration.ActionNames.EditIssue:
                case AppConfiguration.ActionNames.AddIssue:
                    {
                        canComment = IsOperationAllowed(c[0], IssueOperationCatalog.IssueOperation.operationIssueCreateComment);
                        break;
                    }
                case AppConfiguration.ActionNames.EditComment:
                    {
                        // Editing a comment checks the comment pComm rather than the issue, and a
                        // null pComm makes the box read-only.
                        canComment = pComm == null ? false :
                            IsCommentOperationAllowed(pComm, IssueOperationCatalog.IssueOperation.operationCommentChangeText);
                        break;
                    }
            }
            txtComment.ReadOnly = !canComment;

            // Each of these flags is true only when every selected issue passes, so one issue that
            // fails hides the button for the whole selection.
            bool approvalExcluded = System.Linq.Enumerable.All(c, DelegateCache.Handlers.IsApprovalExcluded);
            bool canResolve = System.Linq.Enumerable.All(c, DelegateCache.Handlers.CanSetResolved);
            // The chained assignment gives Visible and Enabled the same value, so a button that is
            // not allowed is hidden rather than greyed out.
            btnSetResolved.Visible = btnSetResolved.Enabled = canResolve;
            bool canResolveAndClose = System.Linq.Enumerable.All(c, DelegateCache.Handlers.CanResolveAndClose);
            btnResolveAndClose.Visible = btnResolveAndClose.Enabled = canResolveAndClose;
            bool canClose = System.Linq.Enumerable.All(c, DelegateCache.Handlers.CanSetClosed);
            btnSetClosed.Visible = btnSetClosed.Enabled = canClose;
            bool canReopen = System.Linq.Enumerable.All(c, DelegateCache.Handlers.CanSetReopen);
            btnSetReopen.Visible = btnSetReopen.Enabled = canReopen;
            bool canApprove = System.Linq.Enumerable.All(c, DelegateCache.Handlers.CanSetApproved);
            // Approve is hidden when every issue is excluded from approval, even if all of them
            // could be approved.
            btnSetApproved.Visible = btnSetApproved.Enabled = canApprove && !approvalExcluded;
            bool canDisapprove = System.Linq.Enumerable.All(c, DelegateCache.Handlers.CanSetDisapproved);
            btnSetDisapproved.Visible = btnSetDisapproved.Enabled = canDisapprove;
            bool canActivate = System.Linq.Enumerable.All(c, DelegateCache.Handlers.CanSetActive);
            // Active cannot be shown together with Approve: when canApprove and canActivate are
            // both true, only Approve appears.
            btnSetActive.Visible = btnSetActive.Enabled = canActivate && !canApprove && !approvalExcluded;
        }
        /// <summary>
        /// OK is disabled in every case, but the comment, notification and snapshot controls are
        /// locked only when pComm is null or its text may not be changed. Otherwise they keep their
        /// current state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisableEditControls()
        {
            btnOk.Enabled = false;
            bool canEditComment = pComm == null ? false :
                IsCommentOperationAllowed(pComm, IssueOperationCatalog.IssueOperation.operationCommentChangeText);
            if (!canEditComment)
            {
                txtComment.ReadOnly = true;
                cmbNotification.Enabled = false;
                btnTakeSnapshot.Enabled = false;
                btnChangeSnapshot.Enabled = false;
                btnEditSnapshot.Enabled = false;
                btnPasteSnapshot.Enabled = false;
                btnDeleteSnapshot.Enabled = false;
            }
        }
        /// <summary>
        /// For each issue, CollectMatchingLabels fills new add and remove lists for that issue's
        /// key, and changes are applied only when it returns true. The lists are created anew per
        /// issue, so label ids never carry over from one issue to the next.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyLabelChanges(ref List<BcfData> c)
        {
            foreach (BcfData issue in c)
            {
                List<uint> labelsToAdd = new List<uint>();
                List<uint> labelsToRemove = new List<uint>();
                if (labelItems.CollectMatchingLabels(GetIssueKey(issue), ref labelsToAdd, ref labelsToRemove))
                {
                    // Add and remove permissions are checked on their own, so an issue can receive
                    // its added labels while its removals are skipped.
                    if (IsOperationAllowed(issue, IssueOperationCatalog.IssueOperation.operationIssueCreateLabel))
                        foreach (uint labelId in labelsToAdd)
                        {
                            // A failure on one label is discarded without a report, and the
                            // remaining labels are still tried.
                            try { AddIssueLabel(issue, labelId); } catch (Exception) { }
                        }
                    if (IsOperationAllowed(issue, IssueOperationCatalog.IssueOperation.operationIssueRemoveLabel))
                        foreach (uint labelId in labelsToRemove)
                        {
                            try { RemoveIssueLabel(issue, labelId); } catch (Exception) { }
                        }
                }
            }
        }
        /// <summary>
        /// Returns at once when the picker holds no deadline. Otherwise the timestamp is computed
        /// once and shared by all issues.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyDeadlineChanges(ref List<BcfData> c)
        {
            if (!IsDeadlineSet(dtpDeadline))
                return;
            uint deadline = GetDeadlineTimestamp();
            foreach (BcfData issue in c)
            {
                try
                {
                    // deadlineValueChanged applies to the whole form rather than to one issue, so
                    // when it is false every issue is skipped.
                    if (!IsOperationAllowed(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeDeadline)
                        || !deadlineValueChanged)
                        continue;
                    // Skips the write when the issue already has this deadline; if the stored and
                    // chosen timestamps are equal, SetIssueDeadline is not called.
                    if (GetIssueDeadline(issue) == deadline)
                        continue;
                    // An error here is passed to ReportError and the loop goes on to the next
                    // issue.
                    SetIssueDeadline(issue, deadline);
                }
                catch (Exception ex) { ReportError(ex); }
            }
        }
    }
}
