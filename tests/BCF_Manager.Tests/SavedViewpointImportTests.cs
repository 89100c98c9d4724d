using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;
using Xunit;
using static BCF_Manager.Tests.Modal;

namespace BCF_Manager.Tests
{
    // Issues from saved viewpoints: the "Saved Viewpoints" tab of the import dialog, set up
    // as DlgClashViewpointIssues does (the dialog cannot be built: the clash tab's Initialize looks
    // its grid columns up by hidden strings, UcValidation.cs:79), on an online project of the store.
    // Choosing a folder fills no rows: the table's cells are named by hidden strings
    // (UcFromSavedViewpoint.IssueUpdate.cs:234, id 88844; the ticks are read through id 18174,
    // UcFromSavedViewpoint.IssueCreation.cs:153), so no issue is made; the tests start as the dialog's Start
    // button does (DlgClashViewpointIssues.cs:248) and follow the run up to and after them.
    public class SavedViewpointImportTests : IDisposable
    {
        readonly LocalStore store = new LocalStore("Tower");
        readonly BcfModel.DataModel project;
        readonly UcFromSavedViewpoint tab = new UcFromSavedViewpoint();
        readonly List<string> steps = new List<string>();
        int reloads;

        public SavedViewpointImportTests()
        {
            Autodesk.Navisworks.Api.Application.ActiveDocument = LocalStore.ExampleModel();
            var session = store.Open("anna@example.org");
            AppConfiguration.mDataModel = session;
            AppConfiguration.mWS_Params.IsEnabled = true; // connected, as the connect dialog leaves it (ProjectConnectForm.ConnectProcess.cs:153)
            project = (BcfModel.DataModel)DlgMain.GetOpenProject(session);
            project.GetField(FieldIds.FieldId.fieldIdArea).Add("Level 1");
            project.GetField(FieldIds.FieldId.fieldIdMilestone).Add("Design");
            var units = Autodesk.Navisworks.Api.Application.ActiveDocument.Units;
            var owner = new ClashAssignments.ClashAssigneeIndex();
            var description = new ClashReport.ClashReportWriter(ref units, ref units);
            var comment = new ClashReport2.ClashReportWriter(ref units, ref units);
            var members = new TeamMembers.TeamMemberRegistry(project);
            Modal.Run(() => tab.Initialize(() => reloads++, ref owner, ref description, ref comment, ref members));
            tab.CreatingIssuesStart += (s, e) => steps.Add("start");
            tab.CreatingIssuesEnd += (s, e) => steps.Add("end");
        }

        public void Dispose() { AppConfiguration.mWS_Params.IsEnabled = false; store.Dispose(); }

        // Start, answering the issue properties window as a user: a type chosen, then OK.
        List<string> Start() => Modal.Run(() => tab.StartIssueCreation(), w =>
        {
            if (!(w is DlgImportIssueProperties)) return;
            Field<ComboBox>(w, "cmbType").SelectedIndex = 0;
            Field<Button>(w, "btnOk").PerformClick();
        });

        [Fact]
        public void ChosenFolderIsKeptAndStartAsksIssuePropertiesThenReportsAndReloads()
        {
            var folders = Field<ComboBox>(tab, "cmbTopFoldersSVP");
            folders.SelectedIndex = folders.Items.Cast<object>().ToList().FindIndex(f => f is KeyValuePair<string, Autodesk.Navisworks.Api.SavedItem> p && p.Key == "Review");
            var shown = Start();
            Assert.Equal("Review", AppConfiguration.lastSelectedTopFolder);
            // (before the properties window: the error message of its settings, whose registry key is
            // a hidden string, AppConfiguration.LoadSettings.cs:42, id 82662)
            Assert.Equal(new[] { "DlgImportIssueProperties", "MessageBoxForm" }, shown.Select(s => s.Split(':')[0]).SkipWhile(n => n != "DlgImportIssueProperties"));
            Assert.Equal(new[] { "start", "end" }, steps);
            Assert.Equal(1, reloads);
        }

        // Online, a project where nobody can be assigned stops at a message (UcFromSavedViewpoint.IssueCreation.cs:109).
        [Fact]
        public void ProjectWithoutAssignableUserStopsBeforeTheIssueProperties()
        {
            project.Users.ForEach(u => u.Role = 3);
            var shown = Start();
            Assert.Equal("MessageBoxForm", Assert.Single(shown).Split(':')[0]);
            Assert.Empty(steps);
            Assert.Equal(0, reloads);
        }
    }
}
