/*
 * Shows IDS specifications as generated HTML in an embedded web browser and lets the user pick a
 * specification set, filter it by text or by the IFC classes of a model selection, and highlight
 * one specification. The constructor builds one text map, and both the HTML generator and the
 * palette model get it. The view model wraps that model, and the controller works on the same
 * model. From then on, the view model's property notifications drive most work through
 * ViewModel_PropertyChanged. Filtering and selection change only the text of two style elements
 * inside the loaded document, so the HTML is not generated again. Between Loaded and Unloaded, the
 * main dialog's connect, disconnect and synchronize events go to the controller.
 */
namespace BCF_Manager
{
    using App.Configuration;
    using AppMetadata;
    using BCF_Manager.PaletteViewModels;
    using BitmapConversion;
    using IconResources;
    using PRIVIVEX;
    using Localization = PRIVIVEX.Localization;
    using mshtml;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    public partial class IDSPaletteView : UserControl
    {
        /// <summary>
        /// Keys for every text the HTML generator and palette model may need.
        /// DefaultLocalizationTextIds is a parallel array: entry i gives the built-in text for key
        /// i, so both arrays must keep the same length and order (49 each now). A longer key list
        /// would make CreateDefaultLocalizationMap throw IndexOutOfRangeException. One id can serve
        /// several keys; for example, 14100 is used for both the applicability and the requirements
        /// operator keys.
        /// </summary>
        private static readonly string[] LocalizationKeys = new[]
        {
            AppConfiguration.TEMPLATE_IDS_LABEL_DESCRIPTION,
            AppConfiguration.TEMPLATE_IDS_LABEL_APPLICABILITY,
            AppConfiguration.TEMPLATE_IDS_LABEL_REQUIREMENTS,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_ALL_ELEMENTS,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_ENTITY,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_ENTITY_PREDEFINED_TYPE,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_OPERATOR,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_ATTRIBUTE,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_ATTRIBUTE_VALUE,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_ATTRIBUTE_OPERATOR_VALUE,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_PROPERTY_SET,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_PROPERTY,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_PROPERTY_VALUE,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_PROPERTY_OPERATOR_VALUE,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_CLASSIFICATION,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_CLASSIFICATION_SYSTEM,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_CLASSIFICATION_VALUE,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_CLASSIFICATION_OPERATOR_VALUE,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_MATERIAL,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_MATERIAL_OPERATOR_VALUE,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_PARTOF_AGGREGATES,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_PARTOF_GROUP,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_PARTOF_SPATIAL,
            AppConfiguration.TEMPLATE_IDS_APPLICABILITY_PARTOF_NESTS,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_OPERATOR,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_START,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_ENTITY,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_ENTITY_PREDEFINED_TYPE,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_ATTRIBUTE,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_ATTRIBUTE_VALUE,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_ATTRIBUTE_OPERATOR_VALUE,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_PROPERTY,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_PROPERTY_SET,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_PROPERTY_VALUE,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_PROPERTY_OPERATOR_VALUE,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_CLASSIFICATION_SYSTEM,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_CLASSIFICATION_VALUE,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_CLASSIFICATION_OPERATOR_VALUE,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_CLASSIFICATION,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_MATERIAL,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_MATERIAL_OPERATOR_VALUE,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_PARTOF_AGGREGATES,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_PARTOF_GROUP,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_PARTOF_SPATIAL,
            AppConfiguration.TEMPLATE_IDS_REQUIREMENTS_PARTOF_NESTS,
            AppConfiguration.TEMPLATE_IDS_OPERATOR_IS,
            AppConfiguration.TEMPLATE_IDS_OPERATOR_IS_DEFINED,
            AppConfiguration.TEMPLATE_IDS_OPERATOR_ONE_OF,
            AppConfiguration.TEMPLATE_IDS_UNSUPPORTED_FACET
        };

        // Text ids of the built-in texts, one per key above; 0 means the localized text is used.
        private static readonly int[] DefaultLocalizationTextIds = new[]
        {
            13894, 13920, 13950, 13978, 14006, 14044, 14100, 14110, 14166, 14210,
            14274, 14324, 14374, 14414, 14474, 14512, 14554, 14608, 14682, 14724,
            14786, 14820, 14882, 14926,
            14100, 14964, 14986, 0, 15024, 14166, 14210, 14324, 15068, 14374,
            14414, 14512, 15116, 15168, 15240, 15276, 15316, 14786, 14820, 14882,
            14926,
            15376, 15384, 15408, 15424
        };

        private readonly WPFWebBrowserHostUIHandler _webBrowserUIHandler;

        /// <summary>
        /// The palette model is built from the text map and shared: the view model wraps it, the
        /// controller works on it, and the query system counts and matches against it in
        /// ApplyFilter.
        /// </summary>
        private readonly IDSPaletteModel _paletteModel;
        private readonly PaletteViewModel _viewModel;
        private readonly IDSPaletteController _controller;
        private readonly IDSToHTMLGenerator _htmlGenerator;
        /// <summary>
        /// One query parameter object is reused across filter runs, so any part that ApplyFilter is
        /// told not to refresh keeps its value from the previous run.
        /// </summary>
        private readonly IDSQueryParameter _filterParameter;

        /// <summary>
        /// Zoom percentage before DPI scaling. SetZoom only stores it, and ApplyZoomLevel sends it
        /// to the browser.
        /// </summary>
        private int _zoomBase = 100;

        /// <summary>
        /// Palette languages that have localized IDS texts. The constructor compares
        /// AppConfiguration.sLanguage against these to choose between the localized map and the
        /// built-in default map.
        /// </summary>
        private readonly string[] _supportedPaletteLanguages = new[]
        {
            GetResourceText(12462),
            GetResourceText(12542),
            GetResourceText(12488),
            GetResourceText(12516),
            GetResourceText(12610),
            GetResourceText(12640)
        };

        private readonly IList<HTMLDocument> _onClickDocuments = new List<HTMLDocument>();

        private bool _IDSBrowser_OnLoadCompleted_Suspended;

        public event EventHandler OnDisconnected;
        /// <summary>
        /// Scales the base zoom by the display DPI factor and truncates toward zero. For example,
        /// 100 at a scale of 1.25 gives 125, and 110 at 1.25 gives 137.5, which truncates to 137.
        /// </summary>
        private int ZoomLevel => (int)(this._zoomBase * IconHelper.GetDpiScale());

        internal PaletteViewModel ViewModel => this._viewModel;

        /// <summary>
        /// Casts the browser's current document. If no document is loaded, the cast yields null,
        /// and the style accessors below return null through the null-conditional call.
        /// </summary>
        private HTMLDocument IDSDocument => (HTMLDocument)this.IDSBrowser.Document;

        /// <summary>
        /// Both style elements are looked up by id on every access, so they always refer to the
        /// document currently loaded, including after a new NavigateToString.
        /// </summary>
        private IHTMLElement FilterIDSStyle => this.IDSDocument?.getElementById(this._htmlGenerator.GetFilterStylesId());
        private IHTMLElement SelectionIDSStyle => this.IDSDocument?.getElementById(this._htmlGenerator.GetSelectionStylesId());

        public IDSPaletteView()
        {
            // Any exception here ends the remaining steps silently, which leaves the later
            // readonly fields unassigned. Keep the order: the text map must exist before the
            // generator and model, and the model before the view model and controller.
            try
            {
                this.InitializeComponent();
                LocalizationMap localizationMap;
                // An unsupported language falls back to the built-in texts, not to the localized
                // lookup.
                if (!this._supportedPaletteLanguages.Contains(AppConfiguration.sLanguage))
                {
                    localizationMap = this.CreateDefaultLocalizationMap();
                }
                else
                {
                    localizationMap = this.CreateLocalizationMap();
                }
                this._htmlGenerator = new IDSToHTMLGenerator(localizationMap);
                // The host handler turns off the browser's context menu, suppresses script error
                // dialogs and marks the host as DPI aware before it is stored.
                WPFWebBrowserHostUIHandler webBrowserUIHandler = new WPFWebBrowserHostUIHandler(this.IDSBrowser);
                webBrowserUIHandler.IsWebBrowserContextMenuEnabled = false;
                webBrowserUIHandler.ScriptErrorsSuppressed = true;
                webBrowserUIHandler.Flags = HostUIFlags.DPI_AWARE;
                this._webBrowserUIHandler = webBrowserUIHandler;
                this._paletteModel = new IDSPaletteModel(localizationMap);
                this.SearchByModelSelection.ToolTip = Localization.GetText(AppConfiguration.GUI_TLTP_IDS_FILTER_BY_ELEMENT_SELECTION);
                this.BIMcollabLogo.ToolTip = VersionInfo.sDisplayCopyRight;
                this.BIMcollabLogo.Source = (ImageSource)BitmapSourceConverter.ToImageSource(BcfManagerResources.Resources.BIMcollab_logo);
                this.IDSSpecificatinSetSelectLabel.Text = Localization.GetText(AppConfiguration.GUI_LBL_IDS_PALETTE_SPECIFICATIONSET_SELECT);
                this._filterParameter = new IDSQueryParameter();
                // The view model becomes the DataContext for the XAML bindings. The
                // PropertyChanged subscription is added last, after the controller exists, because
                // the handler calls into the controller.
                this.DataContext = this._viewModel = new PaletteViewModel(this._paletteModel);
                this._controller = new IDSPaletteController(this._paletteModel, Localization.GetText(AppConfiguration.GUI_IDS_PALETTE_DISCONNECTED));
                this._viewModel.PropertyChanged += new PropertyChangedEventHandler(this.ViewModel_PropertyChanged);
            }
            catch (Exception)
            {
            }
        }

        private static string GetResourceText(int id) => (string)Resources2.StringTable.GetString(id);

        /// <summary>
        /// Walks the two parallel arrays by index. An id of 0 falls back to Localization.GetText
        /// for that key; any other id reads the resource string table. A key listed twice would
        /// make LocalizationMap.Add be called twice for it.
        /// </summary>
        private LocalizationMap CreateDefaultLocalizationMap()
        {
            LocalizationMap localizationMap = new LocalizationMap();
            for (int i = 0; i < LocalizationKeys.Length; i++)
            {
                string key = LocalizationKeys[i];
                int textId = DefaultLocalizationTextIds[i];
                localizationMap.Add(key, textId == 0 ? Localization.GetText(key) : GetResourceText(textId));
            }
            return localizationMap;
        }

        /// <summary>
        /// Fills the map for every key from Localization.GetText, with no built-in fallback.
        /// </summary>
        private LocalizationMap CreateLocalizationMap()
        {
            LocalizationMap localizationMap = new LocalizationMap();
            foreach (string key in LocalizationKeys)
            {
                localizationMap.Add(key, Localization.GetText(key));
            }
            return localizationMap;
        }

        public void SetZoom(int zoom) => this._zoomBase = zoom;

        /// <summary>
        /// Builds the CSS text for the selected specification from resource fragments, the
        /// generator's class name and the selection colours. The class name appears three times:
        /// once alone for background and text colour, and once each combined with the applicability
        /// and requirement class names for their colours. The text is written into the selection
        /// style element, and the element whose id is the index's string form is scrolled into
        /// view. With no selection, the style text is cleared. Any exception, including a missing
        /// document, is swallowed.
        /// </summary>
        private void UpdateSelectionStyle()
        {
            try
            {
                IDSModelIndex modelIndex = this._viewModel.SelectedIDSModelIndex;
                if (modelIndex != null)
                {
                    string className = this._htmlGenerator.GetClassNameFor(modelIndex);
                    string backgroundColor = this._htmlGenerator.GetSelectionBgColor();
                    string textColor = this._htmlGenerator.GetSelectionTextColor();
                    string applicabilityColor = this._htmlGenerator.GetSelectionApplicabilityColor();
                    string requirementColor = this._htmlGenerator.GetSelectionRequirementColor();
                    string applicabilityClassName = this._htmlGenerator.GetApplicabilityClassName();
                    string requirementClassName = this._htmlGenerator.GetRequirementClassName();
                    string innerText = string.Concat(new string[] {
                        GetResourceText(15526),
                        className,
                        GetResourceText(15532),
                        backgroundColor,
                        GetResourceText(15586),
                        textColor,
                        GetResourceText(15614),
                        className,
                        GetResourceText(15626),
                        applicabilityClassName,
                        GetResourceText(15638),
                        applicabilityColor,
                        GetResourceText(15614),
                        className,
                        GetResourceText(15626),
                        requirementClassName,
                        GetResourceText(15638),
                        requirementColor,
                        GetResourceText(15670)
                    });
                    if (this.SelectionIDSStyle != null)
                    {
                        this.SelectionIDSStyle.innerText = innerText;
                        HTMLDocument iDSDocument = this.IDSDocument;
                        IHTMLElement element = iDSDocument != null ? iDSDocument.getElementById(modelIndex.ToString()) : null;
                        element.scrollIntoView();
                    }
                }
                else if (this.SelectionIDSStyle != null)
                {
                    this.SelectionIDSStyle.innerText = string.Empty;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The view model takes a non-negative set id, so -1 is turned into set 0. For example,
        /// (-1, 4) selects index (0, 4), and (2, 4) selects (2, 4).
        /// </summary>
        public void SelectModelSpecification(int specificationSetId, int specificationId)
        {
            int setId = specificationSetId == -1 ? 0 : specificationSetId;
            this._viewModel.SelectedIDSModelIndex = new IDSModelIndex(setId, specificationId);
        }

        public void OnProjectConnected(object sender, EventArgs e)
        {
            this._controller.ConnectedToProject(true);
        }

        public void OnProjectDisconnected(object sender, EventArgs e)
        {
            this._controller.ConnectedToProject(false);
        }

        public void OnProjectSynchronized(object sender, EventArgs e)
        {
            this._controller.Synchronize();
        }

        /// <summary>
        /// Loaded and Unloaded pair their subscriptions, so the main dialog's events reach this
        /// view only while it is in the visual tree. On load, the model selection icon starts gray,
        /// the controller is told the current connection state, and the selection and filter are
        /// applied once.
        /// </summary>
        private void IDSPaletteView_Loaded(object sender, RoutedEventArgs e)
        {
            DlgMain.Instance.Connected += new EventHandler(this.OnProjectConnected);
            DlgMain.Instance.Disconnected += new EventHandler(this.OnProjectDisconnected);
            DlgMain.Instance.Synchronized += new EventHandler(this.OnProjectSynchronized);
            this.ViewModel.ModelSelectionImageSource = (ImageSource)BitmapSourceConverter.ToImageSource(BcfManagerResources.Resources.IDS_ModelSelection_Button_Gray_20);
            // The controller's connection state is taken from
            // AppConfiguration.mDataModel.GmduVj3ywE().
            this._controller.ConnectedToProject(AppConfiguration.mDataModel.GmduVj3ywE());
            this.UpdateSelectionStyle();
            this.ApplyFilter();
        }

        private void IDSPaletteView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing a new delegate for the same instance and method detaches the earlier one,
            // because delegate equality compares target and method.
            DlgMain.Instance.Connected -= new EventHandler(this.OnProjectConnected);
            DlgMain.Instance.Disconnected -= new EventHandler(this.OnProjectDisconnected);
            DlgMain.Instance.Synchronized -= new EventHandler(this.OnProjectSynchronized);
        }

        /// <summary>
        /// Dispatches on the changed property name, compared against resource strings. One branch
        /// refreshes the cloud icon and search enablement, then reloads the sets. Another resets
        /// all filters when the chosen set changes. Another loads new HTML, another swaps the model
        /// selection icon, another restyles the selection, and the last re-runs the filter for only
        /// the part that changed.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            if (propertyName == GetResourceText(15710))
            {
                this._viewModel.CloudIconSource = this._viewModel.IsConnected
                    ? (ImageSource)BitmapSourceConverter.ToImageSource(BcfManagerResources.Resources.Icon_CloudOnline_24)
                    : (ImageSource)BitmapSourceConverter.ToImageSource(BcfManagerResources.Resources.Icon_CloudOffline_24);
                this._viewModel.IsSearchByTextEnabled = this._viewModel.IsConnected;
                // The model search toggle needs both a connection and a selection in the model;
                // the text search needs only the connection.
                this._viewModel.ModelSearchToggleEnabled = this._viewModel.IsConnected && this._viewModel.HasSelectionInModel;
                this.LoadIDSSpecificationSets();
                this.ApplyFilter();
            }
            else if (propertyName == GetResourceText(15736))
            {
                this._controller.IDSSpecificationSetSelected();
                // Clears the search box as well as the view model's filter values, so the next
                // Return in the box does not re-apply old text to the new set.
                this.SearchText.Text = string.Empty;
                this._viewModel.FilterBySearchText = string.Empty;
                this._viewModel.FilterByIFCClasses = Array.Empty<string>();
                this._viewModel.IsFilteredByModelSelection = false;
                this.ApplyFilter();
            }
            else if (propertyName == GetResourceText(15680))
            {
                // A zero handle means the browser window is not created yet, so navigating and
                // filtering are skipped.
                if (this.IDSBrowser.Handle == IntPtr.Zero)
                {
                    return;
                }
                // An empty HTML string keeps the current page, but the filter is still re-applied
                // to it.
                if (this._viewModel.GeneratedHTML != string.Empty)
                {
                    this.IDSBrowser.NavigateToString(this._viewModel.GeneratedHTML);
                }
                this.ApplyFilter();
            }
            else if (propertyName == GetResourceText(13574))
            {
                this._viewModel.ModelSelectionImageSource = this._viewModel.ModelSearchToggleEnabled
                    ? (ImageSource)BitmapSourceConverter.ToImageSource(BcfManagerResources.Resources.IDS_ModelSelection_Button_20)
                    : (ImageSource)BitmapSourceConverter.ToImageSource(BcfManagerResources.Resources.IDS_ModelSelection_Button_Gray_20);
            }
            else if (propertyName == GetResourceText(13396))
            {
                this.UpdateSelectionStyle();
            }
            else if (propertyName == GetResourceText(13770) || propertyName == GetResourceText(13810))
            {
                // Only one flag can be true. For example, a change of the IFC class list gives
                // ApplyFilter(true, false), which keeps the previous search text in the shared
                // query parameter.
                bool updateIFCSelection = propertyName == GetResourceText(13770);
                bool updateSearchText = propertyName == GetResourceText(13810);
                this.ApplyFilter(updateIFCSelection, updateSearchText);
            }
        }
        /// <summary>
        /// Records an analytics event, then opens the configured address with Process.Start. A
        /// failure is passed to AppConfiguration.ResetState and not thrown.
        /// </summary>
        private void BIMcollabLogoButton_Click(object sender, RoutedEventArgs e)
        {
            SharedAnalytics.TrackEvent(AnalyticsCategories.Miscellaneous, AnalyticsEvents.BIMcollabLogo);
            string address = AppConfiguration.TEXT_URL_BIMCOLLAB_COM;
            try
            {
                Process.Start(address);
            }
            catch (Exception ex)
            {
                AppConfiguration.ResetState(ex);
            }
        }
        /// <summary>
        /// Walks from the clicked element up its parents until it reaches one with a non-null id or
        /// runs out of parents. It stops early on an element whose tag name, upper-cased with the
        /// invariant culture, equals the resource text. Every path returns true.
        /// </summary>
        private bool OnIDSDocumentClick(IHTMLEventObj eventObj)
        {
            IHTMLElement htmlElement = eventObj.srcElement;
            string id = htmlElement.id;
            while (htmlElement != null && id == null)
            {
                if (string.Equals(htmlElement.tagName.ToUpperInvariant(), GetResourceText(15816)))
                {
                    return true;
                }
                htmlElement = htmlElement.parentElement;
                id = htmlElement != null ? htmlElement.id : null;
            }
            return true;
        }
        /// <summary>
        /// Reads a non-public field of the WPF browser through reflection, using a resource-string
        /// name, and invokes a method on the object found there with the DPI-scaled zoom. If the
        /// field is not found, GetField returns null and the GetValue call throws.
        /// </summary>
        public void ApplyZoomLevel()
        {
            object webBrowserObject = this.IDSBrowser.GetType().GetField(GetResourceText(15828), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.IDSBrowser);
            if (webBrowserObject != null)
            {
                int zoom = this.ZoomLevel;
                webBrowserObject.GetType().InvokeMember(GetResourceText(15862), BindingFlags.InvokeMethod, null, webBrowserObject, new object[] { 63, 2, zoom, zoom });
            }
        }
        private void SearchByModelSelection_Click(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Rebuilds the set list from the palette model. Each set is filled by
        /// GetSpecificationSetAt into a new object, and the count is re-read on every pass. The
        /// selection is first reset to -1, so the final assignment of the first set's id is a
        /// change of value. With no sets, the selection stays at -1.
        /// </summary>
        public void LoadIDSSpecificationSets()
        {
            this._viewModel.SelectedIDSSpecificationSetId = -1L;
            List<IDSSpecificationSet> list = new List<IDSSpecificationSet>();
            for (uint index = 0u; index < this._paletteModel.GetSpecificationSetCount(); index += 1u)
            {
                IDSSpecificationSet item = new IDSSpecificationSet();
                this._paletteModel.GetSpecificationSetAt(index, item);
                list.Add(item);
            }
            long selectedIDSSpecificationSetId = -1L;
            if (list.Count > 0)
            {
                selectedIDSSpecificationSetId = list.First<IDSSpecificationSet>().Id;
            }
            this._viewModel.IDSSpecificationSets = list;
            this._viewModel.SelectedIDSSpecificationSetId = selectedIDSSpecificationSetId;
        }
        /// <summary>
        /// Exits early when disconnected and clears the result text. Otherwise it refreshes the
        /// parts of the shared query parameter that the flags request, then counts the
        /// specifications of the chosen set. With an empty parameter, the filter style is cleared
        /// and the count is the total. Otherwise one CSS rule is built per non-matching
        /// specification, and the result text picks a template by which searches are active. If the
        /// document or its filter style element is missing, the exception is caught and the result
        /// text ends empty.
        /// </summary>
        private void ApplyFilter(bool updateIFCSelection = true, bool updateSearchText = true)
        {
            if (!this._viewModel.IsConnected)
            {
                this._viewModel.FilterResultInfoText = string.Empty;
                return;
            }
            string filterResultText = string.Empty;
            try
            {
                // When nothing is selected, SelectedIndex is -1, and the unchecked cast gives
                // 4294967295.
                this._filterParameter.SetIdx = (uint)this.IDSSpecificatinSetSelect.SelectedIndex;
                if (updateIFCSelection)
                {
                    this._filterParameter.IfcClassNames.Clear();
                    // Duplicates are dropped before the names are copied. For example, IfcWall,
                    // IfcWall and IfcDoor become two names, and any name at all marks the palette
                    // as filtered by model selection.
                    foreach (string str in Enumerable.Distinct<string>(this._viewModel.FilterByIFCClasses))
                    {
                        this._filterParameter.IfcClassNames.Add(str);
                    }
                    this._viewModel.IsFilteredByModelSelection = (this._filterParameter.IfcClassNames.Count > 0);
                }
                if (updateSearchText)
                {
                    this._filterParameter.SearchText = this._viewModel.FilterBySearchText;
                }
                string infoTextTemplate = Localization.GetText(AppConfiguration.GUI_LBL_IDS_TEXT_IS_UNFILTERED);
                IDSQuerySystem querySystem = this._controller.GetQuerySystem();
                uint idsModelCount = querySystem.GetSpecificationCountOf(this._paletteModel, this._filterParameter.SetIdx);
                uint specificationCount = idsModelCount;
                if (this._filterParameter.IsEmpty())
                {
                    this.FilterIDSStyle.innerText = string.Empty;
                }
                else
                {
                    // NotMatches returns the specifications that fail the filter. Each one's class
                    // name is wrapped in resource fragments into one selector rule, and the rules
                    // are joined with a resource separator.
                    IDSModelIndices idsModelIndices = querySystem.NotMatches(this._paletteModel, this._filterParameter);
                    string[] classSelectCssArray = Enumerable.ToArray<string>(Enumerable.Select<string, string>(Enumerable.Select<IDSModelIndex, string>(idsModelIndices, new Func<IDSModelIndex, string>(this.GetClassNameFor)), className => string.Concat(GetResourceText(15526), className, GetResourceText(90322))));
                    this.FilterIDSStyle.innerText = string.Join(GetResourceText(15878), classSelectCssArray);
                    // Shown count is the total minus the non-matching ones. For example, 12
                    // specifications with 5 non-matching give 7, formatted into the template as
                    // {0}=7 and {1}=12.
                    specificationCount = idsModelCount - (uint)idsModelIndices.Count;
                    bool isModelSearchActive = this._filterParameter.IfcClassNames.Count > 0;
                    bool isTextSearchActive = !string.IsNullOrEmpty(this._filterParameter.SearchText);
                    if (isModelSearchActive && isTextSearchActive)
                    {
                        infoTextTemplate = Localization.GetText(AppConfiguration.GUI_LBL_IDS_TEXT_IS_FILTERED_BY_TEXT_AND_CLASS);
                        SharedAnalytics.TrackEvent(AnalyticsCategories.IDS, AnalyticsEvents.PaletteFilteredModelSelection);
                        SharedAnalytics.TrackEvent(AnalyticsCategories.IDS, AnalyticsEvents.PaletteFilteredTextSearch);
                    }
                    else if (isTextSearchActive)
                    {
                        infoTextTemplate = Localization.GetText(AppConfiguration.GUI_LBL_IDS_TEXT_IS_FILTERED_BY_TEXT);
                        SharedAnalytics.TrackEvent(AnalyticsCategories.IDS, AnalyticsEvents.PaletteFilteredTextSearch);
                    }
                    else
                    {
                        infoTextTemplate = Localization.GetText(AppConfiguration.GUI_LBL_IDS_TEXT_IS_FILTERED);
                        SharedAnalytics.TrackEvent(AnalyticsCategories.IDS, AnalyticsEvents.PaletteFilteredModelSelection);
                    }
                }
                filterResultText = string.Format(infoTextTemplate, specificationCount, idsModelCount);
            }
            catch (Exception)
            {
            }
            this._viewModel.FilterResultInfoText = filterResultText;
        }
        /// <summary>
        /// Only Return commits the text, and it is trimmed first, so typing alone does not filter.
        /// For example, " wall " becomes "wall", and the change notification then runs the filter.
        /// </summary>
        private void SearchText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this._viewModel.FilterBySearchText = this.SearchText.Text.Trim();
            }
        }

        /// <summary>
        /// Instance method used as the selector in ApplyFilter to map each non-matching index to
        /// the CSS class the generator gave it.
        /// </summary>
        private string GetClassNameFor(IDSModelIndex modelIndex) => this._htmlGenerator.GetClassNameFor(modelIndex);
    }
}
