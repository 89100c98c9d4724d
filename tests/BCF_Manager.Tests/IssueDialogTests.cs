using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;
using IssueEditor;
using IssueModel;
using Xunit;

namespace BCF_Manager.Tests
{
    // The issue dialog as the panel opens it (DlgMain.AddIssue, DlgMain.CreateIssue = edit), on an
    // offline project in the host's document; the panel itself cannot be built (hidden string in its
    // settings' type initializer), so the tests make its calls around the dialog.
    public class IssueDialogTests : IDisposable
    {
        readonly string temp = Path.Combine(Path.GetTempPath(), "bcf-" + Guid.NewGuid().ToString("N"));
        BcfModel.DataModel model;
        LocalStore store;

        public IssueDialogTests()
        {
            Autodesk.Navisworks.Api.Application.ActiveDocument = LocalStore.ExampleModel();
            Directory.CreateDirectory(Path.GetDirectoryName(AppConfiguration.FILE_SNAPSHOT)); // the plug-in's data folder, as installed
            App_Interface.pbVisibleComponents = new ProgressBar(); // handed over by the panel (DlgMain.4.cs:332)
            App_Interface.lblProgress = new Label();
            AppConfiguration.mWS_Params.IsEnabled = false; // offline, as the panel goes before it makes an offline project (DlgMain.25.cs:306)
            var session = DataModels.DataModel.Create("", "", "");
            DlgMain.RegisterDataModel(session);
            DlgMain.SetSettingValue(session, "me@example.org", "me@example.org");
            DlgMain.RemoveSettingAt(session, DlgMain.GetSettingCount(session));
            model = (BcfModel.DataModel)DlgMain.GetIssueValue(session);
        }

        public void Dispose()
        {
            AppConfiguration.mWS_Params.IsEnabled = false;
            store?.Dispose();
            if (Directory.Exists(temp)) Directory.Delete(temp, true);
        }

        // An online project of the local store instead, signed in as anna (its project leader), as the
        // connect dialog leaves it (ProjectConnectForm.2.cs:153), with issues of the given descriptions.
        List<Issue> Online(params string[] descriptions)
        {
            store = new LocalStore("Tower");
            var session = store.Open("anna@example.org");
            DlgMain.RegisterDataModel(session);
            AppConfiguration.mWS_Params.IsEnabled = true;
            model = (BcfModel.DataModel)DlgMain.GetIssueValue(session);
            model.AddUser("ben@example.org", "Ben", 1);
            return descriptions.Select(d => { var i = model.NewIssue(); IssueEditForm.SetIssueTitle(i, "Door clash"); IssueEditForm.SetIssueDescription(i, d); return i; }).ToList();
        }

