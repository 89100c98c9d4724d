/*
 * Fills and adjusts the issue editor's field controls from a DataModel and the list of issues
 * being edited. The visibility combo box is filled from the model's visibility fields.
 * Required-field star labels are shown or hidden, and required selections are cleared. The four
 * custom field controls are hidden when the model or the first issue does not allow them. The
 * comment snapshot group is moved up and the form shrunk when the bottom issue group is hidden.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using App.Configuration;
using BcfModel;
using FieldIds;
using IssueLists;
using IssueModel;
using static IssueOperationCatalog;
using Messages;
using Resources2;

namespace IssueEditor
{
    internal partial class IssueEditForm : System.Windows.Forms.Form
    {
        #region Logic methods
        /// <summary>
        /// Builds the visibility list. With several issues, every non-empty field is listed and
        /// nothing is selected. With one or no issue, a field is listed if it is available or is
        /// the current one, and the current one is selected by its position in the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateVisibilityOptions(ref DataModel dataModel, bool isExistingIssue, ref List<Issue> issues)
        {
            List<LabeledEntry> list = new List<LabeledEntry>();
            int entryIndex = -1;
            int selectedIndex = -1;
            cmbVisibility.Items.Clear();
            // valueMadeUnavailable can only be true when editing exactly one existing issue whose
            // last publish failed because its visibility value is no longer valid.
            bool singleIssue = issues.Count == 1;
            bool valueMadeUnavailable = false;
            if (isExistingIssue & singleIssue)
            {
                valueMadeUnavailable = issues[0].HasPublishResult && issues[0].PublishResult.MessageCode == MessageCode.messageCodePublishFailedValueMadeUnavailableIssueVisibility;
            }
            uint fieldCount = dataModel.GetIssueVisibilityFieldsCount();
            if (fieldCount <= 0u)
            {
                // With no fields the method ends here, so DataSource, ValueMember and
                // DisplayMember are not assigned.
                return;
            }
            for (uint index = 0u; index < fieldCount; index++)
            {
                string text = dataModel.GetIssueVisibilityField(index);
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }
                if (issues.Count > 1)
                {
                    list.Add(new LabeledEntry(text, index, ""));
                    entryIndex++;
                    continue;
                }
                // A new issue counts as having field 0 as its current value. Example: fields 0–3,
                // field 1 unavailable, current 2: the list holds 0, 2 and 3, and selectedIndex
                // becomes 1.
                uint currentIndex = isExistingIssue ? (uint)issues[0].Visibility : 0u;
                if (currentIndex != index && !dataModel.IsIssueVisibilityFieldAvailable(index))
                {
                    continue;
                }
                // The invalid current value is left out of the list, an error text is stored in
                // sEnumError, and the first listed entry is selected instead.
                if (valueMadeUnavailable && currentIndex == index)
                {
                    sEnumError = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE, PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_VISIBILITY_TYPE), text);
                    selectedIndex = 0;
                    continue;
                }
                list.Add(new LabeledEntry(text, index, ""));
                entryIndex++;
                if (index == currentIndex)
                {
                    selectedIndex = entryIndex;
                }
            }
            cmbVisibility.DataSource = list;
            cmbVisibility.ValueMember = StringTable.Get(37000);
            cmbVisibility.DisplayMember = StringTable.Get(19614);
            // When entries exist but none matched the current value, selectedIndex is still -1, so
            // nothing is selected.
            cmbVisibility.SelectedIndex = list.Count > 0 ? selectedIndex : -1;
        }

        /// <summary>
        /// When the bottom group stays hidden, the snapshot group moves up by that group's height
        /// plus an 8-pixel gap, and the form shrinks by the same height. These shifts are relative
        /// to the current positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LayoutCommentSnapshot(bool showIssueBottom, DataModel dataModel)
        {
            if (showIssueBottom)
            {
                grpIssueBottom.Visible = true;
                return;
            }
            Point location = new Point(grpCommentSnapshot.Location.X, grpCommentSnapshot.Location.Y - grpIssueBottom.Height - 8);
            grpCommentSnapshot.Location = location;
            grpIssueBottom.Visible = false;
            Size = new Size(Size.Width, Size.Height - grpIssueBottom.Height);
        }

        /// <summary>
        /// Star labels follow each field's IsRequired flag only when mWS_Params is enabled and a
        /// model is given. Otherwise only the title star is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRequiredMarkers(ref DataModel dataModel)
        {
            if (AppConfiguration.mWS_Params.IsEnabled && dataModel != null)
            {
                lblTitleStar.Visible = dataModel.GetField(FieldId.fieldIdTitle).IsRequired;
                lblTypeStar.Visible = dataModel.GetField(FieldId.fieldIdType).IsRequired;
                lblAreaStar.Visible = dataModel.GetField(FieldId.fieldIdArea).IsRequired;
                lblMilestoneStar.Visible = dataModel.GetField(FieldId.fieldIdMilestone).IsRequired;
                lblLabelsStar.Visible = dataModel.GetField(FieldId.fieldIdLabels).IsRequired;
                lblPriorityStar.Visible = dataModel.GetField(FieldId.fieldIdPriority).IsRequired;
                lblAssignedToStar.Visible = dataModel.GetField(FieldId.fieldIdOwner).IsRequired;
                lblDeadlineStar.Visible = dataModel.GetField(FieldId.fieldIdDeadline).IsRequired;
                customField1Star.Visible = dataModel.GetField(FieldId.fieldIdCustomSelect1).IsRequired;
                customField2Star.Visible = dataModel.GetField(FieldId.fieldIdCustomSelect2).IsRequired;
                // Stars 3 and 4 belong to the two custom text fields, and stars 1 and 2 to the two
                // custom select fields.
                customField3Star.Visible = dataModel.GetField(FieldId.fieldIdCustomText1).IsRequired;
                customField4Star.Visible = dataModel.GetField(FieldId.fieldIdCustomText2).IsRequired;
                return;
            }
            lblTitleStar.Visible = true;
            lblAssignedToStar.Visible = false;
            lblTypeStar.Visible = false;
            lblAreaStar.Visible = false;
            lblMilestoneStar.Visible = false;
            lblLabelsStar.Visible = false;
            lblPriorityStar.Visible = false;
            lblDeadlineStar.Visible = false;
            customField1Star.Visible = false;
            customField2Star.Visible = false;
            customField3Star.Visible = false;
            customField4Star.Visible = false;
        }

        /// <summary>
        /// Clears only the fields the model marks as required. Optional fields keep their current
        /// values. The two custom text boxes are not touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetFieldValues(DataModel dataModel)
        {
            if (dataModel == null)
            {
                return;
            }
            if (dataModel.GetField(FieldId.fieldIdType).IsRequired)
            {
                cmbType.SelectedIndex = -1;
            }
            if (dataModel.GetField(FieldId.fieldIdArea).IsRequired)
            {
                cmbArea.SelectedIndex = -1;
            }
            if (dataModel.GetField(FieldId.fieldIdMilestone).IsRequired)
            {
                cmbMilestone.SelectedIndex = -1;
            }
            if (dataModel.GetField(FieldId.fieldIdLabels).IsRequired)
            {
                richTextLabels.Clear();
            }
            if (dataModel.GetField(FieldId.fieldIdPriority).IsRequired)
            {
                cmbPriority.SelectedIndex = -1;
            }
            if (dataModel.GetField(FieldId.fieldIdOwner).IsRequired)
            {
                cmbAssignedTo.SelectedIndex = -1;
                // Both the selection and the typed text are cleared, so no name remains in the
                // editable part of the combo box.
                cmbAssignedTo.Text = "";
            }
            if (dataModel.GetField(FieldId.fieldIdDeadline).IsRequired)
            {
                // sCurrentDeadline is set to the no-deadline value before SetDeadline(null) runs.
                sCurrentDeadline = AppConfiguration.NO_DEADLINE;
                SetDeadline(null);
            }
            if (dataModel.GetField(FieldId.fieldIdCustomSelect1).IsRequired)
            {
                customField1ComboBox.SelectedIndex = -1;
            }
            if (dataModel.GetField(FieldId.fieldIdCustomSelect2).IsRequired)
            {
                customField2ComboBox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Only hides controls and never sets Visible to true. A pair stays visible only if the
        /// model shows the field and the first issue, if any, allows changing it. Issues after the
        /// first are not checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyCustomFieldVisibility(DataModel dataModel, ref List<Issue> issues)
        {
            // With an empty list or a null first issue, only the model's IsVisible flags decide.
            bool hasIssue = issues.Count > 0 && issues[0] != null;
            if (!dataModel.GetField(FieldId.fieldIdCustomSelect1).IsVisible || (hasIssue && !issues[0].IsOperationAllowed(IssueOperation.operationIssueChangeCustomSelectField1)))
            {
                customField1ComboBox.Visible = false;
                customField1Label.Visible = false;
            }
            if (!dataModel.GetField(FieldId.fieldIdCustomSelect2).IsVisible || (hasIssue && !issues[0].IsOperationAllowed(IssueOperation.operationIssueChangeCustomSelectField2)))
            {
                customField2ComboBox.Visible = false;
                customField2Label.Visible = false;
            }
            if (!dataModel.GetField(FieldId.fieldIdCustomText1).IsVisible || (hasIssue && !issues[0].IsOperationAllowed(IssueOperation.operationIssueChangeCustomTextField1)))
            {
                customField3TextBox.Visible = false;
                customField3Label.Visible = false;
            }
            if (!dataModel.GetField(FieldId.fieldIdCustomText2).IsVisible || (hasIssue && !issues[0].IsOperationAllowed(IssueOperation.operationIssueChangeCustomTextField2)))
            {
                customField4TextBox.Visible = false;
                customField4Label.Visible = false;
            }
        }
        #endregion
    }
}
