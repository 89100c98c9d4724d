using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;
using IssueEditor;
using IssueModel;
using Xunit;
using static BCF_Manager.Tests.Modal;

namespace BCF_Manager.Tests
{
    // The issue dialog as the panel opens it (DlgMain.AddIssue, CreateIssue = edit, AddIssueComment,
    // EditIssueComment), on an offline project in the host's document or an online one of the local
    // store; the panel itself cannot be built (hidden string in its settings' type initializer), so
    // the tests make its calls around the dialog.
    public class IssueDialogTests : IDisposable
    {
        readonly string temp = Path.Combine(Path.GetTempPath(), "bcf-" + Guid.NewGuid().ToString("N"));
        BcfModel.DataModel model;
        LocalStore store;

        public IssueDialogTests()
        {
            Autodesk.Navisworks.Api.Application.ActiveDocument = LocalStore.ExampleModel();
            Directory.CreateDirectory(Path.GetDirectoryName(AppConfiguration.FILE_SNAPSHOT)); // the plug-in's data folder, as installed
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)); // where Mono's file dialog opens (a bare machine has none)
            App_Interface.pbVisibleComponents = new ProgressBar(); // handed over by the panel (DlgMain.MainLayout.cs:332)
            App_Interface.lblProgress = new Label();
            AppConfiguration.mWS_Params.IsEnabled = false; // offline, as the panel goes before it makes an offline project (DlgMain.RightClickUpdates.cs:306)
            var session = LocalStore.Offline();
            DlgMain.RegisterDataModel(session);
            model = (BcfModel.DataModel)DlgMain.GetOpenProject(session);
        }

        public void Dispose()
        {
            AppConfiguration.mWS_Params.IsEnabled = false;
            store?.Dispose();
            if (Directory.Exists(temp)) Directory.Delete(temp, true);
        }

        // An online project of the local store instead, signed in as anna (its project leader), as the
        // connect dialog leaves it (ProjectConnectForm.ConnectProcess.cs:153), with issues of the given descriptions.
        List<Issue> Online(params string[] descriptions)
        {
            store = new LocalStore("Tower");
            SignIn("anna@example.org");
            AppConfiguration.mWS_Params.IsEnabled = true;
            model.AddUser("ben@example.org", "Ben", 1);
            CoreLibrary.Store.SaveProject(model); // the store's member list
            return Issues(descriptions);
        }

        void SignIn(string user)
        {
            var session = store.Open(user);
            DlgMain.RegisterDataModel(session);
            model = (BcfModel.DataModel)DlgMain.GetOpenProject(session);
        }

        List<Issue> Issues(params string[] descriptions) => descriptions.Select(d =>
        {
            var issue = model.NewIssue();
            IssueEditForm.SetIssueTitle(issue, "Door clash");
            IssueEditForm.SetIssueDescription(issue, d);
            return issue;
        }).ToList();

        // Clicks a button of the dialog whose handler may open a window (file dialog, message box).
        static void Click(Form form, string button, Action<Form> answer = null) => Modal.Run(() => Field<Button>(form, button).PerformClick(), answer);

        // A small picture file and the answer to the file dialog that picks it (its file name box, Open).
        string Picture(int width = 8)
        {
            Directory.CreateDirectory(temp);
            string path = Path.Combine(temp, "photo.png");
            using (var picture = new Bitmap(width, 8)) picture.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        static int PictureWidth(CommentModel.Comment2 comment)
        {
            if (!ImageTools.ImageConverter.TryGetImageData(comment, out byte[] bytes)) return 0;
            using (var image = Image.FromStream(new MemoryStream(bytes))) return image.Width;
        }

        static void Pick(Form fileDialog, string path)
        {
            fileDialog.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = path;
            fileDialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
        }

        // The picture through one of the dialog's capture buttons: a file or the view.
        void Capture(Form form, string source)
        {
            if (source == "view") { Click(form, "btnTakeSnapshot"); return; }
            string path = Picture();
            Click(form, "btnChangeSnapshot", d => Pick(d, path));
        }

        // Fills the title and the description, gives whether OK could be pressed and presses it. (The
        // type and priority cannot be set: their boxes' value member is a hidden string, so the chosen
        // entry is read as value 0, IssueEditForm.CustomFields.cs:128 / IssueEditForm.DeadlineLayoutValues.cs:316.)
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

        // The panel's call on the selected issues (DlgMain.IssueEditPublish.cs:191 edit, :266 add comment, :330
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

        // AddIssue (DlgMain.AddIssue.cs:13): snapshot of the view into the captured-images folder, the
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

        // TryOpenViewpoint (DlgMain.ZoomToViewpoint.cs:370) without the panel's enable/cursor handling.
        static bool View(bool show, AttachmentLibrary.Viewpoint2 vp, bool colors) => vp != null && (!show || App_Interface.ZoomToViewpoint(vp, colors, false, null));

        [Fact]
        public void NewIssueFromDialogIsAddedWithItsTextsAndViewSnapshot()
        {
            Assert.Equal(DialogResult.OK, Add(Answer("Slab opening missing", "Level 2, grid C")));
            var issue = model.Issues.Single();
            Assert.Equal("Slab opening missing|Level 2, grid C", issue.Title + "|" + issue.Description);
            Assert.True(issue.Comments.Single().Viewpoint.HasSnapshot());
        }

        // CreateIssue (DlgMain.IssueEditPublish.cs:150): the selected issue in the dialog, then saved.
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

        // CreateIssue on several issues (online: the panel refuses several offline, DlgMain.IssueEditPublish.cs:172).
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

        // AddIssueComment (DlgMain.IssueEditPublish.cs:238) on two issues: the text and the picture of each capture
        // source land on both, as a new comment with a viewpoint holding the picture. (Mono's clipboard
        // gives no picture back, Clipboard.GetImage() is null: the paste is tested for its error.)
        [Theory]
        [InlineData("file")]
        [InlineData("view")]
        public void CommentWithPictureLandsOnEverySelectedIssue(string source)
        {
            var issues = Issues("Level 2, grid C", "Level 3, grid A");
            Assert.Equal(DialogResult.OK, Show(issues, AppConfiguration.ActionNames.AddComment, Answer(form =>
            {
                Field<TextBox>(form, "txtComment").Text = "See picture";
                Capture(form, source);
            })));
            Assert.All(issues, i => Assert.Equal("See picture|True", string.Join(",", i.Comments.Select(c => c.Text + "|" + c.HasSnapshot()))));
        }

        // A comment needs text or a new picture for OK; blank text alone is not stored.
        [Theory]
        [InlineData("", false, false, "")]
        [InlineData("  ", false, true, "")]
        [InlineData("", true, true, "|True")]
        public void EmptyCommentNeedsAPicture(string text, bool picture, bool okEnabled, string added)
        {
            var issues = Issues("Level 2, grid C");
            bool? enabled = null;
            Show(issues, AppConfiguration.ActionNames.AddComment, Answer(form =>
            {
                Field<TextBox>(form, "txtComment").Text = text;
                if (picture) Capture(form, "file");
            }, e => enabled = e));
            Assert.Equal(okEnabled, enabled);
            Assert.Equal(added, string.Join(",", issues[0].Comments.Select(c => c.Text + "|" + c.HasSnapshot())));
        }

        // Paste with no picture on the clipboard: the dialog says so and the comment stays unsaveable.
        [Fact]
        public void PasteWithoutPictureIsReported()
        {
            Clipboard.Clear();
            var shown = new List<string>();
            bool? enabled = null;
            Show(Issues("Level 2, grid C"), AppConfiguration.ActionNames.AddComment, Answer(form => shown = Modal.Run(() => Field<Button>(form, "btnPasteSnapshot").PerformClick()), e => enabled = e));
            Assert.StartsWith("MessageBoxForm", Assert.Single(shown)); // its text is drawn, not a control
            Assert.False(enabled);
        }

        // EditIssueComment (DlgMain.IssueEditPublish.cs:306) on the issue's comment with a picture: the new text
        // replaces the comment's, and a picture from a file replaces its picture, or the delete
        // button removes it (the dialog's edit button starts the shell's "edit" verb on a temp
        // file, IssueEditForm.SnapshotStatusButtons.cs:147, and waits for the editor: not run here).
        [Theory]
        [InlineData("btnChangeSnapshot", 8)]
        [InlineData("btnDeleteSnapshot", 0)]
        public void EditedCommentTakesTheNewTextAndPicture(string button, int width)
        {
            var issues = Issues("Level 2, grid C");
            ImageTools.ImageConverter.AddCommentToIssues(issues, "Needs a trimmer");
            issues[0].Comments[0].CreateViewpoint().SetSnapshot(File.ReadAllBytes(Picture(16)));
            string path = Picture();
            Assert.Equal(DialogResult.OK, Show(issues, AppConfiguration.ActionNames.EditComment, Answer(form =>
            {
                Field<TextBox>(form, "txtComment").Text = "Trimmer placed";
                Click(form, button, d => Pick(d, path));
            }), 0));
            Assert.Equal("Trimmer placed|" + width, string.Join(",", issues[0].Comments.Select(c => c.Text + "|" + PictureWidth(c))));
        }

        // Ben (editor) opens anna's comment and his own on her published issue: only the author's
        // comment opens for editing; the other is shown read-only, without its picture buttons.
        [Fact]
        public void OnlyTheAuthorEditsAComment()
        {
            var issue = Online("Level 2, grid C")[0];
            ImageTools.ImageConverter.AddCommentToIssues(new List<Issue> { issue }, "Needs a trimmer");
            Assert.True(AppConfiguration.ProcessEntry(issue, new Dictionary<string, Issue>(), false));
            SignIn("ben@example.org");
            var issues = model.Issues.ToList();
            ImageTools.ImageConverter.AddCommentToIssues(issues, "Trimmer placed");
            var shown = new List<string>();
            foreach (uint comment in new uint[] { 0, 1 })
                Show(issues, AppConfiguration.ActionNames.EditComment, form => shown.Add(form.Text + "|" + Field<TextBox>(form, "txtComment").ReadOnly + "|" + Field<Button>(form, "btnChangeSnapshot").Enabled), comment);
            Assert.Equal(new[] { AppConfiguration.GUI_VIEW_COMMENT + "|True|False", AppConfiguration.GUI_EDIT_COMMENT + "|False|True" }, shown);
        }
    }
}
