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
    // Dialogs and controls the panel opens on an issue: the large snapshot (DlgMain.WindowLayoutMru.cs
    // LoadIssueAttachment), the comment editor and the viewpoint info's component grid (DlgMain.AddIssue.cs
    // DownloadIssueComponents). The panel cannot be built (hidden string in its settings' type
    // initializer), so the tests make its calls around each of them.
    public class PanelDialogsTests : IDisposable
    {
        readonly LocalStore store = new LocalStore("Tower");
        static readonly Document Doc = LocalStore.ExampleModel();

        public PanelDialogsTests() => Autodesk.Navisworks.Api.Application.ActiveDocument = Doc;

        public void Dispose() => store.Dispose();

        BcfModel.DataModel SignIn(string user) => (BcfModel.DataModel)DlgMain.GetOpenProject(store.Open(user));

        // LoadIssueAttachment ends by showing the snapshot in the preview window
        // (SetSnapshotTargetImage); here the view captured as the panel's capture takes it.
        [Fact]
        public void LargeSnapshotWindowShowsTheIssueSnapshot()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(AppConfiguration.FILE_SNAPSHOT));
            Assert.True(App_Interface.CreateSnapshot(store.Temp));
            Image shown = null;
            using (var stream = File.OpenRead(AppConfiguration.FILE_SNAPSHOT))
            using (var snapshot = Image.FromStream(stream))
            {
                Modal.Run(() => DlgMain.SetSnapshotTargetImage(new EditCommentModels.PreviewForm(), snapshot),
                    form => shown = form.Controls.OfType<PictureBox>().Single().Image);
                Assert.Same(snapshot, shown);
            }
        }

        // A comment goes into the inline editor (UpdateEditComment, DlgMain.OpenProject.cs:165, hands it to
        // SetEditCommentValue), which lets only its author type; Return then raises the save event
        // that the panel's OnEditCommentRequested (DlgMain.AddIssue.cs:412) handles.
        [Fact]
        public void OnlyTheAuthorEditsAComment()
        {
            var first = SignIn("anna@example.org").NewIssue();
            IssueEditForm.SetIssueTitle(first, "Slab opening missing");
            ImageTools.ImageConverter.AddCommentToIssues(new List<Issue> { first }, "Needs a trimmer");
            AppConfiguration.ProcessEntry(first, new Dictionary<string, Issue>(), false); // published
            var session = store.Open("ben@example.org");
            DlgMain.RegisterDataModel(session);
            var issue = ((BcfModel.DataModel)DlgMain.GetOpenProject(session)).Issues.Single();
            ImageTools.ImageConverter.AddCommentToIssues(new List<Issue> { issue }, "Checked on site");
            var editor = new UcEditComment();
            var box = (TextBox)editor.Controls.Find("edCommentText", true).Single();
            var saved = new List<object>();
            editor.SaveCommentTextChanges += (s, e) => saved.Add(DlgMain.GetCommentEditText(editor));
            var readOnly = new List<bool>();
            foreach (uint i in new uint[] { 0, 1 })
            {
                DlgMain.SetEditCommentValue(editor, DlgMain.GetCommentAt(issue, i));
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

        // The panel keeps its grids' column layout and its other settings in groups of its settings
        // file; the file's reader (PersistentSettingsStorage, whose type initializer stops at a hidden
        // string) reads each group after the root's start as below. A column state, a plain value and
        // a group with nothing in it come back as they were written.
        [Fact]
        public void SettingsGroupsAreReadBackAsWritten()
        {
            var columns = new DataGridColumnStateGroup("dgvIssues");
            columns["Title"].Width = 120;
            var text = new StringWriter();
            using (var writer = System.Xml.XmlWriter.Create(text))
            {
                writer.WriteStartElement("Root");
                foreach (var group in new SettingsGroup[] { columns, new SettingsGroup("Panel") { ["Tiles"] = true }, new SettingsGroup("Empty") }) group.WriteXml(writer);
                writer.WriteEndElement();
            }
            var read = new SettingsGroup[] { new DataGridColumnStateGroup(""), new SettingsGroup(""), new SettingsGroup("") };
            using (var reader = System.Xml.XmlReader.Create(new StringReader(text.ToString())))
            {
                reader.MoveToContent();
                reader.ReadStartElement("Root");
                foreach (var group in read) group.ReadXml(reader);
            }
            Assert.Equal((120, (object)true, "Empty"), (((DataGridColumnStateGroup)read[0])["Title"].Width, read[1]["Tiles"], read[2].Name));
        }
    }
}
