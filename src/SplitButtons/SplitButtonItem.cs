/*
 * Binds a ToolStripSplitButton to an icon name string. The constructor invokes EnsureInitialized,
 * and so StartupHelper.WarmUp, before either field is set; a default instance bypasses this and
 * holds nulls.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using App.Startup;

namespace SplitButtons
{
    internal struct SplitButtonItem
    {
        public string iconName;

        public ToolStripSplitButton control;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SplitButtonItem(ToolStripSplitButton control, string iconName)
        {
            SplitButtonItem.EnsureInitialized();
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
