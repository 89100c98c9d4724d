/*
 * Shows a modal dialog that summarizes one viewpoint: what kind of camera it has, how many
 * components, clipping planes and lines it holds, and a grid with one row per component.
 * UpdateViewpointInfo is the entry point. It builds the DataTable columns, calls getValues to fill
 * the table and the summary text for camera types 1 and 2, and then blocks in ShowDialog. The grid
 * runs in virtual mode, so dgvGrouping_CellValueNeeded reads every cell from the dataTable field.
 * Sorting replaces that table, and checkComponents rewrites its rows; each is followed by an
 * Invalidate so the grid reads the cells again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using App.ComInterop;
using App.Configuration;
using AttachmentLibrary;
using IconResources;
using Interop.Wrappers;
using Resources2;

namespace ComponentWriters
{
    internal class ComponentCheckForm : Form
    {
        /// <summary>
        /// Set by UpdateViewpointInfo and read by getValues; it may be null, in which case
        /// getValues is never reached.
        /// </summary>
        Viewpoint2 viewpoint;
        private DataTable dataTable = new DataTable();
        /// <summary>
        /// The sort state below is passed by ref to the static SortGridByColumn, which updates it
        /// on every header click.
        /// </summary>
        private ListSortDirection direction;
        private DataGridViewColumn newColumn;
        private DataGridViewColumn oldColumn;

        /// <summary>
        /// Seeded with column 0 in the constructor. Because direction starts at Ascending, a first
        /// click on column 0 sorts it descending.
        /// </summary>
        private DataGridViewColumn previousSortedColumn;

        /// <summary>
        /// Stays false until the presence check has run, so grid selection does not forward GUIDs
        /// before then.
        /// </summary>
        private bool checkComponentsClicked;


        /// <summary>
        /// getValues appends to this text, and UpdateViewpointInfo places it after the camera
        /// label.
        /// </summary>
        private string componentInfoString = "";

        private IContainer components;

        private System.Windows.Forms.Button btnOk;

        private System.Windows.Forms.Label lblInfo1;

        private System.Windows.Forms.Button btnCheckPresence;

        private System.Windows.Forms.Label lblCopyIfcGuid;

        private System.Windows.Forms.TextBox txtIFCguid;

        private System.Windows.Forms.DataGridView dgvIFC;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifcGUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn revitId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifcVisible;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifcSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifcColored;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifcCategory;

        private System.Windows.Forms.TextBox txtRevitId;

        private System.Windows.Forms.Label lblCopyRevitId;


        public ComponentCheckForm()
        {
            InitializeComponent();

            // Scales the designer sizes by the DPI factor, and the int cast truncates. For
            // example, with a factor of 1.5 the row height 18 becomes 27 and the GUID width 146
            // becomes 219.
            float dpiFactor = IconHelper.GetDpiScale();
            dgvIFC.RowTemplate.Height = (int)(dgvIFC.RowTemplate.Height * dpiFactor);
            dgvIFC.ColumnHeadersHeight = (int)(dgvIFC.ColumnHeadersHeight * dpiFactor);
            foreach (DataGridViewColumn column in dgvIFC.Columns)
            {
                column.Width = (int)(column.Width * dpiFactor);
            }
            ApplyLocalizedHeaders();

            // Hides the column named by resource 32518 and adds the width of the column named by
            // resource 32554 (revitId's Name) to the GUID column, so the visible columns fill the
            // same span. This uses the widths after DPI scaling.
            dgvIFC.Columns[GetStringResource(32518)].Visible = false;
            DataGridViewColumn guidColumn = dgvIFC.Columns["IFC GUID"];
            guidColumn.Width = guidColumn.Width + dgvIFC.Columns[GetStringResource(32554)].Width;
            lblCopyRevitId.Visible = false;
            txtRevitId.Visible = false;

            // With lblCopyRevitId and txtRevitId hidden, the grid grows into their row and the
            // GUID label and box move down by the same gap. At designer coordinates that gap is
            // 429 − 403 = 26.
            int extraY = lblCopyRevitId.Location.Y - lblCopyIfcGuid.Location.Y;
            dgvIFC.Height = dgvIFC.Height + extraY;
            lblCopyIfcGuid.Location = new Point(lblCopyIfcGuid.Location.X, lblCopyIfcGuid.Location.Y + extraY);
            txtIFCguid.Location = new Point(txtIFCguid.Location.X, txtIFCguid.Location.Y + extraY);

            // In virtual mode the grid stores no cell values; each one is fetched from dataTable
            // on demand.
            dgvIFC.VirtualMode = true;
            dgvIFC.CellValueNeeded += dgvGrouping_CellValueNeeded;
            previousSortedColumn = dgvIFC.Columns[0];
        }


        /// <summary>
        /// Overrides the header and button texts that InitializeComponent set from string
        /// resources. The revitId header is left as set there.
        /// </summary>
        public void ApplyLocalizedHeaders()
        {
            Text = GetStringResource(29796) + PRIVIVEX.Localization.GetText(AppConfiguration.GUI_VIEWPOINT_INFO);
            btnOk.Text = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_CLOSE);
            ifcGUID.HeaderText = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_COLUMN_IFC_GUID);
            ifcVisible.HeaderText = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_COLUMN_VISIBLE);
            ifcSelected.HeaderText = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_COLUMN_SELECTED);
            ifcColored.HeaderText = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_COLUMN_COLOR);
            ifcCategory.HeaderText = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_COLUMN_IFC_TYPE);
            btnCheckPresence.Text = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_CHECK_COMPONENTS);
            lblCopyIfcGuid.Text = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_LBL_IFC_GUID_COPY);
            lblCopyRevitId.Text = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_LBL_REVIT_ID_COPY);
        }


        /// <summary>
        /// Blocks until the dialog closes, because it ends with ShowDialog.
        /// </summary>
        public void UpdateViewpointInfo(ref Viewpoint2 vp)
        {
            viewpoint = vp;
            initDataColumns();

            if (vp == null)
            {
                btnCheckPresence.Enabled = false;
                lblInfo1.Text = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_VIEWPOINT_INFO_NO_VIEWPOINT);
            }
            else
            {
                uint cameraType = viewpoint.GetCameraType();
                viewpoint.GetDataModel().GetCamera(cameraType);

                string info = "";
                uint typeCam = viewpoint.GetCameraType();
                // Unsigned arithmetic makes this true only for 1 and 2. A type of 0 wraps to
                // uint.MaxValue and fails the test. Type 1 gets the orthographic label; type 2
                // gets the perspective label.
                if ((typeCam - 1u) <= 1u)
                {
                    getValues();
                    string strCamera = viewpoint.GetCameraType() == 1u
                        ? PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_VIEWPOINT_INFO_ORTHO_CAM)
                        : PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_VIEWPOINT_INFO_PERSP_CAM);
                    info = strCamera + GetStringResource(17116) + componentInfoString;
                }
                else if (typeCam == 3u)
                {
                    // For type 3, the two values from the viewpoint are formatted into the
                    // localized 2D text.
                    info = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_VIEWPOINT_INFO_2D,
                        new object[] { viewpoint.GetFirstInfoValue(), viewpoint.GetSecondInfoValue() });
                }
                else
                {
                    info = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_VIEWPOINT_INFO_NO_CAMERA);
                }
                lblInfo1.Text = info;

                // Only getValues sets the grid's row count. For other camera types the count stays
                // zero on a new form, so the check button is disabled.
                if (dgvIFC.Rows.Count == 0)
                {
                    btnCheckPresence.Enabled = false;
                }
            }

            ShowDialog();
        }


        /// <summary>
        /// These column names must match the grid columns' Name values, because CellValueNeeded
        /// looks cells up by Name. "Color" has no grid column; it holds each row's text color.
        /// </summary>
        private void initDataColumns()
        {
            dataTable.Columns.Add(new DataColumn("IFC GUID", typeof(string)));
            dataTable.Columns.Add(new DataColumn("Visible", typeof(string)));
            dataTable.Columns.Add(new DataColumn("Selected", typeof(string)));
            dataTable.Columns.Add(new DataColumn("Colored", typeof(string)));
            dataTable.Columns.Add(new DataColumn("IFC type", typeof(string)));
            dataTable.Columns.Add(new DataColumn("Color", typeof(Color)));
        }


        /// <summary>
        /// Fills dataTable with one row per component and builds componentInfoString from the
        /// counts.
        /// </summary>
        private void getValues()
        {
            uint noOfVisible = 0u;
            uint noOfSelected = 0u;
            uint noOfColored = 0u;
            // The do-while reads a component before its first move, so the count test below is
            // what prevents reading from an empty viewpoint.
            uint countComponents = viewpoint.GetComponentCount();

            bool showComponents = true;
            dgvIFC.Visible = showComponents;
            lblCopyIfcGuid.Visible = showComponents;
            txtIFCguid.Visible = showComponents;
            btnCheckPresence.Visible = showComponents;

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Any exception is passed to ResetState. Rows added before the failure stay in the
                // table and are still shown, because RowCount is set afterwards.
                dataTable.Rows.Clear();
                try
                {
                    if (countComponents > 0u)
                    {
                        string yes = "Yes";
                        viewpoint.ResetComponents();
                        do
                        {
                            NativeHandle component = viewpoint.GetCurrentComponent();
                            if (showComponents)
                            {
                                DataRow NewRow = dataTable.NewRow();
                                NewRow["IFC GUID"] = component.GetLabel();
                                // The Visible, Selected and Colored cells come from IsActive,
                                // IsEnabled and a non-empty GetTitle. The counters below test the
                                // same three conditions.
                                NewRow["Visible"] = component.IsActive() ? yes : "";
                                NewRow["Selected"] = component.IsEnabled() ? yes : "";
                                NewRow["Colored"] = !string.IsNullOrEmpty(component.GetTitle()) ? yes : "";
                                // IFC type stays as the "not checked" text until checkComponents
                                // fills it in.
                                NewRow["IFC type"] = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_NOT_CHECKED);
                                NewRow["Color"] = Color.Black;
                                dataTable.Rows.Add(NewRow);
                            }

                            if (component.IsActive())
                            {
                                noOfVisible++;
                            }
                            if (component.IsEnabled())
                            {
                                noOfSelected++;
                            }
                            if (!string.IsNullOrEmpty(component.GetTitle()))
                            {
                                noOfColored++;
                            }
                        }
                        while (viewpoint.MoveToNextComponent());
                    }
                }
                catch (Exception ex)
                {
                    AppConfiguration.ResetState(ex);
                }
            }
            catch (Exception ex)
            {
                AppConfiguration.ResetState(ex);
            }

            dgvIFC.RowCount = dataTable.Rows.Count;

            string countPrefix = GetStringResource(21818);
            string countSuffix = GetStringResource(17854);

            // Appends the pieces in this order: components, visible, selected, colored, clipping
            // planes, lines. Each count after the first is wrapped in countPrefix and countSuffix.
            // The singular word is used only for exactly 1, so 0 and 5 both take the plural; for
            // example, 1 component but 0 lines gives the singular "component" and the plural
            // "lines".
            uint noOfComponents = viewpoint.GetComponentCount();
            componentInfoString = componentInfoString + noOfComponents.ToString() + countSuffix;
            if (noOfComponents == 1u) // Component
            {
                componentInfoString += PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_COMPONENT_LC_S);
            }
            else // Components
            {
                componentInfoString += PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_COMPONENT_LC_P);
            }

            componentInfoString = string.Concat(new string[]
            {
                componentInfoString,
                countPrefix, noOfVisible.ToString(), countSuffix, PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_VISIBLE_LC),
                countPrefix, noOfSelected.ToString(), countSuffix, PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_SELECTED_LC),
                countPrefix, noOfColored.ToString(), countSuffix, PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_COLORED_LC),
                countPrefix, viewpoint.GetClippingPlaneCount().ToString(), countSuffix
            });

            if (viewpoint.GetClippingPlaneCount() == 1u) // Clipping plane
            {
                componentInfoString += PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_CLIPPING_PLANE_LC_S);
            }
            else // Clipping planes
            {
                componentInfoString += PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_CLIPPING_PLANE_LC_P);
            }

            componentInfoString = componentInfoString + countPrefix + viewpoint.GetLineCount().ToString() + countSuffix;
            if (viewpoint.GetLineCount() == 1u) // Line
            {
                componentInfoString += PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_LINE_LC_S);
            }
            else // Lines
            {
                componentInfoString += PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_LINE_LC_P);
            }

            Cursor.Current = Cursors.Default;
        }


        private void dgvIFC_SelectionChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so SelectedRows[0] is the only selected row. Its GUID value
            // arrives through CellValueNeeded from dataTable.
            if (checkComponentsClicked && dgvIFC.Rows.Count > 0 && dgvIFC.SelectedRows.Count > 0)
            {
                string guid = dgvIFC.SelectedRows[0].Cells["IFC GUID"].Value.ToString();
                txtIFCguid.Text = guid;
                BCF_Manager.App_Interface.SelectComponent(guid);
            }
        }


        private void ChecKPresenceOfIFCinNWD(object sender, EventArgs e)
        {
            checkComponents();
        }


        /// <summary>
        /// Looks up each row's GUID in the model after refreshing the model collection. A null or
        /// empty type marks the row as not found and colors it red; otherwise the row is black.
        /// </summary>
        private void checkComponents()
        {
            Cursor.Current = Cursors.WaitCursor;
            ColoredItemFinder.RefreshModelCollection();

            foreach (DataRow row in dataTable.Rows)
            {
                string ifcType = BCF_Manager.App_Interface.GetComponentIfcType(row["IFC GUID"].ToString());
                Color color = Color.Black;
                if (string.IsNullOrEmpty(ifcType))
                {
                    ifcType = PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_COMPONENT_NOT_FOUND);
                    color = Color.Red;
                }
                row["IFC type"] = ifcType;
                row["Color"] = color;
            }

            // Invalidate makes the virtual grid ask again for the new text and colors.
            // ClearSelection runs before the flag is set, so the SelectionChanged it raises on the
            // first run cannot forward a GUID. On later runs no row is selected, so the handler's
            // guard skips it.
            dgvIFC.Invalidate();
            dgvIFC.ClearSelection();
            Cursor.Current = Cursors.Default;

            if (!checkComponentsClicked)
            {
                checkComponentsClicked = true;
                dgvIFC.SelectionChanged += dgvIFC_SelectionChanged;
            }
        }


        private void sortData(object sender, MouseEventArgs e)
        {
            // A RowIndex of -1 with a valid column index means the mouse went down on a column
            // header. The top-left corner and empty space give column -1 and are ignored.
            DataGridView.HitTestInfo hit = dgvIFC.HitTest(e.X, e.Y);
            if (hit.RowIndex == -1)
            {
                if (hit.ColumnIndex >= 0 && hit.ColumnIndex < dgvIFC.ColumnCount)
                {
                    Cursor = Cursors.WaitCursor;
                    SortGridByColumn(dgvIFC, ref dataTable, hit.ColumnIndex,
                        ref direction, ref newColumn, ref oldColumn, ref previousSortedColumn);
                    Cursor = Cursors.Default;
                }
            }
        }


        private void dgvGrouping_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rows past the end of dataTable are skipped. Each call also sets the whole row's text
            // color from that row's "Color" value.
            if (e.RowIndex <= dataTable.Rows.Count - 1)
            {
                DataRow row = dataTable.Rows[e.RowIndex];
                string columnName = dgvIFC.Columns[e.ColumnIndex].Name;
                e.Value = row[columnName];
                dgvIFC.Rows[e.RowIndex].DefaultCellStyle.ForeColor = (Color)row["Color"];
            }
        }


        private void dgvIFC_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            AppConfiguration.ResetState(e.Exception);
        }


        public static void SortGridByColumn(object grid, ref DataTable dataTable, int columnIndex,
            ref ListSortDirection direction, ref DataGridViewColumn newColumn, ref DataGridViewColumn oldColumn, ref DataGridViewColumn previousSortedColumn)
        {
            DataGridView dgv = (DataGridView)grid;
            string direct;

            // The sort toggles: clicking the same column while it is ascending makes it
            // descending. Clicking a new column, or clicking the same column while it is
            // descending, makes it ascending and clears the old column's glyph.
            newColumn = dgv.Columns[columnIndex];
            oldColumn = previousSortedColumn;
            if (oldColumn == null)
            {
                direction = ListSortDirection.Ascending;
            }
            else if (oldColumn != newColumn || direction != ListSortDirection.Ascending)
            {
                direction = ListSortDirection.Ascending;
                oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            else
            {
                direction = ListSortDirection.Descending;
            }
            previousSortedColumn = newColumn;

            if (direction == ListSortDirection.Ascending)
            {
                direct = "asc";
            }
            else
            {
                direct = "desc";
            }

            dgv.ClearSelection();

            // ToTable returns a new sorted copy. The ref parameter replaces the caller's table, so
            // CellValueNeeded then reads rows in sorted order.
            DataView view = dataTable.DefaultView;
            view.Sort = newColumn.Name + " " + direct;
            dataTable = view.ToTable();

            dgv.Invalidate();
        }


        private void OnFormDisplayed(object sender, EventArgs e)
        {
            // Clears the selection and current cell after the dialog appears, so no row starts
            // selected.
            dgvIFC.ClearSelection();
            dgvIFC.CurrentCell = null;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private static string GetStringResource(int id)
        {
            // Casts the string table entry to string.
            return (string)StringTable.GetString(id);
        }


        /// <summary>
        /// Builds the designer layout. btnOk has a Cancel DialogResult and is also the
        /// CancelButton, so both the button and the Esc key close the dialog. The grid columns'
        /// Name values are the keys that CellValueNeeded matches against the DataTable columns.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();

            btnOk = new System.Windows.Forms.Button();
            lblInfo1 = new System.Windows.Forms.Label();
            btnCheckPresence = new System.Windows.Forms.Button();
            lblCopyIfcGuid = new System.Windows.Forms.Label();
            txtIFCguid = new System.Windows.Forms.TextBox();
            dgvIFC = new System.Windows.Forms.DataGridView();
            ifcGUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            revitId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ifcVisible = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ifcSelected = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ifcColored = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ifcCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            txtRevitId = new System.Windows.Forms.TextBox();
            lblCopyRevitId = new System.Windows.Forms.Label();

            ((System.ComponentModel.ISupportInitialize)dgvIFC).BeginInit();

            SuspendLayout();

            // 
            // btnOk
            // 
            btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnOk.Location = new System.Drawing.Point(499, 454);
            btnOk.Name = "BtnOk";
            btnOk.Size = new System.Drawing.Size(68, 23);
            btnOk.TabIndex = 6;
            btnOk.Text = GetStringResource(32678);
            btnOk.UseVisualStyleBackColor = true;

            // 
            // lblInfo1
            // 
            lblInfo1.AutoSize = true;
            lblInfo1.Location = new System.Drawing.Point(9, 9);
            lblInfo1.Margin = new System.Windows.Forms.Padding(0);
            lblInfo1.MaximumSize = new System.Drawing.Size(500, 0);
            lblInfo1.Name = "lblInfo1_IFC";
            lblInfo1.Size = new System.Drawing.Size(30, 13);
            lblInfo1.TabIndex = 0;
            lblInfo1.Text = "";

            // 
            // btnCheckPresence
            // 
            btnCheckPresence.Anchor =
                System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnCheckPresence.Location = new System.Drawing.Point(9, 454);
            btnCheckPresence.Name = "btnCheckPresence";
            btnCheckPresence.Size = new System.Drawing.Size(195, 23);
            btnCheckPresence.TabIndex = 5;
            btnCheckPresence.Text = GetStringResource(32764);
            btnCheckPresence.UseVisualStyleBackColor = true;
            btnCheckPresence.Click += ChecKPresenceOfIFCinNWD;

            // 
            // lblCopyIfcGuid
            // 
            lblCopyIfcGuid.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lblCopyIfcGuid.Location = new System.Drawing.Point(64, 403);
            lblCopyIfcGuid.Name = "lblCopyifcGuid";
            lblCopyIfcGuid.Size = new System.Drawing.Size(249, 13);
            lblCopyIfcGuid.TabIndex = 3;
            lblCopyIfcGuid.Text = GetStringResource(32832);
            lblCopyIfcGuid.TextAlign = System.Drawing.ContentAlignment.TopRight;

            // 
            // txtIFCguid
            // 
            txtIFCguid.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtIFCguid.Location = new System.Drawing.Point(319, 400);
            txtIFCguid.Name = "txtIFCguid";
            txtIFCguid.ReadOnly = true;
            txtIFCguid.Size = new System.Drawing.Size(247, 20);
            txtIFCguid.TabIndex = 4;

            // 
            // dgvIFC
            // 
            dgvIFC.AllowUserToAddRows = false;
            dgvIFC.AllowUserToDeleteRows = false;
            dgvIFC.AllowUserToResizeRows = false;
            dgvIFC.Anchor =
                System.Windows.Forms.AnchorStyles.Top |
                System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Left |
                System.Windows.Forms.AnchorStyles.Right;
            dgvIFC.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            dgvIFC.CausesValidation = false;
            dgvIFC.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dgvIFC.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dgvIFC.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;

            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvIFC.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgvIFC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            dgvIFC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ifcGUID, revitId, ifcVisible, ifcSelected, ifcColored, ifcCategory });

            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvIFC.DefaultCellStyle = dataGridViewCellStyle2;
            dgvIFC.GridColor = System.Drawing.SystemColors.ControlLight;
            dgvIFC.Location = new System.Drawing.Point(10, 46);
            dgvIFC.MultiSelect = false;
            dgvIFC.Name = GetStringResource(32896);

            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvIFC.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dgvIFC.RowHeadersVisible = false;
            dgvIFC.RowTemplate.Height = 18;
            dgvIFC.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvIFC.ShowCellErrors = false;
            dgvIFC.ShowRowErrors = false;
            dgvIFC.Size = new System.Drawing.Size(556, 345);
            dgvIFC.TabIndex = 1;
            dgvIFC.SelectionChanged += dgvIFC_SelectionChanged;
            dgvIFC.MouseDown += sortData;

            // 
            // ifcGUID
            // 
            dataGridViewCellStyle4.Format = GetStringResource(24750);
            dataGridViewCellStyle4.NullValue = null;
            ifcGUID.DefaultCellStyle = dataGridViewCellStyle4;
            ifcGUID.FillWeight = 35.90664F;
            ifcGUID.HeaderText = GetStringResource(32912);
            ifcGUID.Name = "IFC GUID";
            ifcGUID.ReadOnly = true;
            ifcGUID.Width = 146;

            // 
            // revitId
            // 
            revitId.HeaderText = GetStringResource(32518);
            revitId.Name = GetStringResource(32554);
            revitId.Width = 50;

            // 
            // ifcVisible
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.NullValue = null;
            ifcVisible.DefaultCellStyle = dataGridViewCellStyle5;
            ifcVisible.FillWeight = 143.7071F;
            ifcVisible.HeaderText = GetStringResource(32932);
            ifcVisible.Name = "Visible";
            ifcVisible.ReadOnly = true;
            ifcVisible.Width = 55;

            // 
            // ifcSelected
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            ifcSelected.DefaultCellStyle = dataGridViewCellStyle6;
            ifcSelected.FillWeight = 242.6295F;
            ifcSelected.HeaderText = GetStringResource(32950);
            ifcSelected.Name = "Selected";
            ifcSelected.ReadOnly = true;
            ifcSelected.Width = 55;

            // 
            // ifcColored
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            ifcColored.DefaultCellStyle = dataGridViewCellStyle7;
            ifcColored.HeaderText = GetStringResource(32970);
            ifcColored.Name = "Colored";
            ifcColored.ReadOnly = true;
            ifcColored.Width = 55;

            // 
            // ifcCategory
            // 
            ifcCategory.HeaderText = "Category";
            ifcCategory.Name = "IFC type";
            ifcCategory.ReadOnly = true;
            ifcCategory.Width = 162;

            // 
            // txtRevitId
            // 
            txtRevitId.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            txtRevitId.Location = new System.Drawing.Point(320, 426);
            txtRevitId.Name = "txtRevitId";
            txtRevitId.ReadOnly = true;
            txtRevitId.Size = new System.Drawing.Size(247, 20);
            txtRevitId.TabIndex = 8;

            // 
            // lblCopyRevitId
            // 
            lblCopyRevitId.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            lblCopyRevitId.Location = new System.Drawing.Point(65, 429);
            lblCopyRevitId.Name = "lblCopyRevitId";
            lblCopyRevitId.Size = new System.Drawing.Size(249, 13);
            lblCopyRevitId.TabIndex = 7;
            lblCopyRevitId.Text = GetStringResource(33040);
            lblCopyRevitId.TextAlign = System.Drawing.ContentAlignment.TopRight;

            // 
            // ComponentCheckForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            CancelButton = btnOk;
            ClientSize = new System.Drawing.Size(576, 486);
            Controls.Add(txtRevitId);
            Controls.Add(lblCopyRevitId);
            Controls.Add(dgvIFC);
            Controls.Add(txtIFCguid);
            Controls.Add(lblCopyIfcGuid);
            Controls.Add(lblInfo1);
            Controls.Add(btnCheckPresence);
            Controls.Add(btnOk);
            Icon = BcfManagerResources.Resources.Icon;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(592, 250);
            Name = "Classification_Check_Form.NET";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = GetStringResource(33104);
            Shown += OnFormDisplayed;
            ((System.ComponentModel.ISupportInitialize)dgvIFC).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
