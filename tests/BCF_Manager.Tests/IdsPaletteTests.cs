using System;
using System.IO;
using App.Configuration;
using IdsPalette;
using PRIVIVEX;
using Xunit;

namespace BCF_Manager.Tests
{
    // The IDS palette: its form and view are WPF (they do not load under Mono), so the test
    // makes the view's calls on the palette model and controller it builds (IDSPaletteView.xaml.cs:163-178),
    // with the project's documents that the form hands them (IdsPaletteForm.cs), and checks the page
    // against the plug-in's HTML generator proxy.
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

        // The open project's set is shown on a page that holds the style elements and the elements
        // the view finds by the generator's (IDSToHTMLGenerator.cs) ids and class names.
        [Fact]
        public void PaletteShowsTheProjectSetWithTheIdsTheViewLooksUp()
        {
            var generator = new IDSToHTMLGenerator(new LocalizationMap());
            Assert.Equal("Office checks", Load().Name);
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
