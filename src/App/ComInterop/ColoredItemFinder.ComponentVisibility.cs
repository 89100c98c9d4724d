/*
 * Static helpers that connect Navisworks document state with viewpoint data. They set the current
 * selection, encode snapshot images as PNG bytes into a result buffer, and apply show/hide
 * visibility lists. They look up model items by IFC GUID in per-model sorted caches, drive
 * progress reporting, collect models, fill a Viewpoint2 from coloured and selected items, read
 * component GUID lists, and search a model for items carrying a property. ApplyColoredItems and
 * CheckComponentLimit share the static progress object, the optimisation flag and the
 * too-large-viewpoint counter in AppConfiguration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using BCF;
using BCF_Manager.Navisworks.Utils;
using Autodesk.Navisworks.Api;
using Media2;
using AttachmentLibrary;
using App.Configuration;
using Application = Autodesk.Navisworks.Api.Application;
using Image = System.Drawing.Image;
using Vector3D = Autodesk.Navisworks.Api.Vector3D;

#pragma warning disable CS1591

namespace App.ComInterop
{
    partial class ColoredItemFinder
    {
        /// <summary>
        /// The selection is cleared first, so a null or empty sequence leaves nothing selected
        /// rather than keeping the previous selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSelection(IEnumerable<ModelItem> items)
        {
            Application.ActiveDocument.CurrentSelection.Clear();
            if (items != null && (items.Any()))
                Application.ActiveDocument.CurrentSelection.CopyFrom(items);
        }

        /// <summary>
        /// Opening and decoding the snapshot file happen before the try, so a missing or unreadable
        /// file throws to the caller instead of reaching ReleaseHandle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplySnapshotImage(object target, object folder)
        {
            ByteBuffer buffer = (ByteBuffer)GetResultValue(target);

            Image instance = null;
            using (var strm = new FileStream(Path.Combine((string)folder, AppConfiguration.FILE_SNAPSHOT), FileMode.Open, FileAccess.Read))
            {
                // Image.FromStream needs its stream for the image's lifetime, so the file is
                // copied into memory first; this lets the FileStream close and the file be deleted
                // afterwards.
                var copy = new MemoryStream();
                strm.CopyTo(copy);
                copy.Position = 0;
                // The copy's position sits at its end after CopyTo and must be rewound, or the
                // decoder would read nothing.
                instance = Image.FromStream(copy);
            }

            try
            {
                var stream = new MemoryStream();
                // Whatever format the file had, it is re-encoded as PNG before the bytes and their
                // length go to WriteBytes.
                instance.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                byte[] img = stream.ToArray();
                WriteBytes(buffer, img, (uint)img.Length);
                // The file is deleted only after its bytes are written. A failed delete is
                // ignored, so a locked file stays on disk without failing the method.
                if (File.Exists(Path.Combine((string)folder, AppConfiguration.FILE_SNAPSHOT)))
                {
                    try
                    {
                        File.Delete(Path.Combine((string)folder, AppConfiguration.FILE_SNAPSHOT));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                ReleaseHandle(ex);
            }
        }

        /// <summary>
        /// Uses the same PNG encoding as ApplySnapshotImage but for an image passed in; a bad cast
        /// of either argument also ends in ReleaseHandle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSerializedValue(object target, object image)
        {
            try
            {
                object buffer = GetResultValue(target);
                var stream = new MemoryStream();
                ((Image)image).Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                byte[] img = stream.ToArray();
                WriteBytes(buffer, img, (uint)img.Length);
            }
            catch (Exception ex)
            {
                ReleaseHandle(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyComponentVisibility(object components)
        {
            // The four collections are read from the caller's object, so the AddRange calls below
            // grow that object's show collection too.
            ModelItemCollection componentsToShow = ((ComponentCollections)components).componentsToShow;
            ModelItemCollection componentsToHide = ((ComponentCollections)components).componentsToHide;
            ModelItemCollection componentsToSelect = ((ComponentCollections)components).componentsToSelect;
            ModelItemCollection componentsToColor = ((ComponentCollections)components).componentsToColor;
            // Showing takes precedence. Hiding runs only when the show list is null or empty.
            // Example: 3 shown, 2 selected and 1 coloured hand 6 items to NormalizeSelection.
            if (componentsToShow != null && componentsToShow.Count > 0) {
                if (componentsToSelect != null && componentsToSelect.Count > 0)
                    componentsToShow.AddRange(componentsToSelect);
                if (componentsToColor != null && componentsToColor.Count > 0)
                    componentsToShow.AddRange(componentsToColor);
                try {
                    NormalizeSelection(ref componentsToShow);
                    SetFlag(componentsToShow, true);
                } catch (Exception ex) {
                    ReleaseHandle(ex);
                }
            } else if (componentsToHide != null && componentsToHide.Count > 0) {
                Application.ActiveDocument.Models.SetHidden(componentsToHide, true);
            }
        }

        /// <summary>
        /// The IFC GUID string is converted to a Guid once, then each cache entry is searched.
        /// Binary search needs each entry's GUIDs sorted ascending. Indices maps a sorted position
        /// back to the item's index in MICollection. One item per matching entry is added, and true
        /// means at least one entry matched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool FindItemsByIfcGuid(object ifcGuid, List<ModelCacheEntry> cache, out List<ModelItem> items)
        {
            bool result = false;
            items = new List<ModelItem>();
            Guid guidFromIfcGuid = IfcGuid.FromIfcGUID((string)ifcGuid);
            foreach (ModelCacheEntry modelCacheEntry in cache) {
                int num = Array.BinarySearch<Guid>(modelCacheEntry.GUIDs, guidFromIfcGuid);
                if (num >= 0) {
                    int index = modelCacheEntry.Indices[num];
                    items.Add(modelCacheEntry.MICollection[index]);
                    result = true;
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReportProgress(object progress, double fraction)
        {
            // Fractions just above 1, such as 1.05, are clamped to 1.0. Values of 1.1 and above,
            // and negative values, pass through unchanged.
            if (fraction > 1.0 && fraction < 1.1)
                UpdateProgress(progress, 1.0);
            else
                UpdateProgress(progress, fraction);
        }


        /// <summary>
        /// ShowEmptyStatus and ClearStatus have the same body and ignore sender and e.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowEmptyStatus(object sender, object e)
        {
            ShowProgress("");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ClearStatus(object sender, object e)
        {
            ShowProgress("");
        }

        /// <summary>
        /// CompleteOperation and FinishOperation both only call ResetProgressState.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CompleteOperation(object sender, object e)
        {
            ResetProgressState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FinishOperation(object sender, object e)
        {
            ResetProgressState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UpdateVisibleProgress(object sender, object e)
        {
            // The overall fraction becomes a percentage. For 0.256 the bar gets (int)25.6 = 25,
            // while the text shows 25.6 formatted with the string looked up by id.
            double d = GetOverallFraction(e) * 100.0;
            UpdateProgress((int)d, PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_PROGRESS_UPDATE_VISIBLE, d.ToString((string)GetLocalizedStringById(89896))));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UpdateModelsProgress(object sender, object e)
        {
            double d = GetOverallFraction(e) * 100.0;
            UpdateProgress((int)d, PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_PROGRESS_UPDATE_MODELS, d.ToString((string)GetLocalizedStringById(89896))));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Vector3D ToVector3D(object viewpoint, object rotation)
        {
            // The relative rotation is rotation times the inverse of the viewpoint rotation, and
            // it is then composed with the viewpoint rotation. The operand order matters because
            // rotation composition is not commutative.
            Rotation3D rotation3D = (Rotation3D)GetViewpointRotation(viewpoint);
            Rotation3D rotation3D2 = (Rotation3D)CombineRotations(rotation, InvertRotation(rotation3D));
            Rotation3D rotation3D3 = (Rotation3D)CombineRotations(rotation3D, rotation3D2);
            return (Vector3D)NormalizeVector(new Vector3D(GetRotationA(rotation3D3), GetRotationB(rotation3D3), GetRotationC(rotation3D3)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CheckComponentLimit(uint componentCount)
        {
            // The limit is strict, so a count equal to it does not trip. Each call over the limit
            // sets the cancel flag and increments the counter; nothing here clears the flag.
            if (_optimize && componentCount > AppConfiguration.uiNrComponentsToSaveWarnLimit) {
                IsCanceledForOptimization = true;
                AppConfiguration.tooLargeViewpoints++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CollectModels(object items, ref List<Model> models)
        {
            bool result = false;
            IEnumerator<ModelItem> enumerator = ((ModelItemEnumerableCollection)items).GetEnumerator();
            ModelItem current = null;
            // Each item with a model reference is recursed into. Its owning model is added only
            // when none of its children had one, so the deepest referencing item on each branch
            // contributes its model.
            while (MoveNextItem(enumerator))
            {
                current = enumerator.Current;
                if (!HasModelReference(current))
                    continue;
                result = true;
                if (!CollectModels(GetChildItems(current), ref models))
                    models.Add((Model)GetOwningModel(current));
            }
            // After the loop, the enumerator and the last visited item are released.
            if (enumerator != null)
                DisposeEnumerator(enumerator);
            if (current != null)
                DisposeNativeHandle(current);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ApplyColoredItems(uint componentCount, HashSet<ColoredBcfItem> coloredItems, HashSet<ColoredBcfItem> selectedItems, bool selectAll, ref Viewpoint2 viewpoint, bool option, bool componentFlag)
        {
            bool result = false;
            bool flag = false;
            // The viewpoint is sized for componentCount before any AddComponent call.
            viewpoint.PrepareComponents(componentCount);
            try {
                // flag records that this call opened the progress bar. Only then does it report
                // and end progress; an existing progress object is still polled for cancellation.
                if (AppConfiguration.progress == null) {
                    AppConfiguration.progress = Autodesk.Navisworks.Api.Application.BeginProgress(PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_ADD_ITEMS_TITLE), PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_ADD_ITEMS_MESSAGE));
                    flag = true;
                }
                double num = 0.0;
                double num2 = 0.0;
                foreach (ColoredBcfItem coloredBcfItem in coloredItems) {
                    if (AppConfiguration.progress.IsCanceled) {
                        result = true;
                        break;
                    }
                    // The lookup probe carries only the item's GUID, so whether it matches depends
                    // on how ColoredBcfItem compares. selectAll marks every coloured item as
                    // selected.
                    bool flag2 = selectedItems.Contains(new ColoredBcfItem(coloredBcfItem.IfcGuid, string.Empty)) || selectAll;
                    viewpoint.AddComponent(coloredBcfItem.IfcGuid, coloredBcfItem.Color, flag2, componentFlag);
                    num += 1.0;
                    if (flag)
                        ReportProgress(AppConfiguration.progress, num / ((double)coloredItems.Count + (double)selectedItems.Count));
                }
                // Selected items not already added as coloured get no colour flag. Example: 3
                // coloured and 2 selected, one of them also coloured, gives progress 0.6 after the
                // first loop and 0.8 at the end, since skipped duplicates never count.
                foreach (ColoredBcfItem coloredBcfItem2 in selectedItems) {
                    if (AppConfiguration.progress.IsCanceled) {
                        result = true;
                        break;
                    }
                    if (!viewpoint.ContainsComponent(coloredBcfItem2.IfcGuid)) {
                        viewpoint.AddComponent(coloredBcfItem2.IfcGuid, coloredBcfItem2.Color, true, false);
                        num2 += 1.0;
                        if (flag)
                            ReportProgress(AppConfiguration.progress, (num + num2) / ((double)coloredItems.Count + (double)selectedItems.Count));
                    }
                }
                if (flag) {
                    Autodesk.Navisworks.Api.Application.EndProgress();
                    AppConfiguration.progress = null;
                }
            } catch (Exception ex) {
                // After an exception the method still clears the sets and applies manual colours,
                // and it returns true unless cancellation was seen.
                AppConfiguration.ResetState(ex);
            }
            // Both sets belong to the caller and are emptied here, whatever happened.
            coloredItems.Clear();
            selectedItems.Clear();
            viewpoint.SetManualColors();
            // Returns false only when the user cancelled.
            return !result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ComponentGuidLists ReadComponentGuidLists(object c)
        {
            ComponentGuidLists componentLists = new ComponentGuidLists();
            List<string> selected = componentLists.Selected;
            List<string> visible = componentLists.Visible;
            List<string> invisible = componentLists.Invisible;
            List<ColoredBcfItem> colored = componentLists.Colored;
            Interop.Wrappers.NativeHandle item = null;
            try {
                // continue inside the do-while jumps to the IsSelectionItemActive check, so a null
                // item skips that entry instead of ending the loop.
                ClearItemState(c);
                do {
                    try {
                        item = null;
                        item = (Interop.Wrappers.NativeHandle)GetSelectionItemValue(c);
                        if (item == null)
                            continue;
                        string text = (string)GetItemProxyValue(item);
                        string str = (string)GetItemProxyName(item);
                        bool hasColor = !IsBlankString(str);
                        bool isSelected = IsItemProxyFlagSet(item);
                        // Visible and invisible exclude each other, but selected and colored are
                        // filled independently. One GUID can be visible, selected and coloured at
                        // once, and a disabled item that is selected or coloured goes into neither
                        // visibility list.
                        if (IsItemProxyEnabled(item))
                            visible.Add(text);
                        else if (!isSelected && !hasColor)
                            invisible.Add(text);
                        if (isSelected)
                            selected.Add(text);
                        if (hasColor)
                            colored.Add(new ColoredBcfItem(text, str));
                    } catch (Exception ex) {
                        // A failure on one item is swallowed so the remaining items are still
                        // read. The outer catch returns whatever lists were filled before an early
                        // failure.
                        ReleaseHandle(ex);
                    }
                } while (IsSelectionItemActive(c));
            } catch (Exception ex) {
                ReleaseHandle(ex);
            }
            return componentLists;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetItemIfcGuid(object item)
        {
            string text = (string)ToIfcGuidString(GetInstanceGuid(item));
            // A GUID equal to the configured empty IFC GUID is returned as string.Empty.
            if (StringEquals2(text, AppConfiguration.EMPTY_IFC_GUID)) {
                text = string.Empty;
            }
            return text;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ModelItemCollection SearchModelItems(object model)
        {
            Search search = new Search();
            ClearSearch(search);
            // PruneBelowMatch is false, so descendants of a matching item are searched and
            // returned as well.
            search.PruneBelowMatch = false;
            // Selection sources are cleared so the search is limited to the model's root item
            // copied in next.
            search.Selection.SelectionSources.Clear();
            ModelItemCollection constrainItems = new ModelItemCollection();
            AddModelItem(constrainItems, GetRootItem(model));
            search.Selection.CopyFrom(constrainItems);
            search.Locations = SearchLocations.DescendantsAndSelf;
            SearchCondition searchCondition = (SearchCondition)HasPropertyByName(GetItemCategoryName(), GetItemGuidPropertyName());
            search.SearchConditions.Add(searchCondition);
            return search.FindAll(Application.ActiveDocument, false);
        }
    }
}
