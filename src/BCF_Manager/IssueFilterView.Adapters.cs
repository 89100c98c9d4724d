using System;
using System.Drawing;
using System.Windows.Forms;
using App.Configuration;
using BCFMCore.IssueFilter;

namespace BCF_Manager
{
    // The shims the pieces call that were not in the tree, one line each; other names call the existing ones.
    public partial class IssueFilterView
    {
        internal static void SuspendControlLayout(object c) { ((Control)c).SuspendLayout(); }
        internal static void SuspendControlLayoutOnce(object c) { SuspendControlLayout(c); }
        internal static void ForwardToMainDialog(object c) { SuspendControlLayout(c); }
        internal static void ForwardToMainDialogRefresh(object c) { ((Control)c).ResumeLayout(); }
        internal static void ResumeFormLayout(object c, bool performLayout) { ResumeControlLayout(c, performLayout); }
        internal static void PerformFormLayout(object c) { PerformControlLayout(c); }
        internal static void SetAccessibleName(object c, object e) { ((Control)c).AccessibleName = (string)e; }
        internal static void SetControlAccessibleName(object c, object e) { SetAccessibleName(c, e); }
        internal static void SetControlName(object c, object e) { SetName(c, e); }
        internal static void SetFormName(object c, object e) { SetName(c, e); }
        internal static void SetControlText(object c, object e) { ((Control)c).Text = (string)e; }
        internal static void SetAnchorStyle(object c, AnchorStyles e) { ((Control)c).Anchor = e; }
        internal static void SetControlDock(object c, DockStyle e) { ((Control)c).Dock = e; }
        internal static void SetAutoSizeEnabled(object c, bool e) { ((Control)c).AutoSize = e; }
        internal static void PlaceControl(object c, Point e) { ((Control)c).Location = e; }
        internal static void SetControlSize(object c, Size e) { ((Control)c).Size = e; }
        internal static void SetControlMinimumSize(object c, Size e) { ((Control)c).MinimumSize = e; }
        internal static void SetControlMargin(object c, Padding e) { ((Control)c).Margin = e; }
        internal static void SetControlPadding(object c, Padding e) { ((Control)c).Padding = e; }
        internal static void SetTabOrder(object c, int e) { ((Control)c).TabIndex = e; }
        internal static void SetGroupBoxTabStop(object c, bool e) { ((Control)c).TabStop = e; }
        internal static void AttachControlClick(object c, EventHandler e) { ((Control)c).Click += e; }
        internal static object GetControlChildren(object c) { return GetControls(c); }
        internal static object GetFormControls(object c) { return GetControls(c); }
        internal static object GetTableChildControls(object c) { return GetControls(c); }
        internal static void AddControlToCollection(object l, object c) { ((Control.ControlCollection)l).Add((Control)c); }
        internal static void SetButtonAutoSizeMode(object c, AutoSizeMode e) { ((Button)c).AutoSizeMode = e; }
        internal static void SetButtonDialogResult(object c, DialogResult e) { ((Button)c).DialogResult = e; }
        internal static void SetUseVisualStyleBackColor(object c, bool e) { ((ButtonBase)c).UseVisualStyleBackColor = e; }
        internal static void AttachCheckBoxCheckedChanged(object c, EventHandler e) { ((CheckBox)c).CheckedChanged += e; }
        internal static void SetGroupBoxAutoSizeMode(object c, AutoSizeMode e) { ((GroupBox)c).AutoSizeMode = e; }
        internal static void SetPanelAutoSizeMode(object c, AutoSizeMode e) { ((Panel)c).AutoSizeMode = e; }
        internal static void SetUserControlAutoSizeMode(object c, AutoSizeMode e) { ((UserControl)c).AutoSizeMode = e; }
        internal static void SetTableColumnCount(object c, int e) { ((TableLayoutPanel)c).ColumnCount = e; }
        internal static void SetTableRowCount(object c, int e) { ((TableLayoutPanel)c).RowCount = e; }
        internal static object GetTableColumnStyles(object c) { return ((TableLayoutPanel)c).ColumnStyles; }
        internal static object GetTableRowStyles(object c) { return ((TableLayoutPanel)c).RowStyles; }
        internal static void AddTableColumnStyle(object l, ColumnStyle e) { ((TableLayoutColumnStyleCollection)l).Add(e); }
        internal static void AddTableRowStyle(object l, RowStyle e) { ((TableLayoutRowStyleCollection)l).Add(e); }
        internal static void AddTableCellControl(object l, object c, int column, int row) { ((TableLayoutControlCollection)l).Add((Control)c, column, row); }
        internal static void SetTableColumnSpan(object t, object c, int e) { ((TableLayoutPanel)t).SetColumnSpan((Control)c, e); }
        internal static void SetListDisplayMember(object c, object e) { ((ListControl)c).DisplayMember = (string)e; }
        internal static void SetListFormattingEnabled(object c, bool e) { ((ListControl)c).FormattingEnabled = e; }
        internal static void SetComboBoxDropDownStyle(object c, ComboBoxStyle e) { ((ComboBox)c).DropDownStyle = e; }
        internal static void AttachComboSelectedIndexChanged(object c, EventHandler e) { ((ComboBox)c).SelectedIndexChanged += e; }
        internal static void SetFormAcceptButton(object f, object b) { ((Form)f).AcceptButton = (IButtonControl)b; }
        internal static void SetFormCancelButton(object f, object b) { SetCancelButton(f, b); }
        internal static void SetFormAutoSizeMode(object f, AutoSizeMode e) { SetAutoSizeMode(f, e); }
        internal static void SetFormClientSize(object f, Size e) { SetClientSize(f, e); }
        internal static object GetFormIcon() { return GetResourceIcon(); }
        internal static void SetFormIcon(object f, object e) { SetIcon(f, e); }
        internal static void SetFormMaximizeBox(object f, bool e) { SetMaximizeBox(f, e); }
        internal static void SetFormMinimizeBox(object f, bool e) { SetMinimizeBox(f, e); }
        internal static void SetFormStartPosition(object f, FormStartPosition e) { SetStartPosition(f, e); }
        internal static string ConcatStrings(object a, object b) { return (string)a + (string)b; }

