/*
 * Handles the issue list's row actions: it explains why an issue failed to publish, starts approve
 * and disapprove tasks, deletes issues and comments, opens issues in the browser and refreshes
 * rows. The dictionary publishIssueProblems, keyed by issue GUID, is the state these handlers
 * share. ProcessPublishProblem reads it to decide whether to explain a failure, while the conflict
 * dialog path and RefreshIssueList remove entries from it. Handlers catch exceptions and log them,
 * sometimes with a localized message box. After a change the list is rebuilt with
 * LoadFilteredIssues and RefreshIssueView3, then the selection is set and RefreshIssueView(true)
 * and SelectIssue(true) run, in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;
using IssueFields = FieldIds;

namespace BCF_Manager
{
	public partial class DlgMain : UserControl
	{
		/// <summary>
		/// Maps a row to an issue. If the issue has a recorded publish problem and is ready, it
		/// shows a localized explanation for its failure code. Otherwise, when mWS_Params is
		/// enabled and the publish flag is unset, it updates the flag from the row's DataRow. It
		/// returns true only in that flag-update branch. Every exception is logged and the method
		/// returns false, including the one thrown on purpose for a visibility-change failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ProcessPublishProblem(int rowIndex)
		{
			uint assigneeId = default(uint);
			bool updated = false;
			try
			{
				BcfModel.DataModel model = (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);
				uint issueCount = GetProjectIssueCount(model);
				uint issueIndex = GetIssueIndexForRow(rowIndex);
				// Both checks are needed: with issueCount 5, index 5 is skipped, and an empty
				// project skips everything.
				if ((issueCount > 0u) && (issueIndex < issueCount))
				{
					IssueModel.Issue issue = (IssueModel.Issue)GetEntryAt(model, issueIndex);
					if (IsIssueValid(issue))
					{
						IssueModel.Issue problemIssue;
						string issueGuid = (string)GetIssueGuid(issue);
						// The stored problem copy is kept in problemIssue because the conflict
						// dialog takes it by ref.
						if (publishIssueProblems.TryGetValue(issueGuid, out problemIssue))
						{
							if (IsEntryReady(issue))
							{
								PublishMessages.MessageCode messageCode = ToMessageCode(GetPublishMessage(issue));
								string message = string.Empty;
								// Any code not listed here leaves message empty, so no message box
								// appears for it.
								switch (messageCode)
								{
								case PublishMessages.MessageCode.messageCodePublishFailedAssignRightRevoked:
								case PublishMessages.MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldOwner:
									string assigneeName = string.Empty;
									// Failures while looking up the assignee are swallowed and
									// leave assigneeName empty, so the unknown-assignee text is
									// shown instead.
									try
									{
										if (HasAssignee(issue))
										{
											assigneeId = GetAssigneeId(issue);
											assigneeName = (string)GetUserName(GetUserById(GetOpenProject(AppConfiguration.mDataModel), assigneeId));
										}
									}
									catch (Exception)
									{
									}
									if (IsNullOrEmptyString(assigneeName))
									{
										message = (string)GetLocalizedText(AppConfiguration.TEXT_PUBLISH_ERROR_ASSIGN_UNKNOWN);
									}
									else
									{
										message = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_ASSIGN, assigneeName);
									}
									break;
								case PublishMessages.MessageCode.messageCodePublishFailedChangeVisibilityNotAllowed:
									// This exception is caught by the outer handler and only
									// logged, so the user sees no box and the method returns
									// false.
									throw new Exception((string)GetRowValue(22048));
								case PublishMessages.MessageCode.messageCodePublishFailedClosingRightRevoked:
									message = (string)GetLocalizedText(AppConfiguration.TEXT_PUBLISH_ERROR_ISSUE_CLOSE_RIGHTS);
									break;
								case PublishMessages.MessageCode.messageCodePublishFailedEditRightRevoked:
									message = (string)GetLocalizedText(AppConfiguration.TEXT_PROJECT_PUBLISH_ERROR_EDIT_RIGHTS_REVOKED);
									break;
								case PublishMessages.MessageCode.messageCodePublishFailedModified:
								{
									BcfPublishing.PublishConflictDialog conflictDialog = new BcfPublishing.PublishConflictDialog();
									// This case sets no message. On OK the problem entry is
									// removed and the list is rebuilt with the first item
									// selected. Any other result leaves everything unchanged.
									if (conflictDialog.ShowForIssue(ref problemIssue, ref publishIssueProblems) == DialogResult.OK)
									{
										publishIssueProblems.Remove(issueGuid);
										LoadFilteredIssues();
										RefreshIssueView3();
										EnsureItemVisible(0);
										SelectItemAt(0);
										RefreshIssueView(true);
										SelectIssue(true);
									}
									break;
								}
								case PublishMessages.MessageCode.messageCodePublishFailedProjectNotActive:
									message = (string)GetLocalizedText(AppConfiguration.TEXT_PROJECT_PUBLISH_ERROR_INACTIVE);
									break;
								case PublishMessages.MessageCode.messageCodePublishFailedValueMadeUnavailableIssueArea:
								case PublishMessages.MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldArea:
									// The shared NOT_VALID_ANYMORE text takes a localized field
									// label and the name of the issue's current value, looked up
									// in the open project.
									message = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE, (string)GetLocalizedText(AppConfiguration.TEXT_AREA), GetAreaName(GetOpenProject(AppConfiguration.mDataModel), GetAreaId(issue)));
									break;
								case PublishMessages.MessageCode.messageCodePublishFailedValueMadeUnavailableIssueLabel:
								case PublishMessages.MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldLabels:
									message = (string)GetLocalizedText(AppConfiguration.TEXT_PUBLISH_ERROR_ISSUE_LABELS);
									break;
								case PublishMessages.MessageCode.messageCodePublishFailedValueMadeUnavailableIssueMilestone:
								case PublishMessages.MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldMilestone:
									message = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE, (string)GetLocalizedText(AppConfiguration.TEXT_MILESTONE), GetMilestoneName(GetOpenProject(AppConfiguration.mDataModel), GetMilestoneId(issue)));
									break;
								case PublishMessages.MessageCode.messageCodePublishFailedValueMadeUnavailableIssueType:
								case PublishMessages.MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldType:
									message = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE, (string)GetLocalizedText(AppConfiguration.TEXT_ISSUE_TYPE), GetIssueTypeName(GetOpenProject(AppConfiguration.mDataModel), GetIssueTypeId(issue)));
									break;
								case PublishMessages.MessageCode.messageCodePublishFailedValueMadeUnavailableIssueVisibility:
									message = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE, (string)GetLocalizedText(AppConfiguration.TEXT_VISIBILITY_TYPE), GetVisibilityName(GetOpenProject(AppConfiguration.mDataModel), GetVisibilityId(issue)));
									break;
								case PublishMessages.MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldDeadline:
									// The deadline has no value name to show, so an empty string
									// is passed in its place.
									message = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE, (string)GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_DEADLINE), "");
									break;
								case PublishMessages.MessageCode.messageCodePublishFailedValueMadeUnavailableIssueCustomSelect1:
								case PublishMessages.MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomSelect1:
								{
									// The field is cast to CustomSelectField so the issue's stored
									// value id can be resolved to an entry name through
									// GetItemTableEntry.
									FieldValues.CustomSelectField customSelect1 = (FieldValues.CustomSelectField)GetCustomField(model, IssueFields.FieldId.fieldIdCustomSelect1);
									message = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE, GetFieldLabel(GetCustomField(model, IssueFields.FieldId.fieldIdCustomSelect1)), GetEntryName(GetItemTableEntry(customSelect1, GetCustomFieldValueId(issue, IssueFields.FieldId.fieldIdCustomSelect1))));
									break;
								}
								case PublishMessages.MessageCode.messageCodePublishFailedValueMadeUnavailableIssueCustomSelect2:
								case PublishMessages.MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomSelect2:
								{
									FieldValues.CustomSelectField customSelect2 = (FieldValues.CustomSelectField)GetCustomField(model, IssueFields.FieldId.fieldIdCustomSelect2);
									message = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE, GetFieldLabel(GetCustomField(model, IssueFields.FieldId.fieldIdCustomSelect2)), GetEntryName(GetItemTableEntry(customSelect2, GetCustomFieldValueId(issue, IssueFields.FieldId.fieldIdCustomSelect2))));
									break;
								}
								case PublishMessages.MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomText1:
									// Custom text fields have no list entry, so the localized
									// empty-text label is shown as the value.
									message = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE, GetFieldLabel(GetCustomField(model, IssueFields.FieldId.fieldIdCustomText1)), (string)GetLocalizedText(AppConfiguration.GUI_EMPTY_TEXT));
									break;
								case PublishMessages.MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomText2:
									message = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE, GetFieldLabel(GetCustomField(model, IssueFields.FieldId.fieldIdCustomText2)), (string)GetLocalizedText(AppConfiguration.GUI_EMPTY_TEXT));
									break;
								}
								// An empty message means either an unlisted code or the conflict
								// dialog path, so nothing more is shown.
								if (!IsNullOrEmptyString(message))
								{
									ShowMessageBox(message, sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								}
							}
						}
						else if (AppConfiguration.mWS_Params.IsEnabled && !IsPublishFlagSet(issue))
						{
							// The same rowIndex selects both the issue, through
							// GetIssueIndexForRow, and this DataRow in dataTable.
							UpdatePublishFlag(ref issue, (DataRow)GetDataRowAt(GetTableRows(dataTable), rowIndex));
							updated = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogMessage(ex);
			}
			return updated;
		}

		/// <summary>
		/// Approve and disapprove differ only in the ApprovalCommand passed to the task factory.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnApproveRequested(object sender, ViewEvents.RightClickEventData eventData)
		{
			RunTask(CreateApprovalTask(commandFactory, this, ApprovalCommand.Approve, eventData));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDisapproveRequested(object sender, ViewEvents.RightClickEventData eventData)
		{
			RunTask(CreateApprovalTask(commandFactory, this, ApprovalCommand.Disapprove, eventData));
		}

		/// <summary>
		/// Returns true only when SetItemId finishes without throwing. On failure it logs the
		/// exception and shows the could-not-delete message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool TryDeleteIssue(uint issueIndex)
		{
			bool deleted = false;
			try
			{
				SetItemId(GetOpenProject(AppConfiguration.mDataModel), issueIndex);
				deleted = true;
			}
			catch (Exception ex)
			{
				LogMessage(ex);
				ShowMessageBox((string)GetLocalizedText(AppConfiguration.ERROR_TEXT_COULD_NOT_DELETE_ISSUE), sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			return deleted;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteComment(uint commentIndex)
		{
			IssueModel.Issue issue = default(IssueModel.Issue);
			// The user must confirm; any answer other than Yes returns before anything is tracked
			// or changed.
			if (ShowMessageBox((string)GetLocalizedText(AppConfiguration.TEXT_DELETE_COMMENT_QUESTION), sMessageBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			try
			{
				TrackEvent(GetIssueCommentsCategory(), GetDeleteCommentAction());
				// _issueDataIssueIndex is the index whose details are shown. A null issue skips
				// the removal and refresh without a message.
				issue = GetIssueAt(_issueDataIssueIndex);
				if (issue != null)
				{
					RemoveComment(issue, commentIndex);
					// The details, viewpoint buttons and detail control are redrawn so they no
					// longer show the removed comment.
					ShowIssueDetails(_issueDataIssueIndex, true);
					UpdateViewpointButtons(_issueDataIssueIndex);
					RefreshDetails(ucIssueDetails);
					// Focus goes back to whichever issue view is visible, the tiles or the grid.
					if (GetControlVisible(lvIssueTiles))
					{
						FocusControl(lvIssueTiles);
					}
					else
					{
						FocusControl(dgvIssues);
					}
				}
			}
			catch (Exception ex)
			{
				LogMessage(ex);
				ShowMessageBox((string)GetLocalizedText(AppConfiguration.ERROR_TEXT_COULD_NOT_DELETE_COMMENT), sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyItemDataChanges(object sender, ViewEvents.RightClickEventData eventData)
		{
			// Each selected item's web address is opened in the browser, and its title and address
			// are logged.
			TrackEvent(GetAnalyticsCategory2(), GetApplyChangesAction());
			foreach (IssueRecords.ListItem item in eventData.ItemData)
			{
				// Each item is opened and logged on its own, so one failure does not stop the rest.
				try
				{
					string detail = (string)GetIssueWebAddress(GetListItemIssue(item));
					OpenInBrowser(detail);
					LogInfo(ConcatThreeStrings(GetIssueTitle(GetListItemIssue(item)), GetRowValue(22112), detail));
				}
				catch (Exception ex)
				{
					LogMessage(ex);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshIssueList(object sender, ViewEvents.RightClickEventData eventData)
		{
			TrackEvent(GetAnalyticsCategory2(), GetRefreshListAction());
			// The selection and row count are taken before the rows are reloaded, so the two
			// states can be compared afterwards.
			List<uint> selectedIndices = AppConfiguration._isTileView ? GetSelectedIssueIndices() : GetSelectedGridIndices();
			int countBefore = AppConfiguration._isTileView ? GetListViewItemCount(GetListViewItems(lvIssueTiles)) : GetGridRowCount(dgvIssues);
			foreach (IssueRecords.ListItem item in eventData.ItemData)
			{
				// IsHelperAvailable is read before UpdateIssueRow runs, so it reflects the issue's
				// state before the row update.
				bool helperAvailable = IsHelperAvailable(GetListItemIssue(item));
				UpdateIssueRow((IssueModel.Issue)GetListItemIssue(item), GetListItemIndex(item));
				if (helperAvailable)
				{
					try
					{
						// Entries are removed only for issues where that check passed, which
						// clears their recorded publish problem.
						if (publishIssueProblems.ContainsKey((string)GetIssueGuid(GetListItemIssue(item))))
						{
							publishIssueProblems.Remove((string)GetIssueGuid(GetListItemIssue(item)));
						}
					}
					catch (Exception ex)
					{
						LogMessage(ex);
					}
				}
			}
			LoadFilteredIssues();
			RefreshIssueView3();
			int countAfter = AppConfiguration._isTileView ? GetListViewItemCount(GetListViewItems(lvIssueTiles)) : GetGridRowCount(dgvIssues);
			// When the count changes, for example from 10 rows to 8, the old indices may no longer
			// match, so the view jumps to the first item.
			if (countBefore != countAfter)
			{
				EnsureItemVisible(0);
				SelectItemAt(0);
			}
			else if (selectedIndices.Count > 0)
			{
				// The previous selection is restored only when at least one issue was selected
				// before the refresh.
				EnsureIssueVisible(selectedIndices[0], false);
				SelectIssues(selectedIndices);
			}
			RefreshIssueView(true);
			SelectIssue(true);
			// The tile view is invalidated last so it repaints with the final selection.
			InvalidateControl(lvIssueTiles);
		}
	}
}
