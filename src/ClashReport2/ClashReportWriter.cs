/*
 * Builds plain-text reports for the clash results that a ClashTesting.ClashTestLocator exposes.
 * GetClashReport, and the private GetAllClashReports, walk each test's children, match results by
 * the representative result's Guid, and pass each match to BuildClashReport. BuildClashReport
 * converts the distance and clash point from the original unit to the new unit through
 * ColoredItemFinder.ConvertUnits. It then fills in the element id, layer, name and type of both
 * clashing items using the property, COM and ancestor lookups further down. The constructor loads
 * the localized labels once, before any report can be built, and each report line starts with one
 * of them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using App.ComInterop;
using App.Configuration;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.ComApi;
using Autodesk.Navisworks.Api.Interop.ComApi;

namespace ClashReport2
{
    internal class ClashReportWriter
    {
        /// <summary>
        /// Created once per writer, but GetTests() is called again on every report request, so each
        /// call sees the tests as they are at that moment.
        /// </summary>
        private readonly ClashTesting.ClashTestLocator _clashTestDocument;
        /// <summary>
        /// Every distance and coordinate is converted from _originalUnit to _newUnit, and the text
        /// of _newUnit is printed after each converted value.
        /// </summary>
        private readonly Units _originalUnit;
        private readonly Units _newUnit;
        /// <summary>
        /// Localized labels, filled by LoadMetaDescriptions and only read afterwards by
        /// BuildClashReport.
        /// </summary>
        private string _metaDescriptionClashStatus;
        private string _metaDescriptionFound;
        private string _metaDescriptionClashPoint;
        private string _metaDescriptionDistance;
        private string _metaDescriptionAssignedTo;
        private string _metaDescriptionApprovedBy;
        private string _metaDescriptionClashName;
        private string _metaDescriptionFirstItem;
        private string _metaDescriptionSecondItem;
        private string _metaDescriptionElementId;
        private string _metaDescriptionLayers;
        private string _metaDescriptionQuickProperties;
        private string _metaDescriptionItemName;
        private string _metaDescriptionItemType;

        /// <summary>
        /// The ref parameters are only read: their values are copied into readonly fields.
        /// LoadMetaDescriptions runs here so that every label is set before any report is built.
        /// </summary>
        public ClashReportWriter(ref Units originalUnit, ref Units newUnit)
        {
            LoadMetaDescriptions();

            _originalUnit = originalUnit;
            _newUnit = newUnit;
            _clashTestDocument = new ClashTesting.ClashTestLocator();
        }

        /// <summary>
        /// Returns an empty string when no result matches. An empty testName searches every test;
        /// otherwise only tests whose DisplayName equals it exactly are searched.
        /// </summary>
        public string GetClashReport(string clashGuid, string testName = "")
        {
            var text = string.Empty;
            foreach (var savedItem in _clashTestDocument.GetTests().Tests)
            {
                if (!string.IsNullOrEmpty(testName) && savedItem.DisplayName != testName)
                {
                    continue;
                }

                // The cast throws InvalidCastException if any saved item in the test list is not a
                // ClashTest.
                foreach (var savedItem2 in ((ClashTest)savedItem).Children)
                {
                    // Groups are searched only one level deep. Children that are not IClashResult
                    // become null through the as-cast and are skipped.
                    if (savedItem2.IsGroup)
                    {
                        foreach (var savedItem3 in ((ClashResultGroup)savedItem2).Children)
                        {
                            var clashResult = savedItem3 as IClashResult;
                            if (clashResult == null || clashResult.RepresentativeResult == null)
                            {
                                continue;
                            }

                            var guid = clashResult.RepresentativeResult.Guid;
                            // Guid.ToString() gives the lowercase, hyphenated 36-character form,
                            // and == compares ordinally, so an uppercase or braced clashGuid never
                            // matches.
                            if (guid.ToString() == clashGuid)
                            {
                                text = BuildClashReport(clashResult);
                                // The break leaves only the group loop. The scan goes on through
                                // the remaining children and tests, and any later match replaces
                                // text.
                                break;
                            }
                        }
                    }
                    else if (savedItem2 is IClashResult clashResult2 && clashResult2.RepresentativeResult != null)
                    {
                        var guid2 = clashResult2.RepresentativeResult.Guid;
                        if (guid2.ToString() == clashGuid)
                        {
                            text = BuildClashReport(clashResult2);
                            break;
                        }
                    }
                }
            }

            return text;
        }

        private void LoadMetaDescriptions()
        {
            // Each label is looked up once and cast to string, so a non-string result throws here,
            // inside the constructor.
            _metaDescriptionClashName = (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_CLASH_NAME);
            _metaDescriptionSecondItem = (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_SECOND_ITEM);
            _metaDescriptionClashPoint = (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_CLASH_POINT);
            _metaDescriptionApprovedBy = (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_APPROVED_BY);
            _metaDescriptionClashStatus = (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_CLASH_STATUS);
            _metaDescriptionElementId =
                (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_ELEMENT_ID);
            _metaDescriptionItemType =
                (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_ITEM_TYPE);
            _metaDescriptionQuickProperties = (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_QUICK_PROPERTIES);
            _metaDescriptionLayers =
                (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_LAYER);
            _metaDescriptionDistance =
                (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_DISTANCE);
            _metaDescriptionFirstItem =
                (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_FIRST_ITEM);
            _metaDescriptionFound =
                (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_FOUND);
            _metaDescriptionItemName =
                (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_ITEM_NAME);
            _metaDescriptionAssignedTo = (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_ASSIGNED_TO);
        }

        /// <summary>
        /// Collects only results that sit directly under a test, not results inside groups.
        /// Dictionary.Add throws ArgumentException if two results share a representative Guid.
        /// </summary>
        private Dictionary<string, string> GetAllClashReports()
        {
            var dictionary = new Dictionary<string, string>();
            foreach (var savedItem in _clashTestDocument.GetTests().Tests)
            {
                foreach (var savedItem2 in ((ClashTest)savedItem).Children)
                {
                    if (savedItem2 is IClashResult clashResult && clashResult.RepresentativeResult != null)
                    {
                        dictionary.Add(clashResult.RepresentativeResult.Guid.ToString(), BuildClashReport(clashResult));
                    }
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Requires c.RepresentativeResult to be non-null; both callers check this before calling.
        /// </summary>
        private string BuildClashReport(IClashResult c)
        {
            var pointX = string.Empty;
            var pointY = string.Empty;
            var pointZ = string.Empty;
            // With no centre, all three coordinates stay empty, but the clash-point line still
            // prints the unit text after each of them.
            if (c.Center != null)
            {
                pointX = string.Format("{0}",
                    ColoredItemFinder.ConvertUnits(_originalUnit, _newUnit, c.Center.X));
                pointY = string.Format("{0}",
                    ColoredItemFinder.ConvertUnits(_originalUnit, _newUnit, c.Center.Y));
                pointZ = string.Format("{0}",
                    ColoredItemFinder.ConvertUnits(_originalUnit, _newUnit, c.Center.Z));
            }

            var distance = string.Format("{0}", ColoredItemFinder.ConvertUnits(_originalUnit, _newUnit, c.Distance));

            var found = string.Empty;
            if (c.CreatedTime.HasValue)
            {
                var value = c.CreatedTime.Value;
                // InvariantCulture keeps the digits and separators independent of the user's
                // culture. The T and the space that follows it are copied as literal text between
                // date and time.
                found = value.ToString("yyyy-MM-ddT HH:mm:ss", CultureInfo.InvariantCulture);
            }

            var firstItem = c.RepresentativeResult.Item1;
            var secondItem = c.RepresentativeResult.Item2;

            var firstElementId = string.Empty;
            var secondElementId = string.Empty;
            var firstLayer = string.Empty;
            var secondLayer = string.Empty;
            var firstName = string.Empty;
            var secondName = string.Empty;
            var firstType = string.Empty;
            var secondType = string.Empty;
            // Both items must be present. If either is null, all eight item fields stay empty and
            // both item sections print labels with no values.
            if (firstItem != null && secondItem != null)
            {
                firstElementId = GetElementId(firstItem.PropertyCategories);
                secondElementId = GetElementId(secondItem.PropertyCategories);
                // The property-category lookup is tried first; the slower COM walk runs only when
                // it yields a blank id.
                if (string.IsNullOrWhiteSpace(firstElementId))
                {
                    firstElementId = GetComElementId(firstItem);
                }

                if (string.IsNullOrWhiteSpace(secondElementId))
                {
                    secondElementId = GetComElementId(secondItem);
                }

                firstLayer = GetLayerName(firstItem.Ancestors);
                secondLayer = GetLayerName(secondItem.Ancestors);
                firstName = firstItem.DisplayName;
                secondName = secondItem.DisplayName;
                firstType = firstItem.ClassDisplayName;
                secondType = secondItem.ClassDisplayName;
            }

            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(_metaDescriptionClashName + ": " + (c.DisplayName ?? string.Empty));
            stringBuilder.AppendLine($"{_metaDescriptionClashStatus}: {c.Status}");
            stringBuilder.AppendLine($"{_metaDescriptionDistance}: {distance} {_newUnit}");
            // String resource 17172 receives, in order, the label and then x, unit, y, unit, z,
            // unit as format arguments 0 to 6, so its placeholders must use those indices.
            stringBuilder.AppendLine(string.Format(GetStringResource(17172), _metaDescriptionClashPoint, pointX, _newUnit,
                pointY, _newUnit, pointZ, _newUnit));
            stringBuilder.AppendLine(_metaDescriptionFound + ": " + found);
            stringBuilder.AppendLine(_metaDescriptionAssignedTo + ": " + (c.AssignedTo ?? string.Empty));
            stringBuilder.AppendLine(_metaDescriptionApprovedBy + ": " + (c.ApprovedBy ?? string.Empty)).AppendLine();

            // The label already ends with a newline, so AppendLine leaves a blank line after this
            // heading; the same holds for the quick-properties heading.
            stringBuilder.AppendLine(_metaDescriptionFirstItem + Environment.NewLine);
            stringBuilder.AppendLine(_metaDescriptionElementId + ": " + firstElementId);
            stringBuilder.AppendLine(_metaDescriptionLayers + ": " + firstLayer);
            stringBuilder.AppendLine(_metaDescriptionQuickProperties + Environment.NewLine);
            stringBuilder.AppendLine(_metaDescriptionItemName + ": " + firstName);
            stringBuilder.AppendLine(_metaDescriptionItemType + ": " + firstType).AppendLine();

            stringBuilder.AppendLine(_metaDescriptionSecondItem + Environment.NewLine);
            stringBuilder.AppendLine(_metaDescriptionElementId + ": " + secondElementId);
            stringBuilder.AppendLine(_metaDescriptionLayers + ": " + secondLayer);
            stringBuilder.AppendLine(_metaDescriptionQuickProperties + Environment.NewLine);
            stringBuilder.AppendLine(_metaDescriptionItemName + ": " + secondName);
            stringBuilder.AppendLine(_metaDescriptionItemType + ": " + secondType);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Searches the COM attributes on the item's path for an element id and returns an empty
        /// string on any exception, including when c is not a ModelItem.
        /// </summary>
        private static string GetComElementId(object c)
        {
            var elementId = string.Empty;
            var uniqueId = string.Empty;
            try
            {
                var inwOpState = (InwOpState10)ComApiBridge.State;
                foreach (InwOaNode inwOaNode in ((InwOaPath)ComApiBridge.ToInwOaPath((ModelItem)c)).Nodes())
                {
                    foreach (InwOaAttribute inwOaAttribute in inwOaNode.Attributes())
                    {
                        // The double negation is a plain equality test: only attributes of class
                        // LcOaSceneBimData are inspected.
                        if (!(inwOaAttribute.ClassName != "LcOaSceneBimData"))
                        {
                            foreach (InwOaProperty inwOaProperty in inwOpState.GetAttributeProperties(inwOaAttribute)
                                         .Properties())
                            {
                                // A property counts only when its ObjectName equals string
                                // resource 17254 and its name is ElementId.
                                if (inwOaProperty.ObjectName != GetStringResource(17254) || inwOaProperty.name != "ElementId")
                                {
                                    continue;
                                }

                                // The node class decides which variable receives the value. A
                                // later node on the path overwrites an earlier value, and a
                                // non-string value becomes null through the as-cast.
                                if (inwOaNode.ClassName == "LcRevitData_BIM360")
                                {
                                    elementId = inwOaProperty.value as string;
                                }
                                else if (inwOaNode.ClassName == "LcRevitData")
                                {
                                    uniqueId = inwOaProperty.value as string;
                                }

                                // Stops at the first matching property of this attribute, even
                                // when the node class matched neither branch and nothing was
                                // stored.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // A BIM360 element id wins over the LcRevitData value. When both are blank or null,
            // the result is whichever of the two empty values is selected.
            return !string.IsNullOrWhiteSpace(elementId) ? elementId : uniqueId;
        }

        /// <summary>
        /// Returns the display string of the first ElementId property found in a category named
        /// LcOaSceneBimData, checking categories in collection order.
        /// </summary>
        private string GetElementId(PropertyCategoryCollection c)
        {
            var result = string.Empty;
            using var enumerator = c.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var propertyCategory = enumerator.Current;
                if (propertyCategory.Name == "LcOaSceneBimData")
                {
                    using (var enumerator2 = propertyCategory.Properties.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            var dataProperty = enumerator2.Current;
                            if (dataProperty.Name == "ElementId")
                            {
                                // The early return is the only way to produce a value; result is
                                // never reassigned, so when nothing matches the method returns an
                                // empty string.
                                return dataProperty.Value.ToDisplayString();
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the DisplayName of the first ancestor in collection order whose ClassName is
        /// LcOaNode or whose ClassDisplayName equals string resource 17430, or an empty string when
        /// none matches.
        /// </summary>
        private string GetLayerName(ModelItemEnumerableCollection c)
        {
            var result = string.Empty;
            using var enumerator = c.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var modelItem = enumerator.Current;
                if (modelItem.ClassName == "LcOaNode" || modelItem.ClassDisplayName == GetStringResource(17430))
                {
                    result = modelItem.DisplayName;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Looks up a string in Resources2.StringTable by its number; the cast throws if the entry
        /// is not a string.
        /// </summary>
        private static string GetStringResource(int id)
        {
            return (string)Resources2.StringTable.GetString(id);
        }
    }
}
