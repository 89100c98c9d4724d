// Stands in for the core library's issue-server session (DataModels.DataModel) and the issue
// server itself: a local project store, a folder named by the server address (a path or a file:
// URL) holding one folder per project with the project's BCF files. Sign-in is a plain stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CoreLibrary;
using IssueModel;
using tgBfQlwDXZTlfdvXDvg;

namespace CoreLibrary
{
    public static class Store
    {
        public static string Root(string server)
        {
            if (string.IsNullOrEmpty(server)) return null;
            if (server.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) return new Uri(server).LocalPath;
            return server.Contains("://") ? null : server;
        }

        // The store's files by relative path: all of them, or the project's own and one topic's.
        static Dictionary<string, byte[]> ReadFolder(string dir, string guid = null) =>
            Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(f => f.Substring(dir.Length + 1).Replace('\\', '/'))
                .Where(k => guid == null || !k.Contains("/") || k.StartsWith(guid + "/")).ToDictionary(k => k, k => File.ReadAllBytes(Path.Combine(dir, k)));

        static void WriteFiles(string dir, Dictionary<string, byte[]> files)
        {
            foreach (var f in files)
            {
                var path = Path.Combine(dir, f.Key);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, f.Value);
            }
        }

        // Reads a stored project (all issues, or only the one with the given GUID) into p.
        public static void Load(BcfModel.DataModel p, string guid = null)
        {
            Bcf.Read(p, ReadFolder(p.Folder, guid), true);
        }

        // Writes one changed issue; refuses it when its rights, its mandatory fields or a change
        // made in the store since it was loaded (another session's publish) stand in the way.
        public static bool Publish(BcfModel.DataModel p, Issue issue)
        {
            MessageCode? code = null;
            var user = p.CurrentUser;
            var dir = p.Folder == null ? null : Path.Combine(p.Folder, issue.Guid);
            if (!p.Online) code = MessageCode.messageCodeConnectionError;
            else if (!Directory.Exists(p.Folder)) code = MessageCode.messageCodePublishFailedProjectNotActive;
            else if (user == null || !user.IsActive || !IssueOperationCatalog.RoleAllows(user.Role, IssueOperationCatalog.IssueOperation.operationIssueCreateComment)) code = MessageCode.messageCodePublishFailedEditRightRevoked;
            else if (p.Field(1).IsRequired && issue.Owner == uint.MaxValue) code = MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldOwner;
            else if (p.Field(4).IsRequired && issue.Type == uint.MaxValue) code = MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldType;
            else if (p.Field(5).IsRequired && issue.Milestone == uint.MaxValue) code = MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldMilestone;
            else if (p.Field(6).IsRequired && issue.Area == uint.MaxValue) code = MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldArea;
            else if (p.Field(7).IsRequired && issue.Priority == uint.MaxValue) code = MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldPriority;
            else if (p.Field(9).IsRequired && issue.Deadline == 0) code = MessageCode.messageCodePublishFailedValueNullNotAllowedOnMandatoryFieldDeadline;
            else if (Directory.Exists(dir) && StoredHash(p, issue.Guid) != issue.Saved) code = MessageCode.messageCodePublishFailedModified;
            if (code != null)
            {
                issue.Message = new Message(code.Value); issue.Failed = true;
                return false;
            }
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            var files = Bcf.Topic(p, issue).ToDictionary(f => issue.Guid + "/" + f.Key, f => f.Value);
            WriteFiles(p.Folder, files);
            issue.Saved = Bcf.Hash(files, issue.Guid + "/");
            issue.Modified = issue.Pending = issue.Failed = false; issue.Message = null;
            foreach (var c in issue.Comments) c.Saved = true;
            return true;
        }

        public static string StoredHash(BcfModel.DataModel p, string guid) => p?.Folder == null || !Directory.Exists(Path.Combine(p.Folder, guid)) ? null : Bcf.Hash(ReadFolder(p.Folder, guid), guid + "/");

        public static void SaveProject(BcfModel.DataModel p) => WriteFiles(p.Folder, Bcf.Write(p, Enumerable.Empty<Issue>(), true));
    }
}

