using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;
using Autodesk.Navisworks.Api;
using Xunit;
using Application = Autodesk.Navisworks.Api.Application;
using static BCF_Manager.Tests.Modal;

namespace BCF_Manager.Tests
{
    // Issues from clash tests. The panel's OnClashCheckClick (DlgMain.ImageCapture.cs:220) opens
    // DlgClashViewpointIssues, whose constructor cannot finish: the clash tab's
    // UcValidation.Initialize ends in TranslateCaptions, which finds its grid columns by hidden
    // strings (UcValidation.cs:76, id 18032: no such column). So the tests make the calls the tab
    // makes after that point, on an online project of the local store: the import options dialog
    // as ShowImportIssueDialog (UcValidation.ClashTestGrid.cs:149) opens it, and the clash comment writer and
    // the user mapping that the dialog's constructor sets up for the import.
    public class ClashImportTests : IDisposable
    {
        const string Clash1 = "7b6ace56-e2d0-54fe-a027-2dfa756862f8", Clash2 = "817243b0-04d0-5a5f-86db-a4d4e97a6eb0", Group = "a4244e28-78b4-5c79-8fae-46d72ee29799", Clash3 = "66865d33-edb6-5c9e-bf00-a3b9629877ad";
        readonly LocalStore store = new LocalStore("Tower");
        readonly BcfModel.DataModel project;

        public ClashImportTests()
        {
            Application.ActiveDocument = LocalStore.ExampleModel();
            AppConfiguration.mDataModel = store.Open("anna@example.org");
            AppConfiguration.mWS_Params.IsEnabled = true;
            project = (BcfModel.DataModel)DlgMain.GetOpenProject(AppConfiguration.mDataModel);
        }

        public void Dispose()
        {
            AppConfiguration.mWS_Params.IsEnabled = false;
            store.Dispose();
        }

