/*
 * Builds a multi-line text description of a Navisworks clash result, found by the guid of its
 * representative result. The constructor creates the clash test document handle, loads localized
 * captions into fields and keeps the pair of units used for conversion. GetClashDescription walks
 * the clash tests, their result groups and their direct results, and hands a match to
 * GetDescription. GetDescription converts lengths from the original to the new unit and collects
 * each item's element id, layer, name and class through GetPropertyCategories, GetNeElement and
 * GetLayer. Captions come from the localization fields, while separators and format strings come
 * from numbered StringResources entries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.ComApi;
using Autodesk.Navisworks.Api.Interop.ComApi;

namespace ClashReporting
{
    #region Class : ClashReportBuilder

    /// <summary>
    /// Create metadata for comment description
    /// </summary>
    internal class ClashReportBuilder
    {
        #region Variables

        /// <summary>
        /// TestDocument
        /// </summary>
        private readonly ClashTestDocumentHandle _clashTestDocument;

        /// <summary>
        /// Used to correct measurements based on model units
        /// </summary>
        private readonly Units _newUnit;

        /// <summary>
        /// Original units of model
        /// </summary>
        private readonly Units _originalUnit;

        /// <summary>
        /// Metadata clashes Name
        /// </summary>
        private string _metaDescriptionClashName;

        /// <summary>
        /// Metadata clashes approved by
        /// </summary>
        private string _metaDescriptionApprovedBy;

        /// <summary>
        /// Metadata clashes assigned to
        /// </summary>
        private string _metaDescriptionAssignedTo;

        /// <summary>
        /// Metadata Distance
        /// </summary>
        private string _metaDescriptionDistance;

        /// <summary>
        /// Metadata clashes Status
        /// </summary>
        private string _metaDescriptionClashStatus;

        /// <summary>
        /// Metadata clashes Point
        /// </summary>
        private string _metaDescriptionClashPoint;

        /// <summary>
        /// Metadata first item
        /// </summary>
        private string _metaDescriptionFirstItem;

        /// <summary>
        /// Metadata second item
        /// </summary>
        private string _metaDescriptionSecondItem;

        /// <summary>
        /// Metadata Found
        /// </summary>
        private string _metaDescriptionFound;

        /// <summary>
        /// Metadata ElementId
        /// </summary>
        private string _metaDescriptionElementId;

        /// <summary>
        /// Metadata Layer
        /// </summary>
        private string _metaDescriptionLayers;

        /// <summary>
        /// Metadata Quick Properties
        /// </summary>
        private string _metaDescriptionQuickProperties;

        /// <summary>
        /// Metadata Item Name
        /// </summary>
        private string _metaDescriptionItemName;

        /// <summary>
        /// Metadata Item Type
        /// </summary>
        private string _metaDescriptionItemType;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ClashReportBuilder"/> class
        /// </summary>
        public ClashReportBuilder(ref Units originalUnit, ref Units newUnit)
        {
            _clashTestDocument = new ClashTestDocumentHandle();
            // The captions must be loaded here, because GetDescription reads every caption field
            // and would otherwise join null captions into its lines.
            LoadLocalization();

            // The ref parameters are only read; their current values are stored and later used as
            // the source and target units for each converted length.
            _originalUnit = originalUnit;
            _newUnit = newUnit;
        }

        #endregion Constructor

        #region Public

        /// <summary>
        /// Get the description of the clash result with the given guid, optionally only within the named test
        /// </summary>
        public string GetClashDescription(string guid, string testName = "")
        {
            // Stays empty when no result matches, so callers get an empty string rather than null
            // for an unknown guid or test name.
            string description = "";

            foreach (var item in _clashTestDocument.GetClashTests().Tests)
            {
                // An empty or null testName searches every test; otherwise only tests whose
                // display name equals it exactly are searched.
                if (string.IsNullOrEmpty(testName) || item.DisplayName == testName)
                {
                    // Each test is cast to ClashTest, so an entry of another type would throw
                    // here.
                    foreach (SavedItem test in ((ClashTest)item).Children)
                    {
                        // A group holds the results themselves, so its children are searched and
                        // the group item gets no check of its own.
                        if (test.IsGroup)
                        {
                            foreach (SavedItem savedItem in ((ClashResultGroup)test).Children)
                            {
                                if (savedItem is IClashResult result && result.RepresentativeResult != null)
                                {
                                    var description2 = result.RepresentativeResult.Guid.ToString();

                                    // The guid is compared as text produced by Guid.ToString(),
                                    // which is lowercase with hyphens, so an uppercase or
                                    // brace-wrapped guid passed in will not match.
                                    if (description2 == guid)
                                    {
                                        description = GetDescription(result);
                                        // This exits only the loop over this group's children; the
                                        // loops over the test's other children and over the other
                                        // tests keep running.
                                        break;
                                    }
                                }
                            }

                            // Skips the direct-result check below, which applies only to children
                            // that are not groups.
                            continue;
                        }

                        // A direct child can be a result not placed in any group; it is matched
                        // the same way as results inside groups.
                        if (test is IClashResult representativeResult && representativeResult.RepresentativeResult !=
                            null)
                        {
                            var description2 = representativeResult.RepresentativeResult.Guid.ToString();

                            if (description2 == guid)
                            {
                                description = GetDescription(representativeResult);
                                // Exits only the loop over this test's children; any remaining
                                // tests are still scanned.
                                break;
                            }
                        }
                    }
                }
            }

            return description;
        }

        #endregion Public

        #region Private

        /// <summary>
        /// Load the localized captions of the description
        /// </summary>
        private void LoadLocalization()
        {
            // Each caption is read once per builder, so a change of language after construction is
            // not reflected until a new builder is created.
            _metaDescriptionClashStatus = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_CLASH_STATUS);
            _metaDescriptionFound = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_FOUND);
            _metaDescriptionClashPoint = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_CLASH_POINT);
            _metaDescriptionDistance = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_DISTANCE);
            _metaDescriptionAssignedTo = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_ASSIGNED_TO);
            _metaDescriptionApprovedBy = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_APPROVED_BY);
            _metaDescriptionClashName = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_CLASH_NAME);
            _metaDescriptionFirstItem = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_FIRST_ITEM);
            _metaDescriptionSecondItem = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_SECOND_ITEM);
            _metaDescriptionElementId = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_ELEMENT_ID);
            _metaDescriptionLayers = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_LAYER);
            _metaDescriptionQuickProperties = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_QUICK_PROPERTIES);
            _metaDescriptionItemName = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_ITEM_NAME);
            _metaDescriptionItemType = PRIVIVEX.Localization.GetText(LocalizationKeys.NW_META_DATA_ITEM_TYPE);
        }

        /// <summary>
        /// Get the descriptions of all clash results of all tests by guid
        /// </summary>
        private Dictionary<string, string> GetDescriptions()
        {
            // Keyed by the representative result's guid string, in the same format that
            // GetClashDescription compares against.
            var descriptions = new Dictionary<string, string>();

            foreach (var test in _clashTestDocument.GetClashTests().Tests)
            {
                // Only direct children of each test are checked, so results inside groups are not
                // included here, unlike in GetClashDescription.
                foreach (SavedItem child in ((ClashTest)test).Children)
                {
                    // Dictionary.Add throws if two results share the same guid string.
                    if (child is IClashResult result && result.RepresentativeResult != null)
                        descriptions.Add(result.RepresentativeResult.Guid.ToString(), GetDescription(result));
                }
            }

            return descriptions;
        }

        /// <summary>
        /// Build the description of a clash result
        /// </summary>
        private string GetDescription(IClashResult e)
        {
            var value3 = string.Empty;
            var value4 = string.Empty;
            var value5 = string.Empty;

            // Without a center, all three coordinate strings stay empty, while the unit names are
            // still written into the clash point line.
            if (e.Center != null)
            {
                value3 = string.Format(StringResources.GetString(10908),
                    UnitConverter.Convert(_originalUnit, _newUnit, e.Center.X));
                value4 = string.Format(StringResources.GetString(10908),
                    UnitConverter.Convert(_originalUnit, _newUnit, e.Center.Y));
                value5 = string.Format(StringResources.GetString(10908),
                    UnitConverter.Convert(_originalUnit, _newUnit, e.Center.Z));
            }

            // The distance is converted and formatted with the same format string as the
            // coordinates.
            var value2 = string.Format(StringResources.GetString(10908),
                UnitConverter.Convert(_originalUnit, _newUnit, e.Distance));

            var found = string.Empty;

            // Uses the invariant culture, so the date text does not change with the machine's
            // regional settings.
            if (e.CreatedTime.HasValue)
                found = e.CreatedTime.Value.ToString(StringResources.GetString(10930), CultureInfo.InvariantCulture);

            // The representative result supplies the two clashing model items; the result itself
            // supplies status, distance and people.
            var modelitem = e.RepresentativeResult.Item1;
            var modelitem2 = e.RepresentativeResult.Item2;

            var metaDescriptionElementId = string.Empty;
            var metaDescriptionElementId2 = string.Empty;
            var layer = string.Empty;
            var layer2 = string.Empty;
            var item1 = string.Empty;
            var item2 = string.Empty;
            var metaDescriptionItemType = string.Empty;
            var metaDescriptionItemType2 = string.Empty;

            // Item data is filled only when both items exist; if, for example, only Item2 is null,
            // Item1's id, layer, name and type are also left empty.
            if (modelitem != null && modelitem2 != null)
            {
                // The id is first taken from the Navisworks property categories, and the COM
                // attribute walk in GetNeElement runs only when that returns an empty or
                // whitespace value.
                metaDescriptionElementId = GetPropertyCategories(modelitem.PropertyCategories);
                metaDescriptionElementId2 = GetPropertyCategories(modelitem2.PropertyCategories);

                if (string.IsNullOrWhiteSpace(metaDescriptionElementId))
                    metaDescriptionElementId = GetNeElement(modelitem);

                if (string.IsNullOrWhiteSpace(metaDescriptionElementId2))
                    metaDescriptionElementId2 = GetNeElement(modelitem2);

                // Ancestors are searched rather than the item itself, because the layer is taken
                // from an enclosing node.
                layer = GetLayer(modelitem.Ancestors);
                layer2 = GetLayer(modelitem2.Ancestors);

                item1 = modelitem.DisplayName;
                item2 = modelitem2.DisplayName;

                metaDescriptionItemType = modelitem.ClassDisplayName;
                metaDescriptionItemType2 = modelitem2.ClassDisplayName;
            }

            var description = new StringBuilder();

            // Null display name, assignee and approver become empty strings, so each label line is
            // still written.
            description.AppendLine(_metaDescriptionClashName + StringResources.GetString(10972) +
                                   (e.DisplayName ?? string.Empty));
            description.AppendLine(string.Format(StringResources.GetString(10980), _metaDescriptionClashStatus,
                e.Status));
            // The unit is passed as a format argument next to the value; for an enum this shows
            // its name.
            description.AppendLine(string.Format(StringResources.GetString(11000), _metaDescriptionDistance, value2,
                _newUnit));
            // The format receives seven arguments in the order caption, X, unit, Y, unit, Z, unit.
            description.AppendLine(string.Format(StringResources.GetString(11028), _metaDescriptionClashPoint, value3,
                _newUnit, value4, _newUnit, value5, _newUnit));
            description.AppendLine(_metaDescriptionFound + StringResources.GetString(10972) + found);
            description.AppendLine(_metaDescriptionAssignedTo + StringResources.GetString(10972) +
                                   (e.AssignedTo ?? string.Empty));
            // The trailing empty line separates the clash header block from the first item block.
            description.AppendLine(_metaDescriptionApprovedBy + StringResources.GetString(10972) +
                                   (e.ApprovedBy ?? string.Empty)).AppendLine();

            // Both item blocks use the same labels and differ only in their values, so the order
            // of lines must stay the same for first and second item.
            description.AppendLine(_metaDescriptionFirstItem + StringResources.GetString(11088));
            description.AppendLine(_metaDescriptionElementId + StringResources.GetString(10972) +
                                   metaDescriptionElementId);
            description.AppendLine(_metaDescriptionLayers + StringResources.GetString(10972) + layer);
            description.AppendLine(_metaDescriptionQuickProperties + StringResources.GetString(11088));
            description.AppendLine(_metaDescriptionItemName + StringResources.GetString(10972) + item1);
            description.AppendLine(_metaDescriptionItemType + StringResources.GetString(10972) +
                                   metaDescriptionItemType).AppendLine();

            description.AppendLine(_metaDescriptionSecondItem + StringResources.GetString(11088));
            description.AppendLine(_metaDescriptionElementId + StringResources.GetString(10972) +
                                   metaDescriptionElementId2);
            description.AppendLine(_metaDescriptionLayers + StringResources.GetString(10972) + layer2);
            description.AppendLine(_metaDescriptionQuickProperties + StringResources.GetString(11088));
            description.AppendLine(_metaDescriptionItemName + StringResources.GetString(10972) + item2);
            description.AppendLine(_metaDescriptionItemType + StringResources.GetString(10972) +
                                   metaDescriptionItemType2);

            return description.ToString();
        }

        /// <summary>
        /// Get metadata
        /// </summary>
        private static string GetNeElement(object obj)
        {
            // A match on one node class wins over a match on the other, so the two are kept apart
            // until the end.
            var result = "";
            var fallback = "";

            try
            {
                // The COM state is fetched once and used to read the properties of each attribute.
                var state = ComApiBridge.State;

                // obj is cast to ModelItem inside the try, so any other type ends up in the catch
                // and yields empty text.
                var items = ((InwOaPath)ComApiBridge.ToInwOaPath((ModelItem)obj)).Nodes();
                foreach (InwOaNode node in items)
                {
                    // Attributes of the class that GetPropertyCategories looks for are skipped
                    // here, because that source was already tried.
                    foreach (InwOaAttribute attribute in node.Attributes())
                        if (attribute.ClassName != StringResources.GetString(11094))
                            foreach (InwOaProperty property in state.GetAttributeProperties(attribute).Properties())
                            {
                                // A property must match both its object name and its property
                                // name; any other property is passed over.
                                if (property.ObjectName != StringResources.GetString(11116) ||
                                    property.name != StringResources.GetString(11144))
                                    continue;

                                // Later nodes overwrite earlier ones, so with several matching
                                // nodes of one class the last node's value is kept; 'as string'
                                // turns a value of another type into null.
                                if (node.ClassName == StringResources.GetString(11194))
                                    result = property.value as string;
                                else if (node.ClassName == StringResources.GetString(11228))
                                    fallback = property.value as string;

                                // Only the first matching property of each attribute is read.
                                break;
                            }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            // For example, an empty result and a fallback of "A12" returns "A12"; if an exception
            // stopped the walk, whatever was found before it is returned.
            if (!string.IsNullOrWhiteSpace(result))
                return result;

            return fallback;
        }

        /// <summary>
        /// Get the element id from the PropertyCategories
        /// </summary>
        private string GetPropertyCategories(PropertyCategoryCollection obj)
        {
            var result = string.Empty;

            // Returns the first matching property's display string as soon as it is found; empty
            // when no category or property matches.
            foreach (var category in obj)
                if (category.Name == StringResources.GetString(11094))
                    foreach (var property in category.Properties)
                        if (property.Name == StringResources.GetString(11144))
                            return property.Value.ToDisplayString();

            return result;
        }

        /// <summary>
        /// Get the layer name from the ancestors of a model item
        /// </summary>
        private string GetLayer(ModelItemEnumerableCollection ancestors)
        {
            var layer = string.Empty;

            // An ancestor matches by internal class name or by display class name; the first match
            // in enumeration order gives the layer, and none gives empty text.
            foreach (var ancestor in ancestors)
                if (ancestor.ClassName == StringResources.GetString(11264) ||
                    ancestor.ClassDisplayName == StringResources.GetString(11292))
                    return ancestor.DisplayName;

            return layer;
        }

        #endregion Private
    }

    #endregion Class : ClashReportBuilder
}
