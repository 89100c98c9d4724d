// Small static helpers the pieces name.
using System.Drawing;
using System.Drawing.Drawing2D;
using App.Configuration;

namespace BCF_Manager
{
    internal static class BCFManagerPlugin
    {
        internal static string TITLE_APP_NAME => App_Interface.GetApplicationName();
    }

    internal static class Const
    {
        internal const char CHR_Comma_Char = ',';
    }

    internal static class WS_UserInterface_Utils
    {
        /// <summary>
        /// True while the project is an online (server) project.
        /// </summary>
        internal static bool isProjectEnabled(object form) => AppConfiguration.mWS_Params.IsEnabled;

        internal static bool IsDeadlineSet(string deadline) => !string.IsNullOrEmpty(deadline) && deadline != AppConfiguration.NO_DEADLINE;
    }

    internal static class DrawingEx
    {
        /// <summary>
        /// The image scaled to size x size and cut to a circle (transparent outside).
        /// </summary>
        internal static Bitmap CreateCircularImage(Image image, int size)
        {
            Bitmap result = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(result))
            using (GraphicsPath circle = new GraphicsPath())
            {
                circle.AddEllipse(0, 0, size, size);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.SetClip(circle);
                g.DrawImage(image, 0, 0, size, size);
            }
            return result;
        }
    }
}

namespace BCFForms
{
    internal static class XmlUtils
    {
        internal static string GetAssemblyVersion() => typeof(XmlUtils).Assembly.GetName().Version.ToString();
    }
}

namespace NWShared.Data
{
    internal static class AppHelper
    {
        internal static string GetFilterStatusText(bool showActive, bool showResolved, bool showClosed, bool showToApprove, bool hideInvisibleForAll, object fields, int typeIndex, int custom1Index, int custom2Index, int priorityIndex, OperatorType priorityOperator, object assignedToEmail, int milestoneIndex, int areaIndex, object createdByEmail, object approvalEmail, int labelIndex, int deadline, OperatorType deadlineOperator) =>
            AppConfiguration.BuildFilterInfo(showActive, showResolved, showClosed, showToApprove, hideInvisibleForAll, fields, typeIndex, custom1Index, custom2Index, priorityIndex, priorityOperator, assignedToEmail, milestoneIndex, areaIndex, createdByEmail, approvalEmail, labelIndex, deadline, deadlineOperator);
    }
}
