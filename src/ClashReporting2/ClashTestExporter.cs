/*
 * Captures images of Navisworks clash results for a report. TrySnapshotClash clears earlier
 * highlights, hides everything except the clash's model items and colors them. It then either
 * renders the clash's stored viewpoint through the COM API into an in-memory image, or zooms onto
 * the items and drives the "lcodpsb" IO plugin to write a PNG file. The rendered image and its
 * camera are stored on the instance, so GetImage and GetSnapshotViewpoint are only meaningful
 * after a successful non-section-box snapshot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.ComApi;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.DocumentParts;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Microsoft.CSharp.RuntimeBinder;

namespace ClashReporting2
{
    /// <summary>
    /// Holds per-document state: the active document, the COM state, the clash plugin found at
    /// construction, and the results of the last render.
    /// </summary>
    class ClashTestExporter
    {
        private readonly Document _activeDocument;

        private readonly InwOpState10 _state;

        /// <summary>
        /// Looked up once in the constructor and null when no plugin with the expected name is
        /// loaded; then ProcessGoToIssue throws and TrySnapshotClash returns false.
        /// </summary>
        private InwOpClashElement _clashDetectivePlugin;

        /// <summary>
        /// Set only by a successful ExportSnapshot and read by GetSnapshotViewpoint; stays null
        /// until then.
        /// </summary>
        private InwNvCamera _snapshotCamera;

        private Image _image;

        /// <summary>
        /// Items whose temporary color and transparency were overridden since the last
        /// ResetHighlights, so exactly those can be restored.
        /// </summary>
        private List<ModelItem> highlightedElements;

        public ClashTestExporter()
        {
            _activeDocument = Autodesk.Navisworks.Api.Application.ActiveDocument;
            _state = ComApiBridge.State;
            _clashDetectivePlugin = FindClashDetectivePlugin();
            highlightedElements = new List<ModelItem>();
        }

        internal Viewpoint GetSnapshotViewpoint()
        {
            Viewpoint viewpoint;
            InwLVec3f viewDir;
            Point3D point;
            InwLVec3f upVector;

            // No camera exists before a rendered snapshot, and the section-box path never sets
            // one.
            if (_snapshotCamera == null)
            {
                return null;
            }

            // Starting from a copy of the current viewpoint keeps its other settings, while
            // position, direction and up are replaced below.
            viewpoint = _activeDocument.CurrentViewpoint.CreateCopy();
            viewpoint.Position = new Point3D(
                _snapshotCamera.Position.data1,
                _snapshotCamera.Position.data2,
                _snapshotCamera.Position.data3
            );

            viewDir = _snapshotCamera.GetViewDir();
            // Only the direction matters to PointAt, so any point along it works; position (0,0,0)
            // with direction (0,1,0) gives the target (0,1000,0).
            point = new Point3D(
                viewpoint.Position.X + (viewDir.data1 * 1000),
                viewpoint.Position.Y + (viewDir.data2 * 1000),
                viewpoint.Position.Z + (viewDir.data3 * 1000)
            );

            viewpoint.PointAt(point);

            // Aligning the up vector restores the camera roll, which PointAt alone does not set.
            upVector = _snapshotCamera.GetUpVector();
            viewpoint.AlignUp(new Vector3D(
                upVector.data1,
                upVector.data2,
                upVector.data3));

            return viewpoint;
        }


        internal Image GetImage()
        {
            return _image;
        }

        /// <summary>
        /// Any exception, including an out-of-range test or result index, becomes false; the new
        /// isolation and colors stay on the model after return.
        /// </summary>
        internal bool TrySnapshotClash(int testIndex, int resultIndex, SavedItem sectionBox, bool sectionBoxOnly = false)
        {
            ResetHighlights();
            try
            {
                return ProcessGoToIssue(testIndex, resultIndex, sectionBox, sectionBoxOnly);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool ProcessGoToIssue(int testIndex, int resultIndex, SavedItem sectionBox, bool sectionBoxOnly = false)
        {
            // Isolation and coloring come first so they show in the image rendered afterwards.
            PrepareClashView(sectionBox);

            if (!sectionBoxOnly)
            {
                // If the indexed entries are not a test and a test result, the as casts give null,
                // and ExportSnapshot returns false for a null result.
                return ExportSnapshot((_clashDetectivePlugin.Tests()[testIndex] as InwOclClashTest).results()[resultIndex] as InwOclTestResult);
            }

            // The section-box path frames the clash items in the current view rather than using a
            // saved clash viewpoint.
            InwOpSelection items = ComApiBridge.ToInwOpSelection(new ModelItemCollection(GetModelItems(sectionBox)));
            _state.ZoomInCurViewOnSel(items);

            return ExportSnapshotToPlugin();
        }

        /// <summary>
        /// Static and independent of instance state; it writes a file and does not set _image or
        /// _snapshotCamera.
        /// </summary>
        internal static bool ExportSnapshotToPlugin()
        {
            bool success = true;
            var activeDocument = Autodesk.Navisworks.Api.Application.ActiveDocument;
            var state = ComApiBridge.State;

            var plugin = state.GetIOPluginOptions("lcodpsb");
            int imageWidth = activeDocument.ActiveView.Width;
            int imageHeight = activeDocument.ActiveView.Height;

            // Only the width, height and format options are changed, so the file matches the
            // active view's pixel size; every other plugin option keeps its value.
            foreach (InwOaProperty prop in plugin.Properties())
            {
                if (prop.name == "lcodpsb_width")
                {
                    prop.value = imageWidth;
                }
                else if (prop.name == "lcodpsb_height")
                {
                    prop.value = imageHeight;
                }
                else if (prop.name == "lcodpsb_fileformat")
                {
                    prop.value = "png";
                }
            }

            try
            {
                Directory.CreateDirectory(Constants.sUnzipPath);
                string outputPath = $"{Constants.sUnzipPath}{@"\Sectionbox"}{Constants.FILE_SNAPSHOT}";
                // An existing file is removed first; if deletion fails the error is logged and the
                // export still runs.
                if (File.Exists(outputPath))
                {
                    try
                    {
                        File.Delete(outputPath);
                    }
                    catch (Exception ex)
                    {
                        Constants.LogHelper(ex);
                    }
                }
                // The plugin is enabled just around the single DriveIOPlugin call.
                LicenseManagerClass.EnableSectionBoxPlugin();
                state.DriveIOPlugin("lcodpsb", outputPath, plugin);
                LicenseManagerClass.DisableSectionBoxPlugin();
            }
            catch (Exception ex)
            {
                // Any failure in creating the directory or driving the plugin is logged and
                // reported as false.
                success = false;
                Constants.LogHelper(ex);
            }

            return success;
        }

        private void PrepareClashView(SavedItem item)
        {
            IsolateClashItems(item);
            HighlightClashByIssueId(item);
        }

        private void IsolateClashItems(SavedItem item)
        {
            ModelItemCollection items = GetModelItems(item);

            // An empty set leaves the model's visibility and selection unchanged.
            if (items.Count <= 0)
            {
                return;
            }

            // Everything is unhidden first so items hidden by an earlier clash do not stay hidden;
            // Invert then turns the collection into every other item, and those are hidden.
            _activeDocument.Models.ResetAllHidden();
            _activeDocument.CurrentSelection.Clear();
            items.Invert(_activeDocument);
            UnitConverter.SetVisibility(items, false);
        }

        /// <summary>
        /// Saved items that are neither a group nor a single result are not colored.
        /// </summary>
        private void HighlightClashByIssueId(SavedItem item)
        {
            var clashResultGroup = item as ClashResultGroup;
            if (clashResultGroup != null)
            {
                HighlightAllDescendants(clashResultGroup);
            }
            else if (item is ClashResult)
            {
                HighlightClashResult(item as ClashResult);
            }
        }

        private void HighlightClashResult(ClashResult clashResult)
        {
            // The first item is shown red and the second green, and either one can be missing.
            if (clashResult.CompositeItem1 != null)
            {
                HighlightElement(clashResult.CompositeItem1, Autodesk.Navisworks.Api.Color.Red);
            }

            if (clashResult.CompositeItem2 != null)
            {
                HighlightElement(clashResult.CompositeItem2, Autodesk.Navisworks.Api.Color.Green);
            }
        }

        private void HighlightAllDescendants(ClashResultGroup clashResultGroup)
        {
            // Only direct children that are clash results are colored.
            foreach (SavedItem child in clashResultGroup.Children)
            {
                var clashResult = child as ClashResult;
                if (clashResult != null)
                {
                    HighlightClashResult(clashResult);
                }
            }
        }

        private void HighlightElement(ModelItem item, Autodesk.Navisworks.Api.Color color)
        {
            IEnumerable<ModelItem> items;

            items = new List<ModelItem> { item };

            // Recorded before overriding so ResetHighlights can restore its materials.
            highlightedElements.Add(item);

            _activeDocument.Models.OverrideTemporaryColor(items, color);
            // Transparency 0 makes the colored item fully opaque.
            _activeDocument.Models.OverrideTemporaryTransparency(items, 0);
        }

        internal void ResetHighlights()
        {
            // Restores the materials of every recorded item, then empties the list so the next
            // snapshot starts clean.
            _activeDocument.Models.ResetTemporaryMaterials(highlightedElements.ToList());
            highlightedElements.Clear();
        }

        /// <summary>
        /// Gathers both composite items of a result, or of every result directly in a group; other
        /// types give an empty collection, and an item shared by several results may be added more
        /// than once.
        /// </summary>
        private ModelItemCollection GetModelItems(SavedItem savedItem)
        {
            var modelItems = new ModelItemCollection();

            var clashResultGroup = savedItem as ClashResultGroup;
            if (clashResultGroup != null)
            {
                foreach (var child in clashResultGroup.Children)
                {
                    var resultItem = child as ClashResult;
                    if (resultItem == null)
                    {
                        continue;
                    }

                    if (resultItem.CompositeItem1 != null)
                    {
                        modelItems.Add(resultItem.CompositeItem1);
                    }

                    if (resultItem.CompositeItem2 != null)
                    {
                        modelItems.Add(resultItem.CompositeItem2);
                    }
                }
            }

            var clashResult = savedItem as ClashResult;
            if (clashResult != null)
            {
                if (clashResult.CompositeItem1 != null)
                {
                    modelItems.Add(clashResult.CompositeItem1);
                }

                if (clashResult.CompositeItem2 != null)
                {
                    modelItems.Add(clashResult.CompositeItem2);
                }
            }

            return modelItems;
        }

        private InwNvViewPoint GetViewpoint(InwOclTestResult testResult)
        {
            try
            {
                // When reading the stored viewpoint raises a COMException, the API's suitable
                // viewpoint for the result is used instead.
                return testResult.ViewPoint;
            }
            catch (COMException)
            {
                return testResult.GetSuitableViewPoint();
            }
        }

        // This method generates the snapshot image of the clash result
        // with a custom size.
        private bool ExportSnapshot(InwOclTestResult testResult)
        {
            InwNvViewPoint viewpoint;
            Size imageSize;
            InwOpAnonView view;

            if (testResult == null)
            {
                return false;
            }

            viewpoint = GetViewpoint(testResult);

            // A separate anonymous view carries the clash viewpoint, so the picture is rendered
            // from that viewpoint.
            view = _state.ObjectFactory(nwEObjectType.eObjectType_nwOpAnonView) as InwOpAnonView;

            if (view == null)
            {
                return false;
            }

            view.ViewPoint = viewpoint;
            imageSize = GetSnapshotSize();
            // Type.Missing fills the optional argument; the COM picture is converted, and a
            // conversion that does not yield an Image leaves null.
            _image = PictureConverter.ToImage(_state.CreatePicture(view, Type.Missing, imageSize.Width, imageSize.Height)) as Image;

            if (_image == null)
            {
                return false;
            }

            // Stored only on success, so GetSnapshotViewpoint always describes the camera of the
            // last image produced.
            _snapshotCamera = viewpoint.Camera; // Get the camera used to take the screenshot

            return true;
        }

        private Size GetSnapshotSize()
        {
            // Every rendered clash image is a fixed 1500 by 1500 pixels.
            return new Size(1500, 1500);
        }

        private InwOpClashElement FindClashDetectivePlugin()
        {
            // Matches plugins by object name and returns the first hit, or null when none matches.
            foreach (InwBase plugin in _state.Plugins())
            {
                if (plugin.ObjectName == "AdMgdDetectPlugin")
                {
                    return (InwOpClashElement)plugin;
                }
            }

            return null;
        }
    }
}
