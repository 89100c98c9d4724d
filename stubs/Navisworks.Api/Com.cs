// Stand-in for the host viewer's COM bridge (ComApiBridge) and the COM objects the plug-in reaches
// through it: the state, views, cameras, clipping planes, paths, properties, saved views, clash
// tests and the image export, all over the in-memory document. Also draws the document's item
// boxes as seen from a camera (the picture of a view; nothing is rendered in 3D).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using Autodesk.Navisworks.Api.Interop.ComApi;

namespace Autodesk.Navisworks.Api
{
    internal class ComVector : InwLPos3f, InwLVec3f, InwLUnitVec3f
    {
        public ComVector(Vector3D v) { SetValue(v.X, v.Y, v.Z); }
        public double data1 { get; private set; }
        public double data2 { get; private set; }
        public double data3 { get; private set; }
        public void SetValue(double x, double y, double z) { data1 = x; data2 = y; data3 = z; }
        public string ObjectName => "nwLVec3f";
    }

    internal class ComPlane : InwLPlane3f
    {
        internal Vector3D Normal = new Vector3D(0, 0, 1);
        internal double Distance;
        public void SetValue(InwLUnitVec3f normal, double distance) { Normal = new Vector3D(normal.data1, normal.data2, normal.data3).Normalize(); Distance = distance; }
        public int distance() => (int)Math.Round(Distance);
        public InwLUnitVec3f GetNormal() => new ComVector(Normal);
        public string ObjectName => "nwLPlane3f";
    }

    /// <summary>A clipping plane keeps the points p with normal·p >= distance.</summary>
    internal class ClipPlane : InwOaClipPlane
    {
        internal Vector3D Normal = new Vector3D(0, 0, 1);
        internal double Distance;
        public bool Enabled { get; set; }
        public nwEClipPlaneAlignment Alignment { get; set; }
        public InwLPlane3f Plane
        {
            get => new ComPlane { Normal = Normal, Distance = Distance };
            set { var p = (ComPlane)value; Normal = p.Normal; Distance = p.Distance; }
        }
        internal bool Keeps(Point3D p) => !Enabled || Normal.Dot(p.ToVector()) >= Distance;
        internal ClipPlane Copy() => (ClipPlane)MemberwiseClone();
        public string ObjectName => "nwOaClipPlane";
    }

    /// <summary>A read-only COM collection over a list; indices start at 1.</summary>
    internal class ComCollection : InwPathNodesColl, InwPluginsColl, InwClashTestsColl, InwTestResultsColl, InwOaPropertyColl, InwNodeAttributesColl
    {
        protected readonly IList items;
        public ComCollection(IEnumerable items) { this.items = items as IList ?? items.Cast<object>().ToList(); }
        public int Count => items.Count;
        public object this[object index] { get => items[Convert.ToInt32(index) - 1]; set => items[Convert.ToInt32(index) - 1] = value; }
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        public string ObjectName => "nwCollection";
    }

    internal class ComPlanes : ComCollection, InwClippingPlaneColl2
    {
        public ComPlanes(List<ClipPlane> planes) : base(planes) { }
        public void CreatePlane(int count) { while (items.Count < count) items.Add(new ClipPlane()); }
    }

    internal class ComSavedViews : ComCollection, InwSavedViewsColl
    {
        readonly Document document;
        public ComSavedViews(Document d) : base(d.SavedViewpoints.Value) { document = d; }
        public void RemoveLast() { if (items.Count > 0) document.SavedViewpoints.Remove((SavedItem)items[items.Count - 1]); }
        /// <summary>Adds the view at the end of the saved viewpoints, taking the hidden items and materials now if it asks for them.</summary>
        public void Add(object view) { var v = (SavedViewpoint)view; v.Capture(document); document.SavedViewpoints.RootItem.Add(v); }
        public object Last() => items.Count > 0 ? items[items.Count - 1] : null;
    }