        internal static object GetAuthToken() { return AppConfiguration.sWSToken; }
        internal static object GetSessionInfo() { return AppConfiguration.ReadSelectedText(); }
        internal static object GetApplicationClientId() { return App_Interface.GetApplicationClientId(); }
        internal static void AttachPresenterCallback(object p, object cb) { ((IssueFilterPresenter)p).SetCallback((IssueFilterCallback)cb); }
        internal static uint GetDropdownAllItemId() { return IssueFilterPresenter.ItemAll; }
        internal static uint GetDropdownUnassignedItemId() { return IssueFilterPresenter.ItemUnassigned; }
        internal static uint GetDropdownNoSelectionItemId() { return IssueFilterPresenter.ItemNoSelection; }
        internal static void SetDeadlineDays(object p, uint d) { ((IssueFilterPresenter)p).ChangeIssueFilterDeadline(d); }
        internal static uint GetAnalyticEventId(object a) { return ((TrackIssueFilterAnalyticsEventArgs)a)._analyticEvent; }

        internal static object GetFilterAnalyticsCategory() { return AnalyticsCategories.IssueFilter; }
        internal static object GetSaveFilterEvent() { return AnalyticsEvents.SaveFilter; }
        internal static object GetSavedFilterSelectedEvent() { return AnalyticsEvents.SavedFilterSelected; }
        internal static object GetFilterApprovalEvent() { return AnalyticsEvents.FilterDialogApproval; }
        internal static object GetFilterOperatorsEvent() { return AnalyticsEvents.FilterDialogOperators; }
        internal static void TrackAnalyticsEvent(object category, object eventName) { SharedAnalytics.TrackEvent((string)category, (string)eventName); }

        private void OnAreaChanged(object sender, EventArgs e) { cmbArea_SelectedIndexChanged(sender, e); }
        private void OnMilestoneChanged(object sender, EventArgs e) { cmbMilestone_SelectedIndexChanged(sender, e); }
        private void OnCustomLabel1Changed(object sender, EventArgs e) { cmbCustom1_SelectedIndexChanged(sender, e); }
        private void OnHideInvisibleForAllChanged(object sender, EventArgs e) { chkHideInvisibleForAll_CheckedChanged(sender, e); }
    }
}
