using System.Windows.Forms;

namespace BCF_Manager
{
  public partial class UcQuickComment : UserControl
  {
    public void Clear() { ClearComment(); }
    public void SetDoubleBuffered(bool value) { DoubleBuffered = value; }
    public void UpdateRemoveCommentButtonEnabledState() { updateButtonStates(); }

    // The comment box takes input only while an issue is selected.
    public void UpdateAddCommentButtonEnabledState(bool enabled) { Enabled = enabled; }
  }
}
