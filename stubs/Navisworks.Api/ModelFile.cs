// Reader of the stand-in host's own model file format (XML), from which the start program builds
// the active document: models with item trees, saved viewpoints in folders with comments, clash
// tests with results, an optional current view and grid. See stubs/Host/example-model.xml.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Grids;

namespace Autodesk.Navisworks.Api
{
    public static class ModelFile
    {
        static string A(XElement e, string name, string fallback = null) => (string)e.Attribute(name) ?? fallback;
        static double[] Numbers(XElement e, string name) => A(e, name)?.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        static double Number(XElement e, string name, double fallback) => A(e, name) == null ? fallback : double.Parse(A(e, name), CultureInfo.InvariantCulture);
        static Point3D Point(XElement e, string name) { var n = Numbers(e, name); return n == null ? null : new Point3D(n[0], n[1], n[2]); }
        static Guid Id(XElement e) => A(e, "guid") == null ? Guid.NewGuid() : Guid.Parse(A(e, "guid"));

        public static Document Read(string path)
        {
            var d = new Document();
            var root = XDocument.Load(path).Root;
            d.Units = (Units)Enum.Parse(typeof(Units), A(root, "units", "Meters"), true);
            foreach (var m in root.Elements("model"))
                d.Models.Add(new Model(Id(m), ReadItem(m, null)));
            var grid = root.Element("grid");
            if (grid != null)
            {
                var g = new GridSystem();
                foreach (var l in grid.Elements("line"))
                    (A(l, "axis") == "y" ? g.YLines : g.XLines).Add(Tuple.Create(A(l, "name"), Number(l, "at", 0)));
                d.Grids.ActiveSystem = g;
            }
            var view = root.Element("view");
            if (view != null) d.CurrentViewpoint.CopyFrom(ReadCamera(view));
            else
            {
                var v = ReadCamera(new XElement("view", new XAttribute("position", "1 -1.5 1"), new XAttribute("target", "0 0 0")));
                v.ZoomBox(BoundingBox3D.Union(d.Models.Select(m => m.RootItem.BoundingBox())));
                d.CurrentViewpoint.CopyFrom(v);
            }
            var saved = root.Element("saved-viewpoints");
            if (saved != null) ReadSaved(saved, d.SavedViewpoints.RootItem);
            foreach (var t in root.Elements("clash-tests").Elements("test"))
            {
                var test = new ClashTest { DisplayName = A(t, "name"), Guid = Id(t) };
                foreach (var c in t.Elements())
                {
                    if (c.Name == "group")
                    {
                        var g = new ClashResultGroup { DisplayName = A(c, "name"), Guid = Id(c) };
                        foreach (var r in c.Elements("result")) g.Add(ReadResult(r, d));
                        test.Add(g);
                    }
                    else if (c.Name == "result") test.Add(ReadResult(c, d));
                }
                d.GetClash().TestsData.Tests.Add(test);
            }
            return d;
        }

        static ModelItem ReadItem(XElement e, ModelItem parent)
        {
            var item = new ModelItem
            {
                DisplayName = A(e, "name", A(e, "file")),
                ClassDisplayName = A(e, "class", e.Name == "model" ? "File" : "Item"),
                InstanceGuid = A(e, "guid") == null ? Guid.Empty : Guid.Parse(A(e, "guid")),
                Parent = parent,
                Transparency = Number(e, "transparency", 0)
            };
            item.ClassName = A(e, "type", item.ClassDisplayName);
            var box = Numbers(e, "box");
            if (box != null) item.Box = new BoundingBox3D(new Point3D(box[0], box[1], box[2]), new Point3D(box[3], box[4], box[5]));
            var color = Numbers(e, "color");
            if (color != null) item.Original = new Color(color[0], color[1], color[2]);
            if (A(e, "guid") != null && e.Name != "model")
            {
                var c = new PropertyCategory(PropertyCategoryNames.Item, "Item");
                c.Properties.Add(new DataProperty(DataPropertyNames.ItemGuid, "GUID", A(e, "guid")));
                item.PropertyCategories.Add(c);
            }
            foreach (var c in e.Elements("category"))
            {
                var cat = new PropertyCategory(A(c, "name"), A(c, "display", A(c, "name")));
                foreach (var p in c.Elements("property"))
                    cat.Properties.Add(new DataProperty(A(p, "name"), A(p, "display", A(p, "name")), A(p, "value")));
                item.PropertyCategories.Add(cat);
            }
            foreach (var c in e.Elements("item")) item.children.Add(ReadItem(c, item));
            return item;
        }

        /// <summary>A camera from position, target and up (default +Z), projection and field (degrees, or view height when orthographic).</summary>
        static Viewpoint ReadCamera(XElement e)
        {
            var v = new Viewpoint { Position = Point(e, "position") ?? new Point3D(0, 0, 0) };
            v.Projection = (ViewpointProjection)Enum.Parse(typeof(ViewpointProjection), A(e, "projection", "Perspective"), true);
            v.HeightField = v.Projection == ViewpointProjection.Perspective ? Number(e, "field", 60) * Math.PI / 180 : Number(e, "field", 10);
            var up = Point(e, "up") ?? new Point3D(0, 0, 1);
            v.Rotation = Rotation3D.FromFrame(new Vector3D(0, 1, 0), up.ToVector());
            if (Point(e, "target") != null) v.PointAt(Point(e, "target"));
            v.AlignUp(up.ToVector());
            return v;
        }

        static void ReadSaved(XElement e, GroupItem parent)
        {
            foreach (var c in e.Elements())
            {
                SavedItem item;
                if (c.Name == "folder") { var f = new FolderItem(); ReadSaved(c, f); item = f; }
                else if (c.Name == "viewpoint") item = new SavedViewpoint { View = new AnonView(ReadCamera(c)) };
                else continue;
                item.DisplayName = A(c, "name");
                item.Guid = Id(c);
                foreach (var m in c.Elements("comment"))
                    item.Comments.Add(new Comment(m.Value.Trim(), (CommentStatus)Enum.Parse(typeof(CommentStatus), A(m, "status", "New"), true))
                    {
                        Author = A(m, "author"),
                        CreationDate = DateTime.Parse(A(m, "date", "2000-01-01"), CultureInfo.InvariantCulture)
                    });
                parent.Add(item);
            }
        }

        static ClashResult ReadResult(XElement r, Document d)
        {
            var res = new ClashResult
            {
                DisplayName = A(r, "name"),
                Guid = Id(r),
                Status = (ClashResultStatus)Enum.Parse(typeof(ClashResultStatus), A(r, "status", "New"), true),
                CompositeItem1 = A(r, "item1") == null ? null : d.FindItem(Guid.Parse(A(r, "item1"))),
                CompositeItem2 = A(r, "item2") == null ? null : d.FindItem(Guid.Parse(A(r, "item2"))),
                Distance = Number(r, "distance", 0),
                AssignedTo = A(r, "assigned-to"),
                ApprovedBy = A(r, "approved-by"),
                Description = A(r, "description"),
                CreatedTime = A(r, "created") == null ? (DateTime?)null : DateTime.Parse(A(r, "created"), CultureInfo.InvariantCulture)
            };
            res.Center = Point(r, "center") ?? res.BoundingBox?.Center;
            if (r.Element("view") != null) res.Stored = ReadCamera(r.Element("view"));
            return res;
        }
    }
}
