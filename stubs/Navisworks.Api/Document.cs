// Stand-in for the host viewer's .NET API: the application entry point, progress, the document
// with its models, items, properties, selection, hiding, temporary colours, search, active view
// and grids. All state is in memory; the document is read from a model file (ModelFile.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Navisworks.Api.ApplicationParts;
using Autodesk.Navisworks.Api.DocumentParts;
using Autodesk.Navisworks.Api.Grids;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Autodesk.Navisworks.Api.Plugins;

[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]

namespace Autodesk.Navisworks.Api
{
    /// <summary>Base of the API objects. Document objects belong to the document, so disposing them releases nothing.</summary>
    public class NativeHandle : IDisposable
    {
        public virtual bool IsDisposed => false;
        public virtual void Dispose() { }
        public static bool operator ==(NativeHandle a, NativeHandle b) => Equals(a, b);
        public static bool operator !=(NativeHandle a, NativeHandle b) => !Equals(a, b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class ApplicationVersion
    {
        public string Runtime => RuntimeMajor.ToString();
        public int RuntimeMajor => typeof(Application).Assembly.GetName().Version.Major;
    }

    public static class Application
    {
        static Document active;
        static readonly List<Progress> progresses = new List<Progress>();
        public static Document ActiveDocument { get => active; set { active = value; ActiveDocumentChanged?.Invoke(null, EventArgs.Empty); } }
        public static event EventHandler<EventArgs> ActiveDocumentChanged;
        public static PluginRecords Plugins { get; } = new PluginRecords();
        public static IApplicationGui Gui { get; } = new ApplicationGui();
        public static ApplicationVersion Version { get; } = new ApplicationVersion();
        public static event EventHandler<ProgressBeginningEventArgs> ProgressBeginning;
        public static event EventHandler<ProgressUpdatingEventArgs> ProgressUpdating;
        public static event EventHandler<ProgressEndedEventArgs> ProgressEnded;
        /// <summary>Starts a progress operation; nested calls give the same operation until the outer EndProgress.</summary>
        public static Progress BeginProgress(string title, string message = null)
        {
            var p = progresses.Count > 0 ? progresses[0] : new Progress(title);
            progresses.Add(p);
            if (progresses.Count == 1) ProgressBeginning?.Invoke(null, new ProgressBeginningEventArgs(p));
            return p;
        }
        public static void EndProgress()
        {
            if (progresses.Count == 0) return;
            var p = progresses[progresses.Count - 1];
            progresses.RemoveAt(progresses.Count - 1);
            if (progresses.Count > 0) return;
            p.Ended = true;
            ProgressEnded?.Invoke(null, new ProgressEndedEventArgs(p));
        }
        internal static void OnUpdate(Progress p) => ProgressUpdating?.Invoke(null, new ProgressUpdatingEventArgs(p));
    }

    public class Progress : NativeHandle
    {
        readonly Stack<Tuple<double, double>> subs = new Stack<Tuple<double, double>>();
        double start, span = 1;
        internal bool Ended;
        internal Progress(string title) { Title = title; }
        public string Title { get; }
        public double OverallFractionDone { get; private set; }
        public override bool IsDisposed => Ended;
        public bool IsCanceled { get; private set; }
        /// <summary>The cancel of the user (the host's cancel button).</summary>
        public void Cancel() => IsCanceled = true;
        public bool userCanceled => IsCanceled;
        public double Value { set => Update(value); }
        /// <summary>Reports the fraction done of the current (sub)operation; false once canceled.</summary>
        public bool Update(double fraction)
        {
            OverallFractionDone = Math.Max(0, Math.Min(1, start + span * fraction));
            Application.OnUpdate(this);
            return !IsCanceled;
        }
        /// <summary>The next fraction of the current operation becomes a sub-operation with its own 0 to 1 range.</summary>
        public void BeginSubOperation(double fraction, string message = null)
        {
            subs.Push(Tuple.Create(start, span));
            start = OverallFractionDone;
            span *= fraction;
        }
        /// <summary>Ends the current sub-operation, first setting it to done when it completed.</summary>
        public void EndSubOperation(bool completed = true)
        {
            if (subs.Count == 0) return;
            if (completed) Update(1);
            var s = subs.Pop();
            start = s.Item1; span = s.Item2;
        }
    }

    public class ProgressBeginningEventArgs : EventArgs { public ProgressBeginningEventArgs(Progress p) { Progress = p; } public Progress Progress { get; } }
    public class ProgressEndedEventArgs : EventArgs { public ProgressEndedEventArgs(Progress p) { Progress = p; } public Progress Progress { get; } }
    public class ProgressUpdatingEventArgs : EventArgs
    {
        public ProgressUpdatingEventArgs(Progress p) { Progress = p; OverallFractionDone = p.OverallFractionDone; }
        public Progress Progress { get; }
        public double OverallFractionDone { get; }
    }

    public class Document : NativeHandle
    {
        public Document()
        {
            Models = new DocumentModels(this);
            CurrentSelection = new DocumentCurrentSelection();
            CurrentViewpoint = new DocumentCurrentViewpoint(this);
            SavedViewpoints = new DocumentSavedViewpoints(this);
            ActiveView = new View { Document = this };
        }
        public DocumentModels Models { get; }
        public DocumentCurrentSelection CurrentSelection { get; }
        public DocumentCurrentViewpoint CurrentViewpoint { get; }
        public DocumentSavedViewpoints SavedViewpoints { get; }
        public View ActiveView { get; }
        public DocumentGrids Grids { get; } = new DocumentGrids();
        internal Clash.DocumentClash ClashData { get; } = new Clash.DocumentClash();
        Units units;
        public Units Units { get => units; set { units = value; UnitsChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler<EventArgs> UnitsChanged;
        internal IEnumerable<ModelItem> AllItems => Models.SelectMany(m => m.RootItem.DescendantsAndSelf);
        internal ModelItem FindItem(Guid guid) => AllItems.FirstOrDefault(i => i.InstanceGuid == guid);
    }

    public class Model : NativeHandle
    {
        internal Model(Guid guid, ModelItem root) { Guid = guid; RootItem = root; root.Model = this; }
        public Guid Guid { get; }
        public ModelItem RootItem { get; }
    }

    /// <summary>A node of a model tree. It is also the node of its own COM path.</summary>
    public class ModelItem : NativeHandle, InwOaNode
    {
        internal readonly List<ModelItem> children = new List<ModelItem>();
        internal BoundingBox3D Box;
        internal Color Original;
        internal Color TempColor;
        internal double? TempTransparency;
        internal double Transparency;
        internal bool Hidden;
        public string DisplayName { get; internal set; }
        public string ClassDisplayName { get; internal set; }
        public string ClassName { get; internal set; }
        public Guid InstanceGuid { get; internal set; }
        public ModelItem Parent { get; internal set; }
        public Model Model { get; internal set; }
        public bool HasModel => Model != null;
        public bool HasGeometry => Box != null;
        public bool IsHidden => Hidden;
        public PropertyCategoryCollection PropertyCategories { get; } = new PropertyCategoryCollection();
        public ModelItemEnumerableCollection Children => new ModelItemEnumerableCollection(children);
        public ModelItemEnumerableCollection DescendantsAndSelf => new ModelItemEnumerableCollection(new[] { this }.Concat(children.SelectMany(c => c.DescendantsAndSelf)));
        public ModelItemEnumerableCollection Ancestors => new ModelItemEnumerableCollection(AncestorsAndSelf.Skip(1));
        internal IEnumerable<ModelItem> AncestorsAndSelf { get { for (var i = this; i != null; i = i.Parent) yield return i; } }
        internal bool Visible => AncestorsAndSelf.All(i => !i.Hidden);
        public BoundingBox3D BoundingBox() => Box ?? BoundingBox3D.Union(children.Select(c => c.BoundingBox()));
        public ModelGeometry FindFirstGeometry()
        {
            var g = DescendantsAndSelf.FirstOrDefault(i => i.HasGeometry);
            return g == null ? null : new ModelGeometry(g);
        }
        internal Color ActiveColor => AncestorsAndSelf.Select(i => i.TempColor).FirstOrDefault(c => c != null) ?? Original;
        internal double ActiveTransparency => AncestorsAndSelf.Select(i => i.TempTransparency).FirstOrDefault(t => t.HasValue) ?? Transparency;
        InwNodeAttributesColl InwOaNode.Attributes() => new ComCollection(PropertyCategories);
        string InwBase.ObjectName => "nwOaNode";
    }

    public class ModelGeometry : NativeHandle
    {
        readonly ModelItem item;
        internal ModelGeometry(ModelItem item) { this.item = item; }
        public Color OriginalColor => item.Original;
        public Color ActiveColor => item.ActiveColor;
        public double ActiveTransparency => item.ActiveTransparency;
    }

    public class ModelItemEnumerableCollection : NativeHandle, IEnumerable<ModelItem>
    {
        readonly IEnumerable<ModelItem> items;
        internal ModelItemEnumerableCollection(IEnumerable<ModelItem> items) { this.items = items; }
        public IEnumerator<ModelItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ModelItemCollection : NativeHandle, IEnumerable<ModelItem>
    {
        readonly List<ModelItem> items = new List<ModelItem>();
        public ModelItemCollection() { }
        public ModelItemCollection(IEnumerable<ModelItem> items) { AddRange(items); }
        public int Count => items.Count;
        public ModelItem this[int index] => items[index];
        public void Add(ModelItem item) { if (!items.Contains(item)) items.Add(item); }
        public void AddRange(IEnumerable<ModelItem> range) { foreach (var i in range.ToList()) Add(i); }
        public void Clear() => items.Clear();
        /// <summary>Replaces the items with every item of the document that is neither one of them, nor above or below one of them.</summary>
        public void Invert(Document document)
        {
            var keep = new HashSet<ModelItem>(items.SelectMany(i => i.AncestorsAndSelf.Concat(i.DescendantsAndSelf)));
            var rest = document.AllItems.Where(i => !keep.Contains(i)).ToList();
            items.Clear();
            items.AddRange(rest);
        }
        public BoundingBox3D BoundingBox(bool ignoreHidden) => BoundingBox3D.Union(items.Where(i => !ignoreHidden || i.Visible).Select(i => i.BoundingBox()));
        public IEnumerator<ModelItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A property value; ToString gives the data type and the text, ToDisplayString the text.</summary>
    public class VariantData : NativeHandle
    {
        internal VariantData(object value) { Value = value; }
        internal object Value { get; }
        internal string DataType => Value is double || Value is int ? "Double" : Value is bool ? "Boolean" : Value is DateTime ? "DateTime" : "DisplayString";
        public string ToDisplayString() => Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
        public override string ToString() => DataType + ":" + ToDisplayString();
    }

    public class DataProperty : NativeHandle
    {
        internal DataProperty(string name, string displayName, object value) { Name = name; DisplayName = displayName; Value = new VariantData(value); }
        public string Name { get; }
        public string DisplayName { get; }
        public VariantData Value { get; }
    }

    /// <summary>A property category; it is also the COM attribute of the same properties.</summary>
    public class PropertyCategory : NativeHandle, InwOaAttribute
    {
        internal PropertyCategory(string name, string displayName) { Name = name; DisplayName = displayName; }
        public string Name { get; }
        public string DisplayName { get; }
        public List<DataProperty> Properties { get; } = new List<DataProperty>();
        string InwOaAttribute.ClassName => Name;
        string InwBase.ObjectName => "nwOaPropertyAttribute";
    }

    public class PropertyCategoryCollection : List<PropertyCategory>
    {
        public DataProperty FindPropertyByDisplayName(string categoryDisplayName, string propertyDisplayName) =>
            this.Where(c => c.DisplayName == categoryDisplayName).SelectMany(c => c.Properties).FirstOrDefault(p => p.DisplayName == propertyDisplayName);
        internal DataProperty FindPropertyByName(string categoryName, string propertyName) =>
            this.Where(c => c.Name == categoryName).SelectMany(c => c.Properties).FirstOrDefault(p => p.Name == propertyName);
    }

    public static class PropertyCategoryNames { public const string Item = "Item"; }
    public static class DataPropertyNames { public const string ItemGuid = "ItemGuid"; }

    public enum SearchLocations { Self, Children, Descendants, DescendantsAndSelf }

    public class SearchCondition : NativeHandle
    {
        readonly Func<ModelItem, bool> test;
        SearchCondition(Func<ModelItem, bool> test) { this.test = test; }
        public static SearchCondition HasPropertyByName(string categoryName, string propertyName) =>
            new SearchCondition(i => i.PropertyCategories.FindPropertyByName(categoryName, propertyName) != null);
        internal bool Matches(ModelItem item) => test(item);
    }

    public class SearchConditionCollection : List<SearchCondition> { }
    public class SelectionSourceCollection : List<object> { }

    public class Selection : NativeHandle
    {
        public ModelItemCollection SelectedItems { get; } = new ModelItemCollection();
        public SelectionSourceCollection SelectionSources { get; } = new SelectionSourceCollection();
        public void CopyFrom(IEnumerable<ModelItem> items) { SelectedItems.Clear(); SelectedItems.AddRange(items); }
    }

    /// <summary>Finds the items, at the chosen locations of the selection, that meet every condition.</summary>
    public class Search : NativeHandle
    {
        public Selection Selection { get; private set; } = new Selection();
        public SearchConditionCollection SearchConditions { get; private set; } = new SearchConditionCollection();
        public SearchLocations Locations { get; set; } = SearchLocations.DescendantsAndSelf;
        public bool PruneBelowMatch { get; set; } = true;
        public void Clear() { Selection = new Selection(); SearchConditions = new SearchConditionCollection(); }
        public ModelItemCollection FindAll(Document document, bool ignoreHidden)
        {
            var result = new ModelItemCollection();
            var scope = Selection.SelectedItems.Count > 0 ? Selection.SelectedItems : new ModelItemCollection(document.Models.Select(m => m.RootItem));
            foreach (var item in scope) Visit(item, Locations != SearchLocations.Children && Locations != SearchLocations.Descendants, Locations != SearchLocations.Self, Locations != SearchLocations.Children, ignoreHidden, result);
            return result;
        }
        void Visit(ModelItem item, bool self, bool down, bool deep, bool ignoreHidden, ModelItemCollection result)
        {
            if (ignoreHidden && item.Hidden) return;
            bool match = self && SearchConditions.All(c => c.Matches(item));
            if (match) result.Add(item);
            if (!down || (match && PruneBelowMatch)) return;
            foreach (var c in item.children) Visit(c, true, deep, deep, ignoreHidden, result);
        }
    }

    /// <summary>The view of the active document: its size in pixels and its clipping planes.</summary>
    public class View : NativeHandle
    {
        public int Width { get; set; } = 800;
        public int Height { get; set; } = 600;
        internal readonly List<ClipPlane> Planes = new List<ClipPlane>();
        internal Document Document;
        /// <summary>Draws the picture of the view (the host's view calls it on every redraw).</summary>
        public void Draw(System.Drawing.Graphics g) => Renderer.Draw(Document, Document.CurrentViewpoint.Value, Planes, g, Width, Height);
        /// <summary>The clipping planes as JSON: whether any is enabled, and each plane's normal and distance.</summary>
        public string GetClippingPlanes() => new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(new
        {
            Enabled = Planes.Any(p => p.Enabled),
            Planes = Planes.Select(p => new { p.Enabled, Normal = new[] { p.Normal.X, p.Normal.Y, p.Normal.Z }, p.Distance })
        });
    }
}

namespace Autodesk.Navisworks.Api.ApplicationParts
{
    public interface IApplicationGui { IWin32Window MainWindow { get; } }
    public class ApplicationGui : IApplicationGui { public IWin32Window MainWindow { get; set; } }
}

namespace Autodesk.Navisworks.Api.Grids
{
    public class GridIntersection : NativeHandle
    {
        internal GridIntersection(string name) { DisplayName = name; }
        public string DisplayName { get; }
    }

    /// <summary>Grid lines across X (named, at an X value) and across Y (at a Y value).</summary>
    public class GridSystem : NativeHandle
    {
        internal readonly List<Tuple<string, double>> XLines = new List<Tuple<string, double>>(), YLines = new List<Tuple<string, double>>();
        public GridIntersection ClosestIntersection(Point3D p)
        {
            if (XLines.Count == 0 || YLines.Count == 0) return null;
            var x = XLines.OrderBy(l => Math.Abs(l.Item2 - p.X)).First();
            var y = YLines.OrderBy(l => Math.Abs(l.Item2 - p.Y)).First();
            return new GridIntersection(x.Item1 + "-" + y.Item1);
        }
    }

    public class DocumentGrids : NativeHandle { public GridSystem ActiveSystem { get; internal set; } }
}

namespace Autodesk.Navisworks.Api.DocumentParts
{
    public class DocumentModels : NativeHandle, IEnumerable<Model>
    {
        readonly Document document;
        internal readonly List<Model> models = new List<Model>();
        internal DocumentModels(Document document) { this.document = document; }
        public int Count => models.Count;
        public Model this[int index] => models[index];
        public event EventHandler CollectionChanged;
        internal void Add(Model m) { models.Add(m); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        public IEnumerator<Model> GetEnumerator() => models.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void SetHidden(IEnumerable<ModelItem> items, bool hidden) { foreach (var i in items.ToList()) i.Hidden = hidden; }
        public void ResetAllHidden() { foreach (var i in document.AllItems) i.Hidden = false; }
        public void OverrideTemporaryColor(IEnumerable<ModelItem> items, Color color) { foreach (var i in items.ToList()) i.TempColor = color; }
        public void OverrideTemporaryTransparency(IEnumerable<ModelItem> items, double transparency) { foreach (var i in items.ToList()) i.TempTransparency = transparency; }
        public void ResetTemporaryMaterials(IEnumerable<ModelItem> items) { foreach (var i in items.ToList()) { i.TempColor = null; i.TempTransparency = null; } }
        public void ResetAllTemporaryMaterials() => ResetTemporaryMaterials(document.AllItems);
    }

    public class DocumentCurrentSelection : NativeHandle
    {
        public ModelItemCollection SelectedItems { get; } = new ModelItemCollection();
        public void Clear() => SelectedItems.Clear();
        public void CopyFrom(IEnumerable<ModelItem> items) { var l = items.ToList(); SelectedItems.Clear(); SelectedItems.AddRange(l); }
    }

    public class DocumentCurrentViewpoint : NativeHandle
    {
        readonly Document document;
        internal DocumentCurrentViewpoint(Document document) { this.document = document; }
        /// <summary>The live camera of the view; its aspect ratio follows the view size.</summary>
        internal Viewpoint Value { get { value.AspectRatio = (double)document.ActiveView.Width / Math.Max(1, document.ActiveView.Height); return value; } }
        readonly Viewpoint value = new Viewpoint();
        public Viewpoint CreateCopy() => Value.CreateCopy();
        public void CopyFrom(Viewpoint viewpoint) { value.CopyFrom(viewpoint); }
    }
}
