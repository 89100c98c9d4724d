using System;
using System.Drawing;
using System.Windows.Forms;

namespace BCF_Manager
{
    public partial class UcFromSavedViewpoint : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvSavedViewpoints = new System.Windows.Forms.DataGridView();
            this.lblFolders = new System.Windows.Forms.Label();
            this.cmbTopFoldersSVP = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chckShowInBC = new System.Windows.Forms.CheckBox();
            this.clCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clTopGroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clGroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clNrComments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clCanLink = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clInBC = new System.Windows.Forms.DataGridViewTextBoxColumn();

            ((System.ComponentModel.ISupportInitialize)(this.dgvSavedViewpoints)).BeginInit();
            this.SuspendLayout();

            // lblFolders
            this.lblFolders.AutoSize = true;
            this.lblFolders.Location = new System.Drawing.Point(12, 14);
            this.lblFolders.Name = "lblFolders";
            this.lblFolders.Size = new System.Drawing.Size(58, 13);
            this.lblFolders.TabIndex = 0;
            this.lblFolders.Text = "lblFolders";

            // cmbTopFoldersSVP
            this.cmbTopFoldersSVP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTopFoldersSVP.FormattingEnabled = true;
            this.cmbTopFoldersSVP.Location = new System.Drawing.Point(166, 11);
            this.cmbTopFoldersSVP.Name = "cmbTopFoldersSVP";
            this.cmbTopFoldersSVP.Size = new System.Drawing.Size(256, 21);
            this.cmbTopFoldersSVP.TabIndex = 10;
            this.toolTip1.SetToolTip(this.cmbTopFoldersSVP, "toolTip1");
            this.cmbTopFoldersSVP.SelectedIndexChanged += new System.EventHandler(this.OnViewpointsChanged);

            // chckShowInBC
            this.chckShowInBC.Checked = true;
            this.chckShowInBC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckShowInBC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chckShowInBC.Location = new System.Drawing.Point(15, 352);
            this.chckShowInBC.Margin = new System.Windows.Forms.Padding(0);
            this.chckShowInBC.Name = "chckShowInBC";
            this.chckShowInBC.Size = new System.Drawing.Size(392, 17);
            this.chckShowInBC.TabIndex = 41;
            this.chckShowInBC.Text = "checkBox1";
            this.chckShowInBC.UseVisualStyleBackColor = true;
            this.chckShowInBC.CheckedChanged += new System.EventHandler(this.OnRefreshRequested);

            // dgvSavedViewpoints
            this.dgvSavedViewpoints.AllowUserToAddRows = false;
            this.dgvSavedViewpoints.AllowUserToDeleteRows = false;
            this.dgvSavedViewpoints.AllowUserToResizeRows = false;
            {
                var style = new System.Windows.Forms.DataGridViewCellStyle();
                style.BackColor = System.Drawing.Color.WhiteSmoke;
                this.dgvSavedViewpoints.AlternatingRowsDefaultCellStyle = style;
            }
            this.dgvSavedViewpoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSavedViewpoints.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvSavedViewpoints.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSavedViewpoints.CausesValidation = false;
            this.dgvSavedViewpoints.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            {
                var style = new System.Windows.Forms.DataGridViewCellStyle();
                style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                style.BackColor = System.Drawing.SystemColors.Window;
                style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                style.ForeColor = System.Drawing.SystemColors.ControlText;
                style.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                style.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                style.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
                this.dgvSavedViewpoints.DefaultCellStyle = style;
            }
            this.dgvSavedViewpoints.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dgvSavedViewpoints.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvSavedViewpoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSavedViewpoints.Location = new System.Drawing.Point(10, 50);
            this.dgvSavedViewpoints.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.dgvSavedViewpoints.Name = "dgvSavedViewpoints";
            this.dgvSavedViewpoints.RowHeadersVisible = false;
            this.dgvSavedViewpoints.RowTemplate.Height = 18;
            this.dgvSavedViewpoints.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSavedViewpoints.ShowCellErrors = false;
            this.dgvSavedViewpoints.ShowEditingIcon = false;
            this.dgvSavedViewpoints.ShowRowErrors = false;
            this.dgvSavedViewpoints.Size = new System.Drawing.Size(780, 290);
            this.dgvSavedViewpoints.TabIndex = 20;
            this.dgvSavedViewpoints.CellMouseDown +=
                new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.CacheSelectedRowsOnClick);
            this.dgvSavedViewpoints.CellMouseUp +=
                new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.HandleCheckboxCellClick);
            this.dgvSavedViewpoints.EnabledChanged += new System.EventHandler(this.OnViewpointsRefreshRequested);
            this.dgvSavedViewpoints.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SortOnHeaderClick);

            // clCheck
            this.clCheck.HeaderText = "";
            this.clCheck.Name = "Checked";
            this.clCheck.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clCheck.Width = 40;

            // clTopGroupName
            this.clTopGroupName.HeaderText = "clTopGroupName";
            this.clTopGroupName.Name = "Top Group";
            this.clTopGroupName.ReadOnly = true;
            this.clTopGroupName.Width = 140;

            // clGroupName
            this.clGroupName.HeaderText = "clGroupName";
            this.clGroupName.Name = "Group";
            this.clGroupName.ReadOnly = true;
            this.clGroupName.Width = 110;

            // clName
            this.clName.HeaderText = "clName";
            this.clName.Name = "Name";
            this.clName.ReadOnly = true;
            this.clName.Width = 120;

            // clNrComments
            this.clNrComments.HeaderText = "clNrComments";
            this.clNrComments.Name = "Nr Comments";
            this.clNrComments.ReadOnly = true;
            this.clNrComments.Width = 115;

            // clCanLink
            {
                var style = new System.Windows.Forms.DataGridViewCellStyle();
                style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
                this.clCanLink.DefaultCellStyle = style;
            }
            this.clCanLink.HeaderText = "clCanLink";
            this.clCanLink.Name = "Linked";
            this.clCanLink.ReadOnly = true;
            this.clCanLink.Width = 135;

            // clInBC
            {
                var style = new System.Windows.Forms.DataGridViewCellStyle();
                style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
                this.clInBC.DefaultCellStyle = style;
            }
            this.clInBC.HeaderText = "clInBC";
            this.clInBC.Name = "In BC";
            this.clInBC.ReadOnly = true;

            // dgvSavedViewpoints column collection
            this.dgvSavedViewpoints.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
                this.clCheck,
                this.clTopGroupName,
                this.clGroupName,
                this.clName,
                this.clNrComments,
                this.clCanLink,
                this.clInBC
            });

            // UcFromSavedViewpoint
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.chckShowInBC);
            this.Controls.Add(this.lblFolders);
            this.Controls.Add(this.cmbTopFoldersSVP);
            this.Controls.Add(this.dgvSavedViewpoints);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(700, 220);
            this.Name = "UcFromSavedViewpoint";
            this.Size = new System.Drawing.Size(800, 400);

            ((System.ComponentModel.ISupportInitialize)(this.dgvSavedViewpoints)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
