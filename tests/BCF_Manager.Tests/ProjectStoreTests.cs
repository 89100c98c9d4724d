using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;
using IssueEditor;
using IssueModel;
using Xunit;

namespace BCF_Manager.Tests
{
    // The core library replacement through the calls the panel makes. The panel itself cannot be
    // built (its settings' type initializer needs a hidden string), so the tests make its calls in
    // its order through the plug-in's static helpers: DlgMain.OpenProject (offline project, load),
    // TrySaveFile (save as BCF 2.1), the issue dialog's new
    // issue and PublishTopicFolders (AppConfiguration.ProcessEntry, then ShowPublishResultError and
    // the conflict dialog).
    public class ProjectStoreTests : IDisposable
    {
        readonly LocalStore store = new LocalStore("Tower");
        string temp => store.Temp;
        string Store => store.Root;

        public void Dispose() => store.Dispose();

        static string Data(string name, [CallerFilePath] string src = "") => Path.Combine(Path.GetDirectoryName(src), "Data", name);

        // DlgMain.OpenProject's load of a file into a new offline project (CreateOfflineProject).
        static BcfModel.DataModel Open(string file)
        {
            var model = (BcfModel.DataModel)DlgMain.GetOpenProject(LocalStore.Offline());
            DlgMain.LoadItemFile(model, file);
            return model;
        }

        static string Describe(BcfModel.DataModel m) => string.Join("\n", m.Issues.Select(i => string.Join("|", i.Guid, i.Number, i.Title, i.Description,
            i.GetStatusText(), m.GetTypeName(i.Type), i.Priority == uint.MaxValue ? "" : m.GetPriorityName(i.Priority), m.getUser(i.Owner),
            string.Join(";", i.Comments.Select(c => c.Text + "@" + c.Viewpoint?.Components.Count)))));

        DataModels.DataModel SignIn(string user) => store.Open(user);

        static bool Publish(Issue issue, Dictionary<string, Issue> problems) => AppConfiguration.ProcessEntry(issue, problems, false);

        [Fact]
        public void BcfFileOpenedAndSavedBackKeepsItsIssues()
        {
            var model = Open(Data("two-issues.bcfzip"));
            string saved = Path.Combine(temp, "saved.bcfzip");
            DlgMain.SaveWithVersion(model, saved, Versioning.BcfVersion.bcfVersion_2_1);
            Assert.Equal(2, model.Issues.Count);
            Assert.Contains("Duct runs through beam|", Describe(model));
            Assert.Equal(Describe(model), Describe(Open(saved)));
        }

        [Fact]
        public void PublishedIssueIsReadBackBySecondSession()
        {
            var project = (BcfModel.DataModel)DlgMain.GetOpenProject(SignIn("anna@example.org"));
            var issue = project.NewIssue();
            IssueEditForm.SetIssueTitle(issue, "Slab opening missing");
            var problems = new Dictionary<string, Issue>();
            Assert.True(Publish(issue, problems));
            var other = (BcfModel.DataModel)DlgMain.GetOpenProject(SignIn("ben@example.org"));
            Assert.Equal("Slab opening missing", other.Issues.Single().Title);
            Assert.Empty(problems);
        }

        // An issue published by this session, then changed in the store by another session, and
        // changed here again: publishing it now meets a conflict.
        Issue Conflict(Dictionary<string, Issue> problems)
        {
            var issue = ((BcfModel.DataModel)DlgMain.GetOpenProject(SignIn("anna@example.org"))).NewIssue();
            IssueEditForm.SetIssueTitle(issue, "Slab opening missing");
            Publish(issue, problems);
            var theirs = ((BcfModel.DataModel)DlgMain.GetOpenProject(SignIn("ben@example.org"))).Issues.Single();
            IssueEditForm.SetIssueDescription(theirs, "Checked on site");
            Publish(theirs, problems);
            IssueEditForm.SetIssueDescription(issue, "Needs a trimmer");
            return issue;
        }

        [Fact]
        public void IssueChangedInTheStoreAfterLoadingIsReportedAsConflict()
        {
            var problems = new Dictionary<string, Issue>();
            var issue = Conflict(problems);
            Assert.False(Publish(issue, problems));
            var shown = Modal.Run(() => AppConfiguration.ShowPublishResultError(issue, problems, true));
            Assert.Equal(tgBfQlwDXZTlfdvXDvg.MessageCode.messageCodePublishFailedModified, issue.GetMessage().GetCode());
            Assert.Same(issue, problems[issue.GetId()]);
            Assert.Contains(shown, s => s.StartsWith("MessageBoxForm") && s.Contains(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_PUBLISH_ERROR_SINGLE_ISSUE_MODIFIED)));
        }

        // ProcessPublishProblem opens the conflict dialog, where the user picks an action and presses
        // OK. Keeping mine publishes it over the store's (the panel then drops the problem); discarding
        // takes the store's back and drops the problem.
        [Theory]
        [InlineData("radioKeepChanges", "Needs a trimmer")]
        [InlineData("radioDiscardChanges", "Checked on site")]
        public void ConflictDialogAppliesTheChosenAction(string choice, string description)
        {
            var problems = new Dictionary<string, Issue>();
            var issue = Conflict(problems);
            Assert.False(Publish(issue, problems));
            var result = DialogResult.None;
            Modal.Run(() => result = new BcfPublishing.PublishConflictDialog().ShowForIssue(ref issue, ref problems), form =>
            {
                ((RadioButton)form.Controls.Find(choice, true).Single()).Checked = true;
                ((Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(choice == "radioKeepChanges", problems.ContainsKey(issue.GetId()));
            Assert.Equal(description, issue.Description);
            Assert.Equal(description, ((BcfModel.DataModel)DlgMain.GetOpenProject(SignIn("carl@example.org"))).Issues.Single().Description);
        }
    }
}
