// Stands in for the maker's core library model types (issues, comments, viewpoints, users, field
// definitions, operations allowed): a managed replacement, data kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using tgBfQlwDXZTlfdvXDvg;
using FieldValues;
using MarkupModels;
using CommentModel;
using AttachmentLibrary;
using Media2;

namespace CoreLibrary
{
    // The plug-in keeps some of the types that core members hand back (its own enums and proxies);
    // they are made here by name, by reflection, since this library cannot reference the plug-in.
    public static class Bridge
    {
        static Type Find(string name) => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
        public static object Enum(string type, int value) { var t = Find(type); return t == null ? (object)value : System.Enum.ToObject(t, value); }
        public static object Make(string type, params object[] args)
        {
            var t = Find(type);
            return t == null ? null : Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
        }
        public static double Call(object o, string method) => Convert.ToDouble(o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, null));
        // A 3D point of the plug-in's point proxy (x, y, z read by its three level getters).
        public static double[] Xyz(object p) => p is double[] d ? d : new[] { Call(p, "GetCurrentLevel"), Call(p, "GetMaxLevel"), Call(p, "GetAverageLevel") };
        public static object Point(double[] v) => Make("Interop.Wrappers.Measurements.GaugeProxy", v[0], v[1], v[2]) ?? v;
        public static string Now() => DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
    }

    // A publish or connection message with its code.
    public class Message
    {
        public MessageCode Value;
        public Message(MessageCode c) { Value = c; }
        public MessageCode GetCode() => Value;
        public Messages.MessageCode Code => (Messages.MessageCode)Value;
        public Messages.MessageCode MessageCode => Code;
    }
}

namespace Markup
{
    // One option of a select field (status, type, priority, label, area, milestone...).
    public class MarkupElement
    {
        public string Label = "", Value = "", DueDate = "";
        public string dvX6q4Rq8O() => Label;
        public bool IsActive = true, IsAvailable = true;
        internal CustomSelectField Owner;
        public MarkupElement() { }
        public MarkupElement(string label, string value = null) { Label = label; Value = value ?? label; }
        public override string ToString() => Label;
        public static implicit operator string(MarkupElement e) => e?.Label;
        public string GetText() => Label;
        public string GetCollection() => Label;
        public string GetCurrentItem() => Value;
        public MarkupElement GetNext() { int i = Owner.Options.IndexOf(this); return i + 1 < Owner.Options.Count ? Owner.Options[i + 1] : null; }
        public bool IsLast() => GetNext() == null;
        public bool IsItemEditable() => IsActive && IsAvailable;
    }
}

namespace FieldValues
{
    using Markup;
    // A field definition of a project: name, visible/required flags, options and the default.
    public class CustomSelectField
    {
        public string Name = "", Label = "";
        public int Id;
        public bool IsRequired, IsVisible = true;
        public uint DefaultIndex = uint.MaxValue, SelectedElement = uint.MaxValue;
        public readonly List<MarkupElement> Options = new List<MarkupElement>();
        public CustomSelectField() { }
        public CustomSelectField(int id, string name, params string[] options) { Id = id; Name = Label = name; foreach (var o in options) Add(o); }
        public MarkupElement Add(string label, string value = null) { var e = new MarkupElement(label, value) { Owner = this }; Options.Add(e); return e; }
        public bool IsMandatory => IsRequired;
        public bool HasValue => Options.Count > 0;
        public bool HasOptions() => Options.Count > 0;
        public uint ValueCount => (uint)Options.Count;
        public uint ElementCount => ValueCount;
        public MarkupElement GetValue(uint i) => i < Options.Count ? Options[(int)i] : null;
        public MarkupElement GetItemAt(uint i) => GetValue(i);
        public MarkupElement GetElement(uint i) => GetValue(i);
        public MarkupElement GetEntry(uint i) => GetValue(i);
        public MarkupElement GetOption(uint i) => GetValue(i);
        public string GetEntryCount() => Label;
        public uint GetTotal() => ValueCount;
        public uint GetCurrentIndex() => SelectedElement;
        public uint GetIndex() => SelectedElement;
        public uint GetRowIndex() => SelectedElement;
        public MarkupElement GetSelectedItem() => GetValue(SelectedElement);
        public string GetSourceValue() => GetSelectedItem()?.Value;
        public bool HasSourceValue() => GetSelectedItem() != null;
        public bool HasCheckedState() => SelectedElement != uint.MaxValue;
        public bool HasPendingItems() => Options.Any(o => !o.IsActive);
        public bool IsItemEnabled() => GetSelectedItem()?.IsActive ?? false;
        public bool JyB660GDsX() => HasOptions();
        public uint IndexOf(string label) { int i = Options.FindIndex(o => o.Label == label || o.Value == label); return i < 0 ? uint.MaxValue : (uint)i; }
        public string NameAt(uint i) => GetValue(i)?.Label ?? "";
        public string GetDueDate(uint i) => GetValue(i)?.DueDate is string d && d.Length > 0 ? d : "1970-01-01T00:00:00";
        public uint GetOptionCount() => ValueCount;
        public uint TxZ6u91E7i() => ValueCount;
        public MarkupElement Cns6P4n0Mm(uint i) => GetValue(i);
    }
}

