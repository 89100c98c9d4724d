// Stands in for the core library's issue (BCF topic) and the catalogue of operations each project
// role may perform on an issue or a comment: managed replacement, data kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreLibrary;
using CommentModel;
using AttachmentLibrary;
using MarkupModels;
using Media2;
using tgBfQlwDXZTlfdvXDvg;
using Op = IssueOperationCatalog.IssueOperation;

namespace IssueModel
{
    public enum ApprovalState { Unknown, Yes, No }

    public class IssueRecord { }

    // An approver of an issue; the plug-in's approver proxy reaches it through its handle.
    public class Approver
    {
        static readonly List<Approver> handles = new List<Approver>();
        public UserRecord User; public bool HasApproved;
        public Approver(UserRecord u) { User = u; }
        public IntPtr Handle { get { lock (handles) { if (!handles.Contains(this)) handles.Add(this); return (IntPtr)(handles.IndexOf(this) + 1); } } }
        public static Approver FromHandle(IntPtr h) => h == IntPtr.Zero ? null : handles[(int)h - 1];
    }

    public class Issue : IssueRecord
    {
        const uint None = uint.MaxValue;
        public BcfModel.DataModel Project;
        public string Guid = System.Guid.NewGuid().ToString(), Title = "", Description = "", Text1 = "", Text2 = "", ClientParameters = "";
        public string CreationDate = Bridge.Now(), ModifiedDate, CreationAuthor = "", ModifiedAuthor = "";
        public uint Status, Type = None, Priority = None, Milestone = None, Area = None, Visib = None, Select1 = None, Select2 = None, Owner = None, Number;
        public long Deadline;
        public uint Favorites;
        public List<uint> Labels = new List<uint>(), Notified = new List<uint>();
        public List<Approver> Approvers = new List<Approver>();
        public List<Comment2> Comments = new List<Comment2>();
        public List<Viewpoint2> Viewpoints = new List<Viewpoint2>();
        public bool Modified, Pending, Deleted, Visible = true, Selected, NeedsRefresh, Unread, Busy, SaveSelected = true, Failed;
        public CoreLibrary.Message Message;
        internal string Saved;

        public Issue() { }
        public Issue(BcfModel.DataModel project) { Project = project; }

        internal void Touch() { Modified = true; ModifiedDate = Bridge.Now(); ModifiedAuthor = Project?.CurrentUser?.Email ?? ModifiedAuthor; }
        UserRecord User(uint i) => Project?.GetUser(i);
        uint UserIndex(string email) => Project?.IndexOfUser(email) ?? None;
        static string Date(long s) => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(s).ToString("yyyy-MM-ddTHH:mm:ss");

        // identity and text
        public string GetGuid() => Guid;
        public string GetId() => Guid;
        public string eEJ6UNStPr() => Guid;
        public string GetUniqueId() => Guid;
        public int GetNumberInProject() => (int)Number;
        public int gIssueNumber => (int)Number;
        public int aAh698faVT() => (int)Number;
        public string Name => Title;
        public string GetTitle() => Title;
        public string Subject => Title;
        public string YBt6aGKwa8() => Title;
        public string GetDescription() => Description;
        public string REp6hvTHGB() => Description;
        public void SetTitle(string t) { Title = t ?? ""; Touch(); }
        public void SetDescription(string t) { Description = t ?? ""; Touch(); }
        // the key publish problems are kept under (ShowPublishResultError files them by GetId)
        public string GetBCFZipName() => GetId();
        public BcfModel.DataModel GetProject() => Project;
        public BcfModel.DataModel sSx6wJJE36() => Project;
        public BcfModel.DataModel Document => Project;
        public string VMJslZ98CD() => Project?.Session?.Server ?? "";

