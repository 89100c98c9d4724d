/*
 * Tracks whether the issue edit form has unsaved edits and which action buttons may be used.
 * CaptureOriginalValues copies every editable value into the sOrg, uiOrg, iOrg and bOrg fields as
 * a baseline. HasUnsavedChanges compares that baseline with the live controls, using either a
 * comment-only or a full issue comparison depending on copyToDoStatus. UpdateButtonStates combines
 * required-field checks with HasUnsavedChanges to enable OK and the status buttons. The baseline
 * reflects whatever the controls hold when CaptureOriginalValues runs, so it needs to run after
 * the form is filled.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;

namespace IssueEditor
{
	internal partial class IssueEditForm : Form
	{
		#region Change detection

		/// <summary>
		/// Records the current control values as the baseline for HasUnsavedChanges and then
		/// refreshes the buttons. For AddIssue it returns at once, so the baseline fields are left
		/// untouched and the button refresh is skipped too.
		/// </summary>
		void CaptureOriginalValues()
		{
			if (copyToDoStatus == AppConfiguration.ActionNames.AddIssue)
			{
				return;
			}

			sOrgTitle = GetTitle();
			sOrgDescription =  GetDescription();
			sOrgViewpointGuid = sViewpointGuid;
			uiOrgVisibility = GetVisibility();
			uiOrgType = GetIssueType();
			iOrgArea = GetAreaIndex();
			iOrgCustomField1 = GetComboValue(customField1ComboBox);
			iOrgCustomField2 = GetComboValue(customField2ComboBox);
			sOrgCustomField3 = this.customField3TextBox.Text;
			sOrgCustomField4 = this.customField4TextBox.Text;
			// The milestone is stored normalized, so two milestone texts that normalize to the
			// same value later count as unchanged.
			sOrgMilestone = this.NormalizeMilestone(this.cmbMilestone.Text);
			uiOrgPriority = GetPriority();
			sOrgUser = GetAssignedUserName();
			sOrgApprovers = GetApprovers();


			// Both the assigned user name and the user id are kept, and HasUnsavedChanges compares
			// each, so a change in either one marks the issue as changed.
			uiOrgUserIndex = FindAssignedUserId();
			uiOrgDeadline = GetDeadlineTimestamp();
			sOrgDeadline = sCurrentDeadline;
			sOrgComment = GetComment();
			sOrgLabels = this.GetLabels();
			sOrgNotifiedUsers = GetNotificationText();

			// The flags are copied so that later toggles are judged against their state at capture
			// time rather than against false.
			bOrgSnapshotReplaced = bSnapshotReplaced;
			bOrgViewpointDeleted = bViewpointDeleted;

			UpdateButtonStates();
		}


		/// <summary>
		/// Returns true at the first difference it finds, so the remaining comparisons are skipped
		/// once any value differs.
		/// </summary>
		bool HasUnsavedChanges()
		{
			bool bResult = false;

			// While an issue is being loaded, the controls are still being filled, so every
			// difference is treated as no change.
			if (this.bLoadingIssue)
			{
				return bResult;
			}

			AppConfiguration.ActionNames action = copyToDoStatus;

			// Comment actions only compare the comment related values
			if (action == AppConfiguration.ActionNames.AddComment || action == AppConfiguration.ActionNames.EditComment)
			{
				if (this.sOrgComment != GetComment())
					return true;

				if (this.sOrgNotifiedUsers != GetNotificationText())
					return true;

				if (this.sOrgViewpointGuid != sViewpointGuid)
					return true;

				if (this.bOrgSnapshotReplaced != this.bSnapshotReplaced)
				{
					return true;
				}

				if (this.bOrgViewpointDeleted != this.bViewpointDeleted)
				{
					return true;
				}

				// bViewpointChanged and bSnapshotChanged have no baseline; if either is set at
				// all, that counts as a change.
				if (this.bViewpointChanged)
				{
					return true;
				}

				return this.bSnapshotChanged;
			}

			// Any action other than the four comment and issue actions reports no changes, which
			// keeps OK disabled.
			if (action != AppConfiguration.ActionNames.AddIssue && action != AppConfiguration.ActionNames.EditIssue)
			{
				return bResult;
			}

			// For AddIssue these baseline fields are not filled by CaptureOriginalValues, so the
			// comparisons run against whatever values the fields already hold.
			if (this.sOrgTitle != GetTitle())
				return true;

			if (this.sOrgDescription != GetDescription())
				return true;

			if (this.uiOrgVisibility != this.GetVisibility())
			{
				return true;
			}

			if (this.uiOrgType != this.GetIssueType())
			{
				return true;
			}

			if (this.iOrgArea != this.GetAreaIndex())
			{
				return true;
			}

			if (this.iOrgCustomField1 != this.GetComboValue(this.customField1ComboBox))
			{
				return true;
			}

			if (this.iOrgCustomField2 != this.GetComboValue(this.customField2ComboBox))
			{
				return true;
			}

			if (this.sOrgCustomField3 != customField3TextBox.Text)
				return true;

			if (this.sOrgCustomField4 != customField4TextBox.Text)
				return true;

			// Both sides go through NormalizeMilestone, so formatting that normalization removes
			// is not counted as an edit.
			if (this.NormalizeMilestone(this.sOrgMilestone) != this.NormalizeMilestone(cmbMilestone.Text))
				return true;

			if (this.uiOrgPriority != this.GetPriority())
			{
				return true;
			}

			if (this.sOrgUser != this.GetAssignedUserName())
				return true;

			if (uiOrgUserIndex != FindAssignedUserId())
				return true;

			if (this.uiOrgDeadline != this.GetDeadlineTimestamp())
			{
				return true;
			}

			if (this.sOrgDeadline != sCurrentDeadline)
				return true;

			if (this.sOrgComment != GetComment())
				return true;

			if (this.sOrgLabels != this.GetLabels())
				return true;

			if (this.sOrgNotifiedUsers != GetNotificationText())
				return true;

			if (this.sOrgApprovers != this.GetApprovers())
				return true;

			if (this.sOrgViewpointGuid != sViewpointGuid)
				return true;

			if (this.bOrgSnapshotReplaced != this.bSnapshotReplaced)
			{
				return true;
			}

			if (this.bOrgViewpointDeleted != this.bViewpointDeleted)
			{
				return true;
			}

			if (this.bViewpointChanged)
			{
				return true;
			}

			return this.bSnapshotChanged;
		}
		
		#endregion

		/// <summary>
		/// Builds bEnableStatusBtns from the minimum content the current mode needs, clears it for
		/// any required field left blank, and then applies it to OK and the status buttons.
		/// </summary>
		void UpdateButtonStates()
			{
			bool bEnableStatusBtns = false;

			// Selecting more than one issue forces comment mode, so the title and assigned-user
			// rules below do not apply; this method never clears the flag again.
			if (this.copyIssuesList.Count > 1)
			{
				this.bAddingNewComment = true;
			}

			/* A comment needs text or a changed snapshot; a new or modified issue needs a title and an assigned user. */
			if (this.bAddingNewComment)
			{
				// For example, a new comment with empty text still enables the buttons if a
				// snapshot is present and has changed.
				bEnableStatusBtns = (this.bSnapshotPresent && this.bSnapshotChanged) || GetComment() != "";
			}
			else if (this.bEditComment)
			{
				bEnableStatusBtns = true;
			}
			else if (GetTitle() == "")
			{
				bEnableStatusBtns = false;
			}
			else
			{
				bEnableStatusBtns = GetAssignedUserName() != "";
			}

			RefreshDataModel(AppConfiguration.mDataModel);

			// A required field that is shown and enabled cannot contain a blank value.
			if (this.cmbType.Enabled && this.cmbType.Visible && this.cmbType.SelectedIndex == -1)
			{
				bEnableStatusBtns = false;
			}

			if (this.cmbArea.Enabled && this.cmbArea.Visible && this.cmbArea.SelectedIndex == -1)
			{
				bEnableStatusBtns = false;
			}

			if (AppConfiguration.mWS_Params.IsEnabled && this.cmbMilestone.Enabled && this.cmbMilestone.Visible && this.cmbMilestone.SelectedIndex == -1)
			{
				bEnableStatusBtns = false;
			}

			if (this.cmbPriority.Enabled && this.cmbPriority.Visible && this.cmbPriority.SelectedIndex == -1)
			{
				bEnableStatusBtns = false;
			}

			// The optional fields count as required only while their star label is visible. Type,
			// area, milestone and priority are checked whenever they are shown and enabled, and
			// milestone only when mWS_Params is enabled.
			if (this.cmbAssignedTo.Enabled && this.cmbAssignedTo.Visible && this.lblAssignedToStar.Visible && this.cmbAssignedTo.Text == "")
			{
				bEnableStatusBtns = false;
			}

			// The deadline counts as missing only when both the issue's own deadline and the
			// milestone deadline equal NO_DEADLINE.
			if (this.dtpDeadline.Enabled && this.btnClearDeadline.Visible && sCurrentDeadline == AppConfiguration.NO_DEADLINE && GetMilestoneDeadline() == AppConfiguration.NO_DEADLINE && this.lblDeadlineStar.Visible)
			{
				bEnableStatusBtns = false;
			}

			if (this.cmbLabels.Enabled && this.cmbLabels.Visible && this.GetLabels() == "" && this.lblLabelsStar.Visible)
			{
				bEnableStatusBtns = false;
			}

			if (this.customField1ComboBox.Enabled && this.customField1ComboBox.Visible && this.customField1ComboBox.SelectedIndex == -1 && this.customField1Star.Visible)
			{
				bEnableStatusBtns = false;
			}

			if (this.customField2ComboBox.Enabled && this.customField2ComboBox.Visible && this.customField2ComboBox.SelectedIndex == -1 && this.customField2Star.Visible)
			{
				bEnableStatusBtns = false;
			}

			if (this.customField3TextBox.Enabled && this.customField3TextBox.Visible && this.customField3TextBox.Text == "" && this.customField3Star.Visible)
			{
				bEnableStatusBtns = false;
			}

			if (this.customField4TextBox.Enabled && this.customField4TextBox.Visible && this.customField4TextBox.Text == "" && this.customField4Star.Visible)
			{
				bEnableStatusBtns = false;
			}

			/* Controls the OK button status. When more than one issue is selected the status buttons stay enabled. */
			this.btnOk.Enabled = this.copyIssuesList.Count > 1 ? HasUnsavedChanges() : (bEnableStatusBtns && HasUnsavedChanges());
			// The status buttons do not depend on unsaved changes, and with several issues
			// selected they ignore the required-field checks.
			this.btnSetReopen.Enabled = (this.copyIssuesList.Count > 1 || bEnableStatusBtns);
			this.btnSetClosed.Enabled = (this.copyIssuesList.Count > 1 || bEnableStatusBtns);
			this.btnSetActive.Enabled = (this.copyIssuesList.Count > 1 || bEnableStatusBtns);
			this.btnResolveAndClose.Enabled = (this.copyIssuesList.Count > 1 || bEnableStatusBtns);
			this.btnSetResolved.Enabled = (this.copyIssuesList.Count > 1 || bEnableStatusBtns);

			// The approval buttons are updated only for EditIssue while mWS_Params is enabled;
			// otherwise they keep their previous state.
			if (!AppConfiguration.mWS_Params.IsEnabled || copyToDoStatus != AppConfiguration.ActionNames.EditIssue)
			{
				return;
			}

			bool bAllApproved = copyIssuesList.All(issue => issue.mWS_Topic.Approved == IssueModel.ApprovalState.Yes);
			// A status allows approval when it is non-null and, compared through ToUpper, is
			// neither CLOSED nor OPEN. An empty copyIssuesList makes each of these All checks
			// true.
			bool bAllCanBeApproved = copyIssuesList.All(issue => (issue.mWS_Topic.TopicStatus != null && issue.mWS_Topic.TopicStatus.ToUpper() != "CLOSED" && issue.mWS_Topic.TopicStatus.ToUpper() != "OPEN"));
			bool bAllCanBeDisapproved = copyIssuesList.All(issue => (issue.mWS_Topic.TopicStatus != null && issue.mWS_Topic.TopicStatus.ToUpper() != "CLOSED" && issue.mWS_Topic.TopicStatus.ToUpper() != "OPEN"));

			// Approve also requires that not every issue is already approved, while disapprove has
			// no such check. For example, a single approved issue with status Resolved and
			// bEnableStatusBtns true leaves approve disabled and disapprove enabled.
			this.btnSetApproved.Enabled = this.copyIssuesList.Count > 1 || (bEnableStatusBtns && bAllCanBeApproved && !bAllApproved);
			this.btnSetDisapproved.Enabled = this.copyIssuesList.Count > 1 || (bEnableStatusBtns && bAllCanBeDisapproved);
			}
	}
}
