using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Configuration;
using Autodesk.Navisworks.Api;
using IdsPalette;
using PRIVIVEX;
using Xunit;

namespace BCF_Manager.Tests
{
    // Job 36, the IDS palette: its form and view are WPF (they do not load under Mono), so the tests
    // make the view's calls on the palette model and controller it builds (IDSPaletteView.xaml.cs:163-178),
    // with the project's documents and the selected classes that the form hands them (IdsPaletteForm.cs).
    public class IdsPaletteTests : IDisposable
    {
        const string Ids = "<ids xmlns=\"http://standards.buildingsmart.org/IDS\"><info><title>Office checks</title></info><specifications>" +
            "<specification name=\"Walls rated\"><applicability><entity><name><simpleValue>IFCWALL</simpleValue></name></entity></applicability>" +
            "<requirements><property><propertySet><simpleValue>Pset_WallCommon</simpleValue></propertySet><baseName><simpleValue>FireRating</simpleValue></baseName></property></requirements></specification>" +
            "<specification name=\"Columns bear\"><applicability><entity><name><simpleValue>IFCCOLUMN</simpleValue></name></entity></applicability>" +
            "<requirements><property><propertySet><simpleValue>Pset_ColumnCommon</simpleValue></propertySet><baseName><simpleValue>LoadBearing</simpleValue></baseName></property></requirements></specification>" +
            "</specifications></ids>";
        readonly LocalStore store = new LocalStore("Bridge");
        readonly IDSPaletteModel model = new IDSPaletteModel(new LocalizationMap());
        readonly IDSPaletteController controller;

        public IdsPaletteTests()
        {
            File.WriteAllText(Path.Combine(store.Root, "Bridge", "office.ids"), Ids);
            AppConfiguration.mDataModel = store.Open("anna@example.org");
            IDSPaletteController.Documents = IdsPaletteSources.ProjectIdsDocuments; // as the form does
            controller = new IDSPaletteController(model, Localization.GetText(AppConfiguration.GUI_IDS_PALETTE_DISCONNECTED));
        }

        public void Dispose() => store.Dispose();

        // IDSPaletteView_Loaded pushes the connection state; its property-change branches then list the
        // sets selecting the first (LoadIDSSpecificationSets) and have the controller build its page
        // (those branches compare with hidden strings, :338/:352/:363, so under the stand-in the test makes them).
        IDSSpecificationSet Load()
        {
            controller.ConnectedToProject(AppConfiguration.mDataModel.GmduVj3ywE());
            var set = new IDSSpecificationSet();
            model.GetSpecificationSetAt(0, set);
            model.SetSelectedIDSSpecificationSetId(set.Id);
            controller.IDSSpecificationSetSelected();
            return set;
        }

        [Fact]
        public void OpenProjectServesItsSpecificationSetsAndDisconnectDropsThem()
        {
            Assert.Equal("Office checks", Load().Name);
            Assert.Equal(1u, model.GetSpecificationSetCount());
            Assert.Contains("Walls rated", model.GeneratedHTML());
            File.WriteAllText(Path.Combine(AppConfiguration.mDataModel.Folder, "more.ids"), Ids);
            controller.Synchronize(); // the Synchronized event (OnProjectSynchronized)
            Assert.Equal(2u, model.GetSpecificationSetCount());
            controller.ConnectedToProject(false); // the Disconnected event (OnProjectDisconnected)
            Assert.Equal(0u, model.GetSpecificationSetCount());
            Assert.Contains(Localization.GetText(AppConfiguration.GUI_IDS_PALETTE_DISCONNECTED), model.GeneratedHTML());
        }

        // ApplyFilter: the query gives the specifications to hide, by the selected elements' classes and by text.
        [Fact]
        public void SearchBySelectedClassesAndByTextHidesTheOthers()
        {
            Document doc = LocalStore.ExampleModel();
            Autodesk.Navisworks.Api.Application.ActiveDocument = doc;
            doc.CurrentSelection.CopyFrom(doc.Models[0].RootItem.DescendantsAndSelf.Where(i => i.DisplayName.StartsWith("Wall")));
            Load();
            var byClass = new IDSQueryParameter { SetIdx = 0 };
            byClass.IfcClassNames.AddRange(IdsPaletteSources.SelectedIfcClasses());
            var byText = new IDSQueryParameter { SetIdx = 0, SearchText = "loadbearing" };
            IDSQuerySystem query = controller.GetQuerySystem();
            Assert.Equal(new[] { 2L }, query.NotMatches(model, byClass).Select(i => i.SpecificationId));
            Assert.Equal(new[] { 1L }, query.NotMatches(model, byText).Select(i => i.SpecificationId));
            Assert.Equal(2u, query.GetSpecificationCountOf(model, 0));
        }

        // The page holds the style elements and the elements the view finds by the generator's ids and class names.
        [Fact]
        public void GeneratedPageCarriesTheIdsTheViewLooksUp()
        {
            var generator = new IDSToHTMLGenerator(new LocalizationMap());
            Load();
            string html = model.GeneratedHTML();
            Assert.Contains("id=\"" + generator.GetFilterStylesId() + "\"", html);
            Assert.Contains("id=\"" + generator.GetSelectionStylesId() + "\"", html);
            var column = new IDSModelIndex(0, 2);
            Assert.Matches("id=\"" + column.ToString() + "\" class=\"[^\"]*\\b" + generator.GetClassNameFor(column) + "\\b[^>]*><h2>Columns bear<", html);
            Assert.Contains(generator.GetApplicabilityClassName(), html);
            Assert.Contains(generator.GetRequirementClassName(), html);
        }
    }
}
