// The error log, and the other names the pieces give it. Errors are written to the trace log;
// the names that report to the user also show the message.
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Logging
{
    public static class ErrorLog
    {
        public static void LogException(Exception ex) => Trace.TraceError("{0}", ex);

        public static void ShowError(Exception ex)
        {
            LogException(ex);
            MessageBox.Show(ex.Message, BCF_Manager.App_Interface.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

namespace PRIVIVEX
{
    public static class ExceptionLogger { public static void Log(Exception ex) => Logging.ErrorLog.LogException(ex); }
    public static class Debug { public static void WriteExceptionToLogFile(Exception ex) => Logging.ErrorLog.LogException(ex); }
}

namespace BCF_Manager
{
    internal static class Log { internal static void Error(Exception ex) => Logging.ErrorLog.LogException(ex); }
    internal static class Logger { internal static void Log(Exception ex) => Logging.ErrorLog.LogException(ex); }
    internal static class Common_Functions { internal static void HandleExc_ShowOnlyInDebugMode(Exception ex) => Logging.ErrorLog.LogException(ex); }
    internal static class ExceptionHandling { internal static void NotifyUser(Exception ex) => Logging.ErrorLog.ShowError(ex); }
}

namespace App.Configuration
{
    internal static class Util { internal static void ShowError(Exception ex) => Logging.ErrorLog.ShowError(ex); }
}

namespace BCFForms
{
    internal static class ExceptionHandler { internal static void Show(Exception ex) => Logging.ErrorLog.ShowError(ex); }
}

namespace IssueEditor
{
    internal static class StaticErrorLog { internal static void LogError(Exception ex) => Logging.ErrorLog.LogException(ex); }
    internal static class UtilMessageHandler { internal static void ShowDebug(Exception ex) => Logging.ErrorLog.LogException(ex); }

    /// <summary>
    /// The issue editor's error log and usage log (usage goes to the shared analytics).
    /// </summary>
    internal static class AppContext
    {
        internal static void LogException(Exception ex) => Logging.ErrorLog.LogException(ex);

        internal static class UsageLog
        {
            internal static void Record(string eventName) => BCF_Manager.SharedAnalytics.TrackEvent(AnalyticsCategories.IssueManagement, eventName);
        }

        internal static class UsageEvents
        {
            internal static string EditModeChanged => AnalyticsEvents.EditIssue;
            internal static string SetResolvedClicked => AnalyticsEvents.ResolveIssue;
            internal static string SetClosedClicked => AnalyticsEvents.CloseIssue;
            internal static string SetReopenClicked => AnalyticsEvents.ReopenIssue;
            internal static string SetActiveClicked => AnalyticsEvents.ReactivateIssue;
            internal static string ResolveAndCloseClicked => AnalyticsEvents.ResolveAndCloseIssue;
            internal static string ApproveClicked => AnalyticsEvents.ApproveIssue;
            internal static string DisapproveClicked => AnalyticsEvents.RejectIssue;
        }
    }
}

namespace IssueEditor
{
    partial class IssueEditForm
    {
        internal static void LogException(Exception ex) => Logging.ErrorLog.LogException(ex);
        internal static void LogError(Exception ex) => Logging.ErrorLog.LogException(ex);
        internal static void ReportError(Exception ex) => Logging.ErrorLog.LogException(ex);
    }
}

namespace Dialogs
{
    partial class ProjectConnectForm
    {
        internal static void HandleException(Exception ex) => Logging.ErrorLog.LogException(ex);
    }
}

namespace BCF_Manager
{
    partial class DlgMain
    {
        internal static void LogInfo(object text) => System.Diagnostics.Trace.TraceInformation("{0}", text);

        /// <summary>
        /// The panel's name for the error log.
        /// </summary>
        internal static class Trace
        {
            internal static void Exception(Exception ex) => Logging.ErrorLog.LogException(ex);
        }
    }
}
