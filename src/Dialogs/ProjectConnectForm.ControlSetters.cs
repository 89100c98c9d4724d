/*
 * Static helpers that take WinForms objects typed as object, cast each to its concrete control or
 * collection type, and then set one property, add one item or attach one event handler, so that
 * the dialog's layout code can build controls through plain calls. The getters hand back the
 * panel's or list view's own collections, which are then passed into the matching Add helpers, so
 * what they add changes the live layout. A wrong argument type throws InvalidCastException at the
 * cast. Nested classes carry the state that predicates and the connect action need, and the
 * delegates describe commands the dialog can be given.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialogs
{
    internal partial class ProjectConnectForm : Form
    {
        /// <summary>
        /// The cast requires a Panel or a subclass of it; any other control throws here instead of
        /// being skipped.
        /// </summary>
        internal static void SetPanelAutoSizeMode(object control, AutoSizeMode mode)
        {
            ((Panel)control).AutoSizeMode = mode;
        }

        internal static void SetColumnCount(object panel, int count)
        {
            ((TableLayoutPanel)panel).ColumnCount = count;
        }

        internal static object GetColumnStyles(object panel)
        {
            // This returns the panel's own style collection, so styles added through
            // AddColumnStyle take effect on this panel's columns.
            return ((TableLayoutPanel)panel).ColumnStyles;
        }

        internal static int AddColumnStyle(object styles, object style)
        {
            // The result is the index the new style took in the collection, as returned by its
            // Add.
            return ((TableLayoutColumnStyleCollection)styles).Add((ColumnStyle)style);
        }

        internal static object GetPanelControls(object panel)
        {
            return ((TableLayoutPanel)panel).Controls;
        }

        /// <summary>
        /// The control is placed in the given column and row cell of the TableLayoutPanel that owns
        /// this collection.
        /// </summary>
        internal static void AddControlAt(object controls, object control, int column, int row)
        {
            ((TableLayoutControlCollection)controls).Add((Control)control, column, row);
        }

        internal static void SetLocation(object control, Point location)
        {
            ((Control)control).Location = location;
        }

        /// <summary>
        /// The name must be a string or null, because any other object fails the string cast;
        /// SetFormName has the same body.
        /// </summary>
        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetRowCount(object panel, int count)
        {
            ((TableLayoutPanel)panel).RowCount = count;
        }

        internal static object GetRowStyles(object panel)
        {
            // As with GetColumnStyles, this is the live row style collection that AddRowStyle adds
            // to.
            return ((TableLayoutPanel)panel).RowStyles;
        }

        internal static int AddRowStyle(object styles, object style)
        {
            return ((TableLayoutRowStyleCollection)styles).Add((RowStyle)style);
        }

        internal static void SetSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        internal static void SetTabIndex(object control, int index)
        {
            ((Control)control).TabIndex = index;
        }

        /// <summary>
        /// ListControl is the shared base of ComboBox and ListBox, so either can be passed here.
        /// </summary>
        internal static void SetFormattingEnabled(object control, bool enabled)
        {
            ((ListControl)control).FormattingEnabled = enabled;
        }

        /// <summary>
        /// Handlers are joined with +=, so attaching the same delegate twice makes it run twice for
        /// each selection change.
        /// </summary>
        internal static void AddComboSelectionChangedHandler(object comboBox, object handler)
        {
            ((ComboBox)comboBox).SelectedIndexChanged += (EventHandler)handler;
        }

        internal static void AddTextChangedHandler(object control, object handler)
        {
            ((Control)control).TextChanged += (EventHandler)handler;
        }

        internal static void SetButtonAutoSizeMode(object button, AutoSizeMode mode)
        {
            ((Button)button).AutoSizeMode = mode;
        }

        internal static void SetMinimumSize(object control, Size size)
        {
            ((Control)control).MinimumSize = size;
        }

        internal static void SetUseVisualStyleBackColor(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        /// <summary>
        /// With DialogResult set, clicking this button in a modal dialog closes it and reports that
        /// result.
        /// </summary>
        internal static void SetDialogResult2(object button, DialogResult result)
        {
            ((Button)button).DialogResult = result;
        }

        internal static void SetLabelTextAlign(object label, ContentAlignment alignment)
        {
            ((Label)label).TextAlign = alignment;
        }

        internal static void SetLabelBorderStyle(object label, BorderStyle style)
        {
            ((Label)label).BorderStyle = style;
        }

        internal static object GetFilterIcon()
        {
            // The resource comes back as object; the caller passes it to SetButtonImage, whose
            // cast requires an Image.
            return BcfManagerResources.Resources.Icon_Filter_16;
        }

        internal static void SetButtonImage(object button, object image)
        {
            ((ButtonBase)button).Image = (Image)image;
        }

        internal static void SetAutoEllipsis(object label, bool value)
        {
            ((Label)label).AutoEllipsis = value;
        }

        internal static void SetMargin(object control, Padding margin)
        {
            ((Control)control).Margin = margin;
        }

        internal static Color GetControlLightColor()
        {
            // System colors follow the user's theme, so this value is read again on each call and
            // not cached.
            return SystemColors.ControlLightLight;
        }

        internal static void SetBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        internal static void SetListViewBorderStyle(object listView, BorderStyle style)
        {
            ((ListView)listView).BorderStyle = style;
        }

        internal static object GetListViewColumns(object listView)
        {
            return ((ListView)listView).Columns;
        }

        /// <summary>
        /// AddRange needs a ColumnHeader array; a list or an array of another type fails the cast.
        /// </summary>
        internal static void AddColumnHeaders(object columns, object headers)
        {
            ((ListView.ColumnHeaderCollection)columns).AddRange((ColumnHeader[])headers);
        }

        internal static void SetFullRowSelect(object listView, bool value)
        {
            ((ListView)listView).FullRowSelect = value;
        }

        internal static void SetHeaderStyle(object listView, ColumnHeaderStyle style)
        {
            ((ListView)listView).HeaderStyle = style;
        }

        internal static void SetHideSelection(object listView, bool value)
        {
            ((ListView)listView).HideSelection = value;
        }

        internal static void SetLabelWrap(object listView, bool value)
        {
            ((ListView)listView).LabelWrap = value;
        }

        internal static void SetMultiSelect(object listView, bool value)
        {
            ((ListView)listView).MultiSelect = value;
        }

        /// <summary>
        /// When owner drawing is on, items are painted by the DrawItem handler joined through
        /// AddDrawItemHandler.
        /// </summary>
        internal static void SetOwnerDraw(object listView, bool value)
        {
            ((ListView)listView).OwnerDraw = value;
        }

        internal static void SetSorting(object listView, SortOrder order)
        {
            ((ListView)listView).Sorting = order;
        }

        internal static void SetCompatibleStateImageBehavior(object listView, bool value)
        {
            ((ListView)listView).UseCompatibleStateImageBehavior = value;
        }

        internal static void SetListViewMode(object listView, View view)
        {
            ((ListView)listView).View = view;
        }

        internal static void AddDrawItemHandler(object listView, object handler)
        {
            ((ListView)listView).DrawItem += (DrawListViewItemEventHandler)handler;
        }

        internal static void AddListViewSelectionHandler(object listView, object handler)
        {
            ((ListView)listView).SelectedIndexChanged += (EventHandler)handler;
        }

        internal static void SetColumnHeaderText(object header, object text)
        {
            ((ColumnHeader)header).Text = (string)text;
        }

        internal static Color GetActiveBorderColor()
        {
            return SystemColors.ActiveBorder;
        }

        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        internal static Color GetHotTrackColor()
        {
            return SystemColors.HotTrack;
        }

        internal static void SetForeColor(object control, Color color)
        {
            ((Control)control).ForeColor = color;
        }

        internal static void SetTabStop(object label, bool value)
        {
            ((Label)label).TabStop = value;
        }

        /// <summary>
        /// ContainerControl is required here, so a Form or UserControl passes but a plain Panel
        /// throws.
        /// </summary>
        internal static void SetAutoScaleDimensions(object control, SizeF dimensions)
        {
            ((ContainerControl)control).AutoScaleDimensions = dimensions;
        }

        internal static void SetAutoScaleMode(object control, AutoScaleMode mode)
        {
            ((ContainerControl)control).AutoScaleMode = mode;
        }

        /// <summary>
        /// The button must implement IButtonControl; pressing Escape on the form then acts as a
        /// click on it.
        /// </summary>
        internal static void SetCancelButton(object form, object button)
        {
            ((Form)form).CancelButton = (IButtonControl)button;
        }

        internal static void SetClientSize(object form, Size size)
        {
            ((Form)form).ClientSize = size;
        }

        internal static object GetFormControls(object control)
        {
            // Same body as GetControls: the child collection of any Control, the form included.
            return ((Control)control).Controls;
        }

        internal static void SetFormBorderStyle(object form, FormBorderStyle style)
        {
            ((Form)form).FormBorderStyle = style;
        }

        internal static object GetAppIcon()
        {
            return BcfManagerResources.Resources.Icon;
        }

        internal static void SetFormIcon(object form, object icon)
        {
            ((Form)form).Icon = (Icon)icon;
        }

        internal static void SetMaximizeBox(object form, bool value)
        {
            ((Form)form).MaximizeBox = value;
        }

        internal static void SetMinimizeBox(object form, bool value)
        {
            ((Form)form).MinimizeBox = value;
        }

        internal static void SetFormName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetStartPosition(object form, FormStartPosition position)
        {
            ((Form)form).StartPosition = position;
        }

        /// <summary>
        /// ResumeLayout with false leaves pending layout undone until PerformControlLayout or
        /// PerformLayoutPass runs it; ResumeLayoutAfterUpdate has the same body.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        internal static void ResumeLayoutAfterUpdate(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformLayoutPass(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Holds the stored current-project entry together with the dialog, so MatchesServiceName
        /// can be used as a predicate over indexes of the dialog's service combo box.
        /// </summary>
        private sealed class ProjectSelection
        {
            public App.Configuration.AppConfiguration.CurrentProjectEntry projectInfo;

            public ProjectConnectForm Dialog;

            internal bool MatchesServiceName(int c)
            {
                // Compares the combo item at index c with the entry's sService, ignoring case
                // under the current culture, so "Alpha" matches "alpha"; the item must be a
                // string, and an index outside the item list throws.
                return ((string)this.Dialog.serviceComboBox.Items[c]).Equals(this.projectInfo.sService, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Wraps a predicate so that it can be called with indexes shifted by one.
        /// </summary>
        private sealed class ProjectFilter
        {
            public Func<int, bool> predicate;

            internal bool TestOffsetPredicate(int c)
            {
                // The index is lowered by one before the test: c of 3 tests predicate(2), and c of
                // 0 passes -1 to the predicate.
                return this.predicate(c - 1);
            }
        }

        private sealed partial class ConnectState
        {
            /// <summary>
            /// The nested class reads the dialog's private projectManager and _spaceName through
            /// this reference, so it must be set before ConnectToProject runs.
            /// </summary>
            public ProjectConnectForm Owner;

            public bool switchUser;

            /// <summary>
            /// Calls Connect with the dialog's _spaceName, string.Empty as the second argument and
            /// the captured switchUser flag; any exception from Connect reaches the caller.
            /// </summary>
            internal void ConnectToProject()
            {
                this.Owner.projectManager.Connect(this.Owner._spaceName, string.Empty, this.switchUser);
            }
        }

        /// <summary>
        /// Signature for a command that gets a single saveOnExit flag and returns nothing.
        /// </summary>
        public delegate void OfflineProjectFactory(bool saveOnExit);

        /// <summary>
        /// Because showCancelButton has a default, invoking this delegate with no argument passes
        /// true; the bool result is returned to the caller.
        /// </summary>
        public delegate bool SaveOnExitHandler(bool showCancelButton = true);

        /// <summary>
        /// Signature for a command taking two flags, refreshDialog and deleteUnzipDir, in that
        /// order.
        /// </summary>
        public delegate void ClearAllCommand(bool refreshDialog, bool deleteUnzipDir);
    }
}
