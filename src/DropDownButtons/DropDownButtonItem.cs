/*
 * Holds a ToolStripDropDownButton together with the name of its icon. Constructing one first runs
 * StartupHelper.WarmUp via EnsureInitialized, then copies both arguments into the public fields.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using App.Startup;

namespace DropDownButtons
{
    internal struct DropDownButtonItem
    {
        public string iconName;

        public ToolStripDropDownButton control;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DropDownButtonItem(ToolStripDropDownButton control, string iconName)
        {
            DropDownButtonItem.EnsureInitialized();
            this.iconName = iconName;
            this.control = control;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            StartupHelper.WarmUp();
        }
    }
}
