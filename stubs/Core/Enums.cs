// Stands in for the enums and small static types of the maker's core library (message codes,
// issue operations, licence types); managed replacement, no native code.
using System;

namespace tgBfQlwDXZTlfdvXDvg
{
    public enum MessageCode
    {
        messageCodeNone = 0, messageCodeAccessDenied, messageCodeConnectionError, messageCodeInvalidArgument,
        messageCodePublishFailedAssignRightRevoked, messageCodePublishFailedEditRightRevoked, messageCodePublishFailedClosingRightRevoked,
        messageCodePublishFailedChangeVisibilityNotAllowed, messageCodePublishFailedModified, messageCodePublishFailedProjectNotActive,
        messageCodePublishFailedValueMadeUnavailableFavoritesSet, messageCodePublishFailedValueMadeUnavailableIssueArea,
        messageCodePublishFailedValueMadeUnavailableIssueCustomSelect1, messageCodePublishFailedValueMadeUnavailableIssueCustomSelect2,
        messageCodePublishFailedValueMadeUnavailableIssueLabel, messageCodePublishFailedValueMadeUnavailableIssueMilestone,
        messageCodePublishFailedValueMadeUnavailableIssueType, messageCodePublishFailedValueMadeUnavailableIssueVisibility,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldArea, messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomSelect1,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomSelect2, messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomText1,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomText2, messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldDeadline,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldLabels, messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldMilestone,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldOwner, messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldPriority,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldType, messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldVisibility,
    }
}

// The other names the call sites give the same codes: same numbers, so a cast maps one to the other.
namespace Messages
{
    using M = tgBfQlwDXZTlfdvXDvg.MessageCode;
    public enum MessageCode
    {
        messageCodeNone = M.messageCodeNone, messageCodeAccessDenied = M.messageCodeAccessDenied, messageCodeConnectionError = M.messageCodeConnectionError,
        messageCodePublishFailedAssignRightRevoked = M.messageCodePublishFailedAssignRightRevoked,
        messageCodePublishFailedValueMadeUnavailableIssueCustomSelect1 = M.messageCodePublishFailedValueMadeUnavailableIssueCustomSelect1,
        messageCodePublishFailedValueMadeUnavailableIssueCustomSelect2 = M.messageCodePublishFailedValueMadeUnavailableIssueCustomSelect2,
        messageCodePublishFailedValueMadeUnavailableIssueVisibility = M.messageCodePublishFailedValueMadeUnavailableIssueVisibility,
        messageCodePublishFailedValueMadeUnavailableIssueType = M.messageCodePublishFailedValueMadeUnavailableIssueType,
        messageCodePublishFailedValueMadeUnavailableIssueArea = M.messageCodePublishFailedValueMadeUnavailableIssueArea,
        messageCodePublishFailedValueMadeUnavailableIssueMilestone = M.messageCodePublishFailedValueMadeUnavailableIssueMilestone,
        messageCodePublishFailedValueMadeUnavailableIssueLabel = M.messageCodePublishFailedValueMadeUnavailableIssueLabel,
    }
}

namespace DescriptorModels
{
    using M = tgBfQlwDXZTlfdvXDvg.MessageCode;
    public enum MessageCode { messageCodeNone = M.messageCodeNone, messageCodeAccessDenied = M.messageCodeAccessDenied, messageCodeConnectionError = M.messageCodeConnectionError }
}

namespace PublishMessages
{
    using M = tgBfQlwDXZTlfdvXDvg.MessageCode;
    public enum MessageCode
    {
        messageCodeNone = M.messageCodeNone,
        messageCodePublishFailedAssignRightRevoked = M.messageCodePublishFailedAssignRightRevoked, messageCodePublishFailedChangeVisibilityNotAllowed = M.messageCodePublishFailedChangeVisibilityNotAllowed,
        messageCodePublishFailedClosingRightRevoked = M.messageCodePublishFailedClosingRightRevoked, messageCodePublishFailedEditRightRevoked = M.messageCodePublishFailedEditRightRevoked,
        messageCodePublishFailedModified = M.messageCodePublishFailedModified, messageCodePublishFailedProjectNotActive = M.messageCodePublishFailedProjectNotActive,
        messageCodePublishFailedValueMadeUnavailableIssueArea = M.messageCodePublishFailedValueMadeUnavailableIssueArea,
        messageCodePublishFailedValueMadeUnavailableIssueCustomSelect1 = M.messageCodePublishFailedValueMadeUnavailableIssueCustomSelect1,
        messageCodePublishFailedValueMadeUnavailableIssueCustomSelect2 = M.messageCodePublishFailedValueMadeUnavailableIssueCustomSelect2,
        messageCodePublishFailedValueMadeUnavailableIssueLabel = M.messageCodePublishFailedValueMadeUnavailableIssueLabel,
        messageCodePublishFailedValueMadeUnavailableIssueMilestone = M.messageCodePublishFailedValueMadeUnavailableIssueMilestone,
        messageCodePublishFailedValueMadeUnavailableIssueType = M.messageCodePublishFailedValueMadeUnavailableIssueType,
        messageCodePublishFailedValueMadeUnavailableIssueVisibility = M.messageCodePublishFailedValueMadeUnavailableIssueVisibility,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldArea = M.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldArea,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomSelect1 = M.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomSelect1,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomSelect2 = M.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomSelect2,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomText1 = M.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomText1,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomText2 = M.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldCustomText2,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldDeadline = M.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldDeadline,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldLabels = M.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldLabels,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldMilestone = M.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldMilestone,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldOwner = M.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldOwner,
        messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldType = M.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldType,
    }
}

namespace BCFLicenseManager
{
    public enum ActivationExitCode { OK = 0, NotActivated = 1 }

    // Licence manager stand-in: it always refuses.
    public class ProductActivation
    {
        public ProductActivation(string product, string host, string language) { }
        public bool IsActivated => false;
        public bool BCFMPaidUser => false;
        public ActivationExitCode ExitCode => ActivationExitCode.NotActivated;
        public string UserEmail => string.Empty;
    }
}

namespace PCProtect
{
    // Licence library stand-in: only the name of its licence file.
    public static class PCProtection
    {
        public static string sLicenseFilename = "license.lic";
    }
}
