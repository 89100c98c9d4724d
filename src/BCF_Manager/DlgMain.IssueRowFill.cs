/*
 * Builds and resets the rows of the issue grid's data table for the main dialog. AddIssueRow
 * creates a row, has FillIssueRow fill every column from the issue and the current project, and
 * adds it to the table only if filling succeeds. Optional field columns are blanked first and then
 * filled only for fields the project enables. RefreshIssueViews empties the table and detaches the
 * issues from every child control. Small helpers map custom select options by position, list user
 * display names and zero-pad numbers into sortable text.
 */
using App.Configuration;
using FieldIds;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace BCF_Manager
{
    /// <summary>
    /// Main dialog control. It contains three main areas:
    /// 1) Issues titles: the names of the current issue under inspection
    /// 2) Quick edit fields: gives the user the possibility to quickly edit the current issue
    /// 3) Issues details: the tabs with their contents to edit the issues
    /// </summary>
    public partial class DlgMain : UserControl
    {
        #region MemberMethods

        /// <summary>
        /// Empties the issue table and the controls of this dialog.
        /// </summary>
        private void RefreshIssueViews()
        {
            // Removes all issue rows before the child views are detached, so the grid and the
            // views are empty together.
            dataTable.Rows.Clear();

            // Resets horizontal scrolling so the next set of rows starts at the left edge.
            dgvIssues.HorizontalScrollingOffset = 0;

            ClearThumbnailCache();

            ucIssueDetails.Issues = null;

            ucIssuesTitle.Issues = null;

            ucQuickEditIssues.Issues = null;

            ucQuickIssueInfo.Issue = null;

            ucSelectNotifiedUsers.Issues = null;

            ucQuickComment.Clear();
        }

        /// <summary>
        /// Looks up the text of an option of a custom select field.
        /// </summary>
        /// <returns>The option text or an empty string when the option is unknown.</returns>
        private string GetOptionText(BcfModel.DataModel dataModel, FieldId userFieldType, uint controlId)
        {
            // The map is rebuilt on every call, so each lookup reads the field's current options.
            var optionsById = BuildOptionMap(dataModel, userFieldType);
            string value = String.Empty;

            // An option id outside the map gives an empty string rather than an exception.
            if (!optionsById.TryGetValue(controlId, out value))
            {
                return String.Empty;
            }

            return value;
        }

        private IDictionary<uint, string> BuildOptionMap(BcfModel.DataModel dataModel, FieldId userFieldType)
        {
            var dictioanry = new Dictionary<uint, string>();
            var options = dataModel.GetCustomSelectField(userFieldType);

            // Keys are option positions 0 to count-1, so controlId is treated as a position: with
            // three options, id 2 finds the third and id 3 finds nothing.
            for (uint optionIndex = 0; optionIndex < options.GetOptionCount(); optionIndex++)
            {
                dictioanry.Add(optionIndex, options.GetOption(optionIndex).GetText());
            }

            return dictioanry;
        }


        private void ClearFilterText()
        {
            FilterText = String.Empty;
        }

        private string[] GetSelectedItemNames()
        {
            string[] customFieldValues;

            BcfModel.DataModel dataModel =
                (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);

            // Without an open project the caller gets null, not an empty array.
            if (dataModel == null)
            {
                return null;
            }

            uint userCount = dataModel.GetUserCount();
            List<string> customFieldvaluesList = new List<string>();

            for (UInt32 customFieldIndex = 0; customFieldIndex < userCount; customFieldIndex++)
            {
                MarkupModels.UserRecord userCustomFied = dataModel.GetUser(customFieldIndex);

                // Each user contributes their name, or their email if the name is empty; users
                // whose name and email are both empty are left out.
                if (userCustomFied.Name != string.Empty)
                {
                    customFieldvaluesList.Add(userCustomFied.Name);
                    continue;
                }


                if (userCustomFied.Email != String.Empty)
                {
                    customFieldvaluesList.Add(userCustomFied.Email);
                    continue;
                }
            }

            customFieldValues = customFieldvaluesList.ToArray();

            return customFieldValues;

        }

        private string FormatPaddedNumber(int fpsValue)
        {
            string fpsStringValue;

            // int text is never empty, so checking the first character for a minus sign cannot
            // fail.
            fpsStringValue = fpsValue.ToString();

            string leadingZeros = "000000000000";

            if (fpsStringValue.Substring(0, 1) == "-")
            {
                leadingZeros = "-000000000000";
                // The sign moves into the prefix so that only the digits are counted when padding.
                fpsStringValue = fpsStringValue.Substring(1, fpsStringValue.Length - 1);
            }

            leadingZeros = leadingZeros + (string)GetRowValue(21488);

            // Pads to twelve characters so the text sorts like a number. For example, 42 gives
            // 000000000042 and -42 gives -00000000042.
            fpsStringValue = leadingZeros.Substring(0, 12 - fpsStringValue.Length) + fpsStringValue;

            return fpsStringValue;
        }

        private void AddIssueRow(IssueModel.Issue issue, uint index, bool expand)
        {
            // A null issue is skipped without adding a row.
            if (issue == null)
            {
                return;
            }
            try
            {
                DataRow row = dataTable.NewRow();
                // The row joins the table only after it is fully filled, so a failure in
                // FillIssueRow adds no half-filled row. The exception is only logged.
                FillIssueRow(row, issue, index);

                dataTable.Rows.Add(row);
            }
            catch (Exception exception)
            {
                LogMessage(exception);
            }
        }

        private void FillIssueRow(DataRow row, IssueModel.Issue issue, uint index)
        {
            int issueNumber = issue.gIssueNumber;
            string assignedTo = GetAssigneeText(issue);
            string modifiedOn = string.Empty;
            ulong sortModifiedOn = 0;
            // Fills the display text and the sort value of the modification time through ref
            // parameters. The text must have at least ten characters for the Substring below.
            LoadIssueIdentity(issue, ref modifiedOn, ref sortModifiedOn);

            // int.MaxValue marks an issue without a number, so its number cell is left blank. The
            // padded sort column still receives the value.
            row[AppConfiguration.ISSUE_COLUMNNAME_NR] = issueNumber == int.MaxValue ? string.Empty : issueNumber.ToString();
            row[AppConfiguration.ISSUE_COLUMNNAME_MODIFIEDON] = modifiedOn.Substring(0, 10);
            row[AppConfiguration.ISSUE_COLUMNNAME_TITLE] = issue.GetTitle();
            row[AppConfiguration.ISSUE_COLUMNNAME_ASSIGNEDTO] = assignedTo;
            row[AppConfiguration.ISSUE_COLUMNNAME_STATUS] = issue.gStatus;
            row[AppConfiguration.ISSUE_COLUMNNAME_AUTHOR] = GetDisplayValue(issue);
            row[(string)GetRowValue(20076)] = FormatPaddedNumber(issueNumber);
            row[(string)GetRowValue(20046)] = sortModifiedOn;
            row[AppConfiguration.ISSUE_COLUMNNAME_INDEX] = index;
            row[(string)GetRowValue(20102)] = issue.GetUniqueId();

            BcfModel.DataModel project = GetCurrentProject();

            // Every optional column starts empty, so fields the project disables show blank cells
            // instead of database nulls.
            row[AppConfiguration.ISSUE_COLUMNNAME_AREA] = string.Empty;
            row[AppConfiguration.ISSUE_COLUMNNAME_TYPE] = string.Empty;
            row[AppConfiguration.ISSUE_COLUMNNAME_LABELS] = string.Empty;
            row[AppConfiguration.ISSUE_COLUMNNAME_MILESTONE] = string.Empty;
            row[AppConfiguration.ISSUE_COLUMNNAME_DEADLINE] = string.Empty;
            row[AppConfiguration.ISSUE_COLUMNNAME_PRIORITY] = string.Empty;
            row[AppConfiguration.ISSUE_COLUMNNAME_VISIBLEFOR] = string.Empty;
            row[AppConfiguration.ISSUE_COLUMNNAME_APPROVAL] = string.Empty;
            row[AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT1] = string.Empty;
            row[AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT2] = string.Empty;

            if (project.IsFieldEnabled(FieldId.fieldIdArea))
            {
                row[AppConfiguration.ISSUE_COLUMNNAME_AREA] = GetStringForIssue(issue);
            }

            if (project.IsFieldEnabled(FieldId.fieldIdType))
            {
                row[AppConfiguration.ISSUE_COLUMNNAME_TYPE] = project.GetTypeName(issue.GetTypeIndex());
            }

            if (project.IsFieldEnabled(FieldId.fieldIdLabels))
            {
                row[AppConfiguration.ISSUE_COLUMNNAME_LABELS] = JoinIssueIndices(issue);
            }

            if (project.IsFieldEnabled(FieldId.fieldIdMilestone))
            {
                row[AppConfiguration.ISSUE_COLUMNNAME_MILESTONE] = project.GetMilestoneName(issue.GetMilestoneIndex());
            }

            if (project.IsFieldEnabled(FieldId.fieldIdDeadline))
            {
                // Only the first ten characters of the deadline text are parsed. A result equal to
                // the Unix epoch means the issue has no deadline of its own.
                string deadlineText = issue.GetDeadlineText().Substring(0, 10);
                DateTime deadline = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                DateTime parsedDeadline = Convert.ToDateTime(deadlineText);
                string deadlineString = string.Empty;
                DateTime sortDeadline = deadline;

                if (parsedDeadline != deadline)
                {
                    deadlineString = issue.GetDeadline().Substring(0, 10);
                    // The sort value counts seconds from the epoch, so 86400 seconds sorts as one
                    // day after 1970-01-01.
                    sortDeadline = deadline.AddSeconds(issue.GetDeadlineSeconds());
                }
                else if (IsWebServiceEnabled())
                {
                    uint milestoneIndex = issue.GetMilestoneIndex();
                    uint milestoneDeadline = GetCurrentProject().GetMilestoneDeadlineSeconds(milestoneIndex);

                    if (milestoneDeadline > 0)
                    {
                        deadlineString = GetCurrentProject().GetMilestoneDeadline(milestoneIndex);
                        deadlineString = deadlineString.Substring(0, 10);
                        sortDeadline = deadline.AddSeconds(milestoneDeadline);
                    }
                }

                row[AppConfiguration.ISSUE_COLUMNNAME_DEADLINE] = deadlineString;
                // The sort deadline stays at the epoch when neither source gives a deadline, so
                // issues without a deadline sort together.
                row[AppConfiguration.ISSUE_SORT_COLUMNNAME_DEADLINE] = sortDeadline;
            }

            if (project.IsFieldEnabled(FieldId.fieldIdPriority))
            {
                row[AppConfiguration.ISSUE_COLUMNNAME_PRIORITY] = project.GetPriorityName(issue.GetPriorityIndex());
            }

            if (project.IsFieldEnabled(FieldId.fieldIdVisibility))
            {
                row[AppConfiguration.ISSUE_COLUMNNAME_VISIBLEFOR] = project.GetVisibilityName(issue.GetVisibilityIndex());
            }

            if (project.IsFieldEnabled(FieldId.fieldIdApprovers))
            {
                row[AppConfiguration.ISSUE_COLUMNNAME_APPROVAL] = JoinIssueValues(issue);
            }

            // A custom select column is filled only when its field is enabled and has options.
            // Otherwise the option lookup is skipped.
            if (project.IsFieldEnabled(FieldId.fieldIdCustomSelect1) && project.GetCustomSelectField(FieldId.fieldIdCustomSelect1).HasOptions())
            {
                row[AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT1] = GetOptionText(project, FieldId.fieldIdCustomSelect1, issue.GetCustomSelectValue(FieldId.fieldIdCustomSelect1));
            }

            if (project.IsFieldEnabled(FieldId.fieldIdCustomSelect2) && project.GetCustomSelectField(FieldId.fieldIdCustomSelect2).HasOptions())
            {
                row[AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT2] = GetOptionText(project, FieldId.fieldIdCustomSelect2, issue.GetCustomSelectValue(FieldId.fieldIdCustomSelect2));
            }

            SetIssueRowPublishState(issue, row);

            // Only unread issues get this column set. Read issues keep the row's default value.
            if (issue.IsUnread())
            {
                row[(string)GetRowValue(21514)] = bool.TrueString;
            }

            // Row mark code: 1 for a resolved issue with mark state 1, 2 for an unresolved one, 3
            // for mark state 2, 4 for a passed deadline while the web service is enabled, and 0
            // otherwise.
            int secondsDiff = 0;
            uint markState = issue.GetMarkState();

            // A mark state takes precedence, so a marked issue whose deadline has passed keeps its
            // mark code rather than 4.
            if (markState == 1)
            {
                secondsDiff = issue.IsResolved() ? 1 : 2;
            }
            else if (markState == 2)
            {
                secondsDiff = 3;
            }
            // Check if deadline has been passed (mark rows)
            else if (AppConfiguration.mWS_Params.IsEnabled && issue.GetDeadlineState() == AppConfiguration.BC_DEADLINE_PASSED)
            {
                secondsDiff = 4;
            }

            row[(string)GetRowValue(21536)] = secondsDiff;
        }
        #endregion
    }
}
