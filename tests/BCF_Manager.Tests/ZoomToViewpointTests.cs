using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.ComInterop;
using App.Configuration;
using Autodesk.Navisworks.Api;
using BCF;
using Xunit;
using Application = Autodesk.Navisworks.Api.Application;

namespace BCF_Manager.Tests
{
    // Zoom to an issue's viewpoint: the panel (DlgMain.ZoomTo, DlgMain.ZoomToViewpoint.cs:163) cannot be
    // built, so the tests make its calls: the issue of an opened BCF file, its viewpoint's kind, then
    // App_Interface.ApplyComponentsView with the full-zoom flag of either zoom mode.
    public class ZoomToViewpointTests : IDisposable
    {
        readonly LocalStore store = new LocalStore();
        string temp => store.Temp;
        readonly Document doc;
        readonly List<string> shown = new List<string>();

        ModelItem Item(string name) => doc.Models[0].RootItem.DescendantsAndSelf.First(i => i.DisplayName == name);
        string Ifc(string name) => IfcGuid.ToIfcGuid(Item(name).InstanceGuid);

        public ZoomToViewpointTests()
        {
            Application.ActiveDocument = doc = LocalStore.ExampleModel();
            App_Interface.pbVisibleComponents = new ProgressBar(); // as the panel sets them (DlgMain.MainLayout.cs:332)
            App_Interface.lblProgress = new Label();
            ColoredItemFinder.isModelCollectionChanged = true; // the document's models were loaded
            DlgMain.SetShowZoomMessageHandler(new App_Interface.ShowZoomMessageDelegate(() => shown.AddRange(AppConfiguration.lZoomMessages.Select(m => m.sMessage))));
            AppConfiguration.lZoomMessages.Clear(); // as UpdateZoomMessageButton does before each zoom
        }

        public void Dispose() { AppConfiguration.zoomToMode = ZoomToMode.FullZoom; store.Dispose(); }

        // An issue with one viewpoint (with the given camera, named by a comment or by none) in a
        // BCF 2.1 file, opened as DlgMain.OpenProject does into the panel's data model; passes ZoomTo's
        // viewpoint count (DlgMain.ZoomToViewpoint.cs:195) and gives the issue's first viewpoint.
        AttachmentLibrary.Viewpoint2 Open(string components, string planes, string camera = Perspective, bool commented = true)
        {
            string dir = Path.Combine(temp, Guid.NewGuid().ToString("N")), topic = Path.Combine(dir, "bcf", "t"), file = Path.Combine(dir, "zoom.bcfzip");
            Directory.CreateDirectory(topic);
            File.WriteAllText(Path.Combine(topic, "markup.bcf"), "<Markup><Topic Guid='t'><Title>Zoom</Title></Topic><Comment Guid='c'><Comment>See</Comment>" + (commented ? "<Viewpoint Guid='v'/>" : "") + "</Comment><Viewpoints Guid='v'><Viewpoint>v.bcfv</Viewpoint></Viewpoints></Markup>");
            File.WriteAllText(Path.Combine(topic, "v.bcfv"), "<VisualizationInfo Guid='v'><Components>" + components + "</Components>" + camera + "<ClippingPlanes>" + planes + "</ClippingPlanes></VisualizationInfo>");
            ZipFile.CreateFromDirectory(Path.Combine(dir, "bcf"), file);
            DlgMain.RegisterDataModel(LocalStore.Offline());
            var model = (BcfModel.DataModel)DlgMain.GetOpenProject(AppConfiguration.mDataModel);
            DlgMain.LoadItemFile(model, file);
            var issue = (IssueModel.Issue)DlgMain.GetEntryAt(model, 0);
            Assert.Equal(1u, DlgMain.GetItemCount(issue));
            return (AttachmentLibrary.Viewpoint2)DlgMain.GetFirstItem(issue);
        }

        const string Perspective = "<PerspectiveCamera><CameraViewPoint><X>2</X><Y>3</Y><Z>4</Z></CameraViewPoint><CameraDirection><X>1</X><Y>0</Y><Z>0</Z></CameraDirection>" +
            "<CameraUpVector><X>0</X><Y>0</Y><Z>1</Z></CameraUpVector><FieldOfView>45</FieldOfView></PerspectiveCamera>";

        // ZoomTo's check of the viewpoint's kind (DlgMain.ZoomToViewpoint.cs:252): the names it zooms or drops.
        static string Kind(AttachmentLibrary.Viewpoint2 vp) => (string)DlgMain.GetEntryByIndex(DlgMain.GetOpenProject(AppConfiguration.mDataModel), DlgMain.GetStateValue(vp));

        string Comp(string name) => "<Component IfcGuid='" + (name == null ? IfcGuid.ToIfcGuid(Guid.NewGuid()) : Ifc(name)) + "'/>";

        // Column C1 and Duct D1 shown alone with a third component not in the model, the column
        // selected, the duct red; the section plane cuts above 3 m.
        string ShownSelectedColouredMissing => "<Selection>" + Comp("Column C1") + "</Selection><Visibility DefaultVisibility='false'><Exceptions>" + Comp("Column C1") + Comp("Duct D1") + Comp(null) +
            "</Exceptions></Visibility><Coloring><Color Color='FF0000'>" + Comp("Duct D1") + "</Color></Coloring>";
        const string Plane = "<ClippingPlane><Location><X>0</X><Y>0</Y><Z>3</Z></Location><Direction><X>0</X><Y>0</Y><Z>1</Z></Direction></ClippingPlane>";
        const string PlaneSet = "\"Enabled\":true,\"Normal\":[0,0,-1],\"Distance\":-3}";

