// Stands in for the core library's project data model (BcfModel.DataModel): a project with its
// issues, users, field definitions and options; managed replacement, data kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreLibrary;
using FieldValues;
using MarkupModels;
using IssueModel;
using tgBfQlwDXZTlfdvXDvg;

namespace IssueLookup
{
    public enum FindResult { notFound = 0, findResultFound = 1, findResultInvisible = 2 }
}

namespace FeatureCatalog
{
    public enum FeatureName { featureIDSEditor }
    // Whether a project offers a feature: the store's projects offer the IDS editor.
    public class FeatureChecker
    {
        readonly BcfModel.DataModel project;
        public FeatureChecker(BcfModel.DataModel p) { project = p; }
        public bool IsAvailable() => project.Online;
    }
}

namespace BcfModel
{
    using IssueLookup;

    public class IssueList : List<Issue> { public Issue GetIssueAt(uint i) => i < Count ? this[(int)i] : null; }

    // The project's entries as the issue property dialog reads them: label names by index, and
    // users added by free text under a key.
    public class EntryList
    {
        readonly DataModel p;
        internal EntryList(DataModel p) { this.p = p; }
        public string GetValue(uint label) => p.GetLabelName(label);
        public void Add(string key, string name, string role, string email, string display) => p.AddUser(email, name, 1).Key = key;
        public uint GetId(string key) => (uint)p.Users.FindIndex(u => u.Key == key);
    }

    // The part of the project the issue import dialogs read: fields, areas, milestones, settings.
    public class IssueDataModel
    {
        internal readonly Dictionary<int, CustomSelectField> Fields = new Dictionary<int, CustomSelectField>();
        public readonly Dictionary<string, object> Settings = new Dictionary<string, object>();
        internal static readonly string[] FieldNames = { "", "AssignedTo", "Title", "Status", "Type", "Milestone", "Area", "Priority", "Visibility", "DueDate", "Description", "CustomSelect1", "CustomSelect2", "CustomText1", "CustomText2", "Labels", "Approvers" };

        public IssueDataModel()
        {
            for (int i = 1; i < FieldNames.Length; i++) Fields[i] = new CustomSelectField(i, FieldNames[i]);
            Field(3).Add("Active"); Field(3).Add("Resolved"); Field(3).Add("Closed"); Field(3).DefaultIndex = 0;
            foreach (var t in new[] { "Error", "Warning", "Info", "Unknown" }) Field(4).Add(t);
            foreach (var t in new[] { "Low", "Normal", "High", "Critical" }) Field(7).Add(t);
            Field(7).DefaultIndex = 1;
            Field(2).IsRequired = true;
        }
        public CustomSelectField Field(int id) => Fields.TryGetValue(id, out var f) ? f : null;
        internal static int Id(Enum id) => Convert.ToInt32(id);
        public CustomSelectField GetField(Enum id) => Field(Id(id));
        public object GetSetting(string key) => Settings.TryGetValue(key, out var v) ? v : null;
        public uint AreaCount => Field(6).ValueCount;
        public uint MilestoneCount => Field(5).ValueCount;
        public string GetAreaName(uint i) => Field(6).NameAt(i);
        public string GetMilestoneName(uint i) => Field(5).NameAt(i);
        public bool IsAreaActive(uint i) => Field(6).GetValue(i)?.IsActive ?? false;
        public bool IsMilestoneActive(uint i) => Field(5).GetValue(i)?.IsActive ?? false;
    }

    public class DataModel : IssueDataModel
    {
        public string Name = "", Guid = System.Guid.NewGuid().ToString(), FilePath = "", Folder, Extensions;
        public readonly List<Issue> Issues = new List<Issue>();
        public readonly List<UserRecord> Users = new List<UserRecord>();
        public UserRecord CurrentUser;
        public DataModels.DataModel Session;
        public Message Message;
        public bool Online => Session != null && Folder != null;
        public string TimestampFormat = "yyyy-MM-dd";
        internal uint NextNumber = 1;

        public DataModel() { }
        public DataModel(string name) { Name = name; }

        // project
        public string sProjectGuid => Guid;
        public string Od256dVeX9() => Name;
        public virtual DataModel GetProject(uint i) => Session == null || Session == this ? null : Session.GetProject(i);
        public FeatureCatalog.FeatureChecker GetFeatureChecker(FeatureCatalog.FeatureName f) => new FeatureCatalog.FeatureChecker(this);
        public DataModel GetData() => this;
        public DataModel GetModel() => this;
        public bool GmduVj3ywE() => Online;
        public bool HasMessage() => Message != null;
        public Message GetMessage() => Message;
        public void SetTimestampFormat(uint kind, string format) => TimestampFormat = format;
        public void Disconnect() { Session = null; Folder = null; }

