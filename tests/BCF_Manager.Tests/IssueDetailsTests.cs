using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;
using IssueEditor;
using IssueModel;
using PRIVIVEX;
using Xunit;
using static BCF_Manager.Tests.Modal;

namespace BCF_Manager.Tests
{
    // The detail controls on the issues selected in the panel, which RefreshIssueView4
    // (DlgMain.OpenProject.cs:19) gives them, on an online project of the local store: anna (project leader)
    // wrote the issues, ben (editor) browses them. The panel cannot be built (hidden string in its
    // settings' type initializer), so its handlers of the controls' events (DlgMain.Designer.cs:315-330)
    // cannot run: the tests stop at the event a control raises.
    public class IssueDetailsTests : IDisposable
    {
        readonly LocalStore store = new LocalStore("Tower");
        readonly Form form = new Form();
        readonly List<Issue> issues;
        readonly uint anna, ben;

        static string Languages([CallerFilePath] string src = "") => Path.Combine(Path.GetDirectoryName(src), "..", "..", "src", "Languages") + "/";

        public IssueDetailsTests()
        {
            // the texts the ribbon would load (RibbonCommandHandler_BCF_Manager.cs:56, behind the language wall)
            Localization.LoadLanguageTextFile(Languages(), "en", Languages());
            var project = Open("anna@example.org");
            project.AddUser("ben@example.org", "Ben", 1);
            CoreLibrary.Store.SaveProject(project); // the store's member list
            anna = project.IndexOfUser("anna@example.org");
            ben = project.IndexOfUser("ben@example.org");
            foreach (var (title, owner, notified, status) in new[] { ("Slab opening missing", ben, ben, 0u), ("Door clash", anna, anna, 1u) })
            {
                var issue = project.NewIssue();
                IssueEditForm.SetIssueTitle(issue, title);
                IssueEditForm.SetIssueDescription(issue, "Level 2, grid C");
                IssueEditForm.SetStatus(issue, status);
                issue.SetOwner(owner);
                IssueEditForm.AppendNotifiedUser(issue, notified);
                ImageTools.ImageConverter.AddCommentToIssues(new List<Issue> { issue }, "Needs a trimmer");
                Assert.True(AppConfiguration.ProcessEntry(issue, new Dictionary<string, Issue>(), false));
            }
            issues = Open("ben@example.org").Issues.OrderBy(i => i.Number).ToList();
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            Localization.ClearText();
            store.Dispose();
        }

        // Signs in to the store and opens its project, as the panel's connect does.
        BcfModel.DataModel Open(string user)
        {
            var session = store.Open(user);
            DlgMain.RegisterDataModel(session);
            return (BcfModel.DataModel)DlgMain.GetOpenProject(session);
        }

        T Add<T>(T control) where T : Control { form.Controls.Add(control); return control; }

        static Control Named(Control c, string name) => c.Controls.Find(name, true).Single();

        static string Rows(UcIssueDetails details) => string.Join("; ", ((DataGridView)Named(details, "dgvIssueDetails")).Rows.Cast<DataGridViewRow>()
            .Where(r => new[] { "Title", "Description", "Status", "Assigned" }.Contains(r.Cells[0].Value)).Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value));

        // One issue, then both (their comments are shown for one issue only; owners, statuses and
        // notified users differ: nothing is chosen), given to each control as the panel gives its
        // selection. The title line cannot show the issue: its format is a hidden string
        // (UcIssuesTitle.cs:68, id 41070; :63, id 41060).
        [Fact]
        public void SelectedIssuesShowTheirDataInTheDetailControls()
        {
            var details = Add(new UcIssueDetails());
            var title = Add(new UcIssuesTitle());
            var quick = Add(new UcQuickEditIssues());
            var notify = Add(new UcSelectNotifiedUsers());
            var info = Add(new UcQuickIssueInfo { Issue = issues[0] });
            var shown = new List<string>();
            foreach (var selected in new[] { issues.Take(1).ToList(), issues })
            {
                details.Issues = title.Issues = quick.Issues = notify.Issues = selected;
                var cards = Field<IList>(Named(details, "ucIssueComments"), "mCommentCards").Cast<object>();
                shown.Add(string.Join(" | ", Rows(details), string.Join(",", cards.Select(c => Field<CommentModel.Comment2>(c, "source").Text)),
                    Field<Label>(quick, "lblIssueStatus").Text, Field<ComboBox>(quick, "cbbAssignableUsers").Text, string.Join(",", notify.NotifiableUserIndices)));
            }
            Assert.Equal(new[] { $"Title=Slab opening missing; Description=Level 2, grid C; Status=Active; Assigned=Ben | Needs a trimmer | Status: Active | Ben | {ben}",
                "Title=<Various>; Description=Level 2, grid C; Status=<Various>; Assigned=<Various> |  | Status: <Various> |  | " }, shown);
            Assert.Equal("Level 2, grid C", Named(info, "lblDescriptionText").Text);
        }