    /// <summary>A camera with clipping planes; the state's current view is the document's own.</summary>
    internal class AnonView : InwOpAnonView
    {
        internal Viewpoint Camera;
        internal List<ClipPlane> Planes = new List<ClipPlane>();
        public AnonView(Viewpoint camera) { Camera = camera; }
        public InwNvViewPoint ViewPoint { get => Camera; set => Camera.CopyFrom((Viewpoint)value); }
        public InwClippingPlaneColl ClippingPlanes() => new ComPlanes(Planes);
        internal AnonView Copy() => new AnonView(Camera.CreateCopy()) { Planes = Planes.Select(p => p.Copy()).ToList() };
        // makes it the document's current camera and section planes
        internal void ApplyTo(Document d)
        {
            var planes = Planes.Select(p => p.Copy()).ToList();
            d.CurrentViewpoint.CopyFrom(Camera);
            d.ActiveView.Planes.Clear();
            d.ActiveView.Planes.AddRange(planes);
        }
        public string ObjectName => "nwOpAnonView";
    }

    internal class ComProperty : InwOaProperty
    {
        public ComProperty(string name, object value) { this.name = name; this.value = value; }
        public string name { get; }
        public object value { get; set; }
        public string ObjectName => "nwOaProperty";
    }

    internal class ComPropertyVec : InwOaPropertyVec
    {
        internal readonly List<ComProperty> Items = new List<ComProperty>();
        public InwOaPropertyColl Properties() => new ComCollection(Items);
        internal object this[string name] => Items.FirstOrDefault(p => p.name == name)?.value;
        public string ObjectName => "nwOaPropertyVec";
    }

    internal class ComPath : InwOaPath
    {
        readonly ModelItem item;
        public ComPath(ModelItem item) { this.item = item; }
        public InwPathNodesColl Nodes() => new ComCollection(item.AncestorsAndSelf.Reverse().ToList());
        public string ObjectName => "nwOaPath";
    }

    internal class ComSelection : InwOpSelection
    {
        internal readonly ModelItemCollection Items;
        public ComSelection(ModelItemCollection items) { Items = new ModelItemCollection(items); }
        public string ObjectName => "nwOpSelection";
    }

    /// <summary>The clash plug-in of the host, holding the document's clash tests.</summary>
    internal class ComClashElement : InwOpClashElement
    {
        public InwClashTestsColl Tests() => new ComCollection(Clash.DocumentExtensions.GetClash(Application.ActiveDocument).TestsData.Tests);
        public string ObjectName => "AdMgdDetectPlugin";
    }

