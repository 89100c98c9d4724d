/*
 * Holds the state of an issue editing dialog and localizes its captions. The fields record three
 * kinds of state: delegate callbacks for snapshots and views, flags that track whether a viewpoint
 * or snapshot is present, changed, replaced or deleted, and the issue's original field values.
 * PositionMandatoryStar places a small star label right after the text of a field label to mark
 * the field as required. ApplyLocalizedCaptions takes every caption and tooltip from
 * AppConfiguration.GetLocalizedString and rebuilds the link-objects combo's three options.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using App.Configuration;
using BCF_Manager;
using ComboItems;
using CommentModel;
using FlatButtonControls;
using ComboBoxStyling;
using IssueModel;
using Media2;
using SelectionCollectors;
using SelectionModel;


namespace IssueEditor
{
	internal partial class IssueEditForm : System.Windows.Forms.Form
	{
        private SnapshotCreator mCreateSnapshot;
        private OkToSetViewCallback mOkToSetView;
        private SetViewHandler mSetView;

        private string mPicturePath;

        private bool tookSnapshot = false;

        private bool completeViewpointWhenDone;
        private bool twoD;

        private bool bResolveAndClose = false;

        /// <summary>
        /// A fixed message text. Unlike the captions set in ApplyLocalizedCaptions, it is not
        /// looked up through AppConfiguration.
        /// </summary>
        private string sEnumError = "Could not determine selected radio button";

		private LabelSelector labelItems;
        private bool[] currentSelectedNotifications;
        private SelectableItem[]  currentSelectedApprovers;
        private List<bool>    originalSelectedApprovers;

        #region Private members

        private bool bEditViewpointAllowed;
        private Comment2 pComm;
        private bool bEditComment;
        private string sCurrentDeadline;
        private bool bLabelDeadlineShown;
        private int iHideIssueHeight;

        #endregion


        #region Snapshot retreival

        private bool bViewpointDeleted;
        private bool bSnapshotReplaced;

        private bool bSnapshotPresent;
        private bool bViewpointPresent;

        private bool bViewpointChanged;
        private bool bSnapshotChanged;

        private bool bAddingNewComment;

        private string sViewpointGuid;
        private bool bLoadingIssue;

        // Originals
        private string  sOrgTitle;
        private string  sOrgDescription;
        /// <summary>
        /// Several originals are kept in two forms: milestone and deadline each have a uint and a
        /// string field, and the assigned user has a name string plus a uint index.
        /// </summary>
        private uint    uiOrgVisibility;
        private uint    uiOrgType;
        private int     iOrgArea;
        private int     iOrgCustomField1;
        private int     iOrgCustomField2;
        private string  sOrgCustomField3;
        private string  sOrgCustomField4;
        private uint    uiOrgMilestone;
        private string  sOrgMilestone;
        private uint    uiOrgPriority;
        private string  sOrgUser;
        private uint    uiOrgUserIndex;
        private uint    uiOrgDeadline;
        private string  sOrgDeadline;
        private string  sOrgComment;
        private string  sOrgLabels;
        private string  sOrgNotifiedUsers;
        private string  sOrgApprovers;
        private string  sOrgViewpointGuid;
        private bool    bOrgSnapshotReplaced;
        private bool    bOrgViewpointDeleted;

        private uint newStatus;
        private string newApprovalStatus;

        private List<Issue> copyIssuesList;

        private AppConfiguration.ActionNames copyToDoStatus;

        private Image currentImage;

        private ByteBuffer currentSnapshot;
        /// <summary>
        /// These custom-typed controls sit outside the Controls region. ApplyLocalizedCaptions
        /// still sets tooltips on the flat snapshot buttons, so those buttons must exist before it
        /// runs.
        /// </summary>
        private ImagedComboBox cmbLabels;
        private FlatComboBox cmbApprovers;
        private FlatButton btnClearDeadline;
        private FlatComboBox cmbNotification;
        private FlatButton btnTakeSnapshot;
        private FlatButton btnChangeSnapshot;
        private FlatButton btnPasteSnapshot;
        private FlatButton btnEditSnapshot;
        private FlatButton btnDeleteSnapshot;
        private Color borderColor;
        private bool deadlineValueChanged;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private PictureBox pictPreview;
        private Label lblTitle;
        private TextBox txtSubjectTopic;
        private TextBox txtComment;
        private Button btnOk;
        private Button btnCancel;
        private ComboBox cmbType;
        private Panel grpIssueTop;
        private Label lblType;
        private ComboBox cmbAssignedTo;
        private Label lblAssignedTo;
        private ComboBox cmbLinkObjects;
        private Label lblLinkObjects;
        private Label lblLabels;
        private Label lblMilestone;
        private ComboBox cmbMilestone;
        private ComboBox cmbArea;
        private Label lblArea;
        private Label lblPriority;
        private ComboBox cmbPriority;
        private Label lblIssueStatus;
        private TextBox txtDescription;
        private Label lblDescription;
        private Panel grpCommentSnapshot;
        private CheckBox chckSaveSelection;
        private ComboBox cmbVisibility;
        private Label lblVisibility;
        private Button btnResolveAndClose;
        private DateTimePicker dtpDeadline;
        private Label lblDeadline;
        private Button btnSetResolved;
        private Button btnSetActive;
        private Button btnSetClosed;
        private Button btnSetReopen;
        private Label lblDeadlineValue;
        private TextBox txtNotification;
        private Label lblApprovers;
        private TextBox txtApprovers;
        private Button btnSetApproved;
        private Button btnSetDisapproved;
        private Label lblNotification;
        private CheckBox chckSaveColored;
        private Label lblComment;
        private Button btnHelp;
        private ToolTip toolTip;
        private PictureBox pbFavorites;
        private Label customField1Label;
        private Label customField2Label;
        private ComboBox customField1ComboBox;
        private Label customField3Label;
        private ComboBox customField2ComboBox;
        private TextBox customField4TextBox;
        private Label customField4Label;
        private TextBox customField3TextBox;
        private Label lblTitleStar;
        private Label customField4Star;
        private Label customField3Star;
        private Label customField2Star;
        private Label customField1Star;
        private Label lblDeadlineStar;
        private Label lblAssignedToStar;
        private Label lblPriorityStar;
        private Label lblLabelsStar;
        private Label lblMilestoneStar;
        private Label lblAreaStar;
        private Label lblTypeStar;
        private Label lblMandatoryFields;
        private Label lblMandatoryFieldsStar;
        private RichTextBox richTextLabels;
        private Panel pnlLabels;
        private Panel grpIssueBottom;

        #endregion


        /// <summary>
        /// Worked example: the label is at X=100 with Width 80, its text measures 60 and the star
        /// measures 10 with the closer option on. The shift is (int)(10*0.4f)=4. A left-aligned
        /// label then puts the star at X=100+60-4=156, a TopRight label puts it at 100+80-4=176,
        /// and Y is the label's Y minus 3.
        /// </summary>
        private void PositionMandatoryStar(Label controlStar, Label label)
        {
            // places the mandatory star right behind the text of its label, optionally a bit closer to it
            Point point;
            int textWidth;
            int defaultShift;
            Size textSize;

            point = label.Location;
            // Measures the text with the label's own font, so the star follows the actual caption
            // length after localization.
            textSize = TextRenderer.MeasureText(label.Text, label.Font);
            textWidth = textSize.Width;

            // A caption wider than its label is clipped or wrapped inside the label. Capping the
            // width keeps the star at the label's right edge instead of past it.
            if(textWidth > label.Width)
            {
                textWidth = label.Width;
            }

            defaultShift = 0;

            // The optional shift is 40% of the star's measured width, truncated to an int. It
            // pulls the star left so it overlaps the label's trailing space.
            if(AppConfiguration.bMandatoryStarCloserToLabel)
            {
                Size starSize = TextRenderer.MeasureText(controlStar.Text, controlStar.Font);
                defaultShift = (int)(starSize.Width * 0.4f);
            }

            // Right-aligned text ends at the label's right edge whatever its length, so the full
            // label width is used. Only TopRight takes this branch; every other alignment uses the
            // measured text width.
            if(label.TextAlign == ContentAlignment.TopRight)
            {
                point.X += label.Width - defaultShift;
            }
            else
            {
                point.X += textWidth - defaultShift;
            }

            // Lifts the star 3 pixels above the label's top so it sits raised, like a superscript
            // marker.
            point.Y -= 3;

            // label.Location is relative to the label's parent, so the computed point is only
            // right if the star has the same parent container as the label.
            controlStar.Location = point;
        }

        /// <summary>
        /// Can be called again after a language change: each caption is overwritten, and the combo
        /// list is cleared before refilling, so repeated calls never duplicate entries.
        /// </summary>
        public void ApplyLocalizedCaptions()
        {
            // The window title always comes from the add-issue caption key, whichever issue the
            // form shows.
            this.Text                    = string.Concat("", AppConfiguration.GetLocalizedString(AppConfiguration.GUI_ADD_ISSUE));
            this.btnHelp.Text            = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_HELP);
            this.btnOk.Text              = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_SAVE);
            this.btnCancel.Text          = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_CANCEL);
            this.lblMandatoryFields.Text = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_INDICATE_REQUIRED);
            this.customField1Label.Text  = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_CUSTOM_ONE);
            this.customField2Label.Text  = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_CUSTOM_TWO);
            this.customField3Label.Text  = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_CUSTOM_THREE);
            this.customField4Label.Text  = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_CUSTOM_FOUR);
            this.btnSetApproved.Text     = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_APPROVE);
            this.btnSetDisapproved.Text  = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_REJECT);
            this.btnSetActive.Text       = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_REACTIVATE);
            this.btnSetReopen.Text       = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_REOPEN);
            this.btnSetClosed.Text       = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_CLOSE);
            this.btnSetResolved.Text     = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_RESOLVE);
            this.btnResolveAndClose.Text = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_RESOLVE_CLOSE);
            this.lblTitle.Text           = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_ISSUE_TITLE);
            this.lblType.Text            = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_ISSUE_TYPE);
            this.lblArea.Text            = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_ISSUE_AREA);
            this.lblMilestone.Text       = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_ISSUE_MILESTONE);
            this.lblLabels.Text          = AppConfiguration.GetLocalizedString(AppConfiguration.ISSUE_LBL_LABELS_TITLE);
            this.lblPriority.Text        = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_ISSUE_PRIORITY);
            this.lblAssignedTo.Text      = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_ISSUE_ASSIGNED);
            this.lblDeadline.Text        = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_ISSUE_DEADLINE);
            this.lblApprovers.Text       = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_ISSUE_APPROVAL);
            this.lblVisibility.Text      = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_ISSUE_VISIBILITY);
            this.lblDescription.Text     = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_ISSUE_DESCRIPTION);
            this.lblComment.Text         = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_COMMENT);
            this.lblNotification.Text    = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_NOTIFIERS);
            this.lblLinkObjects.Text     = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_COMPONENT_CHOOSE);
            this.chckSaveSelection.Text  = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_SAVE_SELECTED);
            this.chckSaveColored.Text    = AppConfiguration.GetLocalizedString(AppConfiguration.GUI_LBL_SAVE_COLORED);

            // Clearing a WinForms ComboBox's items also resets its selection to none. Any
            // selection in cmbLinkObjects must therefore be restored after this method runs.
            this.cmbLinkObjects.Items.Clear();
            // Each NameTag pairs the localized display text with a COMPONENT_OPTION_ constant in
            // the order visible, selected, none. The option can then be identified by its constant
            // rather than by the translated text.
            this.cmbLinkObjects.Items.Add(new NameTag(AppConfiguration.GetLocalizedString(AppConfiguration.TEXT_COMPONENT_OPTION_VISIBLE), AppConfiguration.COMPONENT_OPTION_VISIBLE));
            this.cmbLinkObjects.Items.Add(new NameTag(AppConfiguration.GetLocalizedString(AppConfiguration.TEXT_COMPONENT_OPTION_SELECTED), AppConfiguration.COMPONENT_OPTION_SELECTED));
            this.cmbLinkObjects.Items.Add(new NameTag(AppConfiguration.GetLocalizedString(AppConfiguration.TEXT_COMPONENT_OPTION_NONE), AppConfiguration.COMPONENT_OPTION_NONE));

            // ToolTip.SetToolTip rejects a null control, so every one of these five snapshot
            // buttons must already be constructed when this method is called.
            this.toolTip.SetToolTip(btnTakeSnapshot, AppConfiguration.GetLocalizedString(AppConfiguration.GUI_TLTP_TAKE_SCREENSHOT));
            this.toolTip.SetToolTip(btnChangeSnapshot, AppConfiguration.GetLocalizedString(AppConfiguration.GUI_TLTP_OPEN_IMAGE));
            this.toolTip.SetToolTip(btnPasteSnapshot, AppConfiguration.GetLocalizedString(AppConfiguration.GUI_TLTP_PASTE_IMAGE));
            this.toolTip.SetToolTip(btnEditSnapshot, AppConfiguration.GetLocalizedString(AppConfiguration.GUI_TLTP_EDIT_IMAGE));
            this.toolTip.SetToolTip(btnDeleteSnapshot, AppConfiguration.GetLocalizedString(AppConfiguration.GUI_TLTP_DELETE_VIEWPOINT));
        }
    }
}