namespace MarkupModels
{
    using System.Collections.Generic;
    // A project member: name, e-mail, role (0 project leader, 1 editor, 2 reviewer, 3 viewer).
    public class UserRecord
    {
        static readonly List<UserRecord> handles = new List<UserRecord>();
        public string Name = "", Email = "", Key;
        public int Role = 1;
        public bool IsActive = true, IsApprover;
        public UserRecord() { }
        public UserRecord(string email, string name, int role) { Email = email; Name = name; Role = role; }
        // The proxy form (a handle and an ownership flag) of the native original: the handle is an
        // index in the table of records handed out.
        public UserRecord(IntPtr handle, bool own) { var u = handles[(int)handle - 1]; Name = u.Name; Email = u.Email; Role = u.Role; IsActive = u.IsActive; }
        public static System.Runtime.InteropServices.HandleRef cK5uzFK1wQ(UserRecord u)
        {
            if (u == null) return new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
            lock (handles) { if (!handles.Contains(u)) handles.Add(u); return new System.Runtime.InteropServices.HandleRef(u, (IntPtr)(handles.IndexOf(u) + 1)); }
        }
        public string DisplayName => string.IsNullOrEmpty(Name) ? Email : Name;
        public override string ToString() => DisplayName;
        public bool IsAssignable => IsActive && Role != 3;
        public bool CanApprove => IsActive && Role <= 2;
        public bool HasPermission(IssueOperationCatalog.IssueOperation op) => IssueOperationCatalog.RoleAllows(Role, op);
        public bool IsFieldEnabled(IssueOperationCatalog.IssueOperation op) => HasPermission(op);
        public bool MayHaveRole(Enum role) => Role <= Convert.ToInt32(role);
        public dynamic GetRole() => CoreLibrary.Bridge.Enum("TeamRoles.TeamMemberRole", Role);
        public string GetId() => Email;
        public string GetUserId() => Email;
        public string GetUserKey() => Key ?? "";
        public string GetUserLogin() => Email;
        public string GetName() => Name;
        public string GetUserName() => Name;
        public string GetText() => DisplayName;
        public string GetDisplayName() => DisplayName;
        public string GetUserDetail() => Email;
        public string GetValue() => Email;
        public string ePyP4c7LkB() => DisplayName;
        public object GetAvatar() => null;   // the local store keeps no avatars
        public string GetSnapshot() => DisplayName;
        public bool IsReady() => IsActive;
        public bool IsValid() => IsActive;
        public bool IsCheckedItem() => IsAssignable;
        public string q4aPjR1c8q() => Name;
        public string JvbP0akbGy() => Email;
        public bool emRPqb6XmX() => IsActive;
        public bool IsEnabled => IsActive;
        public string GetGuid() => Email;
        public bool IsLastItem() => !IsActive;
        public UserRecord GetNextItem() => this;
        public UserRecord GetProviderItem() => this;
        public string GetFieldCollection() => Email;
    }
}