        // select fields (index into the project's option lists)
        public uint GetStatus() => Status;
        public string GetStatusText() => Project?.Field(3).NameAt(Status) ?? "";
        public object gStatus => Status;
        public uint GetTypeIndex() => Type;
        public uint cq4APcxvki() => Type;
        public uint GetPriority() => Priority;
        public uint GetPriorityIndex() => Priority;
        public uint priority => Priority;
        public uint oXsAGLef5U() => Priority;
        public uint GetMilestone() => Milestone;
        public uint GetMilestoneIndex() => Milestone;
        public uint LZXAN4QcDs() => Milestone;
        public uint GetArea() => Area;
        public uint uXPAVWFj4E() => Area;
        public uint GetVisibility() => Visib;
        public uint GetVisibilityIndex() => Visib;
        public uint Visibility => Visib;
        public uint Br5Av1JYpN() => Visib;
        internal void SetField(FieldKind id, uint v)
        {
            switch (id)
            {
                case FieldKind.Owner: Owner = v; break;
                case FieldKind.Status: Status = v; break;
                case FieldKind.Type: Type = v; break;
                case FieldKind.Milestone: Milestone = v; break;
                case FieldKind.Area: Area = v; break;
                case FieldKind.Priority: Priority = v; break;
                case FieldKind.Visibility: Visib = v; break;
                case FieldKind.CustomSelect1: Select1 = v; break;
                case FieldKind.CustomSelect2: Select2 = v; break;
                case FieldKind.Labels: if (!Labels.Contains(v)) Labels.Add(v); break;
                case FieldKind.Deadline: Deadline = v; break;
            }
            Touch();
        }
        internal uint GetFieldValue(FieldKind id)
        {
            switch (id)
            {
                case FieldKind.Owner: return Owner;
                case FieldKind.Status: return Status;
                case FieldKind.Type: return Type;
                case FieldKind.Milestone: return Milestone;
                case FieldKind.Area: return Area;
                case FieldKind.Priority: return Priority;
                case FieldKind.Visibility: return Visib;
                case FieldKind.CustomSelect1: return Select1;
                case FieldKind.CustomSelect2: return Select2;
                case FieldKind.Deadline: return (uint)Deadline;
                default: return None;
            }
        }
        internal string GetText(FieldKind id) => id == FieldKind.Title ? Title : id == FieldKind.Description ? Description : id == FieldKind.CustomText1 ? Text1 : id == FieldKind.CustomText2 ? Text2 : "";
        public void SetItemText(Enum id, string t)
        {
            switch ((FieldKind)Convert.ToInt32(id))
            {
                case FieldKind.Title: Title = t ?? ""; break;
                case FieldKind.Description: Description = t ?? ""; break;
                case FieldKind.CustomText1: Text1 = t ?? ""; break;
                case FieldKind.CustomText2: Text2 = t ?? ""; break;
            }
            Touch();
        }
        public void SetItemValue(Enum id, uint v) => SetField((FieldKind)Convert.ToInt32(id), v);
        static FieldKind F(Enum id) => (FieldKind)Convert.ToInt32(id);
        public uint GetCustomSelect(Enum id) => GetFieldValue(F(id));
        public uint GetCustomSelectValue(Enum id) => GetFieldValue(F(id));
        public uint GetSelectIndex(Enum id) => GetFieldValue(F(id));
        public uint GetKeyIndex(Enum id) => GetFieldValue(F(id));
        public uint MyFsoFU8w9(Enum id) => GetFieldValue(F(id));
        public bool IsCustomSelectDefined(Enum id) => GetFieldValue(F(id)) != None;
        public bool HasCustomSelect(Enum id) => IsCustomSelectDefined(id);
        public bool HasSelectValue(Enum id) => IsCustomSelectDefined(id);
        public bool HasKeyEntry(Enum id) => IsCustomSelectDefined(id);
        public bool ContainsKey(Enum id) => IsCustomSelectDefined(id);
        public bool UHnsB8ytV5(Enum id) => IsCustomSelectDefined(id);
        public string GetCustomText(Enum id) => GetText(F(id));
        public string GetTextValue(Enum id) => GetText(F(id));
        public string GetKeyValue(Enum id) => GetText(F(id));
        public string vHqsgIiqGK(Enum id) => GetText(F(id));
        public bool IsCustomTextDefined(Enum id) => GetText(F(id)).Length > 0;
        public bool HasCustomText(Enum id) => IsCustomTextDefined(id);
        public bool HasTextValue(Enum id) => IsCustomTextDefined(id);

        // setters (named as the import from saved viewpoints and the clash update call them)
        void Set(ref uint field, uint v) { field = v; Touch(); }
        public void SetPriority(uint status) => Set(ref Status, status);
        public void RemoveEntry(uint status) => Set(ref Status, status);
        public void RemoveItemAt(uint type) => Set(ref Type, type);
        public void SelectItemAt(uint priority) => Set(ref Priority, priority);
        public void ExpandItemAt(uint visibility) => Set(ref Visib, visibility);
        public void ActivateItem(uint area) => Set(ref Area, area);
        public void ShowItem(uint milestone) => Set(ref Milestone, milestone);
        public void HideItem(uint deadline) { Deadline = deadline; Touch(); }
        public void SelectEntry(uint owner) => Set(ref Owner, owner);
        public void SelectIssue(uint owner) => Set(ref Owner, owner);
        public void DeleteItem(uint label) { if (!Labels.Contains(label)) { Labels.Add(label); Touch(); } }
        public uint GetHandleId() => Status;
        public uint GetState() => Status;
        public uint GetNextId() => Status;
        public uint GetCount() => Owner;

