using System;

namespace BCF_Manager.PaletteViewModels
{
    internal partial class PaletteViewModel
    {
        public PaletteViewModel(IDSPaletteModel model) : base(model)
        {
            _model = model;
            _filterByIFCClasses = Array.Empty<string>();
        }
    }
}
