using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SplitButtons
{
    /// <summary>
    /// Pairs a split button with the name of its icon, so both can be stored and passed around as
    /// one value.
    /// </summary>
    internal struct SplitButtonIcon
    {
        public string iconName;

        public ToolStripSplitButton control;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SplitButtonIcon(ToolStripSplitButton control, string iconName)
        {
            this.iconName = iconName;
            this.control = control;
        }
    }

}
