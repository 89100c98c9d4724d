using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;
using TeamMembers;

namespace BCF_Manager
{
    public partial class UcFromSavedViewpoint : UserControl
    {
        public partial class SavedViewpointItem
        {
            public SavedViewpoint sv { get => Viewpoint; set => Viewpoint = value; }
        }

        internal void Initialize(Func<int> loadIssueList, ref ClashAssignments.ClashAssigneeIndex clashOwner, ref ClashReport.ClashReportWriter clashDescription, ref ClashReport2.ClashReportWriter clashComment, ref TeamMemberRegistry teamMembers)
        {
            FillFromSavedViewpoint(loadIssueList, ref clashOwner, ref clashDescription, ref clashComment, ref teamMembers);
        }

        private Dictionary<string, Dictionary<string, Guid>> GetTestAndResultNamesWithGuids() => getTestAndResultNamesFromNavisworks();
        internal static float GetScale() => IconResources.IconHelper.GetDpiScale();
        internal static object GetRowValue(object c, object e) => ((DataRow)c)[(string)e];
    }
}