    /// <summary>The COM state of the active document.</summary>
    internal class ComState : InwOpState10
    {
        static Document Doc => Application.ActiveDocument;
        public string ObjectName => "nwOpState10";
        public InwPluginsColl Plugins() => new ComCollection(new[] { new ComClashElement() });
        public InwSavedViewsColl SavedViews() => new ComSavedViews(Doc);
        public void BeginEdit(string name) { }
        public void EndEdit() { }
        public object ObjectFactory(nwEObjectType type, object reserved1 = null, object reserved2 = null)
        {
            switch (type)
            {
                case nwEObjectType.eObjectType_nwOpAnonView: return new AnonView(Doc.CurrentViewpoint.CreateCopy());
                case nwEObjectType.eObjectType_nwOpView: return new SavedViewpoint { View = new AnonView(Doc.CurrentViewpoint.CreateCopy()) };
                case nwEObjectType.eObjectType_nwNvViewPoint: return Doc.CurrentViewpoint.CreateCopy();
                case nwEObjectType.eObjectType_nwLPos3f:
                case nwEObjectType.eObjectType_nwLVec3f:
                case nwEObjectType.eObjectType_nwLUnitVec3f: return new ComVector(new Vector3D(0, 0, 0));
                case nwEObjectType.eObjectType_nwLPlane3f: return new ComPlane();
                case nwEObjectType.eObjectType_nwOaClipPlane: return new ClipPlane();
                default: throw new ArgumentException("Object type not available: " + type);
            }
        }
        public InwOpAnonView CurrentView
        {
            get => new AnonView(Doc.CurrentViewpoint.Value) { Planes = Doc.ActiveView.Planes };
            set => ((AnonView)value).ApplyTo(Doc);
        }
        public void ZoomInCurViewOnSel(InwOpSelection selection)
        {
            var v = Doc.CurrentViewpoint.CreateCopy();
            v.ZoomBox(((ComSelection)selection).Items.BoundingBox(false));
            Doc.CurrentViewpoint.CopyFrom(v);
        }
        /// <summary>A picture of the view as seen from the anonymous view's camera.</summary>
        public object CreatePicture(InwOpAnonView anonview, object passes = null, object width = null, object height = null) =>
            Renderer.Picture(Doc, ((AnonView)anonview).Camera, ((AnonView)anonview).Planes, Size(width, Doc.ActiveView.Width), Size(height, Doc.ActiveView.Height));
        static int Size(object v, int fallback) => v == null || v is System.Reflection.Missing ? fallback : Convert.ToInt32(v);
        public void ApplyView(InwOpView view) => ((SavedViewpoint)view).Apply(Doc);
        public InwOaPropertyVec GetAttributeProperties(InwOaAttribute attribute)
        {
            var vec = new ComPropertyVec();
            vec.Items.AddRange(((PropertyCategory)attribute).Properties.Select(p => new ComProperty(p.Name, p.Value.Value)));
            return vec;
        }
        /// <summary>
        /// The options of the host's image exporter (the only file exporter of the stand-in host,
        /// driven whatever internal name is given): width, height and file format.
        /// </summary>
        public InwOaPropertyVec GetIOPluginOptions(string internalName)
        {
            var vec = new ComPropertyVec();
            vec.Items.Add(new ComProperty(internalName + "_width", Doc.ActiveView.Width));
            vec.Items.Add(new ComProperty(internalName + "_height", Doc.ActiveView.Height));
            vec.Items.Add(new ComProperty(internalName + "_fileformat", "png"));
            return vec;
        }
        /// <summary>Writes the picture of the current view to the file, in the format of the options.</summary>
        public nwEExportStatus DriveIOPlugin(string internalName, string filename, InwOaPropertyVec opts)
        {
            var o = (ComPropertyVec)opts;
            var format = Convert.ToString(o[internalName + "_fileformat"]).ToLowerInvariant();
            try
            {
                using (var bmp = Renderer.Picture(Doc, Doc.CurrentViewpoint.Value, Doc.ActiveView.Planes, Convert.ToInt32(o[internalName + "_width"] ?? Doc.ActiveView.Width), Convert.ToInt32(o[internalName + "_height"] ?? Doc.ActiveView.Height)))
                    using (var file = System.IO.File.Create(filename)) bmp.Save(file, format == "jpg" || format == "jpeg" ? ImageFormat.Jpeg : format == "bmp" ? ImageFormat.Bmp : ImageFormat.Png);
                return nwEExportStatus.eExport_OK;
            }
            catch (System.IO.IOException) { return nwEExportStatus.eExport_CANT_OPEN; }
            catch (UnauthorizedAccessException) { return nwEExportStatus.eExport_CANT_OPEN; }
        }
    }

