/*
 * Builds a multi-line text for a Navisworks clash result: its description, status, found date,
 * clash point coordinates, distance, assignee and approver. Coordinates and distance are converted
 * from one unit to another. Label texts are fetched from localization once, in the constructor,
 * and reused for every result; format patterns and separators come from a string table by numeric
 * id. GetResultText formats a single saved item. GetClashMetaInformations walks every test from a
 * ClashTestLocator and maps each clash's representative result guid to its text. The units are
 * fixed at construction, so one writer converts all results the same way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using App.ComInterop;
using App.Configuration;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using ClashTesting;

namespace ClashReport
{
    internal class ClashReportWriter
    {
        private readonly ClashTestLocator _clashTestDocument;

        private readonly Units _originalUnit;
        private readonly Units _newUnit;

        private string _metaDescriptionClashStatus;
        private string _metaDescriptionFound;
        private string _metaDescriptionClashPoint;
        private string _metaDescriptionDistance;
        private string _metaDescriptionAssignedTo;
        private string _metaDescriptionApprovedBy;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClashReportWriter" /> class.
        /// </summary>
        /// <param name="originalUnit">The original unit.</param>
        /// <param name="newUnit">The new unit.</param>
        public ClashReportWriter(ref Units originalUnit, ref Units newUnit)
        {
            // The ref parameters are only read here; the writer keeps its own fields for the
            // units.
            _originalUnit = originalUnit;
            _newUnit = newUnit;

            // Must run before any result is formatted, since GetClashMetaInformation reads these
            // label fields.
            CacheLocalizedMetaData();

            _clashTestDocument = new ClashTestLocator();
        }

        /// <summary>
        /// Gets the clash meta information.
        /// </summary>
        /// <param name="item">The clash result.</param>
        /// <returns>A message containg text with material clash infos.</returns>
        public string GetResultText(SavedItem item)
        {
            // The cast throws InvalidCastException if the item is not a clash result.
            return GetClashMetaInformation((IClashResult)item);
        }

        
        /// <summary>
        /// Caches the localized meta data.
        /// </summary>
        private void CacheLocalizedMetaData()
        {
            _metaDescriptionClashStatus = (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_CLASH_STATUS);
            _metaDescriptionFound = (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_FOUND);
            _metaDescriptionClashPoint = (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_CLASH_POINT);
            _metaDescriptionDistance = (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_DISTANCE);
            _metaDescriptionAssignedTo = (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_ASSIGNED_TO);
            _metaDescriptionApprovedBy = (string)PRIVIVEX.Localization.GetText(AppConfiguration.NW_META_DATA_APPROVED_BY);
        }

        /// <summary>
        /// Gets the clash meta informations.
        /// </summary>
        /// <returns>
        /// The meta information of every clash, keyed by the guid of its representative result.
        /// </returns>
        private Dictionary<string, string> GetClashMetaInformations()
        {
            Dictionary<string, string> clashMetaInformations = new Dictionary<string, string>();

            // Only the direct children of each test are visited.
            foreach (ClashTest clashTestDes in _clashTestDocument.GetTests().Tests)
            {
                foreach (SavedItem child in clashTestDes.Children)
                {
                    IClashResult clash = child as IClashResult;

                    // Children that are not clash results, or that have no representative result,
                    // are skipped.
                    if (clash != null && clash.RepresentativeResult != null)
                    {
                        // Dictionary.Add throws ArgumentException if two clashes share a
                        // representative guid.
                        clashMetaInformations.Add(clash.RepresentativeResult.Guid.ToString(), GetClashMetaInformation(clash));
                    }
                }
            }

            return clashMetaInformations;
        }

        
        private string GetClashMetaInformation(IClashResult c)
        {
            string pointX = string.Empty;
            string pointY = string.Empty;
            string pointZ = string.Empty;

            // Without a center the coordinates stay empty, but the point line still writes a unit
            // label after each of them.
            if (c.Center != null)
            {
                pointX = string.Format(GetResourceString(17052), ColoredItemFinder.ConvertUnits(_originalUnit, _newUnit, c.Center.X));
                pointY = string.Format(GetResourceString(17052), ColoredItemFinder.ConvertUnits(_originalUnit, _newUnit, c.Center.Y));
                pointZ = string.Format(GetResourceString(17052), ColoredItemFinder.ConvertUnits(_originalUnit, _newUnit, c.Center.Z));
            }

            // Distance is always converted, with the same pattern as the coordinates.
            string distance = string.Format(GetResourceString(17052), ColoredItemFinder.ConvertUnits(_originalUnit, _newUnit, c.Distance));

            string found = string.Empty;
            DateTime? createdTime = c.CreatedTime;

            if (createdTime.HasValue)
            {
                // Invariant culture keeps the date text independent of the user's locale; a
                // missing creation time leaves it empty.
                found = createdTime.Value.ToString(GetResourceString(17074), CultureInfo.InvariantCulture);
            }

            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(c.Description);
            stringBuilder.AppendLine(string.Format(GetResourceString(17468), _metaDescriptionClashStatus, c.Status, _metaDescriptionFound, found));
            // Each value is followed by the target unit, so the argument order must match the
            // placeholders of this resource pattern.
            stringBuilder.AppendLine(string.Format(GetResourceString(17508), _metaDescriptionClashPoint, pointX, _newUnit, pointY, _newUnit, pointZ, _newUnit, _metaDescriptionDistance, distance, _newUnit));
            // A null assignee or approver prints as empty text, so the line keeps its labels and
            // separators.
            stringBuilder.AppendLine(string.Concat(_metaDescriptionAssignedTo, GetResourceString(17116), c.AssignedTo ?? string.Empty, GetResourceString(17596), _metaDescriptionApprovedBy, GetResourceString(17116), c.ApprovedBy ?? string.Empty));

            return stringBuilder.ToString();
        }

        private static string GetResourceString(int id)
        {
            // Supplies both the format patterns and the separators used above, looked up by
            // numeric id.
            return (string)Resources2.StringTable.GetString(id);
        }
    }
}
