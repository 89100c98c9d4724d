using IssueModel;
using Logging;
using SelectionModel;
using Interop.Wrappers.Users;
using BcfModel;
using App.Configuration;
using IssueLists;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using FieldIds;

namespace IssueEditor
{
    internal partial class IssueEditForm : Form
    {
        /// <summary>
        /// Set dialog field Assigned To based on the list of selected issues
        /// </summary>
        /// <param name="selectedTopics">The selected issues.</param>
        /// <param name="dataModel">Model used to look up the user name.</param>
        private void LoadAssignedUser(ref List<Issue> selectedTopics, ref DataModel dataModel)
        {
            uint noValue = uint.MaxValue;
            // uint.MaxValue marks an unassigned issue, so the combo shows the unassigned label
            // only when none of the issues has an assignee.
            if (selectedTopics.All((Issue x) => x.assigned == uint.MaxValue))
            {
                cmbAssignedTo.Text = AppConfiguration.GUI_UNASSIGNED;
                return;
            }
            // If the first issue is unassigned while others are assigned, the selection is mixed
            // and the field is left blank.
            if (selectedTopics[0].isAssigned)
            {
                uint assigned = selectedTopics[0].assigned;
                // uint.MaxValue doubles as the "values differ" marker, the same value used for
                // unassigned.
                uiOrgUserIndex = selectedTopics.All((Issue x) => x.assigned == assigned) ? assigned : noValue;
            }
            else
            {
                uiOrgUserIndex = noValue;
            }
            if (uiOrgUserIndex != noValue)
            {
                sOrgUser = AppConfiguration.GetItemText(dataModel, uiOrgUserIndex, true);
                cmbAssignedTo.Text = sOrgUser;
                return;
            }
            cmbAssignedTo.ResetText();
            cmbAssignedTo.SelectedIndex = -1;
        }

        /// <summary>
        /// Set dialog field Priority based on the list of selected issues
        /// </summary>
        /// <param name="selectedTopics">The selected issues.</param>
        private void LoadPriority(ref List<Issue> selectedTopics)
        {
            uint noValue = uint.MaxValue;
            uint priority = selectedTopics[0].priority;
            // uint.MaxValue in uiOrgPriority means the priorities differ; a real priority equal to
            // uint.MaxValue would be read the same way.
            uiOrgPriority = selectedTopics.All((Issue x) => x.priority == priority) ? priority : noValue;
            if (uiOrgPriority != noValue)
            {
                SelectItemByValue(cmbPriority, uiOrgPriority);
                return;
            }
            cmbPriority.ResetText();
            cmbPriority.SelectedIndex = -1;
        }

