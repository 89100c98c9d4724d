/*
 * Fills the issue edit form's approver and assignee combo boxes from the data model's user list,
 * and builds and draws the notification summary. LoadApprovers and BuildAssignments each clear
 * their combo box, filter users by permission while keeping users already attached to the edited
 * issue, sort the entries and preselect items from the issues being edited. Approver selection is
 * held in two arrays that share positions with cmbApprovers.Items. Notification text and drawing
 * rely on currentSelectedNotifications lining up index for index with cmbNotification.Items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using BcfModel;
using FieldIds;
using Interop.Wrappers.Users;
using IssueLists;
using IssueModel;
using MarkupModels;
using Messages;
using SelectionModel;


namespace IssueEditor
{
    internal partial class IssueEditForm : Form
    {
        private void LoadApprovers(ref DataModel dataModel, ref List<Issue> issues, AppConfiguration.ActionNames action)
        {
            cmbApprovers.Items.Clear();
            txtApprovers.Clear();

            bool singleIssue = issues.Count == 1;
            uint userCount = dataModel.UserCount;
            List<LabeledEntry> items = new List<LabeledEntry>();
            // The array only has entries when a single issue is edited; otherwise it is empty, so
            // the Contains check in the user loop never matches.
            string[] currentApprovers = new string[singleIssue && action == AppConfiguration.ActionNames.EditIssue ? (int)issues[0].ApproverCount : 0];

            if (singleIssue && action == AppConfiguration.ActionNames.EditIssue)
            {
                for (uint index = 0; index < issues[0].ApproverCount; index++)
                {
                    currentApprovers[index] = issues[0].GetApprover(index).User.ToString();
                }
            }

            for (uint userIndex = 0; userIndex < userCount; userIndex++)
            {
                UserRecord user = dataModel.GetUser(userIndex);
                // A user without the approve right is still listed if they are already an approver
                // of the single edited issue, so an existing approver stays visible and
                // selectable.
                if (!user.CanApprove && !currentApprovers.Contains(user.ToString()))
                    continue;

                LabeledEntry entry = new LabeledEntry(AppConfiguration.GetItemText(dataModel, userIndex, true), userIndex, user.ToString());
                // Duplicates are detected with LabeledEntry's own equality.
                if (!items.Contains(entry))
                    items.Add(entry);
            }

            LabeledEntry[] entries = items.ToArray();
            // The sorted sequence overwrites the array built from the list, so entries ends up in
            // the order given by LabeledEntry's own comparison.
            items.OrderBy(item => item).ToArray().CopyTo(entries, 0);
            cmbApprovers.Items.AddRange(entries);
            cmbApprovers.ValueMember = GetResourceString(37000);
            cmbApprovers.DisplayMember = GetResourceString(19614);
            AppConfiguration.LayoutItems(ref cmbApprovers, 170);

            // Both selection stores hold one false slot per combo item, matched by position, so
            // they have to be rebuilt whenever the item list changes.
            currentSelectedApprovers = new SelectableItem[cmbApprovers.Items.Count];
            originalSelectedApprovers = new List<bool>();
            for (int index = 0; index < cmbApprovers.Items.Count; index++)
            {
                currentSelectedApprovers[index] = new SelectableItem(false, false);
                originalSelectedApprovers.Add(false);
            }

            if (action == AppConfiguration.ActionNames.EditIssue)
            {
                // Approvers are always read from the first issue. Each one marks the first combo
                // item whose key equals its user string, and copies its approval state; an
                // approver with no matching item is skipped.
                for (uint approverIndex = 0; approverIndex < issues[0].ApproverCount; approverIndex++)
                {
                    UserProxy approver = issues[0].GetApprover(approverIndex);
                    string approverKey = approver.m_pUser.ToString();
                    for (int itemIndex = 0; itemIndex < cmbApprovers.Items.Count; itemIndex++)
                    {
                        if (((LabeledEntry)cmbApprovers.Items[itemIndex]).Key == approverKey)
                        {
                            currentSelectedApprovers[itemIndex].Selected = true;
                            currentSelectedApprovers[itemIndex].Approved = approver.m_hasApproved;
                            originalSelectedApprovers[itemIndex] = true;
                            break;
                        }
                    }
                }
            }

            UpdateApproverText();
        }

        private void BuildAssignments(ref DataModel dataModel, ref List<Issue> issues, AppConfiguration.ActionNames action)
        {
            cmbAssignedTo.Items.Clear();
            List<LabeledEntry> items = new List<LabeledEntry>();
            bool ownerMandatory = dataModel.GetField(FieldId.fieldIdOwner).IsMandatory;
            bool allUnassigned = false;
            sEnumError = string.Empty;
            uint userCount = dataModel.UserCount;
            string valueToSelect = dataModel.CurrentUser.ToString();

            if (action == AppConfiguration.ActionNames.EditIssue)
            {
                // With three issues all assigned to one user, that user is preselected. With mixed
                // assignees the current user is chosen. If the first issue is unassigned, the
                // empty key selects the Unassigned entry, when that entry is added.
                allUnassigned = issues.All(issue => !issue.IsAssigned);
                if (issues[0].IsAssigned)
                {
                    var assigned = issues[0].AssignedToId;
                    if (issues.All(issue => issue.AssignedToId == assigned))
                        valueToSelect = issues[0].AssignedTo.ToString();
                    else
                        valueToSelect = dataModel.CurrentUser.ToString();
                }
                else
                {
                    valueToSelect = "";
                }
            }

            bool publishFailed = false;
            bool singleIssue = issues.Count == 1;
            // A new issue starts with the default assignee, but only if that user may be assigned;
            // otherwise it keeps the current user.
            if (action == AppConfiguration.ActionNames.AddIssue)
            {
                if (dataModel.HasDefaultAssignee)
                {
                    UserRecord defaultAssignee = dataModel.DefaultAssignee;
                    if (defaultAssignee.IsAssignable)
                        valueToSelect = defaultAssignee.ToString();
                }
            }
            else if (AppConfiguration.mWS_Params.IsEnabled && singleIssue && issues[0].PublishFailed
                && issues[0].PublishResult.Code == MessageCode.messageCodePublishFailedAssignRightRevoked)
            {
                publishFailed = true;
            }

            for (uint userIndex = 0; userIndex < userCount; userIndex++)
            {
                UserRecord user = dataModel.GetUser(userIndex);
                // In add mode, non-assignable users are always left out. When editing, such a user
                // is kept only if they are the value to select, so a current assignee who lost the
                // right still shows.
                if (!user.IsAssignable && (user.ToString() != valueToSelect || action == AppConfiguration.ActionNames.AddIssue))
                    continue;

                string userText = AppConfiguration.GetItemText(dataModel, userIndex, true);
                // After a publish failure because the assign right was revoked, the current
                // assignee is left out and the error text names them.
                if (publishFailed && user.ToString() == valueToSelect)
                {
                    sEnumError = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_ASSIGN, userText);
                    continue;
                }
                items.Add(new LabeledEntry(userText, userIndex, user.ToString()));
            }

            int firstSortedIndex = 0;
            // The Unassigned entry takes index userCount and an empty key. It is offered when the
            // owner field is optional, or when every edited issue is already unassigned.
            if (dataModel.AllowUnassigned && (!ownerMandatory || allUnassigned))
            {
                items.Insert(0, new LabeledEntry(PRIVIVEX.Localization.GetText(AppConfiguration.GUI_UNASSIGNED), userCount, ""));
                firstSortedIndex = 1;
            }

            LabeledEntry[] entries = items.ToArray();
            // Sorting starts after the Unassigned entry, so that entry stays first.
            items.Skip(firstSortedIndex).Take(items.Count - firstSortedIndex).OrderBy(item => item).ToArray().CopyTo(entries, firstSortedIndex);
            cmbAssignedTo.Items.AddRange(entries);
            cmbAssignedTo.DisplayMember = GetResourceString(19614);
            cmbAssignedTo.ValueMember = GetResourceString(37000);

            int itemIndex = 0;
            // The first entry whose key matches is selected and the method returns. If setting the
            // index throws, the exception is logged and the search goes on. If nothing matches,
            // SelectedIndex is not set.
            foreach (LabeledEntry entry in cmbAssignedTo.Items)
            {
                if (entry.Key == valueToSelect)
                {
                    try
                    {
                        cmbAssignedTo.SelectedIndex = itemIndex;
                        return;
                    }
                    catch (Exception ex)
                    {
                        LogException(ex);
                    }
                }
                itemIndex++;
            }
        }

        private void RebuildNotificationText()
        {
            txtNotification.Text = "";
            // Labels of the checked items are joined with the resource separator, so the text
            // starts without a leading separator; an empty selection leaves the text empty.
            for (uint index = 0; index < currentSelectedNotifications.Length; index++)
            {
                if (currentSelectedNotifications[index])
                {
                    String valueToSelect = ((LabeledEntry)cmbNotification.Items[(int)index]).Label;
                    if (!String.IsNullOrEmpty(txtNotification.Text))
                        txtNotification.Text = txtNotification.Text + GetResourceString(21818) + valueToSelect;
                    else
                        txtNotification.Text = txtNotification.Text + valueToSelect;
                }
            }

            OnNotificationTextRebuilt();
        }

        private void DrawNotificationItem(object cmb, DrawItemEventArgs e)
        {
            // Any exception from the cast or from the drawing overload is caught and dropped.
            try
            {
                ComboBox uiCtrl = (ComboBox)cmb;

                int itemSelectedIndex = e.Index;
                DrawNotificationItem(uiCtrl, currentSelectedNotifications, e, itemSelectedIndex);
            }
            catch (Exception) { }
        }
    }
}
