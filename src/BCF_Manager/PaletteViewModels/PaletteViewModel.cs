/*
 * Holds the state of a palette view that lists IDS specification sets and filters them by IFC
 * class, search text and model selection. GeneratedHTML, IsConnected and
 * SelectedIDSSpecificationSetId read and write straight through to an IDSPaletteModel and raise no
 * event themselves. The other properties are backed by fields and raise PropertyChanged through
 * the base class, with the property name taken from Resources2.StringTable. Most setters raise the
 * event only when the value changes. SelectedIDSModelIndex, CloudIconSource,
 * ModelSelectionImageSource and IsFilteredByModelSelection raise it on every assignment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using BCF_Manager.ComponentModels;

namespace BCF_Manager.PaletteViewModels
{
    internal partial class PaletteViewModel : PropertyNotifier
    {
        /// <summary>
        /// Separate from the BindableModel field in the base class; only the pass-through
        /// properties read it.
        /// </summary>
        private readonly IDSPaletteModel _model;

        private ImageSource _cloudImageSource;

        private ImageSource _modelSelectionImageSource;

        /// <summary>
        /// Backs HasSelectionInModel despite the name.
        /// </summary>
        private bool _isModelSelectionButtonEnabled;

        private IEnumerable<string> _filterByIFCClasses;

        private IDSModelIndex _selectedIDSModelIndex;

        /// <summary>
        /// Backs IsSearchByTextEnabled.
        /// </summary>
        private bool _isSearchTextEnabled;

        private string _filterBySearchText;

        private string _filterResultInfoText;

        private IReadOnlyList<IDSSpecificationSet> _IDSSpecificationSets;

        private bool _modelSearchToggleEnabled;

        private bool _isFilteredByModelSelection;

        /// <summary>
        /// Pass-through: the setter raises no PropertyChanged here, so bindings see new HTML only
        /// if some other notification reports it.
        /// </summary>
        public string GeneratedHTML
        {
            get
            {
                return _model.GeneratedHTML();
            }
            set
            {
                _model.SetGeneratedHTML(value);
            }
        }

        public bool IsConnected
        {
            get
            {
                return _model.IsConnected();
            }
        }

        public IDSModelIndex SelectedIDSModelIndex
        {
            get
            {
                return _selectedIDSModelIndex;
            }
            set
            {
                _selectedIDSModelIndex = value;
                // Raised on every set, even when the same index is assigned again.
                base.OnPropertyChanged(Resources2.StringTable.GetString(13396));
            }
        }

        public ImageSource CloudIconSource
        {
            get
            {
                return _cloudImageSource;
            }
            set
            {
                _cloudImageSource = value;
                base.OnPropertyChanged(Resources2.StringTable.GetString(13442));
            }
        }

        public ImageSource ModelSelectionImageSource
        {
            get
            {
                return _modelSelectionImageSource;
            }
            set
            {
                _modelSelectionImageSource = value;
                base.OnPropertyChanged(Resources2.StringTable.GetString(13476));
            }
        }

        /// <summary>
        /// Always Collapsed: the getter ignores all state and never raises a change.
        /// </summary>
        public Visibility IsHostedByRevit
        {
            get
            {
                return Visibility.Collapsed;
            }
        }

        public IReadOnlyList<IDSSpecificationSet> IDSSpecificationSets
        {
            get
            {
                return _IDSSpecificationSets;
            }
            set
            {
                // Reference comparison: a new list with equal contents still notifies, while
                // changes made inside the same list instance do not.
                if (_IDSSpecificationSets != value)
                {
                    _IDSSpecificationSets = value;
                    base.OnPropertyChanged(Resources2.StringTable.GetString(13530));
                }
            }
        }

        public long SelectedIDSSpecificationSetId
        {
            get
            {
                return _model.SelectedIDSSpecificationSetId();
            }
            set
            {
                // No notification is raised; the stored id lives only in the model.
                _model.SetSelectedIDSSpecificationSetId(value);
            }
        }

        public bool ModelSearchToggleEnabled
        {
            get
            {
                return _modelSearchToggleEnabled;
            }
            set
            {
                if (_modelSearchToggleEnabled != value)
                {
                    _modelSearchToggleEnabled = value;
                    base.OnPropertyChanged(Resources2.StringTable.GetString(13574));
                }
            }
        }

        public bool HasSelectionInModel
        {
            get
            {
                return _isModelSelectionButtonEnabled;
            }
            set
            {
                if (_isModelSelectionButtonEnabled != value)
                {
                    _isModelSelectionButtonEnabled = value;
                    base.OnPropertyChanged(Resources2.StringTable.GetString(13626));
                }
            }
        }

        public bool IsSearchByTextEnabled
        {
            get
            {
                return _isSearchTextEnabled;
            }
            set
            {
                if (_isSearchTextEnabled != value)
                {
                    _isSearchTextEnabled = value;
                    base.OnPropertyChanged(Resources2.StringTable.GetString(13668));
                }
            }
        }

        public bool IsFilteredByModelSelection
        {
            get
            {
                return _isFilteredByModelSelection;
            }
            set
            {
                _isFilteredByModelSelection = value;
                base.OnPropertyChanged(Resources2.StringTable.GetString(13714));
            }
        }

        public IEnumerable<string> FilterByIFCClasses
        {
            get
            {
                return _filterByIFCClasses;
            }
            set
            {
                // Null is stored as an empty array, so after setting null the getter returns an
                // empty sequence, not null.
                IEnumerable<string> enumerable = value ?? Array.Empty<string>();
                // Compares sorted contents, so order does not matter. Example: current {IfcWall,
                // IfcDoor} and new {IfcDoor, IfcWall} are equal, and nothing is raised. Duplicates
                // do count: {A, A} differs from {A}.
                if (!_filterByIFCClasses.OrderBy(c => c).SequenceEqual(enumerable.OrderBy(c => c)))
                {
                    _filterByIFCClasses = enumerable;
                    base.OnPropertyChanged(Resources2.StringTable.GetString(13770));
                }
            }
        }

        public string FilterBySearchText
        {
            get
            {
                // The getter turns null into empty, but the setter compares the raw field. Setting
                // "" while the field is null therefore counts as a change and raises the event,
                // even though the getter returned "" both before and after.
                return _filterBySearchText ?? string.Empty;
            }
            set
            {
                if (_filterBySearchText != value)
                {
                    _filterBySearchText = value;
                    base.OnPropertyChanged(Resources2.StringTable.GetString(13810));
                }
            }
        }

        public string FilterResultInfoText
        {
            get
            {
                return _filterResultInfoText ?? string.Empty;
            }
            set
            {
                // As with FilterBySearchText, this compares the raw field, so null and "" count as
                // different values.
                if (_filterResultInfoText != value)
                {
                    _filterResultInfoText = value;
                    base.OnPropertyChanged(Resources2.StringTable.GetString(13850));
                }
            }
        }
    }
}
