using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Configuration;
using FieldIds;
using IssueLists;
using IssueModel;
using Interop.Wrappers.Users;
using IssueOperation = IssueOperationCatalog.IssueOperation;

namespace IssueEditor
{
    // Members the issue dialog's pieces name that were not in the tree: control and issue shims,
    // names for helpers that stand under another name, and the field-combo loaders.
    internal partial class IssueEditForm
    {
        // permissions
        internal static bool IsOperationAllowed(object c, IssueOperation e) => Utils.PriviledgedOperation((Issue)c, e);
        internal static bool IsCommentOperationAllowed(object c, IssueOperation e) => IssueOperationCatalog.IsCommentOperationAllowed((CommentModel.Comment2)c, e);
        internal static bool IsFieldEnabled(object c) => ((FieldValues.CustomSelectField)c).IsVisible;
        internal static object GetFieldDefinition(object c, FieldId e) => ((BcfModel.DataModel)c).GetField(e);
        internal static object ResolveDataModel(object c) => ((BcfModel.DataModel)c).GetModel();
        internal static object RefreshDataModel(object c) => ResolveDataModel(c);

        // controls and texts
        internal static void SetVisible(object c, bool e) => SetControlVisible(c, e);
        internal static bool IsEnabled(object c) => ((Control)c).Enabled;
        internal static bool IsReadOnly(object c) => IsTextReadOnly(c);
        internal static bool IsSelected(object c) => ((SelectionModel.SelectableItem)c).Selected;
        internal static bool TextEquals(object c, object e) => AreStringsEqual2(c, e);
        internal static bool IsEmptyText(object c) => string.IsNullOrEmpty((string)c);
        internal static string NormalizeText(object c) => (string)TrimText(c);
        internal static bool IsDeadlineSet(object c) => ((DateTimePicker)c).Checked;
        internal bool IsDeadlineCleared(object c) => !IsDeadlineSet(c);
        void SetDeadlineChecked(bool e) => dtpDeadline.Checked = e;
        void ToggleDeadline(bool e) => ShowDeadlineValue(e);
        void SetDeadline(List<Issue> c) => SetupDeadline(c);
        void RefreshDeadline() => UpdateButtonStates();
        void UpdateSubmitState() => UpdateButtonStates();
        void ChangeIssueStatus() => UpdateButtonStates();
        void OnNotificationTextRebuilt() => UpdateButtonStates();
        void OnValueChanged(EventArgs e) => OnFormFieldChanged(this, e);
        string GetTitle() => GetSubject();
        string GetTitleText() => GetSubject();
        string GetDescriptionText() => GetDescription();

        // combo entries: Index is the option or user index, GUID the user key
        internal static uint GetEntryStamp(object c) => ((LabeledEntry)c).Index;
        internal static string GetEntryName(object c) => ((LabeledEntry)c).GUID;
        int GetComboValue(ComboBox c) => GetComboEntryId(c);
        int GetComboBoxValue(ComboBox c) => GetComboEntryId(c);
        uint GetIssueType() => GetTypeId();
        uint GetSelectedTypeId() => GetTypeId();
        uint GetPriority() => GetPriorityId();
        uint GetSelectedPriorityId() => GetPriorityId();
        int GetAreaIndex() => GetAreaId();
        int GetSelectedAreaId() => GetAreaId();
        uint GetSelectedMilestoneId() => GetMilestoneId();
        uint GetSelectedNameId() => GetVisibility();
        LabeledEntry GetSelectedAssignee() => GetAssignedTo();

