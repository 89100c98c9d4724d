/*
 * Looks up clash issues and gathers clash selections for the validation control. There are two
 * selection modes: when dgvAllTests is visible, checked grid rows (whose Tag holds a ClashTest)
 * drive the work; otherwise, rows of _dataTable whose bool column is true do. Saved items come
 * from GetClashTestSavedItems, keyed by test display name, and are filtered through
 * CheckAndAddGroupSavedViewpoint. The _groupHeadersOnly flag is set by UpdateGroupingControls and
 * read when viewpoints are collected.
 */
using App.Configuration;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Grids;
using IssueLookup;
using BCF_Manager.Navisworks.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BCF_Manager
{
    public partial class UcValidation : UserControl
    {
        /// <summary>
        /// Refreshes _activeProject first. Returns null if there is no project (after a message
        /// box), if the name resolves to no id, or if GetSourceRecord throws or its result is not
        /// an Issue, because that exception is swallowed.
        /// </summary>
        private IssueModel.Issue FindClashIssue(string clashName)
        {
            IssueModel.Issue issue = null;
            uint id = 0;

            _activeProject = _GetActiveProject();
            if (_activeProject == null)
            {
                MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_ERROR_INTERNAL, new object[] { LookupById(18518) }), LookupById(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return issue;
            }

            bool found = false;
            // The cached existingClashIssues map is checked first, and the project is searched
            // only on a cache miss.
            if (BCF_Manager.Navisworks.Utils.ClashIssueHelper.existingClashIssues.TryGetValue(clashName, out id))
                found = true;
            else if (_activeProject.TryFindClashId(clashName, ref id) == FindResult.findResultFound)
                found = true;

            if (!found)
                return issue;

            try
            {
                issue = (IssueModel.Issue)GetSourceRecord(_activeProject, id);
            }
            catch (Exception)
            {
            }
            return issue;
        }

        /// <summary>
        /// Returns an empty string when the document has no active grid system or no closest
        /// intersection; otherwise it returns the intersection's display name passed through
        /// FormatLevelLabel.
        /// </summary>
        private string DescribeGridLocation(Point3D clashPos)
        {
            GridSystem gridSystem = Autodesk.Navisworks.Api.Application.ActiveDocument.Grids.ActiveSystem;
            if (gridSystem == null)
                return string.Empty;

            var gridIntersection = gridSystem.ClosestIntersection(clashPos);
            if (gridIntersection == null)
                return string.Empty;

            return FormatLevelLabel(gridIntersection.DisplayName);
        }

        /// <summary>
        /// Every path that completes returns true, so callers learn the outcome from the contents
        /// of savedClashTests.
        /// </summary>
        private bool CollectSelectedViewpoints(out Dictionary<Guid, SavedViewpoint> savedClashTests)
        {
            savedClashTests = new Dictionary<Guid, SavedViewpoint>();
            var clashTestsDictionary = GetClashTestSavedItems();

            List<Autodesk.Navisworks.Api.Clash.ClashTest> selectedTests = new List<Autodesk.Navisworks.Api.Clash.ClashTest>();
            if (dgvAllTests.Visible)
            {
                foreach (DataGridViewRow dataGridViewRow in dgvAllTests.Rows)
                {
                    var clashTestCell = (DataGridViewCheckBoxCell)dataGridViewRow.Cells[LookupById(18174)];

                    // Skips the row unless the checkbox holds the cell's TrueValue object.
                    if (clashTestCell.Value != clashTestCell.TrueValue)
                        continue;

                    var clashTest = dataGridViewRow.Tag as Autodesk.Navisworks.Api.Clash.ClashTest;
                    // Tests whose display name has no saved-item entry are dropped here, so the
                    // later TryGetValue finds every remaining test.
                    if (clashTest != null && clashTestsDictionary.ContainsKey(clashTest.DisplayName)) selectedTests.Add(clashTest);
                }
                foreach (var item in selectedTests)
                {
                    if (clashTestsDictionary.TryGetValue(item.DisplayName, out var savedItems))
                    {
                        foreach (var savedItem in item.Children)
                        {
                            CheckAndAddGroupSavedViewpoint(savedItem, _groupHeadersOnly, savedItems, ref savedClashTests);
                        }
                    }
                }
                return true;
            }

            // Single-test mode: the combo text is mapped to a dictionary key, and only checked
            // table rows are used.
            string selectedTest = cmbClashProjects.SelectedItem.ToString();
            string clashTestName = FindLastMatchingProjectName(clashTestsDictionary, selectedTest);
            // An empty or unknown key leaves savedClashTests empty.
            if (!clashTestsDictionary.TryGetValue(clashTestName, out var groupItems))
                return true;

            foreach (DataRow dataRow in _dataTable.Rows)
            {
                var dataRowValue = dataRow[LookupById(18192)];
                // Non-bool cell values, such as DBNull, count as unchecked.
                if (dataRowValue.GetType() != typeof(bool)) continue;
                if ((bool)dataRowValue != true) continue;
                CheckAndAddGroupSavedViewpoint((SavedItem)dataRow[LookupById(18234)], _groupHeadersOnly, groupItems, ref savedClashTests);
            }
            return true;
        }

        /// <summary>
        /// Returns the key that sorts last among those containing clashTestName, or empty if none
        /// does. For example, "Test" matches "Test A" and "Test B" and yields "Test B". Contains is
        /// case-sensitive.
        /// </summary>
        private string FindLastMatchingProjectName(Dictionary<string, Dictionary<string, SavedItem>> clashDictionary, string clashTestName)
        {
            //Test Name
            var _clashTestName = clashDictionary.Keys;
            List<string> possiblePointName = new List<string>();
            foreach (var item in _clashTestName)
            {
                if (item.Contains(clashTestName))
                {
                    possiblePointName.Add(item);
                }
            }
            if(possiblePointName.Count == 0)
                return string.Empty;

            possiblePointName.Sort();
            return possiblePointName.Last();
        }

        /// <summary>
        /// Items are numbered from 1 in document order, then listed alphabetically after a leading
        /// select-all item. For example, tests "B" and "A" give keys 1 and 2 and the list [all, A,
        /// B]; if iLastTestSelected is 1, index 2 is selected, and otherwise index 0 stays.
        /// </summary>
        private void PopulateClashProjects()
        {
            var clashTestsData = Autodesk.Navisworks.Api.Application.ActiveDocument.GetClash().TestsData;

            Dictionary<int, string> groups = new Dictionary<int, string>();
            int groupIndex = 1;
            int selectedClashIndex = 0;

            cmbClashProjects.Items.Clear();
            cmbClashProjects.Items.Add(new ProjectComboItem((string)GetLocalizedText(AppConfiguration.NW_CLASH_TEST_SELECT_ALL), AppConfiguration.CLASH_TEST_SELECT_ALL_INDEX));
            foreach (SavedItem tab in clashTestsData.Tests)
            {
                var clashTest = (Autodesk.Navisworks.Api.Clash.ClashTest)tab;
                // Keys are running indices, so duplicate display names do not collide.
                groups.Add(groupIndex, clashTest.DisplayName);
                groupIndex++;
            }
            foreach (var item in groups.OrderBy(x => x.Value))
            {
                cmbClashProjects.Items.Add(new ProjectComboItem(item.Value, item.Key));
                if (AppConfiguration.iLastTestSelected == item.Key)
                {
                    selectedClashIndex = cmbClashProjects.Items.Count - 1;
                }
            }

            cmbClashProjects.Enabled = true;

            // Setting SelectedIndex can raise the combo's SelectedIndexChanged event.
            cmbClashProjects.SelectedIndex = selectedClashIndex;
        }

        /// <summary>
        /// In grid mode, this sums one count column of the checked rows, chosen by radioGroupUse,
        /// and skips unparsable values. In table mode, it counts the checked rows.
        /// </summary>
        private uint SumIssueCounts()
        {
            uint id = 0;
            if (dgvAllTests.Visible)
            {
                foreach (DataGridViewRow row in dgvAllTests.Rows)
                {
                    DataGridViewCheckBoxCell dataGridViewCheckBoxCell = (DataGridViewCheckBoxCell)row.Cells[LookupById(18174)];
                    if (dataGridViewCheckBoxCell.Value != dataGridViewCheckBoxCell.TrueValue) continue;
                    if (radioGroupUse.Checked)
                    {
                        if (int.TryParse(row.Cells[LookupById(18092)].Value.ToString(), out int existingCount))
                            id += (uint)existingCount;
                    }
                    else
                    {
                        if (int.TryParse(row.Cells[LookupById(18128)].Value.ToString(), out int ID))
                            id += (uint)ID;
                    }
                }
                return id;
            }
            foreach (DataRow dataRow in _dataTable.Rows)
            {
                var dataRowValue = dataRow[LookupById(18192)];
                if (dataRowValue.GetType() != typeof(bool)) continue;
                if ((bool)dataRowValue != true) continue;
                id++;
            }

            return id;
        }

        /// <summary>
        /// Switches the control to group use: the group radio takes chckShowClosed's position, the
        /// individual radio sits 6 pixels below it, and _groupHeadersOnly is set for viewpoint
        /// collection.
        /// </summary>
        private void UpdateGroupingControls()
        {
            radioGroupUse.Checked = true;

            radioGroupUse.Location = chckShowClosed.Location;

            radioGroupIndividualUse.Location = new Point(radioGroupUse.Location.X, radioGroupUse.Location.Y + radioGroupUse.Size.Height + 6);
            chckGroupIndividualShow.Text = (string)GetLocalizedText(AppConfiguration.NW_CLASH_GROUP_TEXT_INDIVIDUAL_SHOW);

            _groupHeadersOnly = true;
        }
    }
}
