using System.Drawing;
using System.Windows.Forms;

namespace BCF_Manager
{
  public sealed partial class UcIssueDetails : UserControl
  {
    public Color SelectedBackColor { set => SelectionBackColor = value; }
    public Color SelectedForeColor { set => SelectionForeColor = value; }
    public Color NonActiveBackColor { set => SelectionBackColorNonActive = value; }
    public Color NonActiveForeColor { set => SelectionForeColorNonActive = value; }
    public void SetDoubleBuffered(bool value) { DoubleBuffered = value; }
    public void SetToolTip(ToolTip tipControl, string tipText) { SetCommentsToolTip(tipControl, tipText); }
    public void ClearCommentSelection() { ucIssueComments.SelectedCommentIndex = uint.MaxValue; }
  }
}
