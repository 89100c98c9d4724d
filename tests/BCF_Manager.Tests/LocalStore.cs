using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;

namespace BCF_Manager.Tests
{
    // A local project store in a temp folder (the server address: one folder per project) and the
    // answer to the core's sign-in window, for the tests that connect to the store; the start's model.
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

        // A session signed in to the store (as the connect dialog's Connect(space, "", switchUser)
        // does, through the library's sign-in window) with its first project open.
        internal DataModels.DataModel Open(string user)
        {
            var session = DataModels.DataModel.Create("", "", "");
            Modal.Run(() => session.Connect(Root, string.Empty, false), window => SignIn(window, user));
            DlgMain.RemoveSettingAt(session, 0);
            return session;
        }

        // An offline project, made as the panel makes one (DlgMain.OpenProject.cs CreateOfflineProject).
        internal static DataModels.DataModel Offline()
        {
            var session = DataModels.DataModel.Create("", "", "");
            DlgMain.SetSettingValue(session, "me@example.org", "me@example.org");
            DlgMain.RemoveSettingAt(session, DlgMain.GetSettingCount(session));
            return session;
        }

        // The start's model file, stubs/Host/example-model.xml.
        internal static Document ExampleModel([CallerFilePath] string src = "") => ModelFile.Read(Path.Combine(Path.GetDirectoryName(src), "..", "..", "stubs", "Host", "example-model.xml"));

        // A fresh application-data folder (APPDATA, where the plug-in and its modules keep the user's
        // files), the previous one back on Dispose.
        internal sealed class AppData : IDisposable
        {
            readonly string previous = Environment.GetEnvironmentVariable("APPDATA");
            internal readonly string Folder = Path.Combine(Path.GetTempPath(), "appdata-" + Guid.NewGuid().ToString("N"));
            internal AppData() { Directory.CreateDirectory(Folder); Environment.SetEnvironmentVariable("APPDATA", Folder); }
            public void Dispose() { Environment.SetEnvironmentVariable("APPDATA", previous); Directory.Delete(Folder, true); }
        }

        internal static void SignIn(Form window, string user, string password = "secret")
        {
            window.Controls["user"].Text = user;
            window.Controls["password"].Text = password;
            window.DialogResult = DialogResult.OK;
        }
    }
}