        // labels
        public uint GetTotalCount() => GetLabelCount();
        public uint GetNextValue(uint i) => GetLabelIndex(i);
        public uint GetLabelCount() => (uint)Labels.Count;
        public uint DRBA8tf5p1() => GetLabelCount();
        public uint GetLabelIndex(uint i) => Labels[(int)i];
        public uint nP2AkCrTRX(uint i) => GetLabelIndex(i);
        public bool HasFlag(uint label) => Labels.Contains(label);

        // deadline: seconds since 1970, 0 for none
        public string GetDeadline() => Date(Deadline);
        public string deadline => GetDeadline();
        public string DeadLineString => GetDeadline();
        public string GetDeadlineText() => GetDeadline();
        public string KMsA0WTXyf() => GetDeadline();
        public uint GetDeadlineSeconds() => (uint)Deadline;
        public uint hspAyp2s6Q() => (uint)Deadline;
        public uint GetDeadlineState() => Deadline != 0 && Status != 2 && Date(Deadline).CompareTo(DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss")) < 0 ? 24u * 3600 : 0u;

        // assignee, author, notified users, approvers
        public bool IsAssigned => Owner != None;
        public bool isAssigned => IsAssigned;
        public bool BAZ6fwytt1() => IsAssigned;
        public bool HasOwner() => IsAssigned;
        public uint assigned => Owner;
        public uint AssignedToId => Owner;
        public UserRecord AssignedTo => User(Owner);
        public uint GetOwnerId() => Owner;
        public uint GetIssueOwnerIndex() => Owner;
        public uint U9n6Oa9XhJ() => Owner;
        public void SetOwner(uint u) { Owner = u; Touch(); }
        public void SetOwnerId(uint u) => SetOwner(u);
        public uint GetCreationAuthorIdx() => UserIndex(CreationAuthor);
        public bool IsCreationAuthorDefined() => CreationAuthor.Length > 0;
        public UserRecord jGsAt4bsnv() => User(GetCreationAuthorIdx()) ?? new UserRecord(CreationAuthor, CreationAuthor, 3);
        public void SetAuthor(string email) { CreationAuthor = email ?? ""; Touch(); }
        public string HC46QqWHMo() => ModifiedDate ?? CreationDate;
        public uint GetIssueUserCount() => (uint)Notified.Count;
        public uint GetNotifiedUserCount() => GetIssueUserCount();
        public UserRecord GetIssueUserAt(uint i) => User(Notified[(int)i]);
        public UserRecord GetNotifiedUser(uint i) => GetIssueUserAt(i);
        // the users who may be notified: the project's members (indices as in the project)
        public bool IssueHasUser(UserRecord u) => Project?.Users.Contains(u) == true;
        public BcfModel.DataModel GetIssueUserList() => Project;
        public uint ApproverCount => (uint)Approvers.Count;
        public uint numberOfApprovers => ApproverCount;
        public uint DySAmMlvjh() => ApproverCount;
        public dynamic GetApprover(uint i) => Bridge.Make("Interop.Wrappers.Users.UserProxy", Approvers[(int)i].Handle, false);
        public dynamic qfqAfbQ5NV(uint i) => GetApprover(i);
        public void obJAOAyv7F(uint user) { var u = User(user); if (u != null && Approvers.All(a => a.User != u)) { Approvers.Add(new Approver(u)); Touch(); } }
        public void F0vA3EMfQS(uint i) { Approvers.RemoveAt((int)i); Touch(); }
        // the current user's approver, and its approval: 0 none, 1 approved, 2 rejected (as ApprovalState)
        Approver Mine() => Approvers.FirstOrDefault(x => x.User == Project?.CurrentUser);
        ApprovalState MyApproval() { var a = Mine(); return a == null || !Approvals.ContainsKey(a) ? ApprovalState.Unknown : Approvals[a] ? ApprovalState.Yes : ApprovalState.No; }
        public dynamic GetApprovalStatus() => Bridge.Enum("Approvals.ApprovalStatus", (int)MyApproval());
        // the web-service view of the topic: the current user's approval and the status name
        public class Topic { public ApprovalState Approved; public string TopicStatus; }
        public Topic mWS_Topic => new Topic { Approved = MyApproval(), TopicStatus = Project == null ? null : GetStatusText() };
        internal readonly Dictionary<Approver, bool> Approvals = new Dictionary<Approver, bool>();
        public void Approve(bool yes)
        {
            var a = Mine();
            if (a == null) return;
            Approvals[a] = yes; a.HasApproved = yes; Touch();
        }

        // favourites: one bit per colour set
        public void ApplyFavoriteColor(uint set) { Favorites |= 1u << (int)set; Touch(); }
        public void SetFavoriteFlag(bool on) { if (!on) ClearFavorites(); }
        public void ClearFavorites() { Favorites = 0; Touch(); }
        public uint GetMarkState() => Favorites;

        // comments and viewpoints
        public uint GetCommentCount() => (uint)Comments.Count;
        public uint CommentCount => GetCommentCount();
        public uint WAAAzEIddo() => GetCommentCount();
        public bool vPIsQynMDA() => Comments.Count > 0;
        public Comment2 GetComment(uint i) => i < Comments.Count ? Comments[(int)i] : null;
        public Comment2 GetCommentAt(uint i) => GetComment(i);
        public Comment2 bg9s4mCk4c(uint i) => GetComment(i);
        public Comment2 Item(uint i) => GetComment(i);
        public bool GetFirstComment(ref uint i) { i = 0; return Comments.Count > 0; }
        public bool GetNextComment(ref uint i) => ++i < Comments.Count;
        public bool objsPH7t0d(ref uint i) => GetFirstComment(ref i);
        public Comment2 GetIssueValue() => CreateComment();
        public Viewpoint2 GetSourceValue() { var v = new Viewpoint2 { Issue = this }; Viewpoints.Add(v); Touch(); return v; }
        public Comment2 CreateComment()
        {
            var c = new Comment2(this) { AuthorUser = Project?.CurrentUser, AuthorEmail = Project?.CurrentUser?.Email ?? "" };
            Comments.Add(c); Touch(); return c;
        }
        public bool TestStoredFlag() => GetFirstItem() != null;
        public uint GetItemCount() => GetViewTotal();
        public Viewpoint2 GetFirstItem() => Comments.Select(c => c.Viewpoint).FirstOrDefault(v => v != null) ?? Viewpoints.FirstOrDefault();
        public ByteBuffer GetSnapshot() => GetFirstItem()?.Snapshot;
        public bool HasSnapshot() => GetFirstItem()?.HasSnapshot() ?? false;
        // the topic's viewpoints and those its comments name, each once (as GetFirstItem finds them)
        public uint GetViewTotal() => (uint)AllViewpoints().Count();
        internal IEnumerable<Viewpoint2> AllViewpoints() => Viewpoints.Concat(Comments.Select(c => c.Viewpoint)).Where(v => v != null).Distinct();

        // members the call sites name with guessed meanings (see the report)
        public string GetKey() => Guid;
        public string GetText() => Title;
        public string GetRawText() => Description;
        public string GetDisplayText() => Title;
        public string GetDefaultValue() => GetStatusText();
        public string GetEntryValue() => Guid;
        public uint GetMinimum() => Number;
        public uint GetOffset() => Number;
        public uint GetSecondaryValue() => Priority;
        public uint GetFieldCount() => GetLabelCount();
        public uint GetFieldAt(uint i) => GetLabelIndex(i);
        public List<uint> GetSelectedRows() => Labels;
        public void SelectRow(uint label) => DeleteItem(label);
        public Viewpoint2 GetCurrentSelection() => GetFirstItem();
        public Viewpoint2 GetHandleItem() => GetFirstItem();
        public uint GetHandleValue() => Status;

        // state
        public bool IsModified() => Modified;
        public bool HasPendingChanges() => Modified;
        public void SetPublished(bool on) { Pending = on; }
        public void SetPendingPublish(bool on) { Pending = on; }
        public bool IsPendingPublish() => Pending;
        public bool GetIfSelectedSaveFile() => SaveSelected && Modified;
        public void SetSelectedSaveFile(bool on) => SaveSelected = on;
        public bool HasMessage() => Message != null;
        public CoreLibrary.Message GetMessage() => Message;
        public CoreLibrary.Message PublishMessage => Message;
        public CoreLibrary.Message PublishResult => Message;
        public bool HasPublishMessage => Message != null;
        public bool HasPublishResult => Message != null;
        public bool HasPublishFailed() => Failed;
        public bool PublishFailed => Failed;
        public bool IsDeleted => Deleted;
        // Its callers (DlgMain.SelectionButtonStates.cs:413, DlgMain.IssueEditPublish.cs:183/260, DlgMain_Ctx.cs:194) shut editing off when it is true:
        // true only for an issue hidden from this user.
        public bool GetIsVisible() => !Visible;
        // the publish flag (off: put on hold); GetIfSelectedSaveFile reads it for a changed issue
        public void SetEntryFlag(bool on) => SaveSelected = on;
        public bool GetFlag() => SaveSelected;
        public void SetFlag(bool on) { if (on) Touch(); else Modified = false; }
        public bool CheckState() => Modified;
        public void Apply() => Touch();
        public void SetClientParameters(string p) { ClientParameters = p ?? ""; Touch(); }
        public void Release() => NeedsRefresh = true;
        public void SetNeedsRefresh(bool on) => NeedsRefresh = on;
        public void SetBusy(bool on) => Busy = on;
        public bool IsUnread() => Unread;
        public bool IsResolved() => Status == 1;
        public bool IsClashIssue() => ClientParameters.Length > 0;
        public bool IsEligible() => !Deleted;
        public bool IsEntryReady() => HasMessage();

        // Discarding local changes (Revert): the issue takes back its stored (or saved file)
        // version; false, and IsNew, when there is none.
        public bool IsNew() => Stored() == null;
        public bool HasLocalChanges() => Modified;
        // auto-sync pull: an issue with local changes keeps them; others take the stored version
        public bool FcHsALbwSi() => HasLocalChanges();
        public void IwLAHeVcoL() => Revert();
        Issue Stored()
        {
            var p = Project;
            if (p == null) return null;
            var t = new BcfModel.DataModel();
            foreach (var f in p.Fields) t.Fields[f.Key] = f.Value;
            t.Users.AddRange(p.Users);
            if (p.Online) { t.Folder = p.Folder; Store.Load(t, Guid); }
            else if (System.IO.File.Exists(p.FilePath)) t.Load(p.FilePath);
            return t.Issues.FirstOrDefault(x => x.Guid == Guid);
        }
        public bool Revert()
        {
            var o = Stored();
            if (o == null) return false;
            foreach (var f in typeof(Issue).GetFields()) if (f.Name != nameof(Project) && !f.IsInitOnly) f.SetValue(this, f.GetValue(o));
            Approvals.Clear(); foreach (var a in o.Approvals) Approvals[a.Key] = a.Value;
            Saved = o.Saved;
            foreach (var c in Comments) c.Issue = this;
            Modified = false;
            return true;
        }

        // publish to the project store: checks, then writes (see BcfModel.DataModel.Publish)
        public void CreateProjectDataStructure() { Message = null; Failed = false; }
        // Before publishing one issue on request (publish now, keep my changes after a conflict):
        // after a "modified in the store" refusal, the stored version becomes the base, so the
        // next publish overwrites it with the local changes.
        public void CreateArchiveTempFolder()
        {
            if (Message?.Value == MessageCode.messageCodePublishFailedModified) Saved = Store.StoredHash(Project, Guid);
            CreateProjectDataStructure();
        }
        public bool ExtendProgressBar() => Project != null && Project.Publish(this);
        public void Commit() => ExtendProgressBar();

        // operations
        public bool IsOperationAllowed(Op op) => IssueOperationCatalog.IsOperationAllowed(this, op);
        public bool CanPerform(Op op) => IsOperationAllowed(op);
        public bool CanEditField(Op op) => IsOperationAllowed(op);
        public bool Contains(Op op) => IsOperationAllowed(op);
        public bool ContainsOperation(Op op) => IsOperationAllowed(op);
        public bool TryAddItem(Op op) => IsOperationAllowed(op);
        public bool HasPermision(Op op) => IsOperationAllowed(op);
        public bool CanPerformAction(Op op, uint status) => IssueOperationCatalog.IsStatusChangeAllowed(this, op, status);
        public bool CanPerformFor(Op op, uint status) => CanPerformAction(op, status);
        public bool HasEntry(Op op, uint status) => CanPerformAction(op, status);
        public bool CanPerformAction(Op op) => IsOperationAllowed(op);
    }

