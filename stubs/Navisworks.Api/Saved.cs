// Stand-in for the host viewer's .NET API saved items: saved viewpoints in folders with
// comments, and clash tests with result groups and results. A saved viewpoint is also the COM
// saved view of the same data, a clash test the COM clash test, a clash result the COM result.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.Navisworks.Api.Interop.ComApi;

namespace Autodesk.Navisworks.Api
{
    public abstract class SavedItem : NativeHandle
    {
        public string DisplayName { get; set; }
        public Guid Guid { get; set; } = Guid.NewGuid();
        public virtual bool IsGroup => false;
        public GroupItem Parent { get; internal set; }
        public CommentCollection Comments { get; } = new CommentCollection();
        internal virtual SavedItem Copy()
        {
            var c = (SavedItem)MemberwiseClone();
            c.Parent = null;
            c.Guid = Guid.NewGuid();
            return c;
        }
    }

    public class GroupItem : SavedItem
    {
        public SavedItemCollection Children { get; } = new SavedItemCollection();
        public override bool IsGroup => true;
        internal void Add(SavedItem item) { item.Parent = this; Children.Add(item); }
        internal void Remove(SavedItem item) { Children.Remove(item); item.Parent = null; }
    }

    public class FolderItem : GroupItem { }

    public class SavedItemCollection : List<SavedItem>
    {
        public int IndexOfDisplayName(string displayName) => FindIndex(i => i.DisplayName == displayName);
    }

    public enum CommentStatus { New, Active, Approved, Resolved }

    public class Comment : NativeHandle
    {
        internal Comment(string body, CommentStatus status) { Body = body; Status = status; }
        public string Body { get; }
        public CommentStatus Status { get; }
        internal string Author { get; set; }
        public DateTime CreationDate { get; internal set; } = DateTime.Now;
    }

    public class CommentCollection : List<Comment> { }

    /// <summary>A camera with the clipping planes, and optionally the hidden items and temporary materials, of a view.</summary>
    public class SavedViewpoint : SavedItem, InwOpView
    {
        internal AnonView View = new AnonView(new Viewpoint());
        internal HashSet<ModelItem> HiddenItems;
        internal Dictionary<ModelItem, Tuple<Color, double?>> Materials;
        internal override SavedItem Copy() { var c = (SavedViewpoint)base.Copy(); c.View = View.Copy(); return c; }
        internal void Capture(Document d)
        {
            HiddenItems = ApplyHideAttribs ? new HashSet<ModelItem>(d.AllItems.Where(i => i.Hidden)) : null;
            Materials = ApplyMaterialAttribs ? d.AllItems.Where(i => i.TempColor != null || i.TempTransparency.HasValue).ToDictionary(i => i, i => Tuple.Create(i.TempColor, i.TempTransparency)) : null;
        }
        /// <summary>Makes the view current: camera and planes, and the hidden items and materials when they were saved.</summary>
        internal void Apply(Document d)
        {
            View.ApplyTo(d);
            if (HiddenItems != null) foreach (var i in d.AllItems) i.Hidden = HiddenItems.Contains(i);
            if (Materials != null) foreach (var i in d.AllItems) { Materials.TryGetValue(i, out var m); i.TempColor = m?.Item1; i.TempTransparency = m?.Item2; }
        }
        public string name { get => DisplayName; set => DisplayName = value; }
        public InwOpAnonView anonview { get => View; set => View = ((AnonView)value).Copy(); }
        public bool ApplyHideAttribs { get; set; }
        public bool ApplyMaterialAttribs { get; set; }
        string InwBase.ObjectName => "nwOpView";
    }
}

namespace Autodesk.Navisworks.Api.DocumentParts
{
    public class DocumentSavedViewpoints : NativeHandle
    {
        readonly Document document;
        SavedItem current;
        internal DocumentSavedViewpoints(Document document) { this.document = document; }
        public GroupItem RootItem { get; } = new FolderItem();
        public SavedItemCollection Value => RootItem.Children;
        public SavedItemCollection ToSavedItemCollection() { var c = new SavedItemCollection(); c.AddRange(RootItem.Children); return c; }
        /// <summary>Setting a saved viewpoint applies it to the view.</summary>
        public SavedItem CurrentSavedViewpoint { get => current; set { current = value; (value as SavedViewpoint)?.Apply(document); } }
        public void AddCopy(SavedItem item) => RootItem.Add(item.Copy());
        public bool Remove(SavedItem item)
        {
            if (item?.Parent == null) return false;
            if (current == item) current = null;
            item.Parent.Remove(item);
            return true;
        }
    }
}

