/*
 * Declares callback signatures on the issue edit form for vetting a view change, writing a
 * snapshot to a temp path, and applying a viewpoint.
 */
using System.Windows.Forms;

namespace IssueEditor
{
    partial class IssueEditForm:Form 
    {
        public delegate bool OkToSetViewCallback(ref string sMessage, ref bool b2D, bool bResettingView = false);
        public delegate bool SnapshotCreator(string tempPicturePath);
        public delegate bool SetViewHandler(bool b3D, AttachmentLibrary.Viewpoint2 viewpoint, bool bOverrideColors);
    }
}
