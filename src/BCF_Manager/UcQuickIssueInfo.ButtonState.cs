using System.Windows.Forms;

namespace BCF_Manager
{
	public partial class UcQuickIssueInfo : UserControl
	{
		public void UpdateConvertIssuesButtonsEnabledState(bool enabled) { Enabled = enabled; }
	}
}