        // fields
        public CustomSelectField GetCustomField(Enum id) => GetField(id);
        public CustomSelectField GetCustomSelectField(Enum id) => GetField(id);
        public CustomSelectField dMQewivomt(Enum id) => GetField(id);
        public bool IsFieldEnabled(Enum id) => GetField(id)?.IsVisible ?? false;
        public bool HasFieldId(Enum id) => IsFieldEnabled(id);
        public bool tEgeEMjkYL(Enum id) => IsFieldEnabled(id);
        public bool ContainsItem(Enum id) => IsFieldEnabled(id);
        public uint LabelCount => Field(15).ValueCount;
        public uint GetLabelCount() => LabelCount;
        public string GetLabelName(uint i) => Field(15).NameAt(i);
        public string XNFeZeOOFA(uint i) => GetLabelName(i);
        public string GetLabel(uint i) => GetLabelName(i);
        public bool GetLabelColor(uint i) => IsLabelAvailable(i);
        public bool IsLabelAvailable(uint i) => Field(15).GetValue(i)?.IsActive ?? false;
        public string getAreaDescription(uint i) => GetAreaName(i);
        public string taf5vDpsZr(uint i) => GetAreaName(i);
        public string GetArea(uint i) => GetAreaName(i);
        public bool hasArea(uint i) => i < AreaCount;
        public string ucYesGvVmu(uint i) => Field(4).NameAt(i);
        public string GetTypeName(uint i) => ucYesGvVmu(i);
        public string AA45cbeNZJ(uint i) => GetMilestoneName(i);
        public string GetMilestoneStr(uint i) => GetMilestoneName(i);
        public string GetMilestoneDeadline(uint i) => Field(5).GetValue(i)?.DueDate ?? "";
        public string getDueDateByMilestone(uint i) => GetMilestoneDeadline(i);
        public uint GetMilestoneDeadlineSeconds(uint i) => DateTime.TryParse(GetMilestoneDeadline(i), out var d) ? (uint)(d - new DateTime(1970, 1, 1)).TotalSeconds : 0;
        public string rtueXAaJxp(uint i) => Field(7).NameAt(i);
        public string GetPriorityName(uint i) => rtueXAaJxp(i);
        public string GetPriority(uint i) => rtueXAaJxp(i);
        public bool IsPriorityActive(uint i) => Field(7).GetValue(i)?.IsActive ?? false;
        public string PH6e88ryU4(uint i) => Field(8).NameAt(i);
        public string GetVisibilityName(uint i) => PH6e88ryU4(i);
        public string GetVisibility(uint i) => PH6e88ryU4(i);
        public uint VisibilityCount => Field(8).ValueCount;
        public string GetStatus(uint i) => GetAreaName(i);
        // a viewpoint's kind by its camera, named as the zoom reads it (DlgMain.ZoomToViewpoint.cs:252): one name for each camera, "error" for none
        public string fwOev83FNn(uint cameraType) => cameraType == 1 ? "Clash" : cameraType == 2 ? "JobTitle" : "error";

        // users
        public uint UserCount => (uint)Users.Count;
        public uint GetUserCount() => UserCount;
        public uint getUserCount() => UserCount;
        public uint p7J5tjiWlt() => UserCount;
        public UserRecord GetUser(uint i) => i < Users.Count ? Users[(int)i] : null;
        public UserRecord GetUserAt(uint i) => GetUser(i);
        public string getUser(uint i) => GetUser(i)?.Email;
        public UserRecord nly57oZouF(uint i) => GetUser(i);
        public uint IndexOfUser(string email) { int i = Users.FindIndex(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase)); return i < 0 ? uint.MaxValue : (uint)i; }
        public uint C4U5i5UrfS(string email) => IndexOfUser(email);
        public bool ContainsUser(uint i) => i < UserCount;
        public UserRecord DefaultAssignee => null;
        public bool HasDefaultAssignee => DefaultAssignee != null;
        public bool AllowUnassigned => !(Field(1)?.IsRequired ?? false);
        public string GetUserId() => CurrentUser?.Email ?? "";
        public UserRecord AddUser(string email, string name, int role)
        {
            var i = IndexOfUser(email);
            if (i != uint.MaxValue) return Users[(int)i];
            var u = new UserRecord(email, name, role); Users.Add(u); return u;
        }