namespace Autodesk.Navisworks.Api.Clash
{
    public enum ClashResultStatus { New, Active, Reviewed, Approved, Resolved }

    public interface IClashResult
    {
        string DisplayName { get; }
        string Description { get; }
        ClashResultStatus Status { get; }
        string AssignedTo { get; }
        string ApprovedBy { get; }
        DateTime? CreatedTime { get; }
        Point3D Center { get; }
        double Distance { get; }
        BoundingBox3D BoundingBox { get; }
        ModelItemCollection CompositeItemSelection1 { get; }
        ModelItemCollection CompositeItemSelection2 { get; }
        ClashResult RepresentativeResult { get; }
    }

    public class ClashTest : GroupItem, InwOclClashTest
    {
        internal IEnumerable<ClashResult> Results => Children.SelectMany(c => c is ClashResultGroup g ? g.Children.OfType<ClashResult>() : c is ClashResult r ? new[] { r } : new ClashResult[0]);
        InwTestResultsColl InwOclClashTest.results() => new ComCollection(Results);
        string InwBase.ObjectName => "nwOclClashTest";
    }

    /// <summary>A group of results; it reports the values of its first result.</summary>
    public class ClashResultGroup : GroupItem, IClashResult
    {
        public ClashResult RepresentativeResult => Children.OfType<ClashResult>().FirstOrDefault();
        public string Description => RepresentativeResult?.Description;
        public ClashResultStatus Status => RepresentativeResult?.Status ?? ClashResultStatus.New;
        public string AssignedTo => RepresentativeResult?.AssignedTo;
        public string ApprovedBy => RepresentativeResult?.ApprovedBy;
        public DateTime? CreatedTime => RepresentativeResult?.CreatedTime;
        public Point3D Center => BoundingBox?.Center;
        public double Distance => RepresentativeResult?.Distance ?? 0;
        public BoundingBox3D BoundingBox => BoundingBox3D.Union(Children.OfType<ClashResult>().Select(r => r.BoundingBox));
        public ModelItemCollection CompositeItemSelection1 => new ModelItemCollection(Children.OfType<ClashResult>().SelectMany(r => r.CompositeItemSelection1));
        public ModelItemCollection CompositeItemSelection2 => new ModelItemCollection(Children.OfType<ClashResult>().SelectMany(r => r.CompositeItemSelection2));
    }

    public class ClashResult : SavedItem, IClashResult, InwOclTestResult
    {
        public ModelItem CompositeItem1 { get; internal set; }
        public ModelItem CompositeItem2 { get; internal set; }
        public ModelItem Item1 => CompositeItem1;
        public ModelItem Item2 => CompositeItem2;
        public string Description { get; internal set; }
        public ClashResultStatus Status { get; set; }
        public string AssignedTo { get; set; }
        public string ApprovedBy { get; set; }
        public DateTime? CreatedTime { get; internal set; }
        public Point3D Center { get; internal set; }
        public double Distance { get; internal set; }
        internal Viewpoint Stored;
        public BoundingBox3D BoundingBox => BoundingBox3D.Union(new[] { CompositeItem1, CompositeItem2 }.Where(i => i != null).Select(i => i.BoundingBox()));
        public ModelItemCollection CompositeItemSelection1 => new ModelItemCollection(new[] { CompositeItem1 }.Where(i => i != null));
        public ModelItemCollection CompositeItemSelection2 => new ModelItemCollection(new[] { CompositeItem2 }.Where(i => i != null));
        public ClashResult RepresentativeResult => this;
        /// <summary>The viewpoint saved with the result; a COM error when it has none.</summary>
        public InwNvViewPoint ViewPoint { get => Stored ?? throw new COMException("The result has no saved viewpoint."); set => Stored = ((Viewpoint)value).CreateCopy(); }
        /// <summary>The current camera direction, zoomed onto the result.</summary>
        public InwNvViewPoint GetSuitableViewPoint()
        {
            var v = Application.ActiveDocument.CurrentViewpoint.CreateCopy();
            v.ZoomBox(BoundingBox);
            return v;
        }
        string InwBase.ObjectName => "nwOclTestResult";
    }

    public class DocumentClashTests : NativeHandle
    {
        public SavedItemCollection Tests { get; } = new SavedItemCollection();
    }

    public class DocumentClash : NativeHandle
    {
        public DocumentClashTests TestsData { get; } = new DocumentClashTests();
    }

    public static class DocumentExtensions
    {
        public static DocumentClash GetClash(this Document document) => document.ClashData;
    }
}
