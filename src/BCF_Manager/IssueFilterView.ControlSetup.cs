/*
 * Builds the whole issue filter dialog in one pass. It creates every control, suspends layout on
 * the form and its panels, configures each control through small per-property helper calls, then
 * resumes and performs layout at the end. The controls nest four levels deep. The form holds
 * mainTableLayout, whose three rows hold the saved-filter strip, the filter group box and the
 * action-button strip. The group box holds a seventeen-row filter grid, which in turn holds two
 * small two-column panels for priority and deadline. Control names, accessible names, captions and
 * the list display member are looked up through FetchConfigValue by integer key rather than
 * written inline.
 */
#pragma warning disable

using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace BCF_Manager
{
    public partial class IssueFilterView : Form
    {
        /// <summary>
        /// Creates and lays out the dialog's complete control tree and wires every combo box, check
        /// box and the Reset, Save and Delete buttons to handler methods on this form. The control
        /// fields used by those handlers are assigned here.
        /// </summary>
        private void InitializeFilterControls()
        {
            // components is created before toolTip1 because the ToolTip constructor receives it as
            // its container. The tooltip is therefore registered in that container rather than in
            // any control collection.
            components = new System.ComponentModel.Container();
            // Every control is instantiated up front, before any of them is configured, so later
            // steps can refer to any control in any order. For example, the group box adds
            // filterIssuesTableLayout before that panel's own block runs, and the grid adds
            // priorityTableLayout and deadlineTableLayout long before they are configured.
            btnCancel = new System.Windows.Forms.Button();
            btnOk = new System.Windows.Forms.Button();
            grpFilter = new System.Windows.Forms.GroupBox();
            filterIssuesTableLayout = new System.Windows.Forms.TableLayoutPanel();
            lblTypeFilter = new System.Windows.Forms.Label();
            lblAssignedToFilter = new System.Windows.Forms.Label();
            cmbType = new System.Windows.Forms.ComboBox();
            cmbAssignedTo = new System.Windows.Forms.ComboBox();
            lblAreaFilter = new System.Windows.Forms.Label();
            lblDeadlineFilter = new System.Windows.Forms.Label();
            cmbArea = new System.Windows.Forms.ComboBox();
            lblMilestoneFilter = new System.Windows.Forms.Label();
            cmbMilestone = new System.Windows.Forms.ComboBox();
            lblLabelsFilter = new System.Windows.Forms.Label();
            cmbLabel = new System.Windows.Forms.ComboBox();
            lblPriorityFilter = new System.Windows.Forms.Label();
            chkShowActive = new System.Windows.Forms.CheckBox();
            chkShowResolved = new System.Windows.Forms.CheckBox();
            chkShowClosed = new System.Windows.Forms.CheckBox();
            chkHideInvisibleForAll = new System.Windows.Forms.CheckBox();
            chkShowToApprove = new System.Windows.Forms.CheckBox();
            lblCreatedByFilter = new System.Windows.Forms.Label();
            cmbCreatedBy = new System.Windows.Forms.ComboBox();
            lblCustom2Filter = new System.Windows.Forms.Label();
            lblCustom1Filter = new System.Windows.Forms.Label();
            cmbCustom2 = new System.Windows.Forms.ComboBox();
            cmbCustom1 = new System.Windows.Forms.ComboBox();
            lblApproval = new System.Windows.Forms.Label();
            cmbApproval = new System.Windows.Forms.ComboBox();
            priorityTableLayout = new System.Windows.Forms.TableLayoutPanel();
            cmbPriorities = new System.Windows.Forms.ComboBox();
            cmbPriorityOperator = new System.Windows.Forms.ComboBox();
            deadlineTableLayout = new System.Windows.Forms.TableLayoutPanel();
            cmbDeadlineOperator = new System.Windows.Forms.ComboBox();
            // dateTimePicker is the only control here whose type does not come from
            // System.Windows.Forms; its auto-size mode is set further down through the
            // user-control helper instead of the panel or button helpers.
            dateTimePicker = new UcDateTimePicker();
            mainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            actionButtonsTableLayout = new System.Windows.Forms.TableLayoutPanel();
            btnReset = new System.Windows.Forms.Button();
            btnSave = new System.Windows.Forms.Button();
            savedFiltersTableLayout = new System.Windows.Forms.TableLayoutPanel();
            cmbSavedFilters = new System.Windows.Forms.ComboBox();
            btnDelete = new System.Windows.Forms.Button();
            lblSavedFilters = new System.Windows.Forms.Label();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            // Layout is suspended on all seven panels and on the form before any property is set,
            // so the many size, dock, margin and child changes below do not each trigger a
            // relayout. Each of these eight suspends is matched by a resume in the block at the
            // end of the method.
            SuspendControlLayout(grpFilter);
            SuspendControlLayout(filterIssuesTableLayout);
            SuspendControlLayout(priorityTableLayout);
            SuspendControlLayout(deadlineTableLayout);
            SuspendControlLayout(mainTableLayout);
            SuspendControlLayout(actionButtonsTableLayout);
            SuspendControlLayout(savedFiltersTableLayout);
            // The form goes through its own suspend helper, paired with ResumeFormLayout and
            // PerformFormLayout, the last two calls of the method.
            SuspendControlLayoutOnce(this);

            // btnCancel ends up in column 4 of actionButtonsTableLayout. Anchored on all four
            // sides, it fills its cell. With GrowAndShrink auto-sizing it fits its fetched
            // caption, and the 96 x 23 minimum size keeps it from shrinking below that.
            SetAccessibleName(btnCancel, FetchConfigValue(13052));
            SetAnchorStyle(btnCancel, System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            SetAutoSizeEnabled(btnCancel, true);
            SetButtonAutoSizeMode(btnCancel, System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            // The Cancel dialog result, together with the form's CancelButton set near the end,
            // lets either a click or Esc close a modally shown dialog with DialogResult.Cancel.
            SetButtonDialogResult(btnCancel, System.Windows.Forms.DialogResult.Cancel);
            // The 397 comes from the 496-wide button strip: 496 minus Cancel's 96 width and its
            // 3-pixel right margin. Like every location here, it is a starting value that the
            // parent table layout recomputes when layout is performed.
            PlaceControl(btnCancel, new System.Drawing.Point(397, 3));
            SetControlMinimumSize(btnCancel, new System.Drawing.Size(96, 23));
            SetControlName(btnCancel, FetchConfigValue(13052));
            SetControlSize(btnCancel, new System.Drawing.Size(96, 26));
            SetTabOrder(btnCancel, 20);
            SetControlText(btnCancel, FetchConfigValue(30422));
            SetUseVisualStyleBackColor(btnCancel, true);

            // btnOk sits one column left of Cancel and gets tab index 10 against Cancel's 20, so
            // inside the button strip focus reaches OK first. Its OK dialog result plus the form's
            // AcceptButton let a click or Enter close a modal dialog with DialogResult.OK.
            SetAccessibleName(btnOk, FetchConfigValue(30440));
            SetAnchorStyle(btnOk, System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            SetAutoSizeEnabled(btnOk, true);
            SetButtonAutoSizeMode(btnOk, System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            SetButtonDialogResult(btnOk, System.Windows.Forms.DialogResult.OK);
            // 295 = 397 - 3 - 96 - 3: Cancel's left edge, minus Cancel's left margin, minus OK's
            // width, minus OK's right margin.
            PlaceControl(btnOk, new System.Drawing.Point(295, 3));
            SetControlMinimumSize(btnOk, new System.Drawing.Size(96, 23));
            SetControlName(btnOk, FetchConfigValue(30440));
            SetControlSize(btnOk, new System.Drawing.Size(96, 26));
            SetTabOrder(btnOk, 10);
            SetControlText(btnOk, FetchConfigValue(30454));
            SetUseVisualStyleBackColor(btnOk, true);

            // The group box fills row 1 of mainTableLayout with zero margin, so its left edge
            // lands exactly on the main panel's 10-pixel padding at x 10. Its y of 71 is the
            // saved-filter strip's top at 13, plus that strip's 55 height and 3-pixel bottom
            // margin. TabStop is turned off so the box itself is skipped and focus moves straight
            // into its children.
            SetAccessibleName(grpFilter, FetchConfigValue(30462));
            SetAutoSizeEnabled(grpFilter, true);
            SetGroupBoxAutoSizeMode(grpFilter, System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            // filterIssuesTableLayout is the single control added to the group box. It is added
            // here even though it has not been configured yet, which works because it already
            // exists.
            AddControlToCollection(GetControlChildren(grpFilter), filterIssuesTableLayout);
            SetControlDock(grpFilter, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(grpFilter, new System.Drawing.Point(10, 71));
            SetControlMargin(grpFilter, new System.Windows.Forms.Padding(0));
            SetControlName(grpFilter, FetchConfigValue(30462));
            // The 399 height sets where the button strip starts: 71 + 399 = 470 for the box's
            // bottom, plus the strip's 5-pixel top margin, gives the 475 used for
            // actionButtonsTableLayout.
            SetControlSize(grpFilter, new System.Drawing.Size(496, 399));
            SetTabOrder(grpFilter, 0);
            SetGroupBoxTabStop(grpFilter, false);
            SetControlText(grpFilter, FetchConfigValue(30484));

            // The grid has three columns: two 50% columns for the controls and a fixed 20-pixel
            // gutter between them. Its 490 width less 5-pixel padding on both sides leaves 480.
            // Removing the gutter leaves 460, so each side column is 230, which a 224-wide control
            // with 3-pixel margins on each side fills exactly.
            SetAutoSizeEnabled(filterIssuesTableLayout, true);
            SetPanelAutoSizeMode(filterIssuesTableLayout, System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            SetTableColumnCount(filterIssuesTableLayout, 3);
            AddTableColumnStyle(GetTableColumnStyles(filterIssuesTableLayout), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            AddTableColumnStyle(GetTableColumnStyles(filterIssuesTableLayout), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            AddTableColumnStyle(GetTableColumnStyles(filterIssuesTableLayout), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            // Each child is added with a column index, then a row index, as the matching locations
            // show. Column 0 controls sit at x 8 (5 padding + 3 margin) and column 2 controls at x
            // 258 (5 + 230 + 20 + 3). Every label takes an even row and its list the odd row below
            // it. Column 0 runs from lblTypeFilter in row 0 to the priority panel in row 9; column
            // 2 runs from lblAssignedToFilter in row 0 to cmbApproval in row 11.
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), lblTypeFilter, 0, 0);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), lblAssignedToFilter, 2, 0);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), cmbType, 0, 1);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), cmbAssignedTo, 2, 1);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), lblAreaFilter, 0, 2);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), lblDeadlineFilter, 2, 2);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), cmbArea, 0, 3);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), lblMilestoneFilter, 0, 4);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), cmbMilestone, 0, 5);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), lblLabelsFilter, 0, 6);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), cmbLabel, 0, 7);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), lblPriorityFilter, 0, 8);
            // The status check boxes fill column 0 from row 11 to row 16, skipping row 14, which
            // is the fixed spacer row. Row 10 of column 0 is left empty beside lblApproval.
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), chkShowActive, 0, 11);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), chkShowResolved, 0, 12);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), chkShowClosed, 0, 13);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), chkHideInvisibleForAll, 0, 15);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), chkShowToApprove, 0, 16);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), lblCreatedByFilter, 2, 4);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), cmbCreatedBy, 2, 5);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), lblCustom2Filter, 2, 8);
            // The custom pair is added with custom 2 first, but the cell indices put
            // lblCustom1Filter and cmbCustom1 in rows 6 and 7 above custom 2 in rows 8 and 9. Only
            // these indices decide placement, not the order of the calls.
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), lblCustom1Filter, 2, 6);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), cmbCustom2, 2, 9);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), cmbCustom1, 2, 7);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), lblApproval, 2, 10);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), cmbApproval, 2, 11);
            // The two nested panels take the cells directly under their labels. The priority panel
            // is at column 0, row 9, below lblPriorityFilter in row 8. The deadline panel is at
            // column 2, row 3, below lblDeadlineFilter in row 2.
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), priorityTableLayout, 0, 9);
            AddTableCellControl(GetTableChildControls(filterIssuesTableLayout), deadlineTableLayout, 2, 3);
            SetControlDock(filterIssuesTableLayout, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(filterIssuesTableLayout, new System.Drawing.Point(3, 16));
            SetControlName(filterIssuesTableLayout, FetchConfigValue(30512));
            SetControlPadding(filterIssuesTableLayout, new System.Windows.Forms.Padding(5));
            // Exactly 17 row styles are added to match the row count of 17. Sixteen are default
            // styles, which size a row to its content, and the one at index 14 is a fixed 20-pixel
            // row. Adding or removing a row means keeping this list, the row count and every row
            // index passed to AddTableCellControl in step.
            SetTableRowCount(filterIssuesTableLayout, 17);
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            // Index 14 is the empty spacer row. chkShowClosed ends at 289 + 17 + 3 = 309, this row
            // adds 20 to reach 329, and chkHideInvisibleForAll's 3-pixel top margin puts it at
            // 332.
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(filterIssuesTableLayout), new System.Windows.Forms.RowStyle());
            // 490 x 380 is the group box's 496 x 399 less its inner offsets. That is 3 on each
            // side across, and 16 at the top plus 3 at the bottom down, which matches the (3, 16)
            // location above.
            SetControlSize(filterIssuesTableLayout, new System.Drawing.Size(490, 380));
            SetTabOrder(filterIssuesTableLayout, 49);

            // Labels get a 3-pixel top margin and no bottom margin, so each caption sits right
            // above its list. lblTypeFilter starts at y 8 and is 13 high, ending at 21, and
            // cmbType's own 3-pixel top margin then puts it at 24.
            SetAccessibleName(lblTypeFilter, FetchConfigValue(30562));
            SetAutoSizeEnabled(lblTypeFilter, true);
            SetControlDock(lblTypeFilter, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(lblTypeFilter, new System.Drawing.Point(8, 8));
            SetControlMargin(lblTypeFilter, new System.Windows.Forms.Padding(3, 3, 3, 0));
            SetControlName(lblTypeFilter, FetchConfigValue(30562));
            SetControlSize(lblTypeFilter, new System.Drawing.Size(224, 13));
            SetTabOrder(lblTypeFilter, 39);
            SetControlText(lblTypeFilter, FetchConfigValue(30592));

            SetAccessibleName(lblAssignedToFilter, FetchConfigValue(30606));
            SetAutoSizeEnabled(lblAssignedToFilter, true);
            SetControlDock(lblAssignedToFilter, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(lblAssignedToFilter, new System.Drawing.Point(258, 8));
            SetControlMargin(lblAssignedToFilter, new System.Windows.Forms.Padding(3, 3, 3, 0));
            SetControlName(lblAssignedToFilter, FetchConfigValue(30606));
            SetControlSize(lblAssignedToFilter, new System.Drawing.Size(224, 13));
            SetTabOrder(lblAssignedToFilter, 40);
            SetControlText(lblAssignedToFilter, FetchConfigValue(30648));

            // Every filter list uses DropDownList, so the user can only pick an existing item and
            // cannot type text. All the lists in the grid except cmbApproval and
            // cmbPriorityOperator read the same display member key, so their items show the same
            // property.
            SetAccessibleName(cmbType, FetchConfigValue(30676));
            SetListDisplayMember(cmbType, FetchConfigValue(18512));
            SetControlDock(cmbType, System.Windows.Forms.DockStyle.Fill);
            SetComboBoxDropDownStyle(cmbType, System.Windows.Forms.ComboBoxStyle.DropDownList);
            SetListFormattingEnabled(cmbType, true);
            PlaceControl(cmbType, new System.Drawing.Point(8, 24));
            SetControlName(cmbType, FetchConfigValue(30676));
            SetControlSize(cmbType, new System.Drawing.Size(224, 21));
            // Tab indices are compared only among controls with the same parent. In the grid, the
            // lists take 0 to 10 except cmbApproval at 51, and the check boxes take 11 to 15, so
            // focus walks the lists first and then the status boxes. The labels take 36 to 50 but
            // never take focus, and the priority and deadline panels come last at 52 and 53.
            SetTabOrder(cmbType, 0);
            // The SelectedIndexChanged handler is attached as the last step of each list's block.
            // None of the configuration calls above it can therefore run OnIssueTypeChanged or its
            // siblings.
            AttachComboSelectedIndexChanged(cmbType, new System.EventHandler(OnIssueTypeChanged));

            SetAccessibleName(cmbAssignedTo, FetchConfigValue(30694));
            SetListDisplayMember(cmbAssignedTo, FetchConfigValue(18512));
            SetControlDock(cmbAssignedTo, System.Windows.Forms.DockStyle.Fill);
            SetComboBoxDropDownStyle(cmbAssignedTo, System.Windows.Forms.ComboBoxStyle.DropDownList);
            SetListFormattingEnabled(cmbAssignedTo, true);
            PlaceControl(cmbAssignedTo, new System.Drawing.Point(258, 24));
            SetControlName(cmbAssignedTo, FetchConfigValue(30694));
            SetControlSize(cmbAssignedTo, new System.Drawing.Size(224, 21));
            SetTabOrder(cmbAssignedTo, 1);
            // cmbAssignedTo shares row 1 with cmbType, 250 pixels to its right: 230 for the left
            // column plus the 20-pixel gutter. Selection changes go to OnAssignedToChanged.
            AttachComboSelectedIndexChanged(cmbAssignedTo, new System.EventHandler(OnAssignedToChanged));

            SetAccessibleName(lblAreaFilter, FetchConfigValue(30724));
            SetAutoSizeEnabled(lblAreaFilter, true);
            SetControlDock(lblAreaFilter, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(lblAreaFilter, new System.Drawing.Point(8, 51));
            SetControlMargin(lblAreaFilter, new System.Windows.Forms.Padding(3, 3, 3, 0));
            SetControlName(lblAreaFilter, FetchConfigValue(30724));
            SetControlSize(lblAreaFilter, new System.Drawing.Size(224, 13));
            SetTabOrder(lblAreaFilter, 36);
            SetControlText(lblAreaFilter, FetchConfigValue(30754));

            SetAccessibleName(lblDeadlineFilter, FetchConfigValue(30768));
            SetAutoSizeEnabled(lblDeadlineFilter, true);
            SetControlDock(lblDeadlineFilter, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(lblDeadlineFilter, new System.Drawing.Point(258, 51));
            SetControlMargin(lblDeadlineFilter, new System.Windows.Forms.Padding(3, 3, 3, 0));
            SetControlName(lblDeadlineFilter, FetchConfigValue(30768));
            SetControlSize(lblDeadlineFilter, new System.Drawing.Size(224, 13));
            SetTabOrder(lblDeadlineFilter, 43);
            SetControlText(lblDeadlineFilter, FetchConfigValue(30806));

            SetAccessibleName(cmbArea, FetchConfigValue(30842));
            SetListDisplayMember(cmbArea, FetchConfigValue(18512));
            SetControlDock(cmbArea, System.Windows.Forms.DockStyle.Fill);
            SetComboBoxDropDownStyle(cmbArea, System.Windows.Forms.ComboBoxStyle.DropDownList);
            SetListFormattingEnabled(cmbArea, true);
            // cmbArea at y 67 follows from the row above. cmbType at 24, 21 high, plus a 3-pixel
            // bottom margin ends row 1 at 48. lblAreaFilter's top margin gives 51, and its 13
            // height plus cmbArea's top margin of 3 reaches 67.
            PlaceControl(cmbArea, new System.Drawing.Point(8, 67));
            SetControlName(cmbArea, FetchConfigValue(30842));
            SetControlSize(cmbArea, new System.Drawing.Size(224, 21));
            SetTabOrder(cmbArea, 2);
            AttachComboSelectedIndexChanged(cmbArea, new System.EventHandler(OnAreaChanged));

            SetAccessibleName(lblMilestoneFilter, FetchConfigValue(30860));
            SetAutoSizeEnabled(lblMilestoneFilter, true);
            SetControlDock(lblMilestoneFilter, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(lblMilestoneFilter, new System.Drawing.Point(8, 94));
            SetControlMargin(lblMilestoneFilter, new System.Windows.Forms.Padding(3, 3, 3, 0));
            SetControlName(lblMilestoneFilter, FetchConfigValue(30860));
            SetControlSize(lblMilestoneFilter, new System.Drawing.Size(224, 13));
            SetTabOrder(lblMilestoneFilter, 37);
            SetControlText(lblMilestoneFilter, FetchConfigValue(30900));

            SetAccessibleName(cmbMilestone, FetchConfigValue(30924));
            SetListDisplayMember(cmbMilestone, FetchConfigValue(18512));
            SetControlDock(cmbMilestone, System.Windows.Forms.DockStyle.Fill);
            SetComboBoxDropDownStyle(cmbMilestone, System.Windows.Forms.ComboBoxStyle.DropDownList);
            SetListFormattingEnabled(cmbMilestone, true);
            // Each label-and-list pair is 43 pixels tall (3 + 13 + 3 + 21 + 3). List tops
            // therefore step 24, 67, 110, 153 and 196 down both columns, and label tops step 8,
            // 51, 94, 137 and 180.
            PlaceControl(cmbMilestone, new System.Drawing.Point(8, 110));
            SetControlName(cmbMilestone, FetchConfigValue(30924));
            SetControlSize(cmbMilestone, new System.Drawing.Size(224, 21));
            SetTabOrder(cmbMilestone, 5);
            AttachComboSelectedIndexChanged(cmbMilestone, new System.EventHandler(OnMilestoneChanged));

            SetAccessibleName(lblLabelsFilter, FetchConfigValue(30952));
            SetAutoSizeEnabled(lblLabelsFilter, true);
            SetControlDock(lblLabelsFilter, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(lblLabelsFilter, new System.Drawing.Point(8, 137));
            SetControlMargin(lblLabelsFilter, new System.Windows.Forms.Padding(3, 3, 3, 0));
            SetControlName(lblLabelsFilter, FetchConfigValue(30952));
            SetControlSize(lblLabelsFilter, new System.Drawing.Size(224, 13));
            SetTabOrder(lblLabelsFilter, 38);
            SetControlText(lblLabelsFilter, FetchConfigValue(30986));

            SetAccessibleName(cmbLabel, FetchConfigValue(31002));
            SetListDisplayMember(cmbLabel, FetchConfigValue(18512));
            SetControlDock(cmbLabel, System.Windows.Forms.DockStyle.Fill);
            SetComboBoxDropDownStyle(cmbLabel, System.Windows.Forms.ComboBoxStyle.DropDownList);
            SetListFormattingEnabled(cmbLabel, true);
            PlaceControl(cmbLabel, new System.Drawing.Point(8, 153));
            SetControlName(cmbLabel, FetchConfigValue(31002));
            SetControlSize(cmbLabel, new System.Drawing.Size(224, 21));
            SetTabOrder(cmbLabel, 7);
            AttachComboSelectedIndexChanged(cmbLabel, new System.EventHandler(OnLabelChanged));

            SetAccessibleName(lblPriorityFilter, FetchConfigValue(31022));
            SetAutoSizeEnabled(lblPriorityFilter, true);
            SetControlDock(lblPriorityFilter, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(lblPriorityFilter, new System.Drawing.Point(8, 180));
            SetControlMargin(lblPriorityFilter, new System.Windows.Forms.Padding(3, 3, 3, 0));
            SetControlName(lblPriorityFilter, FetchConfigValue(31022));
            SetControlSize(lblPriorityFilter, new System.Drawing.Size(224, 13));
            SetTabOrder(lblPriorityFilter, 42);
            SetControlText(lblPriorityFilter, FetchConfigValue(31060));

            // chkShowActive is the one status box that does not span all three columns, because
            // column 2 of its row 11 holds cmbApproval. It keeps one column's 224 width and shares
            // the y of 239 with cmbApproval. Check state changes go to OnActiveIssuesChanged.
            SetAccessibleName(chkShowActive, FetchConfigValue(31082));
            SetAutoSizeEnabled(chkShowActive, true);
            SetControlDock(chkShowActive, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(chkShowActive, new System.Drawing.Point(8, 239));
            SetControlName(chkShowActive, FetchConfigValue(31082));
            SetControlSize(chkShowActive, new System.Drawing.Size(224, 21));
            SetTabOrder(chkShowActive, 11);
            SetControlText(chkShowActive, FetchConfigValue(31112));
            SetUseVisualStyleBackColor(chkShowActive, true);
            AttachCheckBoxCheckedChanged(chkShowActive, new System.EventHandler(OnActiveIssuesChanged));

            SetAccessibleName(chkShowResolved, FetchConfigValue(31142));
            SetAutoSizeEnabled(chkShowResolved, true);
            // The span belongs to the grid's placement of this child, so it is set through
            // filterIssuesTableLayout. Spanning 3 covers both list columns and the gutter, and the
            // width of 474 is the grid's 480 inner width less 3-pixel margins on both sides.
            SetTableColumnSpan(filterIssuesTableLayout, chkShowResolved, 3);
            SetControlDock(chkShowResolved, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(chkShowResolved, new System.Drawing.Point(8, 266));
            SetControlName(chkShowResolved, FetchConfigValue(31142));
            SetControlSize(chkShowResolved, new System.Drawing.Size(474, 17));
            SetTabOrder(chkShowResolved, 12);
            SetControlText(chkShowResolved, FetchConfigValue(31176));
            SetUseVisualStyleBackColor(chkShowResolved, true);
            // Each status box has its own CheckedChanged handler, so toggling chkShowResolved runs
            // OnResolvedIssuesChanged and nothing else from this method.
            AttachCheckBoxCheckedChanged(chkShowResolved, new System.EventHandler(OnResolvedIssuesChanged));

            SetAccessibleName(chkShowClosed, FetchConfigValue(31210));
            SetAutoSizeEnabled(chkShowClosed, true);
            SetTableColumnSpan(filterIssuesTableLayout, chkShowClosed, 3);
            SetControlDock(chkShowClosed, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(chkShowClosed, new System.Drawing.Point(8, 289));
            SetControlName(chkShowClosed, FetchConfigValue(31210));
            SetControlSize(chkShowClosed, new System.Drawing.Size(474, 17));
            SetTabOrder(chkShowClosed, 13);
            SetControlText(chkShowClosed, FetchConfigValue(31240));
            SetUseVisualStyleBackColor(chkShowClosed, true);
            AttachCheckBoxCheckedChanged(chkShowClosed, new System.EventHandler(OnClosedIssuesChanged));

            // chkHideInvisibleForAll and chkShowToApprove sit below the spacer row, in rows 15 and
            // 16, visually apart from the three status boxes above it. They also span all three
            // columns.
            SetAccessibleName(chkHideInvisibleForAll, FetchConfigValue(31270));
            SetAutoSizeEnabled(chkHideInvisibleForAll, true);
            SetTableColumnSpan(filterIssuesTableLayout, chkHideInvisibleForAll, 3);
            SetControlDock(chkHideInvisibleForAll, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(chkHideInvisibleForAll, new System.Drawing.Point(8, 332));
            SetControlName(chkHideInvisibleForAll, FetchConfigValue(31270));
            SetControlSize(chkHideInvisibleForAll, new System.Drawing.Size(474, 17));
            SetTabOrder(chkHideInvisibleForAll, 14);
            SetControlText(chkHideInvisibleForAll, FetchConfigValue(31318));
            SetUseVisualStyleBackColor(chkHideInvisibleForAll, true);
            AttachCheckBoxCheckedChanged(chkHideInvisibleForAll, new System.EventHandler(OnHideInvisibleForAllChanged));

            SetAccessibleName(chkShowToApprove, FetchConfigValue(31410));
            SetAutoSizeEnabled(chkShowToApprove, true);
            SetTableColumnSpan(filterIssuesTableLayout, chkShowToApprove, 3);
            SetControlDock(chkShowToApprove, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(chkShowToApprove, new System.Drawing.Point(8, 355));
            SetControlName(chkShowToApprove, FetchConfigValue(31410));
            SetControlSize(chkShowToApprove, new System.Drawing.Size(474, 17));
            SetTabOrder(chkShowToApprove, 15);
            SetControlText(chkShowToApprove, FetchConfigValue(31446));
            SetUseVisualStyleBackColor(chkShowToApprove, true);
            AttachCheckBoxCheckedChanged(chkShowToApprove, new System.EventHandler(OnIssuesToApproveChanged));

            SetAccessibleName(lblCreatedByFilter, FetchConfigValue(31564));
            SetAutoSizeEnabled(lblCreatedByFilter, true);
            SetControlDock(lblCreatedByFilter, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(lblCreatedByFilter, new System.Drawing.Point(258, 94));
            SetControlMargin(lblCreatedByFilter, new System.Windows.Forms.Padding(3, 3, 3, 0));
            SetControlName(lblCreatedByFilter, FetchConfigValue(31564));
            SetControlSize(lblCreatedByFilter, new System.Drawing.Size(224, 13));
            SetTabOrder(lblCreatedByFilter, 41);
            SetControlText(lblCreatedByFilter, FetchConfigValue(31604));

            SetAccessibleName(cmbCreatedBy, FetchConfigValue(31630));
            SetListDisplayMember(cmbCreatedBy, FetchConfigValue(18512));
            SetControlDock(cmbCreatedBy, System.Windows.Forms.DockStyle.Fill);
            SetComboBoxDropDownStyle(cmbCreatedBy, System.Windows.Forms.ComboBoxStyle.DropDownList);
            SetListFormattingEnabled(cmbCreatedBy, true);
            // cmbCreatedBy pairs with cmbMilestone on row 5. Its tab index of 6 sits between
            // cmbMilestone at 5 and cmbLabel at 7, so Tab moves across the row before going down.
            PlaceControl(cmbCreatedBy, new System.Drawing.Point(258, 110));
            SetControlName(cmbCreatedBy, FetchConfigValue(31630));
            SetControlSize(cmbCreatedBy, new System.Drawing.Size(224, 21));
            SetTabOrder(cmbCreatedBy, 6);
            AttachComboSelectedIndexChanged(cmbCreatedBy, new System.EventHandler(OnCreatedByChanged));

            SetAccessibleName(lblCustom2Filter, FetchConfigValue(31022));
            SetAutoSizeEnabled(lblCustom2Filter, true);
            SetControlDock(lblCustom2Filter, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(lblCustom2Filter, new System.Drawing.Point(258, 180));
            SetControlMargin(lblCustom2Filter, new System.Windows.Forms.Padding(3, 3, 3, 0));
            SetControlName(lblCustom2Filter, FetchConfigValue(31658));
            SetControlSize(lblCustom2Filter, new System.Drawing.Size(224, 13));
            SetTabOrder(lblCustom2Filter, 48);
            SetControlText(lblCustom2Filter, FetchConfigValue(31694));

            SetAccessibleName(lblCustom1Filter, FetchConfigValue(30952));
            SetAutoSizeEnabled(lblCustom1Filter, true);
            SetControlDock(lblCustom1Filter, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(lblCustom1Filter, new System.Drawing.Point(258, 137));
            SetControlMargin(lblCustom1Filter, new System.Windows.Forms.Padding(3, 3, 3, 0));
            SetControlName(lblCustom1Filter, FetchConfigValue(31714));
            SetControlSize(lblCustom1Filter, new System.Drawing.Size(224, 13));
            SetTabOrder(lblCustom1Filter, 47);
            SetControlText(lblCustom1Filter, FetchConfigValue(31750));

            SetAccessibleName(cmbCustom2, FetchConfigValue(31770));
            SetListDisplayMember(cmbCustom2, FetchConfigValue(18512));
            SetControlDock(cmbCustom2, System.Windows.Forms.DockStyle.Fill);
            SetComboBoxDropDownStyle(cmbCustom2, System.Windows.Forms.ComboBoxStyle.DropDownList);
            SetListFormattingEnabled(cmbCustom2, true);
            PlaceControl(cmbCustom2, new System.Drawing.Point(258, 196));
            SetControlName(cmbCustom2, FetchConfigValue(31800));
            SetControlSize(cmbCustom2, new System.Drawing.Size(224, 21));
            SetTabOrder(cmbCustom2, 10);
            // The custom lists report to separate handlers, OnCustomLabel1Changed and
            // OnCustomLabel2Changed, even though both are configured like the other filter lists.
            AttachComboSelectedIndexChanged(cmbCustom2, new System.EventHandler(OnCustomLabel2Changed));

            SetAccessibleName(cmbCustom1, FetchConfigValue(31002));
            SetListDisplayMember(cmbCustom1, FetchConfigValue(18512));
            SetControlDock(cmbCustom1, System.Windows.Forms.DockStyle.Fill);
            SetComboBoxDropDownStyle(cmbCustom1, System.Windows.Forms.ComboBoxStyle.DropDownList);
            SetListFormattingEnabled(cmbCustom1, true);
            PlaceControl(cmbCustom1, new System.Drawing.Point(258, 153));
            SetControlName(cmbCustom1, FetchConfigValue(31824));
            SetControlSize(cmbCustom1, new System.Drawing.Size(224, 21));
            SetTabOrder(cmbCustom1, 8);
            AttachComboSelectedIndexChanged(cmbCustom1, new System.EventHandler(OnCustomLabel1Changed));

            // lblApproval and cmbApproval set no accessible name, and cmbApproval sets no display
            // member key. With an empty display member, the list shows each item's own text.
            SetAutoSizeEnabled(lblApproval, true);
            SetControlDock(lblApproval, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(lblApproval, new System.Drawing.Point(258, 223));
            SetControlMargin(lblApproval, new System.Windows.Forms.Padding(3, 3, 3, 0));
            SetControlName(lblApproval, FetchConfigValue(31848));
            SetControlSize(lblApproval, new System.Drawing.Size(224, 13));
            SetTabOrder(lblApproval, 50);
            SetControlText(lblApproval, FetchConfigValue(31874));

            SetControlDock(cmbApproval, System.Windows.Forms.DockStyle.Fill);
            SetComboBoxDropDownStyle(cmbApproval, System.Windows.Forms.ComboBoxStyle.DropDownList);
            SetListFormattingEnabled(cmbApproval, true);
            // Row 10 starts at 220, where the 27-pixel priority panel that begins at 193 ends.
            // lblApproval then sits at 220 + 3 = 223, and cmbApproval at 223 + 13 + 3 = 239.
            PlaceControl(cmbApproval, new System.Drawing.Point(258, 239));
            SetControlName(cmbApproval, FetchConfigValue(31894));
            SetControlSize(cmbApproval, new System.Drawing.Size(224, 21));
            SetTabOrder(cmbApproval, 51);
            AttachComboSelectedIndexChanged(cmbApproval, new System.EventHandler(OnApprovalChanged));

            // The priority panel puts an operator list in a fixed 48-pixel column and the priority
            // list in the column to its right, in a single content-sized row. 48 is exactly the
            // 42-pixel operator list plus its 3-pixel margins. With zero margin it sits at x 5,
            // directly on the grid's padding, while its sibling controls sit at 8.
            SetAutoSizeEnabled(priorityTableLayout, true);
            SetPanelAutoSizeMode(priorityTableLayout, System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            SetTableColumnCount(priorityTableLayout, 2);
            AddTableColumnStyle(GetTableColumnStyles(priorityTableLayout), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            AddTableColumnStyle(GetTableColumnStyles(priorityTableLayout), new System.Windows.Forms.ColumnStyle());
            // cmbPriorities is added at column 1 and the operator at column 0. The operator is
            // drawn on the left even though it is added second.
            AddTableCellControl(GetTableChildControls(priorityTableLayout), cmbPriorities, 1, 0);
            AddTableCellControl(GetTableChildControls(priorityTableLayout), cmbPriorityOperator, 0, 0);
            SetControlDock(priorityTableLayout, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(priorityTableLayout, new System.Drawing.Point(5, 193));
            SetControlMargin(priorityTableLayout, new System.Windows.Forms.Padding(0));
            SetControlName(priorityTableLayout, FetchConfigValue(31920));
            SetTableRowCount(priorityTableLayout, 1);
            AddTableRowStyle(GetTableRowStyles(priorityTableLayout), new System.Windows.Forms.RowStyle());
            SetControlSize(priorityTableLayout, new System.Drawing.Size(230, 27));
            SetTabOrder(priorityTableLayout, 52);

            SetAccessibleName(cmbPriorities, FetchConfigValue(31770));
            SetListDisplayMember(cmbPriorities, FetchConfigValue(18512));
            SetControlDock(cmbPriorities, System.Windows.Forms.DockStyle.Fill);
            SetComboBoxDropDownStyle(cmbPriorities, System.Windows.Forms.ComboBoxStyle.DropDownList);
            SetListFormattingEnabled(cmbPriorities, true);
            PlaceControl(cmbPriorities, new System.Drawing.Point(55, 3));
            SetControlName(cmbPriorities, FetchConfigValue(31770));
            SetControlSize(cmbPriorities, new System.Drawing.Size(172, 21));
            // These tab indices count only inside priorityTableLayout. cmbPriorities at 9 comes
            // before cmbPriorityOperator at 10, so Tab enters the priority list before the
            // operator drawn to its left.
            SetTabOrder(cmbPriorities, 9);
            AttachComboSelectedIndexChanged(cmbPriorities, new System.EventHandler(OnPriorityChanged));

            SetControlDock(cmbPriorityOperator, System.Windows.Forms.DockStyle.Fill);
            SetComboBoxDropDownStyle(cmbPriorityOperator, System.Windows.Forms.ComboBoxStyle.DropDownList);
            SetListFormattingEnabled(cmbPriorityOperator, true);
            PlaceControl(cmbPriorityOperator, new System.Drawing.Point(3, 3));
            SetControlName(cmbPriorityOperator, FetchConfigValue(31962));
            SetControlSize(cmbPriorityOperator, new System.Drawing.Size(42, 21));
            SetTabOrder(cmbPriorityOperator, 10);
            // The operator and the priority value report to separate handlers,
            // OnPriorityOperatorChanged and OnPriorityChanged, so a change to either one runs only
            // its own handler.
            AttachComboSelectedIndexChanged(cmbPriorityOperator, new System.EventHandler(OnPriorityOperatorChanged));

            // The deadline panel repeats the priority panel's two-column shape, a fixed 48-pixel
            // operator column and a second column for dateTimePicker. It is not set to auto-size,
            // and its Fill dock makes it take the size of its grid cell.
            SetTableColumnCount(deadlineTableLayout, 2);
            AddTableColumnStyle(GetTableColumnStyles(deadlineTableLayout), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            AddTableColumnStyle(GetTableColumnStyles(deadlineTableLayout), new System.Windows.Forms.ColumnStyle());
            AddTableCellControl(GetTableChildControls(deadlineTableLayout), cmbDeadlineOperator, 0, 0);
            AddTableCellControl(GetTableChildControls(deadlineTableLayout), dateTimePicker, 1, 0);
            SetControlDock(deadlineTableLayout, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(deadlineTableLayout, new System.Drawing.Point(255, 64));
            SetControlMargin(deadlineTableLayout, new System.Windows.Forms.Padding(0));
            SetControlName(deadlineTableLayout, FetchConfigValue(32004));
            SetTableRowCount(deadlineTableLayout, 1);
            AddTableRowStyle(GetTableRowStyles(deadlineTableLayout), new System.Windows.Forms.RowStyle());
            SetControlSize(deadlineTableLayout, new System.Drawing.Size(230, 27));
            SetTabOrder(deadlineTableLayout, 53);

            // Unlike the priority operator, cmbDeadlineOperator is not docked. Anchored left and
            // right with no top or bottom anchor, it stretches across its 48-pixel column but
            // keeps its own height, centred in the 27-pixel row.
            SetAnchorStyle(cmbDeadlineOperator, System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            SetControlDock(cmbDeadlineOperator, System.Windows.Forms.DockStyle.None);
            SetComboBoxDropDownStyle(cmbDeadlineOperator, System.Windows.Forms.ComboBoxStyle.DropDownList);
            SetListFormattingEnabled(cmbDeadlineOperator, true);
            PlaceControl(cmbDeadlineOperator, new System.Drawing.Point(3, 3));
            SetControlName(cmbDeadlineOperator, FetchConfigValue(32046));
            SetControlSize(cmbDeadlineOperator, new System.Drawing.Size(42, 21));
            SetTabOrder(cmbDeadlineOperator, 0);
            // Tab index 0 puts the operator ahead of dateTimePicker at 49 inside the deadline
            // panel. Operator changes go to OnDeadlineOperatorChanged.
            AttachComboSelectedIndexChanged(cmbDeadlineOperator, new System.EventHandler(OnDeadlineOperatorChanged));

            // dateTimePicker fills the second column with zero margin. Its 3-pixel right padding
            // keeps its content off the panel's right edge.
            SetUserControlAutoSizeMode(dateTimePicker, System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            SetControlDock(dateTimePicker, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(dateTimePicker, new System.Drawing.Point(52, 0));
            SetControlMargin(dateTimePicker, new System.Windows.Forms.Padding(0));
            SetControlName(dateTimePicker, FetchConfigValue(32088));
            SetControlPadding(dateTimePicker, new System.Windows.Forms.Padding(0, 0, 3, 0));
            SetControlSize(dateTimePicker, new System.Drawing.Size(178, 27));
            SetTabOrder(dateTimePicker, 49);

            // mainTableLayout is the form's only top-level child: one 100% column and three
            // content-sized rows. Its 10-pixel padding is the margin around the whole dialog. Its
            // 516 x 517 size matches the client size: 10 + 496 + 10 across, and 10 + (3 + 55 + 3)
            // + 399 + (5 + 32) + 10 down.
            SetAutoSizeEnabled(mainTableLayout, true);
            SetPanelAutoSizeMode(mainTableLayout, System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            SetTableColumnCount(mainTableLayout, 1);
            AddTableColumnStyle(GetTableColumnStyles(mainTableLayout), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // Children are added out of visual order; the row indices 1, 2 and 0 put the saved
            // filters on top, the filter group in the middle and the buttons at the bottom.
            AddTableCellControl(GetTableChildControls(mainTableLayout), grpFilter, 0, 1);
            AddTableCellControl(GetTableChildControls(mainTableLayout), actionButtonsTableLayout, 0, 2);
            AddTableCellControl(GetTableChildControls(mainTableLayout), savedFiltersTableLayout, 0, 0);
            SetControlDock(mainTableLayout, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(mainTableLayout, new System.Drawing.Point(0, 0));
            SetControlName(mainTableLayout, FetchConfigValue(32120));
            SetControlPadding(mainTableLayout, new System.Windows.Forms.Padding(10));
            SetTableRowCount(mainTableLayout, 3);
            AddTableRowStyle(GetTableRowStyles(mainTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(mainTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(mainTableLayout), new System.Windows.Forms.RowStyle());
            SetControlSize(mainTableLayout, new System.Drawing.Size(516, 517));
            // Among mainTableLayout's children, grpFilter has tab index 0, the button strip 197
            // and the saved-filter strip 198. Keyboard focus therefore starts in the filter grid
            // and reaches the saved filters last, although they are drawn at the top.
            SetTabOrder(mainTableLayout, 196);

            // Five columns: Reset and Save on the left, a 100% column in the middle that takes all
            // spare width, and OK and Cancel on the right. With a 496 width and four 102-pixel
            // button cells (96 plus 3-pixel margins on each side), the middle column gets 496 - 4
            // x 102 = 88 pixels.
            SetAutoSizeEnabled(actionButtonsTableLayout, true);
            SetPanelAutoSizeMode(actionButtonsTableLayout, System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            SetTableColumnCount(actionButtonsTableLayout, 5);
            AddTableColumnStyle(GetTableColumnStyles(actionButtonsTableLayout), new System.Windows.Forms.ColumnStyle());
            AddTableColumnStyle(GetTableColumnStyles(actionButtonsTableLayout), new System.Windows.Forms.ColumnStyle());
            AddTableColumnStyle(GetTableColumnStyles(actionButtonsTableLayout), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            AddTableColumnStyle(GetTableColumnStyles(actionButtonsTableLayout), new System.Windows.Forms.ColumnStyle());
            AddTableColumnStyle(GetTableColumnStyles(actionButtonsTableLayout), new System.Windows.Forms.ColumnStyle());
            AddTableCellControl(GetTableChildControls(actionButtonsTableLayout), btnOk, 3, 0);
            AddTableCellControl(GetTableChildControls(actionButtonsTableLayout), btnCancel, 4, 0);
            AddTableCellControl(GetTableChildControls(actionButtonsTableLayout), btnReset, 0, 0);
            AddTableCellControl(GetTableChildControls(actionButtonsTableLayout), btnSave, 1, 0);
            SetControlDock(actionButtonsTableLayout, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(actionButtonsTableLayout, new System.Drawing.Point(10, 475));
            // The 5-pixel top margin is the gap between the group box and the buttons, which gives
            // the strip its y of 470 + 5 = 475.
            SetControlMargin(actionButtonsTableLayout, new System.Windows.Forms.Padding(0, 5, 0, 0));
            SetControlName(actionButtonsTableLayout, FetchConfigValue(32154));
            SetTableRowCount(actionButtonsTableLayout, 1);
            AddTableRowStyle(GetTableRowStyles(actionButtonsTableLayout), new System.Windows.Forms.RowStyle());
            SetControlSize(actionButtonsTableLayout, new System.Drawing.Size(496, 32));
            SetTabOrder(actionButtonsTableLayout, 197);

            // Reset and Save take the first two columns, with Reset at x 3 and Save at 3 + 96 + 3
            // + 3 = 105. They set no dialog result, so clicking them does not by itself close the
            // dialog. Their work happens in OnResetClick and OnSaveFilterClick.
            SetAccessibleName(btnReset, FetchConfigValue(32206));
            SetAnchorStyle(btnReset, System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            SetAutoSizeEnabled(btnReset, true);
            SetButtonAutoSizeMode(btnReset, System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            PlaceControl(btnReset, new System.Drawing.Point(3, 3));
            SetControlMinimumSize(btnReset, new System.Drawing.Size(96, 23));
            SetControlName(btnReset, FetchConfigValue(32206));
            SetControlSize(btnReset, new System.Drawing.Size(96, 26));
            SetTabOrder(btnReset, 195);
            SetControlText(btnReset, FetchConfigValue(32226));
            SetUseVisualStyleBackColor(btnReset, true);
            AttachControlClick(btnReset, new System.EventHandler(OnResetClick));

            SetAccessibleName(btnSave, FetchConfigValue(32240));
            SetAnchorStyle(btnSave, System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            SetAutoSizeEnabled(btnSave, true);
            SetButtonAutoSizeMode(btnSave, System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            PlaceControl(btnSave, new System.Drawing.Point(105, 3));
            SetControlMinimumSize(btnSave, new System.Drawing.Size(96, 23));
            SetControlName(btnSave, FetchConfigValue(32240));
            SetControlSize(btnSave, new System.Drawing.Size(96, 26));
            SetTabOrder(btnSave, 195);
            SetControlText(btnSave, FetchConfigValue(32258));
            SetUseVisualStyleBackColor(btnSave, true);
            AttachControlClick(btnSave, new System.EventHandler(OnSaveFilterClick));

            // Two columns by two rows. lblSavedFilters spans both columns in row 0. Row 1 holds
            // cmbSavedFilters in the 100% column and btnDelete in the content-sized column to its
            // right. The inner width is 490 - 10 = 480. The Delete cell takes 96 + 6 = 102,
            // leaving 378 for the list (its 372 width plus margins), which puts btnDelete at 8 +
            // 372 + 3 + 3 = 386.
            SetAutoSizeEnabled(savedFiltersTableLayout, true);
            SetPanelAutoSizeMode(savedFiltersTableLayout, System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            SetTableColumnCount(savedFiltersTableLayout, 2);
            AddTableColumnStyle(GetTableColumnStyles(savedFiltersTableLayout), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            AddTableColumnStyle(GetTableColumnStyles(savedFiltersTableLayout), new System.Windows.Forms.ColumnStyle());
            AddTableCellControl(GetTableChildControls(savedFiltersTableLayout), cmbSavedFilters, 0, 1);
            AddTableCellControl(GetTableChildControls(savedFiltersTableLayout), btnDelete, 1, 1);
            AddTableCellControl(GetTableChildControls(savedFiltersTableLayout), lblSavedFilters, 0, 0);
            SetControlDock(savedFiltersTableLayout, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(savedFiltersTableLayout, new System.Drawing.Point(13, 13));
            SetControlName(savedFiltersTableLayout, FetchConfigValue(32270));
            SetControlPadding(savedFiltersTableLayout, new System.Windows.Forms.Padding(5));
            SetTableRowCount(savedFiltersTableLayout, 2);
            AddTableRowStyle(GetTableRowStyles(savedFiltersTableLayout), new System.Windows.Forms.RowStyle());
            AddTableRowStyle(GetTableRowStyles(savedFiltersTableLayout), new System.Windows.Forms.RowStyle());
            SetControlSize(savedFiltersTableLayout, new System.Drawing.Size(490, 55));
            SetTabOrder(savedFiltersTableLayout, 198);

            // The saved-filter list is anchored left and right rather than docked, so it stretches
            // across its column but keeps its 21-pixel height centred in the row. Row 1 starts at
            // 21 (8 + 13) and is 29 tall from btnDelete's 23 plus margins, so the list lands at 21
            // + (29 - 21) / 2 = 25.
            SetAccessibleName(cmbSavedFilters, FetchConfigValue(30676));
            SetAnchorStyle(cmbSavedFilters, System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            SetListDisplayMember(cmbSavedFilters, FetchConfigValue(18512));
            SetComboBoxDropDownStyle(cmbSavedFilters, System.Windows.Forms.ComboBoxStyle.DropDownList);
            SetListFormattingEnabled(cmbSavedFilters, true);
            PlaceControl(cmbSavedFilters, new System.Drawing.Point(8, 25));
            SetControlName(cmbSavedFilters, FetchConfigValue(32320));
            SetControlSize(cmbSavedFilters, new System.Drawing.Size(372, 21));
            SetTabOrder(cmbSavedFilters, 197);
            // Picking an entry runs OnSavedFilterSelected. This handler, like the others, is
            // attached only after the list is configured.
            AttachComboSelectedIndexChanged(cmbSavedFilters, new System.EventHandler(OnSavedFilterSelected));

            // btnDelete sets no dialog result and runs OnDeleteFilterClick. Its tab index of 196
            // is one below the list's 197, so inside this strip Tab reaches the button before the
            // list.
            SetAccessibleName(btnDelete, FetchConfigValue(32354));
            SetAnchorStyle(btnDelete, System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            SetAutoSizeEnabled(btnDelete, true);
            SetButtonAutoSizeMode(btnDelete, System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            PlaceControl(btnDelete, new System.Drawing.Point(386, 24));
            SetControlMinimumSize(btnDelete, new System.Drawing.Size(96, 23));
            SetControlName(btnDelete, FetchConfigValue(32354));
            SetControlSize(btnDelete, new System.Drawing.Size(96, 23));
            SetTabOrder(btnDelete, 196);
            SetControlText(btnDelete, FetchConfigValue(32376));
            SetUseVisualStyleBackColor(btnDelete, true);
            AttachControlClick(btnDelete, new System.EventHandler(OnDeleteFilterClick));

            // The label spans both columns, so its 474 width is the strip's 480 inner width less
            // its own 3-pixel margins on each side.
            SetAccessibleName(lblSavedFilters, FetchConfigValue(32392));
            SetAutoSizeEnabled(lblSavedFilters, true);
            SetTableColumnSpan(savedFiltersTableLayout, lblSavedFilters, 2);
            SetControlDock(lblSavedFilters, System.Windows.Forms.DockStyle.Fill);
            PlaceControl(lblSavedFilters, new System.Drawing.Point(8, 8));
            SetControlMargin(lblSavedFilters, new System.Windows.Forms.Padding(3, 3, 3, 0));
            SetControlName(lblSavedFilters, FetchConfigValue(32392));
            SetControlSize(lblSavedFilters, new System.Drawing.Size(474, 13));
            SetTabOrder(lblSavedFilters, 40);
            SetControlText(lblSavedFilters, FetchConfigValue(32426));

            // AcceptButton and CancelButton tie Enter and Esc to btnOk and btnCancel, whose OK and
            // Cancel dialog results close the form when it is shown modally.
            SetFormAcceptButton(this, btnOk);
            SetControlAccessibleName(this, FetchConfigValue(32456));
            // All sizes in this method are written for 96 DPI. With DPI scaling they are
            // multiplied by the screen's DPI over 96, so at 144 DPI the 516 x 517 client area
            // becomes about 774 x 775.
            SetAutoScaleDimensions(this, new System.Drawing.SizeF(96F, 96F));
            SetAutoScaleMode(this, System.Windows.Forms.AutoScaleMode.Dpi);
            // Auto-size with GrowAndShrink lets the form follow mainTableLayout's size, for
            // example when fetched captions need more room. FixedDialog and the disabled maximize
            // and minimize boxes keep the user from resizing it.
            SetAutoSizeEnabled(this, true);
            SetFormAutoSizeMode(this, System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            SetFormCancelButton(this, btnCancel);
            SetFormClientSize(this, new System.Drawing.Size(516, 517));
            // mainTableLayout is the only control added directly to the form; every other control
            // reaches the form through it.
            AddControlToCollection(GetFormControls(this), mainTableLayout);
            SetFormBorderStyle(this, System.Windows.Forms.FormBorderStyle.FixedDialog);
            SetFormIcon(this, GetFormIcon());
            SetFormMaximizeBox(this, false);
            SetFormMinimizeBox(this, false);
            SetFormName(this, FetchConfigValue(32456));
            // CenterParent places the dialog over its owner when it is shown modally.
            SetFormStartPosition(this, System.Windows.Forms.FormStartPosition.CenterParent);
            SetControlText(this, FetchConfigValue(32490));
            // Each panel is resumed with false, so nothing is laid out at the resume itself, and
            // most are then laid out explicitly. priorityTableLayout and deadlineTableLayout are
            // resumed without their own PerformControlLayout call.
            ResumeControlLayout(grpFilter, false);
            PerformControlLayout(grpFilter);
            ResumeControlLayout(filterIssuesTableLayout, false);
            PerformControlLayout(filterIssuesTableLayout);
            ResumeControlLayout(priorityTableLayout, false);
            ResumeControlLayout(deadlineTableLayout, false);
            ResumeControlLayout(mainTableLayout, false);
            PerformControlLayout(mainTableLayout);
            ResumeControlLayout(actionButtonsTableLayout, false);
            PerformControlLayout(actionButtonsTableLayout);
            ResumeControlLayout(savedFiltersTableLayout, false);
            PerformControlLayout(savedFiltersTableLayout);
            // The form is resumed last, so its final PerformFormLayout pass runs with every
            // panel's settings in place and sizes the auto-sized form around mainTableLayout.
            ResumeFormLayout(this, false);
            PerformFormLayout(this);
        }
    }
}