        // The user picks a type and a label (the project has more labels than members), leaves out
        // the clashes' comments, allows reopening and has updated issues assigned to the project
        // member; the import then creates and updates issues with that label, full clash
        // viewpoints and the clash assignees mapped to users.
        [Fact]
        public void ImportOptionsChosenForClashesReachTheImport()
        {
            project.Field(6).Add("Level 1"); // a project of the server has areas and milestones
            project.Milestones.Add("Design");
            foreach (string label in new[] { "Structure", "MEP", "Fire" }) project.Field(15).Add(label);
            var dialog = new DlgImportIssueProperties();
            var props = new ImportIssueProperties(UcValidation.GetSourceTotal(UcValidation.GetResultItem(AppConfiguration.mDataModel)));
            DialogResult result = DialogResult.None;
            Modal.Run(() => result = dialog.ShowForm(true, true, ref props), f =>
            {
                if (!(f is DlgImportIssueProperties)) return;
                Field<ComboBox>(f, "cmbType").SelectedIndex = 2;
                Field<ComboBox>(f, "cmbLabels").SelectedIndex = 3; // after the select/deselect entry
                Field<CheckBox>(f, "chkCreateComments").Checked = false;
                Field<CheckBox>(f, "chckAllowReopen").Checked = true;
                Field<ComboBox>(f, "cmbUpdateAssignedTo").SelectedIndex = 1;
                Field<Button>(f, "btnOk").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal((true, true, false, true), (props.createIssues, props.updateIssues, props.createComments, props.allowIssueReactivate));
            Assert.Equal((true, false, true, true), (props.createViewpoints, props.useSavedViewpoints, props.mapUsersCreate, props.mapUsersUpdate));
            Assert.Equal((2u, 0u, 0u), (props.cip.type, props.cip.area, props.cip.milestone));
            Assert.Equal(new[] { false, false, true }, props.cip.selectedLabels);
            Assert.Equal((1u, 2u), (props.uiResolvedIssueState, props.uiApprovedIssueState)); // resolved clashes resolve issues, approved ones close them
            Assert.Equal(((int)project.IndexOfUser("anna@example.org"), true), (dialog.UpdateOwnerIndex, dialog.EnableUpdateOwner));
        }

        // The user turns updating issues off, picks an area that the list shows after its sorting
        // (an entry keeps its element index) and a deadline in the picker's drop-down: the import
        // updates nothing and gets that area and day.
        [Fact]
        public void UpdatesOffAreaAndDeadlineChosenForClashesReachTheImport()
        {
            foreach (string area in new[] { "Level 1", "Level 3", "Level 2" }) project.Field(6).Add(area);
            project.Milestones.Add("Design");
            var props = new ImportIssueProperties(UcValidation.GetSourceTotal(UcValidation.GetResultItem(AppConfiguration.mDataModel)));
            var day = new DateTime(2027, 3, 1);
            Modal.Run(() => new DlgImportIssueProperties().ShowForm(true, true, ref props), f =>
            {
                if (!(f is DlgImportIssueProperties)) return;
                Field<ComboBox>(f, "cmbType").SelectedIndex = 0;
                Field<CheckBox>(f, "chckUpdateIssues").Checked = false;
                Field<ComboBox>(f, "cmbArea").SelectedIndex = 1; // Level 1, Level 2, Level 3
                var picker = Field<DateTimePicker>(f, "dtpDeadline");
                picker.Value = day;
                typeof(DateTimePicker).GetMethod("OnCloseUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(picker, new object[] { EventArgs.Empty });
                Field<Button>(f, "btnOk").PerformClick();
            });
            Assert.Equal((false, 2u, (uint)(day - new DateTime(1970, 1, 1)).TotalSeconds), (props.updateIssues, props.cip.area, props.cip.deadline));
        }

        // The clash comment of an issue (AddClashComment, UcValidation.IssueFields.cs, with the test name):
        // the writer finds a result inside a group or directly under the test by its GUID, in the
        // named test only; a group's own GUID gives no text.
        [Fact]
        public void ClashCommentDescribesTheResultOfItsTest()
        {
            Units original = Application.ActiveDocument.Units, display = Navisworks.Utils.ApplicationSettingsHelper.GetDisplayUnits();
            var writer = new ClashReport2.ClashReportWriter(ref original, ref display);
            const string test = "Ducts and pipes vs walls";
            string grouped = writer.GetClashReport(Clash1, test), single = writer.GetClashReport(Clash3, test);
            foreach (string part in new[] { "Clash1", "New", "-0.3 Meters", "Duct D1", "Duct Segment", "Wall Interior", "Wall" })
                Assert.Contains(": " + part + "\n", grouped.Replace("\r", ""));
            foreach (string part in new[] { "Clash3", "Approved", "anna", "carla", "Pipe P1", "Wall North" })
                Assert.Contains(": " + part + "\n", single.Replace("\r", ""));
            Assert.Equal(("", ""), (writer.GetClashReport(Clash1, "Other test"), writer.GetClashReport(Group, test)));
        }

        // User mapping (AssignOwner, UcValidation.IssueFields.cs:180, and ApplyIssueUpdate): the clash's
        // assignee is found by its name among the project members; a group takes the assignee that
        // its assigned results share; no assignee, or a name no member has, finds no one.
        [Fact]
        public void ClashAssigneeMapsToTheProjectMemberOfThatName()
        {
            project.AddUser("bert@example.org", "Bert", 1);
            var owners = new ClashAssignments.ClashAssigneeIndex();
            var members = new TeamMembers.TeamMemberRegistry(project);
            (bool, uint) Member(string clash) { uint id = uint.MaxValue; return (members.TryGetMemberId((string)UcValidation.FindEntryByName(owners, clash), ref id), id); }
            uint bert = project.IndexOfUser("bert@example.org");
            Assert.Equal(new[] { (true, bert), (true, bert) }, new[] { Member(Clash2), Member(Group) });
            Assert.Equal(new[] { false, false }, new[] { Member(Clash1).Item1, Member(Clash3).Item1 });
        }
    }
}
