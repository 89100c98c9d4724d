/*
 * Drives the mandatory-field and custom-field parts of the issue import dialog from an issue data
 * model, reading every field through extensions.GetField with a FieldId. LoadCustomFields names
 * the four custom fields, fills the two choice combos through PopulateChoiceCombo, and then hides
 * custom controls whose field has no value. ApplyMandatoryStars shows a star for each field the
 * model marks mandatory and shows the legend only when at least one star is shown. AlignStarLabels
 * pairs each star with the label of the same field, and custom star N always goes with custom
 * label N.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Navisworks.Api.Clash;
using App.Configuration;
using FieldIds;

namespace BCF_Manager
{
    /// <summary>
    /// Form-Window for the import of the issue properties.
    /// </summary>
    public partial class DlgImportIssueProperties : Form
    {
        #region Private sub-routine(s)...
        #region Import of the issue properties...

        /// <summary>
        /// Highlight the mandatory fields in the user interface.
        /// </summary>
        /// <param name="extensions"></param>
        private void ApplyMandatoryStars(ref BcfModel.IssueDataModel extensions)
        {
            // A null model returns before any star or legend is touched, so they keep whatever
            // visibility they had.
            if (extensions == null)
            {
                return;
            }

            // Standard issue properties.
            lblTypeStar.Visible = extensions.GetField(FieldId.fieldIdType).IsMandatory;
            lblAreaStar.Visible = extensions.GetField(FieldId.fieldIdArea).IsMandatory;
            lblMilestoneStar.Visible = extensions.GetField(FieldId.fieldIdMilestone).IsMandatory;
            lblLabelsStar.Visible = extensions.GetField(FieldId.fieldIdLabels).IsMandatory;
            lblPriorityStar.Visible = extensions.GetField(FieldId.fieldIdPriority).IsMandatory;
            lblDeadlineStar.Visible = extensions.GetField(FieldId.fieldIdDeadline).IsMandatory;

            // Custom issue properties.
            customField1Star.Visible = extensions.GetField(FieldId.fieldIdCustomSelect1).IsMandatory;
            customField2Star.Visible = extensions.GetField(FieldId.fieldIdCustomSelect2).IsMandatory;
            customField3Star.Visible = extensions.GetField(FieldId.fieldIdCustomText1).IsMandatory;
            customField4Star.Visible = extensions.GetField(FieldId.fieldIdCustomText2).IsMandatory;

            // These are the same ten lookups as above, so the legend and its star appear exactly
            // when at least one field star is shown. For example, if only Deadline is mandatory,
            // lblDeadlineStar and both legend labels become visible.
            var anyMandatory =
                    extensions.GetField(FieldId.fieldIdType).IsMandatory
                ||  extensions.GetField(FieldId.fieldIdArea).IsMandatory
                ||  extensions.GetField(FieldId.fieldIdMilestone).IsMandatory
                ||  extensions.GetField(FieldId.fieldIdLabels).IsMandatory
                ||  extensions.GetField(FieldId.fieldIdPriority).IsMandatory
                ||  extensions.GetField(FieldId.fieldIdDeadline).IsMandatory
                ||  extensions.GetField(FieldId.fieldIdCustomSelect1).IsMandatory
                ||  extensions.GetField(FieldId.fieldIdCustomSelect2).IsMandatory
                ||  extensions.GetField(FieldId.fieldIdCustomText1).IsMandatory
                ||  extensions.GetField(FieldId.fieldIdCustomText2).IsMandatory;

            lblMandatoryFields.Visible = anyMandatory;
            lblMandatoryFieldsStar.Visible = anyMandatory;
        }

        /// <summary>
        /// Place the star labels beside their field labels.
        /// </summary>
        private void AlignStarLabels()
        {
            // Standard issue properties.
            AlignLabelBeside(lblTypeStar, lblType);
            // The star label is always the first argument and its field label the second.
            AlignLabelBeside(lblAreaStar, lblArea);
            AlignLabelBeside(lblMilestoneStar, lblMilestone);
            AlignLabelBeside(lblLabelsStar, lblLabels);
            AlignLabelBeside(lblPriorityStar, lblPriority);
            AlignLabelBeside(lblDeadlineStar, lblDeadline);

            // Custom issue properties.
            AlignLabelBeside(customField1Star, customField1Label);
            // Stars 3 and 4 pair with the labels of the controls that are filled as text boxes,
            // not combos.
            AlignLabelBeside(customField2Star, customField2Label);
            AlignLabelBeside(customField3Star, customField3Label);
            AlignLabelBeside(customField4Star, customField4Label);
        }

        /// <summary>
        /// Hide the custom issue properties that are not in use.
        /// </summary>
        /// <param name="extensions"></param>
        private void HideUnusedCustomFields(BcfModel.IssueDataModel extensions)
        {
            // Custom issue properties.
            if (extensions.GetField(FieldId.fieldIdCustomSelect1).HasValue == false)
            {
                // The control and its caption are hidden together so no caption is left without
                // its input. Nothing here sets Visible back to true, so a field hidden once stays
                // hidden even if later data gives it a value.
                customField1ComboBox.Visible = false;
                customField1Label.Visible = false;
            }
            if (extensions.GetField(FieldId.fieldIdCustomSelect2).HasValue == false)
            {
                customField2ComboBox.Visible = false;
                customField2Label.Visible = false;
            }
            if (extensions.GetField(FieldId.fieldIdCustomText1).HasValue == false)
            {
                customField3TextBox.Visible = false;
                customField3Label.Visible = false;
            }
            if (extensions.GetField(FieldId.fieldIdCustomText2).HasValue == false)
            {
                customField4TextBox.Visible = false;
                customField4Label.Visible = false;
            }
        }

        /// <summary>
        /// Add the elements to the combo boxes.
        /// </summary>
        /// <param name="request">The current request.</param>
        /// <param name="extensions">The data model of the issue.</param>
        /// <param name="fieldType">Type of the field.</param>
        /// <param name="field">The custom field from which to read the elements.</param>
        /// <param name="comboBox">The currently active ComboBox.</param>
        private void PopulateChoiceCombo(SessionFactory.SessionRequest request, ref BcfModel.IssueDataModel extensions,
            FieldId fieldType, FieldValues.CustomSelectField field, ComboBox comboBox)
        {
            // Entries are rebuilt from scratch on each call.
            List<IssueLists.LabeledEntry> comboBoxEntries = new List<IssueLists.LabeledEntry>();
            comboBox.Items.Clear();

            // The count is unsigned, so the check only catches zero. A field with no elements
            // leaves the combo cleared and its DataSource unchanged.
            var objectsCount = field.ElementCount;
            if (objectsCount <= 0U)
            {
                return;
            }

            uint selectedElement = field.SelectedElement;
            // An optional field with no selection (uint.MaxValue) falls back to element 0, so the
            // combo opens on the entry of element 0 instead of on no entry.
            if (field.IsMandatory == false && selectedElement == uint.MaxValue)
            {
                selectedElement = 0U;
            }

            string actualItem;
            IssueLists.LabeledEntry selectedEntry = null;

            uint i;
            // An entry is kept only if its text is non-empty and the element is either active or
            // the current selection. This way a deactivated choice that is already selected stays
            // listable. Each entry stores its element index i, so a chosen entry maps back to its
            // element. Example: elements A (active), "" (active) and C (inactive) with selection 2
            // give entries A(0) and C(2), and C is the selected entry.
            for (i = 0; i < objectsCount; ++i)
            {
                var element = (Markup.MarkupElement)field.GetElement(i);
                actualItem = (string)element.Value;
                if (string.IsNullOrEmpty(actualItem) == false && (element.IsActive || i == selectedElement))
                {
                    var entry = new IssueLists.LabeledEntry(actualItem, i, "");
                    comboBoxEntries.Add(entry);
                    if (i == selectedElement)
                    {
                        // selectedEntry stays null when the selected element has empty text, is
                        // inactive and not selected, or lies beyond the element count.
                        selectedEntry = entry;
                    }
                }
            }

            // The first entry keeps its place and only the rest are ordered by LabelComparer. For
            // example, three entries become entry 0 followed by the other two in comparer order.
            var sortedEntries = comboBoxEntries.Take(1).Concat(comboBoxEntries.Skip(1).OrderBy(
                x => x, new Comparers.LabelComparer())).ToList();
            comboBox.DataSource = sortedEntries;
            // ValueMember and DisplayMember point at the entry's Value (element index) and Text
            // properties.
            comboBox.ValueMember = "Value";
            comboBox.DisplayMember = "Text";

            // A mandatory field opens with no selection, so the user has to choose explicitly. An
            // optional field selects the entry of its selected element. IndexOf yields -1 when
            // selectedEntry is null, because the list holds no null entries, so the combo then
            // also shows nothing.
            comboBox.SelectedIndex = field.IsMandatory ? -1 : sortedEntries.IndexOf(selectedEntry);
        }

        /// <summary>
        /// Set the names and the choices of the custom issue properties.
        /// </summary>
        /// <param name="request">The current request.</param>
        /// <param name="extensions">The data model of the issue.</param>
        private void LoadCustomFields(SessionFactory.SessionRequest request, ref BcfModel.IssueDataModel extensions)
        {
            // All four custom fields are read as CustomSelectField so that their Label, and for
            // the first two their elements, can be used.
            var customOne = (FieldValues.CustomSelectField)extensions.GetField(FieldId.fieldIdCustomSelect1);
            var customTwo = (FieldValues.CustomSelectField)extensions.GetField(FieldId.fieldIdCustomSelect2);
            var customThree = (FieldValues.CustomSelectField)extensions.GetField(FieldId.fieldIdCustomText1);
            var customFour = (FieldValues.CustomSelectField)extensions.GetField(FieldId.fieldIdCustomText2);

            // Custom issue properties.
            customField1Label.Text = customOne.Label == string.Empty ?
                LanguageUtils.Instance.GetMessage(AppConfiguration.GUI_LBL_CUSTOM_ONE) :
                customOne.Label;

            // Only an empty label falls back to the localized default caption. Any other label
            // from the model is shown as is.
            customField2Label.Text = customTwo.Label == string.Empty ?
                LanguageUtils.Instance.GetMessage(AppConfiguration.GUI_LBL_CUSTOM_TWO) :
                customTwo.Label;

            customField3Label.Text = customThree.Label == string.Empty ?
                LanguageUtils.Instance.GetMessage(AppConfiguration.GUI_LBL_CUSTOM_THREE) :
                customThree.Label;

            customField4Label.Text = customFour.Label == string.Empty ?
                LanguageUtils.Instance.GetMessage(AppConfiguration.GUI_LBL_CUSTOM_FOUR) :
                customFour.Label;

            // Only the two select fields are loaded into combos. The third and fourth fields get
            // only their captions here.
            PopulateChoiceCombo(request, ref extensions, FieldId.fieldIdCustomSelect1, customOne, customField1ComboBox);
            PopulateChoiceCombo(request, ref extensions, FieldId.fieldIdCustomSelect2, customTwo, customField2ComboBox);

            // Hiding runs last, after labels and combos are set, so it acts on fully loaded
            // controls.
            HideUnusedCustomFields(extensions);
        }

        #endregion
        #endregion

    }
}
