/*
 * Fills the issue edit form from one or more selected issues and records the values shown, so that
 * later edits can be compared against them. PopulateFields runs a fixed sequence of Show/Load
 * steps. Each step reads the first issue and, for shared fields, checks whether every selected
 * issue agrees. When they disagree, the control is left blank and the stored original becomes a
 * sentinel: uint.MaxValue, int.MaxValue or an empty string. LoadOriginalValues snapshots these and
 * other form values into the sOrg/uiOrg/iOrg fields; it writes some of the same fields as the Show
 * steps, so whichever runs later decides them. The approver handlers keep
 * currentSelectedApprovers, the cmbApprovers item order and txtApprovers in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using BcfModel;
using BCFForms;
using FieldIds;
using IssueLists;
using IssueModel;
using SelectionModel;

namespace IssueEditor
{
    //---------------------------------------------------------------------------------------------------------------------------------

    internal partial class IssueEditForm:Form
    {
        //---------------------------------------------------------------------------------------------------------------------------------

        private void ToggleApproverSelection(object sender, EventArgs e)
        {
            try
            {
                if (currentSelectedApprovers != null)
                {
                 // SelectedIndex is cast unchecked, so -1 (nothing selected) becomes uint.MaxValue
                 // and the indexing throws; the catch below then reports it through
                 // ExceptionHandler. Array slot i is taken to be combo item i.
                 uint uiApproverIdx = (uint)cmbApprovers.SelectedIndex;
                currentSelectedApprovers[uiApproverIdx].IsSelected = !currentSelectedApprovers[uiApproverIdx].IsSelected;
                    // Rebuilding the text also re-evaluates the issue status, through
                    // UpdateApproverText.
                    UpdateApproverText();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex);
            }
        }

        //---------------------------------------------------------------------------------------------------------------------------------

        private void UpdateApproverText()
        {
            // The text is rebuilt from scratch on each call, so it always mirrors the current
            // flags rather than appending to earlier output.
            txtApprovers.Text = "";
            if (currentSelectedApprovers == null)
            {
                // A null array leaves the box empty and skips ChangeIssueStatus entirely.
                return;
            }

            // Output order follows array order. For example, with A selected, B unselected and C
            // selected and partial, the text becomes A, then the separator, then C followed by the
            // mark.
            for (uint u = 0; u < currentSelectedApprovers.Length; u++)
            {
                if (currentSelectedApprovers[u].IsSelected)
                {
                    // Labels come from the combo items at the same index; an item that is not a
                    // LabeledEntry makes this cast throw.
                    string sApprover = ((LabeledEntry)cmbApprovers.Items[(int)u]).Label;
                    if (currentSelectedApprovers[u].IsPartial)
                    {
                        sApprover = sApprover + "APPROVER_MARK";
                    }
                    // The separator is added only before the second and later names, so there is
                    // never a leading separator.
                    if (!string.IsNullOrEmpty(txtApprovers.Text))
                    {
                        txtApprovers.Text = txtApprovers.Text + "APPROVER_SEPARATOR";
                    }
                    txtApprovers.Text = txtApprovers.Text + sApprover;
                }
            }
            ChangeIssueStatus();
        }
        //---------------------------------------------------------------------------------------------------------------------------------

        private void DrawApproverItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // By using Sender, one method could handle multiple ComboBoxes
                ComboBox cmbApproversFrm = (ComboBox)sender;

                // The selection flags are copied into a plain bool array because
                // DrawNotificationItem takes flags rather than approver objects. If
                // currentSelectedApprovers is null, the resulting exception is swallowed below and
                // the item is simply not drawn.
                bool[] ApproversArray = new bool[currentSelectedApprovers.Length];
                for (uint ui = 0; ui < currentSelectedApprovers.Length; ui++)
                {
                    ApproversArray[ui] = currentSelectedApprovers[ui].IsSelected;
                    }
                // e.Index can be -1 when the combo has no current item; it is passed through
                // unchanged.
                int nItemNumber = e.Index;
                DrawNotificationItem(cmbApproversFrm, ApproversArray, e, nItemNumber);
            }
            catch (Exception)
            {
                // No exception handling
                // They are here only for safety for unexpected runtime errors.
            }
        }

        //---------------------------------------------------------------------------------------------------------------------------------

        private void OpenHelpLink(object sender, EventArgs e)
        {
            try
            {
                string sCurrentVersion = XmlUtils.GetAssemblyVersion();

                // The help address is built from the site constant, the running assembly version
                // and the help path, wrapped in the delimiter strings. Any failure to start the
                // process is ignored silently.
                System.Diagnostics.Process.Start("HYPERLINK_DELIMITER" + AppConfiguration.TEXT_URL_BIMCOLLAB_COM + sCurrentVersion + AppConfiguration.TEXT_WEBSITE_HELP_ONLINE_OFFLINE + "HYPERLINK_DELIMITER");
            }
            catch (Exception)
            {
                // Access to system resources failed
            }
        }

        //---------------------------------------------------------------------------------------------------------------------------------

        private void CloseForm(object sender, EventArgs e)
        {
            // Closing does nothing beyond recomputing the issue status.
            ChangeIssueStatus();
        }


        //---------------------------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Stores the original values of the selected issues, used to detect the changes made in the form
        /// </summary>
        /// <param name="bcfCollection">Selected issues to get the data from</param>
        /// <param name="xmlout">Data model used to resolve names</param>
        /// <param name="bAllIssues">Store default values instead of the values of the first issue?</param>
        private void LoadOriginalValues(
            ref List<Issue> bcfCollection,
            ref DataModel xmlout,
            Boolean bAllIssues)
        {
            // Title, description, comment, labels, notified users and approvers are read back from
            // the form controls, not from the issue, so they capture whatever the form currently
            // shows.
            sOrgTitle = GetTitle();
            sOrgDescription = GetDescription();
            // In all-issues mode, every numeric original is 0 regardless of the issues' actual
            // values.
            uiOrgVisibility = bAllIssues ? 0u : bcfCollection[0].GetVisibility();
            uiOrgType = bAllIssues ? 0u : bcfCollection[0].GetTypeIndex();
            iOrgArea = (int)(bAllIssues ? 0u : bcfCollection[0].GetArea());
            uiOrgMilestone = bAllIssues ? 0u : bcfCollection[0].GetMilestone();
            sOrgMilestone = bAllIssues ? string.Empty : xmlout.GetMilestoneStr(bcfCollection[0].GetMilestone());
            uiOrgPriority = bAllIssues ? 0u : bcfCollection[0].GetPriority();
            // This is a nested conditional: all-issues mode gives 0; otherwise the first issue's
            // value is used if the custom select is defined, and 0 if it is not.
            iOrgCustomField1 = bAllIssues ? 0 : bcfCollection[0].IsCustomSelectDefined(FieldId.fieldIdCustomSelect1) ? (int)bcfCollection[0].GetCustomSelect(FieldId.fieldIdCustomSelect1) : 0;
            iOrgCustomField2 = bAllIssues ? 0 : bcfCollection[0].IsCustomSelectDefined(FieldId.fieldIdCustomSelect2) ? (int)bcfCollection[0].GetCustomSelect(FieldId.fieldIdCustomSelect2) : 0;
            // Custom text originals follow the same pattern, with an empty string standing for an
            // undefined value.
            sOrgCustomField3 = bAllIssues ? "" : bcfCollection[0].IsCustomTextDefined(FieldId.fieldIdCustomText1) ? bcfCollection[0].GetCustomText(FieldId.fieldIdCustomText1) : "";
            sOrgCustomField4 = bAllIssues ? "" : bcfCollection[0].IsCustomTextDefined(FieldId.fieldIdCustomText2) ? bcfCollection[0].GetCustomText(FieldId.fieldIdCustomText2) : "";
            if (bAllIssues)
            {
                uiOrgUserIndex = 0;
                sOrgUser = string.Empty;
            }
            else if (bcfCollection[0].IsCreationAuthorDefined())
            {
                uiOrgUserIndex = bcfCollection[0].GetCreationAuthorIdx();
                sOrgUser = AppConfiguration.GetItemText(xmlout, uiOrgUserIndex, true);
            }
            else
            {
                // uint.MaxValue marks "no creation author", which keeps it distinct from the 0
                // used in all-issues mode.
                uiOrgUserIndex = uint.MaxValue;
                sOrgUser = string.Empty;
            }
            uiOrgDeadline = GetDeadlineTimestamp();
            // Only the first ten characters of the deadline string are kept; a shorter string
            // would make Substring throw.
            sOrgDeadline = bAllIssues ? AppConfiguration.NO_DEADLINE : bcfCollection[0].GetDeadline().Substring(0, 10);
            sOrgComment = GetComment();
            sOrgLabels = GetLabels();
            sOrgNotifiedUsers = GetNotificationText();
            sOrgApprovers = GetApprovers();
            // The viewpoint and snapshot state is copied so that replacing or deleting the
            // viewpoint counts as a change.
            sOrgViewpointGuid = sViewpointGuid;
            bOrgSnapshotReplaced = bSnapshotReplaced;
            bOrgViewpointDeleted = bViewpointDeleted;
        }

        //---------------------------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Sets the data from the BCF structure to the form
        /// </summary>
        /// <param name="bcfCollection">BCF structure to get the data from</param>
        /// <param name="xmlout">Data model used to resolve names</param>
        private void PopulateFields(
            ref List<Issue> bcfCollection, ref DataModel xmlout)
        {
            // At least one issue is required, because every step indexes bcfCollection[0].
            ClearSubject();
            ShowIssueStatus(ref bcfCollection);
            ShowDescription(ref bcfCollection);
            ShowType(ref bcfCollection);
            ShowArea(ref bcfCollection);
            ShowMilestone(ref bcfCollection, ref xmlout);
            LoadPriority(ref bcfCollection);
            LoadAssignedUser(ref bcfCollection, ref xmlout);
            UpdateApproverSelection(ref bcfCollection);
            LoadDeadline(ref bcfCollection);
            // The original fields are passed by ref so the helper can write the value it loads
            // into them.
            SelectComboItem(ref bcfCollection, FieldId.fieldIdCustomSelect1, customField1ComboBox, ref iOrgCustomField1);
            SelectComboItem(ref bcfCollection, FieldId.fieldIdCustomSelect2, customField2ComboBox, ref iOrgCustomField2);
            LoadCustomText(ref bcfCollection, FieldId.fieldIdCustomText1, customField3TextBox, ref sOrgCustomField3);
            LoadCustomText(ref bcfCollection, FieldId.fieldIdCustomText2, customField4TextBox, ref sOrgCustomField4);
        }

        //---------------------------------------------------------------------------------------------------------------------------------

        private void ClearSubject()
        {
            txtSubjectTopic.Text = string.Empty;
        }

        //---------------------------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Sets the data from the BCF structure into the UI
        /// </summary>
        /// <param name="bcfCollection">BCF structure to get the data from</param>
        private void ShowIssueStatus(ref List<Issue> bcfCollection)
        {
            uint status = bcfCollection[0].GetStatus();
            // If every status equals the first one, that status is kept; for example, statuses 2,
            // 2 and 3 give uint.MaxValue.
            newStatus = bcfCollection.All(issue => issue.GetStatus() == status) ? status : uint.MaxValue;
            // For mixed statuses, the label shows the prefix and separator followed by an empty
            // status.
            string sStatus = newStatus == uint.MaxValue ? string.Empty : bcfCollection[0].GetStatusText();
            lblIssueStatus.Text = AppConfiguration.TEXT_STATUS.ToString() + "STATUS_SEPARATOR" + sStatus;
        }

        //---------------------------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Overwrites the description in the UI based on the selected issues
        /// </summary>
        /// <param name="bcfCollection">Collection of issues</param>
        private void ShowDescription(ref List<Issue> bcfCollection)
        {
            string description = bcfCollection[0].GetDescription();
            // Mixed descriptions give an empty original and an empty box. The stored original
            // keeps the issue's own line endings.
            sOrgDescription = bcfCollection.All(issue => issue.GetDescription() == description) ? description : string.Empty;
            // Line feeds are converted only for display, so the text box shows line breaks the
            // Windows way.
            txtDescription.Text = sOrgDescription.Replace(AppConfiguration.NORMAL_LF, AppConfiguration.WINDOWS_LF);
        }

        //---------------------------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Sets type string data from the BCF structure to the type combo box
        /// </summary>
        /// <param name="bcfCollection">BCF structure to get the data from</param>
        private void ShowType(ref List<Issue> bcfCollection)
        {
            uint type = bcfCollection[0].GetTypeIndex();
            // uint.MaxValue stands for "types differ" and leaves the combo with no selection.
            uiOrgType = bcfCollection.All(issue => issue.GetTypeIndex() == type) ? type : uint.MaxValue;
            if (uiOrgType != uint.MaxValue)
            {
                SelectItemByValue(cmbType, uiOrgType);
            }
            else
            {
                // Set to default (undefined) values
                cmbType.ResetText();
                // Resetting the text alone would leave any old selection in place; setting the
                // index to -1 clears both the text and the selection.
                cmbType.SelectedIndex = -1;
            }
        }

        //---------------------------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Sets the area the the UI from the selected issues
        /// </summary>
        /// <param name="bcfCollection">Collection of issues</param>
        private void ShowArea(ref List<Issue> bcfCollection)
        {
            // When the workspace parameters are disabled, the area control and iOrgArea are left
            // untouched.
            if (AppConfiguration.mWS_Params.IsEnabled)
            {
                uint area = bcfCollection[0].GetArea();
                // Area uses int.MaxValue as its sentinel because iOrgArea is an int, unlike the
                // uint fields used elsewhere.
                iOrgArea = bcfCollection.All(issue => issue.GetArea() == area) ? (int)area : int.MaxValue;
                if (iOrgArea != int.MaxValue)
                {
                    // OnSubmitClicked is detached so that the programmatic selection does not fire
                    // it, and it is reattached right after.
                    cmbArea.SelectedIndexChanged -= OnSubmitClicked;
                    SelectItemByValue(cmbArea, (uint)iOrgArea);
                    cmbArea.SelectedIndexChanged += OnSubmitClicked;
                }
                else
                {
                    // Set to default (undefined) values
                    cmbArea.ResetText();
                    // Clearing the index leaves the area combo blank when the selected issues
                    // disagree.
                    cmbArea.SelectedIndex = -1;
                }
            }
        }

        //---------------------------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Sets the data from the BCF structure to the milestone string
        /// </summary>
        /// <param name="bcfCollection">BCF structure to the get the data from</param>
        /// <param name="xmlout">Data model used to resolve the milestone name</param>
        private void ShowMilestone(ref List<Issue> bcfCollection, ref DataModel xmlout)
        {
            uint milestone = bcfCollection[0].GetMilestone();
            uiOrgMilestone = bcfCollection.All(issue => issue.GetMilestone() == milestone) ? milestone : uint.MaxValue;
            if (uiOrgMilestone != uint.MaxValue)
            {
                // The milestone name is resolved through the data model and assigned as text,
                // rather than being selected by value.
                sOrgMilestone = xmlout.GetMilestoneStr(bcfCollection[0].GetMilestone());
                cmbMilestone.Text = sOrgMilestone;
            }
            else
            {
                // Set to default (undefined) values
                cmbMilestone.ResetText();
                // Mixed milestones leave the combo blank, while sOrgMilestone keeps whatever value
                // it held before.
                cmbMilestone.SelectedIndex = -1;
            }
        }
    }
    //---------------------------------------------------------------------------------------------------------------------------------
}
