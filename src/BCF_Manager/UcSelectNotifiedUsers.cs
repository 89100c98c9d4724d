/*
 * A WinForms control that lets the user choose, from a drop-down, which users are notified about
 * one or more issues. Setting Issues rebuilds the combo items. The first issue's notified users
 * become the starting selection, unless another issue's list differs, which marks the selection as
 * various. The list offers only users that are valid, hold both notified-user permissions and pass
 * IssueHasUser on every issue. Picking an item toggles it and raises
 * NotifiableUsersSelectionChanged, and NotifiableUserIndices reads the result back. The
 * owner-drawn combo shows the joined selected names, a prompt or the various message in its edit
 * area, and bolds selected entries in the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using Layout;

namespace BCF_Manager {
    public class UcSelectNotifiedUsers : UserControl {
        /// <summary>
        /// One combo item. Guid holds the user name, which is what starting-selection matching
        /// compares, and UserIndex is the position in the first issue's user list. ToString returns
        /// Name.
        /// </summary>
        private class NotifiableUserEntry {
            public string Name { get; }
            public uint UserIndex { get; }
            public string Guid { get; }
            public bool Selected { get; set; }

            public NotifiableUserEntry(
                string  name,
                uint    userIndex,
                string  guid
            ) {
                Name      = name;
                UserIndex = userIndex;
                Guid      = guid;
            }

            public override string ToString() {
                return Name;
            }
        }

        internal IList<IssueModel.Issue> Issues {
            get { return mIssues; }
            set {
                // A list containing any null element is stored as null, so the control ends up
                // empty. Every assignment rebuilds the items.
                mIssues = value != null && !value.Any(x => x == null) ? value : null;
                UpdateNotifiers();
            }
        }

        /// <summary>
        /// Hides the base property so the label and combo are enabled or disabled together with the
        /// control.
        /// </summary>
        public new bool Enabled {
            get { return base.Enabled; }
            set {
                base.Enabled = value;
                NativeWindowMethods.SuspendRedraw(this);
                cbbNotify.Enabled = value;
                lblNotifyLabel.Enabled = value;
                NativeWindowMethods.ResumeRedraw(this);
            }
        }

        /// <summary>
        /// Returns a snapshot array in combo order. The indices refer to the first issue's user
        /// list.
        /// </summary>
        public IEnumerable<uint> NotifiableUserIndices {
            get {
                return cbbNotify
                    .Items
                    .Cast<NotifiableUserEntry>()
                    .Where(x => x.Selected)
                    .Select(x => x.UserIndex)
                    .ToArray();
            }
        }

        /// <summary>
        /// Handlers live in the control's Events list under EVENT_SELECTION_MODIFIED. The event
        /// fires only when the user toggles an entry, not when Issues is reassigned.
        /// </summary>
        public event EventHandler NotifiableUsersSelectionChanged {
            add    { Events.AddHandler(EVENT_SELECTION_MODIFIED,    value); }
            remove { Events.RemoveHandler(EVENT_SELECTION_MODIFIED, value); }
        }

        private static readonly object EVENT_SELECTION_MODIFIED;
        private static readonly string UserNameSeparator;
        /// <summary>
        /// Not readonly because Localize overwrites them. Being static, a Localize call on any
        /// instance changes the text for all instances.
        /// </summary>
        private static string SelectUsersMessage;
        private static string VariousUsersMessage;

        private static readonly StringFormat UserSelectStringFormat;

        private IList<IssueModel.Issue> mIssues;
        /// <summary>
        /// True when the issues carry different notified-user lists. DrawItem then shows
        /// VariousUsersMessage.
        /// </summary>
        private bool mSelectionVarious;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblNotifyLabel;
        private System.Windows.Forms.ComboBox cbbNotify;
        private System.Windows.Forms.ToolTip toolTipMgr;

        public UcSelectNotifiedUsers() {
            InitializeComponent();

            Localize();
        }

        public void Localize() {
            lblNotifyLabel.Text = (string) PRIVIVEX.Localization.GetText(AppConfiguration.GUI_LBL_NOTIFIERS);

            SelectUsersMessage = (string) PRIVIVEX.Localization.GetText(AppConfiguration.GUI_LBL_SELECT_USERS_TO_NOTIFY);
            VariousUsersMessage = (string) PRIVIVEX.Localization.GetText(AppConfiguration.GUI_LBL_VARIOUS_USERS_TO_NOTIFY);
        }

        /// <summary>
        /// Keeps the label at the top-left padding corner and stretches the combo across the inner
        /// width, flush with the bottom padding. For example, Width 128 with padding 3 on each side
        /// gives a combo width of 122.
        /// </summary>
        protected override void OnSizeChanged(
            EventArgs e
        ) {
            base.OnSizeChanged(e);

            lblNotifyLabel.Top = Padding.Top;
            lblNotifyLabel.Left = Padding.Left;

            cbbNotify.Width = Width - Padding.Horizontal;
            cbbNotify.Top = Height - cbbNotify.Height - Padding.Bottom;
            cbbNotify.Left = Padding.Left;
        }

        private void UpdateNotifiers() {
            cbbNotify.BeginUpdate();
            cbbNotify.Items.Clear();
            mSelectionVarious = false;

            // With no issues, the combo stays empty and the flag stays false, so the edit area
            // shows the prompt.
            if (Issues == null || Issues.Count == 0) {
                cbbNotify.EndUpdate();
                return;
            }

            var userList = Issues[0].GetIssueUserList();
            // Names compare case-insensitively under the current culture. Duplicate names
            // collapse, so the count check below is against distinct names.
            var selectedUserNames = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
            for (uint userIndex = 0; userIndex < Issues[0].GetIssueUserCount(); ++userIndex) {
                selectedUserNames.Add(Issues[0].GetIssueUserAt(userIndex).GetUserName());
            }

            // Any difference in count or membership makes the selection various. For example, if
            // issue 0 has A,B and issue 1 has A,C, then C is missing from the set and the flag is
            // set. The set is then cleared, so no entry starts selected.
            if (Issues.Count > 1) {
                for (int issueIndex = 1; issueIndex < Issues.Count && !mSelectionVarious; ++issueIndex) {
                    var issue = Issues[issueIndex];
                    if (issue.GetIssueUserCount() != selectedUserNames.Count) {
                        mSelectionVarious = true;
                        break;
                    }

                    for (uint userIndex = 0; userIndex < issue.GetIssueUserCount() && !mSelectionVarious; ++userIndex) {
                        mSelectionVarious = !selectedUserNames.Contains(issue.GetIssueUserAt(userIndex).GetUserName());
                    }
                }

                if (mSelectionVarious) {
                    selectedUserNames.Clear();
                }
            }

            var itemsNotifiableUsers = new Dictionary<string, NotifiableUserEntry>(StringComparer.CurrentCultureIgnoreCase);
            for (uint userIndex = 0; userIndex < userList.GetUserCount(); ++userIndex) {
                var user = userList.GetUserAt(userIndex);
                // A user is offered only if valid, allowed to both add and remove notified users,
                // and IssueHasUser holds for them on every issue.
                if (!user.IsValid()
                    || !user.HasPermission(IssueOperationCatalog.IssueOperation.operationIssueCreateNotifiedUser)
                    || !user.HasPermission(IssueOperationCatalog.IssueOperation.operationIssueRemoveNotifiedUser)
                    || !Issues.All(issue => issue != null && issue.IssueHasUser(user))) {
                    continue;
                }

                var info = new NotifiableUserEntry(AppConfiguration.GetItemText(userList, userIndex, true), userIndex, user.GetUserName());
                info.Selected = selectedUserNames.Contains(info.Guid);

                // The key falls back from id to key to login only when the previous value is an
                // empty string. Users sharing a key overwrite earlier ones, so the last one wins.
                string userKey = user.GetUserId();
                if (userKey == string.Empty) {
                    userKey = user.GetUserKey();
                }
                if (userKey == string.Empty) {
                    userKey = user.GetUserLogin();
                }

                itemsNotifiableUsers[userKey] = info;
            }

            // Items are ordered by that key using the default string comparer, not by displayed
            // name.
            var o = itemsNotifiableUsers.Keys.OrderBy(_ => _).Select(c => itemsNotifiableUsers[c]).ToArray();
            cbbNotify.Items.AddRange(o);

            cbbNotify.EndUpdate();
        }

        private void CbbNotify_SelectedIndexChanged(
            object                                  sender,
            EventArgs                               e
        ) {
            // Resetting SelectedIndex to -1 lets the same item be picked again to untoggle it and
            // keeps the edit area on the composed text. The reset re-enters this handler with -1,
            // which the check ignores.
            int selectedIndex = cbbNotify.SelectedIndex;
            if (selectedIndex != -1) {
                var info = (NotifiableUserEntry) cbbNotify.Items[selectedIndex];
                info.Selected = !info.Selected;

                cbbNotify.SelectedIndex = -1;
                OnNotifiableUsersSelectionChanged();
            }
        }

        private void CbbNotify_DrawItem(
            object                               sender,
            DrawItemEventArgs                    e
        ) {
            // Draws the edit area. Its text comes from the selection state, not from the selected
            // item.
            if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit) {
                string text;
                bool clearToolTip = true;

                if (!mSelectionVarious) {
                    text = string.Join(UserNameSeparator,
                                       cbbNotify.Items
                                                .Cast<NotifiableUserEntry>()
                                                .Where(x => x.Selected)
                                                .Select(x => x.Name));
                    if (string.IsNullOrWhiteSpace(text)) {
                        text = SelectUsersMessage;
                    } else {
                        // The text hash is kept in Tag so the tooltip is only reset when the
                        // joined names change. The tooltip shows one name per line.
                        int textHash = text.GetHashCode();
                        if (!textHash.Equals(toolTipMgr.Tag)) {
                            toolTipMgr.SetToolTip(cbbNotify, text.Replace(UserNameSeparator, Environment.NewLine));
                            toolTipMgr.Tag = textHash;
                        }
                        clearToolTip = false;
                    }
                } else {
                    text  = VariousUsersMessage;
                }

                // The prompt and the various message clear the tooltip along with its cached hash.
                if (clearToolTip) {
                    toolTipMgr.SetToolTip(cbbNotify, string.Empty);
                    toolTipMgr.Tag = null;
                }

                bool disabled = e.State.HasFlag(DrawItemState.Disabled);
                Color backgroundColor = e.BackColor;
                Color foregroundColor = disabled ? SystemColors.GrayText : e.ForeColor;

                e.Graphics.FillRectangle(new SolidBrush(backgroundColor), e.Bounds);
                e.Graphics.DrawString(text, e.Font, new SolidBrush(foregroundColor), e.Bounds, UserSelectStringFormat);
            } else if (e.Index >= 0) {
                var info = (NotifiableUserEntry) cbbNotify.Items[e.Index];
                e.Graphics.FillRectangle(new SolidBrush(e.BackColor), e.Bounds);
                var font = info.Selected ? new Font(e.Font, FontStyle.Bold) : e.Font;
                e.Graphics.DrawString(info.Name, font, new SolidBrush(e.ForeColor), e.Bounds, UserSelectStringFormat);
            }
        }

        /// <summary>
        /// Looks up the handlers in the Events list and invokes them only if any are attached.
        /// </summary>
        private void OnNotifiableUsersSelectionChanged() {
            EventHandler notifiableUsersSelectionChanged = Events[EVENT_SELECTION_MODIFIED] as EventHandler;
            notifiableUsersSelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The tooltip is created with components as its container, so disposing components
        /// releases it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the label and the owner-drawn DropDownList combo and wires the DrawItem and
        /// SelectedIndexChanged handlers.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            lblNotifyLabel = new System.Windows.Forms.Label();
            cbbNotify = new System.Windows.Forms.ComboBox();
            toolTipMgr = new System.Windows.Forms.ToolTip(components);
            SuspendLayout();

            this.lblNotifyLabel.AutoSize = true;
            this.lblNotifyLabel.Location = new System.Drawing.Point(0, 0);
            this.lblNotifyLabel.Name = "lblNotifyLabel";
            this.lblNotifyLabel.Size = new System.Drawing.Size(128, 13);
            this.lblNotifyLabel.TabIndex = 2;
            this.lblNotifyLabel.Text = "Notifiers";
            this.lblNotifyLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;

            this.cbbNotify.Location = new System.Drawing.Point(0, 16);
            this.cbbNotify.Name = "cbbNotify";
            this.cbbNotify.Size = new System.Drawing.Size(128, 21);
            this.cbbNotify.TabIndex = 3;
            this.cbbNotify.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbbNotify.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CbbNotify_DrawItem);
            this.cbbNotify.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbbNotify.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbNotify.FormattingEnabled = true;
            this.cbbNotify.SelectedIndexChanged += new System.EventHandler(CbbNotify_SelectedIndexChanged);

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.Transparent;
            Controls.Add(cbbNotify);
            Controls.Add(lblNotifyLabel);
            Name = "ucSelectNotifiedUsers";
            Size = new Size(128, 40);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Sets the shared defaults before any instance exists; Localize later replaces both
        /// messages. The string format draws one bottom-aligned line and trims overflow with an
        /// ellipsis.
        /// </summary>
        static UcSelectNotifiedUsers() {
            EVENT_SELECTION_MODIFIED = new object();
            UserNameSeparator = "; ";
            SelectUsersMessage = "Select the users that are to be notified of this issue";
            VariousUsersMessage = "You have selected issues with various notification list. First choose the issues that have the same list";

            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Far;
            sf.Trimming = StringTrimming.EllipsisCharacter;

            UserSelectStringFormat = sf;
        }
    }
}
