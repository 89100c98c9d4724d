/*
 * Reads the values the issue editor will submit and keeps the notified-user picker in step with
 * the issue data. The getters prefer a selected list entry over typed text and fall back to
 * trimmed box text. Each change handler calls UpdateSubmitState. SyncNotifiedUsers fills
 * cmbNotification and sizes currentSelectedNotifications to match it. After that, clicking an item
 * toggles its flag, DrawNotificationItem shows flagged items in bold, and RebuildNotificationText
 * refreshes the text box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using App.Configuration;
using ComboBoxStyling;

namespace IssueEditor
{
    internal partial class IssueEditForm : Form
    {
        /// <summary>
        /// Returns the Text of the selected assignee entry, or the trimmed combo text when
        /// GetSelectedAssignee gives null.
        /// </summary>
        string GetAssignedUserName()
        {
            string text = "";
            IssueLists.LabeledEntry entry = GetSelectedAssignee();
            if (entry != null)
            {
                text = entry.Text;
            }
            else
            {
                text = cmbAssignedTo.Text.Trim();
            }
            return text;
        }

        /// <summary>
        /// Resolves the assignee id from the selected entry, or else by matching the trimmed typed
        /// text against item Text; 0 means no match.
        /// </summary>
        uint FindAssignedUserId()
        {
            uint result = 0u;
            IssueLists.LabeledEntry entry = GetSelectedAssignee();
            if (entry != null)
            {
                result = entry.Id;
            }
            else
            {
                // The loop does not stop on a match, so if several items share the same Text the
                // last one's Id is returned.
                foreach (IssueLists.LabeledEntry item in cmbAssignedTo.Items)
                {
                    if (string.Equals(item.Text, cmbAssignedTo.Text.Trim()))
                    {
                        result = item.Id;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The deadline is returned as seconds since 1970-01-01 at midnight, because .Date drops
        /// the time of day. For example, 1970-01-02 15:00 gives 86400. The result is 0 when the box
        /// is unchecked, when IsMilestoneDeadline() is true, or when computing the value throws.
        /// </summary>
        uint GetDeadlineTimestamp()
        {
            uint result = 0u;
            if (dtpDeadline.Checked && !IsMilestoneDeadline())
            {
                try
                {
                    DateTime value = dtpDeadline.Value;
                    // Subtracting a Kind-unspecified 1970 date compares clock values only, with no
                    // time-zone conversion.
                    TimeSpan timeSpan = value.Date - new DateTime(1970, 1, 1);
                    result = (uint)timeSpan.TotalSeconds;
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        string GetComment()
        {
            return txtComment.Text;
        }

        string GetLabels()
        {
            return richTextLabels.Text.Trim();
        }

        string GetNotificationText()
        {
            return txtNotification.Text;
        }

        string GetApprovers()
        {
            return txtApprovers.Text;
        }

        void OnCommentChanged(object sender, EventArgs e)
        {
            UpdateSubmitState();
        }

        void OnLabelsChanged(object sender, EventArgs e)
        {
            UpdateSubmitState();
        }

        void OnNotificationTextChanged(object sender, EventArgs e)
        {
            UpdateSubmitState();
        }

        void OnApproversChanged(object sender, EventArgs e)
        {
            UpdateSubmitState();
        }

        void OnDeadlineChanged(object sender, EventArgs e)
        {
            UpdateSubmitState();
        }

        void OnAreaChanged(object sender, EventArgs e)
        {
            UpdateSubmitState();
        }

        void OnAssignedToChanged(object sender, EventArgs e)
        {
            UpdateSubmitState();
        }

        /// <summary>
        /// For a new issue, picks the assignee by treating the selected area's Id as a user id and
        /// selecting the matching enabled user's name before refreshing the submit state.
        /// </summary>
        void OnSubmitClicked(object sender, EventArgs e)
        {
            IssueLists.LabeledEntry area = (IssueLists.LabeledEntry)cmbArea.SelectedItem;
            if (area != null && copyToDoStatus == AppConfiguration.ActionNames.AddIssue)
            {
                uint num = area.Id;
                string text = GetUserNameById(num);
                // An empty name means the user was missing or disabled, so the current assignee
                // selection is left as it is.
                if (!string.IsNullOrEmpty(text))
                {
                    SelectAssignedUser(text);
                }
            }
            UpdateSubmitState();
        }

        /// <summary>
        /// Selects the first item whose Name, not its display Text, equals userName. The selection
        /// does not change when no item matches.
        /// </summary>
        void SelectAssignedUser(string userName)
        {
            for (int num = 0; num < cmbAssignedTo.Items.Count; num++)
            {
                if (userName != ((IssueLists.LabeledEntry)cmbAssignedTo.Items[num]).Name)
                {
                    continue;
                }
                cmbAssignedTo.SelectedIndex = num;
                return;
            }
        }

        /// <summary>
        /// Returns string.Empty unless the model contains the user and that user is enabled.
        /// </summary>
        string GetUserNameById(uint userId)
        {
            string result = string.Empty;
            BcfModel.DataModel dataModel = AppConfiguration.mDataModel.GetModel();
            if (dataModel.ContainsUser(userId) && dataModel.GetUser(userId).IsEnabled)
            {
                result = dataModel.GetUser(userId).Name;
            }
            return result;
        }

        void OnStatusChanged(object sender, EventArgs e)
        {
            UpdateSubmitState();
        }

        void OnNotificationSelectionChanged(object sender, EventArgs e)
        {
            UpdateSubmitState();
        }

        void OnLabelsSelectionChanged(object sender, EventArgs e)
        {
            UpdateSubmitState();
        }

        void OnFormFieldChanged(object sender, EventArgs e)
        {
            UpdateSubmitState();
        }

        /// <summary>
        /// Uses index to look up the bold flag and args.Index to pick the item, so callers pass the
        /// same value for both. Any drawing exception is swallowed and the item is left undrawn.
        /// </summary>
        void DrawNotificationItem(ComboBox comboBox, bool[] selected, DrawItemEventArgs args, int index)
        {
            try
            {
                using (SolidBrush solidBrush = new SolidBrush(args.ForeColor))
                {
                    Font font = args.Font;
                    if (selected != null && selected[index])
                    {
                        font = new Font(font, FontStyle.Bold);
                    }
                    args.DrawBackground();
                    var item = (IssueLists.LabeledEntry)comboBox.Items[args.Index];
                    args.Graphics.DrawString(item.Text, font, solidBrush, args.Bounds);
                    args.DrawFocusRectangle();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds the notification list from scratch and clears txtNotification, so earlier
        /// selections are lost. Selection flags are restored only from the issue data below.
        /// </summary>
        void SyncNotifiedUsers(ref BcfModel.DataModel dataModel, ref List<IssueModel.Issue> issues)
        {
            uint num = dataModel.GetUserCount();
            cmbNotification.Items.Clear();
            txtNotification.Clear();
            bool singleIssue = issues.Count == 1;
            for (uint num2 = 0u; num2 < num; num2++)
            {
                MarkupModels.UserRecord userData = dataModel.GetUserAt(num2);
                // Only active users who may both add and remove notified users are offered, so
                // each listed user can be toggled either way.
                if (!userData.IsActive
                    || !userData.HasPermission(IssueOperationCatalog.IssueOperation.operationIssueCreateNotifiedUser)
                    || !userData.HasPermission(IssueOperationCatalog.IssueOperation.operationIssueRemoveNotifiedUser))
                {
                    continue;
                }
                string text = AppConfiguration.GetItemText(dataModel, num2, true);
                int insertIndex = -1;
                // Keeps the list sorted by finding the first item whose Text compares greater. For
                // example, inserting "Bob" into "Ann","Cid" gives index 1. Equal texts land after
                // existing ones, and -1 means append at the end.
                for (int i = 0; i < cmbNotification.Items.Count; i++)
                {
                    if (string.Compare(((IssueLists.LabeledEntry)cmbNotification.Items[i]).Text, text) > 0)
                    {
                        insertIndex = i;
                        break;
                    }
                }
                if (insertIndex <= -1)
                {
                    cmbNotification.Items.Add(new IssueLists.LabeledEntry(text, num2, userData.Name));
                }
                else
                {
                    cmbNotification.Items.Insert(insertIndex, new IssueLists.LabeledEntry(text, num2, userData.Name));
                }
            }
            cmbNotification.DisplayMember = "";
            cmbNotification.ValueMember = "";
            AppConfiguration.LayoutItems(ref cmbNotification, 170);
            // Sized only after the list is complete, so its indexes line up with the items; all
            // flags start false.
            currentSelectedNotifications = new bool[cmbNotification.Items.Count];
            // Pre-marks the issue's current notified users only when editing exactly one existing
            // issue. Entries are matched by Name, and a notified user who was filtered out above
            // stays unmarked.
            if (singleIssue && copyToDoStatus != AppConfiguration.ActionNames.AddIssue)
            {
                for (uint j = 0u; j < issues[0].GetNotifiedUserCount(); j++)
                {
                    string notifiedUser = issues[0].GetNotifiedUser(j).Name;
                    for (int k = 0; k < cmbNotification.Items.Count; k++)
                    {
                        if (((IssueLists.LabeledEntry)cmbNotification.Items[k]).Name == notifiedUser)
                        {
                            currentSelectedNotifications[k] = true;
                            break;
                        }
                    }
                }
            }
            RebuildNotificationText();
        }

        private void OnNotificationItemClicked(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, SelectedIndex -1 becomes 4294967295 as a uint and -1
                // again as an int, so the array access throws and the exception is written to the
                // console.
                uint index = (uint)cmbNotification.SelectedIndex;
                // Each click flips the flag, so clicking the same user twice restores the earlier
                // state before the text is rebuilt.
                currentSelectedNotifications[(int)index] = !currentSelectedNotifications[(int)index];
                RebuildNotificationText();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
    }
}
