/*
 * Shows a row of issue-status buttons and an assignee drop-down for a set of selected issues, and
 * turns clicks and selections into ChangeIssueStatus and ChangeIssueOwner events rather than
 * changing the issues itself. Setting Issues calls RefreshIssues, which, with redraw suspended,
 * first rebuilds the button row from the issues' shared or mixed statuses and permissions, then
 * refills the owner list. Each state button's Tag records whether the status logic wants it shown,
 * so the width check run on refresh and on resize can hide buttons that would overlap the combo
 * box and show them again once there is room. A flag keeps owner events quiet while the list is
 * being refilled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using PRIVIVEX;
using Layout;
using Issue = IssueModel.Issue;
using IssueOperation = IssueOperationCatalog.IssueOperation;

namespace BCF_Manager
{
    /// <summary>
    ///     User Control that allows quick editing of issue status and ownership
    /// </summary>
    public sealed partial class UcQuickEditIssues : UserControl
    {
        /// <summary>
        /// Keys into the control's Events handler list; only the object's identity matters, so each
        /// event needs its own instance.
        /// </summary>
        private static readonly object EVENT_CHANGE_ISSUE_STATUS = new object();
        private static readonly object EVENT_CHANGE_ISSUE_OWNER = new object();

        /// <summary>
        /// Shared by both drawing paths of the owner combo: one line, text at the bottom of the
        /// bounds, cut with an ellipsis when it is too wide.
        /// </summary>
        private static readonly StringFormat UserSelectStringFormat = new StringFormat(StringFormatFlags.NoWrap)
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Far,
            Trimming = StringTrimming.EllipsisCharacter
        };

        private const int BUTTON_DIST_DEFAULT_PX = 6;
        /// <summary>
        /// Static, so every instance shares the spacing scaled in the most recent
        /// initializeControls; at 144 DPI it becomes ceil(1.5 * 6) = 9 px.
        /// </summary>
        private static int iButtonDist = BUTTON_DIST_DEFAULT_PX;
        /// <summary>
        /// True only while the constructor runs, so OnResize triggered by designer sizing skips
        /// layout before the layout fields are captured.
        /// </summary>
        private bool mIsInitializing;
        /// <summary>
        /// Starts true so selections made while the first list is filled raise no owner event;
        /// updateIssueAssignableUsers sets it back to false each time it finishes.
        /// </summary>
        private bool mIsAssignableUserSelectInitializing = true;
        /// <summary>
        /// Combo width and its distance from the control's right edge, taken from the designer
        /// layout and restored by performLayout.
        /// </summary>
        private int mAssignableUserWidth;
        private int mAssignableUserRight;
        /// <summary>
        /// Filled once in initializeControls; the width check and the Tag bookkeeping walk only the
        /// buttons in this list.
        /// </summary>
        private readonly ICollection<Button> mStateButtons = new List<Button>();
        private const int iButtonAlignment = 1;

        private IContainer components;
        private Panel pnlRoot;
        private Button btnActionClose;
        private Button btnActionReopen;
        private Button btnActionReactivate;
        private Button btnActionResolveAndClose;
        private Button btnActionResolve;
        private ComboBox cbbAssignableUsers;
        private Label lblAssignTo;
        private ToolTip toolTipController;
        private Panel pnlIssueStatusActions;
        private Panel pnlBottomLine;
        private Label lblIssueStatus;

        public UcQuickEditIssues()
        {
            // Set before InitializeComponent, whose size assignments can raise OnResize before the
            // layout fields hold their designer values.
            mIsInitializing = true;

            // This call is required by the WinForms designer
            InitializeComponent();

            // Initialize stateButtons
            initializeControls();
            mIsInitializing = false;
        }

        /// <summary>
        ///     Register the state buttons, scale their spacing and align them with the combo box
        /// </summary>
        private void initializeControls()
        {
            // Reading Handle creates the window if needed; DPI below 96 is raised to 96, so the
            // scale is never under 1 (120 DPI gives 1.25).
            var scale = Math.Max(96u, NativeWindowMethods.GetDpiForWindow(Handle)) / 96f;
            mStateButtons.Add(btnActionReactivate);
            mStateButtons.Add(btnActionReopen);
            mStateButtons.Add(btnActionResolve);
            mStateButtons.Add(btnActionResolveAndClose);
            mStateButtons.Add(btnActionClose);
            // Localize sets button widths from their text using whatever spacing iButtonDist holds
            // at this moment, before the rescale on the next line.
            Localize();
            iButtonDist = (int)Math.Ceiling(scale * BUTTON_DIST_DEFAULT_PX);

            mAssignableUserWidth = cbbAssignableUsers.Width;
            // Right margin in pixels, e.g. a 670 px client width and a combo ending at 660 give
            // 10.
            mAssignableUserRight = ClientSize.Width - cbbAssignableUsers.Right;

            foreach (var btn in mStateButtons)
            {
                // Tag holds the visibility the status logic asked for; the width check only
                // considers buttons whose Tag is true.
                btn.Tag = btn.Visible;
                // One pixel above and two taller than the combo, so the button frames enclose the
                // combo's height on the same row.
                btn.Top = cbbAssignableUsers.Top - 1;
                btn.Height = cbbAssignableUsers.Height + 2;
            }

            // Null puts the control into its empty state: all buttons hidden, label greyed, combo
            // disabled.
            RefreshIssues(null);
        }

        /// <summary>
        ///     The issues currently displayed in the custom control
        /// </summary>
        internal IList<Issue> Issues
        {
            // Write-only; the issue list is not stored, only used to rebuild the buttons and the
            // owner list.
            set => RefreshIssues(value);
        }

        /// <summary>
        ///     The width of the combo box containing assignable users
        /// </summary>
        public int AssignableUserWidth
        {
            get => mAssignableUserWidth;
            set
            {
                // Zero, negative and unchanged widths are ignored, so no layout pass runs for
                // them.
                if (value == mAssignableUserWidth || value <= 0)
                {
                    return;
                }

                mAssignableUserWidth = value;
                performLayout();
            }
        }

        /// <summary>
        ///     The right anchor point of the combo box containing assignable users
        /// </summary>
        public int AssignableUserRight
        {
            get => mAssignableUserRight;
            set
            {
                // Zero is accepted (combo flush with the right edge); only negative or unchanged
                // values are ignored.
                if (value == mAssignableUserRight || value < 0)
                {
                    return;
                }

                mAssignableUserRight = value;
                performLayout();
            }
        }

        /// <summary>
        ///     Event raised when the user changes the issue status
        /// </summary>
        public event ChangeIssueStatusEventHandler ChangeIssueStatus
        {
            add => Events.AddHandler(EVENT_CHANGE_ISSUE_STATUS, value);
            remove => Events.RemoveHandler(EVENT_CHANGE_ISSUE_STATUS, value);
        }

        /// <summary>
        ///     Event raised when the user changes the issue owner
        /// </summary>
        public event ChangeIssueOwnerEventHandler ChangeIssueOwner
        {
            add => Events.AddHandler(EVENT_CHANGE_ISSUE_OWNER, value);
            remove => Events.RemoveHandler(EVENT_CHANGE_ISSUE_OWNER, value);
        }

        /// <summary>
        ///     Localize all the UI elements within the control
        /// </summary>
        public void Localize()
        {
            // The status label is not set here because its text depends on the current issues and
            // is written by updateIssueMultiActions.
            btnActionClose.Text = Localization.GetText(AppConfiguration.GUI_CLOSE);
            lblAssignTo.Text = Localization.GetText(AppConfiguration.GUI_LBL_ISSUE_ASSIGN);
            btnActionResolveAndClose.Text = Localization.GetText(AppConfiguration.GUI_RESOLVE_CLOSE);
            btnActionReactivate.Text = Localization.GetText(AppConfiguration.GUI_REACTIVATE);
            btnActionResolve.Text = Localization.GetText(AppConfiguration.GUI_RESOLVE);
            btnActionReopen.Text = Localization.GetText(AppConfiguration.GUI_REOPEN);

            foreach (var btn in mStateButtons)
            {
                // Width is text width plus spacing on both sides, e.g. 40 px text with 6 px
                // spacing gives a 52 px button.
                var stringSize = TextRenderer.MeasureText(btn.Text, btn.Font, Size.Empty, TextFormatFlags.SingleLine);
                btn.Width = stringSize.Width + (2 * iButtonDist);
            }
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
            // Reopen and Reactivate both request Active, and Resolve-and-close and Close both
            // request Closed; each pair differs only in the analytics name passed with the event.
            if (ReferenceEquals(sender, btnActionReopen))
            {
                raiseChangeIssueStatus((uint)IssueStatus.Active, AnalyticsEvents.QuickReopenIssue);
            }
            else if (ReferenceEquals(sender, btnActionResolve))
            {
                raiseChangeIssueStatus((uint)IssueStatus.Resolved, AnalyticsEvents.QuickResolveIssue);
            }
            else if (ReferenceEquals(sender, btnActionResolveAndClose))
            {
                raiseChangeIssueStatus((uint)IssueStatus.Closed, AnalyticsEvents.QuickResolveAndCloseIssue);
            }
            else if (ReferenceEquals(sender, btnActionClose))
            {
                raiseChangeIssueStatus((uint)IssueStatus.Closed, AnalyticsEvents.QuickCloseIssue);
            }
            else if (ReferenceEquals(sender, btnActionReactivate))
            {
                raiseChangeIssueStatus((uint)IssueStatus.Active, AnalyticsEvents.QuickReactivateIssue);
            }
        }

        private void cbbAssignableUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores index changes caused by refilling the list, so only a user's pick raises an
            // owner event.
            if (mIsAssignableUserSelectInitializing)
            {
                return;
            }

            // Index -1 occurs when the selected issues have different owners and no entry is
            // selected.
            if (cbbAssignableUsers.SelectedIndex < 0)
            {
                return;
            }

            var cbbItem = (AssignableUserItem)cbbAssignableUsers.SelectedItem;

            // uint.MaxValue marks the placeholder entry, which raises the event without an index;
            // a listed user who is not assignable (shown only as the current owner) raises
            // nothing.
            if (cbbItem.UserIndex == uint.MaxValue)
            {
                // special entry selected: remove the assignment
                raiseChangeIssueOwner();
            }
            else if (cbbItem.IsAssignable)
            {
                // user selected for assignment
                raiseChangeIssueOwner(cbbItem.UserIndex);
            }
        }

        private void cbbAssignableUsers_DrawItem(object sender, DrawItemEventArgs e)
        {
            // ComboBoxEdit marks the closed face of the box; the dropdown entries are drawn
            // further below.
            if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
            {
                // rendering the collapsed combobox entry
                var itemText = string.Empty;
                // The placeholder text shows when the list has entries but nothing is selected
                // (mixed owners); with an empty list the face stays blank, and a selected item
                // overrides both.
                if (cbbAssignableUsers.Items.Count > 0)
                {
                    itemText = Localization.GetText(AppConfiguration.GUI_LBL_VARIOUS_USERS_TO_NOTIFY);
                }

                if (e.Index > -1)
                {
                    itemText = ((AssignableUserItem)cbbAssignableUsers.Items[e.Index]).DisplayName;
                }

                // A disabled combo draws its face text in the system grey text colour.
                var disabled = e.State.HasFlag(DrawItemState.Disabled);
                var backColor = e.BackColor;
                var char2draw = e.ForeColor;
                if (disabled)
                {
                    char2draw = SystemColors.GrayText;
                }

                e.Graphics.FillRectangle(new SolidBrush(backColor), e.Bounds);
                e.Graphics.DrawString(itemText, e.Font, new SolidBrush(char2draw), e.Bounds, UserSelectStringFormat);
                return;
            }

            // Check if index was reset
            if (e.Index < 0)
            {
                return;
            }

            e.Graphics.FillRectangle(new SolidBrush(e.BackColor), e.Bounds);
            var asu = (AssignableUserItem)cbbAssignableUsers.Items[e.Index];
            e.Graphics.DrawString(asu.DisplayName, e.Font, new SolidBrush(e.ForeColor), e.Bounds, UserSelectStringFormat);
        }

        /// <summary>
        ///     Set the issues to display in the custom control
        /// </summary>
        /// <param name="value">The collection of issues</param>
        internal void RefreshIssues(IList<Issue> value)
        {
            // Suspending redraw makes the many visibility and position changes below paint once.
            NativeWindowMethods.SuspendRedraw(this);
            updateIssueMultiActions(value);
            updateIssueAssignableUsers(value);
            NativeWindowMethods.ResumeRedraw(this);
        }

        /// <summary>
        ///     update the statusbutton row
        /// </summary>
        /// <param name="issues"></param>
        private void updateIssueMultiActions(IList<Issue> issues)
        {
            // No issues: every button is hidden and marked unwanted in its Tag, and the label
            // shows only the status column title, greyed.
            if (issues == null || issues.Count == 0)
            {
                btnActionClose.Visible = false;
                btnActionReactivate.Visible = false;
                btnActionReopen.Visible = false;
                btnActionResolve.Visible = false;
                btnActionResolveAndClose.Visible = false;
                foreach (var btn in mStateButtons)
                {
                    btn.Tag = btn.Visible;
                }

                lblIssueStatus.Text = Localization.GetText(AppConfiguration.GUI_COLUMN_STATUS);
                lblIssueStatus.Enabled = false;
                return;
            }

            lblIssueStatus.Enabled = true;

            // Each permission must hold for every selected issue, so a single refusing issue
            // disables that button for all.
            var firstStatus = issues[0].GetStatus();
            var canChangeToActive = issues.All(c => c.CanPerformAction(IssueOperation.operationIssueChangeStatus, (uint)IssueStatus.Active));
            var canChangeToResolved = issues.All(c => c.CanPerformAction(IssueOperation.operationIssueChangeStatus, (uint)IssueStatus.Resolved));
            var canChangeToClosed = issues.All(c => c.CanPerformAction(IssueOperation.operationIssueChangeStatus, (uint)IssueStatus.Closed));
            // Branch for issues that share one status; the label names it and only that status's
            // transitions are offered.
            if (issues.All(c => c.GetStatus() == firstStatus))
            {
                // When every issue allows approve or disapprove, Reactivate on resolved issues is
                // disabled.
                var canApproveOrDisapprove =
                    issues.All(c => c.CanPerformAction(IssueOperation.operationIssueActionApprove) || c.CanPerformAction(IssueOperation.operationIssueActionDisapprove));
                // Any status other than Active or Resolved is shown with the Closed text.
                var firstStatusString = firstStatus == (uint)IssueStatus.Active
                    ? Localization.GetText(AppConfiguration.STATUS_ACTIVE)
                    : (firstStatus == (uint)IssueStatus.Resolved
                        ? Localization.GetText(AppConfiguration.STATUS_RESOLVED)
                        : Localization.GetText(AppConfiguration.STATUS_CLOSED));

                lblIssueStatus.Text = string.Format("{0}: {1}", Localization.GetText(AppConfiguration.GUI_COLUMN_STATUS), firstStatusString);

                // A status matching none of the cases leaves the buttons as the previous refresh
                // set them.
                switch (firstStatus)
                {
                    case (uint)IssueStatus.Active:
                        btnActionClose.Visible = false;
                        btnActionReactivate.Visible = false;
                        btnActionReopen.Visible = false;
                        // The first visible button starts 1 px right of the label's left edge;
                        // each further one follows after one spacing.
                        btnActionResolve.Left = lblIssueStatus.Left + 1;
                        btnActionResolveAndClose.Left = btnActionResolve.Right + iButtonDist;
                        btnActionResolve.Visible = true;
                        btnActionResolve.Enabled = canChangeToResolved;
                        btnActionResolveAndClose.Visible = true;
                        btnActionResolveAndClose.Enabled = canChangeToClosed;
                        break;
                    case (uint)IssueStatus.Resolved:
                        btnActionReopen.Visible = false;
                        btnActionResolve.Visible = false;
                        btnActionResolveAndClose.Visible = false;
                        btnActionReactivate.Left = lblIssueStatus.Left + 1;
                        btnActionClose.Left = btnActionReactivate.Right + iButtonDist;
                        btnActionClose.Visible = true;
                        btnActionClose.Enabled = canChangeToClosed;
                        btnActionReactivate.Visible = true;
                        btnActionReactivate.Enabled = canChangeToActive && !canApproveOrDisapprove;
                        break;
                    case (uint)IssueStatus.Closed:
                        btnActionClose.Visible = false;
                        btnActionReactivate.Visible = false;
                        btnActionResolve.Visible = false;
                        btnActionResolveAndClose.Visible = false;
                        btnActionReopen.Left = lblIssueStatus.Left + 1;
                        btnActionReopen.Visible = true;
                        btnActionReopen.Enabled = canChangeToActive;
                        break;
                }
            }
            else
            {
                // Branch for mixed statuses; the label shows the varies text.
                var isActive = issues.Any(c => c.GetStatus() == (uint)IssueStatus.Active);
                var isResolve = issues.Any(c => c.GetStatus() == (uint)IssueStatus.Resolved);
                var isClosed = issues.Any(c => c.GetStatus() == (uint)IssueStatus.Closed);
                // With at least two different statuses, this is true exactly when some issue is
                // closed, e.g. two active and one closed offer Reopen then Close.
                var fcaseResolveAndActive = (isActive && !isResolve && isClosed) || (!isActive && isResolve && isClosed) || (isActive && isResolve && isClosed);

                lblIssueStatus.Text = string.Format("{0}: {1}", Localization.GetText(AppConfiguration.GUI_COLUMN_STATUS),
                                                    Localization.GetText(AppConfiguration.GUI_FIELD_VALUE_VARIES));
                // Active and resolved without closed offers Reactivate, Resolve and Close.
                if (isActive && isResolve && !isClosed)
                {
                    btnActionResolveAndClose.Visible = false;
                    btnActionReopen.Visible = false;
                    btnActionReactivate.Left = lblIssueStatus.Left + 1;
                    btnActionResolve.Left = btnActionReactivate.Right + iButtonDist;
                    btnActionClose.Left = btnActionResolve.Right + iButtonDist;
                    btnActionClose.Visible = true;
                    btnActionResolve.Visible = true;
                    btnActionReactivate.Visible = true;
                    btnActionClose.Enabled = canChangeToClosed;
                    btnActionResolve.Enabled = canChangeToResolved;
                    btnActionReactivate.Enabled = canChangeToActive;
                }
                else if (fcaseResolveAndActive)
                {
                    btnActionResolveAndClose.Visible = false;
                    btnActionReactivate.Visible = false;
                    btnActionResolve.Visible = false;
                    btnActionReopen.Left = lblIssueStatus.Left + 1;
                    btnActionClose.Left = btnActionReopen.Right + iButtonDist;
                    btnActionReopen.Visible = true;
                    btnActionClose.Visible = true;
                    btnActionReopen.Enabled = canChangeToActive;
                    btnActionClose.Enabled = canChangeToClosed;
                }
            }

            // Records the wanted visibility before the width check may hide buttons that do not
            // fit.
            foreach (var btn in mStateButtons)
            {
                btn.Tag = btn.Visible;
            }

            // Hide the buttons that do not fit in front of the assignable users
            disposeButtonsWithoutLabel();
        }

        /// <summary>
        ///     update the assignable users selectable dropdown menu
        /// </summary>
        /// <param name="issues"></param>
        private void updateIssueAssignableUsers(IList<Issue> issues)
        {
            // Set before Clear, because clearing and refilling can change the selected index.
            mIsAssignableUserSelectInitializing = true;
            cbbAssignableUsers.BeginUpdate();
            cbbAssignableUsers.Items.Clear();
            // Tag ends up holding the shared owner's item, or null when owners differ or there are
            // no issues.
            cbbAssignableUsers.Tag = null;

            // There are issues highlighted in the tab
            if (issues != null && issues.Any())
            {
                var firstOwnerIndex = uint.MaxValue;
                var issueFocusHasChanged = false;
                // Unowned issues map to uint.MaxValue, so if all are unowned the shared value is
                // that index and the placeholder entry gets selected.
                var issueOwnerIndices = issues.Select(i => i.HasOwner() ? i.GetIssueOwnerIndex() : uint.MaxValue);
                if (issueOwnerIndices.Distinct().Count() == 1)
                {
                    // all issues share the same owner
                    firstOwnerIndex = issueOwnerIndices.First();
                }
                else
                {
                    issueFocusHasChanged = true;
                }

                // Add assignable users
                var project = issues[0].GetProject();
                var userlist = new List<AssignableUserItem>();

                // Add all users to a list
                for (uint i = 0; i < project.GetUserCount(); i++)
                {
                    var bcfuser = project.GetUser(i);
                    // The shared owner is listed even when not assignable, so it can be shown as
                    // selected.
                    if (i == firstOwnerIndex || bcfuser.IsAssignable)
                    {
                        var name = AppConfiguration.GetItemText(project, i, true);
                        userlist.Add(new AssignableUserItem(i, name, bcfuser.GetGuid(), bcfuser.IsAssignable));
                    }
                }

                // sort list
                List<AssignableUserItem> sortedUserList;
                // Sorted by display name, ignoring case under the current culture.
                sortedUserList = userlist.OrderBy(s => s.DisplayName, StringComparer.CurrentCultureIgnoreCase).ToList();

                // insert multi-element at first position
                sortedUserList.Insert(0, new UnassignedUserItem());

                // get selected index
                var selectedIndex = Math.Max(0, sortedUserList.FindIndex(c => c.UserIndex == firstOwnerIndex));

                // Set the user select values and element visibility
                cbbAssignableUsers.Items.AddRange(sortedUserList.Cast<object>().ToArray());
                cbbAssignableUsers.Tag = issueFocusHasChanged ? null : cbbAssignableUsers.Items[selectedIndex];
                lblAssignTo.Enabled = true;
                cbbAssignableUsers.Enabled = true;
                // Mixed owners leave nothing selected, so the closed box draws the placeholder
                // text.
                cbbAssignableUsers.SelectedIndex = issueFocusHasChanged ? -1 : selectedIndex;
            }
            else
            {
                lblAssignTo.Enabled = false;
                cbbAssignableUsers.Enabled = false;
            }

            cbbAssignableUsers.EndUpdate();
            mIsAssignableUserSelectInitializing = false;
        }

        /// <summary>
        ///     Perform all of the layout calculations when the control is resized
        /// </summary>
        private void performLayout()
        {
            // Width and left position are recomputed from the stored values; e.g. client width
            // 670, right margin 10 and width 176 give left 484.
            NativeWindowMethods.SuspendRedraw(this);
            cbbAssignableUsers.Width = mAssignableUserWidth;

            // Keep the combo box at its distance from the right edge
            cbbAssignableUsers.Left = ClientSize.Width - mAssignableUserRight - cbbAssignableUsers.Width;

            // Align the assign label with the combo box
            lblAssignTo.Left = cbbAssignableUsers.Left;
            NativeWindowMethods.ResumeRedraw(this);
        }

        /// <summary>
        ///     Hide the state buttons and the status label where they overlap the assignable users
        /// </summary>
        private void disposeButtonsWithoutLabel()
        {
            // Only buttons the status logic wants are checked; one stays visible if its right edge
            // plus spacing is at or before the combo's left, e.g. 470 + 6 <= 484.
            foreach (var button in mStateButtons.Where(x => (bool)x.Tag))
            {
                button.Visible = button.Right + iButtonDist <= cbbAssignableUsers.Left;
            }

            // The status label is hidden once its right edge passes the assign label's left edge.
            lblIssueStatus.Visible = lblIssueStatus.Right <= lblAssignTo.Left;
        }

        /// <summary>
        ///     Resize all elements
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Skipped during construction; later resizes redo the combo layout and then the width
            // check, in that order, since the check reads the combo's new left.
            if (mIsInitializing)
            {
                return;
            }

            performLayout();
            disposeButtonsWithoutLabel();
        }

        /// <summary>
        ///     Raise the ChangeIssueStatus event
        /// </summary>
        private void raiseChangeIssueStatus(uint nIndex, string iEvent)
        {
            // Reads the current handler chain from Events; with no subscriber nothing is raised.
            var handler = Events[EVENT_CHANGE_ISSUE_STATUS] as ChangeIssueStatusEventHandler;

            handler?.Invoke(this, new ChangeIssueStatusEventArgs(nIndex, iEvent));
        }

        /// <summary>
        ///     Raise the ChangeIssueOwner event
        /// </summary>
        private void raiseChangeIssueOwner(uint index)
        {
            // No subscriber means the owner choice is dropped.
            if (!(Events[EVENT_CHANGE_ISSUE_OWNER] is ChangeIssueOwnerEventHandler handler))
            {
                return;
            }

            handler(this, new ChangeIssueOwnerEventArgs(index));
        }

        /// <summary>
        ///     Raise the ChangeIssueOwner event with the null-index
        /// </summary>
        private void raiseChangeIssueOwner()
        {
            if (!(Events[EVENT_CHANGE_ISSUE_OWNER] is ChangeIssueOwnerEventHandler handler))
            {
                return;
            }

            // Argument object built without an index, used for the placeholder entry.
            handler(this, new ChangeIssueOwnerEventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip created in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout at 96 DPI with DPI auto-scaling; the combo and assign label
        /// are anchored top-right, while the buttons are placed by code at run time.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pnlRoot = new Panel();
            pnlIssueStatusActions = new Panel();
            btnActionClose = new Button();
            cbbAssignableUsers = new ComboBox();
            btnActionResolve = new Button();
            btnActionReopen = new Button();
            btnActionResolveAndClose = new Button();
            btnActionReactivate = new Button();
            lblAssignTo = new Label();
            lblIssueStatus = new Label();
            pnlBottomLine = new Panel();
            toolTipController = new ToolTip(components);
            pnlRoot.SuspendLayout();
            pnlIssueStatusActions.SuspendLayout();
            SuspendLayout();
            //
            // pnlRoot
            //
            pnlRoot.BackColor = Color.Transparent;
            pnlRoot.Controls.Add(pnlIssueStatusActions);
            pnlRoot.Controls.Add(pnlBottomLine);
            pnlRoot.Dock = DockStyle.Fill;
            pnlRoot.Location = new Point(0, 0);
            pnlRoot.Size = new Size(670, 56);
            pnlRoot.TabIndex = 0;
            //
            // pnlIssueStatusActions
            //
            pnlIssueStatusActions.BackColor = Color.Transparent;
            pnlIssueStatusActions.Controls.Add(btnActionClose);
            pnlIssueStatusActions.Controls.Add(cbbAssignableUsers);
            pnlIssueStatusActions.Controls.Add(btnActionResolve);
            pnlIssueStatusActions.Controls.Add(btnActionReopen);
            pnlIssueStatusActions.Controls.Add(btnActionResolveAndClose);
            pnlIssueStatusActions.Controls.Add(btnActionReactivate);
            pnlIssueStatusActions.Controls.Add(lblAssignTo);
            pnlIssueStatusActions.Controls.Add(lblIssueStatus);
            pnlIssueStatusActions.Dock = DockStyle.Fill;
            pnlIssueStatusActions.Location = new Point(0, 0);
            pnlIssueStatusActions.Padding = new Padding(6, 4, 6, 4);
            pnlIssueStatusActions.Size = new Size(670, 55);
            pnlIssueStatusActions.TabIndex = 1;
            //
            // btnActionClose
            //
            btnActionClose.AutoSize = true;
            btnActionClose.AutoSizeMode = AutoSizeMode.GrowOnly;
            btnActionClose.Location = new Point(380, 23);
            btnActionClose.TabIndex = 5;
            btnActionClose.UseVisualStyleBackColor = true;
            btnActionClose.Click += btnAction_Click;
            //
            // cbbAssignableUsers
            //
            cbbAssignableUsers.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cbbAssignableUsers.BackColor = SystemColors.Window;
            cbbAssignableUsers.DrawMode = DrawMode.OwnerDrawFixed;
            cbbAssignableUsers.DropDownStyle = ComboBoxStyle.DropDownList;
            cbbAssignableUsers.FormattingEnabled = true;
            cbbAssignableUsers.Location = new Point(484, 25);
            cbbAssignableUsers.Size = new Size(176, 21);
            cbbAssignableUsers.TabIndex = 5;
            cbbAssignableUsers.DrawItem += cbbAssignableUsers_DrawItem;
            cbbAssignableUsers.SelectedIndexChanged += cbbAssignableUsers_SelectedIndexChanged;
            //
            // btnActionResolve
            //
            btnActionResolve.AutoSize = true;
            btnActionResolve.AutoSizeMode = AutoSizeMode.GrowOnly;
            btnActionResolve.Location = new Point(9, 23);
            btnActionResolve.TabIndex = 1;
            btnActionResolve.UseVisualStyleBackColor = true;
            btnActionResolve.Click += btnAction_Click;
            //
            // btnActionReopen
            //
            btnActionReopen.AutoSize = true;
            btnActionReopen.AutoSizeMode = AutoSizeMode.GrowOnly;
            btnActionReopen.Location = new Point(295, 23);
            btnActionReopen.TabIndex = 4;
            btnActionReopen.UseVisualStyleBackColor = true;
            btnActionReopen.Click += btnAction_Click;
            //
            // btnActionResolveAndClose
            //
            btnActionResolveAndClose.AutoSize = true;
            btnActionResolveAndClose.AutoSizeMode = AutoSizeMode.GrowOnly;
            btnActionResolveAndClose.Location = new Point(96, 23);
            btnActionResolveAndClose.Size = new Size(108, 23);
            btnActionResolveAndClose.TabIndex = 2;
            btnActionResolveAndClose.UseVisualStyleBackColor = true;
            btnActionResolveAndClose.Click += btnAction_Click;
            //
            // btnActionReactivate
            //
            btnActionReactivate.AutoSize = true;
            btnActionReactivate.AutoSizeMode = AutoSizeMode.GrowOnly;
            btnActionReactivate.Location = new Point(209, 23);
            btnActionReactivate.TabIndex = 3;
            btnActionReactivate.UseVisualStyleBackColor = true;
            btnActionReactivate.Click += btnAction_Click;
            //
            // lblAssignTo
            //
            lblAssignTo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblAssignTo.AutoSize = true;
            lblAssignTo.BackColor = Color.Transparent;
            lblAssignTo.Location = new Point(481, 7);
            lblAssignTo.Size = new Size(50, 13);
            lblAssignTo.TabIndex = 4;
            //
            // lblIssueStatus
            //
            lblIssueStatus.AutoSize = true;
            lblIssueStatus.BackColor = Color.Transparent;
            lblIssueStatus.Location = new Point(8, 7);
            lblIssueStatus.Size = new Size(40, 13);
            lblIssueStatus.TabIndex = 6;
            //
            // pnlBottomLine
            //
            pnlBottomLine.BackColor = SystemColors.ControlLight;
            pnlBottomLine.Dock = DockStyle.Bottom;
            pnlBottomLine.Location = new Point(0, 55);
            pnlBottomLine.Size = new Size(670, 1);
            pnlBottomLine.TabIndex = 1;
            pnlBottomLine.Visible = false;
            //
            // UcQuickEditIssues
            //
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(pnlRoot);
            Size = new Size(670, 56);
            pnlRoot.ResumeLayout(false);
            pnlIssueStatusActions.ResumeLayout(false);
            pnlIssueStatusActions.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        ///     Presents the assignable User in the selection dropdown
        /// </summary>
        private class AssignableUserItem : IEqualityComparer<AssignableUserItem>
        {
            /// <summary>
            ///     Constructor
            /// </summary>
            /// <param name="userIndex"></param>
            /// <param name="displayName"></param>
            /// <param name="userGuid"></param>
            /// <param name="isAssignable"></param>
            public AssignableUserItem(uint userIndex, string displayName, string userGuid, bool isAssignable)
            {
                UserIndex = userIndex;
                DisplayName = displayName;
                Guid = userGuid;
                IsAssignable = isAssignable;
            }

            public uint UserIndex { get; protected set; }

            public string DisplayName { get; protected set; }

            public string Guid { get; protected set; }

            public bool IsAssignable { get; protected set; }

            /// <summary>
            /// Two items are equal when their user indices match; a null on either side is never
            /// equal.
            /// </summary>
            public bool Equals(AssignableUserItem x, AssignableUserItem y)
            {
                if (x == null || y == null)
                {
                    return false;
                }

                return x.UserIndex == y.UserIndex;
            }

            /// <summary>
            /// Hashes by user index only, matching Equals.
            /// </summary>
            public int GetHashCode(AssignableUserItem obj) => obj.UserIndex.GetHashCode();

            /// <summary>
            /// Returns the display name as the item's string form.
            /// </summary>
            public override string ToString() => DisplayName;
        }

        /// <summary>
        ///     Special element to be presented if there are deviating issue assignees in multi-select
        /// </summary>
        private class UnassignedUserItem : AssignableUserItem
        {
            /// <summary>
            /// The same uint.MaxValue that the selection handler treats as remove assignment and
            /// that marks unowned issues.
            /// </summary>
            public const uint Index = uint.MaxValue;

            /// <summary>
            ///     Constructor
            /// </summary>
            public UnassignedUserItem() : base(Index, Localization.GetText(AppConfiguration.GUI_LBL_VARIOUS_USERS_TO_NOTIFY), string.Empty, true) { }
        }
    }
}
