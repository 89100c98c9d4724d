using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;
using Autodesk.Navisworks.Api;
using IssueEditor;
using IssueModel;
using Xunit;

namespace BCF_Manager.Tests
{
    // Dialogs and controls the panel opens on an issue: the large snapshot (DlgMain.16.cs
    // LoadIssueAttachment), the comment editor and the viewpoint info's component grid (DlgMain.14.cs
    // DownloadIssueComponents). The panel cannot be built (hidden string in its settings' type
    // initializer), so the tests make its calls around each of them.
    public class PanelDialogsTests : IDisposable
    {
        readonly LocalStore store = new LocalStore("Tower");
        static readonly Document Doc = LocalStore.ExampleModel();

        public PanelDialogsTests() => Autodesk.Navisworks.Api.Application.ActiveDocument = Doc;

        public void Dispose() => store.Dispose();

        BcfModel.DataModel SignIn(string user) => (BcfModel.DataModel)DlgMain.GetIssueValue(store.Open(user));

        // LoadIssueAttachment: the snapshot of the issue's viewpoint (here the view captured into
        // a comment, as the panel's capture does) shown in the preview window.
        [Fact]
        public void LargeSnapshotWindowShowsTheIssueSnapshot()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(AppConfiguration.FILE_SNAPSHOT));
            Assert.True(App_Interface.CreateSnapshot(store.Temp));
            Size size;
            using (var stream = File.OpenRead(AppConfiguration.FILE_SNAPSHOT))
            using (var file = Image.FromStream(stream)) size = file.Size;
            var issue = new BcfModel.DataModel().NewIssue();
            Assert.True(ImageTools.ImageConverter.Xb9On2iikM(issue.CreateComment(), AppConfiguration.FILE_SNAPSHOT, true));
            var buffer = (Media2.ByteBuffer)DlgMain.GetCurrentItem(DlgMain.GetFirstItem(issue));
            var bytes = new byte[DlgMain.GetBufferLength(buffer)];
            DlgMain.WriteBufferBytes(buffer, bytes, (uint)bytes.Length);
            Image shown = null;
            Modal.Run(() => DlgMain.SetSnapshotTargetImage(new EditCommentModels.PreviewForm(), (Image)DlgMain.GetHelperValue(bytes)),
                form => shown = form.Controls.OfType<PictureBox>().Single().Image);
            Assert.Equal(size, shown.Size);
        }

        // A comment selected in the issue details goes into the inline editor (UpdateEditComment,
        // DlgMain.13.cs:146), which lets only its author type; Return then hands the new text to
        // the panel's save handler (OnEditCommentRequested, DlgMain.14.cs:412).
        [Fact]
        public void OnlyTheAuthorEditsAComment()
        {
            var first = SignIn("anna@example.org").NewIssue();
            IssueEditForm.SetIssueTitle(first, "Slab opening missing");
            ImageTools.ImageConverter.AddCommentToIssues(new List<Issue> { first }, "Needs a trimmer");
            AppConfiguration.ProcessEntry(first, new Dictionary<string, Issue>(), false); // published
            var session = store.Open("ben@example.org");
            DlgMain.RegisterDataModel(session);
            var issue = ((BcfModel.DataModel)DlgMain.GetIssueValue(session)).Issues.Single();
            ImageTools.ImageConverter.AddCommentToIssues(new List<Issue> { issue }, "Checked on site");
            var details = new UcIssueDetails { Issues = new List<Issue> { issue } };
            var editor = new UcEditComment();
            var box = (TextBox)editor.Controls.Find("edCommentText", true).Single();
            var saved = new List<object>();
            editor.SaveCommentTextChanges += (s, e) => saved.Add(DlgMain.GetCommentEditText(editor));
            var readOnly = new List<bool>();
            foreach (uint i in new uint[] { 0, 1 })
            {
                DlgMain.SetSelectedCommentIndex(details, i);
                DlgMain.SetEditCommentValue(editor, DlgMain.GetCommentAt(details.Issues[0], DlgMain.GetSelectedCommentIndex(details)));
                readOnly.Add(box.ReadOnly);
            }
            box.Text = "Checked on site, trimmer added";
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
            Assert.Equal(new[] { true, false }, readOnly);
            Assert.Equal(new object[] { "Checked on site, trimmer added" }, saved);
        }

        // DownloadIssueComponents opens the viewpoint info, whose window cannot be built: its constructor
        // hides a column found by a hidden-string name (ComponentCheckForm.cs:67, id 32518, while the
        // column is named by id 32554), so the grid's header click is tried through its static sort.
        // The window starts with the first column as the sorted one, ascending.
        [Fact]
        public void ComponentGridHeaderClickSortsAscendingThenDescending()
        {
            var table = new DataTable();
            table.Columns.Add("IFC GUID");
            table.Columns.Add("IFC type");
            foreach (string type in new[] { "Slab", "Column", "Wall" }) table.Rows.Add(Guid.NewGuid().ToString(), type);
            var grid = new DataGridView();
            grid.Columns.Add("IFC GUID", "");
            grid.Columns.Add("IFC type", "");
            var direction = ListSortDirection.Ascending;
            DataGridViewColumn sorted = grid.Columns[0], newColumn = null, oldColumn = null;
            var order = new List<string>();
            for (int click = 0; click < 2; click++)
            {
                ComponentWriters.ComponentCheckForm.SortGridByColumn(grid, ref table, 1, ref direction, ref newColumn, ref oldColumn, ref sorted);
                order.Add(string.Join(" ", table.Rows.Cast<DataRow>().Select(r => r["IFC type"])));
            }
            Assert.Equal(new[] { "Column Slab Wall", "Wall Slab Column" }, order);
        }
    }
}