        // issues
        public uint GetIssueCount() => (uint)Issues.Count;
        public uint GetNumberOfItems() => UserCount;
        public uint GetItemCount() => GetIssueCount();
        public uint GetTotalCount() => GetIssueCount();
        public uint GetCount() => GetIssueCount();
        public uint GetItemTotal() => GetIssueCount();
        public uint BBf5JfYNJZ() => GetIssueCount();
        public Issue GetIssue(uint i) => i < Issues.Count ? Issues[(int)i] : null;
        public Issue IssuesGetData(uint i) => GetIssue(i);
        public Issue LoadIssue(uint i) => GetIssue(i);
        public Issue GetEntryAt(uint i) => GetIssue(i);
        public Issue GetItem(uint i) => GetIssue(i);
        public UserRecord GetItemAt(uint i) => GetUser(i);
        public Issue GetItemByIndex(uint i) => GetIssue(i);
        public Issue GetItemByHandle(uint i) => GetIssue(i);
        public Issue GetItemByPosition(uint i) => GetIssue(i);
        public Issue GetItemOrDefault(uint i) => GetIssue(i);
        public Issue ReadItemAt(uint i) => GetIssue(i);
        public bool IsIndexValid(uint i) => i < Issues.Count;
        public bool IsIndexValid2(uint i) => IsIndexValid(i);
        public bool IsValidIndex(uint i) => IsIndexValid(i);
        public bool ContainsIndex(uint i) => IsIndexValid(i);
        public bool HasItemAt(uint i) => IsIndexValid(i);
        public IssueList GetIssueCollection() { var l = new IssueList(); l.AddRange(Issues); return l; }
        public Issue NewIssue()
        {
            var s = Field(3); var p = Field(7);
            var issue = new Issue(this) { Number = NextNumber++, Status = s.DefaultIndex == uint.MaxValue ? 0 : s.DefaultIndex, Priority = p.DefaultIndex, CreationAuthor = CurrentUser?.Email ?? "", Modified = true };
            Issues.Add(issue);
            return issue;
        }
        // Deletes the issue at an index (only a new, unpublished issue leaves no trace in the store).
        public void DeleteIssue(uint i) { var issue = GetIssue(i); if (issue == null) return; issue.Deleted = true; Issues.RemoveAt((int)i); }
        public uint IndexOfGuid(string guid) { int i = Issues.FindIndex(x => x.Guid == guid); return i < 0 ? uint.MaxValue : (uint)i; }

        // clash issues: an issue made from a clash keeps the clash GUID in its client parameters (UcValidation.IssueFields.cs SetTextValue)
        uint FindClash(string clashGuid) { int i = Issues.FindIndex(x => x.IsClashIssue() && x.ClientParameters == clashGuid); return i < 0 ? uint.MaxValue : (uint)i; }
        public FindResult FindIssue(string clashGuid, ref uint index)
        {
            var i = FindClash(clashGuid);
            if (i == uint.MaxValue) return FindResult.notFound;
            index = i;
            return Issues[(int)i].Visible ? FindResult.findResultFound : FindResult.findResultInvisible;
        }
        public FindResult FindClashIssue(string g, ref uint i) => FindIssue(g, ref i);
        public FindResult FindClashElement(string g, ref uint i) => FindIssue(g, ref i);
        public FindResult TryFindClashId(string g, ref uint i) => FindIssue(g, ref i);
        public FindResult GetIssueGroupByGuid(string g, ref uint i) => FindIssue(g, ref i);
        public FindResult xfpeiV5Bw3(string g, ref uint i) => FindIssue(g, ref i);
        public void AssignGuids(GuidData.ClashGuidCollection c) { foreach (var g in c.Items) FindClash(g); }
        public void AddItemToViewpoints(GuidData.ClashGuidCollection c) => AssignGuids(c);
        public void UpdateExistingIssueIds(GuidData.ClashGuidCollection c) => AssignGuids(c);


