using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace BCF_Manager
{
    public partial class UcValidation : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dgvValidation = new System.Windows.Forms.DataGridView();
			this.Sel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.clTitleNW = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clAssignedNW = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clStatusNW = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clObjects = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clCreatedBC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clTitleBC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clAssignedBC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clStatusBC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cmbClashProjects = new System.Windows.Forms.ComboBox();
			this.lblTests = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.dgvAllTests = new System.Windows.Forms.DataGridView();
			this.chckShowClosed = new System.Windows.Forms.CheckBox();
			this.chckGroupIndividualShow = new System.Windows.Forms.CheckBox();
			this.radioGroupIndividualUse = new System.Windows.Forms.RadioButton();
			this.radioGroupUse = new System.Windows.Forms.RadioButton();
			this.clCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.clClashTestTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clNrGroupClashes = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clNrIndividualClashes = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clClashTestIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dgvValidation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvAllTests)).BeginInit();
			this.SuspendLayout();
			// 
			// dgvValidation
			// 
			this.dgvValidation.AllowUserToAddRows = false;
			this.dgvValidation.AllowUserToDeleteRows = false;
			this.dgvValidation.AllowUserToResizeColumns = false;
			this.dgvValidation.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			this.dgvValidation.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvValidation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvValidation.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			this.dgvValidation.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgvValidation.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.dgvValidation.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.dgvValidation.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.dgvValidation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvValidation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Sel,
            this.clTitleNW,
            this.clAssignedNW,
            this.clStatusNW,
            this.clObjects,
            this.clGuid,
            this.clCreatedBC,
            this.clTitleBC,
            this.clAssignedBC,
            this.clStatusBC});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvValidation.DefaultCellStyle = dataGridViewCellStyle2;
			this.dgvValidation.Location = new System.Drawing.Point(10, 50);
			this.dgvValidation.Margin = new System.Windows.Forms.Padding(10, 0, 10, 10);
			this.dgvValidation.Name = "dgvValidation";
			this.dgvValidation.RowHeadersVisible = false;
			this.dgvValidation.RowTemplate.Height = 18;
			this.dgvValidation.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvValidation.ShowCellErrors = false;
			this.dgvValidation.ShowCellToolTips = false;
			this.dgvValidation.ShowEditingIcon = false;
			this.dgvValidation.ShowRowErrors = false;
			this.dgvValidation.Size = new System.Drawing.Size(780, 290);
			this.dgvValidation.TabIndex = 20;
			this.dgvValidation.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.CaptureSelectedRowsFromGrid);
			this.dgvValidation.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.HandleCheckboxClick);
			this.dgvValidation.MouseClick += new System.Windows.Forms.MouseEventHandler(this.HandleGridMouseClick);
			// 
			// Sel
			// 
			this.Sel.HeaderText = "";
			this.Sel.Name = "Sel";
			this.Sel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.Sel.Width = 40;
			// 
			// clTitleNW
			// 
			this.clTitleNW.HeaderText = "Clash Title (NW)";
			this.clTitleNW.Name = "clTitleNW";
			this.clTitleNW.ReadOnly = true;
			this.clTitleNW.Width = 110;
			// 
			// clAssignedNW
			// 
			this.clAssignedNW.HeaderText = "Assigned (NW)";
			this.clAssignedNW.Name = "clAssignedNW";
			this.clAssignedNW.ReadOnly = true;
			this.clAssignedNW.Width = 107;
			// 
			// clStatusNW
			// 
			this.clStatusNW.HeaderText = "Status (NW)";
			this.clStatusNW.Name = "clStatusNW";
			this.clStatusNW.ReadOnly = true;
			this.clStatusNW.Width = 88;
			// 
			// clObjects
			// 
			this.clObjects.HeaderText = "Objects";
			this.clObjects.Name = "clObjects";
			this.clObjects.ReadOnly = true;
			this.clObjects.Width = 50;
			// 
			// clGuid
			// 
			this.clGuid.HeaderText = "Guid";
			this.clGuid.Name = "clGuid";
			this.clGuid.ReadOnly = true;
			this.clGuid.Visible = false;
			this.clGuid.Width = 200;
			// 
			// clCreatedBC
			// 
			this.clCreatedBC.HeaderText = "Created";
			this.clCreatedBC.Name = "clCreatedBC";
			this.clCreatedBC.ReadOnly = true;
			this.clCreatedBC.Width = 90;
			// 
			// clTitleBC
			// 
			this.clTitleBC.HeaderText = "Clash Title (BC)";
			this.clTitleBC.Name = "clTitleBC";
			this.clTitleBC.ReadOnly = true;
			// 
			// clAssignedBC
			// 
			this.clAssignedBC.HeaderText = "Assigned (BC)";
			this.clAssignedBC.Name = "clAssignedBC";
			this.clAssignedBC.ReadOnly = true;
			// 
			// clStatusBC
			// 
			this.clStatusBC.HeaderText = "Status (BC)";
			this.clStatusBC.Name = "clStatusBC";
			this.clStatusBC.ReadOnly = true;
			this.clStatusBC.Width = 75;
			// 
			// cmbClashProjects
			// 
			this.cmbClashProjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbClashProjects.FormattingEnabled = true;
			this.cmbClashProjects.Location = new System.Drawing.Point(166, 11);
			this.cmbClashProjects.Name = "cmbClashProjects";
			this.cmbClashProjects.Size = new System.Drawing.Size(256, 28);
			this.cmbClashProjects.TabIndex = 10;
			this.cmbClashProjects.SelectedIndexChanged += new System.EventHandler(this.OnClashProjectChanged);
			// 
			// lblTests
			// 
			this.lblTests.AutoSize = true;
			this.lblTests.Location = new System.Drawing.Point(12, 14);
			this.lblTests.Name = "lblTests";
			this.lblTests.Size = new System.Drawing.Size(163, 20);
			this.lblTests.TabIndex = 0;
			this.lblTests.Text = "Clash detection validation files:";
			// 
			// dgvAllTests
			// 
			this.dgvAllTests.AllowUserToAddRows = false;
			this.dgvAllTests.AllowUserToDeleteRows = false;
			this.dgvAllTests.AllowUserToResizeColumns = false;
			this.dgvAllTests.AllowUserToResizeRows = false;
			this.dgvAllTests.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvAllTests.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvAllTests.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			this.dgvAllTests.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgvAllTests.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.dgvAllTests.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.dgvAllTests.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.dgvAllTests.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvAllTests.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clCheck,
            this.clClashTestTitle,
            this.clNrGroupClashes,
            this.clNrIndividualClashes,
            this.clClashTestIndex});
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvAllTests.DefaultCellStyle = dataGridViewCellStyle3;
			this.dgvAllTests.Location = new System.Drawing.Point(10, 87);
			this.dgvAllTests.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.dgvAllTests.Name = "dgvAllTests";
			this.dgvAllTests.RowHeadersVisible = false;
			this.dgvAllTests.RowTemplate.Height = 18;
			this.dgvAllTests.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvAllTests.ShowCellErrors = false;
			this.dgvAllTests.ShowCellToolTips = false;
			this.dgvAllTests.ShowEditingIcon = false;
			this.dgvAllTests.ShowRowErrors = false;
			this.dgvAllTests.Size = new System.Drawing.Size(780, 179);
			this.dgvAllTests.TabIndex = 30;
			this.dgvAllTests.Visible = false;
			this.dgvAllTests.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.CaptureSelectedRows);
			this.dgvAllTests.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ToggleRowCheckboxes);
			// 
			// chckShowClosed
			// 
			this.chckShowClosed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chckShowClosed.Location = new System.Drawing.Point(15, 352);
			this.chckShowClosed.Margin = new System.Windows.Forms.Padding(0);
			this.chckShowClosed.Name = "chckShowClosed";
			this.chckShowClosed.Size = new System.Drawing.Size(385, 17);
			this.chckShowClosed.TabIndex = 40;
			this.chckShowClosed.Text = "Show only NW clash tests that were closed in NW";
			this.chckShowClosed.UseVisualStyleBackColor = true;
			this.chckShowClosed.CheckedChanged += new System.EventHandler(this.OnGridSelectionChanged);
			// 
			// chckGroupIndividualShow
			// 
			this.chckGroupIndividualShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chckGroupIndividualShow.Location = new System.Drawing.Point(15, 375);
			this.chckGroupIndividualShow.Margin = new System.Windows.Forms.Padding(0);
			this.chckGroupIndividualShow.Name = "chckGroupIndividualShow";
			this.chckGroupIndividualShow.Size = new System.Drawing.Size(385, 17);
			this.chckGroupIndividualShow.TabIndex = 50;
			this.chckGroupIndividualShow.Text = "Show validation tests from individual clashes";
			this.chckGroupIndividualShow.UseVisualStyleBackColor = true;
			this.chckGroupIndividualShow.CheckedChanged += new System.EventHandler(this.OnGroupShowCheckedChanged);
			this.chckGroupIndividualShow.CheckStateChanged += new System.EventHandler(this.OnGroupRadioChanged);
			// 
			// radioGroupIndividualUse
			// 
			this.radioGroupIndividualUse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.radioGroupIndividualUse.AutoSize = true;
			this.radioGroupIndividualUse.Location = new System.Drawing.Point(337, 328);
			this.radioGroupIndividualUse.Name = "radioGroupIndividualUse";
			this.radioGroupIndividualUse.Size = new System.Drawing.Size(347, 24);
			this.radioGroupIndividualUse.TabIndex = 52;
			this.radioGroupIndividualUse.TabStop = true;
			this.radioGroupIndividualUse.Text = "Use individual operations on group clashes (Creates issues)";
			this.radioGroupIndividualUse.UseVisualStyleBackColor = true;
			this.radioGroupIndividualUse.Visible = false;
			this.radioGroupIndividualUse.CheckedChanged += new System.EventHandler(this.OnGroupShowCheckChanged);
			// 
			// radioGroupUse
			// 
			this.radioGroupUse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.radioGroupUse.AutoSize = true;
			this.radioGroupUse.Location = new System.Drawing.Point(15, 328);
			this.radioGroupUse.Name = "radioGroupUse";
			this.radioGroupUse.Size = new System.Drawing.Size(428, 24);
			this.radioGroupUse.TabIndex = 53;
			this.radioGroupUse.TabStop = true;
			this.radioGroupUse.Text = "Use group operations on individual clashes (Updates Status and Assigned when trac" +
    "king)";
			this.radioGroupUse.UseVisualStyleBackColor = true;
			this.radioGroupUse.Visible = false;
			this.radioGroupUse.CheckedChanged += new System.EventHandler(this.OnGroupModeChanged);
			// 
			// clCheck
			// 
			this.clCheck.HeaderText = "";
			this.clCheck.Name = "clCheck";
			this.clCheck.Width = 40;
			// 
			// clClashTestTitle
			// 
			this.clClashTestTitle.HeaderText = "Title";
			this.clClashTestTitle.Name = "clClashTestTitle";
			this.clClashTestTitle.ReadOnly = true;
			this.clClashTestTitle.Width = 320;
			// 
			// clNrGroupClashes
			// 
			this.clNrGroupClashes.HeaderText = "Group Clashes";
			this.clNrGroupClashes.Name = "clNrGroupClashes";
			this.clNrGroupClashes.ReadOnly = true;
			this.clNrGroupClashes.Width = 200;
			// 
			// clNrIndividualClashes
			// 
			this.clNrIndividualClashes.HeaderText = "Individual Clashes";
			this.clNrIndividualClashes.Name = "clNrIndividualClashes";
			this.clNrIndividualClashes.ReadOnly = true;
			this.clNrIndividualClashes.Width = 200;
			// 
			// clClashTestIndex
			// 
			this.clClashTestIndex.HeaderText = "Index";
			this.clClashTestIndex.Name = "clClashTestIndex";
			this.clClashTestIndex.Visible = false;
			// 
			// UcValidation
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.radioGroupUse);
			this.Controls.Add(this.radioGroupIndividualUse);
			this.Controls.Add(this.chckGroupIndividualShow);
			this.Controls.Add(this.chckShowClosed);
			this.Controls.Add(this.dgvAllTests);
			this.Controls.Add(this.lblTests);
			this.Controls.Add(this.cmbClashProjects);
			this.Controls.Add(this.dgvValidation);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MinimumSize = new System.Drawing.Size(700, 220);
			this.Name = "UcValidation";
			this.Size = new System.Drawing.Size(800, 400);
			this.Load += new System.EventHandler(this.RefreshActiveProject);
			((System.ComponentModel.ISupportInitialize)(this.dgvValidation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvAllTests)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTests;
        private System.Windows.Forms.ComboBox cmbClashProjects;
        private System.Windows.Forms.DataGridView dgvValidation;
        private System.Windows.Forms.RadioButton radioGroupUse;
        private System.Windows.Forms.CheckBox chckShowClosed;
        private System.Windows.Forms.RadioButton radioGroupIndividualUse;
        private System.Windows.Forms.CheckBox chckGroupIndividualShow;
        private System.Windows.Forms.DataGridView dgvAllTests;
        private System.Windows.Forms.ToolTip toolTip1;
        private DataGridViewCheckBoxColumn Sel;
        private DataGridViewTextBoxColumn clAssignedNW;
        private DataGridViewTextBoxColumn clStatusNW;
        private DataGridViewTextBoxColumn clTitleNW;
        private DataGridViewTextBoxColumn clObjects;
        private DataGridViewTextBoxColumn clGuid;
        private DataGridViewTextBoxColumn clCreatedBC;
        private DataGridViewTextBoxColumn clTitleBC;
        private DataGridViewTextBoxColumn clAssignedBC;
        private DataGridViewTextBoxColumn clStatusBC;
        private DataGridViewCheckBoxColumn clCheck;
        private DataGridViewTextBoxColumn clClashTestTitle;
        private DataGridViewTextBoxColumn clNrGroupClashes;
        private DataGridViewTextBoxColumn clNrIndividualClashes;
        private DataGridViewTextBoxColumn clClashTestIndex;
    }
}
