/*
 * Fills the issue editor's custom-field controls. LoadCustomFields sets the four captions, passes
 * each of the two select fields to FillCustomSelectComboBox, copies the two text values from the
 * first issue, and then applies visibility. The combo filler builds labeled entries from the
 * field's values and keeps entry 0 first while sorting the rest by label. It then reselects the
 * entry that matches the issue's stored index, or the field default. With several issues, stored
 * values are read from the first issue only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using Comparers;
using FieldIds;
using FieldValues;
using IssueLists;
using IssueModel;
using Markup;
using Messages;

namespace IssueEditor
{
    internal partial class IssueEditForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds comboBox from scratch. Each entry carries its value index, so the selection is
        /// matched by that index and not by list position, which changes after sorting.
        /// </summary>
        private void FillCustomSelectComboBox(
            DataModels.DataModel dataModel,
            ref BcfModel.DataModel bcfModel,
            bool useIssueValues,
            ref List<Issue> issues,
            FieldId fieldId,
            CustomSelectField field,
            ComboBox comboBox)
        {
            var entries = new List<LabeledEntry>();
            comboBox.DataSource = null;
            comboBox.Items.Clear();
            bool singleIssue = issues.Count == 1;
            bool isRequired = bcfModel.GetCustomField(fieldId).IsRequired;

            // True only when a single issue is edited and its publish message says this particular
            // select field's chosen value became unavailable; the loop then sets sEnumError with
            // the field name and that value's label.
            bool valueMadeUnavailable = false;
            if (useIssueValues && singleIssue)
            {
                bool select1Failed = fieldId == FieldId.fieldIdCustomSelect1
                    && issues[0].HasPublishMessage
                    && issues[0].PublishMessage.Code == MessageCode.messageCodePublishFailedValueMadeUnavailableIssueCustomSelect1;
                bool select2Failed = fieldId == FieldId.fieldIdCustomSelect2
                    && issues[0].HasPublishMessage
                    && issues[0].PublishMessage.Code == MessageCode.messageCodePublishFailedValueMadeUnavailableIssueCustomSelect2;
                valueMadeUnavailable = issues[0].HasPublishMessage && (select1Failed || select2Failed);
            }

            uint valueCount = field.ValueCount;
            // With no values the method stops here, which leaves the combo box empty because it
            // was already cleared above.
            if (valueCount == 0)
            {
                return;
            }

            int fixedCount = 0;
            uint defaultIndex = field.DefaultIndex;
            // An optional field whose default index is uint.MaxValue falls back to entry 0.
            if (!field.IsRequired && defaultIndex == uint.MaxValue)
            {
                defaultIndex = 0;
            }

            // The issue's stored index takes precedence. For example, a field with default 2 and
            // no stored value preselects index 2.
            uint selectedIndex = useIssueValues && issues[0].HasSelectValue(fieldId)
                ? issues[0].GetSelectIndex(fieldId)
                : defaultIndex;

            for (uint index = 0; index < valueCount; index++)
            {
                var element = (MarkupElement)field.GetValue(index);
                string label = (string)element.Value;
                if (string.IsNullOrEmpty(label))
                {
                    continue;
                }

                if (issues.Count > 1)
                {
                    // Values that are no longer available are still listed when they are the
                    // current selection, so an existing choice stays visible. With several issues,
                    // entry 0 is kept even for required fields.
                    if (element.IsAvailable || index == selectedIndex)
                    {
                        entries.Add(new LabeledEntry(label, index, ""));
                        if (index == 0)
                        {
                            fixedCount = 1;
                        }
                    }
                }
                else
                {
                    if (valueMadeUnavailable && selectedIndex == index)
                    {
                        sEnumError = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE, new object[] { field.Name, label });
                    }

                    // For a single issue, a required field drops entry 0, so it is neither listed
                    // nor pinned and the user must choose another value.
                    if ((element.IsAvailable || index == selectedIndex) && !(isRequired && index == 0))
                    {
                        entries.Add(new LabeledEntry(label, index, ""));
                        if (index == 0)
                        {
                            fixedCount = 1;
                        }
                    }
                }
            }

            // Entry 0, when present, stays first and the rest are sorted by label. For example,
            // [first0, Zed1, Alpha2] becomes [first0, Alpha2, Zed1].
            LabeledEntry[] sortedEntries = entries.ToArray();
            entries.Skip(fixedCount)
                .Take(entries.Count - fixedCount)
                .OrderBy(entry => entry, new LabelComparer())
                .ToArray()
                .CopyTo(sortedEntries, fixedCount);

            comboBox.DataSource = sortedEntries;
            comboBox.DisplayMember = EncodedString(37000);
            comboBox.ValueMember = EncodedString(19614);
            // Cleared first so that nothing is selected if no entry matches selectedIndex.
            comboBox.SelectedIndex = -1;

            int position = 0;
            foreach (LabeledEntry entry in comboBox.Items)
            {
                if (entry.Index == selectedIndex)
                {
                    // A failed selection is logged and the scan continues; the method returns at
                    // the first match that succeeds.
                    try
                    {
                        comboBox.SelectedIndex = position;
                        return;
                    }
                    catch (Exception exception)
                    {
                        LogException(exception);
                    }
                }

                position++;
            }
        }

        private void LoadCustomFields(
            DataModels.DataModel dataModel,
            ref BcfModel.DataModel bcfModel,
            bool useIssueValues,
            ref List<Issue> issues)
        {
            CustomSelectField customSelect1 = (CustomSelectField)bcfModel.GetCustomField(FieldId.fieldIdCustomSelect1);
            CustomSelectField customSelect2 = (CustomSelectField)bcfModel.GetCustomField(FieldId.fieldIdCustomSelect2);
            CustomSelectField customText1 = (CustomSelectField)bcfModel.GetCustomField(FieldId.fieldIdCustomText1);
            CustomSelectField customText2 = (CustomSelectField)bcfModel.GetCustomField(FieldId.fieldIdCustomText2);

            // An empty configured name falls back to the localized default caption.
            customField1Label.Text = customSelect1.Name == string.Empty ? PRIVIVEX.Localization.GetText(AppConfiguration.GUI_LBL_CUSTOM_ONE) : customSelect1.Name;
            customField2Label.Text = customSelect2.Name == string.Empty ? PRIVIVEX.Localization.GetText(AppConfiguration.GUI_LBL_CUSTOM_TWO) : customSelect2.Name;
            customField3Label.Text = customText1.Name == string.Empty ? PRIVIVEX.Localization.GetText(AppConfiguration.GUI_LBL_CUSTOM_THREE) : customText1.Name;
            customField4Label.Text = customText2.Name == string.Empty ? PRIVIVEX.Localization.GetText(AppConfiguration.GUI_LBL_CUSTOM_FOUR) : customText2.Name;

            FillCustomSelectComboBox(dataModel, ref bcfModel, useIssueValues, ref issues, FieldId.fieldIdCustomSelect1, customSelect1, customField1ComboBox);
            FillCustomSelectComboBox(dataModel, ref bcfModel, useIssueValues, ref issues, FieldId.fieldIdCustomSelect2, customSelect2, customField2ComboBox);

            // The text boxes keep their current contents when there is no first issue.
            if (issues.Count > 0 && issues[0] != null)
            {
                customField3TextBox.Text = issues[0].HasTextValue(FieldId.fieldIdCustomText1) ? issues[0].GetTextValue(FieldId.fieldIdCustomText1) : "";
                customField4TextBox.Text = issues[0].HasTextValue(FieldId.fieldIdCustomText2) ? issues[0].GetTextValue(FieldId.fieldIdCustomText2) : "";
            }

            // Visibility is applied only after all the controls have been filled.
            ApplyCustomFieldVisibility(bcfModel, ref issues);
        }
    }
}
