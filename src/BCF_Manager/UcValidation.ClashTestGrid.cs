/*
 * Fills two grids from the clash tests of the active Navisworks document and turns a chosen clash
 * item into a viewpoint. RefreshClashTests picks the mode from the project combo box. One test
 * fills dgvValidation through PopulateResultGroups and the shared _dataTable. "All" fills the
 * summary grid dgvAllTests through PopulateAllTestsGrid. OnGroupModeChanged sets
 * _groupHeadersOnly, which ShowImportIssueDialog later passes to the import dialog.
 * CreateViewpointForItem isolates a result's or group's clashing items in the current view,
 * optionally adopting a COM camera, and reports any failure to ClearCachedState.
 */
using System;
using Autodesk.Navisworks.Api.Interop.ComApi;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using BCF_Manager.Navisworks.Utils;
using System.Data;
using App.Configuration;
using app = Autodesk.Navisworks.Api.Application;

namespace BCF_Manager
{
    public partial class UcValidation : UserControl
    {
        /// <summary>
        /// The index is 1-based relative to the document's test list: index 1 reads Tests[0]. It
        /// must lie between 1 and the test count whenever the per-test branch runs.
        /// </summary>
        private void RefreshClashTests(int index)
        {
            // Both grids and the backing table are emptied first, so no rows from the previous
            // selection survive into either mode.
            this.dgvAllTests.Rows.Clear();
            this.dgvValidation.Rows.Clear();
            this._dataTable.Rows.Clear();
            this.dgvValidation.RowCount = 0;

            DocumentClashTests docClashTests = app.ActiveDocument.GetClash().TestsData;

            // The selected combo item's own Index, not the index parameter, decides between the
            // single-test view and the all-tests summary.
            if (((ProjectComboItem)cmbClashProjects.SelectedItem).Index != AppConfiguration.CLASH_TEST_SELECT_ALL_INDEX)
            {
                dgvAllTests.Visible = false;
                dgvValidation.Visible = true;
                chckShowClosed.Visible = true;
                radioGroupIndividualUse.Visible = false;
                radioGroupUse.Visible = false;
                chckGroupIndividualShow.Visible = true;
                // Restores the checkbox state remembered from the last time the single-test view
                // was shown.
                chckGroupIndividualShow.Checked = _lastChckGroupShowCheckState;

                ClashTest test = (ClashTest)docClashTests.Tests[index - 1];
                PopulateResultGroups(test);
                dgvValidation.Focus();
            }
            else
            {
                dgvAllTests.Visible = true;
                dgvValidation.Visible = false;
                chckShowClosed.Visible = false;
                chckGroupIndividualShow.Visible = false;
                // Restores the group-use choice saved by OnGroupModeChanged.
                radioGroupIndividualUse.Checked = _lastChckGroupUseCheckState;
                radioGroupIndividualUse.Visible = true;
                radioGroupUse.Visible = true;

                PopulateAllTestsGrid();
                dgvAllTests.Focus();
            }

            // RowFilter followed by ToTable replaces _dataTable with a new table holding only the
            // matching rows. The grid's row count is then taken from that table. In the all-tests
            // branch the table is already empty, so the count ends at zero.
            this._dataTable.DefaultView.RowFilter = LookupById(18536);
            DataView dataView = this._dataTable.DefaultView;
            this._dataTable = dataView.ToTable();
            this.dgvValidation.RowCount = this._dataTable.Rows.Count;
        }

        private void PopulateResultGroups(ClashTest test)
        {
            this.dgvValidation.Rows.Clear();
            this._dataTable.Rows.Clear();
            this.dgvValidation.RowCount = 0;
            // The running number is passed by ref, so group rows and loose results share one
            // sequence across the whole test.
            int num = 1;
            foreach (SavedItem link in test.Children)
            {
                if (link.IsGroup)
                {
                    CollectClashRows(link, ref num);
                }
                else
                {
                    FillResultRow(link, ref num, null, true);
                }
            }

            this._dataTable.DefaultView.RowFilter = LookupById(18536);
            DataView dataView = this._dataTable.DefaultView;
            this._dataTable = dataView.ToTable();
            this.dgvValidation.RowCount = this._dataTable.Rows.Count;
        }

