using System;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using FieldIds;

namespace BCF_Manager
{
	public partial class DlgMain : UserControl
	{
		/// <summary>
		/// Rebuild the column context menu with the entries that apply to the given issue data.
		/// </summary>
		/// <param name="c">Issue data, may be null</param>
		private void ApplyIssueColumnMenu(BcfModel.IssueDataModel c)
		{
			// Items are added in a fixed order, so menu order stays the same whatever fields are
			// used; with null issue data only the always-present entries and the bottom commands
			// appear.
			ctxIssueGridColumnSelect.Items.Clear();
			ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueModifiedOn);
			ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueAssignedTo);
			if (c != null && IsFieldUsed(c, FieldId.fieldIdArea))
			{
				ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueArea);
			}
			if (c != null && IsFieldUsed(c, FieldId.fieldIdStatus))
			{
				ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueStatus);
			}
			ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueAuthor);
			ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueFavorites);
			if (c != null && IsFieldUsed(c, FieldId.fieldIdType))
			{
				ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueType);
			}
			if (c != null && IsFieldUsed(c, FieldId.fieldIdLabels))
			{
				ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueLabels);
			}
			if (c != null && IsFieldUsed(c, FieldId.fieldIdMilestone))
			{
				ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueMilestone);
			}
			if (c != null && IsFieldUsed(c, FieldId.fieldIdDeadline))
			{
				ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueDeadline);
			}
			if (c != null && IsFieldUsed(c, FieldId.fieldIdPriority))
			{
				ctxIssueGridColumnSelect.Items.Add(tsMenu_IssuePriority);
			}
			if (c != null && IsFieldUsed(c, FieldId.fieldIdVisibility))
			{
				ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueVisibleFor);
			}
			if (c != null && IsFieldUsed(c, FieldId.fieldIdApprovers))
			{
				ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueApproval);
			}
			if (c != null && IsFieldUsed(c, FieldId.fieldIdCustomSelect1))
			{
				ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueCustomSelect1);
			}
			if (c != null && IsFieldUsed(c, FieldId.fieldIdCustomSelect2))
			{
				ctxIssueGridColumnSelect.Items.Add(tsMenu_IssueCustomSelect2);
			}
			// The separator, reset and resize entries always come last.
			ctxIssueGridColumnSelect.Items.Add(tsSeparator_ColumnContextBottom);
			ctxIssueGridColumnSelect.Items.Add(tsMenuItem_ColumnContextReset);
			ctxIssueGridColumnSelect.Items.Add(tsMenuItem_ColumnContextResize);
		}

		/// <summary>
		/// Update visibility, check state and texts of the column menu items for the given issue data.
		/// </summary>
		/// <param name="c">Issue data</param>
		private void RefreshCustomColumnLabels(BcfModel.IssueDataModel c)
		{
			// Only items carrying a string Tag are column entries; the separator and the reset and
			// resize items are skipped because they have no such Tag.
			ToolStripMenuItem[] columnItems = ctxIssueGridColumnSelect.Items.OfType<ToolStripMenuItem>().Where(i => i.Tag is string).ToArray();

			foreach (ToolStripMenuItem item in columnItems)
			{
				FieldId id = GetBcFieldForColumn((string)item.Tag);
				// Tags that map to no field keep their current visibility and check state
				// untouched.
				if (id == default(FieldId))
				{
					continue;
				}

				// Reset to visible each time, because a field unused by a previous issue may be
				// used by this one.
				item.Visible = true;
				if (!IsFieldUsed(c, id))
				{
					item.Visible = false;
					continue;
				}

				// The cast assumes every mapped field value is a CustomSelectField; any other type
				// throws here.
				FieldValues.CustomSelectField field = (FieldValues.CustomSelectField)GetFieldValue(c, id);
				item.Checked = GetFieldVisibility(field);

				if (id == FieldId.fieldIdCustomSelect1)
				{
					// The label comes from the current project, not from the issue, so all issues
					// of a project share one caption; an empty label falls back to the localized
					// default.
					string text = (string)GetFieldLabel(GetFieldValue(GetCurrentProject(), id));
					tsMenu_IssueCustomSelect1.Text = String.IsNullOrEmpty(text) ? (string)GetLocalizedText(AppConfiguration.GUI_LBL_CUSTOM_ONE) : text;
				}
				else if (id == FieldId.fieldIdCustomSelect2)
				{
					string text = (string)GetFieldLabel(GetFieldValue(GetCurrentProject(), id));
					tsMenu_IssueCustomSelect2.Text = String.IsNullOrEmpty(text) ? (string)GetLocalizedText(AppConfiguration.GUI_LBL_CUSTOM_TWO) : text;
				}
			}

			// Mark the menu items whose column is currently shown
			foreach (ToolStripMenuItem item in columnItems)
			{
				// Clear the marker first so an item hidden in the pass above or whose column is
				// now hidden never keeps a stale mark.
				item.ImageIndex = -1;
				// Available, not Visible, is tested because Visible reads false whenever the menu
				// itself is closed, while Available reflects the value set above.
				if (!item.Available)
				{
					continue;
				}

				DataGridViewColumn column = dgvIssues.Columns.OfType<DataGridViewColumn>().FirstOrDefault(col => col.Name == (string)item.Tag);
				if (column == null || !column.Visible)
				{
					continue;
				}

				item.ImageIndex = 0;
			}
		}

		/// <summary>
		/// Set the header texts of the custom select columns for the given issue data.
		/// </summary>
		/// <param name="c">Issue data</param>
		private void UpdateColumnHeaderTexts(BcfModel.IssueDataModel c)
		{
			foreach (DataGridViewColumn column in dgvIssues.Columns.Cast<DataGridViewColumn>())
			{
				FieldId id = GetBcFieldForColumn(column.Name);
				// Only the two custom select columns have project-defined headers; all other
				// headers stay as they are.
				if (id != FieldId.fieldIdCustomSelect1 && id != FieldId.fieldIdCustomSelect2)
				{
					continue;
				}
				if (!IsFieldUsed(c, id))
				{
					continue;
				}

				string text = (string)GetFieldLabel(GetFieldValue(GetCurrentProject(), id));
				if (String.IsNullOrEmpty(text))
				{
					text = id == FieldId.fieldIdCustomSelect1
						? (string)GetLocalizedText(AppConfiguration.GUI_LBL_CUSTOM_ONE)
						: (string)GetLocalizedText(AppConfiguration.GUI_LBL_CUSTOM_TWO);
				}
				column.HeaderText = text;
			}
		}

		/// <summary>
		/// Save column state group
		/// </summary>
		/// <param name="sender">Not used</param>
		/// <param name="e">Not used</param>
		private void OnColumnChanged(object sender, DataGridViewColumnEventArgs e)
		{
			SaveColumnState();
		}

		/// <summary>
		/// Save column state group
		/// </summary>
		/// <param name="sender">Not used</param>
		/// <param name="e">Not used</param>
		private void OnColumnRemoved(object sender, DataGridViewColumnEventArgs e)
		{
			SaveColumnState();
		}

		/// <summary>
		/// Save column state group when the visibility of a column changed
		/// </summary>
		/// <param name="c">Not used</param>
		/// <param name="e">Changed column state</param>
		private void OnColumnStateChanged(object c, DataGridViewColumnStateChangedEventArgs e)
		{
			// Only visibility changes are saved; other state changes such as selection are
			// ignored.
			if (e.StateChanged == DataGridViewElementStates.Visible)
			{
				SaveColumnState();
			}
		}

		/// <summary>
		/// Save column state group on closing
		/// </summary>
		/// <param name="c">Not used</param>
		/// <param name="e">Not used</param>
		private void OnFormClosing(object c, FormClosingEventArgs e)
		{
			SaveColumnState();
		}

		/// <summary>
		/// Save the column state for the current user and project.
		/// </summary>
		private void SaveColumnState()
		{
			SaveIssueColumnStateGroup(AppConfiguration.mWS_Params.User_email, mIssueGridColumnStateCurrentProject);
		}

		/// <summary>
		/// Persist visibility, display index and width of the issue grid columns.
		/// </summary>
		/// <param name="userEmail">Current user</param>
		/// <param name="projectID">Current project ID</param>
		private void SaveIssueColumnStateGroup(string userEmail, string projectID)
		{
			// Skipped while the form is being set up, so the column events raised while restoring
			// the layout do not overwrite the stored state with intermediate values.
			if (mSetupFormInProgress)
			{
				return;
			}
			if (mIssueGridSuspendColumnStateSave)
			{
				return;
			}

			PersistentSettingsStorage columnStatesStorage = PersistentSettingsStorage.CreatePersistentSettingsStorage(AppConfiguration.PersistentSettingsPath,
																														GetUserStorageKey(userEmail),
																														projectID);
			columnStatesStorage.RegisterExceptionHandler(new PersistentSettingsStorage.HandleExceptionDelegate(AppConfiguration.ResetState));

			DataGridColumnStateGroup columnStateGroup =
				columnStatesStorage.FromProperty(PersistentSettingsStorage.ISSUE_COLUMNS_STATE_GROUP) as DataGridColumnStateGroup;
			if (columnStateGroup == null)
			{
				// First save for this user and project: create the group before writing to it.
				columnStateGroup = (DataGridColumnStateGroup)columnStatesStorage.CreateProperty(PersistentSettingsStorage.ISSUE_COLUMNS_STATE_GROUP);
			}
			// If the storage can create no group either, nothing is saved.
			if (columnStateGroup == null)
			{
				return;
			}

			foreach (DataGridViewColumn column in dgvIssues.Columns.Cast<DataGridViewColumn>())
			{
				// Columns listed in issueColumnsNotPersist keep no stored state.
				if (issueColumnsNotPersist.Contains(column.Name))
				{
					continue;
				}

				DataGridColumnState columnState = (DataGridColumnState)columnStateGroup[column.Name];
				// Only columns already known to the group are updated; a column with no entry is
				// never added here.
				if (columnState == null)
				{
					continue;
				}

				columnState.Visible = column.Visible;
				columnState.DisplayIndex = column.DisplayIndex;
				columnState.Width = column.Width;
			}

			// Removes the handler registered above; a delegate built from the same static method
			// compares equal, so the new instance matches it.
			columnStatesStorage.DestroyRegisteredExceptionHandler(new PersistentSettingsStorage.HandleExceptionDelegate(AppConfiguration.ResetState));
		}
	}
}
