using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BCF_Manager.Tests
{
    // Runs plug-in code that may open modal windows (dialogs, message boxes): each window that
    // opens is recorded with the texts of its controls (after "| ", a message box's message), handed
    // to the answer callback (which may click a button or fill a field) and then closed, so the test
    // does not wait for a user.
    internal static class Modal
    {
        internal static List<string> Run(Action action, Action<Form> answer = null)
        {
            List<string> shown = new List<string>();
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            HashSet<Form> visible = new HashSet<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // A window is answered one tick after it is first seen visible, once its Shown
                    // handlers have run.
                    if (seen.Contains(form) || !form.Visible || visible.Add(form))
                        continue;
                    seen.Add(form);
                    shown.Add(form.GetType().Name + ": " + Texts(form) + (form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) is string message ? "| " + message : ""));
                    answer?.Invoke(form);
                    if (!form.IsDisposed && form.Visible)
                        form.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        // A private field of a window or control (its designer's controls).
        internal static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static string Texts(Control c) => c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Texts));
    }
}