    internal enum FieldKind { Unknown = 0, Owner = 1, Title = 2, Status = 3, Type = 4, Milestone = 5, Area = 6, Priority = 7, Visibility = 8, Deadline = 9, Description = 10, CustomSelect1 = 11, CustomSelect2 = 12, CustomText1 = 13, CustomText2 = 14, Labels = 15, Approvers = 16 }
}

public static class IssueOperationCatalog
{
    public enum IssueOperation
    {
        operationProjectActionSave, operationProjectCreateIssue, operationIssueActionEdit, operationIssueActionApprove, operationIssueActionDisapprove,
        operationIssueChangeArea, operationIssueChangeClientParameters, operationIssueChangeCustomSelectField1, operationIssueChangeCustomSelectField2,
        operationIssueChangeCustomTextField1, operationIssueChangeCustomTextField2, operationIssueChangeDeadline, operationIssueChangeDescription,
        operationIssueChangeMilestone, operationIssueChangeOwner, operationIssueChangePriority, operationIssueChangeStatus, operationIssueChangeTitle,
        operationIssueChangeType, operationIssueChangeVisibility, operationIssueCreateApprover, operationIssueCreateComment, operationIssueCreateFavoritesSet,
        operationIssueCreateLabel, operationIssueCreateNotifiedUser, operationIssueCreateSnapshot, operationIssueCreateViewpoint, operationIssueRemoveApprover,
        operationIssueRemoveLabel, operationIssueRemoveNotifiedUser, operationIssueRemoveSnapshot, operationCommentActionEdit, operationCommentChangeText,
        ApproveIssue = operationIssueActionApprove, RejectIssue = operationIssueActionDisapprove,
    }

