namespace App.Configuration
{
    /// <summary>
    /// More members the pieces call and no piece holds; most are second names of helpers held
    /// elsewhere in AppConfiguration.
    /// </summary>
    internal partial class AppConfiguration
    {
        // after activation: the new user e-mail is stored and the session's project list read again
        internal static void ApplyActivationSettings() => SaveSettings();
        internal static void RefreshDataModel(object c) => ((DataModels.DataModel)c).Refresh();
        // BCF export without the web service needs an activated product
        internal static bool IsSendingBlocked() => IsActivated();
        internal static void SendMessage(object caption) => ShowExportUnavailableMessage(caption);
        internal static void ReloadIssue(object issue) => ((IssueModel.Issue)issue).Revert();
        internal static bool IssueHasError(object issue) => ((IssueModel.Issue)issue).HasMessage();
        internal static void SetIssueState(object issue, bool value) => ((IssueModel.Issue)issue).SetPendingPublish(value);
        internal static object GetLocationPart(object path) => GetFileVersionInfo(path);
        internal static object ReadText(object versionInfo) => GetFileVersion(versionInfo);
        internal static object ReadTextRaw(object path) => GetFileVersion(GetFileVersionInfo(path));
        internal static uint GetItemCount(object model) => ((BcfModel.DataModel)model).GetNumberOfItems();
        internal static object GetItemAt(object model, uint index) => ((BcfModel.DataModel)model).GetItemAt(index);
        internal static object GetItemKey(object user) => GetKeyText(user);
        // the favourite-colour combination (0-7) of an issue picks its icon
        internal static uint ReadCurrentIndex(object issue) => GetStatusFlags(issue);
    }
}
