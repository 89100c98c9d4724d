using System.Drawing;
using System.Windows.Forms;

using BCF_Manager;
using FlatButtonControls;
using ComboBoxStyling;

namespace IssueEditor
{
    // Designer part of the issue dialog: creates the controls declared in IssueEditForm.cs, lays
    // them out and hooks their events. Captions and tooltips come from ApplyLocalizedCaptions,
    // button images from ButtonItem.Apply, and the button row and stars are placed in LayoutControls.
    internal partial class IssueEditForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            const int xA = 0, xB = 358, xC = 716, dx = 123, w = 220;
            this.components = new System.ComponentModel.Container();
            this.toolTip = new ToolTip(this.components);

            // header and title
            this.btnHelp = LayButton("btnHelp", 12, 8);
            this.btnHelp.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.pbFavorites = new PictureBox { Name = "pbFavorites", Location = new Point(111, 13), Size = new Size(16, 16), SizeMode = PictureBoxSizeMode.Zoom, Visible = false, TabStop = false };
            this.lblIssueStatus = new Label { Name = "lblIssueStatus", Location = new Point(111, 13), AutoSize = true };
            this.lblTitle = LayLabel("lblTitle", 12, 51);
            this.lblTitleStar = LayStar("lblTitleStar", 12, 48);
            this.txtSubjectTopic = new TextBox { Name = "txtSubjectTopic", Location = new Point(135, 48), Size = new Size(936, 22), TabIndex = 1 };

            // issue fields
            this.grpIssueTop = new Panel { Name = "grpIssueTop", Location = new Point(12, 80), Size = new Size(1059, 186), TabIndex = 2 };
            this.lblType = LayLabel("lblType", xA, 7);
            this.lblTypeStar = LayStar("lblTypeStar", xA, 4);
            this.cmbType = LayCombo("cmbType", xA + dx, 4);
            this.lblAssignedTo = LayLabel("lblAssignedTo", xB, 7);
            this.lblAssignedToStar = LayStar("lblAssignedToStar", xB, 4);
            this.cmbAssignedTo = LayCombo("cmbAssignedTo", xB + dx, 4);
            this.lblArea = LayLabel("lblArea", xC, 7);
            this.lblAreaStar = LayStar("lblAreaStar", xC, 4);
            this.cmbArea = LayCombo("cmbArea", xC + dx, 4);
            this.lblPriority = LayLabel("lblPriority", xA, 43);
            this.lblPriorityStar = LayStar("lblPriorityStar", xA, 40);
            this.cmbPriority = LayCombo("cmbPriority", xA + dx, 40);
            this.lblMilestone = LayLabel("lblMilestone", xB, 43);
            this.lblMilestoneStar = LayStar("lblMilestoneStar", xB, 40);
            this.cmbMilestone = LayCombo("cmbMilestone", xB + dx, 40);
            this.lblDeadline = LayLabel("lblDeadline", xC, 43);
            this.lblDeadlineStar = LayStar("lblDeadlineStar", xC, 40);
            this.lblDeadlineValue = new Label { Name = "lblDeadlineValue", Location = new Point(xC + dx, 43), Size = new Size(90, 16), Cursor = Cursors.Hand, Visible = false };
            this.dtpDeadline = new DateTimePicker { Name = "dtpDeadline", Location = new Point(xC + dx, 40), Size = new Size(186, 22), Format = DateTimePickerFormat.Short };
            this.btnClearDeadline = new FlatButton { Name = "btnClearDeadline", Location = new Point(xC + dx + 192, 39), Size = new Size(28, 24), FlatStyle = FlatStyle.Flat };
            this.lblLabels = LayLabel("lblLabels", xA, 79);
            this.lblLabelsStar = LayStar("lblLabelsStar", xA, 76);
            this.pnlLabels = new Panel { Name = "pnlLabels", Location = new Point(xA + dx, 76), Size = new Size(xB + dx + w - xA - dx, 26), BorderStyle = BorderStyle.FixedSingle };
            this.richTextLabels = new RichTextBox { Name = "richTextLabels", Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, ReadOnly = true, ScrollBars = RichTextBoxScrollBars.None, BackColor = SystemColors.Window };
            this.cmbLabels = new ImagedComboBox { Name = "cmbLabels", Dock = DockStyle.Right, Width = 22, DropDownWidth = 220 };
            this.lblVisibility = LayLabel("lblVisibility", xC, 79);
            this.cmbVisibility = LayCombo("cmbVisibility", xC + dx, 76);
            this.customField1Label = LayLabel("customField1Label", xA, 115);
            this.customField1Star = LayStar("customField1Star", xA, 112);
            this.customField1ComboBox = LayCombo("customField1ComboBox", xA + dx, 112);
            this.customField2Label = LayLabel("customField2Label", xB, 115);
            this.customField2Star = LayStar("customField2Star", xB, 112);
            this.customField2ComboBox = LayCombo("customField2ComboBox", xB + dx, 112);
            this.customField3Label = LayLabel("customField3Label", xA, 151);
            this.customField3Star = LayStar("customField3Star", xA, 148);
            this.customField3TextBox = new TextBox { Name = "customField3TextBox", Location = new Point(xA + dx, 148), Size = new Size(w, 22) };
            this.customField4Label = LayLabel("customField4Label", xB, 151);
            this.customField4Star = LayStar("customField4Star", xB, 148);
            this.customField4TextBox = new TextBox { Name = "customField4TextBox", Location = new Point(xB + dx, 148), Size = new Size(w, 22) };

