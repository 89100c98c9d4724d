/*
 * Static wrappers give the rest of ColoredItemFinder access to Navisworks model items, searches,
 * selections, progress reporting, geometry colours and WinForms controls through object-typed
 * parameters. Most of them cast their argument to one concrete type and make a single call or
 * property access. The nested classes hold state for delegate-style work over lists of
 * ModelCacheEntry values: matching entries by model GUID, picking keys from ColoredBcfItem,
 * turning IFC GUID strings into System.Guid values, and binary-searching each model's GUID array.
 * SearchGuidAt reads the guidsToSearch slots that ConvertIfcGuidAt writes, so each index must be
 * converted before it is searched.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Autodesk.Navisworks.Api;
using BCF;
using BCF_Manager.Navisworks.Utils;

namespace App.ComInterop
{
    internal partial class ColoredItemFinder
    {
        /// <summary>
        /// Every method in this file is marked NoInlining, so the JIT keeps it as a separate call.
        /// The argument must be an AttachmentLibrary.Viewpoint2; any other non-null type makes the
        /// cast throw InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectionItemValue(object viewpoint) => ((AttachmentLibrary.Viewpoint2)viewpoint).GetValue();

        /// <summary>
        /// This casts to Interop.Wrappers.NativeHandle, not to the
        /// Autodesk.Navisworks.Api.NativeHandle type that NativeHandleEquals compares, so handles
        /// from the two families are not interchangeable here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemProxyValue(object handle) => ((Interop.Wrappers.NativeHandle)handle).GetLabel();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemProxyName(object handle) => ((Interop.Wrappers.NativeHandle)handle).GetTitle();

        /// <summary>
        /// A null argument passes the string cast and yields true. A whitespace-only value such as
        /// "  " is blank here but not empty for IsEmptyString, so the two checks differ only on
        /// whitespace-only text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsBlankString(object text) => string.IsNullOrWhiteSpace((string)text);

        /// <summary>
        /// This reads IsEnabled, while IsItemProxyEnabled below reads IsActive, so choose between
        /// the two by the member each one reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsItemProxyFlagSet(object handle) => ((Interop.Wrappers.NativeHandle)handle).IsEnabled();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsItemProxyEnabled(object handle) => ((Interop.Wrappers.NativeHandle)handle).IsActive();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsSelectionItemActive(object viewpoint) => ((AttachmentLibrary.Viewpoint2)viewpoint).IsActive();

        /// <summary>
        /// Together with ToIfcGuidString, this lets a model item's instance GUID be compared with
        /// IFC GUID strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Guid GetInstanceGuid(object item) => ((Autodesk.Navisworks.Api.ModelItem)item).InstanceGuid;

        /// <summary>
        /// Encodes the 128-bit GUID in the 22-character compressed IFC form; ParseIfcGuid in
        /// IfcGuidSearchState performs the reverse conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToIfcGuidString(System.Guid guid) => BCF.IfcGuid.ToIfcGuid(guid);

        /// <summary>
        /// string.Equals(string) is ordinal and case-sensitive, so "abc" and "ABC" differ. A null
        /// first argument throws NullReferenceException, while a null second argument returns
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEquals2(object text, object other) => ((string)text).Equals((string)other);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearSearch(object search) => ((Autodesk.Navisworks.Api.Search)search).Clear();

        /// <summary>
        /// When true, FindAll does not look below an item that has already matched, so nested items
        /// under a hit are not returned separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPruneBelowMatch(object search, bool value) => ((Autodesk.Navisworks.Api.Search)search).PruneBelowMatch = value;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSearchSelection(object search) => ((Autodesk.Navisworks.Api.Search)search).Selection;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectionSources(object selection) => ((Autodesk.Navisworks.Api.Selection)selection).SelectionSources;

        /// <summary>
        /// Empties the sources collection in place on the Selection obtained from
        /// GetSelectionSources.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearSelectionSources(object sources) => ((Autodesk.Navisworks.Api.SelectionSourceCollection)sources).Clear();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddModelItem(object collection, object item) => ((Autodesk.Navisworks.Api.ModelItemCollection)collection).Add((Autodesk.Navisworks.Api.ModelItem)item);

        /// <summary>
        /// Fills the Selection from the given ModelItemCollection, typically one built with
        /// AddModelItem.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CopySelectionFrom(object selection, object items) => ((Autodesk.Navisworks.Api.Selection)selection).CopyFrom((Autodesk.Navisworks.Api.ModelItemCollection)items);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSearchLocations(object search, Autodesk.Navisworks.Api.SearchLocations locations) => ((Autodesk.Navisworks.Api.Search)search).Locations = locations;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemCategoryName() => Autodesk.Navisworks.Api.PropertyCategoryNames.Item;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemGuidPropertyName() => Autodesk.Navisworks.Api.DataPropertyNames.ItemGuid;

        /// <summary>
        /// Builds a condition that matches items carrying the named property in the named category.
        /// Combined with GetItemCategoryName and GetItemGuidPropertyName, it targets items that
        /// have the Item GUID property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object HasPropertyByName(object categoryName, object propertyName) => Autodesk.Navisworks.Api.SearchCondition.HasPropertyByName((string)categoryName, (string)propertyName);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSearchConditions(object search) => ((Autodesk.Navisworks.Api.Search)search).SearchConditions;

        /// <summary>
        /// Conditions added to the collection returned by GetSearchConditions become part of the
        /// Search that FindAllModelItems later runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddSearchCondition(object conditions, object condition) => ((Autodesk.Navisworks.Api.SearchConditionCollection)conditions).Add((Autodesk.Navisworks.Api.SearchCondition)condition);

        /// <summary>
        /// Returns the ModelItemCollection of matches in the given document, using the locations,
        /// conditions and pruning already set on the Search.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FindAllModelItems(object search, object document, bool includeHidden) => ((Autodesk.Navisworks.Api.Search)search).FindAll((Autodesk.Navisworks.Api.Document)document, includeHidden);

        /// <summary>
        /// Uses the == operator of the Autodesk NativeHandle type, not reference equality on
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool NativeHandleEquals(object left, object right) => (Autodesk.Navisworks.Api.NativeHandle)left == (Autodesk.Navisworks.Api.NativeHandle)right;

        /// <summary>
        /// Returns the Progress object that IsProgressCanceled, BeginSubOperation2 and
        /// EndSubOperation2 take as their first argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BeginProgress(object title, object message) => Autodesk.Navisworks.Api.Application.BeginProgress((string)title, (string)message);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsProgressCanceled(object progress) => ((Autodesk.Navisworks.Api.Progress)progress).IsCanceled;

        /// <summary>
        /// Only a List&lt;Model&gt; is accepted; any other collection type throws
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetModelCount(object models) => ((System.Collections.Generic.List<Autodesk.Navisworks.Api.Model>)models).Count;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDisplayName(object item) => ((Autodesk.Navisworks.Api.ModelItem)item).DisplayName;

        /// <summary>
        /// The fraction is the share of the enclosing progress that this step covers, and
        /// EndSubOperation2 closes the step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BeginSubOperation2(object progress, double fraction, object message) => ((Autodesk.Navisworks.Api.Progress)progress).BeginSubOperation(fraction, (string)message);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsItemHidden(object item) => ((Autodesk.Navisworks.Api.ModelItem)item).IsHidden;

        /// <summary>
        /// For a root item the parent is null, so a loop walking upward through this wrapper stops
        /// there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParentItem(object item) => ((Autodesk.Navisworks.Api.ModelItem)item).Parent;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndSubOperation2(object progress, bool canceled) => ((Autodesk.Navisworks.Api.Progress)progress).EndSubOperation(canceled);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasItemGeometry(object item) => ((Autodesk.Navisworks.Api.ModelItem)item).HasGeometry;

        /// <summary>
        /// Forwards its argument unchanged to ToHexColor and returns that result, without any step
        /// of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PassThroughValue(object value) => ToHexColor(value);

        /// <summary>
        /// Forwards its argument unchanged to GetItemIfcGuid and returns that result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PassThroughObject(object value) => GetItemIfcGuid(value);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsEmptyString(object text) => string.IsNullOrEmpty((string)text);

        /// <summary>
        /// Forwards the value to CheckComponentLimit and discards any result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReleaseHandle(uint value) => CheckComponentLimit(value);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFirstGeometry(object item) => ((Autodesk.Navisworks.Api.ModelItem)item).FindFirstGeometry();

        /// <summary>
        /// ActiveColor is the colour currently shown, including overrides, while GetOriginalColor
        /// below returns the colour the geometry was loaded with.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetActiveColor(object geometry) => ((Autodesk.Navisworks.Api.ModelGeometry)geometry).ActiveColor;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOriginalColor(object geometry) => ((Autodesk.Navisworks.Api.ModelGeometry)geometry).OriginalColor;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetActiveTransparency(object geometry) => ((Autodesk.Navisworks.Api.ModelGeometry)geometry).ActiveTransparency;

        /// <summary>
        /// Convert.ToInt32(double) rounds to the nearest integer and sends halves to the even
        /// neighbour, so 2.5 gives 2 and 3.5 gives 4. Values outside the int range throw
        /// OverflowException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int RoundToInt(double value) => System.Convert.ToInt32(value);

        /// <summary>
        /// The red, green and blue components are returned as doubles, as stored in the Navisworks
        /// Color.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetColorRed(object color) => ((Autodesk.Navisworks.Api.Color)color).R;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetColorGreen(object color) => ((Autodesk.Navisworks.Api.Color)color).G;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetColorBlue(object color) => ((Autodesk.Navisworks.Api.Color)color).B;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetRotationD(object rotation) => ((Autodesk.Navisworks.Api.Rotation3D)rotation).D;

        /// <summary>
        /// Returns the result of Normalize; callers use that returned value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object NormalizeRotation(object rotation) => ((Autodesk.Navisworks.Api.Rotation3D)rotation).Normalize();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProgressMinimum(object progressBar, int value) => ((System.Windows.Forms.ProgressBar)progressBar).Minimum = value;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProgressMaximum(object progressBar, int value) => ((System.Windows.Forms.ProgressBar)progressBar).Maximum = value;

        /// <summary>
        /// A WinForms ProgressBar throws ArgumentOutOfRangeException when Value falls outside
        /// Minimum..Maximum, so set the bounds before the value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProgressValue(object progressBar, int value) => ((System.Windows.Forms.ProgressBar)progressBar).Value = value;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object control, bool visible) => ((System.Windows.Forms.Control)control).Visible = visible;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BringControlToFront(object control) => ((System.Windows.Forms.Control)control).BringToFront();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlText(object control, object text) => ((System.Windows.Forms.Control)control).Text = (string)text;

        /// <summary>
        /// Each nested class's Init...State method below makes this same StartupHelper.WarmUp call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeNavisworksBridge() => App.Startup.StartupHelper.WarmUp();

        [System.Reflection.Obfuscation(Exclude = true, Feature = "all")]
        private partial class ClipPlanesRootObject
        {
            /// <summary>
            /// Backing field for Enabled; it stays false until the setter runs.
            /// </summary>
            private bool enabled;
            public bool Enabled {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return enabled;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    enabled = value;
                }
            }
            /// <summary>
            /// WarmUp runs through InitClipPlanesState before InitializeObject receives the new
            /// instance; every constructor in this file except GuidSearchRunner's uses this order.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ClipPlanesRootObject()
            {
                InitClipPlanesState();
                InitializeObject(this);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitClipPlanesState()
            {
                App.Startup.StartupHelper.WarmUp();
            }
        }

        private sealed partial class ModelCacheLookup
        {
            /// <summary>
            /// This must be set before Matches runs; if it is null, reading Guid in GetModelGuid
            /// throws NullReferenceException.
            /// </summary>
            public Autodesk.Navisworks.Api.Model model;

            public System.Func<BCF_Manager.Navisworks.Utils.ModelCacheEntry, bool> predicate;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ModelCacheLookup()
            {
                InitModelGuidFilterState();
                InitializeObject(this);
            }

            /// <summary>
            /// Compares the entry's ModelGuid with the Guid of the stored model, so for example an
            /// entry recorded for model A matches only while model holds A.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool Matches(BCF_Manager.Navisworks.Utils.ModelCacheEntry entry)
            {
                return GuidsEqual(GetCacheEntryModelGuid(entry), GetModelGuid(model));
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitModelGuidFilterState()
            {
                App.Startup.StartupHelper.WarmUp();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static System.Guid GetCacheEntryModelGuid(object entry)
            {
                return ((BCF_Manager.Navisworks.Utils.ModelCacheEntry)entry).ModelGuid;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static System.Guid GetModelGuid(object model)
            {
                return ((Autodesk.Navisworks.Api.Model)model).Guid;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool GuidsEqual(System.Guid left, System.Guid right)
            {
                return left == right;
            }
        }

        [System.Serializable]
        private sealed partial class ColorKeySelectors
        {
            /// <summary>
            /// Created once by the static constructor and shared by every caller that uses the
            /// selector methods.
            /// </summary>
            public static readonly ColoredItemFinder.ColorKeySelectors Instance;

            /// <summary>
            /// This field has the same signature as SelectModelGuid, and the two string selectors
            /// below match SelectColor and SelectIfcGuid.
            /// </summary>
            public static System.Func<BCF_Manager.Navisworks.Utils.ModelCacheEntry, System.Guid> ModelGuidSelector;

            public static System.Func<BCF_Manager.Navisworks.Utils.ColoredBcfItem, string> ColorSelector;

            public static System.Func<BCF_Manager.Navisworks.Utils.ColoredBcfItem, string> IfcGuidSelector;

            /// <summary>
            /// The static constructor runs InitColorLookupState and then the instance constructor,
            /// so WarmUp is reached twice when Instance is built.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static ColorKeySelectors()
            {
                InitColorLookupState();
                Instance = new ColoredItemFinder.ColorKeySelectors();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ColorKeySelectors()
            {
                InitColorLookupState();
                InitializeObject(this);
            }

            /// <summary>
            /// Returns the entry's ModelGuid through the static helper, so list entries can be
            /// grouped or sorted by model.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal System.Guid SelectModelGuid(BCF_Manager.Navisworks.Utils.ModelCacheEntry entry)
            {
                return GetCacheEntryModelGuid(entry);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal string SelectColor(BCF_Manager.Navisworks.Utils.ColoredBcfItem item)
            {
                return item.Color;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal string SelectIfcGuid(BCF_Manager.Navisworks.Utils.ColoredBcfItem item)
            {
                return item.IfcGuid;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitColorLookupState()
            {
                App.Startup.StartupHelper.WarmUp();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static System.Guid GetCacheEntryModelGuid(object entry)
            {
                return ((BCF_Manager.Navisworks.Utils.ModelCacheEntry)entry).ModelGuid;
            }
        }

        private sealed partial class GuidMatchFilter
        {
            /// <summary>
            /// The model GUID whose cache entries Matches selects.
            /// </summary>
            public System.Guid toDelete;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public GuidMatchFilter()
            {
                InitGuidMatchFilterState();
                InitializeObject(this);
            }

            /// <summary>
            /// True only when the entry's ModelGuid equals toDelete, so a predicate built on this
            /// picks every entry recorded for that one model.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool Matches(BCF_Manager.Navisworks.Utils.ModelCacheEntry entry)
            {
                return GuidsEqual(GetCacheEntryModelGuid(entry), toDelete);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitGuidMatchFilterState()
            {
                App.Startup.StartupHelper.WarmUp();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static System.Guid GetCacheEntryModelGuid(object entry)
            {
                return ((BCF_Manager.Navisworks.Utils.ModelCacheEntry)entry).ModelGuid;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool GuidsEqual(System.Guid left, System.Guid right)
            {
                return left == right;
            }
        }

        private sealed partial class IfcGuidSearchState
        {
            /// <summary>
            /// Parallel to ifcGuids: slot i holds the parsed form of ifcGuids[i], so the array must
            /// be at least as long as the highest index converted.
            /// </summary>
            public System.Guid[] guidsToSearch;

            public System.Collections.Generic.List<string> ifcGuids;

            /// <summary>
            /// The per-model caches that GuidSearchRunner scans; position k here matches bags[k]
            /// and nrGuidsFoundInModels[k].
            /// </summary>
            public System.Collections.Generic.List<BCF_Manager.Navisworks.Utils.ModelCacheEntry> collectionToSearchIn;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public IfcGuidSearchState()
            {
                InitIfcGuidSearchState();
                InitializeObject(this);
            }

            /// <summary>
            /// Each call writes only its own slot, so calls for different indices do not touch the
            /// same element and can run at once.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void ConvertIfcGuidAt(int index)
            {
                guidsToSearch[index] = ParseIfcGuid(ifcGuids[index]);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitIfcGuidSearchState()
            {
                App.Startup.StartupHelper.WarmUp();
            }

            /// <summary>
            /// Converts a 22-character IFC GUID string back to System.Guid; ToIfcGuidString
            /// performs the opposite conversion.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static System.Guid ParseIfcGuid(object ifcGuid)
            {
                return BCF.IfcGuid.FromIfcGUID((string)ifcGuid);
            }
        }

        private sealed partial class GuidSearchRunner
        {
            /// <summary>
            /// One bag per entry in state.collectionToSearchIn, collecting the item indices found
            /// in that model. ConcurrentBag accepts adds from several threads without a lock.
            /// </summary>
            public System.Collections.Concurrent.ConcurrentBag<int>[] bags;

            /// <summary>
            /// Per-model hit counts, raised with Interlocked.Increment so concurrent calls do not
            /// lose updates.
            /// </summary>
            public int[] nrGuidsFoundInModels;

            /// <summary>
            /// Counts GUIDs found in no model; it is a long so it can be passed to the long
            /// overload of Interlocked.Increment.
            /// </summary>
            public long nrGuidsNotFound;

            public ColoredItemFinder.IfcGuidSearchState state;

            /// <summary>
            /// Unlike the other constructors here, this one calls ResetCache before
            /// InitializeObject.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public GuidSearchRunner()
            {
                ResetCache();
                InitializeObject(this);
            }

            /// <summary>
            /// Looks up one parsed GUID in every model cache, records each hit in that model's bag
            /// and counter, and counts the GUID as not found when no model contains it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void SearchGuidAt(int index)
            {
                bool found = false;
                System.Guid guid = state.guidsToSearch[index];
                BCF_Manager.Navisworks.Utils.ModelCacheEntry entry = null;
                // The loop does not stop at the first hit: a GUID present in models 0 and 2 adds
                // to bags[0] and bags[2], raises both counters, and leaves nrGuidsNotFound
                // unchanged.
                for (int modelIndex = 0; modelIndex < GetCount(state.collectionToSearchIn); modelIndex++)
                {
                    entry = state.collectionToSearchIn[modelIndex];
                    // Array.BinarySearch needs the entry's GUID array sorted in ascending order.
                    // It returns the matching index, or a negative number when the GUID is absent;
                    // for example, finding the second of three sorted GUIDs returns 1.
                    int position = System.Array.BinarySearch<System.Guid>((System.Guid[])GetGuids(entry), guid);
                    if (position >= 0)
                    {
                        // The index array runs parallel to the sorted GUID array, so the same
                        // position maps a found GUID to its item index in that model.
                        int itemIndex = ((int[])GetIndices(entry))[position];
                        bags[modelIndex].Add(itemIndex);
                        System.Threading.Interlocked.Increment(ref nrGuidsFoundInModels[modelIndex]);
                        found = true;
                    }
                }
                // Reached only when no model produced a non-negative position for this GUID.
                if (!found)
                {
                    System.Threading.Interlocked.Increment(ref nrGuidsNotFound);
                }
            }
        }
    }
}
