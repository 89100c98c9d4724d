// Stands in for the core library's BCF 2.1 reader and writer: bcf.version, project.bcfp with its
// extensions, one folder per topic (markup.bcf, .bcfv viewpoints, .png snapshots), as a zip file or
// as the files of a project folder in the local project store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using BcfModel;
using IssueModel;
using CommentModel;
using AttachmentLibrary;
using MarkupModels;
using Interop.Wrappers;

namespace CoreLibrary
{
    public static class Bcf
    {
        const uint None = uint.MaxValue;
        public const string Version = "2.1";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        // the option lists extensions.xsd restricts (besides UserIdType, the users), and their fields
        static readonly string[] RestrictedTags = { "TopicType", "TopicStatus", "Priority", "TopicLabel", "Stage" };
        static readonly int[] RestrictedFields = { 4, 3, 7, 15, 5 };

        public static bool Load(DataModel p, string path)
        {
            try
            {
                using (var zip = ZipFile.OpenRead(path))
                    Read(p, zip.Entries.Where(e => e.Length > 0 || e.Name.Length > 0).ToDictionary(e => e.FullName, e => { using (var s = e.Open()) { var m = new MemoryStream(); s.CopyTo(m); return m.ToArray(); } }), false);
                p.FilePath = path;
                return true;
            }
            catch (Exception) { p.Message = new Message(tgBfQlwDXZTlfdvXDvg.MessageCode.messageCodeInvalidArgument); return false; }
        }

        public static bool Save(DataModel p, string path)
        {
            var files = Write(p, p.Issues, false);
            if (File.Exists(path)) File.Delete(path);
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
                foreach (var f in files)
                    using (var s = zip.CreateEntry(f.Key).Open()) s.Write(f.Value, 0, f.Value.Length);
            foreach (var i in p.Issues) i.Modified = false;
            p.FilePath = path;
            return true;
        }