            // description, notified users and approvers
            this.grpIssueBottom = new Panel { Name = "grpIssueBottom", Location = new Point(12, 274), Size = new Size(1059, 130), TabIndex = 3 };
            this.lblDescription = LayLabel("lblDescription", xA, 4);
            this.txtDescription = new TextBox { Name = "txtDescription", Location = new Point(xA + dx, 4), Size = new Size(xB + dx + w - xA - dx, 120), Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };
            this.lblNotification = LayLabel("lblNotification", xC, 4);
            this.txtNotification = new TextBox { Name = "txtNotification", Location = new Point(xC + dx, 4), Size = new Size(w - 22, 56), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            this.cmbNotification = new FlatComboBox { Name = "cmbNotification", Location = new Point(xC + dx + w - 22, 4), Size = new Size(22, 21), DropDownWidth = 220, DropDownStyle = ComboBoxStyle.DropDownList, DrawMode = DrawMode.OwnerDrawFixed };
            this.lblApprovers = LayLabel("lblApprovers", xC, 68);
            this.txtApprovers = new TextBox { Name = "txtApprovers", Location = new Point(xC + dx, 68), Size = new Size(w - 22, 56), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            this.cmbApprovers = new FlatComboBox { Name = "cmbApprovers", Location = new Point(xC + dx + w - 22, 68), Size = new Size(22, 21), DropDownWidth = 220, DropDownStyle = ComboBoxStyle.DropDownList, DrawMode = DrawMode.OwnerDrawFixed };

            // comment and snapshot
            this.grpCommentSnapshot = new Panel { Name = "grpCommentSnapshot", Location = new Point(12, 412), Size = new Size(1059, 170), TabIndex = 4 };
            this.lblComment = LayLabel("lblComment", xA, 4);
            this.txtComment = new TextBox { Name = "txtComment", Location = new Point(xA + dx, 4), Size = new Size(xB + dx + w - xA - dx, 120), Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };
            this.pictPreview = new PictureBox { Name = "pictPreview", Location = new Point(xC + dx, 4), Size = new Size(176, 105), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle, TabStop = false };
            this.btnTakeSnapshot = LaySnapshotButton("btnTakeSnapshot", xC + dx, 114);
            this.btnChangeSnapshot = LaySnapshotButton("btnChangeSnapshot", xC + dx + 32, 114);
            this.btnPasteSnapshot = LaySnapshotButton("btnPasteSnapshot", xC + dx + 64, 114);
            this.btnEditSnapshot = LaySnapshotButton("btnEditSnapshot", xC + dx + 96, 114);
            this.btnDeleteSnapshot = LaySnapshotButton("btnDeleteSnapshot", xC + dx + 128, 114);
            this.lblLinkObjects = LayLabel("lblLinkObjects", xA, 139);
            this.cmbLinkObjects = LayCombo("cmbLinkObjects", xA + dx, 136);
            this.chckSaveSelection = new CheckBox { Name = "chckSaveSelection", Location = new Point(xB, 137), Size = new Size(170, 20) };
            this.chckSaveColored = new CheckBox { Name = "chckSaveColored", Location = new Point(xB + 180, 137), Size = new Size(170, 20) };

            // button row; LayoutButtons right-aligns it to the comment group
            this.lblMandatoryFieldsStar = LayStar("lblMandatoryFieldsStar", 12, 598);
            this.lblMandatoryFields = new Label { Name = "lblMandatoryFields", Location = new Point(24, 598), AutoSize = true };
            this.btnOk = LayButton("btnOk", 0, 592);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnSetResolved = LayButton("btnSetResolved", 0, 592);
            this.btnResolveAndClose = LayButton("btnResolveAndClose", 0, 592);
            this.btnSetActive = LayButton("btnSetActive", 0, 592);
            this.btnSetClosed = LayButton("btnSetClosed", 0, 592);
            this.btnSetReopen = LayButton("btnSetReopen", 0, 592);
            this.btnSetApproved = LayButton("btnSetApproved", 0, 592);
            this.btnSetDisapproved = LayButton("btnSetDisapproved", 0, 592);
            this.btnCancel = LayButton("btnCancel", 0, 592);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnSetResolved.DialogResult = this.btnResolveAndClose.DialogResult = this.btnSetActive.DialogResult = this.btnSetClosed.DialogResult
                = this.btnSetReopen.DialogResult = this.btnSetApproved.DialogResult = this.btnSetDisapproved.DialogResult = DialogResult.OK;

            ((System.ComponentModel.ISupportInitialize)this.pictPreview).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbFavorites).BeginInit();
            this.grpIssueTop.SuspendLayout();
            this.grpIssueBottom.SuspendLayout();
            this.grpCommentSnapshot.SuspendLayout();
            this.pnlLabels.SuspendLayout();
            this.SuspendLayout();

            this.pnlLabels.Controls.Add(this.richTextLabels);
            this.pnlLabels.Controls.Add(this.cmbLabels);
            this.grpIssueTop.Controls.AddRange(new Control[]
            {
                this.lblTypeStar, this.lblAssignedToStar, this.lblAreaStar, this.lblPriorityStar, this.lblMilestoneStar, this.lblDeadlineStar,
                this.lblLabelsStar, this.customField1Star, this.customField2Star, this.customField3Star, this.customField4Star,
                this.lblType, this.cmbType, this.lblAssignedTo, this.cmbAssignedTo, this.lblArea, this.cmbArea,
                this.lblPriority, this.cmbPriority, this.lblMilestone, this.cmbMilestone,
                this.lblDeadline, this.lblDeadlineValue, this.dtpDeadline, this.btnClearDeadline,
                this.lblLabels, this.pnlLabels, this.lblVisibility, this.cmbVisibility,
                this.customField1Label, this.customField1ComboBox, this.customField2Label, this.customField2ComboBox,
                this.customField3Label, this.customField3TextBox, this.customField4Label, this.customField4TextBox
            });
            this.grpIssueBottom.Controls.AddRange(new Control[]
            {
                this.lblDescription, this.txtDescription, this.lblNotification, this.cmbNotification, this.txtNotification,
                this.lblApprovers, this.cmbApprovers, this.txtApprovers
            });
            this.grpCommentSnapshot.Controls.AddRange(new Control[]
            {
                this.lblComment, this.txtComment, this.pictPreview, this.btnTakeSnapshot, this.btnChangeSnapshot, this.btnPasteSnapshot,
                this.btnEditSnapshot, this.btnDeleteSnapshot, this.lblLinkObjects, this.cmbLinkObjects, this.chckSaveSelection, this.chckSaveColored
            });
            // the comment group comes first so that it stays in front when it is moved up over the issue groups
            this.Controls.AddRange(new Control[]
            {
                this.grpCommentSnapshot, this.lblTitleStar, this.lblMandatoryFieldsStar, this.btnHelp, this.pbFavorites, this.lblIssueStatus,
                this.lblTitle, this.txtSubjectTopic, this.grpIssueTop, this.grpIssueBottom, this.lblMandatoryFields,
                this.btnOk, this.btnSetResolved, this.btnResolveAndClose, this.btnSetActive, this.btnSetClosed, this.btnSetReopen,
                this.btnSetApproved, this.btnSetDisapproved, this.btnCancel
            });
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(1083, 633);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IssueEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            // events
            this.Shown += new System.EventHandler(this.OnRefreshRequested);
            this.btnHelp.Click += new System.EventHandler(this.OpenHelpLink);
            this.grpIssueTop.Paint += new PaintEventHandler(this.PaintPanelBorder);
            this.grpIssueBottom.Paint += new PaintEventHandler(this.PaintPanelBorder);
            this.lblIssueStatus.TextChanged += new System.EventHandler(this.OnStatusChanged);
            this.txtSubjectTopic.TextChanged += new System.EventHandler(this.OnFormFieldChanged);
            this.txtDescription.TextChanged += new System.EventHandler(this.OnFormFieldChanged);
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.OnFormFieldChanged);
            this.cmbPriority.SelectedIndexChanged += new System.EventHandler(this.OnFormFieldChanged);
            this.cmbVisibility.SelectedIndexChanged += new System.EventHandler(this.OnFormFieldChanged);
            this.customField1ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnFormFieldChanged);
            this.customField2ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnFormFieldChanged);
            this.customField3TextBox.TextChanged += new System.EventHandler(this.OnFormFieldChanged);
            this.customField4TextBox.TextChanged += new System.EventHandler(this.OnFormFieldChanged);
            this.cmbAssignedTo.SelectedIndexChanged += new System.EventHandler(this.OnAssignedToChanged);
            this.cmbArea.SelectedIndexChanged += new System.EventHandler(this.OnSubmitClicked);
            this.cmbArea.SelectedValueChanged += new System.EventHandler(this.OnAreaChanged);
            this.cmbMilestone.SelectedIndexChanged += new System.EventHandler(this.OnDeadlineValueChanged);
            this.lblDeadlineValue.Click += new System.EventHandler(this.dtpDeadline_Activate);
            this.lblDeadlineValue.TextChanged += new System.EventHandler(this.OnDeadlineChanged);
            this.dtpDeadline.DropDown += new System.EventHandler(this.SetDeadline_Click);
            this.dtpDeadline.ValueChanged += new System.EventHandler(this.dtpDeadline_ValueChanged);
            this.dtpDeadline.CloseUp += new System.EventHandler(this.ApplyPickedDeadline);
            this.dtpDeadline.CloseUp += new System.EventHandler(this.OnDeadlinePickerClosed);
            this.dtpDeadline.KeyUp += new KeyEventHandler(this.MarkDeadlineChanged);
            this.richTextLabels.TextChanged += new System.EventHandler(this.OnLabelsChanged);
            this.cmbLabels.SelectedIndexChanged += new System.EventHandler(this.OnLabelsSelectionChanged);
            this.cmbLabels.MouseDown += new MouseEventHandler(this.OnLabelsMouseDown);
            this.cmbLabels.KeyDown += new KeyEventHandler(this.OnLabelsKeyDown);
            this.cmbLabels.Leave += new System.EventHandler(this.OnLabelsLeave);
            this.txtNotification.TextChanged += new System.EventHandler(this.OnNotificationTextChanged);
            this.cmbNotification.SelectedIndexChanged += new System.EventHandler(this.OnNotificationSelectionChanged);
            this.cmbNotification.SelectionChangeCommitted += new System.EventHandler(this.OnNotificationItemClicked);
            this.txtApprovers.TextChanged += new System.EventHandler(this.OnApproversChanged);
            this.cmbApprovers.SelectionChangeCommitted += new System.EventHandler(this.ToggleApproverSelection);
            this.txtComment.TextChanged += new System.EventHandler(this.OnCommentChanged);
            this.btnTakeSnapshot.Click += new System.EventHandler(this.OnViewpointChanged);
            this.btnChangeSnapshot.Click += new System.EventHandler(this.OnSnapshotStateChanged);
            this.btnPasteSnapshot.Click += new System.EventHandler(this.OnPasteSnapshotClick);
            this.btnEditSnapshot.Click += new System.EventHandler(this.OnSnapshotOptionChanged);
            this.btnDeleteSnapshot.Click += new System.EventHandler(this.OnViewpointCleared);
            this.btnSetResolved.Click += new System.EventHandler(this.OnSetResolvedClick);
            this.btnResolveAndClose.Click += new System.EventHandler(this.OnResolveAndCloseClick);
            this.btnSetActive.Click += new System.EventHandler(this.OnSetActiveClick);
            this.btnSetClosed.Click += new System.EventHandler(this.OnSetClosedClick);
            this.btnSetReopen.Click += new System.EventHandler(this.OnSetReopenClick);
            this.btnSetApproved.Click += new System.EventHandler(this.OnApproveClick);
            this.btnSetDisapproved.Click += new System.EventHandler(this.OnDisapproveClick);

            this.pnlLabels.ResumeLayout(false);
            this.grpIssueTop.ResumeLayout(false);
            this.grpIssueTop.PerformLayout();
            this.grpIssueBottom.ResumeLayout(false);
            this.grpIssueBottom.PerformLayout();
            this.grpCommentSnapshot.ResumeLayout(false);
            this.grpCommentSnapshot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictPreview).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbFavorites).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static Label LayLabel(string name, int x, int y)
        {
            return new Label { Name = name, Location = new Point(x, y), Size = new Size(120, 16) };
        }

        // red required-field mark; PositionMandatoryStar moves it behind its label's text
        private static Label LayStar(string name, int x, int y)
        {
            return new Label { Name = name, Location = new Point(x, y), AutoSize = true, ForeColor = Color.Red, Text = "*" };
        }

        private static ComboBox LayCombo(string name, int x, int y)
        {
            return new ComboBox { Name = name, Location = new Point(x, y), Size = new Size(220, 21), DropDownStyle = ComboBoxStyle.DropDownList };
        }

        private static Button LayButton(string name, int x, int y)
        {
            return new Button { Name = name, Location = new Point(x, y), Size = new Size(94, 29), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, UseVisualStyleBackColor = true };
        }

        private static FlatButton LaySnapshotButton(string name, int x, int y)
        {
            return new FlatButton { Name = name, Location = new Point(x, y), Size = new Size(28, 28), FlatStyle = FlatStyle.Flat };
        }

        #endregion
    }
}