    // What each role may do: 0 project leader (all), 1 editor (all but visibility and client
    // parameters), 2 reviewer (comment, view, approve, favourites, status), 3 viewer (comment, favourites).
    public static bool RoleAllows(int role, IssueOperation op)
    {
        switch (role)
        {
            case 0: return true;
            case 1: return op != IssueOperation.operationIssueChangeVisibility && op != IssueOperation.operationIssueChangeClientParameters;
            case 2:
                return op == IssueOperation.operationIssueCreateComment || op == IssueOperation.operationIssueCreateViewpoint || op == IssueOperation.operationIssueCreateSnapshot
                    || op == IssueOperation.operationIssueActionApprove || op == IssueOperation.operationIssueActionDisapprove || op == IssueOperation.operationIssueChangeStatus
                    || op == IssueOperation.operationIssueCreateFavoritesSet || op == IssueOperation.operationCommentActionEdit || op == IssueOperation.operationCommentChangeText;
            default:
                return op == IssueOperation.operationIssueCreateComment || op == IssueOperation.operationIssueCreateFavoritesSet
                    || op == IssueOperation.operationCommentActionEdit || op == IssueOperation.operationCommentChangeText;
        }
    }

    public static bool IsOperationAllowed(IssueModel.Issue issue, IssueOperation op)
    {
        var p = issue?.Project;
        if (p == null || !p.Online) return true; // an offline (file) project allows everything
        var me = p.CurrentUser;
        if (me == null || !me.IsActive) return false;
        if (op == IssueOperation.operationIssueActionApprove || op == IssueOperation.operationIssueActionDisapprove)
            return issue.Approvers.Any(a => a.User == me) && RoleAllows(me.Role, op);
        return RoleAllows(me.Role, op);
    }

    // Closing (status 2) is kept for the project leader and the issue's author.
    public static bool IsStatusChangeAllowed(IssueModel.Issue issue, IssueOperation op, uint status)
    {
        if (!IsOperationAllowed(issue, op)) return false;
        var me = issue.Project?.CurrentUser;
        return status != 2 || issue.Project == null || !issue.Project.Online || me.Role == 0 || me.Email == issue.CreationAuthor;
    }

    public static bool IsCommentOperationAllowed(CommentModel.Comment2 c, IssueOperation op)
    {
        var p = c.Issue?.Project;
        if (p == null || !p.Online) return true;
        var me = p.CurrentUser;
        return me != null && RoleAllows(me.Role, op) && (me.Role == 0 || c.AuthorEmail == me.Email);
    }
}