        static byte[] Bytes(XElement e)
        {
            var m = new MemoryStream();
            using (var w = System.Xml.XmlWriter.Create(m, new System.Xml.XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false), Indent = true })) e.Save(w);
            return m.ToArray();
        }
        static XElement Xml(byte[] b) => XDocument.Load(new MemoryStream(b)).Root;
        static XElement Xyz(string tag, double[] v) => new XElement(tag, new XElement("X", v[0].ToString("R", Inv)), new XElement("Y", v[1].ToString("R", Inv)), new XElement("Z", v[2].ToString("R", Inv)));
        static double[] Xyz(XElement e) => e == null ? new double[3] : new[] { D(e.Element("X")), D(e.Element("Y")), D(e.Element("Z")) };
        static double D(XElement e) => e == null ? 0 : double.Parse(e.Value, Inv);
        static string S(XElement e, string tag) => e.Element(tag)?.Value ?? "";
        static long Seconds(string date) => DateTime.TryParse(date, Inv, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var d) ? (long)(d - new DateTime(1970, 1, 1)).TotalSeconds : 0;

        // The files of a project: the version, the project with its extensions, and the given topics.
        public static Dictionary<string, byte[]> Write(DataModel p, IEnumerable<Issue> issues, bool store)
        {
            var files = new Dictionary<string, byte[]>();
            files["bcf.version"] = Bytes(new XElement("Version", new XAttribute("VersionId", Version), new XElement("DetailedVersion", Version)));
            files["project.bcfp"] = Bytes(new XElement("ProjectExtension", new XElement("Project", new XAttribute("ProjectId", p.Guid), new XElement("Name", p.Name)), new XElement("ExtensionSchema", "extensions.xsd")));
            files["extensions.xsd"] = Bytes(Extensions(p));
            if (store) files["project.xml"] = Bytes(ProjectXml(p));
            foreach (var i in issues) foreach (var f in Topic(p, i)) files[i.Guid + "/" + f.Key] = f.Value;
            return files;
        }

        static XElement Extensions(DataModel p)
        {
            XNamespace xs = "http://www.w3.org/2001/XMLSchema";
            XElement Restriction(string name, IEnumerable<string> values) => new XElement(xs + "simpleType", new XAttribute("name", name),
                new XElement(xs + "restriction", new XAttribute("base", "xs:string"), values.Select(v => new XElement(xs + "enumeration", new XAttribute("value", v)))));
            return new XElement(xs + "schema", new XAttribute(XNamespace.Xmlns + "xs", xs), new XElement(xs + "redefine", new XAttribute("schemaLocation", "markup.xsd"),
                RestrictedTags.Select((tag, k) => Restriction(tag, p.Field(RestrictedFields[k]).Options.Select(o => o.Label))), Restriction("UserIdType", p.Users.Select(u => u.Email))));
        }

        // Users with roles and the field definitions (options, default, required, visible) of a stored project.
        static XElement ProjectXml(DataModel p) => new XElement("Project", new XAttribute("Guid", p.Guid), new XAttribute("Name", p.Name),
            new XElement("Users", p.Users.Select(u => new XElement("User", new XAttribute("Email", u.Email), new XAttribute("Name", u.Name), new XAttribute("Role", u.Role), new XAttribute("Active", u.IsActive)))),
            new XElement("Fields", p.Fields.Values.Select(f => new XElement("Field", new XAttribute("Id", f.Id), new XAttribute("Name", f.Name), new XAttribute("Required", f.IsRequired), new XAttribute("Visible", f.IsVisible),
                new XAttribute("Default", f.DefaultIndex == None ? -1 : (long)f.DefaultIndex),
                f.Options.Select(o => new XElement("Option", new XAttribute("Label", o.Label), new XAttribute("Value", o.Value), new XAttribute("Active", o.IsActive), new XAttribute("DueDate", o.DueDate)))))));

        static void ReadProjectXml(DataModel p, XElement x)
        {
            p.Guid = (string)x.Attribute("Guid") ?? p.Guid; p.Name = (string)x.Attribute("Name") ?? p.Name;
            p.Users.Clear();
            foreach (var u in x.Element("Users")?.Elements() ?? Enumerable.Empty<XElement>())
                p.AddUser((string)u.Attribute("Email"), (string)u.Attribute("Name"), (int)u.Attribute("Role")).IsActive = (bool?)u.Attribute("Active") ?? true;
            foreach (var f in x.Element("Fields")?.Elements() ?? Enumerable.Empty<XElement>())
            {
                var d = p.Field((int)f.Attribute("Id"));
                if (d == null) continue;
                d.Name = d.Label = (string)f.Attribute("Name") ?? d.Name; d.IsRequired = (bool)f.Attribute("Required"); d.IsVisible = (bool)f.Attribute("Visible");
                var def = (long)f.Attribute("Default"); d.DefaultIndex = def < 0 ? None : (uint)def;
                d.Options.Clear();
                foreach (var o in f.Elements("Option")) { var e = d.Add((string)o.Attribute("Label"), (string)o.Attribute("Value")); e.IsActive = (bool)o.Attribute("Active"); e.DueDate = (string)o.Attribute("DueDate") ?? ""; }
            }
        }

        static string Name(DataModel p, int field, uint i) => i == None ? null : p.Field(field).NameAt(i);
        static uint Index(DataModel p, int field, string name, bool add)
        {
            if (string.IsNullOrEmpty(name)) return None;
            var f = p.Field(field); var i = f.IndexOf(name);
            if (i == None && add) { f.Add(name); i = f.ValueCount - 1; }
            return i;
        }
        static string Email(DataModel p, uint i) => p.GetUser(i)?.Email;
        static uint User(DataModel p, string email) => string.IsNullOrEmpty(email) ? None : p.AddUser(email, email, 3) != null ? p.IndexOfUser(email) : None;

        // The files of one topic: markup.bcf, a .bcfv per viewpoint and its snapshot.
        public static Dictionary<string, byte[]> Topic(DataModel p, Issue i)
        {
            var files = new Dictionary<string, byte[]>();
            var vps = i.AllViewpoints().ToList();
            var topic = new XElement("Topic", new XAttribute("Guid", i.Guid));
            if (Name(p, 4, i.Type) is string type) topic.Add(new XAttribute("TopicType", type));
            if (Name(p, 3, i.Status) is string status) topic.Add(new XAttribute("TopicStatus", status));
            topic.Add(new XElement("Title", i.Title));
            if (Name(p, 7, i.Priority) is string pr) topic.Add(new XElement("Priority", pr));
            topic.Add(new XElement("Index", i.Number));
            foreach (var l in i.Labels) topic.Add(new XElement("Labels", p.Field(15).NameAt(l)));
            topic.Add(new XElement("CreationDate", i.CreationDate), new XElement("CreationAuthor", i.CreationAuthor));
            if (i.ModifiedDate != null) topic.Add(new XElement("ModifiedDate", i.ModifiedDate), new XElement("ModifiedAuthor", i.ModifiedAuthor));
            if (i.Deadline != 0) topic.Add(new XElement("DueDate", i.GetDeadline() + "Z"));
            if (Email(p, i.Owner) is string owner) topic.Add(new XElement("AssignedTo", owner));
            if (Name(p, 5, i.Milestone) is string stage) topic.Add(new XElement("Stage", stage));
            topic.Add(new XElement("Description", i.Description));
            // fields BCF 2.1 has no element for
            if (Name(p, 6, i.Area) is string area) topic.Add(new XElement("Area", area));
            if (Name(p, 8, i.Visib) is string vis) topic.Add(new XElement("Visibility", vis));
            if (Name(p, 11, i.Select1) is string s1) topic.Add(new XElement("CustomSelect1", s1));
            if (Name(p, 12, i.Select2) is string s2) topic.Add(new XElement("CustomSelect2", s2));
            if (i.Text1.Length > 0) topic.Add(new XElement("CustomText1", i.Text1));
            if (i.ClientParameters.Length > 0) topic.Add(new XElement("ClientParameters", i.ClientParameters));
            if (i.Text2.Length > 0) topic.Add(new XElement("CustomText2", i.Text2));
            foreach (var a in i.Approvers) topic.Add(new XElement("Approver", new XAttribute("Approved", i.Approvals.TryGetValue(a, out var yes) ? (yes ? "yes" : "no") : ""), a.User.Email));
            foreach (var n in i.Notified) topic.Add(new XElement("NotifiedUser", Email(p, n)));
            if (i.Favorites != 0) topic.Add(new XElement("Favorites", i.Favorites));
            var markup = new XElement("Markup", topic);
            foreach (var c in i.Comments)
            {
                var x = new XElement("Comment", new XAttribute("Guid", c.Guid), new XElement("Date", c.Date), new XElement("Author", c.AuthorUser?.Email ?? c.AuthorEmail), new XElement("Comment", c.Text));
                if (c.Viewpoint != null) x.Add(new XElement("Viewpoint", new XAttribute("Guid", c.Viewpoint.Guid)));
                if (c.ModifiedDate != null) x.Add(new XElement("ModifiedDate", c.ModifiedDate), new XElement("ModifiedAuthor", c.ModifiedAuthor ?? ""));
                markup.Add(x);
            }
            foreach (var v in vps)
            {
                var vx = new XElement("Viewpoints", new XAttribute("Guid", v.Guid), new XElement("Viewpoint", v.Guid + ".bcfv"));
                if (v.HasSnapshot()) { vx.Add(new XElement("Snapshot", v.Guid + (v.Snapshot.IsJpeg() ? ".jpg" : ".png"))); files[vx.Element("Snapshot").Value] = v.Snapshot.Data; }
                markup.Add(vx);
                files[v.Guid + ".bcfv"] = Bytes(Visualization(v));
            }
            files["markup.bcf"] = Bytes(markup);
            return files;
        }

        static XElement Visualization(Viewpoint2 v)
        {
            XElement Comp(NativeHandle c) => new XElement("Component", new XAttribute("IfcGuid", c.IfcGuid));
            // visible components are shown alone (the rest hidden); else the hidden ones are those neither selected nor coloured
            bool alone = v.Components.Any(c => c.Visible);
            var x = new XElement("VisualizationInfo", new XAttribute("Guid", v.Guid),
                new XElement("Components",
                    new XElement("Selection", v.Components.Where(c => c.Selected).Select(Comp)),
                    new XElement("Visibility", new XAttribute("DefaultVisibility", !alone), new XElement("Exceptions", v.Components.Where(c => alone ? c.Visible : !c.Selected && c.Color.Length == 0).Select(Comp))),
                    new XElement("Coloring", v.Components.Where(c => c.Color.Length > 0).GroupBy(c => c.Color).Select(g => new XElement("Color", new XAttribute("Color", g.Key), g.Select(Comp))))));
            if (v.CameraType != 0)
                x.Add(new XElement(v.CameraType == 1 ? "OrthogonalCamera" : "PerspectiveCamera", Xyz("CameraViewPoint", v.Position), Xyz("CameraDirection", v.Direction), Xyz("CameraUpVector", v.Up),
                    new XElement(v.CameraType == 1 ? "ViewToWorldScale" : "FieldOfView", v.Scale.ToString("R", Inv))));
            x.Add(new XElement("Lines", v.Lines.Select(l => new XElement("Line", Xyz("StartPoint", l.Take(3).ToArray()), Xyz("EndPoint", l.Skip(3).ToArray())))));
            x.Add(new XElement("ClippingPlanes", v.Planes.Select(l => new XElement("ClippingPlane", Xyz("Location", l.Take(3).ToArray()), Xyz("Direction", l.Skip(3).ToArray())))));
            return x;
        }

        static Viewpoint2 ReadVisualization(XElement x, Viewpoint2 v)
        {
            var comps = x.Element("Components");
            IEnumerable<string> Guids(XElement e) => e?.Elements("Component").Select(c => (string)c.Attribute("IfcGuid")) ?? Enumerable.Empty<string>();
            foreach (var g in Guids(comps?.Element("Selection"))) v.AddComponent(g, "", true, false);
            var vis = comps?.Element("Visibility");
            bool def = (bool?)vis?.Attribute("DefaultVisibility") ?? true;
            var exceptions = Guids(vis?.Element("Exceptions")).ToList();
            foreach (var g in exceptions) v.AddComponent(g, "", false, false);
            foreach (var c in comps?.Element("Coloring")?.Elements("Color") ?? Enumerable.Empty<XElement>())
                foreach (var g in Guids(c)) v.AddComponent(g, (string)c.Attribute("Color"), false, false);
            foreach (var c in v.Components) c.Visible = !def && exceptions.Contains(c.IfcGuid);
            var cam = x.Element("OrthogonalCamera") ?? x.Element("PerspectiveCamera");
            if (cam != null)
                v.SetCamera(cam.Name.LocalName == "OrthogonalCamera" ? 1u : 2u, Xyz(cam.Element("CameraViewPoint")), Xyz(cam.Element("CameraDirection")), Xyz(cam.Element("CameraUpVector")), D(cam.Element("ViewToWorldScale") ?? cam.Element("FieldOfView")));
            foreach (var l in x.Element("Lines")?.Elements() ?? Enumerable.Empty<XElement>()) v.Lines.Add(Xyz(l.Element("StartPoint")).Concat(Xyz(l.Element("EndPoint"))).ToArray());
            foreach (var l in x.Element("ClippingPlanes")?.Elements() ?? Enumerable.Empty<XElement>()) v.Planes.Add(Xyz(l.Element("Location")).Concat(Xyz(l.Element("Direction"))).ToArray());
            return v;
        }

        // Reads a project's files into p: its extensions, users and fields, then every topic (a
        // topic already in p is replaced).
        public static void Read(DataModel p, IDictionary<string, byte[]> files, bool store)
        {
            if (files.TryGetValue("project.bcfp", out var pb))
            {
                var pr = Xml(pb).Element("Project");
                if (pr != null) { p.Guid = (string)pr.Attribute("ProjectId") ?? p.Guid; p.Name = pr.Element("Name")?.Value ?? p.Name; }
            }
            if (files.TryGetValue("extensions.xsd", out var ext))
                foreach (var st in Xml(ext).Descendants().Where(e => e.Name.LocalName == "simpleType"))
                {
                    var values = st.Descendants().Where(e => e.Name.LocalName == "enumeration").Select(e => (string)e.Attribute("value"));
                    var id = Array.IndexOf(RestrictedTags, (string)st.Attribute("name"));
                    if (id >= 0) foreach (var val in values) Index(p, RestrictedFields[id], val, true);
                    else if ((string)st.Attribute("name") == "UserIdType") foreach (var val in values) p.AddUser(val, val, 3);
                }
            if (files.TryGetValue("project.xml", out var px)) ReadProjectXml(p, Xml(px));
            foreach (var m in files.Keys.Where(k => k.EndsWith("/markup.bcf")).ToList())
            {
                var dir = m.Substring(0, m.Length - "markup.bcf".Length);
                int count = p.Issues.Count;
                try
                {
                    var issue = ReadTopic(p, Xml(files[m]), n => files.TryGetValue(dir + n, out var b) ? b : null);
                    if (store) issue.Saved = Hash(files, dir);
                }
                catch (Exception)
                {
                    // a topic that cannot be read stays in the list with a message: the opener drops and counts it
                    if (p.Issues.Count == count) p.Issues.Add(new Issue(p) { Guid = dir.TrimEnd('/') });
                    p.Issues[count].Message = new Message(tgBfQlwDXZTlfdvXDvg.MessageCode.messageCodeInvalidArgument);
                }
            }
        }

        internal static string Hash(IDictionary<string, byte[]> files, string dir) =>
            Convert.ToBase64String(System.Security.Cryptography.SHA1.Create().ComputeHash(files.Where(f => f.Key.StartsWith(dir)).OrderBy(f => f.Key).SelectMany(f => f.Value).ToArray()));

        static Issue ReadTopic(DataModel p, XElement markup, Func<string, byte[]> file)
        {
            var t = markup.Element("Topic");
            var guid = (string)t.Attribute("Guid");
            var at = p.IndexOfGuid(guid);
            var i = new Issue(p) { Guid = guid };
            if (at != None) p.Issues[(int)at] = i; else p.Issues.Add(i);
            i.Type = Index(p, 4, (string)t.Attribute("TopicType"), true);
            i.Status = Index(p, 3, (string)t.Attribute("TopicStatus"), true);
            if (i.Status == None) i.Status = 0;
            i.Title = S(t, "Title"); i.Description = S(t, "Description");
            i.Priority = Index(p, 7, S(t, "Priority"), true);
            uint.TryParse(S(t, "Index"), out i.Number);
            if (i.Number >= p.NextNumber) p.NextNumber = i.Number + 1;
            i.Labels = t.Elements("Labels").Select(l => Index(p, 15, l.Value, true)).ToList();
            i.CreationDate = S(t, "CreationDate"); i.CreationAuthor = S(t, "CreationAuthor");
            i.ModifiedDate = t.Element("ModifiedDate")?.Value; i.ModifiedAuthor = S(t, "ModifiedAuthor");
            i.Deadline = Seconds(S(t, "DueDate"));
            i.Owner = User(p, S(t, "AssignedTo"));
            i.Milestone = Index(p, 5, S(t, "Stage"), true);
            i.Area = Index(p, 6, S(t, "Area"), true);
            i.Visib = Index(p, 8, S(t, "Visibility"), true);
            i.Select1 = Index(p, 11, S(t, "CustomSelect1"), true);
            i.Select2 = Index(p, 12, S(t, "CustomSelect2"), true);
            i.Text1 = S(t, "CustomText1"); i.Text2 = S(t, "CustomText2"); i.ClientParameters = S(t, "ClientParameters");
            foreach (var a in t.Elements("Approver"))
            {
                var ap = new Approver(p.GetUser(User(p, a.Value))); i.Approvers.Add(ap);
                var yes = (string)a.Attribute("Approved");
                if (yes == "yes" || yes == "no") i.Approvals[ap] = ap.HasApproved = yes == "yes";
            }
            i.Notified = t.Elements("NotifiedUser").Select(n => User(p, n.Value)).ToList();
            uint.TryParse(S(t, "Favorites"), out i.Favorites);
            var vps = new Dictionary<string, Viewpoint2>();
            foreach (var vx in markup.Elements("Viewpoints"))
            {
                var v = new Viewpoint2 { Guid = (string)vx.Attribute("Guid") };
                var bcfv = file(S(vx, "Viewpoint"));
                if (bcfv != null) ReadVisualization(Xml(bcfv), v);
                var png = vx.Element("Snapshot") == null ? null : file(S(vx, "Snapshot"));
                if (png != null) v.SetSnapshot(png);
                vps[v.Guid] = v;
            }
            foreach (var cx in markup.Elements("Comment"))
            {
                var c = new Comment2(i) { Guid = (string)cx.Attribute("Guid"), Date = S(cx, "Date"), AuthorEmail = S(cx, "Author"), Text = S(cx, "Comment"), ModifiedDate = cx.Element("ModifiedDate")?.Value, ModifiedAuthor = cx.Element("ModifiedAuthor")?.Value, Saved = true };
                c.AuthorUser = p.GetUser(User(p, c.AuthorEmail));
                var vg = (string)cx.Element("Viewpoint")?.Attribute("Guid");
                if (vg != null && vps.TryGetValue(vg, out var v)) { c.Viewpoint = v; v.Comment = v.Comment ?? c; }
                i.Comments.Add(c);
            }
            foreach (var v in vps.Values) { v.Issue = i; if (v.Comment == null) i.Viewpoints.Add(v); }
            i.Modified = false;
            return i;
        }
    }
}