        // issue fields
        internal static uint GetIssueStatus(object c) => ((Issue)c).GetStatus();
        internal static void SetStatus(object c, uint e) => ((Issue)c).SetItemValue(FieldId.fieldIdStatus, e);
        internal static void SetIssueTitle(object c, string e) => ((Issue)c).SetTitle(e);
        internal static void SetIssueDescription(object c, string e) => ((Issue)c).SetDescription(e);
        internal static uint GetIssueDeadline(object c) => ((Issue)c).GetDeadlineSeconds();
        internal static void SetIssueDeadline(object c, uint e) => ((Issue)c).SetItemValue(FieldId.fieldIdDeadline, e);
        internal static void SetIssueApproved(object c, bool e) => ((Issue)c).Approve(e);
        internal static int GetIssueKey(object c) => LabelSelection.SelectableLabel.KeyOf(((Issue)c).Guid);
        internal static void AddIssueLabel(object c, uint e) => ((Issue)c).SetItemValue(FieldId.fieldIdLabels, e);
        internal static void RemoveIssueLabel(object c, uint e) { var i = (Issue)c; if (i.Labels.Remove(e)) i.Apply(); }
        internal static uint GetNotifiedUserCount(object c) => ((Issue)c).GetNotifiedUserCount();
        internal static void RemoveAllNotifiedUsers(object c) { var i = (Issue)c; i.Notified.Clear(); i.Apply(); }
        internal static void AppendNotifiedUser(object c, uint e) { var i = (Issue)c; if (!i.Notified.Contains(e)) { i.Notified.Add(e); i.Apply(); } }
        internal static uint GetApproverCount(object c) => ((Issue)c).ApproverCount;
        internal static object GetApproverAt(object c, uint e) => ((Issue)c).GetApprover(e);
        internal static void AddApprover(object c, uint e) => ((Issue)c).obJAOAyv7F(e);
        internal static void RemoveApproverAt(object c, uint e) => ((Issue)c).F0vA3EMfQS(e);
        internal static object GetUserInfo(object c) => ((UserProxy)c).m_pUser;
        internal static string GetUserName(object c) => ((MarkupModels.UserRecord)c).ToString();
        internal static uint LookupUserStamp(object c, string e) => ((BcfModel.DataModel)c).GetIndexByName(e);

        // field combos: the project's options of the field, the single issue's value preselected
        void FillFieldCombo(ref BcfModel.DataModel m, bool e, ref List<Issue> g, FieldId f, ComboBox o) =>
            FillCustomSelectComboBox(AppConfiguration.mDataModel, ref m, e, ref g, f, m.GetCustomField(f), o);
        void LoadIssueOptions(ref BcfModel.DataModel c, bool e, ref List<Issue> g) => FillFieldCombo(ref c, e, ref g, FieldId.fieldIdType, cmbType);
        void LoadPriorityOptions(ref BcfModel.DataModel c, bool e, ref List<Issue> g) => FillFieldCombo(ref c, e, ref g, FieldId.fieldIdPriority, cmbPriority);
        void LoadAreaOptions(BcfModel.DataModel c, bool e, ref List<Issue> g) => FillFieldCombo(ref c, e, ref g, FieldId.fieldIdArea, cmbArea);
        void PublishIssueMilestone(DataModels.DataModel c, ref BcfModel.DataModel e, bool g, ref List<Issue> o) => FillFieldCombo(ref e, g, ref o, FieldId.fieldIdMilestone, cmbMilestone);
        void mXvKSSBjqw(DataModels.DataModel c, ref BcfModel.DataModel e, bool g, ref List<Issue> o) => LoadCustomFields(c, ref e, g, ref o);
        string NormalizeMilestone(string c) => (c ?? "").Trim();

        System.Drawing.Image GetStarImage(Issue c, bool e) => BcfManagerResources.Resources.FavoritesIcon(c.GetMarkState());

        // form life cycle; the two handlers the designer part does not wire
        void WireOkAndApproverHandlers() { btnOk.Click += OnEditModeChanged; cmbApprovers.DropDownClosed += CloseForm; }
        void OnFormLoad(object c, EventArgs e) => LayoutControls();
        void RefreshIssue() { UpdateLabelVisibility(); UpdateButtonStates(); }
        void brRhliltAi() => OnFormFieldChanged(txtSubjectTopic, EventArgs.Empty);
        internal static void RunTypeInitializer() => App.Startup.StartupHelper.WarmUp();
        internal static void InitializeInstance(object c) => App.Startup.StartupHelper.WarmUp();
    }
}
