/*
 * Makes a snapshot of a clash result in the active document. It hides everything except the
 * clashing items and tints the first item of each result red and the second green. It then either
 * renders the result's stored viewpoint to an in-memory image, or zooms the current view onto the
 * items and exports that view to an image file. Callers start with TryCaptureClashResult, which
 * clears earlier tints and turns any exception into false. After a successful viewpoint render,
 * GetSnapshotImage returns the picture and GetCameraViewpoint rebuilds the camera used. Tints and
 * hidden state stay in the document until the next capture or ClearHighlights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using App.ComInterop;
using App.Configuration;
using App.Metadata;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.ComApi;
using Application = Autodesk.Navisworks.Api.Application;

namespace ClashSnapshots
{
    /// <summary>
    /// The COM state, document and clash plugin are fetched once in the constructor, so an instance
    /// stays tied to the document that was active when it was created.
    /// </summary>
    internal class ClashSnapshotCapturer
    {
        private readonly Document _activeDocument;
        private readonly Autodesk.Navisworks.Api.Interop.ComApi.InwOpState10 _state;
        /// <summary>
        /// Found by object name among the COM plugins and null if none matched; a null here makes
        /// the non-zoom capture path throw, which TryCaptureClashResult reports as false.
        /// </summary>
        private Autodesk.Navisworks.Api.Interop.ComApi.InwOpClashElement _clashDetectivePlugin;
        /// <summary>
        /// Set only when CaptureResultImage produces a picture; it stays null after zoom-mode
        /// captures and keeps the previous camera if a later render fails.
        /// </summary>
        private Autodesk.Navisworks.Api.Interop.ComApi.InwNvCamera _snapshotCamera;
        /// <summary>
        /// Last rendered picture; each viewpoint render overwrites it, while the zoom-and-export
        /// path leaves it untouched.
        /// </summary>
        private System.Drawing.Image _image;
        /// <summary>
        /// Every item tinted since the last ClearHighlights, kept so that all the temporary colours
        /// can be reset together.
        /// </summary>
        private List<ModelItem> highlightedElements;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClashSnapshotCapturer()
        {
            _state = (Autodesk.Navisworks.Api.Interop.ComApi.InwOpState10)ComApiBridge.State;
            _activeDocument = Application.ActiveDocument;
            _clashDetectivePlugin = FindClashPlugin();
            highlightedElements = new List<ModelItem>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Viewpoint GetCameraViewpoint()
        {
            // Until a viewpoint render has succeeded there is no camera to rebuild, so callers
            // must handle null.
            if (_snapshotCamera == null)
            {
                return null;
            }
            // Copying the current viewpoint keeps its other settings, while the position,
            // direction and up vector are replaced below.
            var viewPoint = (Viewpoint)Application.ActiveDocument.CurrentViewpoint.CreateCopy();
            var position = (Autodesk.Navisworks.Api.Interop.ComApi.InwLPos3f)_snapshotCamera.Position;
            viewPoint.Position = new Point3D(position.data1, position.data2, position.data3);
            var array = _snapshotCamera.GetViewDir();
            // PointAt needs a target point, so one is placed 1000 units along the view direction
            // from the position; for example, position (0,0,0) with direction (0,1,0) gives target
            // (0,1000,0).
            viewPoint.PointAt(new Point3D(viewPoint.Position.X + array.data1 * 1000, viewPoint.Position.Y + array.data2 * 1000, viewPoint.Position.Z + array.data3 * 1000));
            var array2 = _snapshotCamera.GetUpVector();
            viewPoint.AlignUp(new Vector3D(array2.data1, array2.data2, array2.data3));
            return viewPoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal System.Drawing.Image GetSnapshotImage()
        {
            return _image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryCaptureClashResult(int testIndex, int resultIndex, SavedItem item, bool zoomInCurView = false)
        {
            // Tints from the previous capture are removed first, even when this capture then
            // fails.
            ClearHighlights();
            try
            {
                return CaptureClashResult(testIndex, resultIndex, item, zoomInCurView);
            }
            catch (Exception)
            {
                // Any exception from isolating, highlighting, rendering or exporting is reported
                // as false rather than passed to the caller.
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CaptureClashResult(int testIndex, int resultIndex, SavedItem item, bool zoomInCurView = false)
        {
            // The document is isolated and tinted before either capture mode runs.
            PrepareView(item);
            if (!zoomInCurView)
            {
                // Looks up the COM test and result by index; a result that is not an
                // InwOclTestResult becomes null, and CaptureResultImage then returns false.
                return CaptureResultImage((_clashDetectivePlugin.Tests()[testIndex] as Autodesk.Navisworks.Api.Interop.ComApi.InwOclClashTest).results()[resultIndex] as Autodesk.Navisworks.Api.Interop.ComApi.InwOclTestResult);
            }
            // Zoom mode ignores the stored viewpoint: it frames the clash items in the current
            // view and writes that view to a file instead of filling the in-memory image.
            var opState10 = (Autodesk.Navisworks.Api.Interop.ComApi.InwOpState10)ComApiBridge.State;
            var pSet = (Autodesk.Navisworks.Api.Interop.ComApi.InwOpSelection)ComApiBridge.ToInwOpSelection(new ModelItemCollection(GetClashItems(item)));
            opState10.ZoomInCurViewOnSel(pSet);
            return ExportSnapshotFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ExportSnapshotFile()
        {
            // Only a failure in the export step sets this to false; a failed delete of an old file
            // is reported but does not stop the export.
            var result = true;
            var document = Application.ActiveDocument;
            var opState = (Autodesk.Navisworks.Api.Interop.ComApi.InwOpState10)ComApiBridge.State;
            // The same plugin name reads the options here and drives the export below, so the
            // edited option vector is the one that gets applied.
            var inwOaPropertyVec = opState.GetIOPluginOptions((string)GetResourceString(17604));
            int width = document.ActiveView.Width;
            int height = document.ActiveView.Height;
            // Options are matched by name: one gets a fixed resource value, and two get the active
            // view's pixel width and height, so the file matches the on-screen view size.
            foreach (Autodesk.Navisworks.Api.Interop.ComApi.InwOaProperty inwOaProperty in inwOaPropertyVec.Properties())
            {
                if (inwOaProperty.name == (string)GetResourceString(17628))
                {
                    inwOaProperty.value = GetResourceString(17670);
                }
                else if (inwOaProperty.name == (string)GetResourceString(17694))
                {
                    inwOaProperty.value = width;
                }
                else if (inwOaProperty.name == (string)GetResourceString(17734))
                {
                    inwOaProperty.value = height;
                }
            }
            try
            {
                // CreateDirectory succeeds when the folder already exists, so repeated exports
                // reuse it.
                System.IO.Directory.CreateDirectory(AppConfiguration.sUnzipPath);
                // The target is the unzip folder joined with a resource string and the configured
                // file name; any existing file there is deleted, so each export replaces the last.
                var text = string.Concat(AppConfiguration.sUnzipPath, (string)GetResourceString(16964), AppConfiguration.FILE_SNAPSHOT);
                if (System.IO.File.Exists(text))
                {
                    try
                    {
                        System.IO.File.Delete(text);
                    }
                    catch (Exception ex)
                    {
                        AppConfiguration.ResetState(ex);
                    }
                }
                // The clash overlay is switched off only around the export call.
                ClashImport.ClashOverlayPlugin.DisableOverlay();
                opState.DriveIOPlugin((string)GetResourceString(17604), text, inwOaPropertyVec);
                ClashImport.ClashOverlayPlugin.EnableOverlay();
            }
            catch (Exception ex)
            {
                result = false;
                AppConfiguration.ResetState(ex);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareView(SavedItem item)
        {
            // IsolateItems resets all hidden items first, so hiding from an earlier capture does
            // not carry over.
            IsolateItems(item);
            HighlightClashItems(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CaptureResultImage(Autodesk.Navisworks.Api.Interop.ComApi.InwOclTestResult result)
        {
            if (result == null)
            {
                return false;
            }
            var viewPoint = GetResultViewpoint(result);
            Autodesk.Navisworks.Api.Interop.ComApi.InwOpAnonView inwOpAnonView = _state.ObjectFactory(Autodesk.Navisworks.Api.Interop.ComApi.nwEObjectType.eObjectType_nwOpAnonView, Type.Missing, Type.Missing) as Autodesk.Navisworks.Api.Interop.ComApi.InwOpAnonView;
            if (inwOpAnonView == null)
            {
                return false;
            }
            inwOpAnonView.ViewPoint = viewPoint;
            // Always 1500 by 1500 pixels, whatever the view size, unlike ExportSnapshotFile.
            var pixel = GetPictureSize();
            // The dynamic call site is built once and cached in a static field, so later captures
            // in any instance reuse the same binding.
            if (CallSiteCache.InvokeCallSite == null)
            {
                CallSiteCache.InvokeCallSite = CallSite<Func<CallSite, Type, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, (string)GetResourceString(17776), null, Type.GetTypeFromHandle(MetadataTokenResolver.GetTypeHandle(33554848)), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]
                {
                    Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType | Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.IsStaticType, null),
                    Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)
                }));
            }
            // CreatePicture renders the anonymous view at the fixed size, and the result goes
            // through the cached dynamic call on a static type; anything that is not a
            // System.Drawing.Image becomes null and yields false.
            _image = CallSiteCache.InvokeCallSite.Target(CallSiteCache.InvokeCallSite, Type.GetTypeFromHandle(MetadataTokenResolver.GetTypeHandle(33554852)), _state.CreatePicture(inwOpAnonView, Type.Missing, pixel.Width, pixel.Height)) as System.Drawing.Image;
            if (_image == null)
            {
                return false;
            }
            // The camera is stored only after a picture was produced, so GetCameraViewpoint
            // reflects the last successful render.
            _snapshotCamera = viewPoint.Camera;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void IsolateItems(SavedItem container)
        {
            var modelItems = GetClashItems(container);
            // With no clash items nothing is reset or hidden, so the previous visibility stays as
            // it was.
            if (modelItems.Count <= 0)
            {
                return;
            }
            _activeDocument.Models.ResetAllHidden();
            _activeDocument.CurrentSelection.Clear();
            // Invert turns the collection into all other items of the document; hiding those
            // leaves only the clash items visible.
            modelItems.Invert(_activeDocument);
            ColoredItemFinder.HideModelItems(modelItems, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HighlightClashItems(SavedItem container)
        {
            // A group tints the items of each child result and skips non-result children, a single
            // result tints its own two items, and any other container is left untouched.
            Autodesk.Navisworks.Api.Clash.ClashResultGroup clashResultGroup = container as Autodesk.Navisworks.Api.Clash.ClashResultGroup;
            if (clashResultGroup != null)
            {
                foreach (SavedItem child in (Autodesk.Navisworks.Api.SavedItemCollection)clashResultGroup.Children)
                {
                    Autodesk.Navisworks.Api.Clash.ClashResult clashResult = child as Autodesk.Navisworks.Api.Clash.ClashResult;
                    if (clashResult == null)
                    {
                        continue;
                    }
                    if (clashResult.CompositeItem1 != null)
                    {
                        // Red always marks the first composite item and green the second, for
                        // groups and single results alike.
                        HighlightItem(clashResult.CompositeItem1, Color.Red);
                    }
                    if (clashResult.CompositeItem2 != null)
                    {
                        HighlightItem(clashResult.CompositeItem2, Color.Green);
                    }
                }
                return;
            }
            Autodesk.Navisworks.Api.Clash.ClashResult clashResult2 = container as Autodesk.Navisworks.Api.Clash.ClashResult;
            if (clashResult2 != null)
            {
                if (clashResult2.CompositeItem1 != null)
                {
                    HighlightItem(clashResult2.CompositeItem1, Color.Red);
                }
                if (clashResult2.CompositeItem2 != null)
                {
                    HighlightItem(clashResult2.CompositeItem2, Color.Green);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HighlightItem(Autodesk.Navisworks.Api.ModelItem modelItem, Color color)
        {
            IEnumerable<ModelItem> modelItems;
            modelItems = new List<ModelItem>
            {
                modelItem
            };
            // Recorded so that ClearHighlights can reset this item's temporary colour and
            // transparency.
            highlightedElements.Add(modelItem);
            _activeDocument.Models.OverrideTemporaryColor(modelItems, color);
            // Transparency 0.0 makes the tinted item fully opaque.
            _activeDocument.Models.OverrideTemporaryTransparency(modelItems, 0.0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearHighlights()
        {
            // Passes a copy of the list, then empties the tracker so the next capture starts with
            // no recorded items.
            _activeDocument.Models.ResetTemporaryMaterials(highlightedElements.ToList());
            highlightedElements.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ModelItemCollection GetClashItems(SavedItem container)
        {
            // Collects the same items HighlightClashItems tints: both composite items of each
            // result in a group, or of a single result; any other container gives an empty
            // collection, which makes IsolateItems do nothing.
            var modelItemCollection = new ModelItemCollection();
            var clashResultGroup = container as Autodesk.Navisworks.Api.Clash.ClashResultGroup;
            if (clashResultGroup != null)
            {
                foreach (SavedItem child in (Autodesk.Navisworks.Api.SavedItemCollection)clashResultGroup.Children)
                {
                    var clashResult = child as Autodesk.Navisworks.Api.Clash.ClashResult;
                    if (clashResult == null)
                    {
                        continue;
                    }
                    if (clashResult.CompositeItem1 != null)
                    {
                        modelItemCollection.Add(clashResult.CompositeItem1);
                    }
                    if (clashResult.CompositeItem2 != null)
                    {
                        modelItemCollection.Add(clashResult.CompositeItem2);
                    }
                }
                return modelItemCollection;
            }
            var clashResult2 = container as Autodesk.Navisworks.Api.Clash.ClashResult;
            if (clashResult2 != null)
            {
                if (clashResult2.CompositeItem1 != null)
                {
                    modelItemCollection.Add(clashResult2.CompositeItem1);
                }
                if (clashResult2.CompositeItem2 != null)
                {
                    modelItemCollection.Add(clashResult2.CompositeItem2);
                }
            }
            return modelItemCollection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Navisworks.Api.Interop.ComApi.InwNvViewPoint GetResultViewpoint(Autodesk.Navisworks.Api.Interop.ComApi.InwOclTestResult result)
        {
            try
            {
                // If reading the stored viewpoint raises a COMException, the viewpoint from
                // GetSuitableViewPoint is used instead.
                return result.ViewPoint;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                return result.GetSuitableViewPoint();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Drawing.Size GetPictureSize()
        {
            return new System.Drawing.Size(1500, 1500);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Autodesk.Navisworks.Api.Interop.ComApi.InwOpClashElement FindClashPlugin()
        {
            // Returns the first plugin whose object name equals the resource string, or null if
            // none matches.
            foreach (Autodesk.Navisworks.Api.Interop.ComApi.InwBase inwBase in _state.Plugins())
            {
                if (inwBase.ObjectName == (string)GetResourceString(17818))
                {
                    return (Autodesk.Navisworks.Api.Interop.ComApi.InwOpClashElement)inwBase;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object GetResourceString(int id)
        {
            // Every name compared with or passed to the COM API comes from this lookup; callers
            // cast the result to string, except for the option value set in ExportSnapshotFile.
            return Resources2.StringTable.GetString(id);
        }

        private static class CallSiteCache
        {
            /// <summary>
            /// Shared by all instances and null until the first CaptureResultImage reaches the
            /// dynamic call.
            /// </summary>
            public static CallSite<Func<CallSite, Type, object, object>> InvokeCallSite;
        }
    }
}