        static T Field<T>(Form form, string name) => (T)typeof(IssueEditForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        // Fills the title and the description, gives whether OK could be pressed and presses it. (The
        // type and priority cannot be set: their boxes' value member is a hidden string, so the chosen
        // entry is read as value 0, IssueEditForm.4.cs:128 / IssueEditForm.10.cs:316.)
        static Action<Form> Answer(string title, string description, Action<bool> okEnabled = null) => Answer(form =>
        {
            Field<TextBox>(form, "txtSubjectTopic").Text = title;
            Field<TextBox>(form, "txtDescription").Text = description;
        }, okEnabled);

        static Action<Form> Answer(Action<Form> fill, Action<bool> okEnabled = null) => form =>
        {
            if (!(form is IssueEditForm)) return;
            fill(form);
            var ok = Field<Button>(form, "btnOk");
            okEnabled?.Invoke(ok.Enabled);
            ok.PerformClick();
        };

        // The panel's call on the selected issues (DlgMain.15.cs:191 edit, :266 add comment, :330
        // edit comment), then its SaveIssues on OK.
        DialogResult Show(List<Issue> issues, AppConfiguration.ActionNames action, Action<Form> answer, uint comment = uint.MaxValue)
        {
            bool added = false;
            DialogResult result = DialogResult.None;
            Modal.Run(() => result = new IssueEditForm().ShowIssueDialog(ref issues, comment, ref added, action,
                temp, null, App_Interface.CreateSnapshot, App_Interface.OkToSetView, View, false, false), answer);
            if (result == DialogResult.OK) issues.ForEach(i => i.Apply());
            return result;
        }

        // AddIssue (DlgMain.14.cs:13): snapshot of the view into the captured-images folder, the
        // dialog with it, then the temporary picture removed.
        DialogResult Add(Action<Form> answer)
        {
            string snapshot = Path.Combine(temp, AppConfiguration.FILE_SNAPSHOT);
            Assert.True(App_Interface.CreateSnapshot(temp));
            Image image;
            using (var fs = new FileStream(snapshot, FileMode.Open, FileAccess.Read)) image = Image.FromStream(fs);
            var issues = new List<Issue> { null };
            bool added = false;
            DialogResult result = DialogResult.None;
            Modal.Run(() => result = new IssueEditForm().ShowIssueDialog(ref issues, uint.MaxValue, ref added, AppConfiguration.ActionNames.AddIssue,
                temp, image, App_Interface.CreateSnapshot, App_Interface.OkToSetView, View, true, true), answer);
            if (File.Exists(snapshot)) File.Delete(snapshot);
            return result;
        }

        // TryOpenViewpoint (DlgMain.12.cs:370) without the panel's enable/cursor handling.
        static bool View(bool show, AttachmentLibrary.Viewpoint2 vp, bool colors) => vp != null && (!show || App_Interface.ZoomToViewpoint(vp, colors, false, null));

        [Fact]
        public void NewIssueFromDialogIsAddedWithItsTextsAndViewSnapshot()
        {
            Assert.Equal(DialogResult.OK, Add(Answer("Slab opening missing", "Level 2, grid C")));
            var issue = model.Issues.Single();
            Assert.Equal("Slab opening missing|Level 2, grid C", issue.Title + "|" + issue.Description);
            Assert.True(issue.Comments.Single().Viewpoint.HasSnapshot());
        }

        // CreateIssue (DlgMain.15.cs:150): the selected issue in the dialog, then saved.
        [Fact]
        public void EditedIssueTakesTheDialogsNewTexts()
        {
            Add(Answer("Slab opening missing", "Level 2, grid C"));
            Assert.Equal(DialogResult.OK, Show(model.Issues.ToList(), AppConfiguration.ActionNames.EditIssue, Answer("Slab opening closed", "Level 2, grid D")));
            Assert.Equal("Slab opening closed|Level 2, grid D", model.Issues.Single().Title + "|" + model.Issues.Single().Description);
        }

        // A required field left empty (the title, or the type once the project requires it: its box
        // then starts blank) keeps OK disabled.
        [Theory]
        [InlineData("", false)]
        [InlineData("Slab opening missing", true)]
        public void RequiredFieldLeftEmptyKeepsOkDisabled(string title, bool typeRequired)
        {
            model.GetField(FieldIds.FieldId.fieldIdType).IsRequired = typeRequired;
            bool? enabled = null;
            Add(Answer(title, "", e => enabled = e));
            Assert.False(enabled);
        }

        // CreateIssue on several issues (online: the panel refuses several offline, DlgMain.15.cs:172).
        // Their descriptions and owners differ, so those boxes start blank; the owner chosen and the
        // comment land on both, the description left blank keeps each issue's own.
        [Fact]
        public void SeveralIssuesTakeTheChangedFieldsAndKeepTheVariousOnes()
        {
            var issues = Online("Level 2, grid C", "Level 3, grid A");
            issues[0].SetOwner(model.IndexOfUser("anna@example.org"));
            var shown = new List<string>();
            Assert.Equal(DialogResult.OK, Show(issues, AppConfiguration.ActionNames.EditIssue, Answer(form =>
            {
                var owner = Field<ComboBox>(form, "cmbAssignedTo");
                shown.Add(owner.Text + "|" + Field<TextBox>(form, "txtDescription").Text + "|" + Field<TextBox>(form, "txtSubjectTopic").Enabled);
                owner.SelectedItem = owner.Items.Cast<IssueLists.LabeledEntry>().Single(u => u.Id == model.IndexOfUser("ben@example.org"));
                Field<TextBox>(form, "txtComment").Text = "Checked on site";
            })));
            Assert.Equal(new[] { "||False" }, shown);
            Assert.Equal(new[] { "Level 2, grid C|ben@example.org|Checked on site", "Level 3, grid A|ben@example.org|Checked on site" },
                issues.Select(i => i.Description + "|" + i.AssignedTo.Email + "|" + string.Join(",", i.Comments.Select(c => c.Text))));
        }
    }
}
