/*
 * Couples a ToolStripMenuItem with an icon name. The two-argument constructor calls
 * StartupHelper.WarmUp through EnsureInitialized before assigning the fields, whereas
 * default(MenuItemEntry) skips that call and leaves both fields null.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using App.Startup;

namespace MenuItems
{
    internal struct MenuItemEntry
    {
        public string iconName;

        public ToolStripMenuItem control;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MenuItemEntry(ToolStripMenuItem control, string iconName)
        {
            MenuItemEntry.EnsureInitialized();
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
