/*
 * WinForms extension methods that set Enabled on a control together with all of its ancestors or
 * all of its descendants.
 */
using System.Windows.Forms;

namespace BCF_Manager.Navisworks.Utils
{
    public static class GuiExtensionMethods
    {
        public static void EnableWithParents(this Control con, bool enable)
        {
            if (con != null)
            {
                con.Enabled = enable;
                // Walks up Parent until it is null, so every container up to the top gets the same
                // value.
                EnableWithParents(con.Parent, enable);
            }
        }

        public static void EnableWithSubcontrols(this Control con, bool enable)
        {
            if (con != null)
            {
                var subcons = con.Controls.GetEnumerator();
                try
                {
                    while (subcons.MoveNext())
                    {
                        EnableWithSubcontrols((Control)subcons.Current, enable);
                    }
                }
                finally
                {
                    // Disposes the enumerator only if it implements IDisposable, as foreach does.
                    if (subcons is System.IDisposable) (subcons as System.IDisposable).Dispose();
                }

                // Children are set before the control itself. A null control is ignored.
                con.Enabled = enable;
            }
        }
    }
}
