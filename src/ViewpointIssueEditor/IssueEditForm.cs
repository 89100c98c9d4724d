/*
 * Sets up the issue edit form and fills its choice lists from the data model. OnFormLoad runs the
 * text, control and field-value setup, shows the message held in sEnumError if it has been set,
 * then adjusts controls and fills the label list. The type, area and priority loaders each turn
 * model options into a LabeledEntry list and bind it to a ComboBox, keeping only active options
 * plus the issue's current value. With more than one issue, they select nothing specific. A loader
 * records in sEnumError when a current value has become unavailable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PRIVIVEX;
using App.Configuration;
using LabeledEntry = IssueLists.LabeledEntry;
using LabelComparer = Comparers.LabelComparer;
using Issue = IssueModel.Issue;
using CustomSelectField = FieldValues.CustomSelectField;
using DataModel = BcfModel.DataModel;
using FieldId = FieldIds.FieldId;

namespace ViewpointIssueEditor
{
	/// <summary>
	/// Contains code editing properties of a BCF issue
	/// </summary>
	internal partial class IssueEditForm : Form
	{
		/// <summary>
		/// Fills and arranges the controls when the form is loaded
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e)
		{
			LoadTexts();
			InitializeControls();
			LoadFieldValues();
			
			// The loaders put the unavailable-value message in sEnumError, so this check shows it
			// once the field values have been loaded.
			if (!String.IsNullOrEmpty(sEnumError)) {
				
				MessageBox.Show(sEnumError, Localization.messageCodePublishErrorCode.GetCachedText(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			
			// Select Subject/Topic range
			txtSubjectTopic.SelectAll();
			
			lblDeadlineValue.DoubleClick += lblDeadline_DoubleClick;
			
			// Resize Labels RichTextBox
			richTextLabels.Size = new Size(pnlLabels.Width - 4, pnlLabels.Height - 5);
			
			// Gives the label list the same size as the type list.
			cmbLabels.Size = cmbType.Size;
			
			FillLabelCombo();
		}
		
		/// <summary>
		/// Updates cmbType selections with the options of the type field
		/// </summary>
		private void LoadIssueOptions(ref DataModel model, bool editMode, ref List<Issue> issues)
		{
			uint currentOptionIndex = uint.MaxValue;
			List<LabeledEntry> lType		= new List<LabeledEntry>();
			
			cmbType.Items.Clear();
			
			CustomSelectField field = (CustomSelectField) model.GetField(FieldId.fieldIdType);
			uint optionCount = field.OptionCount;
			bool valueMadeUnavailable = false;
			
			if (editMode)
				valueMadeUnavailable = issues[0].HasPublishError && issues[0].PublishError.MessageCode == MessageCode.messageCodePublishFailedValueMadeUnavailableIssueType;
			
			if (optionCount > 0) {
				
				// Only a single issue in edit mode keeps its own type; otherwise the field's
				// default is used. uint.MaxValue means no type is selected.
				currentOptionIndex = (editMode && issues.Count == 1 ? issues[0].TypeIndex : field.DefaultOptionIndex);
				
				// A required field cannot stay empty, so it falls back to the first option.
				if (!field.IsOptional && currentOptionIndex == uint.MaxValue)
					currentOptionIndex = 0;
				
				for (uint i = 0; i < optionCount; i++) {
					
					MarkupElement option = (MarkupElement) field.GetOption(i);
					String sSubVal = (String) option.Value;
					
					if (String.IsNullOrEmpty(sSubVal))
						continue;
					
					// With several issues, the unavailable-value check is skipped and the active
					// options plus the current one are offered.
					if (issues.Count > 1) {
						
						if (option.IsActive || i == currentOptionIndex)
							lType.Add(new LabeledEntry(sSubVal, i, ""));
					}
					else if (valueMadeUnavailable && currentOptionIndex == i) {
						
						// The unavailable type is left out and the selection moves to option 0,
						// which is found only if option 0 was itself added.
						sEnumError = Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE, new object[] { Localization.GetText(AppConfiguration.TEXT_ISSUE_TYPE), sSubVal });
						currentOptionIndex = 0;
					}
					else if (option.IsActive || i == currentOptionIndex) {
						
						lType.Add(new LabeledEntry(sSubVal, i, ""));
					}
				}
			}
			
			lType.Sort(new LabelComparer());
			
			// The lookup runs after sorting, so cbIdx is a position in the sorted list. It is -1
			// when the current option was not added, which leaves nothing selected.
			int cbIdx = lType.FindIndex(entry => entry.Index == currentOptionIndex);
			
			// New issue -> No type preselected for an optional field
			if (copyToDoStatus == AppConfiguration.ActionNames.AddIssue && field.IsOptional)
				cbIdx = -1;
			
			// Assign items to the ComboBox (cmbType)
			cmbType.DataSource = lType;
			// An empty DisplayMember makes the ComboBox show each entry's ToString text.
			cmbType.DisplayMember = "";
			cmbType.ValueMember = "";
			cmbType.SelectedIndex = cbIdx;
		}
		
		/// <summary>
		/// Updates cmbArea selections with the areas of the model
		/// </summary>
		private void LoadAreaOptions(DataModel model, bool editMode, ref List<Issue> issues)
		{
			cmbArea.Items.Clear();
			
			uint itemCount = model.AreaCount;
			bool singleIssue = issues.Count == 1;
			
			List<LabeledEntry> lArea		= new List<LabeledEntry>();
			
			Int32 valueIdx = -1;
			bool isOptional = ((CustomSelectField) model.GetField(FieldId.fieldIdArea)).IsOptional;
			bool valueMadeUnavailable = false;
			
			// A new issue has no area yet, so valueIdx stays -1 and never equals an area index.
			if (singleIssue)
				valueIdx = (editMode ? (Int32) issues[0].AreaIndex : -1);
			
			if (editMode & singleIssue)
				valueMadeUnavailable = issues[0].HasPublishError && issues[0].PublishError.MessageCode == MessageCode.messageCodePublishFailedValueMadeUnavailableIssueArea;
			
			for (UInt32 i = 0; i < itemCount; i++) {
				
				String sSubVal = (String) model.GetArea(i);
				
				if (issues.Count > 1) {
					
					if (model.IsAreaActive(i) || valueIdx == i)
						lArea.Add(new LabeledEntry(sSubVal, i, ""));
					
					continue;
				}
				
				if (valueIdx != i && !model.IsAreaActive(i))
					continue;
				
				// The unavailable area is dropped and reported, so selection falls to the first
				// entry below.
				if (valueMadeUnavailable && valueIdx == i) {
					
					sEnumError = Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE, new object[] { Localization.GetText(AppConfiguration.TEXT_AREA), sSubVal });
					continue;
				}
				
				// For an optional area field, area 0 is never offered.
				if (isOptional && i == 0)
					continue;
				
				lArea.Add(new LabeledEntry(sSubVal, i, ""));
			}
			
			// Keep the first area on top, sort the others
			LabeledEntry[] sortedAreas = lArea.ToArray();
			
			// The first entry stays fixed and the rest are sorted, so [C, B, A] becomes [C, A, B].
			if (lArea.Count > 0)
				lArea.Skip(1).Take(lArea.Count - 1).OrderBy(entry => entry, new LabelComparer()).ToArray().CopyTo(sortedAreas, 1);
			
			// Assign items to the ComboBox (cmbArea)
			cmbArea.DataSource = sortedAreas;
			cmbArea.DisplayMember = "";
			cmbArea.ValueMember = "";
			
			int dx = 0;
			cmbArea.SelectedIndex = -1;
			
			// Maps the model index back to its position in the bound, reordered items.
			foreach (LabeledEntry entry in cmbArea.Items) {
				
				if (entry.Index == valueIdx) {
					try {
						cmbArea.SelectedIndex = dx;
						break;
					}
					catch (Exception e) { Diag.Debug(e); }
				}
				dx++;
			}
			
			// A required area gets the first entry. On an empty list, setting index 0 throws and
			// is only logged.
			if (cmbArea.SelectedIndex == -1 && !isOptional) {
				
				try {
					
					cmbArea.SelectedIndex = 0;
				}
				catch (Exception e) { Diag.Debug(e); }
			}
		}
		
		/// <summary>
		/// Updates cmbPriority selections with the priorities of the model
		/// </summary>
		private void LoadPriorityOptions(ref DataModel model, bool editMode, ref List<Issue> issues)
		{
			List<LabeledEntry> lPriority	= new List<LabeledEntry>();
			
			int entryIdx = -1;
			int selectedIdx = -1;
			
			cmbPriority.Items.Clear();
			
			UInt32 iPriority = model.PriorityCount;
			
			for (UInt32 i = 0; i < iPriority; i++) {
				
				String sSubVal = (String) model.GetPriority(i);
				
				if (String.IsNullOrEmpty(sSubVal))
					continue;
				
				if (issues.Count > 1) {
					
					lPriority.Add(new LabeledEntry(sSubVal, i, ""));
					// entryIdx always holds the list position of the last added entry.
					entryIdx++;
					continue;
				}
				
				// An existing issue keeps its priority; a new one uses the model default.
				UInt32 valueIdx = (editMode ? issues[0].PriorityIndex : model.DefaultPriorityIndex);
				
				if (valueIdx == i || model.IsPriorityActive(i)) {
					
					lPriority.Add(new LabeledEntry(sSubVal, i, ""));
					entryIdx++;
					
					// Priorities keep model order, so this position is final. For example, if
					// priority 1 is inactive and 2 is current, the list is [0, 2] and selectedIdx
					// is 1.
					if (i == valueIdx)
						selectedIdx = entryIdx;
				}
			}
			
			// Assign items to the ComboBox (cmbPriority)
			cmbPriority.DataSource = lPriority;
			cmbPriority.DisplayMember = "";
			cmbPriority.ValueMember = "";
			cmbPriority.SelectedIndex = selectedIdx;
		}
	}
}
