/*
 * Stores a ToolStripButton alongside its icon name. Building one through the constructor triggers
 * StartupHelper.WarmUp via EnsureInitialized ahead of the field assignments;
 * default(ToolStripButtonItem) never makes that call.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using App.Startup;

namespace ToolStripButtons
{
    internal struct ToolStripButtonItem
    {
        public string iconName;

        public ToolStripButton control;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ToolStripButtonItem(ToolStripButton control, string iconName)
        {
            ToolStripButtonItem.EnsureInitialized();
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