        // Ben (editor) on anna's active issue: he may resolve it, but closing is kept for the project
        // leader and the issue's author, so Resolve & Close stays disabled. A click on each visible
        // button, then a pick of anna and of the first entry (no one) in the assignee list.
        [Fact]
        public void QuickEditOffersTheChangesTheUserMayMakeAndRaisesThem()
        {
            var quick = Add(new UcQuickEditIssues());
            var raised = new List<string>();
            quick.ChangeIssueStatus += (s, e) => raised.Add("status " + e.Status);
            quick.ChangeIssueOwner += (s, e) => raised.Add(e.Unassigned ? "no owner" : "owner " + e.OwnerIndex);
            quick.Issues = issues.Take(1).ToList();
            var buttons = new[] { "btnActionResolve", "btnActionResolveAndClose" }.Select(b => Field<Button>(quick, b)).ToList();
            Assert.Equal(new[] { true, false }, buttons.Select(b => b.Visible && b.Enabled));
            Assert.Equal(new[] { "Various", "anna@example.org", "Ben" }, Field<ComboBox>(quick, "cbbAssignableUsers").Items.Cast<object>().Select(i => i.ToString()));
            buttons.ForEach(b => b.PerformClick());
            foreach (int pick in new[] { 1, 0 }) Field<ComboBox>(quick, "cbbAssignableUsers").SelectedIndex = pick;
            Assert.Equal(new[] { "status " + (uint)IssueStatus.Resolved, "owner " + anna, "no owner" }, raised);
            quick.Issues = issues; // active and resolved: Close is offered, but not to him
            Assert.Equal((true, false), (Field<Button>(quick, "btnActionClose").Visible, Field<Button>(quick, "btnActionClose").Enabled));
        }

        // The project's users who may be notified are listed, the issue's notified user marked; each
        // pick toggles one user and raises the new choice. Issues with differing lists mark no one.
        [Fact]
        public void TickingAUserToNotifyRaisesTheNewChoice()
        {
            var notify = Add(new UcSelectNotifiedUsers());
            var chosen = new List<string>();
            notify.NotifiableUsersSelectionChanged += (s, e) => chosen.Add(string.Join(",", notify.NotifiableUserIndices));
            notify.Issues = issues.Take(1).ToList();
            var list = (ComboBox)Named(notify, "cbbNotify");
            Assert.Equal(new[] { "anna@example.org", "Ben" }, list.Items.Cast<object>().Select(i => i.ToString()));
            foreach (int pick in new[] { 0, 1 }) list.SelectedIndex = pick;
            notify.Issues = issues;
            Assert.Equal(new[] { $"{anna},{ben}", $"{anna}" }, chosen);
            Assert.Empty(notify.NotifiableUserIndices);
        }

        // The quick comment as the list view's selection enables it (RefreshIssueView4): blank text
        // commits nothing; Return commits the trimmed text, the camera button with a snapshot.
        [Fact]
        public void QuickCommentCommitsTrimmedTextOnly()
        {
            var quick = Add(new UcQuickComment());
            var raised = new List<string>();
            quick.AddQuickComment += (s, e) => raised.Add(e.Comment + "|" + e.WithSnapshot);
            quick.UpdateAddCommentButtonEnabledState(true);
            var box = Named(quick, "edComment");
            var keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (string text in new[] { "   ", "  Trimmer added " })
            {
                box.Text = text;
                keyDown.Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
                ((Button)Named(quick, "btnTakeSnapshot")).PerformClick();
            }
            Assert.Equal(new[] { "Trimmer added|False", "Trimmer added|True" }, raised);
        }
    }
}
