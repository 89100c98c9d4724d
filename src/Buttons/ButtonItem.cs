/*
 * Pairs a WinForms Button with an icon name string. The constructor calls StartupHelper.WarmUp
 * through EnsureInitialized before storing either field, so every construction runs that call
 * first.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using App.Startup;

namespace Buttons
{
    internal partial struct ButtonItem
    {
        public string iconName;

        public Button control;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ButtonItem(Button control, string iconName)
        {
            ButtonItem.EnsureInitialized();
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