namespace SessionFactory
{
    // The session as the issue property dialog receives it.
    public class SessionRequest : BcfModel.DataModel { }
}

namespace DataModels
{
    // A session with the local project store; it is also the data model of the project it opened.
    public class DataModel : SessionFactory.SessionRequest
    {
        public string Server = "", Token = "", ClientId = "", ClientVersion = "", ProxyAddress = "";
        public uint ProxyPort;
        public string sEmail = "";
        public bool Connected;
        public readonly List<BcfModel.DataModel> Projects = new List<BcfModel.DataModel>();
        public int Current = -1;
        // The issue filter reads the project the session opened last, at that project's index.
        static DataModel opened;
        static DataModel() => IssueFilterController.Projects = i => opened?.Current == i ? FilterSource.Of(opened) : null;

        // Made with the plug-in's token, its running file version (AppConfiguration.ReadSelectedText) and client id.
        public static DataModel Create(string token, string clientVersion, string clientId)
        {
            var s = new DataModel { Token = token ?? "", ClientVersion = clientVersion ?? "", ClientId = clientId ?? "" };
            s.Session = s;
            return s;
        }
        public static object InvokeCommand(object token, object clientVersion, object clientId) => Create((string)token, (string)clientVersion, (string)clientId);

        public string sRefreshToken => Connected ? Token : "";
        static string TokenFor(string email) => "local:" + Convert.ToBase64String(Encoding.UTF8.GetBytes(email));
        static string EmailOf(string token) { try { return token.StartsWith("local:") ? Encoding.UTF8.GetString(Convert.FromBase64String(token.Substring(6))) : null; } catch (FormatException) { return null; } }

        // Sign-in, as the plug-in calls it: the server (or space) address and a saved token; without a
        // token that signs in (or when switching user) the library asks for user and password in its
        // own window: a non-empty pair signs in, anything else is refused as unauthorized (its
        // callers catch it and tell it by that word).
        public void Connect(string server, string token, bool switchUser)
        {
            Message = null;
            if (!string.IsNullOrEmpty(server)) Server = server;
            var email = switchUser ? null : EmailOf(string.IsNullOrEmpty(token) ? Token : token);
            if (email == null) email = SignInWindow.Ask();
            if (email == null) { Connected = false; Message = new Message(MessageCode.messageCodeAccessDenied); throw new UnauthorizedAccessException("Unauthorized"); }
            if (!Check()) { Connected = false; Message = new Message(MessageCode.messageCodeConnectionError); return; }
            sEmail = email; Token = TokenFor(email); Connected = true;
            Refresh();
        }
        public void Connect(string server, Enum mode) { Message = null; if (!string.IsNullOrEmpty(server)) Server = server; if (!Check()) Message = new Message(MessageCode.messageCodeConnectionError); }
        public bool Check() => ValidateAddress(Server) == 0;
        // the versions the store reports when it answers: its library's, and that of the opened project's stored files
        public override string GetWebServiceVersion() => Check() ? typeof(Store).Assembly.GetName().Version.ToString() : "";
        public override string GetDatabaseVersion() => Check() && Folder != null && File.Exists(Path.Combine(Folder, "bcf.version")) ? (string)System.Xml.Linq.XDocument.Load(Path.Combine(Folder, "bcf.version")).Root.Attribute("VersionId") : "";
        public int ValidateAddress(string address) => Store.Root(address) != null && Directory.Exists(Store.Root(address)) ? 0 : 1;
        public void OpenConnection(string address, uint port, string user, string password) { ProxyAddress = address; ProxyPort = port; }
        public void UpdateConnection(string address, uint port, string user, string password) => OpenConnection(address, port, user, password);
        public void SubmitRequest(string address, uint port, string user, string password) => OpenConnection(address, port, user, password);
        public override void SetWebRequestProxy(string address, uint port, string user, string password) => OpenConnection(address, port, user, password);
        public override void UpdateProxyConfig(string address, uint port, string user, string password) => OpenConnection(address, port, user, password);
        public override void UpdateBIMCollabWebApiLocation() => Connect(Server, null);
        // 0: the store answers and the user is signed in; 2: not signed in; 1: no store there
        public override int webGetProjectNames(string address) => !Check() ? 1 : Connected || EmailOf(Token) != null ? 0 : 2;
        public void Close() { Connected = false; Projects.Clear(); Current = -1; Folder = null; Issues.Clear(); }
        public void Reset() { Close(); Message = null; }

