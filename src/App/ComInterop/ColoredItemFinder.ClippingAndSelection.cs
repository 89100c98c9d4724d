/*
 * Bridges Navisworks model state and BCF viewpoint data. It copies the active view's enabled
 * clipping planes into a viewpoint, resolves lists of IFC GUIDs into model items across cached
 * models, and walks the current selection to collect colored items. It also maps the document's
 * length unit to a LengthUnits value. FindItemsByIfcGuids is the core lookup:
 * ApplyComponentOverrides calls it four times against mceList, sharing one running counter and
 * stopping at the first reported cancel. Each public method catches its own exceptions and hands
 * them to ReleaseHandle or ResetState instead of rethrowing.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Interop.ComApi;
using App.Configuration;
using Interop.Wrappers.Measurements;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.ComInterop
{
    internal partial class ColoredItemFinder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ApplyClippingPlane(ref AttachmentLibrary.Viewpoint2 c)
        {
            var result = false;
            // Clipping is copied only while importing from saved viewpoints or when optimization
            // is enabled. A Clash Detective import skips it in every case.
            if (!_importingFromSavedViewpoints && !IsOptimizeEnabled())
            {
                return false;
            }
            if (_importingFromClashDetective)
            {
                return false;
            }

            try
            {
                uint viewCnt = GetNativeIndex(c);
                for (uint viewCount = 0; viewCount < viewCnt; ++viewCount)
                {
                    SetNativeIndex(c, 0U);
                }

                // Handle state
                var oState10 = (InwOpState10)GetComApiState();
                var oClippingPlaneCollection2 = (InwClippingPlaneColl2)oState10.CurrentView.ClippingPlanes();
                // EndStateEdit sits in the finally block, so the edit opened here is closed even
                // if CreateClippingPlane throws.
                oState10.BeginEdit((string)GetLocalizedStringById(89672));
                try
                {
                    CreateClippingPlane(oClippingPlaneCollection2, 6);
                }
                finally
                {
                    EndStateEdit(oState10);
                }

                int maxPlanes = (int)GetHandleId(AppConfiguration.mDataModel);
                // COM collections are 1-based, so the index starts at 1 and runs to the smaller of
                // the plane count and maxPlanes. For example, 6 planes with maxPlanes 4 visits
                // indices 1 to 4.
                for (uint planeIndex = 1; planeIndex <= GetPlaneCount(oClippingPlaneCollection2) && planeIndex <= maxPlanes; planeIndex++)
                {
                    var clipPlane = (InwOaClipPlane)oClippingPlaneCollection2[planeIndex];
                    if (!IsPlaneEnabled(clipPlane))
                    {
                        continue;
                    }

                    // The plane distance is divided by ReadDefaultDouble and then scaled onto the
                    // normal to form the translation. For example, normal (0,0,1) with a divided
                    // distance of 2.5 gives translate (0,0,2.5).
                    double oldD = GetPlaneDistance(clipPlane.Plane);
                    oldD /= ReadDefaultDouble();

                    InwLUnitVec3f plNormal = clipPlane.Plane.GetNormal();
                    double x = GetVectorX(plNormal);
                    double y = GetVectorY(plNormal);
                    double z = GetVectorZ(plNormal);
                    var translate = new GaugeProxy(x * oldD, y * oldD, z * oldD);
                    // Only the normal is negated, so in the example above ApplyOperator receives
                    // normal (0,0,-1) while the translation keeps its original direction.
                    x = GetVectorX(plNormal) * -1;
                    y = GetVectorY(plNormal) * -1;
                    z = GetVectorZ(plNormal) * -1;

                    var normal = new GaugeProxy(x, y, z);
                    ApplyOperator(c, normal, translate);
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading or applying planes is absorbed here, and the method
                // still reaches its return.
                ReleaseHandle(ex);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyComponentOverrides(object v, ref BCF_Manager.Navisworks.Utils.ComponentCollections c, ref long totalNrGuidsToSearch, out bool cancelScan)
        {
            // cancelScan is set before the try, so it has a defined value even when an exception
            // ends the method early.
            cancelScan = false;
            try
            {
                // v must unwrap to ComponentGuidLists; any other type throws an
                // InvalidCastException, which the catch below handles.
                var categories = (BCF_Manager.Navisworks.Utils.ComponentGuidLists)PassThrough(v);

                List<string> selectedIfcGuids = categories.Selected;
                List<string> visibleIfcGuids = categories.Visible;
                List<string> invisibleIfcGuids = categories.Invisible;
                var colored = categories.GetColoredIfcGuids().ToList<string>();
                c.colored = categories.Colored;

                // The deferred action runs before any lookup, ahead of the four searches over
                // mceList.
                ExecuteDeferredAction();

                // Each lookup adds its unmatched GUID count to totalNrGuidsToSearch, so the caller
                // sees the total across all four categories. On cancel, the remaining fields of c
                // keep whatever values they already held.
                c.componentsToShow = FindItemsByIfcGuids(visibleIfcGuids, mceList, ref totalNrGuidsToSearch, out cancelScan);
                if (cancelScan) return;

                c.componentsToHide = FindItemsByIfcGuids(invisibleIfcGuids, mceList, ref totalNrGuidsToSearch, out cancelScan);
                if (cancelScan) return;

                c.componentsToSelect = FindItemsByIfcGuids(selectedIfcGuids, mceList, ref totalNrGuidsToSearch, out cancelScan);
                if (cancelScan) return;

                c.componentsToColor = FindItemsByIfcGuids(colored, mceList, ref totalNrGuidsToSearch, out cancelScan);
            }
            catch (Exception ex)
            {
                ReleaseHandle(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NormalizeSelection(ref ModelItemCollection e)
        {
            // InvertSelection works on e in place against the active document, which is why e is
            // passed by ref.
            var oDoc = (Document)GetActiveDocument();
            InvertSelection(e, oDoc);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ModelItemCollection ToDocumentItems(object invIfcModelItems)
        {
            var oDoc = (Document)GetActiveDocument();
            var ee = new ModelItemCollection();
            // The argument must be an IEnumerable of ModelItem; any other type makes this cast
            // throw, and nothing here catches it.
            ee.AddRange((IEnumerable<ModelItem>)invIfcModelItems);
            InvertSelection(ee, oDoc);
            return ee;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ModelItemCollection FindItemsByIfcGuids(List<string> ifcGuids, List<BCF_Manager.Navisworks.Utils.ModelCacheEntry> collectionToSearchIn, ref long totalNrGuidsNotFound, out bool cancelScan)
        {
            cancelScan = false;
            var returnColl = new ModelItemCollection();

            //Create Guids from IfcGuids
            var guidsToSearch = new System.Guid[ifcGuids.Count];

            Progress pr = null;
            try
            {
                // Each conversion depends only on its own index, so the conversions run in
                // parallel with no shared state.
                Parallel.For(0, ifcGuids.Count, i =>
                {
                    guidsToSearch[i] = ConvertIfcGUIDToGuid(ifcGuids[i]);
                });

                // Keeps one bag and one counter per cached model, because a single GUID can match
                // in several models and is recorded in each.
                var bags = new ConcurrentBag<int>[collectionToSearchIn.Count];
                var nrGuidsFoundInModels = new int[collectionToSearchIn.Count];
                long nrGuidsNotFound = 0;
                for (var i = 0; i < bags.Length; i++) bags[i] = new ConcurrentBag<int>();
                Parallel.For(0, ifcGuids.Count, i =>
                {
                    var guidToSearch = guidsToSearch[i];

                    // An empty GUID is skipped here and is not counted as not found.
                    if (guidToSearch == Guid.Empty)
                        return;

                    bool guidFound = false;
                    for (int j = 0; j < collectionToSearchIn.Count; j++)
                    {
                        int itemIndex = collectionToSearchIn[j].index.find(guidToSearch);

                        if (itemIndex >= 0)
                        {
                            guidFound = true;
                            // Parallel iterations update the same per-model counter, so the
                            // increment has to be atomic.
                            Interlocked.Increment(ref nrGuidsFoundInModels[j]);
                            bags[j].Add(itemIndex);
                        }
                    }
                    // A GUID counts as not found only when none of the models contains it.
                    if (!guidFound)
                        Interlocked.Increment(ref nrGuidsNotFound);
                });
                // Parallel.For returns only after every iteration finishes, so the local count is
                // final when it is added to the caller's total.
                totalNrGuidsNotFound += nrGuidsNotFound;

                pr = Autodesk.Navisworks.Api.Application.BeginProgress(PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_VIEW_PREPARE));

                // Counts matches, not GUIDs. A GUID found in two models adds 2, so the progress
                // fraction covers every item added below.
                int nrItemsMapped = nrGuidsFoundInModels.Sum();
                int nrItemsProcessed = 0;

                for (int j = 0; j < bags.Length; j++)
                {
                    if (pr.IsCanceled)
                    {
                        cancelScan = true;
                        break;
                    }

                    // ConcurrentBag gives no enumeration order, so the items in returnColl do not
                    // follow the order of ifcGuids.
                    foreach (int itemIndex in bags[j])
                    {
                        if (pr.IsCanceled)
                        {
                            cancelScan = true;
                            // This break leaves only the current model's bag. The check at the top
                            // of the outer loop then stops the remaining models.
                            break;
                        }

                        // The fraction rises evenly per item. With 4 mapped items it reports 0.25,
                        // 0.5, 0.75 and 1.0. When nothing is mapped, no bag holds items, so this
                        // line never runs.
                        pr.Update((nrItemsProcessed + 1.0) / nrItemsMapped);
                        nrItemsProcessed++;
                        var modelItem = collectionToSearchIn[j].MICollection[itemIndex];
                        returnColl.Add(modelItem);
                    }
                    // Pumps UI messages between models so the window stays responsive and a cancel
                    // request can register.
                    System.Windows.Forms.Application.DoEvents();
                }

                if (!pr.IsDisposed)
                    Autodesk.Navisworks.Api.Application.EndProgress();
            }
            catch (Exception ex)
            {
                // After the error message is shown, the method still returns the items collected
                // before the failure.
                AppConfiguration.ResetState(ex);
                if (pr != null && !pr.IsDisposed)
                    Autodesk.Navisworks.Api.Application.EndProgress();

                MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.NW_ERROR_ZOOM_PREPARE_VIEW), "BCF Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return returnColl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AnalyzeSelection(ref HashSet<BCF_Manager.Navisworks.Utils.ColoredBcfItem> levelModelItemSuccessors, bool updateProgressBar)
        {
            bool success = true;
            Progress progressBar = (Progress)StartProgressTask(GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_ANALYZE_SELECTED));

            try
            {
                double processedSelections = 0;
                int totalNrSelections = GetItemCount2(GetSelectedItems(GetCurrentSelection(GetActiveDocument())));
                // factor is the share of one selection, 1/total. For example, 4 selected items
                // give 0.25 each.
                double factor = 100.0 / totalNrSelections / 100.0;

                var it = ((ModelItemCollection)GetSelectedItems(GetCurrentSelection(GetActiveDocument()))).GetEnumerator();

                ModelItem item = null;
                long processedElements = 0;
                bool cancelled = false;
                // The loop stops at the first item for which CollectColoredItems reports failure,
                // and the method then returns false.
                while (MoveNextItem(it) && success)
                {
                    ProcessPendingEvents();

                    item = it.Current;
                    // processedElements is reset to the configured maximum for every item, so no
                    // count carries over from the previous item.
                    processedElements = AppConfiguration.iMaxTryElementCategoryCount;
                    cancelled = false;

                    if (!CollectColoredItems(ref levelModelItemSuccessors, ref progressBar, ref item, ref processedSelections, factor, ref processedElements, ref cancelled, updateProgressBar))
                        success = false;
                }

                if (it != null)
                    DisposeEnumerator(it);

                // item holds only the last enumerated element, so only that one is disposed here.
                if (NativeHandleNotEquals(item, null))
                    DisposeNativeHandle(item);

                if (NativeHandleNotEquals(progressBar, null) && !IsNativeHandleDisposed(progressBar))
                {
                    SetDoubleProperty(progressBar, 1.0);
                    EndProgressBar();
                }
            }
            catch (Exception ex)
            {
                ReleaseHandle(ex);
                // The progress bar is ended on the error path as well, so it does not stay open
                // after an exception.
                if (NativeHandleNotEquals(progressBar, null) && !IsNativeHandleDisposed(progressBar))
                    EndProgressBar();
            }
            return success;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetDocumentUnitScale()
        {
            // Default to meters.
            double mtrs = (double)AppConfiguration.LengthUnits.METER;
            // The unit's string form is compared against localized names. The first match wins,
            // and an unmatched unit keeps the meter default.
            string unitString = GetDocumentUnits(GetActiveDocument()).ToString();

            if (StringEquals(unitString, GetLocalizedStringById(89806)))
                mtrs = (double)AppConfiguration.LengthUnits.MILLIMETERS;
            else if (StringEquals(unitString, GetLocalizedStringById(89752)))
                mtrs = (double)AppConfiguration.LengthUnits.FEET;
            else if (StringEquals(unitString, GetLocalizedStringById(89844)))
                mtrs = (double)AppConfiguration.LengthUnits.MICROMETERS;
            else if (StringEquals(unitString, GetLocalizedStringById(89738)))
                mtrs = (double)AppConfiguration.LengthUnits.YARDS;
            else if (StringEquals(unitString, GetLocalizedStringById(89700)))
                mtrs = (double)AppConfiguration.LengthUnits.MILES;
            else if (StringEquals(unitString, GetLocalizedStringById(89870)))
                mtrs = (double)AppConfiguration.LengthUnits.MICROINCHES;
            else if (StringEquals(unitString, GetLocalizedStringById(89764)))
                mtrs = (double)AppConfiguration.LengthUnits.INCHES;
            else if (StringEquals(unitString, GetLocalizedStringById(89714)))
                mtrs = (double)AppConfiguration.LengthUnits.KILOMETERS;
            else if (StringEquals(unitString, GetLocalizedStringById(89832)))
                mtrs = (double)AppConfiguration.LengthUnits.MILS;
            else if (StringEquals(unitString, GetLocalizedStringById(89780)))
                mtrs = (double)AppConfiguration.LengthUnits.CENTIMETERS;

            return mtrs;
        }
    }
}