        /// <summary>
        /// Set dialog field Deadline value based on the list of selected issues
        /// </summary>
        /// <param name="selectedTopics">The selected issues.</param>
        private void LoadDeadline(ref List<Issue> selectedTopics)
        {
            // Only the first ten characters are compared and parsed, so any time part of a
            // deadline is ignored; a deadline shorter than ten characters throws here.
            string deadline = selectedTopics[0].deadline.Substring(0, 10);
            lblDeadlineValue.Text = string.Empty;
            // With no deadline on the first issue the label stays empty and the picker keeps its
            // current value, even if other issues have deadlines.
            if (deadline == AppConfiguration.NO_DEADLINE)
            {
                return;
            }
            if (!selectedTopics.All((Issue x) => x.deadline.Substring(0, 10) == deadline))
            {
                lblDeadlineValue.Text = string.Empty;
                return;
            }
            DateTime result;
            // A date that does not match the configured format leaves the label empty and the
            // deadline unchecked, as if there were none.
            if (!DateTime.TryParseExact(deadline, AppConfiguration.DATE_DMY_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                return;
            }
            try
            {
                // Assigning the picker can throw for dates outside its allowed range; the catch
                // then clears the label and the deadline is not marked as set.
                dtpDeadline.Value = result.Date;
                if (deadline != AppConfiguration.NO_DEADLINE)
                {
                    lblDeadlineValue.Text = string.Format("{0}", result);
                    SetDeadlineChecked(true);
                }
            }
            catch (Exception)
            {
                lblDeadlineValue.Text = string.Empty;
            }
        }

        /// <summary>
        /// Set dialog field Approvers based on the list of selected issues
        /// </summary>
        /// <param name="selectedTopics">The selected issues.</param>
        private void UpdateApproverSelection(ref List<Issue> selectedTopics)
        {
            // Approvers are compared as sorted lower-case names, so order and letter case do not
            // count: "Bob, ann" matches "Ann, bob".
            uint numberOfApprovers = selectedTopics[0].numberOfApprovers;
            List<string> list = new List<string>();
            for (uint num = 0u; num < numberOfApprovers; num++)
            {
                UserProxy approver = selectedTopics[0].GetApprover(num);
                list.Add(approver.m_pUser.Name.ToLower());
            }
            list.Sort();
            bool sameApprovers = true;
            // Issues with differing approver counts skip the name comparison and fall through to
            // clearing the selection.
            if (selectedTopics.All((Issue x) => x.numberOfApprovers == numberOfApprovers))
            {
                foreach (Issue topic in selectedTopics)
                {
                    List<string> list2 = new List<string>();
                    for (uint num2 = 0u; num2 < numberOfApprovers; num2++)
                    {
                        UserProxy approver2 = topic.GetApprover(num2);
                        list2.Add(approver2.m_pUser.Name.ToLower());
                    }
                    list2.Sort();
                    sameApprovers = list.SequenceEqual(list2);
                    if (!sameApprovers)
                    {
                        break;
                    }
                }
                if (sameApprovers)
                {
                    UpdateApproverText();
                    return;
                }
            }
            // When approvers differ, every approver is unchecked in both the current and original
            // lists so the dialog starts with no approvers.
            SelectableItem[] array = currentSelectedApprovers;
            for (int j = 0; j < array.Length; j++)
            {
                array[j].Selected = false;
            }
            for (int k = 0; k < originalSelectedApprovers.Count; k++)
            {
                originalSelectedApprovers[k] = false;
            }
            txtApprovers.Text = string.Empty;
        }

        /// <summary>
        /// Set a custom selection field based on the list of selected issues
        /// </summary>
        /// <param name="selectedTopics">The selected issues.</param>
        /// <param name="field">The custom field to read.</param>
        /// <param name="ctl">Control to set (ComboBox)</param>
        /// <param name="iOrgValue">Receives the shared value, or int.MaxValue</param>
        private void SelectComboItem(ref List<Issue> selectedTopics, FieldId field, ComboBox ctl, ref int iOrgValue)
        {
            // iOrgValue is left unchanged when the first issue lacks this field; the other issues
            // are not checked.
            if (!selectedTopics[0].HasCustomSelect(field))
            {
                return;
            }
            int noValue = int.MaxValue;
            int customSelect = (int)selectedTopics[0].GetCustomSelect(field);
            // int.MaxValue means the issues disagree; the cast to int and back to uint assumes
            // values fit in an int.
            iOrgValue = (selectedTopics.All((Issue x) => (int)x.GetCustomSelect(field) == customSelect) ? customSelect : noValue);
            if (iOrgValue != noValue)
            {
                SelectItemByValue(ctl, (uint)iOrgValue);
                return;
            }
            ctl.ResetText();
            ctl.SelectedIndex = -1;
        }

        /// <summary>
        /// Select the item of ctl whose value equals iOrgValue
        /// </summary>
        /// <param name="ctl">Control to set (ComboBox)</param>
        /// <param name="iOrgValue">Integer value to set</param>
        private void SelectItemByValue(ComboBox ctl, uint iOrgValue)
        {
            int num = 0;
            // Cleared first so the combo shows nothing when no item carries the value.
            ctl.SelectedIndex = -1;
            foreach (LabeledEntry item in ctl.Items)
            {
                if (item.iValue == iOrgValue)
                {
                    try
                    {
                        // The index counts every item, so it stays aligned with ctl.Items even
                        // after a skipped entry.
                        ctl.SelectedIndex = num;
                        break;
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.LogException(ex);
                    }
                }
                num++;
            }
        }

        /// <summary>
        /// Set a custom text field based on the list of selected issues
        /// </summary>
        /// <param name="selectedTopics">The selected issues.</param>
        /// <param name="field">The custom field to read.</param>
        /// <param name="ctl">Control to set (TextBox)</param>
        /// <param name="sOrgValue">Receives the shared text, or an empty string</param>
        private void LoadCustomText(ref List<Issue> selectedTopics, FieldId field, TextBox ctl, ref string sOrgValue)
        {
            if (!selectedTopics[0].HasCustomText(field))
            {
                return;
            }
            string customText = selectedTopics[0].GetCustomText(field);
            // An empty string here means either differing texts or a shared empty text; both leave
            // the box blank.
            sOrgValue = (selectedTopics.All((Issue x) => x.GetCustomText(field) == customText) ? customText : string.Empty);
            ctl.Text = sOrgValue;
        }
    }
}
