/*
 * Copies the values chosen in the issue edit form's controls onto a list of issues, one field per
 * method. Each method reads its control once and returns early when nothing usable is selected. It
 * then loops over the issues, skipping any for which Utils.PriviledgedOperation rejects the
 * matching operation, and writes through Operations, usually only when the stored value differs.
 * Exceptions raised for one issue go to UtilMessageHandler.ShowDebug, so the remaining issues are
 * still processed. Much of the behaviour depends on AppConfiguration.mWS_Params.IsEnabled, which
 * decides how owners are resolved and whether milestone, area and visibility are written at all.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;
using FieldIds;

namespace IssueEditor
{
	internal partial class IssueEditForm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyOwnerChange(ref List<IssueModel.Issue> issues, ref BcfModel.DataModel model, AppConfiguration.ActionNames action)
		{
			// Only used on the branch where the service is disabled; it stays 0 otherwise.
			uint userId = 0U;
			bool hasSelection = cmbAssignedTo.SelectedIndex >= 0;
			// Picking the unassigned entry clears the owner instead of setting one, on both
			// branches below.
			bool unassign = cmbAssignedTo.Text == AppConfiguration.GUI_UNASSIGNED;
			if (!AppConfiguration.mWS_Params.IsEnabled)
			{
				// A selected list entry already maps to a known user; free text typed into the
				// combo box becomes a new user in the model.
				if (hasSelection)
				{
					userId = FindAssignedUserId();
				}
				else
				{
					// The fresh GUID is the key that lets the new user's id be read back straight
					// after AddUser.
					string guid = Guid.NewGuid().ToString();
					Operations.AddUser(model, guid, GetAssignedUserName(), "", GetAssignedUserName(), GetAssignedUserName());
					userId = Operations.GetUserID(model, guid);
				}
			}
			// Read for every call, but only the service-enabled branch below uses it.
			uint assignedUserId = FindAssignedUserId();
			foreach (IssueModel.Issue issue in issues)
			{
				try
				{
					if (!Utils.PriviledgedOperation(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeOwner))
					{
						continue;
					}
					if (AppConfiguration.mWS_Params.IsEnabled)
					{
						try
						{
							// Unassign wins. New issues always get the selection, and edited
							// issues are written only when something is selected and the current
							// owner is missing or different.
							if (unassign)
							{
								Operations.ClearAssignedTo(issue);
							}
							else if (action == AppConfiguration.ActionNames.AddIssue)
							{
								Operations.SetAssignedToUserID(issue, assignedUserId);
							}
							else if (hasSelection && (!Operations.HasAssignedTo(issue) || Operations.GetAssignedToUserID(issue) != assignedUserId))
							{
								Operations.SetAssignedToUserID(issue, assignedUserId);
							}
						}
						catch (Exception)
						{
							Operations.SetAssignedToUserID(issue, assignedUserId);
						}
					}
					else
					{
						try
						{
							// Without the service every privileged issue gets userId, even if it
							// already has that owner.
							if (unassign)
							{
								Operations.ClearAssignedTo(issue);
							}
							else
							{
								Operations.SetAssignedToUserID(issue, userId);
							}
						}
						catch (Exception ex2)
						{
							UtilMessageHandler.ShowDebug(ex2);
							// A failure here is reported to the user as well as logged, unlike the
							// debug-only outer catch.
							MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_ERROR_INTERNAL, new object[]
							{
								"37162"
							}), "16092", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
				}
				catch (Exception ex3)
				{
					UtilMessageHandler.ShowDebug(ex3);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyPriorityChange(ref List<IssueModel.Issue> issues)
		{
			// Both a null item and a negative index mean no priority is chosen, and every issue is
			// left as it is.
			if (cmbPriority.SelectedItem == null)
			{
				return;
			}
			if (cmbPriority.SelectedIndex <= -1)
			{
				return;
			}
			uint priorityId = GetSelectedPriorityId();
			foreach (IssueModel.Issue issue in issues)
			{
				try
				{
					if (Utils.PriviledgedOperation(issue, IssueOperationCatalog.IssueOperation.operationIssueChangePriority))
					{
						// Compares before writing, so an issue that already has this priority is
						// not written again.
						if (Operations.GetPriorityId(issue) != priorityId)
						{
							Operations.SetPriorityId(issue, priorityId);
						}
					}
				}
				catch (Exception ex)
				{
					UtilMessageHandler.ShowDebug(ex);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyMilestoneChange(ref List<IssueModel.Issue> issues, ref BcfModel.DataModel model)
		{
			// Milestones are only applied when the service is enabled; otherwise the method does
			// nothing.
			if (!AppConfiguration.mWS_Params.IsEnabled)
			{
				return;
			}
			if (cmbMilestone.SelectedIndex <= -1)
			{
				return;
			}
			uint milestoneId = GetSelectedMilestoneId();
			foreach (IssueModel.Issue issue in issues)
			{
				try
				{
					if (!Utils.PriviledgedOperation(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeMilestone))
					{
						continue;
					}
					if (AppConfiguration.mWS_Params.IsEnabled)
					{
						// The milestone is written only when it differs from the issue's current
						// one.
						if (Operations.GetMilestone(issue) != milestoneId)
						{
							Operations.SetMilestone(issue, milestoneId);
						}
					}
					else
					{
						if (string.IsNullOrEmpty(cmbMilestone.Text))
						{
							continue;
						}
						uint localMilestoneId = Operations.GetMilestoneID(model, Operations.GetProjectID(model), cmbMilestone.Text);
						Operations.SetMilestone(issue, localMilestoneId);
					}
				}
				catch (Exception ex)
				{
					UtilMessageHandler.ShowDebug(ex);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyAreaChange(ref List<IssueModel.Issue> issues)
		{
			if (cmbArea.SelectedIndex <= -1)
			{
				return;
			}
			// GetSelectedAreaId's result is cast to uint; the index check above ensures an entry
			// is selected.
			uint areaId = (uint)GetSelectedAreaId();
			foreach (IssueModel.Issue issue in issues)
			{
				try
				{
					if (Utils.PriviledgedOperation(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeArea))
					{
						// Area writes also need the service enabled, and the check is repeated for
						// each issue.
						if (AppConfiguration.mWS_Params.IsEnabled && Operations.GetAreaID(issue) != areaId)
						{
							Operations.SetAreaID(issue, areaId);
						}
					}
				}
				catch (Exception ex)
				{
					UtilMessageHandler.ShowDebug(ex);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyTypeChange(ref List<IssueModel.Issue> issues)
		{
			if (cmbType.SelectedItem == null)
			{
				return;
			}
			if (cmbType.SelectedIndex <= -1)
			{
				return;
			}
			uint typeID = GetSelectedTypeId();
			foreach (IssueModel.Issue issue in issues)
			{
				try
				{
					if (Utils.PriviledgedOperation(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeType))
					{
						// Same rule as priority: the type id is written only when it differs.
						if (Operations.GetTypeID(issue) != typeID)
						{
							Operations.SetTypeID(issue, typeID);
						}
					}
				}
				catch (Exception ex)
				{
					UtilMessageHandler.ShowDebug(ex);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyComboBoxChange(ref List<IssueModel.Issue> issues, ComboBox comboBox, FieldId fieldId, IssueOperationCatalog.IssueOperation operation)
		{
			// A single issue is treated as directly edited. Its value is written without comparing
			// and outside any try, so an exception there reaches the caller.
			bool singleIssue = issues.Count == 1;
			int selectedValue = GetComboBoxValue(comboBox);
			// Example: GetComboBoxValue returning -1 means no value, so nothing is changed. Any
			// value of 0 or more fits in the uint casts below.
			if (selectedValue <= -1)
			{
				return;
			}
			if (singleIssue && Utils.PriviledgedOperation(issues[0], operation))
			{
				Operations.SetComboBoxSelectedValue(issues[0], fieldId, (uint)selectedValue);
				return;
			}
			if (comboBox.SelectedItem == null)
			{
				return;
			}
			if (comboBox.SelectedIndex <= -1)
			{
				return;
			}
			uint valueId = (uint)selectedValue;
			foreach (IssueModel.Issue issue in issues)
			{
				try
				{
					if (Utils.PriviledgedOperation(issue, operation))
					{
						// An issue that has no value for this field yet counts as different, so it
						// is written.
						if (!Operations.HasComboBoxValue(issue, fieldId) || Operations.GetComboBoxSelectedValue(issue, fieldId) != valueId)
						{
							Operations.SetComboBoxSelectedValue(issue, fieldId, valueId);
						}
					}
				}
				catch (Exception ex)
				{
					UtilMessageHandler.ShowDebug(ex);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyTextBoxChange(ref List<IssueModel.Issue> issues, TextBox textBox, FieldId fieldId, IssueOperationCatalog.IssueOperation operation)
		{
			// For one issue the text is always written, so an empty box clears the field.
			if (issues.Count == 1 && Utils.PriviledgedOperation(issues[0], operation))
			{
				Operations.SetComboBoxStringValue(issues[0], fieldId, textBox.Text);
				return;
			}
			// With several issues, an empty box means leave them unchanged. For example, for three
			// issues and empty text, nothing is written.
			if (textBox.Text == string.Empty)
			{
				return;
			}
			foreach (IssueModel.Issue issue in issues)
			{
				try
				{
					if (Utils.PriviledgedOperation(issue, operation))
					{
						Operations.SetComboBoxStringValue(issue, fieldId, textBox.Text);
					}
				}
				catch (Exception ex)
				{
					UtilMessageHandler.ShowDebug(ex);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyVisibilityChange(ref List<IssueModel.Issue> issues)
		{
			// Visibility is only edited one issue at a time; multi-issue edits skip it.
			if (issues.Count != 1)
			{
				return;
			}
			if (!Utils.PriviledgedOperation(issues[0], IssueOperationCatalog.IssueOperation.operationIssueChangeVisibility))
			{
				return;
			}
			try
			{
				uint nameID = GetSelectedNameId();
				// Like area and milestone, the write needs the service enabled, and it is skipped
				// when the id already matches.
				if (AppConfiguration.mWS_Params.IsEnabled && Operations.GetComboBoxSelectedName(issues[0]) != nameID)
				{
					Operations.SetComboBoxSelectedName(issues[0], nameID);
				}
			}
			catch (Exception ex)
			{
				UtilMessageHandler.ShowDebug(ex);
			}
		}
	}
}