    internal static class Renderer
    {
        static readonly int[][] Quads = { new[] { 0, 2, 6, 4 }, new[] { 1, 3, 7, 5 }, new[] { 0, 1, 5, 4 }, new[] { 2, 3, 7, 6 }, new[] { 0, 1, 3, 2 }, new[] { 4, 5, 7, 6 } };
        static readonly Vector3D Light = new Vector3D(0.3, -0.5, 0.81).Normalize();
        /// <summary>
        /// Draws the boxes of the visible, unclipped items with geometry: the faces turned to the
        /// camera, far ones first, shaded by their direction; selected items outlined in blue.
        /// </summary>
        internal static void Draw(Document d, Viewpoint v, IEnumerable<ClipPlane> planes, System.Drawing.Graphics g, int w, int h)
        {
            g.Clear(System.Drawing.Color.FromArgb(235, 238, 242));
            if (d == null) return;
            var dir = v.Direction.Normalize();
            var up = v.Up.Normalize();
            var right = dir.Cross(up).Normalize();
            var pos = v.Position.ToVector();
            bool ortho = v.Projection == ViewpointProjection.Orthographic;
            double k = ortho ? h / Math.Max(v.HeightField, 1e-9) : h / 2 / Math.Tan(v.HeightField / 2);
            Func<Vector3D, double> depth = p => p.Add(pos.Scale(-1)).Dot(dir);
            Func<Vector3D, PointF> screen = p =>
            {
                var r = p.Add(pos.Scale(-1));
                double s = ortho ? k : k / Math.Max(r.Dot(dir), 1e-3);
                return new PointF((float)Math.Max(-1e5, Math.Min(1e5, w / 2.0 + r.Dot(right) * s)), (float)Math.Max(-1e5, Math.Min(1e5, h / 2.0 - r.Dot(up) * s)));
            };
            var selected = new HashSet<ModelItem>(d.CurrentSelection.SelectedItems.SelectMany(i => i.DescendantsAndSelf));
            var faces = new List<Tuple<double, ModelItem, Vector3D[], double>>();
            foreach (var item in d.AllItems.Where(i => i.HasGeometry && i.Visible && planes.All(p => p.Keeps(i.Box.Center))))
            {
                Vector3D a = item.Box.Min.ToVector(), b = item.Box.Max.ToVector();
                Func<int, Vector3D> corner = m => new Vector3D((m & 1) == 0 ? a.X : b.X, (m & 2) == 0 ? a.Y : b.Y, (m & 4) == 0 ? a.Z : b.Z);
                for (int f = 0; f < 6; f++)
                {
                    var n = new Vector3D(f == 0 ? -1 : f == 1 ? 1 : 0, f == 2 ? -1 : f == 3 ? 1 : 0, f == 4 ? -1 : f == 5 ? 1 : 0);
                    var q = Quads[f].Select(corner).ToArray();
                    var centre = q.Aggregate((x, y) => x.Add(y)).Scale(0.25);
                    if (n.Dot(ortho ? dir : centre.Add(pos.Scale(-1))) >= 0 || q.Any(p => !ortho && depth(p) <= 1e-3)) continue;
                    faces.Add(Tuple.Create(depth(centre), item, q, 0.55 + 0.45 * Math.Abs(n.Dot(Light))));
                }
            }
            foreach (var f in faces.OrderByDescending(f => f.Item1))
            {
                var c = (f.Item2.ActiveColor ?? new Color(0.7, 0.7, 0.7));
                var pts = f.Item3.Select(screen).ToArray();
                using (var br = new SolidBrush(new Color(c.R * f.Item4, c.G * f.Item4, c.B * f.Item4).ToDrawing(f.Item2.ActiveTransparency))) g.FillPolygon(br, pts);
                using (var pen = selected.Contains(f.Item2) ? new Pen(System.Drawing.Color.Blue, 2) : new Pen(System.Drawing.Color.FromArgb(90, 90, 90))) g.DrawPolygon(pen, pts);
            }
        }

        internal static Bitmap Picture(Document d, Viewpoint v, IEnumerable<ClipPlane> planes, int w, int h)
        {
            var bmp = new Bitmap(Math.Max(1, w), Math.Max(1, h));
            var cam = v.CreateCopy();
            cam.AspectRatio = (double)bmp.Width / bmp.Height;
            using (var g = System.Drawing.Graphics.FromImage(bmp)) Draw(d, cam, planes, g, bmp.Width, bmp.Height);
            return bmp;
        }
    }
}

namespace Autodesk.Navisworks.Api.ComApi
{
    public static class ComApiBridge
    {
        static readonly ComState state = new ComState();
        public static InwOpState10 State => state;
        public static InwOaPath ToInwOaPath(ModelItem item) => new ComPath(item);
        public static InwOpSelection ToInwOpSelection(ModelItemCollection items) => new ComSelection(items);
    }
}