        // members the call sites name with guessed meanings (see the report)
        public string cy45C44IdK() => Name;
        public string projectName => Name;
        public string GetUserEmail(string email) => GetUser(IndexOfUser(email))?.Email ?? "";
        public UserRecord AssignedTo => DefaultAssignee;
        public bool HasAssignedTo => HasDefaultAssignee;
        public string GetCamera(uint type) => fwOev83FNn(type);
        public string GetEntryByIndex(uint type) => fwOev83FNn(type);
        public CustomSelectField GetEntry(Enum id) => GetField(id);
        public CustomSelectField GetFieldValue(Enum id) => GetField(id);
        public CustomSelectField GetRecord(Enum id) => GetField(id);
        public string GetFlag(uint i) => GetLabelName(i);
        public string GetItemType(uint i) => GetMilestoneName(i);
        public string GetName(uint i) => rtueXAaJxp(i);
        public string GetValue(uint i) => ucYesGvVmu(i);
        public string GetValueAt(uint i) => ucYesGvVmu(i);
        public string GetValueByIndex(uint i) => ucYesGvVmu(i);
        public uint GetIssueVisibilityFieldsCount() => VisibilityCount;
        public string GetIssueVisibilityField(uint i) => PH6e88ryU4(i);
        public bool IsIssueVisibilityFieldAvailable(uint i) => Field(8).GetValue(i)?.IsActive ?? false;
        public uint GetDefaultIndex() => Field(3).DefaultIndex;
        public uint GetIndexByName(string name) => IndexOfUser(name) != uint.MaxValue ? IndexOfUser(name) : (uint)Users.FindIndex(u => u.Name == name);
        public uint GetIndexOfKey(string email) => IndexOfUser(email);
        public Issue GetFirstItem() => GetIssue(0);
        public Issue GetSelectionSnapshot() => NewIssue();
        public uint GetNativeId() => (uint)Math.Max(0, Session?.Projects.FindIndex(p => p.Guid == Guid) ?? 0);
        public uint GetIdentifier() => NextNumber - 1;
        public uint GetItemIndex() => (uint)Issues.FindIndex(i => i.Selected);
        public Issue GetSelectedItem() => Issues.FirstOrDefault(i => i.Selected);
        public Issue GetSelectedEntry() => GetSelectedItem();
        public Issue GetSelectedValue() => GetSelectedItem();
        public Issue ReadCurrentValue() => GetSelectedItem();
        public uint GetSelectedKey() => GetItemIndex();
        public uint GetSortedIndex() => GetItemIndex();
        public bool HasSelection() => Issues.Any(i => i.Selected);
        public List<Issue> GetItemsSnapshot() => Issues.ToList();
        public uint GetMaximum() => NextNumber - 1;
        public bool IsIssuePreserved(uint i) => GetIssue(i)?.Saved != null;
        public bool IsPageModified() => Issues.Any(i => i.Modified);
        public bool IsOperationAllowed(IssueOperationCatalog.IssueOperation op) => !Online || CurrentUser != null && IssueOperationCatalog.RoleAllows(CurrentUser.Role, op);
        public bool IsOperationPermittedByConfig(IssueOperationCatalog.IssueOperation op) => IsOperationAllowed(op);
        public bool TryRemoveEntry(IssueOperationCatalog.IssueOperation op) => !IsOperationAllowed(op);
        public EntryList Entries => new EntryList(this);
        public CustomSelectField Milestones => Field(5);
        public bool ShowClashTests = true, ShowIssues = true, ShowToApprove = true, ShowClosed = true;
        public void SetOptions(bool clashTests, bool issues, bool toApprove, bool closed) { ShowClashTests = clashTests; ShowIssues = issues; ShowToApprove = toApprove; ShowClosed = closed; }
        public uint GetHandleValue() => 100000;
        public uint uDauU1Rq7L() => 6;
        public string GetApiVersion() => Bcf.Version;
        // a project outside a session reaches no store: no versions (the session reports the store's)
        public virtual string GetWebServiceVersion() => "";
        public virtual string GetDatabaseVersion() => "";
        public string GetWrappedValue() => CurrentUser?.Email ?? "";
        public UserRecord GetSourceRecord() => CurrentUser;
        public DataModel GetUnderlyingCollection() => this;
        public DataModel Gvqu5ImHot() => this;
        public DataModel GetWorkflowValue() => this;
        public virtual void UpdateBIMCollabWebApiLocation() { }
        public virtual void SetWebRequestProxy(string address, uint port, string user, string password) { }
        public virtual void UpdateProxyConfig(string address, uint port, string user, string password) { }
        public virtual int webGetProjectNames(string address) => 1;

        // files: a BCF 2.1 zip (see Bcf.cs); publish goes to the session's project store (Store.cs)
        public bool Load(string path) => Bcf.Load(this, path);
        public bool Save(string path, Enum version) => Bcf.Save(this, path);
        public bool Publish(Issue issue) => Store.Publish(this, issue);
    }
}
