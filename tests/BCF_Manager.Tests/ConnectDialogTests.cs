using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using Dialogs;
using Xunit;
using static BCF_Manager.Tests.Modal;

namespace BCF_Manager.Tests
{
    // Connect to a project: the panel's ConnectToProject (DlgMain.ProjectConnect:18) cannot run (no
    // panel, licence gate before it), so the tests make its call to the connect dialog with the
    // session the panel makes, the server address naming a local project store, and then open the
    // chosen project as OpenOnlineProject (DlgMain.ProjectConnect:147) does.
    public class ConnectDialogTests : IDisposable
    {
        readonly LocalStore store = new LocalStore("Bridge", "Tower");
        public void Dispose() => store.Dispose();

        // Clicks Connect, answers the sign-in window with user, records the listed projects and
        // whether the dialog counts itself connected, and picks the project at choice with OK.
        (DialogResult result, int project, List<string> listed, bool connected, List<string> shown) Connect(string user, int choice)
        {
            AppConfiguration.mDataModel = (DataModels.DataModel)DlgMain.CreateDataModel(DlgMain.GetDataModelSource(), DlgMain.GetDataModelSettings(), DlgMain.GetDataModelOptions());
            AppConfiguration.MRUs_Connect = new List<AppConfiguration.ConnectMru> { new AppConfiguration.ConnectMru { sService = store.Root } };
            var names = new List<string>();
            var inner = new List<string>();
            int index = -1;
            bool connected = false;
            DialogResult result = DialogResult.None;
            var shown = Modal.Run(() => result = new ProjectConnectForm().ShowConnectDialog(ref AppConfiguration.mDataModel, ref index, AppConfiguration.ConnectingType.Manual, default,
                (refresh, unzip) => { }, cancel => true, save => { }), f =>
            {
                // windows opened by the click (sign-in, messages) need a timer of their own: this
                // answer runs inside the outer one's tick
                inner.AddRange(Modal.Run(() => Field<Button>(f, "btnConnect").PerformClick(), w => { if (w.Controls["user"] != null) LocalStore.SignIn(w, user); }));
                connected = Field<bool>(f, "bIsConnected");
                ListView list = Field<ListView>(f, "lvProjects");
                names.AddRange(list.Items.Cast<ListViewItem>().Select(i => i.Text));
                if (choice < list.Items.Count)
                {
                    list.Items[choice].Selected = true;
                    Field<Button>(f, "btnOK").PerformClick();
                }
            });
            shown.AddRange(inner);
            return (result, index, names, connected, shown);
        }

        [Fact]
        public void SignedInUserChoosesAProjectOfTheStoreAndItOpens()
        {
            var connect = Connect("anna@example.org", 1);
            Assert.Equal((DialogResult.OK, 1, true), (connect.result, connect.project, connect.connected));
            Assert.Equal(new[] { "Bridge", "Tower" }, connect.listed);
            DlgMain.RemoveSettingAt(AppConfiguration.mDataModel, (uint)connect.project);
            Assert.Equal("Tower", ((BcfModel.DataModel)DlgMain.GetOpenProject(AppConfiguration.mDataModel)).Name);
            Assert.Equal(store.Root, AppConfiguration.mWS_Params.WS_URL);
        }

        // The refusal reaches the dialog's catch (ProjectConnectForm.cs:45): a message, and the
        // dialog stays unconnected; cancelling it then turns the web service off.
        [Fact]
        public void EmptySignInIsRefused()
        {
            var connect = Connect("", 0);
            Assert.Equal((DialogResult.Cancel, -1, false), (connect.result, connect.project, connect.connected));
            Assert.Empty(connect.listed);
            Assert.Contains(connect.shown, s => s.StartsWith("MessageBoxForm"));
            Assert.False(AppConfiguration.mWS_Params.IsEnabled);
        }
    }
}
