using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using App.ComInterop;
using Autodesk.Navisworks.Api;
using BCF;
using Xunit;
using Application = Autodesk.Navisworks.Api.Application;

namespace BCF_Manager.Tests
{
    // The plug-in reads the host document (stubs/Host/example-model.xml, opened by the stand-in
    // host): the saved viewpoints it offers to turn into issues, items found by IFC GUID, and the
    // section box around the selection.
    public class HostDocumentTests
    {
        static readonly Document Doc = LocalStore.ExampleModel();
        static ModelItem Item(string name) => Doc.Models[0].RootItem.DescendantsAndSelf.First(i => i.DisplayName == name);

        public HostDocumentTests()
        {
            Application.ActiveDocument = Doc;
            Doc.CurrentSelection.Clear();
        }

        // Two top folders may share a name; the list is still sorted by name.
        [Fact]
        public void SavedViewpointsTabListsTheTopFoldersOfTheDocument()
        {
            Application.ActiveDocument = LocalStore.ExampleModel();
            Application.ActiveDocument.SavedViewpoints.AddCopy(new FolderItem { DisplayName = "Coordination" });
            var tab = new UcFromSavedViewpoint();
            ClashAssignments.ClashAssigneeIndex owner = null;
            ClashReport.ClashReportWriter description = null;
            ClashReport2.ClashReportWriter comment = null;
            TeamMembers.TeamMemberRegistry members = null;
            Modal.Run(() => tab.Initialize(() => 0, ref owner, ref description, ref comment, ref members));
            var folders = ((ComboBox)tab.Controls.Find("cmbTopFoldersSVP", true)[0]).Items.Cast<object>().Skip(1);
            Assert.Equal(new[] { "Coordination", "Coordination", "Review" }, folders.Select(f => ((KeyValuePair<string, SavedItem>)f).Key));
        }

        [Fact]
        public void ComponentCheckFindsItemsByIfcGuidAndSelectsThem()
        {
            ModelItem column = Item("Column C1");
            string ifcGuid = IfcGuid.ToIfcGuid(column.InstanceGuid);
            Assert.Equal("05TFJMFVfKwPVgQXOYR$LJ", ifcGuid); // the model's own IFC GlobalId of the column
            App_Interface.pbVisibleComponents = new ProgressBar(); // as the panel sets them (DlgMain.MainLayout.cs:332)
            App_Interface.lblProgress = new Label();
            ColoredItemFinder.isModelCollectionChanged = true; // other tests may have cached another document
            ColoredItemFinder.RefreshModelCollection();
            Assert.Equal("Column", App_Interface.GetComponentIfcType(ifcGuid));
            Assert.Equal("", App_Interface.GetComponentIfcType(IfcGuid.ToIfcGuid(Guid.NewGuid())));
            Assert.True(App_Interface.SelectComponent(ifcGuid));
            Assert.Equal(new[] { column }, Doc.CurrentSelection.SelectedItems);
        }

        [Fact]
        public void SectionBoxPutsSixPlanesAroundTheSelectionWithAMargin()
        {
            var shown = Modal.Run(() => Assert.False(App_Interface.SetBoundingBox()));
            Assert.Single(shown);
            Doc.CurrentSelection.CopyFrom(new[] { Item("Column C1") });
            Assert.True(App_Interface.SetBoundingBox());
            var planes = Regex.Matches(Doc.ActiveView.GetClippingPlanes(), @"""Enabled"":true,""Normal"":\[([^\]]*)\],""Distance"":([^}]*)").Cast<Match>()
                .Select(m => m.Groups[1].Value + " " + Math.Round(double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), 9).ToString(CultureInfo.InvariantCulture));
            Assert.Equal(new[] { "0,0,-1 -3.85", "0,0,1 -0.35", "1,0,0 4.65", "-1,0,0 -5.75", "0,1,0 5.45", "0,-1,0 -6.55" }, planes);
        }
    }
}
