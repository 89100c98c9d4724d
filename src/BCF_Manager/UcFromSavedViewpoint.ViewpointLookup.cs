/*
 * Collects the checked saved viewpoints from the grid's data table and finds each one's top
 * folder. It checks those folder and viewpoint names against a two-level map built from the active
 * document's clash tests, which maps test name to entry name to Guid. ValidateViewpointNames
 * rebuilds the shared ColoredItemFinder.vpWithTopNameCollection and compares it with
 * _testAndResultNamesWithGuids, so that field must already hold a map like the one
 * getTestAndResultNamesFromNavisworks returns. LoadClashGuidsCurrentTest passes every row's clash
 * Guid to the data model, records issues it finds in the shared
 * ClashIssueHelper.existingClashIssues, and then repopulates the grid. The grid event handlers
 * read values and tooltips from the same data table.
 */
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api;
using App.ComInterop;
using App.Configuration;
using BCF_Manager.Navisworks.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace BCF_Manager
{
    public partial class UcFromSavedViewpoint : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Returns one item per row whose visibility cell holds boolean true and whose viewpoint
        /// cell is non-null, in table row order.
        /// </summary>
        private List<SavedViewpointItem> GetSavedViewpointItems()
        {
            List<SavedViewpointItem> returnItems = new List<SavedViewpointItem>();

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow row = dataTable.Rows[i];
                object firstColumn = row[OwnCollections.vpisVisibleColumnName];
                
                // The exact type test comes before the unboxing cast, so a DBNull or non-bool cell
                // skips the row instead of throwing.
                if (firstColumn.GetType() == typeof(bool) && (bool)firstColumn)
                {
                    SavedViewpoint svp = ((SavedViewpoint)row[OwnCollections.vpSVPColumnName]);
                    if (svp != null)
                    {
                        var svpItem = new SavedViewpointItem();
                        svpItem.sv = svp;
                        svpItem.sFolderName = (string)row[OwnCollections.vptopFolderColumnName];
                        returnItems.Add(svpItem);
                    }
                }
            }
            return returnItems;
        }

        /// <summary>
        /// Walks up the parent chain and keeps the name of the last ancestor that still has a
        /// parent, which is the folder just below the root. For root &gt; "A" &gt; "B" &gt;
        /// viewpoint, it sets "B" and then "A", and the root changes nothing, so the result is "A".
        /// A viewpoint placed directly under the root returns String.Empty.
        /// </summary>
        private string GetTopFolderName(SavedItem sv)
        {
            string rVal = String.Empty;
            var group = sv.Parent;
            while (group != null)
            {
                if (group.Parent != null)
                {
                    rVal = group.DisplayName;
                }
                group = group.Parent;
            }

            return rVal;
        }

        /// <summary>
        /// Each test's display name maps to a dictionary of result-group names, their children's
        /// names and loose result names, each paired with its Guid. Tests sharing a display name
        /// merge into one inner dictionary, and for a repeated name the first Guid seen is kept.
        /// </summary>
        private Dictionary<string, Dictionary<string, Guid>> getTestAndResultNamesFromNavisworks()
        {
            DocumentClashTests clashTests = Autodesk.Navisworks.Api.Application.ActiveDocument.GetClash().TestsData;
            var thisTestAndResultNamesWithGuids = new Dictionary<string, Dictionary<string, Guid>>();

            foreach (ClashTest clash in clashTests.Tests)
            {
                Dictionary<string, Guid> resultGuids;
                if (!thisTestAndResultNamesWithGuids.TryGetValue(((SavedItem)clash).DisplayName, out resultGuids))
                {
                    resultGuids = new Dictionary<string, Guid>();
                    thisTestAndResultNamesWithGuids.Add(((SavedItem)clash).DisplayName, resultGuids);
                }

                foreach (var resultGroup in ((GroupItem)clash).Children)
                {
                    if (resultGroup.IsGroup)
                    {
                        var rGroup = resultGroup as ClashResultGroup;
                        if (!resultGuids.ContainsKey(rGroup.DisplayName))
                        {
                            resultGuids.Add(rGroup.DisplayName, ((SavedItem)rGroup).Guid);
                        }
                        // Each group is also registered under its name plus "_" and a localized
                        // suffix, pointing to the group's own Guid, so a viewpoint with that
                        // suffixed name also matches.
                        if (!resultGuids.ContainsKey(rGroup.DisplayName + "_" + PRIVIVEX.Localization.GetText(AppConfiguration.NW_MATCHING_GROUP_POST_NAME)))
                        {
                            resultGuids.Add(rGroup.DisplayName + "_" + PRIVIVEX.Localization.GetText(AppConfiguration.NW_MATCHING_GROUP_POST_NAME), ((SavedItem)rGroup).Guid);
                        }

                        // The group's children go into the same flat inner dictionary as the group
                        // names.
                        foreach (var r in ((GroupItem)rGroup).Children)
                        {
                            if (!resultGuids.ContainsKey(r.DisplayName))
                            {
                                resultGuids.Add(r.DisplayName, r.Guid);
                            }
                        }
                        // The group and its children are already recorded, so the plain-result
                        // step below is skipped for this entry.
                        continue;
                    }
                    if (!resultGuids.ContainsKey(resultGroup.DisplayName))
                    {
                        resultGuids.Add(resultGroup.DisplayName, resultGroup.Guid);
                    }
                }
            }
            return thisTestAndResultNamesWithGuids;
        }

        /// <summary>
        /// The shared collection is cleared and filled completely before any check runs, so it is
        /// rebuilt even when the method returns false. Returns false if any top folder is not a
        /// known test name, or if any viewpoint name is missing from its test's dictionary.
        /// </summary>
        private bool ValidateViewpointNames()
        {
            ColoredItemFinder.vpWithTopNameCollection.Clear();
            var svpItems = GetSavedViewpointItems();
            HashSet<string> withTopName = new HashSet<string>();
            foreach (SavedViewpointItem item in svpItems)
            {
                var sv = item.sv;
                var svTestName = GetTopFolderName(sv);
                // The HashSet removes duplicate folder names, so each test name is looked up once.
                withTopName.Add(svTestName);
                ColoredItemFinder.vpWithTopNameCollection.Add(new Tuple<SavedViewpoint, string>(sv, svTestName));
            }
            
            foreach(var tName in withTopName)
            {
                if (!_testAndResultNamesWithGuids.ContainsKey(tName))
                {
                    return false;
                }
            }

            foreach(Tuple<SavedViewpoint, string> savedViewpointData in ColoredItemFinder.vpWithTopNameCollection)
            {
                var svpName = savedViewpointData.Item1.DisplayName;
                var testName = savedViewpointData.Item2;
                // The outer indexer cannot throw here, because the previous loop already confirmed
                // every top folder name is a key.
                if (!_testAndResultNamesWithGuids[testName].ContainsKey(svpName)){
                    return false;
                }            
            }

            return true;
        }

        /// <summary>
        /// Index 0 fills the grid with a null argument, and a positive index stores the item's key
        /// in AppConfiguration.lastSelectedTopFolder before filling the grid from its SavedItem. An
        /// index of -1 does nothing. Exceptions are logged and not rethrown.
        /// </summary>
        private void RememberSelectedTopFolder()
        {
            try
            {
                if (_isInitialized)
                {
                    KeyValuePair<string, SavedItem> selectedItem = new KeyValuePair<string, SavedItem>();
                    if (cmbTopFoldersSVP.SelectedIndex == 0)
                    {
                        PopulateViewpointGrid(null);
                    }
                    else if (cmbTopFoldersSVP.SelectedIndex > 0)
                    {
                        // The cast requires the combo box items to be KeyValuePair<string,
                        // SavedItem> values.
                        selectedItem = (KeyValuePair<string, SavedItem>)cmbTopFoldersSVP.SelectedItem;
                        AppConfiguration.lastSelectedTopFolder = selectedItem.Key;
                        PopulateViewpointGrid(selectedItem.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            string cellValue;

            // A row index past the table's last row returns without setting e.Value.
            if (e.RowIndex > dataTable.Rows.Count - 1)
            {
                return;
            }

            DataRow currentRow = dataTable.Rows[e.RowIndex];
            // The grid column's Name is used as the data table column name, so the two must match.
            cellValue = dgvSavedViewpoints.Columns[e.ColumnIndex].Name;

            e.Value = currentRow[cellValue];
        }

        private void OnDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Log.Error(e.Exception);
        }

        private void OnCellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            DataRow currentRow;
            string cellValue;

            // Header cells report -1 as an index and get no tooltip.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                currentRow = dataTable.Rows[e.RowIndex];
                cellValue = dgvSavedViewpoints.Columns[e.ColumnIndex].Name;

                if (cellValue.Equals(OwnCollections.vpTestNameColumnName))
                {
                    // The tooltip comes from a separate tooltip column rather than from the
                    // displayed cell.
                    e.ToolTipText = currentRow[OwnCollections.clashTestToolTipNameColumnName].ToString();
                }
                else if (cellValue.Equals(OwnCollections.vpResultNameColumnName))
                {
                    e.ToolTipText = currentRow[OwnCollections.clashResultToolTipNameColumnName].ToString();
                }
            }
        }

        public void LoadClashGuidsCurrentTest()
        {
            var dataModel = (BcfModel.DataModel)GetUnderlyingCollection(AppConfiguration.mDataModel);

            // The list is rebuilt from every table row, whatever the state of its visibility cell.
            clashGuidList.Clear();

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow row = dataTable.Rows[i];
                clashGuidList.Add(row[OwnCollections.vpClashGuidColumnName].ToString());
            }

            // The stopwatch measures only AddItemToViewpoints.
            sw.Reset();
            sw.Start();
            AddItemToViewpoints(dataModel, clashGuidList);
            sw.Stop();

            foreach (string clashId in clashGuidList)
            {
                uint value = 0;
                // A zero return is treated as not found, and the value filled through ref is
                // stored only when the return is nonzero.
                if (dataModel.FindClashIssue(clashId, ref value) == 0)
                {
                    continue;
                }
                // An id already present keeps its first value, and this check also stops Add from
                // throwing on a duplicate key.
                if (ClashIssueHelper.existingClashIssues.ContainsKey(clashId))
                {
                    continue;
                }
                ClashIssueHelper.existingClashIssues.Add(clashId, value);
            }

            // The grid is refreshed for the current combo box selection after the issue dictionary
            // has been updated.
            RememberSelectedTopFolder();
        }

        /// <summary>
     /// Clean up any resources being used.
     /// </summary>
     /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
     protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, and the base class then
            // releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