        // the projects of the store: one folder each
        public void Refresh()
        {
            Projects.Clear();
            if (!Connected || !Check()) return;
            foreach (var dir in Directory.GetDirectories(Store.Root(Server)).OrderBy(d => d))
            {
                var p = new BcfModel.DataModel(Path.GetFileName(dir)) { Folder = dir, Session = this };
                var px = Path.Combine(dir, "project.xml");
                if (File.Exists(px)) { var x = System.Xml.Linq.XDocument.Load(px).Root; p.Name = (string)x.Attribute("Name") ?? p.Name; p.Guid = (string)x.Attribute("Guid") ?? p.Guid; }
                Projects.Add(p);
            }
        }
        public uint ProjectCount => (uint)Projects.Count;
        public uint GetProjectTableSize() => ProjectCount;
        public uint RKUuC8Rxpf() => ProjectCount;
        public override BcfModel.DataModel GetProject(uint i) => i < Projects.Count ? Projects[(int)i] : null;
        public BcfModel.DataModel GetProjectGuiByIndex(uint i) => GetProject(i);
        public BcfModel.DataModel GetRecordAt(uint i) => GetProject(i);

        // Opens a project of the store into this model: fields, users and issues as stored.
        public void Open(uint i)
        {
            var d = GetProject(i);
            if (d == null) return;
            Current = (int)i; opened = this;
            Issues.Clear(); Users.Clear(); Fields.Clear();
            foreach (var f in new BcfModel.DataModel().Fields) Fields[f.Key] = f.Value;
            Name = d.Name; Guid = d.Guid; Folder = d.Folder; NextNumber = 1;
            if (Folder != null) Store.Load(this);
            CurrentUser = AddUser(sEmail, sEmail, Users.Count == 0 ? 0 : 3);
            if (Folder != null && !File.Exists(Path.Combine(Folder, "project.xml"))) Store.SaveProject(this);
        }
        // An offline project (no store folder) for the given user; returns its index.
        public uint AddOfflineProject(string email, string name)
        {
            sEmail = email ?? "";
            Projects.Add(new BcfModel.DataModel(name ?? "") { Session = this });
            return ProjectCount - 1;
        }
        // Reload: read the project again; local changes are lost.
        public void Reload() { if (Current >= 0 && Folder != null) Open((uint)Current); }
        public void Execute() => Reload();
        public void RunWorkflowStep() => Reload();
        public BcfModel.DataModel GetCurrentSession() => Current >= 0 ? this : null;
        public BcfModel.DataModel GetCurrentEntry() => GetProject((uint)Current);
        // The update service: a newer plug-in is published as its version and download address, one a
        // line, in update.txt of the plug-in's settings folder (APPDATA\ICT\BCF Manager). The status is
        // 3 when that version is newer than the running plug-in's, else 2 (checked).
        static string[] Published() { var f = Path.Combine(Environment.GetEnvironmentVariable("APPDATA") ?? Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ICT", "BCF Manager", "update.txt"); return File.Exists(f) ? File.ReadAllLines(f) : new string[0]; }
        bool Newer(string[] p) => p.Length > 0 && System.Version.TryParse(p[0].Trim(), out var v) && System.Version.TryParse(ClientVersion, out var mine) && v > mine;
        public uint GetId() => Newer(Published()) ? 3u : 2u;
        public string Po6uFN5nQO() { var p = Published(); return Newer(p) && p.Length > 1 ? p[1].Trim() : ""; }
        public uint GetVersionNumber() => 21;
        public string GetBCF2UserName() => sEmail;
        public string GetCurrentUserId() => sEmail;
        public void PostMessage(uint code, string text) => Message = new Message((MessageCode)code);
    }
}
