/*
 * Collects model items into a set of guid and color-key pairs by walking each model's item tree
 * depth first. CollectColoredItems subscribes the progress handlers and skips models whose root or
 * any ancestor is hidden. It creates, steps and ends a progress object only when
 * AppConfiguration.progress is empty. FindItemsRecursive derives each item's visibility from its
 * children, and for visible items with geometry it climbs toward the root for a guid before adding
 * an entry. Both methods share static fields such as _isItemVisible, _itemGuid and the counters,
 * which every call overwrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Navisworks.Api;

using App.Configuration;
using BCF_Manager.Navisworks.Utils;

namespace App.ComInterop
{
    internal partial class ColoredItemFinder
    {
        /// <summary>
        /// Returns false when the progress is canceled or IsCanceledForOptimization is set after
        /// the model loop, and true otherwise; coloredItems holds whatever was gathered before a
        /// cancel.
        /// </summary>
        private static bool CollectColoredItems(out HashSet<ColoredBcfItem> coloredItems, bool useColors, bool onlyColored)
        {
            bool isSuccess;
            var ownsProgress = false;
            coloredItems = new HashSet<ColoredBcfItem>();

            // These handlers stay attached only for this call; the matching removals at the end
            // pass new delegates for the same static methods, which compare equal and so detach
            // them.
            Application.ProgressBeginning += new EventHandler<ProgressBeginningEventArgs>(ShowEmptyStatus);
            Application.ProgressUpdating += new EventHandler<ProgressUpdatingEventArgs>(UpdateVisibleProgress);
            Application.ProgressEnded += new EventHandler<ProgressEndedEventArgs>(CompleteOperation);

            // A caller that already holds a progress keeps ownership of it; this method then only
            // checks it for cancellation and passes it down, and never begins sub-operations on it
            // or ends it.
            if (NativeHandleEquals(AppConfiguration.progress, null))
            {
                if (useColors)
                    AppConfiguration.progress = (Progress)BeginProgress(
                        GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_VISIBLE_MAIN),
                        GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_VISIBLE_COLORED_MESSAGE));
                else
                    AppConfiguration.progress = (Progress)BeginProgress(
                        GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_VISIBLE_MAIN),
                        GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_VISIBLE_MESSAGE));
                ownsProgress = true;
            }

            var models = GetAllModels();
            // Counts FindItemsRecursive calls across all models of this collection.
            _amountOfTimesRecursiveCalled = 0;

            for (var index = 0; index < GetModelCount(models); index++)
            {
                if (IsProgressCanceled(AppConfiguration.progress))
                    break;

                var model = models[index];
                // Reciprocal of the models still left: with 4 models the values are 0.25, 1/3, 0.5
                // and 1.
                var step = 100d / (GetModelCount(models) - index) / 100d;

                if (ownsProgress)
                {
                    if (useColors)
                        BeginSubOperation2(AppConfiguration.progress, step,
                            PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_VISIBLE_COLORED_SUB_MESSAGE,
                                new object[] { GetDisplayName(GetRootItem(model)) }));
                    else
                        BeginSubOperation2(AppConfiguration.progress, step,
                            PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_VISIBLE_SUB_MESSAGE,
                                new object[] { GetDisplayName(GetRootItem(model)) }));
                }

                var rootItem = (ModelItem)GetRootItem(model);
                // Starts as hidden and is cleared only when the root and every ancestor up to a
                // null parent are not hidden.
                var isHidden = true;
                if (!IsItemHidden(rootItem))
                {
                    // A model counts as hidden when any of its ancestors is hidden
                    var hasHiddenParent = false;
                    var parent = (ModelItem)GetParentItem(rootItem);
                    while (NativeHandleNotEquals(parent, null))
                    {
                        if (IsItemHidden(parent))
                        {
                            hasHiddenParent = true;
                            break;
                        }

                        parent = (ModelItem)GetParentItem(parent);
                    }

                    if (!hasHiddenParent)
                        isHidden = false;
                }

                // The failure budget for TryGetIfcGuid is reset for each model and shared by
                // reference through that model's whole recursion.
                long remainingTries = AppConfiguration.iMaxTryElementCategoryCount;
                if (!isHidden)
                {
                    var isVisible = false;
                    // The visibility result for the root is not used here.
                    FindItemsRecursive(ref AppConfiguration.progress, ref rootItem, ref coloredItems,
                        ref remainingTries, ref isVisible, useColors, onlyColored);
                }

                if (ownsProgress)
                {
                    SetDoubleProperty(AppConfiguration.progress, 1d);
                    EndSubOperation2(AppConfiguration.progress, true);
                }

                // Each model handle is disposed before the next iteration, so models[index] must
                // not be used after this point.
                if (NativeHandleNotEquals(models[index], null))
                    DisposeNativeHandle(models[index]);
            }

            // The progress is ended and cleared only if this method created it and it is not
            // already disposed.
            if (IsProgressCanceled(AppConfiguration.progress) || IsCanceledForOptimization)
            {
                if (ownsProgress && !IsNativeHandleDisposed(AppConfiguration.progress))
                {
                    EndProgressBar();
                    AppConfiguration.progress = null;
                }

                isSuccess = false;
            }
            else
            {
                if (ownsProgress && !IsNativeHandleDisposed(AppConfiguration.progress))
                {
                    SetDoubleProperty(AppConfiguration.progress, 1d);
                    EndProgressBar();
                    AppConfiguration.progress = null;
                }

                isSuccess = true;
            }

            Application.ProgressBeginning -= new EventHandler<ProgressBeginningEventArgs>(ShowEmptyStatus);
            Application.ProgressUpdating -= new EventHandler<ProgressUpdatingEventArgs>(UpdateVisibleProgress);
            Application.ProgressEnded -= new EventHandler<ProgressEndedEventArgs>(CompleteOperation);

            return isSuccess;
        }

        /// <summary>
        /// Always returns true unless a cancel check stops it early; the result for the item comes
        /// back through isVisible, and entries are added to coloredItems.
        /// </summary>
        private static bool FindItemsRecursive(
            ref Progress progress,
            ref ModelItem item, ref HashSet<ColoredBcfItem> coloredItems,
            ref long remainingTries, ref bool isVisible,
            bool useColors, bool onlyColored)
        {
            _amountOfTimesRecursiveCalled++;
            var isGuidFound = false;
            if (IsProgressCanceled(progress))
                return false;
            if (IsCanceledForOptimization)
                return false;

            // A hidden item skips all work and reports itself as not visible to its parent.
            _isItemVisible = false;
            try
            {
                if (!IsItemHidden(item))
                {
                    _isItemVisible = true;
                    var childCount = 0;

                    if (((IEnumerable<ModelItem>)GetChildItems(item)).Any())
                    {
                        ProcessPendingEvents();
                        uint hiddenChildCount = 0;
                        var children = ((ModelItemEnumerableCollection)GetChildItems(item)).GetEnumerator();
                        ModelItem child = null;

                        while (MoveNextItem(children))
                        {
                            ProcessPendingEvents();
                            child = children.Current;
                            childCount++;

                            if (IsProgressCanceled(progress))
                                return false;
                            if (IsCanceledForOptimization)
                                return false;

                            // After this call, isVisible holds the child's visibility, which
                            // drives hiddenChildCount.
                            FindItemsRecursive(ref progress, ref child, ref coloredItems, ref remainingTries,
                                ref isVisible, useColors, onlyColored);
                            if (!isVisible)
                                hiddenChildCount++;
                        }

                        // Only the enumerator and the last child handle are disposed here.
                        if (children != null)
                            DisposeEnumerator(children);
                        if (NativeHandleNotEquals(child, null))
                            DisposeNativeHandle(child);

                        // Visible as long as at least one child is visible
                        _isItemVisible = hiddenChildCount != childCount;
                    }

                    if (_isItemVisible && HasItemGeometry(item))
                    {
                        _itemToGetGuidFrom = item;
                        _itemGuid = string.Empty;
                        // Without useColors the key is empty, so with onlyColored set no entry
                        // passes the filter below.
                        var colorKey = useColors ? (string)PassThroughValue(item) : string.Empty;

                        // Walk up the tree until an item provides a guid
                        while (IsEmptyString(_itemGuid) && NativeHandleNotEquals(_itemToGetGuidFrom, null))
                        {
                            ProcessPendingEvents();
                            _itemGuid = (string)PassThroughObject(_itemToGetGuidFrom);
                            if (IsEmptyString(_itemGuid))
                            {
                                _itemToGetGuidFrom = (ModelItem)GetParentItem(_itemToGetGuidFrom);
                                continue;
                            }

                            // Once TryGetIfcGuid succeeds in this call, it keeps being tried
                            // regardless of the budget; before that, each failure spends one try
                            // from the per-model budget.
                            if (isGuidFound || remainingTries > 0L)
                            {
                                if (TryGetIfcGuid(_itemToGetGuidFrom, ref _itemGuid))
                                    isGuidFound = true;
                                else
                                    remainingTries = remainingTries - 1L;
                            }

                            // Without onlyColored every found guid is added; with it, only items
                            // that have a non-empty color key.
                            if (!onlyColored || !IsEmptyString(colorKey))
                            {
                                // The counter and ReleaseHandle advance only when Add reports a
                                // new entry, so repeated pairs are counted once.
                                if (coloredItems.Add(new ColoredBcfItem(_itemGuid, colorKey)))
                                {
                                    _itemsFoundCount++;
                                    ReleaseHandle(_itemsFoundCount);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception is handed to ReleaseHandle and swallowed, and the method still
                // returns true with whatever visibility was last set.
                ReleaseHandle(exception);
            }

            ProcessPendingEvents();
            // Visibility is reported through the ref parameter so the parent's loop can count
            // hidden children.
            isVisible = _isItemVisible;
            return true;
        }
    }
}
