/*
 * Builds the readable summary of the current issue filter and a few related display values. It
 * also maps the running app to a version number, and gives an issue its status or approval text.
 * BuildFilterInfo joins translated parts with a localized separator through AppendFilterPart and
 * AppendFilterLabel. It reads shared state: mWS_Params.IsEnabled, which is checked first, and
 * iFilterFavoriteIdx. GetFilterInfoText passes the class's stored filter fields in
 * BuildFilterInfo's parameter order.
 */
using System;
using System.Runtime.CompilerServices;
using Approvals;

namespace App.Configuration
{
	internal partial class AppConfiguration
	{
		/// <summary>
		/// Compares runningApp with four localized names in order, and the first match wins. The
		/// first two give 1.2, the next two give 1.1, and any other value gives 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float GetRunningAppVersion()
		{
			if (TextEquals(runningApp, GetLocalizedString(40256)))
			{
				return 1.2f;
			}
			if (TextEquals(runningApp, GetLocalizedString(40274)))
			{
				return 1.2f;
			}
			if (TextEquals(runningApp, GetLocalizedString(16970)))
			{
				return 1.1f;
			}
			if (TextEquals(runningApp, GetLocalizedString(40292)))
			{
				return 1.1f;
			}
			return 1f;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool UsesLatestAppVersion()
		{
			// True for exactly the two names that GetRunningAppVersion maps to 1.2, so the two
			// methods must be changed together.
			return TextEquals(runningApp, GetLocalizedString(40256)) || TextEquals(runningApp, GetLocalizedString(40274));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetFilterInfoText()
		{
			// When the feature is off, this returns the same all-issues text as BuildFilterInfo,
			// without reading any filter field. Otherwise the field definitions come from
			// mDataModel.
			if (!mWS_Params.IsEnabled)
			{
				return (string)Translate(TEXT_FILTERINFO_ALL_ISSUES);
			}
			return (string)CallWithArguments(bShowActive, bShowResolved, bShowClosed, bShowToApprove, bHideInvisibleForAll, GetFieldDefinitions(mDataModel), iFilterTypeIndex, iFilterCustom1Index, iFilterCustom2Index, iFilterPriorityIdx, filterPriorityOperator, sFilterAssignedToEmail, iFilterMilestoneIndex, iFilterAreaIndex, sFilterCreatedByEmail, sFilterApprovalEmail, iFilterLabelIndex, iFilterDeadline, filterDeadlineOperator);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AppendFilterPart(ref string text, object part)
		{
			// The separator goes in only when text already has content, so the first part never
			// starts with it. For example, "" plus A gives "A", then adding B gives A, separator,
			// B.
			if (!IsNullOrEmptyText(text))
			{
				text = (string)ConcatStrings(text, GetLocalizedString(21818));
			}
			text = (string)ConcatStrings(text, part);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AppendFilterLabel(ref string text, object label, object value, object quote)
		{
			// Appends the label as a new part, then a localized piece and the value with quote on
			// both sides. Passing string.Empty as quote leaves a value that is already formatted
			// unwrapped.
			AppendFilterPart(ref text, label);
			text = (string)ConcatStrings(new string[]
			{
				text,
				(string)GetLocalizedString(17116),
				(string)quote,
				(string)value,
				(string)quote
			});
		}

		/// <summary>
		/// Each criterion is optional: an index below 0, a blank email or a deadline of 0 or less
		/// adds nothing. Each lookup has its own try, so a failing one goes to HandleException and
		/// is skipped, and the other parts are still built. Parts always come out in this order:
		/// status, visibility, to-approve, type, priority, assigned, milestone, area, creator,
		/// approver, label, deadline, custom 1, custom 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string BuildFilterInfo(bool showActive, bool showResolved, bool showClosed, bool showToApprove, bool hideInvisibleForAll, object fields, int typeIndex, int custom1Index, int custom2Index, int priorityIndex, OperatorType priorityOperator, object assignedToEmail, int milestoneIndex, int areaIndex, object createdByEmail, object approvalEmail, int labelIndex, int deadline, OperatorType deadlineOperator)
		{
			if (!mWS_Params.IsEnabled)
			{
				return (string)Translate(TEXT_FILTERINFO_ALL_ISSUES);
			}
			string text = "";
			string quote = (string)Translate(TEXT_QUOTE);
			// Selecting no status counts as selecting all three, so the status parts below are
			// then left out.
			if (!showActive && !showResolved && !showClosed)
			{
				showActive = true;
				showResolved = true;
				showClosed = true;
			}
			// A favorite index of 0, 1 or 2 returns only that favorite's text and drops every
			// other criterion. Any other value falls through to the full summary.
			switch (iFilterFavoriteIdx)
			{
			case 0:
				return (string)Translate(GUI_FILTER_RED_FAVORITES);
			case 1:
				return (string)Translate(GUI_FILTER_YELLOW_FAVORITES);
			case 2:
				return (string)Translate(GUI_FILTER_GREEN_FAVORITES);
			}
			// Status parts are listed only when some status is excluded. For example, active plus
			// closed gives the two translated names joined by the separator.
			if (!(showActive & showResolved & showClosed))
			{
				if (showActive)
				{
					AppendFilterPart(ref text, Translate(STATUS_ACTIVE));
				}
				if (showResolved)
				{
					AppendFilterPart(ref text, Translate(STATUS_RESOLVED));
				}
				if (showClosed)
				{
					AppendFilterPart(ref text, Translate(STATUS_CLOSED));
				}
			}
			// Exactly one visibility part is always added.
			if (hideInvisibleForAll)
			{
				AppendFilterPart(ref text, Translate(TEXT_VISIBLE_FOR_ALL));
			}
			else
			{
				AppendFilterPart(ref text, Translate(TEXT_VISIBLE_FOR_YOU));
			}
			if (showToApprove)
			{
				AppendFilterPart(ref text, Translate(TEXT_LIST_MESSAGE_TO_APPROVE));
			}
			if (typeIndex > -1)
			{
				try
				{
					// The cast to uint is safe from wrapping because the check above makes the
					// index zero or more.
					AppendFilterLabel(ref text, Translate(GUI_LBL_ISSUE_TYPE), GetValueByIndex(fields, (uint)typeIndex), quote);
				}
				catch (Exception exception)
				{
					HandleException(exception);
				}
			}
			if (priorityIndex > -1)
			{
				try
				{
					string priorityName = (string)GetNameByIndex(fields, (uint)priorityIndex);
					// The quotes are built into this format string, and FormatText fills it with
					// the name and the operator suffix. That is why the label call below passes
					// string.Empty as quote.
					string priorityFormat = (string)ConcatFourStrings(quote, GetLocalizedString(41060), quote, GetLocalizedString(84348));
					string priorityOperatorText;
					switch (priorityOperator)
					{
					case OperatorType.LessThanOrEquals:
						priorityOperatorText = (string)ConcatStrings(GetLocalizedString(17854), Translate(GUI_LBL_ISSUE_PRIORITY_EQUAL_AND_LOWER));
						break;
					case OperatorType.GreaterThanOrEquals:
						priorityOperatorText = (string)ConcatStrings(GetLocalizedString(17854), Translate(GUI_LBL_ISSUE_PRIORITY_EQUAL_AND_HIGHER));
						break;
					default:
						// Any other operator adds no suffix.
						priorityOperatorText = string.Empty;
						break;
					}
					AppendFilterLabel(ref text, Translate(GUI_LBL_ISSUE_PRIORITY), FormatText(priorityFormat, priorityName, priorityOperatorText), string.Empty);
				}
				catch (Exception exception)
				{
					HandleException(exception);
				}
			}
			if (!IsBlankValue(assignedToEmail))
			{
				string assignedTo = string.Empty;
				try
				{
					string name;
					// The UNASSIGNED marker skips the lookup. Either way, a result equal to
					// UNASSIGNED is shown as the translated GUI_UNASSIGNED text.
					if (TextEquals(assignedToEmail, UNASSIGNED))
					{
						name = UNASSIGNED;
					}
					else
					{
						name = FindItemText(fields, assignedToEmail, false);
					}
					assignedTo = name;
					if (TextEquals(assignedTo, UNASSIGNED))
					{
						assignedTo = (string)Translate(GUI_UNASSIGNED);
					}
				}
				catch (Exception exception)
				{
					HandleException(exception);
				}
				// If the lookup threw or found nothing, assignedTo stays blank and no part is
				// added.
				if (!IsBlankValue(assignedTo))
				{
					AppendFilterLabel(ref text, Translate(GUI_LBL_ISSUE_ASSIGNED), assignedTo, quote);
				}
			}
			if (milestoneIndex > -1)
			{
				try
				{
					AppendFilterLabel(ref text, Translate(GUI_LBL_ISSUE_MILESTONE), GetTypeByIndex(fields, (uint)milestoneIndex), quote);
				}
				catch (Exception exception)
				{
					HandleException(exception);
				}
			}
			if (areaIndex > -1)
			{
				try
				{
					AppendFilterLabel(ref text, Translate(GUI_LBL_ISSUE_AREA), GetStatusByIndex(fields, (uint)areaIndex), quote);
				}
				catch (Exception exception)
				{
					HandleException(exception);
				}
			}
			if (!IsBlankValue(createdByEmail))
			{
				string createdBy = string.Empty;
				try
				{
					createdBy = FindItemText(fields, createdByEmail, false);
				}
				catch (Exception exception)
				{
					HandleException(exception);
				}
				if (!IsBlankValue(createdBy))
				{
					AppendFilterLabel(ref text, Translate(GUI_LBL_ISSUE_CREATOR), createdBy, quote);
				}
			}
			if (!IsBlankValue(approvalEmail))
			{
				string approver = string.Empty;
				try
				{
					approver = FindItemText(fields, approvalEmail, false);
				}
				catch (Exception exception)
				{
					HandleException(exception);
				}
				if (!IsBlankValue(approver))
				{
					AppendFilterLabel(ref text, Translate(GUI_LBL_ISSUE_APPROVAL), approver, quote);
				}
			}
			if (labelIndex > -1)
			{
				try
				{
					AppendFilterLabel(ref text, Translate(GUI_LBL_ISSUE_LABEL), GetFlagByIndex(fields, (uint)labelIndex), quote);
				}
				catch (Exception exception)
				{
					HandleException(exception);
				}
			}
			if (deadline > 0)
			{
				try
				{
					DateTime epoch = Epoch;
					// deadline counts days from Epoch. For example, 3 adds 3 × iSecondsInADay
					// seconds. The product is unchecked int arithmetic, so it wraps instead of
					// throwing if it passes the int range.
					DateTime dateTime = epoch.AddSeconds((double)(unchecked(deadline * iSecondsInADay)));
					string dateText = (string)FormatMessage(GetLocalizedString(37130), dateTime);
					// Built the same way as the priority format, with the same quoting and the
					// same empty-quote label call.
					string deadlineFormat = (string)ConcatFourStrings(quote, GetLocalizedString(41060), quote, GetLocalizedString(84348));
					string deadlineOperatorText;
					switch (deadlineOperator)
					{
					case OperatorType.LessThanOrEquals:
						deadlineOperatorText = (string)ConcatStrings(GetLocalizedString(17854), Translate(GUI_LBL_ISSUE_DEADLINE_ON_AND_BEFORE));
						break;
					case OperatorType.GreaterThanOrEquals:
						deadlineOperatorText = (string)ConcatStrings(GetLocalizedString(17854), Translate(GUI_LBL_ISSUE_DEADLINE_ON_AND_AFTER));
						break;
					default:
						deadlineOperatorText = string.Empty;
						break;
					}
					AppendFilterLabel(ref text, Translate(GUI_LBL_ISSUE_DEADLINE_ON), FormatText(deadlineFormat, dateText, deadlineOperatorText), string.Empty);
				}
				catch (Exception exception)
				{
					HandleException(exception);
				}
			}
			if (custom1Index > -1)
			{
				try
				{
					// The field is fetched by its fixed id, and the cast throws if the record is
					// another type, which the catch then handles. GetEntryCount's result is used
					// as the label, and the entry at the index supplies the value through
					// GetCollection.
					FieldValues.CustomSelectField customField = (FieldValues.CustomSelectField)ResolveRecord(fields, FieldIds.FieldId.fieldIdCustomSelect1);
					AppendFilterLabel(ref text, GetEntryCount(customField), GetCollection(GetEntryAt(customField, (uint)custom1Index)), quote);
				}
				catch (Exception exception)
				{
					HandleException(exception);
				}
			}
			if (custom2Index > -1)
			{
				try
				{
					// Same as custom 1, but reads the second custom select field with
					// custom2Index.
					FieldValues.CustomSelectField customField = (FieldValues.CustomSelectField)ResolveRecord(fields, FieldIds.FieldId.fieldIdCustomSelect2);
					AppendFilterLabel(ref text, GetEntryCount(customField), GetCollection(GetEntryAt(customField, (uint)custom2Index)), quote);
				}
				catch (Exception exception)
				{
					HandleException(exception);
				}
			}
			return text;
		}

		/// <summary>
		/// Scans the items in order and returns GetSnapshot of the first one whose lowercased key
		/// equals the lowercased, trimmed key. Only the search key is trimmed. An item that throws
		/// is skipped. Returns "" when nothing matches or when the count lookup fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string FindMatchingItemName(object items, object key)
		{
			string result = "";
			try
			{
				uint count = GetItemCount(items);
				for (uint index = 0U; index < count; index++)
				{
					try
					{
						if (TextEquals(ToLowerText(GetItemKey(GetItemAt(items, index))), TrimText(ToLowerText(key))))
						{
							result = (string)GetSnapshot(GetItemAt(items, index));
							break;
						}
					}
					catch (Exception)
					{
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetApprovalMessage(object issue)
		{
			// Status 0, 1 or 2 maps to active, resolved or closed. Any other value keeps the
			// active default set below.
			uint status = GetNextId(issue);
			string text = (string)Translate(STATUS_ACTIVE);
			switch (status)
			{
			case 0U:
				text = (string)Translate(STATUS_ACTIVE);
				break;
			case 1U:
				text = (string)Translate(STATUS_RESOLVED);
				break;
			case 2U:
				text = (string)Translate(STATUS_CLOSED);
				break;
			}
			// A resolved issue that offers approve or disapprove shows its approval state instead.
			// A state outside the three cases keeps the resolved text.
			if (status == 1U && (ContainsItem(issue, IssueOperationCatalog.IssueOperation.operationIssueActionApprove) || ContainsItem(issue, IssueOperationCatalog.IssueOperation.operationIssueActionDisapprove)))
			{
				switch (GetCurrentState(issue))
				{
				case ApprovalStatus.approvalStatusUnchanged:
					text = (string)Translate(TEXT_LIST_MESSAGE_TO_APPROVE);
					break;
				case ApprovalStatus.approvalStatusApproved:
					text = (string)Translate(TEXT_LIST_MESSAGE_APPROVED);
					break;
				case ApprovalStatus.approvalStatusDisapproved:
					text = (string)Translate(TEXT_LIST_MESSAGE_DISAPPROVED);
					break;
				}
			}
			return text;
		}
	}
}
