// The IDS specifications palette: a modeless window hosting the WPF IDSPaletteView. It serves the open
// project's IDS documents (the *.ids files of its folder) to the palette and feeds it the IFC classes
// of the elements selected in the model.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using App.Configuration;
using BCF_Manager;
using BCF_Manager.PaletteViewModels;
using PRIVIVEX;

namespace IdsPalette
{
    internal class IdsPaletteForm : Form
    {
        public EventHandler PaletteClosed;

        private readonly IDSPaletteView _view;

        public IdsPaletteForm()
        {
            IDSPaletteController.Documents = IdsPaletteSources.ProjectIdsDocuments;
            _view = new IDSPaletteView();
            Text = Localization.GetText(AppConfiguration.GUI_IDS_PALETTE_HEADER);
            ClientSize = new System.Drawing.Size(420, 640);
            ShowInTaskbar = false;
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = _view });
            // The toggle switches the class filter on with the selected elements' classes, or off.
            _view.SearchByModelSelection.Click += (s, e) => _view.ViewModel.FilterByIFCClasses = _view.ViewModel.IsFilteredByModelSelection ? Array.Empty<string>() : IdsPaletteSources.SelectedIfcClasses();
            // Elements are selected in the host window, so the selection is read when the palette is activated.
            Activated += (s, e) => UpdateModelSelection();
            FormClosed += (s, e) => PaletteClosed?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateModelSelection()
        {
            PaletteViewModel viewModel = _view.ViewModel;
            string[] classes = IdsPaletteSources.SelectedIfcClasses();
            viewModel.HasSelectionInModel = classes.Length > 0;
            viewModel.ModelSearchToggleEnabled = viewModel.IsConnected && viewModel.HasSelectionInModel;
            if (viewModel.IsFilteredByModelSelection)
                viewModel.FilterByIFCClasses = classes;
        }
    }

    // What the palette reads from the host and the open project; apart from the form, whose WPF view
    // fields keep it from loading where WPF does not run.
    internal static class IdsPaletteSources
    {
        // The IFC class of an element is its class name (IfcWall; the display name is the plain "Wall").
        internal static string[] SelectedIfcClasses()
        {
            Autodesk.Navisworks.Api.Document document = Autodesk.Navisworks.Api.Application.ActiveDocument;
            return document == null ? Array.Empty<string>() : document.CurrentSelection.SelectedItems
                .Select(i => i.ClassName).Where(c => !string.IsNullOrEmpty(c)).Distinct().ToArray();
        }

        internal static IEnumerable<string> ProjectIdsDocuments()
        {
            string folder = AppConfiguration.mDataModel?.Folder;
            return folder == null || !Directory.Exists(folder) ? Enumerable.Empty<string>()
                : Directory.GetFiles(folder, "*.ids").OrderBy(f => f).Select(File.ReadAllText).ToList();
        }
    }
}
