using System.Collections.Generic;
using System.Windows.Forms;

namespace BCF_Manager
{
    public sealed partial class UcQuickEditIssues : UserControl
    {
        public void SetDoubleBuffered(bool value) { DoubleBuffered = value; }
        internal void SetIssues(IList<IssueModel.Issue> value) { RefreshIssues(value); }
    }
}
