using System;
using System.IO;
using System.Windows.Forms;

namespace BCF_Manager.Tests
{
    // A local project store in a temp folder (the server address: one folder per project) and the
    // answer to the core's sign-in window, for the tests that connect to the store.
    internal sealed class LocalStore : IDisposable
    {
        internal readonly string Temp = Path.Combine(Path.GetTempPath(), "bcf-" + Guid.NewGuid().ToString("N"));
        internal string Root => Path.Combine(Temp, "store");

        internal LocalStore(params string[] projects)
        {
            Directory.CreateDirectory(Root);
            foreach (string project in projects)
                Directory.CreateDirectory(Path.Combine(Root, project));
        }

        public void Dispose() => Directory.Delete(Temp, true);

        internal static void SignIn(Form window, string user, string password = "secret")
        {
            window.Controls["user"].Text = user;
            window.Controls["password"].Text = password;
            window.DialogResult = DialogResult.OK;
        }
    }
}
