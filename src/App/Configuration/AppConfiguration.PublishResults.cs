/*
 * Turns publish, reload and connection results from the issue and data models into localized
 * message boxes and success flags. GetBimCollabConnectErrorMessage maps the second word of a
 * connection error message to a composed text. ShowPublishResultError handles one issue and
 * ProcessPublishResult handles a whole data model; both fill a caller-owned dictionary of issues,
 * keyed by id, whose publish failed on a field or rights check. TryReloadSingleIssue reloads one
 * issue and reports failure instead of throwing. The dialogs go through ShowMessage or
 * ShowErrorIf, except in ProcessPublishResult, which calls MessageBox.Show directly and so cannot
 * be silenced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using Resources2;
using tgBfQlwDXZTlfdvXDvg;
using IssueModel;
using BcfModel;
namespace App.Configuration
{
    internal partial class AppConfiguration
    {
        /// <summary>
        /// Builds the text shown when a connection attempt fails, from the raw error message and
        /// the server address the user entered. An empty return value means this code needs no
        /// message, so callers must tell it apart from a real text.
        /// </summary>
        public static string GetBimCollabConnectErrorMessage(object message, object address)
        {
            string result = "";
            // If the message lacks the expected marker, it is not a recognised connection error,
            // so the generic unknown-error text is returned before any splitting.
            if (!StringContains(message, GetLocalizedString(84256)))
            {
                return (string)LocalizeText(ERROR_UNKNOWN);
            }
            // Splits on spaces into at most three parts and takes the second as the code, so a
            // message such as "A CODE rest of text" yields "CODE". The call relies on at least two
            // words being present.
            string code = (string)((object[])SplitString(message, new char[] { ' ' }, 3))[1];
            if (StringEquals(code, GetLocalizedString(84326)))
            {
                // This code returns the empty string, not a message.
                return result;
            }
            if (StringEquals(code, GetLocalizedString(84302)))
            {
                // Most branches join three parts: the connect text with the address filled in, a
                // shared separator string, and the reason for this code. Only the reason differs
                // between these branches.
                result = (string)ConcatThreeStrings(PRIVIVEX.Localization.GetText(ERROR_BIMCOLLAB_CONNECT, new object[] { address }), GetLocalizedString(17854), LocalizeText(ERROR_BIMCOLLAB_INVALID_SERVER));
            }
            else if (StringEquals(code, GetLocalizedString(84294)))
            {
                result = (string)ConcatThreeStrings(PRIVIVEX.Localization.GetText(ERROR_BIMCOLLAB_CONNECT, new object[] { address }), GetLocalizedString(17854), LocalizeText(ERROR_BIMCOLLAB_NO_SERVER));
            }
            else if (StringEquals(code, GetLocalizedString(84310)))
            {
                result = (string)ConcatThreeStrings(PRIVIVEX.Localization.GetText(ERROR_BIMCOLLAB_CONNECT, new object[] { address }), GetLocalizedString(17854), LocalizeText(ERROR_BIMCOLLAB_UNRECOGNIZED));
            }
            else if (StringEquals(code, GetLocalizedString(36756)))
            {
                result = (string)ConcatThreeStrings(PRIVIVEX.Localization.GetText(ERROR_BIMCOLLAB_CONNECT, new object[] { address }), GetLocalizedString(17854), LocalizeText(ERROR_BIMCOLLAB_CONNECT_INTERFACE));
            }
            else if (StringEquals(code, GetLocalizedString(36768)))
            {
                // The authentication reason depends on the address: the placeholder empty address
                // gets the join variant, and any other address gets the plain authentication text.
                if (!StringEquals(address, TEXT_EMPTY_BIMCOLLAB_ADDRESS))
                {
                    result = (string)ConcatThreeStrings(PRIVIVEX.Localization.GetText(ERROR_BIMCOLLAB_CONNECT, new object[] { address }), GetLocalizedString(17854), LocalizeText(ERROR_BIMCOLLAB_AUTHENTICATION));
                }
                else
                {
                    result = (string)ConcatThreeStrings(PRIVIVEX.Localization.GetText(ERROR_BIMCOLLAB_CONNECT, new object[] { address }), GetLocalizedString(17854), LocalizeText(ERROR_BIMCOLLAB_AUTHENTICATION_JOIN));
                }
            }
            else if (StringEquals(code, GetLocalizedString(36762)))
            {
                // This generic case joins only two parts, with no separator between the connect
                // text and the reason.
                result = (string)ConcatStrings(PRIVIVEX.Localization.GetText(ERROR_BIMCOLLAB_CONNECT, new object[] { address }), LocalizeText(ERROR_BIMCOLLAB_CONNECT_GENERIC));
            }
            else if (StringEquals(code, GetLocalizedString(84318)))
            {
                // This case uses a different separator string from the other branches.
                result = (string)ConcatThreeStrings(PRIVIVEX.Localization.GetText(ERROR_BIMCOLLAB_CONNECT, new object[] { address }), GetLocalizedString(22266), LocalizeText(ERROR_BIMCOLLAB_CLIENT_CONFIG));
            }
            else if (StringEquals(code, GetLocalizedString(84286)))
            {
                result = (string)ConcatThreeStrings(PRIVIVEX.Localization.GetText(ERROR_BIMCOLLAB_CONNECT, new object[] { address }), GetLocalizedString(17854), LocalizeText(ERROR_BIMCOLLAB_INVALID_TOKEN));
            }
            else
            {
                // An unmatched code falls back to a data-model unknown text. This differs from the
                // ERROR_UNKNOWN returned above when the marker is missing.
                result = (string)LocalizeText(ERROR_DATAMODEL_UNKNOWN);
            }
            return result;
        }
        public static void ResetState(object context) 
        {
        }
        /// <summary>
        /// Shows the message box only when show is true, so callers can collect failures silently
        /// while keeping the same branching.
        /// </summary>
        private static void ShowErrorIf(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool show) 
        {
            if (show)
            {
                ShowMessage(text, caption, buttons, icon);
            }
        }
        /// <summary>
        /// Reports why publishing a single issue failed. For field and rights failures it also
        /// records the issue in failedIssues, even when showMessages is false, so the caller can
        /// act on those issues afterwards.
        /// </summary>
        public static void ShowPublishResultError(object issue, Dictionary<string, Issue> failedIssues, bool showMessages = true) 
        {
            bool generalError = false;
            bool modified = false;
            bool connectionError = false;
            if (((Issue)issue).HasMessage())
            {
                switch (((Issue)issue).GetMessage().GetCode())
                {
                    // Access-denied, edit-rights-revoked and inactive-project failures show their
                    // own project-level text and return at once, so they never add to
                    // failedIssues.
                    case MessageCode.messageCodeAccessDenied:
                        ShowErrorIf(PRIVIVEX.Localization.GetText(TEXT_PROJECT_PUBLISH_ERROR_ACCESS_DENIED), StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, showMessages);
                        return;
                    case MessageCode.messageCodePublishFailedEditRightRevoked:
                        ShowErrorIf(PRIVIVEX.Localization.GetText(TEXT_PROJECT_PUBLISH_ERROR_EDIT_RIGHTS_REVOKED), StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, showMessages);
                        return;
                    case MessageCode.messageCodePublishFailedProjectNotActive:
                        ShowErrorIf(PRIVIVEX.Localization.GetText(TEXT_PROJECT_PUBLISH_ERROR_INACTIVE), StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, showMessages);
                        return;
                    case MessageCode.messageCodePublishFailedAssignRightRevoked:
                    case MessageCode.messageCodePublishFailedChangeVisibilityNotAllowed:
                    case MessageCode.messageCodePublishFailedClosingRightRevoked:
                    case MessageCode.messageCodePublishFailedModified:
                    case MessageCode.messageCodePublishFailedValueMadeUnavailableFavoritesSet:
                    case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueArea:
                    case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueCustomSelect1:
                    case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueCustomSelect2:
                    case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueLabel:
                    case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueMilestone:
                    case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueType:
                    case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueVisibility:
                    case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldArea:
                    case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomSelect1:
                    case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomSelect2:
                    case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomText1:
                    case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomText2:
                    case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldDeadline:
                    case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldLabels:
                    case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldMilestone:
                    case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldOwner:
                    case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldPriority:
                    case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldType:
                    case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldVisibility:
                        // The ContainsKey check matters because Dictionary.Add throws on a
                        // duplicate key, and the same issue may be reported more than once into
                        // the same dictionary.
                        if (!failedIssues.ContainsKey(((Issue)issue).GetId()))
                        {
                            failedIssues.Add(((Issue)issue).GetId(), (Issue)issue);
                        }
                        modified = true;
                        break;
                    case MessageCode.messageCodeConnectionError:
                        connectionError = true;
                        break;
                    default:
                        generalError = true;
                        break;
                }
            }
            else
            {
                // An issue with no message at all counts as a general error.
                generalError = true;
            }
            // Exactly one flag is set per call, and the nesting gives general errors first
            // priority, then modified, then connection. For example, a messageCodeConnectionError
            // leaves only connectionError true and shows the connection text.
            if (generalError)
            {
                ShowErrorIf(PRIVIVEX.Localization.GetText(TEXT_PUBLISH_ERROR_SINGLE_ISSUE), StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, showMessages);
            }
            else
            {
                if (modified)
                {
                    ShowErrorIf(PRIVIVEX.Localization.GetText(TEXT_PUBLISH_ERROR_SINGLE_ISSUE_MODIFIED), StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, showMessages);
                }
                else
                {
                    if (connectionError)
                    {
                        ShowErrorIf(PRIVIVEX.Localization.GetText(TEXT_PUBLISH_ERROR_SINGLE_ISSUE_CONN), StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, showMessages);
                    }
                    else
                    {
                        ShowErrorIf(PRIVIVEX.Localization.GetText(TEXT_PUBLISH_ERROR_SINGLE_ISSUE), StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, showMessages);
                    }
                }
            }
        }
        /// <summary>
        /// Checks a finished publish of the whole data model and returns true only if no pending
        /// issue failed. Issues that were published cleanly have their pending flag cleared, and
        /// issues that failed on a field or rights check are collected in failedIssues.
        /// </summary>
        public static bool ProcessPublishResult(object dataModel, Dictionary<string, Issue> failedIssues) 
        {
            bool success = true;
            // Model-level codes are checked first. Each shows its text and returns false before
            // failedIssues is cleared, so in that case the caller's dictionary keeps its earlier
            // contents.
            if (((DataModel)dataModel).HasMessage())
            {
                MessageCode code = ((DataModel)dataModel).GetMessage().GetCode();
                if (code == MessageCode.messageCodeAccessDenied)
                {
                    MessageBox.Show(PRIVIVEX.Localization.GetText(TEXT_PROJECT_PUBLISH_ERROR_ACCESS_DENIED), StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                if (code == MessageCode.messageCodePublishFailedEditRightRevoked)
                {
                    MessageBox.Show(PRIVIVEX.Localization.GetText(TEXT_PROJECT_PUBLISH_ERROR_EDIT_RIGHTS_REVOKED), StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                if (code == MessageCode.messageCodePublishFailedProjectNotActive)
                {
                    MessageBox.Show(PRIVIVEX.Localization.GetText(TEXT_PROJECT_PUBLISH_ERROR_INACTIVE), StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                if (code == MessageCode.messageCodeConnectionError)
                {
                    MessageBox.Show(PRIVIVEX.Localization.GetText(TEXT_PROJECT_PUBLISH_ERROR_CONN), StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            bool generalError = false;
            // From here on, failedIssues holds only the results of this publish.
            failedIssues.Clear();
            Issue issue = null;
            for (uint index = 0; index < ((DataModel)dataModel).GetIssueCount(); index++)
            {
                issue = ((DataModel)dataModel).GetIssue(index);
                // Only issues still marked pending take part; issues that were not part of this
                // publish are skipped.
                if (issue.IsPendingPublish())
                {
                    if (issue.HasPublishFailed())
                    {
                        if (issue.HasMessage())
                        {
                            // This list is narrower than the one in ShowPublishResultError: among
                            // the mandatory-field codes only Owner and Type count here, and every
                            // other mandatory-field code sets generalError.
                            switch (issue.GetMessage().GetCode())
                            {
                                case MessageCode.messageCodePublishFailedModified:
                                case MessageCode.messageCodePublishFailedEditRightRevoked:
                                case MessageCode.messageCodePublishFailedAssignRightRevoked:
                                case MessageCode.messageCodePublishFailedChangeVisibilityNotAllowed:
                                case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueType:
                                case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueLabel:
                                case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueVisibility:
                                case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueArea:
                                case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueMilestone:
                                case MessageCode.messageCodePublishFailedClosingRightRevoked:
                                case MessageCode.messageCodePublishFailedValueMadeUnavailableFavoritesSet:
                                case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueCustomSelect1:
                                case MessageCode.messageCodePublishFailedValueMadeUnavailableIssueCustomSelect2:
                                case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldOwner:
                                case MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldType:
                                    // Add is used without a ContainsKey check, which relies on
                                    // each issue id occurring once in the model after the Clear
                                    // above.
                                    failedIssues.Add(issue.GetId(), issue);
                                    break;
                                default:
                                    generalError = true;
                                    break;
                            }
                        }
                        else
                        {
                            generalError = true;
                        }
                        // Every failed issue makes the result false, whether or not it was added
                        // to failedIssues.
                        success = false;
                    }
                    else
                    {
                        // A successful issue leaves the pending state here. A failed one stays
                        // pending, so a later publish will try it again.
                        issue.SetPendingPublish(false);
                    }
                }
            }
            // One dialog sums up all failures. For example, suppose three pending issues: one
            // succeeds, one fails with messageCodePublishFailedModified, and one fails with no
            // message. Then failedIssues holds one issue, generalError is true, the connection
            // text is shown, and the method returns false.
            if (!success)
            {
                if (generalError)
                {
                    // A general error shows the same connection text as the model-level connection
                    // error.
                    MessageBox.Show(PRIVIVEX.Localization.GetText(TEXT_PROJECT_PUBLISH_ERROR_CONN), StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // When every failure was a field or rights failure, the modified text is shown
                    // instead.
                    MessageBox.Show(PRIVIVEX.Localization.GetText(TEXT_PROJECT_PUBLISH_ERROR_MODIFIED), StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return success;
        }
        /// <summary>
        /// Reloads one issue from its source and returns false on any failure, after telling the
        /// user. An exception is logged and swallowed here, not passed up to the caller.
        /// </summary>
        public static bool TryReloadSingleIssue(object issue)
        {
            bool success = true;
            try
            {
                ReloadIssue(issue);
                // A reload can complete without throwing and still leave the issue in error, so
                // the error state is checked after it.
                if (IssueHasError(issue))
                {
                    ShowMessage(LocalizeText(TEXT_RELOAD_ERROR_SINGLE_ISSUE), GetLocalizedString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    success = false;
                }
                else
                {
                    // After a clean reload the issue's state is reset with false; this step runs
                    // only when there is no error.
                    SetIssueState(issue, false);
                }
            }
            catch (Exception ex)
            {
                // The text shown depends on the exception message: if it contains the expected
                // fragment, the connection-specific reload text is chosen, and otherwise the
                // general reload text.
                ShowMessage(MessageContains(GetExceptionMessage(ex), GetLocalizedString(21756)) ? LocalizeText(TEXT_RELOAD_ERROR_SINGLE_ISSUE_CONN) : LocalizeText(TEXT_RELOAD_ERROR_SINGLE_ISSUE), GetLocalizedString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                LogException(ex);
                success = false;
            }
            return success;
        }
    }
}
