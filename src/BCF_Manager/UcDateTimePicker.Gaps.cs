using System.Windows.Forms;

namespace BCF_Manager
{
    public sealed partial class UcDateTimePicker : UserControl
    {
        public void SetRangeOption(int deadLineInDays) { SetDeadLineInDays(deadLineInDays); }
    }
}
