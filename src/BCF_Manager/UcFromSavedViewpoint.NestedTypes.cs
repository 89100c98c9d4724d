/*
 * Nested data holders for the user control, each pairing a Navisworks saved viewpoint with a
 * string, either a folder name or a clash GUID.
 */
using Autodesk.Navisworks.Api;
using System.Windows.Forms;


namespace BCF_Manager
{
        public partial class UcFromSavedViewpoint : System.Windows.Forms.UserControl
        {
            public partial class SavedViewpointItem
            {
                public SavedViewpoint Viewpoint;
                /// <summary>
                /// Plain public field, so callers set it after construction, and nothing here
                /// checks it for null or empty.
                /// </summary>
                public string sFolderName;
            };

            // saved viewpoint paired with its clash guid
            private class ClashViewpoint
            {
                public SavedViewpoint _vp;
                public string _clashGuid;
                
                /// <summary>
                /// Stores both arguments as given, with no null or format checks.
                /// </summary>
                public ClashViewpoint(SavedViewpoint vp, string clashGuid)
                { _vp = vp; _clashGuid = clashGuid; }
            }
        }
    
}
