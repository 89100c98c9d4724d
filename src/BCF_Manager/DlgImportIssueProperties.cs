/*
 * Builds and lays out a dialog of options for importing issues: which new issues to create with
 * which property values, how existing issues are updated, and how viewpoints are saved. The
 * constructor sets up the designer controls, adds an approvers drop-down beside the approvers text
 * box, sets the deadline picker's format, fills in the localized texts and places the
 * required-fields legend beside the Cancel button. The fields hold the form's state: label and
 * approver selections, the deadline text and result flags. ConfigureApproversCombo needs the
 * designer controls to exist first, and the legend placement uses label widths that are read after
 * the texts are set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Autodesk.Navisworks.Api;
using App.Configuration;
using Buttons;
using FlatButtonControls;
using ComboBoxStyling;

namespace BCF_Manager
{
    public partial class DlgImportIssueProperties : Form
    {
        private bool[] currentSelectedLabels;
        private bool[] originalSelectedLabels;

        /// <summary>
        /// Starts true, so the form begins with every mandatory field treated as filled.
        /// </summary>
        private bool AllMandatoryFieldsSelected = true;

        /// <summary>
        /// The deadline starts as the configured no-deadline value, not as a date.
        /// </summary>
        private string sCurrentDeadline = AppConfiguration.NO_DEADLINE;
        private bool bLabelDeadlineShown;
        private bool deadlineValueChanged = false;

        private SelectionModel.SelectableItem[] currentSelectedApprovers;
        List<bool> originalSelectedApprovers;

        /// <summary>
        /// Created in code by ConfigureApproversCombo, not by the designer, so it only exists after
        /// the constructor has called that method.
        /// </summary>
        private FlatComboBox cmbApprovers;
        /// <summary>
        /// These flags start as true, so anything that reads them gets true unless code elsewhere
        /// in the class sets them to false.
        /// </summary>
        private bool _isCanceled = true;
        private bool _updateIssues = true;
        private bool _useSavedViewpoints = true;

        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnOk;
        private Panel pnlUpdateIssue;
        private Panel pnlCreateIssue;
        private ComboBox cmbUpdateAssignedTo;
        private CheckBox chckUseSVP;
        private CheckBox chckCreateIssues;
        private ToolTip toolTipHandler;
        private CheckBox chckAllowReopen;
        private CheckBox chckMapUsersUpdate;
        private CheckBox chckCreateGroupViewpoints;
        private Label lblViewpointOptimization;
        private ComboBox cmbViewpointOptimization;
        private CheckBox chckUpdateIssues;
        private CheckBox chckUpdateIssueStatus;
        private CheckBox chckSaveColored;
        private CheckBox chkCreateComments;
        private CheckBox chkAppendTestnameToTitle;
        private Label lblMandatoryFieldsStar;
        private Label lblMandatoryFields;
        private Label lblMilestoneStar;
        private Label lblPriorityStar;
        private Label lblLabelsStar;
        private Label lblAreaStar;
        private Label lblTypeStar;
        private Label customField4Star;
        private Label customField3Star;
        private Label customField2Star;
        private ComboBox cmbArea;
        private Label customField1Star;
        private ComboBox cmbMilestone;
        private TextBox customField4TextBox;
        private Label lblLabels;
        private Label customField4Label;
        private Label lblMilestone;
        private TextBox customField3TextBox;
        private ComboBox cmbType;
        private Label customField3Label;
        private Label lblArea;
        private ComboBox customField2ComboBox;
        private ComboBox cmbPriority;
        private Label customField2Label;
        private Label lblPriority;
        private ComboBox customField1ComboBox;
        private ComboBox cmbAssignedTo;
        private Label customField1Label;
        private Label lblAssignedTo;
        private CheckBox chckMapUsersCreate;
        private FlatComboBox cmbLabels;
        private ComboBox cmbVisibility;
        private Label lblType;
        private Label lblVisibility;
        private TextBox txtLabels;
        private TextBox txtDescriptionPrefix;
        private Label lblDescriptionPrefix;
        private Label lblDeadlineStar;
        private Label lblDeadlineValue;
        private FlatButton btnClearDeadline;
        private DateTimePicker dtpDeadline;
        private Label lblDeadline;
        private Label lblSeparatorUpdate;
        private Label lblSeparatorCreate;
        private TextBox txtApprovers;
        private Label lblApprovers;
        private Button btnHelp;
        private Label lblAssignedUpdateTo;

        public DlgImportIssueProperties()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it reads txtApprovers' size and position
            // and adds the new combo to pnlCreateIssue.
            ConfigureApproversCombo();

            dtpDeadline.Format       = DateTimePickerFormat.Custom;
            dtpDeadline.CustomFormat = AppConfiguration.DATE_DMY_FORMAT;

            // Sets the control texts before the legend is placed below, so the placement uses the
            // widths of the localized labels.
            ApplyLocalizedText();
            InitViewpointOptimization();

            ButtonItem.Apply(new ButtonItem[] { new ButtonItem(btnClearDeadline, "") });

            // Puts the legend's right edge 8 px left of the Cancel button and a quarter of the
            // button's height below its top. Example: Cancel at (400, 300), 24 px high, legend 120
            // px wide, so the legend goes to (272, 306).
            lblMandatoryFields.Location = new System.Drawing.Point(
                btnCancel.Location.X - lblMandatoryFields.Width - 8,
                btnCancel.Location.Y + btnCancel.Height / 4);

            // Measures the star's own text in its own font, so the star ends 1 px before the
            // legend at the same height, whatever the star label's width is.
            int starWidth = TextRenderer.MeasureText(lblMandatoryFieldsStar.Text, lblMandatoryFieldsStar.Font).Width;
            lblMandatoryFieldsStar.Location = new System.Drawing.Point(
                lblMandatoryFields.Location.X - starWidth - 1,
                lblMandatoryFields.Location.Y);
        }

        #region AR_CreateWithGroupStatus
        /// <summary>
        /// Each text comes from a key lookup in FileLanguageHandler. The two map-users check boxes
        /// use the same text key and the same tooltip key, and the two assign-to labels share one
        /// tooltip key.
        /// </summary>
        private void ApplyLocalizedText()
        {
            // Adding to "" gives the title an empty string, not null, if the lookup returns null.
            this.Text                  = "" + FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_GUI_IMPORT_ISSUES);
            btnCancel.Text             = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.GUI_CANCEL);
            btnOk.Text                 = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.GUI_IMPORT);

            lblType                .Text = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.GUI_LBL_ISSUE_TYPE);
            lblArea                .Text = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.GUI_LBL_ISSUE_AREA);
            lblMilestone           .Text = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.GUI_LBL_ISSUE_MILESTONE);
            lblLabels              .Text = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.GUI_LBL_ISSUE_LABEL);
            lblPriority            .Text = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.GUI_LBL_ISSUE_PRIORITY);
            lblAssignedTo          .Text = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.UC_CIP_IMPORT_LBL_ASSIGN_NEW_TO);
            lblAssignedUpdateTo    .Text = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_LBL_ASSIGN_UPDATE_TO);
            lblVisibility          .Text = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.GUI_LBL_ISSUE_VISIBILITY);
            lblDeadline            .Text = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.GUI_LBL_ISSUE_DEADLINE);
            lblDescriptionPrefix   .Text = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_ISSUE_DESCRIPTION_PREFIX);

            chckMapUsersCreate.Text          = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_MAP_USERS);
            chckCreateIssues.Text            = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_NEW_CLASHES);
            chckUpdateIssues.Text            = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_BOX_UPDATED);
            chckUseSVP.Text                  = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_USE_SVP);
            lblViewpointOptimization.Text    = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_LBL_VIEWPOINT_OPTIMIZATION);
            chckSaveColored.Text             = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.GUI_LBL_SAVE_COLORED);
            chkCreateComments.Text           = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_LBL_CREATE_COMMENTS);
            chckAllowReopen.Text             = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_LBL_REACTIVATE_ACTIVE);
            chckUpdateIssueStatus.Text       = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_LBL_UPDATE_STATUS);
            chckMapUsersUpdate.Text          = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_MAP_USERS);
            chkAppendTestnameToTitle.Text    = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_CLSH_GUI_LBL_ADD_TESTNAME);
            chckCreateGroupViewpoints.Text   = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_CLSH_GUI_LBL_GRP_VIEWPOINTS);
            lblMandatoryFields     .Text     = FileLanguageHandler.gStrGetLanguageString(AppConfiguration.GUI_LBL_INDICATE_REQUIRED);

            // Tooltips are set only for the options and labels listed here. The other controls get
            // none from this method.
            toolTipHandler.SetToolTip(chckCreateGroupViewpoints,   FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_CLSH_GUI_TTIP_GRP_VIEWPOINTS));
            toolTipHandler.SetToolTip(chkCreateComments,           FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_TTIP_CREATE_COMMENTS));
            toolTipHandler.SetToolTip(chckAllowReopen,             FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_TTIP_REACTIVATE_ACTIVE));
            toolTipHandler.SetToolTip(chckUpdateIssueStatus,       FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_TTIP_UPDATE_STATUS));
            toolTipHandler.SetToolTip(lblViewpointOptimization,    FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_TTIP_VIEWPOINT_OPTIMIZATION));
            toolTipHandler.SetToolTip(chckMapUsersUpdate,          FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_TTIP_MAP_USERS));
            toolTipHandler.SetToolTip(chckMapUsersCreate,          FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_TTIP_MAP_USERS));
            toolTipHandler.SetToolTip(chckUseSVP,                  FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_TTIP_USE_SVP));
            toolTipHandler.SetToolTip(lblAssignedTo,               FileLanguageHandler.gStrGetLanguageString(AppConfiguration.UC_CIP_IMPORT_TTIP_ASSIGN_NEW_TO));
            toolTipHandler.SetToolTip(lblAssignedUpdateTo,         FileLanguageHandler.gStrGetLanguageString(AppConfiguration.UC_CIP_IMPORT_TTIP_ASSIGN_NEW_TO));
            toolTipHandler.SetToolTip(lblDescriptionPrefix,        FileLanguageHandler.gStrGetLanguageString(AppConfiguration.NW_IMPORT_TTIP_ISSUE_DESCRIPTION_PREFIX));
        }
        #endregion

        /// <summary>
        /// Narrows the approvers text box by the width of a small drop-down button and puts that
        /// button at the box's new right edge, so together they take the box's original width.
        /// </summary>
        private void ConfigureApproversCombo()
        {
            float scale = GetDisplayScaleFactor();
            // The button size scales with screen DPI. At a scale of 1.5 an 18×21 button becomes
            // 27×31.
            System.Drawing.Size buttonSize = new System.Drawing.Size((int)(18f * scale), (int)(21f * scale));
            txtApprovers.Width = txtApprovers.Width - buttonSize.Width;

            cmbApprovers = new FlatComboBox();
            cmbApprovers.Name = "";
            cmbApprovers.ForeColor = System.Drawing.Color.FromArgb(122, 122, 122);
            cmbApprovers.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbApprovers.TabIndex = 50;
            // The combo starts 1 px inside the box's right edge, so their borders overlap.
            // Example: box at X=100, 200 px wide, button 27 px wide, so the box becomes 173 px and
            // the combo sits at X=272.
            cmbApprovers.Location = new System.Drawing.Point(txtApprovers.Location.X + txtApprovers.Width - 1, txtApprovers.Location.Y);
            cmbApprovers.BorderColor = System.Drawing.Color.FromArgb(0, 120, 215);
            cmbApprovers.FormattingEnabled = true;
            cmbApprovers.Padding = new Padding(5, 5, 0, 5);
            cmbApprovers.Text = "";
            // The combo is made the size of a button, so mostly its drop-down arrow shows and its
            // list holds the choices.
            cmbApprovers.Size = buttonSize;
            cmbApprovers.ItemHeight = 15;
            cmbApprovers.Visible = true;
            // The drop-down's open, selection and close events go to the approver handlers.
            cmbApprovers.SelectedIndexChanged += new EventHandler(ToggleApproverAtSelectedIndex);
            cmbApprovers.DropDown += new EventHandler(OnApproversBindingRefresh);
            cmbApprovers.DropDownClosed += new EventHandler(OnApproversSelectionReset);
            // Owner-drawn mode means the list shows items only as OnApproversDrawItem paints them.
            cmbApprovers.DrawMode = DrawMode.OwnerDrawFixed;
            cmbApprovers.DrawItem += new DrawItemEventHandler(OnApproversDrawItem);
            pnlCreateIssue.Controls.Add(cmbApprovers);
        }

        /// <summary>
        /// Reads the horizontal DPI of the screen through a Graphics object made for the desktop
        /// window handle, IntPtr.Zero. It divides by 96, the DPI of 100% scaling, so 144 DPI gives
        /// 1.5. The using block disposes the Graphics after the read.
        /// </summary>
        private static float GetDisplayScaleFactor()
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX / 96f;
            }
        }

        /// <summary>
        /// Places a marker label (e.g. a required-field star) just beside the text of another label.
        /// </summary>
        private void AlignLabelBeside(Label markerLabel, Label label)
        {
            System.Drawing.Point location = label.Location;

            // If the measured text is wider than the label, it is cut to the label's width, so the
            // marker never goes past the label's right edge.
            int textWidth = TextRenderer.MeasureText(label.Text, label.Font).Width;
            if (textWidth > label.Width)
            {
                textWidth = label.Width;
            }

            // The marker is moved back by 40% of its own text width, so it overlaps the end of the
            // text a little and does not leave a gap.
            int markerOffset = (int)(TextRenderer.MeasureText(markerLabel.Text, markerLabel.Font).Width * 0.4f);

            System.Drawing.ContentAlignment alignment = label.TextAlign;
            // For right-aligned labels the text ends at the label's right edge, so that edge is
            // the anchor. For other alignments the anchor is the end of the text, measured from
            // the left. Example: a label at (10, 50), 100 px wide, 60 px of text, a 10 px star so
            // an offset of 4: left-aligned puts the star at X=66, right-aligned at X=106.
            if (alignment == System.Drawing.ContentAlignment.TopRight
                || alignment == System.Drawing.ContentAlignment.MiddleRight
                || alignment == System.Drawing.ContentAlignment.BottomRight)
            {
                location.X += label.Width - markerOffset;
            }
            else
            {
                location.X += textWidth - markerOffset;
            }

            // Raises the marker 3 px so it sits a little above the text line, the way a
            // superscript does.
            location.Y -= 3;
            markerLabel.Location = location;
        }
    }
}
