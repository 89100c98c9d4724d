using System;
using System.Windows.Forms;

namespace BCF_Manager
{
    public partial class DlgImportIssueProperties : Form
    {
        /// <summary>
        /// Initializes the form elements
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgImportIssueProperties));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.pnlUpdateIssue = new System.Windows.Forms.Panel();
            this.lblAssignedUpdateTo = new System.Windows.Forms.Label();
            this.chckUpdateIssueStatus = new System.Windows.Forms.CheckBox();
            this.chckMapUsersUpdate = new System.Windows.Forms.CheckBox();
            this.chckAllowReopen = new System.Windows.Forms.CheckBox();
            this.cmbUpdateAssignedTo = new System.Windows.Forms.ComboBox();
            this.pnlCreateIssue = new System.Windows.Forms.Panel();
            this.txtApprovers = new System.Windows.Forms.TextBox();
            this.lblApprovers = new System.Windows.Forms.Label();
            this.lblDeadlineStar = new System.Windows.Forms.Label();
            this.lblDeadlineValue = new System.Windows.Forms.Label();
            this.btnClearDeadline = new FlatButtonControls.FlatButton();
            this.dtpDeadline = new System.Windows.Forms.DateTimePicker();
            this.lblDeadline = new System.Windows.Forms.Label();
            this.lblMilestoneStar = new System.Windows.Forms.Label();
            this.chkAppendTestnameToTitle = new System.Windows.Forms.CheckBox();
            this.lblPriorityStar = new System.Windows.Forms.Label();
            this.chkCreateComments = new System.Windows.Forms.CheckBox();
            this.lblLabelsStar = new System.Windows.Forms.Label();
            this.chckSaveColored = new System.Windows.Forms.CheckBox();
            this.lblAreaStar = new System.Windows.Forms.Label();
            this.cmbViewpointOptimization = new System.Windows.Forms.ComboBox();
            this.lblTypeStar = new System.Windows.Forms.Label();
            this.lblViewpointOptimization = new System.Windows.Forms.Label();
            this.customField4Star = new System.Windows.Forms.Label();
            this.chckCreateGroupViewpoints = new System.Windows.Forms.CheckBox();
            this.customField3Star = new System.Windows.Forms.Label();
            this.chckUseSVP = new System.Windows.Forms.CheckBox();
            this.customField2Star = new System.Windows.Forms.Label();
            this.cmbArea = new System.Windows.Forms.ComboBox();
            this.customField1Star = new System.Windows.Forms.Label();
            this.cmbMilestone = new System.Windows.Forms.ComboBox();
            this.customField4TextBox = new System.Windows.Forms.TextBox();
            this.lblLabels = new System.Windows.Forms.Label();
            this.customField4Label = new System.Windows.Forms.Label();
            this.lblMilestone = new System.Windows.Forms.Label();
            this.customField3TextBox = new System.Windows.Forms.TextBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.customField3Label = new System.Windows.Forms.Label();
            this.lblArea = new System.Windows.Forms.Label();
            this.customField2ComboBox = new System.Windows.Forms.ComboBox();
            this.cmbPriority = new System.Windows.Forms.ComboBox();
            this.customField2Label = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.customField1ComboBox = new System.Windows.Forms.ComboBox();
            this.cmbAssignedTo = new System.Windows.Forms.ComboBox();
            this.customField1Label = new System.Windows.Forms.Label();
            this.lblAssignedTo = new System.Windows.Forms.Label();
            this.chckMapUsersCreate = new System.Windows.Forms.CheckBox();
            this.cmbLabels = new ComboBoxStyling.FlatComboBox();
            this.cmbVisibility = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.lblVisibility = new System.Windows.Forms.Label();
            this.txtLabels = new System.Windows.Forms.TextBox();
            this.txtDescriptionPrefix = new System.Windows.Forms.TextBox();
            this.lblDescriptionPrefix = new System.Windows.Forms.Label();
            this.chckCreateIssues = new System.Windows.Forms.CheckBox();
            this.toolTipHandler = new System.Windows.Forms.ToolTip(this.components);
            this.chckUpdateIssues = new System.Windows.Forms.CheckBox();
            this.lblMandatoryFieldsStar = new System.Windows.Forms.Label();
            this.lblMandatoryFields = new System.Windows.Forms.Label();
            this.lblSeparatorUpdate = new System.Windows.Forms.Label();
            this.lblSeparatorCreate = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlUpdateIssue.SuspendLayout();
            this.pnlCreateIssue.SuspendLayout();
            this.SuspendLayout();
            //
            // btnCancel
            //
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(1216, 449);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 29);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // btnOk
            //
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(1322, 449);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0, 12, 12, 12);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(94, 29);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnOkClick);
            //
            // pnlUpdateIssue
            //
            this.pnlUpdateIssue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlUpdateIssue.Controls.Add(this.lblAssignedUpdateTo);
            this.pnlUpdateIssue.Controls.Add(this.chckUpdateIssueStatus);
            this.pnlUpdateIssue.Controls.Add(this.chckMapUsersUpdate);
            this.pnlUpdateIssue.Controls.Add(this.chckAllowReopen);
            this.pnlUpdateIssue.Controls.Add(this.cmbUpdateAssignedTo);
            this.pnlUpdateIssue.Location = new System.Drawing.Point(28, 388);
            this.pnlUpdateIssue.Margin = new System.Windows.Forms.Padding(0);
            this.pnlUpdateIssue.Name = "pnlUpdateIssue";
            this.pnlUpdateIssue.Size = new System.Drawing.Size(1376, 48);
            this.pnlUpdateIssue.TabIndex = 3;
            //
            // lblAssignedUpdateTo
            //
            this.lblAssignedUpdateTo.Location = new System.Drawing.Point(284, 13);
            this.lblAssignedUpdateTo.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.lblAssignedUpdateTo.Name = "lblAssignedUpdateTo";
            this.lblAssignedUpdateTo.Size = new System.Drawing.Size(139, 16);
            this.lblAssignedUpdateTo.TabIndex = 319;
            this.lblAssignedUpdateTo.Text = "Assigned to:";
            this.lblAssignedUpdateTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // chckUpdateIssueStatus
            //
            this.chckUpdateIssueStatus.Checked = true;
            this.chckUpdateIssueStatus.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckUpdateIssueStatus.Location = new System.Drawing.Point(791, 11);
            this.chckUpdateIssueStatus.Margin = new System.Windows.Forms.Padding(4);
            this.chckUpdateIssueStatus.Name = "chckUpdateIssueStatus";
            this.chckUpdateIssueStatus.Size = new System.Drawing.Size(219, 21);
            this.chckUpdateIssueStatus.TabIndex = 3;
            this.chckUpdateIssueStatus.Text = "List open issues as closed?";
            this.chckUpdateIssueStatus.UseVisualStyleBackColor = true;
            //
            // chckMapUsersUpdate
            //
            this.chckMapUsersUpdate.Checked = true;
            this.chckMapUsersUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckMapUsersUpdate.Location = new System.Drawing.Point(59, 11);
            this.chckMapUsersUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.chckMapUsersUpdate.Name = "chckMapUsersUpdate";
            this.chckMapUsersUpdate.Size = new System.Drawing.Size(219, 21);
            this.chckMapUsersUpdate.TabIndex = 0;
            this.chckMapUsersUpdate.Text = "Apply username mapping, if present";
            this.chckMapUsersUpdate.UseVisualStyleBackColor = true;
            //
            // chckAllowReopen
            //
            this.chckAllowReopen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chckAllowReopen.Location = new System.Drawing.Point(1158, 11);
            this.chckAllowReopen.Margin = new System.Windows.Forms.Padding(4);
            this.chckAllowReopen.Name = "chckAllowReopen";
            this.chckAllowReopen.Size = new System.Drawing.Size(215, 21);
            this.chckAllowReopen.TabIndex = 4;
            this.chckAllowReopen.Text = "Reopen already closed issue";
            this.chckAllowReopen.UseVisualStyleBackColor = true;
            this.chckAllowReopen.CheckedChanged += new System.EventHandler(this.OnUpdateIssueStatusChanged);
            //
            // cmbUpdateAssignedTo
            //
            this.cmbUpdateAssignedTo.DropDownWidth = 200;
            this.cmbUpdateAssignedTo.FormattingEnabled = true;
            this.cmbUpdateAssignedTo.Location = new System.Drawing.Point(425, 9);
            this.cmbUpdateAssignedTo.Margin = new System.Windows.Forms.Padding(0);
            this.cmbUpdateAssignedTo.Name = "cmbUpdateAssignedTo";
            this.cmbUpdateAssignedTo.Size = new System.Drawing.Size(218, 24);
            this.cmbUpdateAssignedTo.TabIndex = 2;
            //
            // pnlCreateIssue
            //
            this.pnlCreateIssue.Controls.Add(this.txtApprovers);
            this.pnlCreateIssue.Controls.Add(this.lblApprovers);
            this.pnlCreateIssue.Controls.Add(this.lblDeadlineStar);
            this.pnlCreateIssue.Controls.Add(this.lblDeadlineValue);
            this.pnlCreateIssue.Controls.Add(this.btnClearDeadline);
            this.pnlCreateIssue.Controls.Add(this.dtpDeadline);
            this.pnlCreateIssue.Controls.Add(this.lblDeadline);
            this.pnlCreateIssue.Controls.Add(this.lblMilestoneStar);
            this.pnlCreateIssue.Controls.Add(this.chkAppendTestnameToTitle);
            this.pnlCreateIssue.Controls.Add(this.lblPriorityStar);
            this.pnlCreateIssue.Controls.Add(this.chkCreateComments);
            this.pnlCreateIssue.Controls.Add(this.lblLabelsStar);
            this.pnlCreateIssue.Controls.Add(this.chckSaveColored);
            this.pnlCreateIssue.Controls.Add(this.lblAreaStar);
            this.pnlCreateIssue.Controls.Add(this.cmbViewpointOptimization);
            this.pnlCreateIssue.Controls.Add(this.lblTypeStar);
            this.pnlCreateIssue.Controls.Add(this.lblViewpointOptimization);
            this.pnlCreateIssue.Controls.Add(this.customField4Star);
            this.pnlCreateIssue.Controls.Add(this.chckCreateGroupViewpoints);
            this.pnlCreateIssue.Controls.Add(this.customField3Star);
            this.pnlCreateIssue.Controls.Add(this.chckUseSVP);
            this.pnlCreateIssue.Controls.Add(this.customField2Star);
            this.pnlCreateIssue.Controls.Add(this.cmbArea);
            this.pnlCreateIssue.Controls.Add(this.customField1Star);
            this.pnlCreateIssue.Controls.Add(this.cmbMilestone);
            this.pnlCreateIssue.Controls.Add(this.customField4TextBox);
            this.pnlCreateIssue.Controls.Add(this.lblLabels);
            this.pnlCreateIssue.Controls.Add(this.customField4Label);
            this.pnlCreateIssue.Controls.Add(this.lblMilestone);
            this.pnlCreateIssue.Controls.Add(this.customField3TextBox);
            this.pnlCreateIssue.Controls.Add(this.cmbType);
            this.pnlCreateIssue.Controls.Add(this.customField3Label);
            this.pnlCreateIssue.Controls.Add(this.lblArea);
            this.pnlCreateIssue.Controls.Add(this.customField2ComboBox);
            this.pnlCreateIssue.Controls.Add(this.cmbPriority);
            this.pnlCreateIssue.Controls.Add(this.customField2Label);
            this.pnlCreateIssue.Controls.Add(this.lblPriority);
            this.pnlCreateIssue.Controls.Add(this.customField1ComboBox);
            this.pnlCreateIssue.Controls.Add(this.cmbAssignedTo);
            this.pnlCreateIssue.Controls.Add(this.customField1Label);
            this.pnlCreateIssue.Controls.Add(this.lblAssignedTo);
            this.pnlCreateIssue.Controls.Add(this.chckMapUsersCreate);
            this.pnlCreateIssue.Controls.Add(this.cmbLabels);
            this.pnlCreateIssue.Controls.Add(this.cmbVisibility);
            this.pnlCreateIssue.Controls.Add(this.lblType);
            this.pnlCreateIssue.Controls.Add(this.lblVisibility);
            this.pnlCreateIssue.Controls.Add(this.txtLabels);
            this.pnlCreateIssue.Controls.Add(this.txtDescriptionPrefix);
            this.pnlCreateIssue.Controls.Add(this.lblDescriptionPrefix);
            this.pnlCreateIssue.Location = new System.Drawing.Point(28, 34);
            this.pnlCreateIssue.Margin = new System.Windows.Forms.Padding(0, 12, 0, 12);
            this.pnlCreateIssue.Name = "pnlCreateIssue";
            this.pnlCreateIssue.Size = new System.Drawing.Size(1376, 326);
            this.pnlCreateIssue.TabIndex = 1;
            //
            // txtApprovers
            //
            this.txtApprovers.AccessibleName = "txtApprovers";
            this.txtApprovers.Location = new System.Drawing.Point(1158, 189);
            this.txtApprovers.Margin = new System.Windows.Forms.Padding(6);
            this.txtApprovers.Multiline = true;
            this.txtApprovers.Name = "txtApprovers";
            this.txtApprovers.ReadOnly = true;
            this.txtApprovers.Size = new System.Drawing.Size(218, 58);
            this.txtApprovers.TabIndex = 342;
            this.txtApprovers.TabStop = false;
            //
            // lblApprovers
            //
            this.lblApprovers.AccessibleName = "lblApprovers";
            this.lblApprovers.Location = new System.Drawing.Point(1012, 191);
            this.lblApprovers.Margin = new System.Windows.Forms.Padding(6);
            this.lblApprovers.Name = "lblApprovers";
            this.lblApprovers.Size = new System.Drawing.Size(135, 16);
            this.lblApprovers.TabIndex = 341;
            this.lblApprovers.Text = "Approvers:";
            this.lblApprovers.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // lblDeadlineStar
            //
            this.lblDeadlineStar.AccessibleName = "lblDeadlineStar";
            this.lblDeadlineStar.BackColor = System.Drawing.Color.Transparent;
            this.lblDeadlineStar.ForeColor = System.Drawing.Color.Red;
            this.lblDeadlineStar.Location = new System.Drawing.Point(1145, 52);
            this.lblDeadlineStar.Margin = new System.Windows.Forms.Padding(0);
            this.lblDeadlineStar.Name = "lblDeadlineStar";
            this.lblDeadlineStar.Size = new System.Drawing.Size(10, 16);
            this.lblDeadlineStar.TabIndex = 340;
            this.lblDeadlineStar.Text = "*";
            //
            // lblDeadlineValue
            //
            this.lblDeadlineValue.AccessibleName = "lblDeadlineValue";
            this.lblDeadlineValue.BackColor = System.Drawing.SystemColors.Window;
            this.lblDeadlineValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDeadlineValue.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblDeadlineValue.Location = new System.Drawing.Point(1158, 48);
            this.lblDeadlineValue.Margin = new System.Windows.Forms.Padding(6);
            this.lblDeadlineValue.Name = "lblDeadlineValue";
            this.lblDeadlineValue.Size = new System.Drawing.Size(161, 24);
            this.lblDeadlineValue.TabIndex = 337;
            this.lblDeadlineValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDeadlineValue.Click += new System.EventHandler(this.OnDeadlineValueClick);
            //
            // btnClearDeadline
            //
            this.btnClearDeadline.AccessibleName = "btnClearDeadline";
            this.btnClearDeadline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearDeadline.BackgroundImage = global::BCF_Manager.Properties.Resources.clear_date;
            this.btnClearDeadline.Location = new System.Drawing.Point(1348, 47);
            this.btnClearDeadline.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnClearDeadline.Name = "btnClearDeadline";
            this.btnClearDeadline.Size = new System.Drawing.Size(28, 28);
            this.btnClearDeadline.TabIndex = 6;
            this.btnClearDeadline.UseVisualStyleBackColor = true;
            this.btnClearDeadline.Click += new System.EventHandler(this.OnClearDeadlineClick);
            //
            // dtpDeadline
            //
            this.dtpDeadline.AccessibleName = "dtpDeadline";
            this.dtpDeadline.Location = new System.Drawing.Point(1158, 48);
            this.dtpDeadline.Margin = new System.Windows.Forms.Padding(4);
            this.dtpDeadline.MaxDate = new System.DateTime(2038, 1, 18, 0, 0, 0, 0);
            this.dtpDeadline.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dtpDeadline.Name = "dtpDeadline";
            this.dtpDeadline.Size = new System.Drawing.Size(180, 22);
            this.dtpDeadline.TabIndex = 5;
            this.dtpDeadline.TabStop = false;
            this.dtpDeadline.CloseUp += new System.EventHandler(this.OnDeadlineCloseUp);
            this.dtpDeadline.DropDown += new System.EventHandler(this.OnDeadlineDropDown);
            this.dtpDeadline.ValueChanged += new System.EventHandler(this.OnDeadlinePickerValueChanged);
            //
            // lblDeadline
            //
            this.lblDeadline.AccessibleName = "lblDeadline";
            this.lblDeadline.Location = new System.Drawing.Point(1012, 52);
            this.lblDeadline.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.lblDeadline.Name = "lblDeadline";
            this.lblDeadline.Size = new System.Drawing.Size(135, 16);
            this.lblDeadline.TabIndex = 336;
            this.lblDeadline.Text = "Deadline";
            this.lblDeadline.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // lblMilestoneStar
            //
            this.lblMilestoneStar.AccessibleName = "lblMilestoneStar";
            this.lblMilestoneStar.BackColor = System.Drawing.Color.Transparent;
            this.lblMilestoneStar.ForeColor = System.Drawing.Color.Red;
            this.lblMilestoneStar.Location = new System.Drawing.Point(779, 52);
            this.lblMilestoneStar.Margin = new System.Windows.Forms.Padding(0);
            this.lblMilestoneStar.Name = "lblMilestoneStar";
            this.lblMilestoneStar.Size = new System.Drawing.Size(10, 16);
            this.lblMilestoneStar.TabIndex = 335;
            this.lblMilestoneStar.Text = "*";
            //
            // chkAppendTestnameToTitle
            //
            this.chkAppendTestnameToTitle.AutoSize = true;
            this.chkAppendTestnameToTitle.Checked = true;
            this.chkAppendTestnameToTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAppendTestnameToTitle.Location = new System.Drawing.Point(59, 8);
            this.chkAppendTestnameToTitle.Margin = new System.Windows.Forms.Padding(0);
            this.chkAppendTestnameToTitle.Name = "chkAppendTestnameToTitle";
            this.chkAppendTestnameToTitle.Size = new System.Drawing.Size(200, 21);
            this.chkAppendTestnameToTitle.TabIndex = 16;
            this.chkAppendTestnameToTitle.Text = "Append test name to Title";
            this.chkAppendTestnameToTitle.UseVisualStyleBackColor = true;
            //
            // lblPriorityStar
            //
            this.lblPriorityStar.AccessibleName = "lblPriorityStar";
            this.lblPriorityStar.BackColor = System.Drawing.Color.Transparent;
            this.lblPriorityStar.ForeColor = System.Drawing.Color.Red;
            this.lblPriorityStar.Location = new System.Drawing.Point(1145, 97);
            this.lblPriorityStar.Margin = new System.Windows.Forms.Padding(0);
            this.lblPriorityStar.Name = "lblPriorityStar";
            this.lblPriorityStar.Size = new System.Drawing.Size(10, 16);
            this.lblPriorityStar.TabIndex = 334;
            this.lblPriorityStar.Text = "*";
            //
            // chkCreateComments
            //
            this.chkCreateComments.AutoSize = true;
            this.chkCreateComments.Checked = true;
            this.chkCreateComments.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreateComments.Location = new System.Drawing.Point(59, 279);
            this.chkCreateComments.Margin = new System.Windows.Forms.Padding(4);
            this.chkCreateComments.Name = "chkCreateComments";
            this.chkCreateComments.Size = new System.Drawing.Size(137, 21);
            this.chkCreateComments.TabIndex = 14;
            this.chkCreateComments.Text = "Create comments?";
            this.chkCreateComments.UseVisualStyleBackColor = true;
            //
            // lblLabelsStar
            //
            this.lblLabelsStar.AccessibleName = "lblLabelsStar";
            this.lblLabelsStar.BackColor = System.Drawing.Color.Transparent;
            this.lblLabelsStar.ForeColor = System.Drawing.Color.Red;
            this.lblLabelsStar.Location = new System.Drawing.Point(118, 97);
            this.lblLabelsStar.Margin = new System.Windows.Forms.Padding(0);
            this.lblLabelsStar.Name = "lblLabelsStar";
            this.lblLabelsStar.Size = new System.Drawing.Size(10, 16);
            this.lblLabelsStar.TabIndex = 333;
            this.lblLabelsStar.Text = "*";
            //
            // chckSaveColored
            //
            this.chckSaveColored.Location = new System.Drawing.Point(791, 306);
            this.chckSaveColored.Margin = new System.Windows.Forms.Padding(4);
            this.chckSaveColored.Name = "chckSaveColored";
            this.chckSaveColored.Size = new System.Drawing.Size(215, 20);
            this.chckSaveColored.TabIndex = 20;
            this.chckSaveColored.Text = "Save imported viewpoints";
            this.chckSaveColored.UseVisualStyleBackColor = true;
            this.chckSaveColored.Visible = false;
            //
            // lblAreaStar
            //
            this.lblAreaStar.AccessibleName = "lblAreaStar";
            this.lblAreaStar.BackColor = System.Drawing.Color.Transparent;
            this.lblAreaStar.ForeColor = System.Drawing.Color.Red;
            this.lblAreaStar.Location = new System.Drawing.Point(1145, 8);
            this.lblAreaStar.Margin = new System.Windows.Forms.Padding(0);
            this.lblAreaStar.Name = "lblAreaStar";
            this.lblAreaStar.Size = new System.Drawing.Size(10, 16);
            this.lblAreaStar.TabIndex = 332;
            this.lblAreaStar.Text = "*";
            //
            // cmbViewpointOptimization
            //
            this.cmbViewpointOptimization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbViewpointOptimization.Enabled = false;
            this.cmbViewpointOptimization.FormattingEnabled = true;
            this.cmbViewpointOptimization.Items.AddRange(new object[] {
            "as loaded",
            "optimize and removed all hidden objects",
            "optimize, but keep all hidden objects"});
            this.cmbViewpointOptimization.Location = new System.Drawing.Point(1158, 276);
            this.cmbViewpointOptimization.Margin = new System.Windows.Forms.Padding(2);
            this.cmbViewpointOptimization.Name = "cmbViewpointOptimization";
            this.cmbViewpointOptimization.Size = new System.Drawing.Size(218, 24);
            this.cmbViewpointOptimization.TabIndex = 19;
            //
            // lblTypeStar
            //
            this.lblTypeStar.AccessibleName = "lblTypeStar";
            this.lblTypeStar.BackColor = System.Drawing.Color.Transparent;
            this.lblTypeStar.ForeColor = System.Drawing.Color.Red;
            this.lblTypeStar.Location = new System.Drawing.Point(779, 97);
            this.lblTypeStar.Margin = new System.Windows.Forms.Padding(0);
            this.lblTypeStar.Name = "lblTypeStar";
            this.lblTypeStar.Size = new System.Drawing.Size(10, 16);
            this.lblTypeStar.TabIndex = 331;
            this.lblTypeStar.Text = "*";
            //
            // lblViewpointOptimization
            //
            this.lblViewpointOptimization.BackColor = System.Drawing.Color.Transparent;
            this.lblViewpointOptimization.Location = new System.Drawing.Point(1012, 278);
            this.lblViewpointOptimization.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblViewpointOptimization.Name = "lblViewpointOptimization";
            this.lblViewpointOptimization.Size = new System.Drawing.Size(135, 21);
            this.lblViewpointOptimization.TabIndex = 58;
            this.lblViewpointOptimization.Text = "Viewpoint optimization:";
            this.lblViewpointOptimization.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // customField4Star
            //
            this.customField4Star.AccessibleName = "customField4Star";
            this.customField4Star.BackColor = System.Drawing.Color.Transparent;
            this.customField4Star.ForeColor = System.Drawing.Color.Red;
            this.customField4Star.Location = new System.Drawing.Point(631, 191);
            this.customField4Star.Margin = new System.Windows.Forms.Padding(0);
            this.customField4Star.Name = "customField4Star";
            this.customField4Star.Size = new System.Drawing.Size(10, 16);
            this.customField4Star.TabIndex = 330;
            this.customField4Star.Text = "*";
            //
            // chckCreateGroupViewpoints
            //
            this.chckCreateGroupViewpoints.AutoSize = true;
            this.chckCreateGroupViewpoints.Location = new System.Drawing.Point(425, 279);
            this.chckCreateGroupViewpoints.Margin = new System.Windows.Forms.Padding(0);
            this.chckCreateGroupViewpoints.Name = "chckCreateGroupViewpoints";
            this.chckCreateGroupViewpoints.Size = new System.Drawing.Size(216, 21);
            this.chckCreateGroupViewpoints.TabIndex = 15;
            this.chckCreateGroupViewpoints.Text = "Group created viewpoints";
            this.chckCreateGroupViewpoints.UseVisualStyleBackColor = true;
            //
            // customField3Star
            //
            this.customField3Star.AccessibleName = "customField3Star";
            this.customField3Star.BackColor = System.Drawing.Color.Transparent;
            this.customField3Star.ForeColor = System.Drawing.Color.Red;
            this.customField3Star.Location = new System.Drawing.Point(118, 191);
            this.customField3Star.Margin = new System.Windows.Forms.Padding(0);
            this.customField3Star.Name = "customField3Star";
            this.customField3Star.Size = new System.Drawing.Size(10, 16);
            this.customField3Star.TabIndex = 329;
            this.customField3Star.Text = "*";
            //
            // chckUseSVP
            //
            this.chckUseSVP.AutoSize = true;
            this.chckUseSVP.Location = new System.Drawing.Point(791, 279);
            this.chckUseSVP.Margin = new System.Windows.Forms.Padding(0);
            this.chckUseSVP.Name = "chckUseSVP";
            this.chckUseSVP.Size = new System.Drawing.Size(166, 21);
            this.chckUseSVP.TabIndex = 18;
            this.chckUseSVP.Text = "Use shared view point";
            this.chckUseSVP.UseVisualStyleBackColor = true;
            this.chckUseSVP.CheckedChanged += new System.EventHandler(this.OnUseSavedViewpointsChanged);
            //
            // customField2Star
            //
            this.customField2Star.AccessibleName = "customField2Star";
            this.customField2Star.BackColor = System.Drawing.Color.Transparent;
            this.customField2Star.ForeColor = System.Drawing.Color.Red;
            this.customField2Star.Location = new System.Drawing.Point(631, 148);
            this.customField2Star.Margin = new System.Windows.Forms.Padding(0);
            this.customField2Star.Name = "customField2Star";
            this.customField2Star.Size = new System.Drawing.Size(10, 16);
            this.customField2Star.TabIndex = 328;
            this.customField2Star.Text = "*";
            //
            // cmbArea
            //
            this.cmbArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbArea.FormattingEnabled = true;
            this.cmbArea.Location = new System.Drawing.Point(1158, 4);
            this.cmbArea.Margin = new System.Windows.Forms.Padding(0);
            this.cmbArea.Name = "cmbArea";
            this.cmbArea.Size = new System.Drawing.Size(218, 24);
            this.cmbArea.TabIndex = 1;
            this.cmbArea.SelectedIndexChanged += new System.EventHandler(this.OnAreaChanged);
            //
            // customField1Star
            //
            this.customField1Star.AccessibleName = "customField1Star";
            this.customField1Star.BackColor = System.Drawing.Color.Transparent;
            this.customField1Star.ForeColor = System.Drawing.Color.Red;
            this.customField1Star.Location = new System.Drawing.Point(118, 148);
            this.customField1Star.Margin = new System.Windows.Forms.Padding(0);
            this.customField1Star.Name = "customField1Star";
            this.customField1Star.Size = new System.Drawing.Size(10, 16);
            this.customField1Star.TabIndex = 327;
            this.customField1Star.Text = "*";
            //
            // cmbMilestone
            //
            this.cmbMilestone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMilestone.FormattingEnabled = true;
            this.cmbMilestone.Location = new System.Drawing.Point(791, 48);
            this.cmbMilestone.Margin = new System.Windows.Forms.Padding(0);
            this.cmbMilestone.Name = "cmbMilestone";
            this.cmbMilestone.Size = new System.Drawing.Size(218, 24);
            this.cmbMilestone.TabIndex = 4;
            this.cmbMilestone.SelectedIndexChanged += new System.EventHandler(this.OnDeadlineChanged);
            //
            // customField4TextBox
            //
            this.customField4TextBox.Location = new System.Drawing.Point(644, 189);
            this.customField4TextBox.Margin = new System.Windows.Forms.Padding(6);
            this.customField4TextBox.MaxLength = 1024;
            this.customField4TextBox.Multiline = true;
            this.customField4TextBox.Name = "customField4TextBox";
            this.customField4TextBox.Size = new System.Drawing.Size(365, 58);
            this.customField4TextBox.TabIndex = 10;
            this.customField4TextBox.TextChanged += new System.EventHandler(this.OnFieldRefresh6);
            //
            // lblLabels
            //
            this.lblLabels.Location = new System.Drawing.Point(21, 97);
            this.lblLabels.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.lblLabels.Name = "lblLabels";
            this.lblLabels.Size = new System.Drawing.Size(100, 16);
            this.lblLabels.TabIndex = 319;
            this.lblLabels.Text = "Labels:";
            this.lblLabels.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // customField4Label
            //
            this.customField4Label.AccessibleName = "customField4Label";
            this.customField4Label.AutoEllipsis = true;
            this.customField4Label.Location = new System.Drawing.Point(501, 191);
            this.customField4Label.Margin = new System.Windows.Forms.Padding(6);
            this.customField4Label.Name = "customField4Label";
            this.customField4Label.Size = new System.Drawing.Size(132, 16);
            this.customField4Label.TabIndex = 326;
            this.customField4Label.Text = "Standard:";
            this.customField4Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblMilestone
            //
            this.lblMilestone.Location = new System.Drawing.Point(645, 53);
            this.lblMilestone.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.lblMilestone.Name = "lblMilestone";
            this.lblMilestone.Size = new System.Drawing.Size(135, 16);
            this.lblMilestone.TabIndex = 316;
            this.lblMilestone.Text = "Milestone:";
            this.lblMilestone.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // customField3TextBox
            //
            this.customField3TextBox.Location = new System.Drawing.Point(132, 189);
            this.customField3TextBox.Margin = new System.Windows.Forms.Padding(6);
            this.customField3TextBox.MaxLength = 1024;
            this.customField3TextBox.Multiline = true;
            this.customField3TextBox.Name = "customField3TextBox";
            this.customField3TextBox.Size = new System.Drawing.Size(365, 58);
            this.customField3TextBox.TabIndex = 9;
            this.customField3TextBox.TextChanged += new System.EventHandler(this.OnFieldRefresh5);
            //
            // cmbType
            //
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.ItemHeight = 16;
            this.cmbType.Items.AddRange(new object[] {
            "Issue",
            "Remark",
            "Comment",
            "Fault"});
            this.cmbType.Location = new System.Drawing.Point(791, 93);
            this.cmbType.Margin = new System.Windows.Forms.Padding(0);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(218, 24);
            this.cmbType.TabIndex = 0;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.OnFieldRefresh1);
            //
            // customField3Label
            //
            this.customField3Label.AccessibleName = "customField3Label";
            this.customField3Label.AutoEllipsis = true;
            this.customField3Label.Location = new System.Drawing.Point(4, 191);
            this.customField3Label.Margin = new System.Windows.Forms.Padding(6);
            this.customField3Label.Name = "customField3Label";
            this.customField3Label.Size = new System.Drawing.Size(117, 16);
            this.customField3Label.TabIndex = 325;
            this.customField3Label.Text = "Reference Document:";
            this.customField3Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblArea
            //
            this.lblArea.Location = new System.Drawing.Point(1012, 8);
            this.lblArea.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(135, 16);
            this.lblArea.TabIndex = 315;
            this.lblArea.Text = "Area:";
            this.lblArea.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // customField2ComboBox
            //
            this.customField2ComboBox.AccessibleName = "customField2ComboBox";
            this.customField2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.customField2ComboBox.FormattingEnabled = true;
            this.customField2ComboBox.Items.AddRange(new object[] {
            "High",
            "Medium",
            "Low",
            "Unassigned"});
            this.customField2ComboBox.Location = new System.Drawing.Point(644, 144);
            this.customField2ComboBox.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.customField2ComboBox.Name = "customField2ComboBox";
            this.customField2ComboBox.Size = new System.Drawing.Size(365, 24);
            this.customField2ComboBox.TabIndex = 8;
            this.customField2ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnFieldRefresh4);
            //
            // cmbPriority
            //
            this.cmbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriority.FormattingEnabled = true;
            this.cmbPriority.Items.AddRange(new object[] {
            "High",
            "Medium",
            "Low",
            "Unassigned"});
            this.cmbPriority.Location = new System.Drawing.Point(1158, 93);
            this.cmbPriority.Margin = new System.Windows.Forms.Padding(0);
            this.cmbPriority.Name = "cmbPriority";
            this.cmbPriority.Size = new System.Drawing.Size(218, 24);
            this.cmbPriority.TabIndex = 3;
            this.cmbPriority.SelectedIndexChanged += new System.EventHandler(this.OnFieldRefresh2);
            //
            // customField2Label
            //
            this.customField2Label.AccessibleName = "customField2Label";
            this.customField2Label.AutoEllipsis = true;
            this.customField2Label.Location = new System.Drawing.Point(501, 148);
            this.customField2Label.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.customField2Label.Name = "customField2Label";
            this.customField2Label.Size = new System.Drawing.Size(132, 16);
            this.customField2Label.TabIndex = 324;
            this.customField2Label.Text = "Issue Type:";
            this.customField2Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblPriority
            //
            this.lblPriority.Location = new System.Drawing.Point(1012, 97);
            this.lblPriority.Margin = new System.Windows.Forms.Padding(6);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(135, 16);
            this.lblPriority.TabIndex = 317;
            this.lblPriority.Text = "Priority:";
            this.lblPriority.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // customField1ComboBox
            //
            this.customField1ComboBox.AccessibleName = "customField1ComboBox";
            this.customField1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.customField1ComboBox.FormattingEnabled = true;
            this.customField1ComboBox.Items.AddRange(new object[] {
            "High",
            "Medium",
            "Low",
            "Unassigned"});
            this.customField1ComboBox.Location = new System.Drawing.Point(132, 144);
            this.customField1ComboBox.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.customField1ComboBox.Name = "customField1ComboBox";
            this.customField1ComboBox.Size = new System.Drawing.Size(365, 24);
            this.customField1ComboBox.TabIndex = 7;
            this.customField1ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnFieldRefresh3);
            //
            // cmbAssignedTo
            //
            this.cmbAssignedTo.DropDownWidth = 200;
            this.cmbAssignedTo.FormattingEnabled = true;
            this.cmbAssignedTo.Location = new System.Drawing.Point(791, 4);
            this.cmbAssignedTo.Margin = new System.Windows.Forms.Padding(0);
            this.cmbAssignedTo.Name = "cmbAssignedTo";
            this.cmbAssignedTo.Size = new System.Drawing.Size(218, 24);
            this.cmbAssignedTo.Sorted = true;
            this.cmbAssignedTo.TabIndex = 13;
            this.cmbAssignedTo.SelectedIndexChanged += new System.EventHandler(this.OnAssignedToSelectedIndexChanged);
            //
            // customField1Label
            //
            this.customField1Label.AccessibleName = "lblPriority";
            this.customField1Label.AutoEllipsis = true;
            this.customField1Label.Location = new System.Drawing.Point(4, 148);
            this.customField1Label.Margin = new System.Windows.Forms.Padding(6);
            this.customField1Label.Name = "customField1Label";
            this.customField1Label.Size = new System.Drawing.Size(117, 16);
            this.customField1Label.TabIndex = 323;
            this.customField1Label.Text = "Process Phase:";
            this.customField1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblAssignedTo
            //
            this.lblAssignedTo.Location = new System.Drawing.Point(645, 9);
            this.lblAssignedTo.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.lblAssignedTo.Name = "lblAssignedTo";
            this.lblAssignedTo.Size = new System.Drawing.Size(135, 16);
            this.lblAssignedTo.TabIndex = 318;
            this.lblAssignedTo.Text = "Assigned to:";
            this.lblAssignedTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // chckMapUsersCreate
            //
            this.chckMapUsersCreate.Checked = true;
            this.chckMapUsersCreate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckMapUsersCreate.Location = new System.Drawing.Point(425, 8);
            this.chckMapUsersCreate.Margin = new System.Windows.Forms.Padding(0);
            this.chckMapUsersCreate.Name = "chckMapUsersCreate";
            this.chckMapUsersCreate.Size = new System.Drawing.Size(219, 21);
            this.chckMapUsersCreate.TabIndex = 12;
            this.chckMapUsersCreate.Text = "Apply username mapping, if present";
            this.chckMapUsersCreate.UseVisualStyleBackColor = false;
            //
            // cmbLabels
            //
            this.cmbLabels.DisplayMemberColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.cmbLabels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLabels.DropDownWidth = 50;
            this.cmbLabels.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.cmbLabels.FormattingEnabled = true;
            this.cmbLabels.Location = new System.Drawing.Point(621, 93);
            this.cmbLabels.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.cmbLabels.Name = "cmbLabels";
            this.cmbLabels.Size = new System.Drawing.Size(22, 24);
            this.cmbLabels.Sorted = true;
            this.cmbLabels.TabIndex = 320;
            this.cmbLabels.SelectedIndexChanged += new System.EventHandler(this.OnLabelsSelectedIndexChanged);
            //
            // cmbVisibility
            //
            this.cmbVisibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVisibility.FormattingEnabled = true;
            this.cmbVisibility.Location = new System.Drawing.Point(1158, 144);
            this.cmbVisibility.Margin = new System.Windows.Forms.Padding(6);
            this.cmbVisibility.Name = "cmbVisibility";
            this.cmbVisibility.Size = new System.Drawing.Size(218, 24);
            this.cmbVisibility.TabIndex = 11;
            //
            // lblType
            //
            this.lblType.Location = new System.Drawing.Point(645, 97);
            this.lblType.Margin = new System.Windows.Forms.Padding(6);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(135, 16);
            this.lblType.TabIndex = 314;
            this.lblType.Text = "Type:";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblVisibility
            //
            this.lblVisibility.Location = new System.Drawing.Point(1012, 148);
            this.lblVisibility.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.lblVisibility.Name = "lblVisibility";
            this.lblVisibility.Size = new System.Drawing.Size(135, 16);
            this.lblVisibility.TabIndex = 322;
            this.lblVisibility.Text = "Visibility:";
            this.lblVisibility.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // txtLabels
            //
            this.txtLabels.Location = new System.Drawing.Point(132, 93);
            this.txtLabels.Margin = new System.Windows.Forms.Padding(0);
            this.txtLabels.Multiline = true;
            this.txtLabels.Name = "txtLabels";
            this.txtLabels.ReadOnly = true;
            this.txtLabels.Size = new System.Drawing.Size(489, 25);
            this.txtLabels.TabIndex = 2;
            //
            // txtDescriptionPrefix
            //
            this.txtDescriptionPrefix.Location = new System.Drawing.Point(425, 49);
            this.txtDescriptionPrefix.Margin = new System.Windows.Forms.Padding(4);
            this.txtDescriptionPrefix.MaxLength = 50;
            this.txtDescriptionPrefix.Name = "txtDescriptionPrefix";
            this.txtDescriptionPrefix.Size = new System.Drawing.Size(218, 22);
            this.txtDescriptionPrefix.TabIndex = 17;
            //
            // lblDescriptionPrefix
            //
            this.lblDescriptionPrefix.Location = new System.Drawing.Point(278, 51);
            this.lblDescriptionPrefix.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.lblDescriptionPrefix.Name = "lblDescriptionPrefix";
            this.lblDescriptionPrefix.Size = new System.Drawing.Size(144, 18);
            this.lblDescriptionPrefix.TabIndex = 321;
            this.lblDescriptionPrefix.Text = "Prefix for Description:";
            this.lblDescriptionPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // chckCreateIssues
            //
            this.chckCreateIssues.AutoSize = true;
            this.chckCreateIssues.Checked = true;
            this.chckCreateIssues.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckCreateIssues.Location = new System.Drawing.Point(28, 12);
            this.chckCreateIssues.Margin = new System.Windows.Forms.Padding(0);
            this.chckCreateIssues.Name = "chckCreateIssues";
            this.chckCreateIssues.Size = new System.Drawing.Size(218, 21);
            this.chckCreateIssues.TabIndex = 0;
            this.chckCreateIssues.Text = "Create or import issues";
            this.chckCreateIssues.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chckCreateIssues.UseVisualStyleBackColor = false;
            this.chckCreateIssues.CheckedChanged += new System.EventHandler(this.OnCreateIssuesCheckedChanged);
            //
            // chckUpdateIssues
            //
            this.chckUpdateIssues.AutoSize = true;
            this.chckUpdateIssues.Checked = true;
            this.chckUpdateIssues.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckUpdateIssues.Location = new System.Drawing.Point(28, 368);
            this.chckUpdateIssues.Margin = new System.Windows.Forms.Padding(0);
            this.chckUpdateIssues.Name = "chckUpdateIssues";
            this.chckUpdateIssues.Size = new System.Drawing.Size(331, 21);
            this.chckUpdateIssues.TabIndex = 2;
            this.chckUpdateIssues.Text = "Update issues to target list";
            this.chckUpdateIssues.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chckUpdateIssues.UseVisualStyleBackColor = false;
            this.chckUpdateIssues.CheckedChanged += new System.EventHandler(this.OnUpdateIssuesCheckedChanged);
            //
            // lblMandatoryFieldsStar
            //
            this.lblMandatoryFieldsStar.AccessibleName = "lblMandatoryFieldsStar";
            this.lblMandatoryFieldsStar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMandatoryFieldsStar.BackColor = System.Drawing.Color.Transparent;
            this.lblMandatoryFieldsStar.ForeColor = System.Drawing.Color.Red;
            this.lblMandatoryFieldsStar.Location = new System.Drawing.Point(1051, 459);
            this.lblMandatoryFieldsStar.Margin = new System.Windows.Forms.Padding(0);
            this.lblMandatoryFieldsStar.Name = "lblMandatoryFieldsStar";
            this.lblMandatoryFieldsStar.Size = new System.Drawing.Size(10, 16);
            this.lblMandatoryFieldsStar.TabIndex = 115;
            this.lblMandatoryFieldsStar.Text = "*";
            //
            // lblMandatoryFields
            //
            this.lblMandatoryFields.AccessibleName = "lblLabels";
            this.lblMandatoryFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMandatoryFields.AutoSize = true;
            this.lblMandatoryFields.Location = new System.Drawing.Point(1064, 455);
            this.lblMandatoryFields.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.lblMandatoryFields.Name = "lblMandatoryFields";
            this.lblMandatoryFields.Size = new System.Drawing.Size(140, 17);
            this.lblMandatoryFields.TabIndex = 114;
            this.lblMandatoryFields.Text = "(mandatory fields)";
            //
            // lblSeparatorUpdate
            //
            this.lblSeparatorUpdate.AccessibleName = "";
            this.lblSeparatorUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSeparatorUpdate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparatorUpdate.Location = new System.Drawing.Point(531, 379);
            this.lblSeparatorUpdate.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.lblSeparatorUpdate.Name = "lblSeparatorUpdate";
            this.lblSeparatorUpdate.Size = new System.Drawing.Size(871, 2);
            this.lblSeparatorUpdate.TabIndex = 116;
            //
            // lblSeparatorCreate
            //
            this.lblSeparatorCreate.AccessibleName = "";
            this.lblSeparatorCreate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSeparatorCreate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparatorCreate.Location = new System.Drawing.Point(531, 21);
            this.lblSeparatorCreate.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.lblSeparatorCreate.Name = "lblSeparatorCreate";
            this.lblSeparatorCreate.Size = new System.Drawing.Size(871, 2);
            this.lblSeparatorCreate.TabIndex = 1160;
            //
            // btnHelp
            //
            this.btnHelp.AccessibleName = "btnHelp";
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Location = new System.Drawing.Point(12, 449);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(4);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(94, 29);
            this.btnHelp.TabIndex = 118;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.OnHelpClick);
            //
            // ImportIssuePropertiesDialog
            //
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1431, 491);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.lblSeparatorUpdate);
            this.Controls.Add(this.lblSeparatorCreate);
            this.Controls.Add(this.lblMandatoryFieldsStar);
            this.Controls.Add(this.lblMandatoryFields);
            this.Controls.Add(this.chckUpdateIssues);
            this.Controls.Add(this.chckCreateIssues);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlCreateIssue);
            this.Controls.Add(this.pnlUpdateIssue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = GetIcon();
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "ImportIssuePropertiesDialog";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.OnFieldsChanged);
            this.pnlUpdateIssue.ResumeLayout(false);
            this.pnlCreateIssue.ResumeLayout(false);
            this.pnlCreateIssue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