        private void PopulateAllTestsGrid()
        {
            // Each row's Tag keeps its ClashTest, so later code can recover the test from a
            // selected row.
            DocumentClashTests docClashTests = app.ActiveDocument.GetClash().TestsData;
            this.dgvAllTests.Rows.Clear();
            int num = 1;
            foreach (SavedItem link in docClashTests.Tests)
            {
                ClashTest savedItem = (ClashTest)link;
                // num2 counts top-level children, whether groups or loose results, and is written
                // to the "Tolerance" column. num3 counts individual results, expanding each group.
                // Example: two groups of 3 and 4 results plus one loose result give Tolerance 3
                // and Clash 8.
                int num2 = 0;
                int num3 = 0;
                foreach (SavedItem link2 in savedItem.Children)
                {
                    num2++;
                    if (link2.IsGroup)
                    {
                        ClashResultGroup child = link2 as ClashResultGroup;
                        num3 += child.Children.Count;
                    }
                    else
                    {
                        num3++;
                    }
                }
                int rowIndex = this.dgvAllTests.Rows.Add();
                DataGridViewRow row = this.dgvAllTests.Rows[rowIndex];
                row.Cells["DisplayName"].Value = savedItem.DisplayName;
                row.Cells["Tolerance"].Value = num2;
                row.Cells["Clash"].Value = num3;
                row.Cells["Number"].Value = num;
                row.Tag = savedItem;
                num++;
            }
        }
        private void OnGroupModeChanged(object sender, EventArgs e)
        {
            // Group options are refreshed on every change, but the stored choice is updated only
            // after initialization. Radio changes made during setup therefore don't overwrite
            // _lastChckGroupUseCheckState or _groupHeadersOnly.
            RefreshGroupOptions();
            if (_isInitialized)
            {
                _lastChckGroupUseCheckState = radioGroupIndividualUse.Checked;
                if (radioGroupUse.Checked)
                {
                    _groupHeadersOnly = true;
                }
                else
                {
                    _groupHeadersOnly = false;
                }
            }
        }
        private void CacheSelectedRows(DataGridView dataGrid)
        {
            // Stores the grid's SelectedRows collection for later use by other methods of the
            // control.
            _selectedRows = dataGrid.SelectedRows;
        }
        private bool ShowImportIssueDialog(out ImportIssueProperties importProperties)
        {
            // The source total from the data model seeds the import properties before the dialog
            // edits them by ref.
            uint num = GetSourceTotal(GetResultItem(AppConfiguration.mDataModel));
            DlgImportIssueProperties dlgImportIssueProperties = new DlgImportIssueProperties();
            importProperties = new ImportIssueProperties(num);
            // Any result other than OK returns false, leaving importProperties at the defaults
            // built from the source total.
            if (dlgImportIssueProperties.ShowForm(true, _groupHeadersOnly, ref importProperties) != DialogResult.OK)
                return false;
            if (importProperties.useSavedViewpoints)
            {
                CollectSelectedViewpoints(out ClashIssueHelper.savedViewpointLinks);
            }
            // The owner-update settings are copied only when the web-service parameters are
            // enabled; otherwise the previous field values remain.
            if (AppConfiguration.mWS_Params.IsEnabled)
            {
                _updateOwnerIndex = dlgImportIssueProperties.UpdateOwnerIndex;
                _updateOwnerEnabled = dlgImportIssueProperties.EnableUpdateOwner;
            }
            return true;
        }
        private void CreateViewpointForItem(SavedItem viewPoint, bool is3d, InwNvCamera camera = null)
        {
            try
            {
                Viewpoint viewpoint = null;
                ModelItemCollection itemsToHide = new ModelItemCollection();
                // Works on a copy of the current viewpoint, which is applied back to the document
                // with CopyFrom once zooming is done.
                viewpoint = (Viewpoint)((Document)app.ActiveDocument).CurrentViewpoint.CreateCopy();
                ClashResultGroup group = viewPoint as ClashResultGroup;
                if (group != null)
                {
                    foreach (ClashResult child in group.Children)
                    {
                        if (child.CompositeItem1 != null)
                        {
                            itemsToHide.Add(child.CompositeItem1);
                        }

                        if (child.CompositeItem2 != null)
                        {
                            itemsToHide.Add(child.CompositeItem2);
                        }
                    }
                    // The view zooms to the group's bounding box only when at least one composite
                    // item was found.
                    if (itemsToHide.Count > 0)
                    {
                        viewpoint.ZoomBox(group.BoundingBox);
                    }
                }
                ClashResult clashResult = viewPoint as ClashResult;
                if (clashResult != null)
                {
                    if (clashResult.CompositeItem1 != null)
                    {
                        itemsToHide.Add(clashResult.CompositeItem1);
                    }
                    if (clashResult.CompositeItem2 != null)
                    {
                        itemsToHide.Add(clashResult.CompositeItem2);
                    }
                    if (itemsToHide.Count > 0)
                    {
                        viewpoint.ZoomBox(clashResult.BoundingBox);
                    }
                }
                ((Document)app.ActiveDocument).CurrentViewpoint.CopyFrom(viewpoint);
                ((Document)app.ActiveDocument).Models.ResetAllHidden();
                ((Document)app.ActiveDocument).CurrentSelection.Clear();
                // Invert turns the collected clash items into every other item in the document.
                // Hiding that set leaves only the clash items visible. The earlier ResetAllHidden
                // clears hiding left by a previous call.
                Document document = (Document)app.ActiveDocument;
                itemsToHide.Invert(document);
                document.Models.SetHidden(itemsToHide, true);

                if (camera != null )
                {
                    // With a COM camera, its position is used directly. The look-at point lies
                    // 1000 units along the view direction: position (0,0,0) with direction (1,0,0)
                    // points at (1000,0,0). The camera's up vector is then aligned and the
                    // viewpoint is applied again.
                    viewpoint.Position = new Point3D(camera.Position.data1, camera.Position.data2, camera.Position.data3);
                    InwLVec3f viewDir = camera.GetViewDir();
                    Point3D lookAt = new Point3D(viewpoint.Position.X + viewDir.data1 * 1000.0, viewpoint.Position.Y + viewDir.data2 * 1000.0, viewpoint.Position.Z + viewDir.data3 * 1000.0);
                    viewpoint.PointAt(lookAt);
                    InwLVec3f upVector = camera.GetUpVector();
                    viewpoint.AlignUp(new Vector3D(upVector.data1, upVector.data2, upVector.data3));
                    ((Document)app.ActiveDocument).CurrentViewpoint.CopyFrom(viewpoint);
                }                           
            }
            catch (Exception arg)
            {
                // Any exception in the steps above is handed to ClearCachedState instead of
                // propagating.
                ClearCachedState(arg);
            }
        }
        /// <summary>
        /// Appends the given item to the active document's saved viewpoints through AddCopy.
        /// </summary>
        private void AddSavedItemToDocument(SavedItem viewPoint)
        {
            ((Document)app.ActiveDocument).SavedViewpoints.AddCopy(viewPoint);
        }
        private string TrimLeadingPrefix(string guidString)
        {
            // Removes everything up to and including the first dot: "ab.cd.ef" becomes "cd.ef". A
            // string with no dot, or whose only leading dot is at position 0 such as ".x", is
            // returned unchanged.
            int num = guidString.IndexOf(".", StringComparison.Ordinal);
            if (num > 0)
            {
                guidString = guidString.Substring(num + 1);
            }
            return guidString;
        }
    }
}
