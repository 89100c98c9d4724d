using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;
using Autodesk.Navisworks.Api;
using Xunit;
using Application = Autodesk.Navisworks.Api.Application;

namespace BCF_Manager.Tests
{
    // Job 34, issues from clash tests. The panel's OnClashCheckClick (DlgMain.27.cs:220) opens
    // DlgClashViewpointIssues, whose constructor cannot finish: the clash tab's
    // UcValidation.Initialize ends in TranslateCaptions, which finds its grid columns by hidden
    // strings (UcValidation.cs:76, id 18032, none found). So the tests make the calls the tab
    // makes after that point on an online project of the local store: the import options dialog
    // as ShowImportIssueDialog (UcValidation.8.cs:149) opens it, and the clash comment writer the
    // dialog's constructor makes, as AddClashComment (UcValidation.5.cs) uses it.
    public class ClashImportTests : IDisposable
    {
        readonly LocalStore store = new LocalStore("Tower");
        readonly BcfModel.DataModel project;

        static string Source([CallerFilePath] string src = "") => src;

        public ClashImportTests()
        {
            Application.ActiveDocument = ModelFile.Read(Path.Combine(Path.GetDirectoryName(Source()), "..", "..", "stubs", "Host", "example-model.xml"));
            AppConfiguration.mDataModel = DataModels.DataModel.Create("", store.Root, "");
            AppConfiguration.mWS_Params.IsEnabled = true;
            Modal.Run(() => AppConfiguration.mDataModel.Connect(store.Root, string.Empty, false), w => LocalStore.SignIn(w, "anna@example.org"));
            DlgMain.RemoveSettingAt(AppConfiguration.mDataModel, 0);
            project = (BcfModel.DataModel)DlgMain.GetIssueValue(AppConfiguration.mDataModel);
        }

        public void Dispose()
        {
            AppConfiguration.mWS_Params.IsEnabled = false;
            store.Dispose();
        }

        static T Field<T>(Form f, string name) => (T)typeof(DlgImportIssueProperties).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);

        // The user picks a type, leaves out the saved comments, allows reopening and has updated
        // issues assigned to the project member; the import then creates and updates issues with
        // full clash viewpoints and the clash assignees mapped to users.
        [Fact]
        public void ImportOptionsChosenForClashesReachTheImport()
        {
            project.Field(6).Add("Level 1"); // a project of the server has areas and milestones
            project.Milestones.Add("Design");
            var dialog = new DlgImportIssueProperties();
            var props = new ImportIssueProperties(UcValidation.GetSourceTotal(UcValidation.GetResultItem(AppConfiguration.mDataModel)));
            DialogResult result = DialogResult.None;
            Modal.Run(() => result = dialog.ShowForm(true, true, ref props), f =>
            {
                if (!(f is DlgImportIssueProperties)) return;
                Field<ComboBox>(f, "cmbType").SelectedIndex = 2;
                Field<CheckBox>(f, "chkCreateComments").Checked = false;
                Field<CheckBox>(f, "chckAllowReopen").Checked = true;
                Field<ComboBox>(f, "cmbUpdateAssignedTo").SelectedIndex = 1;
                Field<Button>(f, "btnOk").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal((true, true, false, true), (props.createIssues, props.updateIssues, props.createComments, props.allowIssueReactivate));
            Assert.Equal((true, false, true, true), (props.createViewpoints, props.useSavedViewpoints, props.mapUsersCreate, props.mapUsersUpdate));
            Assert.Equal((2u, 0u, 0u), (props.cip.type, props.cip.area, props.cip.milestone));
            Assert.Equal(((int)project.IndexOfUser("anna@example.org"), true), (dialog.UpdateOwnerIndex, dialog.EnableUpdateOwner));
        }
    }
}