        [Fact]
        public void FullZoomShowsTheViewpointsItemsSelectionColourCameraAndPlanesAndReportsTheMissingOne()
        {
            var vp = Open(ShownSelectedColouredMissing, Plane);
            Assert.Empty(Modal.Run(() => App_Interface.ApplyComponentsView(vp, null, true, false)));
            var visible = doc.Models[0].RootItem.DescendantsAndSelf.Where(i => i.HasGeometry && !i.IsHidden && !i.Ancestors.Any(a => a.IsHidden));
            Assert.Equal(new[] { "Column C1", "Duct D1" }, visible.Select(i => i.DisplayName));
            Assert.Equal(new[] { Item("Column C1") }, doc.CurrentSelection.SelectedItems);
            var red = Item("Duct D1").FindFirstGeometry().ActiveColor;
            Assert.Equal((1.0, 0.0, 0.0), (red.R, red.G, red.B));
            var camera = doc.CurrentViewpoint.CreateCopy();
            Assert.Equal((2.0, 3.0, 4.0), (camera.Position.X, camera.Position.Y, camera.Position.Z));
            Assert.Equal(45, camera.HeightField * 180 / Math.PI, 6);
            var r = camera.Rotation; // looking along +X with Z up
            Assert.Equal(new[] { 0.5, -0.5, -0.5, 0.5 }, new[] { r.A, r.B, r.C, r.D }.Select(x => Math.Round(x * Math.Sign(r.D), 9)));
            Assert.Contains(PlaneSet, doc.ActiveView.GetClippingPlanes());
            Assert.Equal(new[] { PRIVIVEX.Localization.GetText(AppConfiguration.COMPONENTS_NOT_ALL_FOUND) }, shown);
        }

        // With a visible default, the viewpoint's exceptions are the hidden items: the selected and
        // coloured ones are not shown alone.
        [Fact]
        public void DefaultVisibilityLeavesEverythingShownButTheExceptions()
        {
            var vp = Open("<Selection>" + Comp("Column C1") + "</Selection><Visibility DefaultVisibility='true'><Exceptions>" + Comp("Wall North") + Comp("Wall South") +
                "</Exceptions></Visibility><Coloring><Color Color='FF0000'>" + Comp("Duct D1") + "</Color></Coloring>", "");
            Modal.Run(() => App_Interface.ApplyComponentsView(vp, null, true, false));
            Assert.Equal(new[] { "Wall North", "Wall South" }, doc.Models[0].RootItem.DescendantsAndSelf.Where(i => i.IsHidden).Select(i => i.DisplayName));
            Assert.Equal(new[] { Item("Column C1") }, doc.CurrentSelection.SelectedItems);
            Assert.Empty(shown);
        }

        // Quick zoom (DlgMain.ImageCapture.cs:135; ZoomTo passes false as the full-zoom flag): the components are not looked up, so hiding, colours and
        // selection stay as they are and no component is reported missing; camera and planes change.
        [Fact]
        public void QuickZoomMovesOnlyTheCameraAndPlanes()
        {
            var vp = Open(ShownSelectedColouredMissing, Plane);
            doc.Models.SetHidden(new[] { Item("Slab") }, true);
            doc.CurrentSelection.CopyFrom(new[] { Item("Pipe P1") });
            AppConfiguration.zoomToMode = ZoomToMode.QuickZoom; // as the zoom menu sets it (OnZoomModeClicked), read by App_Interface
            Modal.Run(() => App_Interface.ApplyComponentsView(vp, null, false, false));
            Assert.Equal(new[] { "Slab" }, doc.Models[0].RootItem.DescendantsAndSelf.Where(i => i.IsHidden).Select(i => i.DisplayName));
            Assert.Equal(new[] { Item("Pipe P1") }, doc.CurrentSelection.SelectedItems);
            Assert.Same(Item("Duct D1").FindFirstGeometry().OriginalColor, Item("Duct D1").FindFirstGeometry().ActiveColor);
            Assert.Equal(2.0, doc.CurrentViewpoint.CreateCopy().Position.X);
            Assert.Contains(PlaneSet, doc.ActiveView.GetClippingPlanes());
            Assert.Empty(shown);
        }

        // A viewpoint with a camera is zoomed to; one without a camera is dropped as "error".
        [Fact]
        public void ZoomTakesAViewpointWithACameraAndDropsOneWithout()
        {
            Assert.Contains(Kind(Open(ShownSelectedColouredMissing, Plane)), new[] { "Clash", "JobTitle" });
            Assert.Equal("error", Kind(Open(ShownSelectedColouredMissing, Plane, camera: "")));
        }

        // The topic's own viewpoint, which no comment names, counts as the issue's viewpoint
        // (ZoomTo's "no viewpoint" check, DlgMain.ZoomToViewpoint.cs:195) and is the one zoomed to.
        [Fact]
        public void TopicViewpointNamedByNoCommentIsZoomedTo()
        {
            var vp = Open(ShownSelectedColouredMissing, Plane, commented: false);
            Assert.Contains(Kind(vp), new[] { "Clash", "JobTitle" });
        }
    }
}