namespace CommentModel
{
    // A comment of an issue: author, date, text and an optional viewpoint.
    public class Comment2
    {
        public string Guid = System.Guid.NewGuid().ToString(), Text = "", Date = CoreLibrary.Bridge.Now(), ModifiedDate, ModifiedAuthor, Status = "";
        public UserRecord AuthorUser;
        public string AuthorEmail = "";
        public Viewpoint2 Viewpoint;
        public IssueModel.Issue Issue;
        public bool Saved, Selected;
        public Comment2() { }
        public Comment2(IssueModel.Issue issue) { Issue = issue; }
        public string Author => AuthorUser?.DisplayName ?? AuthorEmail;
        public string Comment => Text;
        // Setting it links the comment to the issue's viewpoint of that GUID (a new one when there is none).
        public string ViewpointGuid
        {
            get => Viewpoint?.Guid ?? "";
            set
            {
                var v = Issue?.AllViewpoints().FirstOrDefault(x => x.Guid == value);
                if (v != null) Viewpoint = v; else if (string.IsNullOrEmpty(value)) Viewpoint = null; else CreateViewpoint().Guid = value;
                Changed();
            }
        }
        public Viewpoint2 Snapshot => Viewpoint;
        public Viewpoint2 GetViewpoint() => Viewpoint;
        public bool HasViewpoint => Viewpoint != null;
        public Viewpoint2 CreateViewpoint() { Viewpoint = new Viewpoint2 { Comment = this, Issue = Issue }; Changed(); return Viewpoint; }
        public void DeleteViewpoint() { Viewpoint = null; Changed(); }
        public UserRecord GetAuthor() => AuthorUser ?? new UserRecord(AuthorEmail, AuthorEmail, 3);
        public string GetBodyText() => Text;
        public void SetText(string t) { Text = t ?? ""; Changed(); }
        void Changed() { ModifiedDate = CoreLibrary.Bridge.Now(); ModifiedAuthor = Issue?.Project?.CurrentUser?.Email ?? AuthorEmail; Saved = false; Issue?.Touch(); }
        public uint GetId() => (uint)(Issue?.Comments.IndexOf(this) ?? -1);
        public ulong GetKey() => GetId();
        public IssueModel.Issue GetParentIssue() => Issue;
        public bool HasSnapshot() => Viewpoint != null && Viewpoint.HasSnapshot();
        public bool IsSnapshot() => HasSnapshot();
        public bool IsSaved() => Saved;
        public bool IsSelected() => Selected;
        public bool IsEditAllowed() => ContainsEntry(IssueOperationCatalog.IssueOperation.operationCommentActionEdit);
        public bool ContainsEntry(IssueOperationCatalog.IssueOperation op) => IssueOperationCatalog.IsCommentOperationAllowed(this, op);
        public bool HasAction(IssueOperationCatalog.IssueOperation op) => ContainsEntry(op);
        public string GetContent() => Text;
        public string GetDetails() => Date;
        public UserRecord GetDurationValue() => GetAuthor();
        public string GetTitle() => Author;
        public string GetStatus() => Status;
        public string GetFilterResult() => Text;
        public Viewpoint2 GetPayloadValue() => Viewpoint;
        public Viewpoint2 PciRuc0wLu() => Viewpoint;
        public Viewpoint2 KoCRck6Cvq() => Viewpoint;
        public void iY6RYaTyDB() => DeleteViewpoint();
        public bool kVEReObuch() => HasViewpoint;
        public bool TestCommentFlag() => HasViewpoint;
        public void SetContent(string t) => SetText(t);
        public void SetFilterText(string t) => SetText(t);
        public void SetSelectedText(string viewpointGuid) => ViewpointGuid = viewpointGuid;
        public void SetTitle(string t) => SetText(t);
        public void Reset() { Text = ""; Viewpoint = null; }
    }
}

namespace Q6mkvNc3xL3YyDj4r4o
{
    using System.Runtime.InteropServices;
    using IssueModel;

    // The native side of the plug-in's approver entry proxy (Interop.Wrappers.Users.UserProxy):
    // the entry is an IssueModel.Approver reached through its handle.
    public static class NativeUserApi
    {
        public static void YS4MgADCPq(HandleRef entry) { }
        public static IntPtr nEMMTZLGJ8(HandleRef entry) => Approver.FromHandle(entry.Handle)?.User is MarkupModels.UserRecord u ? MarkupModels.UserRecord.cK5uzFK1wQ(u).Handle : IntPtr.Zero;
        public static void LgZMQIfjI1(HandleRef entry, HandleRef user) => Approver.FromHandle(entry.Handle).User = (MarkupModels.UserRecord)user.Wrapper;
        public static bool pWwMDwT52y(HandleRef entry) => Approver.FromHandle(entry.Handle).HasApproved;
        public static void rrmMoJq1CN(HandleRef entry, bool approved) => Approver.FromHandle(entry.Handle).HasApproved = approved;
    }
}
