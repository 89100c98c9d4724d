/*
 * Gathers the model components to store with a BCF viewpoint, and keeps a per-model cache of item
 * GUIDs for faster item lookup. CollectComponentsForViewpoint chooses colored and/or selected
 * items according to the configured link option, counts them, may stop or ask the user when the
 * count is large, calls FlushState, and then hands the sets to ApplyColoredItems. The cache lives
 * in the static mceList. GetChangedModelGuids compares mceList with the models from GetAllModels,
 * drops entries for removed models, and returns the model GUIDs that CacheModelEntries should
 * build next. All state is static, so every caller shares these fields.
 */
using App.Configuration;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.ComApi;
using Autodesk.Navisworks.Api.DocumentParts;
using Autodesk.Navisworks.Api.Plugins;
using BCF_Manager.Navisworks.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace App.ComInterop
{
    #region managers
    internal partial class ColoredItemFinder
    {
        #region Variables
        public static bool isModelCollectionChanged = false;
        /// <summary>
        /// One entry per model, added by CacheModelEntries and removed by RemoveCacheEntries, which
        /// are both driven by the GUID set from GetChangedModelGuids.
        /// </summary>
        public static List<ModelCacheEntry> mceList = new List<ModelCacheEntry>();

       

        public static List<Tuple<SavedViewpoint, String>> vpWithTopNameCollection = new List<Tuple<SavedViewpoint, String>>();
        #endregion

        #region methods
        private const int NUMBER_OF_SECTION_PLANES = 6;
        /// <summary>
        /// Set and cleared only by the Begin/End import pairs further down, so callers must pair
        /// each Begin with its End.
        /// </summary>
        private static bool _importingFromClashDetective = false;
        private static bool _importingFromSavedViewpoints = false;



        private static string _itemGuid;
        private static ModelItem _itemToGetGuidFrom;
        private static bool _isItemVisible;
        private static bool _optimize;
        private static int _amountOfTimesRecursiveCalled = 0;

        /// <summary>
        /// This variable remembers the amount of total found items, when components are collected.
        /// <para> This is important for knowing if the user of the plugin accidentally selects loads of items that take ages to save. </para>
        /// </summary>
        private static uint _itemsFoundCount = 0;

        /// <summary>
        /// Reset to false at the start of every CollectComponentsForViewpoint call.
        /// </summary>
        public static bool IsCanceledForOptimization;

        /// <summary>
        /// Collects the components that are stored with the given viewpoint, depending on the link option.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CollectComponentsForViewpoint(ref AttachmentLibrary.Viewpoint2 viewpoint, bool optimize, bool forceAllIncluded)
        {
            // Stays false only when components were collected, the save went ahead, and
            // ApplyColoredItems failed.
            bool result = false;
            bool saveSelected = false;
            bool nothingCollected = false;
            bool proceed;
            uint componentsToSaveCount;

            // Per-call state is reset before any collector runs, because _itemsFoundCount is read
            // after collection as the total of found components.
            IsCanceledForOptimization = false;
            _optimize = optimize;
            _itemsFoundCount = 0;

            HashSet<ColoredBcfItem> selectedItems = new HashSet<ColoredBcfItem>();
            HashSet<ColoredBcfItem> coloredItems = new HashSet<ColoredBcfItem>();

            // Three link options. Visible collects colored items and, if configured, the selection
            // into a separate set. Selected puts the selection into coloredItems itself. None
            // collects colored items only when forceAllIncluded is set. An unknown option leaves
            // both sets empty without marking nothing collected.
            if (AppConfiguration.sLinkObjects == AppConfiguration.COMPONENT_OPTION_VISIBLE)
            {
                if (!CollectColoredItems(out coloredItems, forceAllIncluded, false))
                {
                    nothingCollected = true;
                }
                else if (AppConfiguration.bSaveSelected && !AnalyzeSelection(ref selectedItems, forceAllIncluded))
                {
                    nothingCollected = true;
                }
            }
            else if (AppConfiguration.sLinkObjects == AppConfiguration.COMPONENT_OPTION_SELECTED)
            {
                // Under the selected option the selection is the main set, so saveSelected follows
                // the configuration only here; the other options pass false.
                if (!AnalyzeSelection(ref coloredItems, forceAllIncluded))
                {
                    nothingCollected = true;
                }
                saveSelected = AppConfiguration.bSaveSelected;
            }
            else if (AppConfiguration.sLinkObjects == AppConfiguration.COMPONENT_OPTION_NONE)
            {
                // Without forceAllIncluded the check short-circuits, coloredItems stays empty, and
                // the selection check below can still run.
                if (forceAllIncluded && !CollectColoredItems(out coloredItems, forceAllIncluded, true))
                {
                    nothingCollected = true;
                }
                // The selection is analysed only if the colored collection has not already failed.
                if (!nothingCollected && AppConfiguration.bSaveSelected && !AnalyzeSelection(ref selectedItems, forceAllIncluded))
                {
                    nothingCollected = true;
                }
            }

            // When nothing was collected the method returns the optimize argument itself, not
            // false.
            if (nothingCollected)
            {
                FlushState(viewpoint);
                return optimize;
            }

            proceed = true;
            // Example: with 10 found components and 2 of the selected items also among the colored
            // ones, the loop brings the count down to 8.
            componentsToSaveCount = _itemsFoundCount;

            // selected items that are already part of the colored items are not counted twice
            foreach (ColoredBcfItem item in selectedItems)
            {
                // The probe carries only the IfcGuid with an empty second value, so a match
                // depends on how ColoredBcfItem defines equality.
                if (coloredItems.Contains(new ColoredBcfItem(item.IfcGuid, String.Empty)))
                {
                    componentsToSaveCount--;
                }
            }

            // The checks are tiered. Exceeding the upper limit or the GetHandleValue figure shows
            // a notice and blocks the save. Otherwise, exceeding the warn limit or the
            // GetItemCount figure asks a Yes/No question, and No blocks the save. Example: with
            // limits of 5000 and 1000 and a count of 2000, only the question appears, unless the
            // model-based figures are lower.
            if (AppConfiguration.bAskSaveManyComponents)
            {
                // if more than x components and "ask bevor saving" activated
                if (componentsToSaveCount > AppConfiguration.uiNrComponentsToSaveUpperLimit
                    || componentsToSaveCount > GetHandleValue(AppConfiguration.mDataModel))
                {
                    // inform user
                    ShowMessageBox(GetLocalizedText(AppConfiguration.TEXT_TOO_MANY_ELEMENTS_TO_VIEWPOINT), GetLocalizedStringById(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    proceed = false;
                }
                else if ((componentsToSaveCount > AppConfiguration.uiNrComponentsToSaveWarnLimit
                          || componentsToSaveCount > GetItemCount(AppConfiguration.mDataModel))
                         && ShowMessageBox(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_ALL_ELEMENTS_TO_VIEWPOINT, new object[] { GetLocalizedText(AppConfiguration.GUI_NO) }), GetLocalizedStringById(16092), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // ask if user wants to save so many components
                    proceed = false;
                }
            }

            // FlushState runs before applying, whether or not the save proceeds; after a failed
            // apply it runs a second time.
            FlushState(viewpoint);

            // A blocked or declined save still returns true. The last argument passed to
            // ApplyColoredItems is false only for the none link option.
            if (!proceed)
            {
                result = true;
            }
            else if (ApplyColoredItems(componentsToSaveCount, coloredItems, selectedItems, saveSelected, ref viewpoint, forceAllIncluded, AppConfiguration.sLinkObjects != AppConfiguration.COMPONENT_OPTION_NONE))
            {
                result = true;
            }
            else
            {
                FlushState(viewpoint);
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Subscribes to changes of the current Autodesk.Navisworks.Api.Application.ActiveDocument's model collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SubscribeToModelCollectionChanges()
        {
            // subscribe to an event that checks for changes of the current documents model collection
            ((DocumentModels)GetDocumentModels(GetActiveDocument())).CollectionChanged += OnModelCollectionChanged;
        }


        /// <summary>
        /// Fills the modelCache with the guid of the component and its ifc guid.
        /// Commonly used for faster access to items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CacheModelEntries(HashSet<Guid> modelGuids)
        {
            // used to throttle progress updates
            Stopwatch sw = new Stopwatch();
            // The stopwatch throttles progress reports to at most one per second, however many
            // models there are.
            sw.Start();


            bool createdCacheForAllModels = false;
            
            // These handlers are attached only while caching runs and are detached before
            // returning.
            Autodesk.Navisworks.Api.Application.ProgressBeginning  += ClearStatus;
            Autodesk.Navisworks.Api.Application.ProgressUpdating    += UpdateModelsProgress;
            Autodesk.Navisworks.Api.Application.ProgressEnded       += FinishOperation;

            Model model = null;
            Progress progress = Autodesk.Navisworks.Api.Application.BeginProgress(PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_CACHE_MODELS));

            // GetAllModels flattens nested models, so count can exceed the document's top-level
            // model count.
            List<Model> jsonModels = GetAllModels();
            for (int i = 0, count = jsonModels.Count; i < count; i++)
            {
                try
                {
                    if (sw.ElapsedMilliseconds > 1000)
                    {
                        // Example: at i = 4 with count = 10, the fraction reported is 0.5.
                        ReportProgress(progress, ((i + 1.0) / count));
                        sw.Restart();
                    }

                    // Cancelling stops the loop, and the remaining models get no cache entry.
                    if (progress.IsCanceled)
                    {
                        break;
                    }
                    model = jsonModels[i];

                    // check if model cache entry needed for this model
                    if (modelGuids.Contains(model.Guid))
                    {
                        ModelItemCollection micoll = SearchModelItems(model);
                        // GUIDs and Indices start as null and are filled once every item has been
                        // processed.
                        ModelCacheEntry mce = new ModelCacheEntry(model.Guid, null, null, micoll);

                        // data: MICoLL
                        ModelItemCollection micol = mce.MICollection;

                        // pre-calc/init
                        int micolCount = micol.Count;
                        Guid[] ifcGuids = new Guid[micolCount];
                        int[] ind = new int[micolCount];

                        // Attempt budget: items missing the IFC property use up one attempt each
                        // until one item has the property.
                        long maxTryElementCategoryCount = AppConfiguration.iMaxTryElementCategoryCount;
                        
                        bool alreadyFoundIfcGuid = false;

                        // for each micol
                        for (var mcolInd = 0; mcolInd < micolCount; mcolInd++)
                        {
                            string ifcGuidStr = "";

                            // will try at most maxTryElementCategoryCount items to find one containing an ifc guid,
                            // then will process all items and add ifcguids to cache if containing a guid
                            bool checkForIfcGuidProperty = false;

                            // Once any item has the property, every later item is looked up. If
                            // the budget runs out first, no more lookups happen. Example: with a
                            // budget of 3 and three misses in a row, every remaining item falls
                            // back to InstanceGuid without a lookup.
                            if (alreadyFoundIfcGuid || maxTryElementCategoryCount > 0)
                            {
                                if (TryGetIfcGuid(micol[mcolInd], ref ifcGuidStr))
                                {
                                    alreadyFoundIfcGuid = true;
                                    checkForIfcGuidProperty = true;
                                }
                                else
                                {
                                    maxTryElementCategoryCount--;
                                }
                            }



                            // add a new entry if attribute found
                            if ((checkForIfcGuidProperty))
                            {
                                ifcGuids[mcolInd] = BCF.IfcGuid.FromIfcGUID(ifcGuidStr);
                            }
                            else
                            {
                                // Items without a usable IFC value are keyed by their instance
                                // GUID, so every slot gets a key.
                                ifcGuids[mcolInd] = micol[mcolInd].InstanceGuid;
                            }

                            // Records each item's original position in MICollection before
                            // sorting.
                            ind[mcolInd] = mcolInd;
                        }

                        mce.GUIDs = ifcGuids;
                        mce.Indices = ind;

                        // Array.Sort reorders Indices in step with the GUID keys, so afterwards
                        // Indices[k] is the MICollection position of the item whose GUID is
                        // GUIDs[k].
                        Array.Sort(mce.GUIDs, mce.Indices);

                        // add entry to model cache
                        mceList.Add(mce);
                    }

                }
                catch (Exception e)
                {
                    // A failing model is reported and skipped without an entry, and the loop
                    // continues with the next model.
                    AppConfiguration.ResetState(e);
                }
            }


            if (progress.IsCanceled)
            {
                // After a cancel, success means mceList holds as many entries as GetAllModels
                // returned; entries from earlier calls count toward that total.
                if (mceList.Count == jsonModels.Count)
                {
                    ReportProgress(progress, 1);
                    createdCacheForAllModels = true;
                }
                else
                {
                    createdCacheForAllModels = false;
                }


                // EndProgress is called only while the progress handle is still live.
                if ((NativeHandle)progress != (NativeHandle)null
                    &&
                    !((NativeHandle)progress).IsDisposed)
                {
                    Autodesk.Navisworks.Api.Application.EndProgress();
                }
            }
            else
            {
                ReportProgress(progress, 1);

                if ((NativeHandle)progress != (NativeHandle)null
                    &&
                    !((NativeHandle)progress).IsDisposed)
                {
                    Autodesk.Navisworks.Api.Application.EndProgress();
                }

                // A run that was not cancelled reports success even if some models failed inside
                // the loop.
                createdCacheForAllModels = true;
            }

            Autodesk.Navisworks.Api.Application.ProgressBeginning   -= ClearStatus;
            Autodesk.Navisworks.Api.Application.ProgressUpdating    -= UpdateModelsProgress;
            Autodesk.Navisworks.Api.Application.ProgressEnded       -= FinishOperation;


            return createdCacheForAllModels;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool TryGetIfcGuid(object item, ref string ifcGuid)
        {
            bool found = false;
            // Looks the property up by two localized display names, given as string ids.
            DataProperty property = (DataProperty)FindPropertyByDisplayName2(GetPropertyCategories(item), GetLocalizedStringById(89636), GetLocalizedStringById(89654));

            // The value must be longer than 14 characters. The first 14 are dropped and the rest
            // is returned, so a 20-character value yields its last 6 characters.
            if (property != null && GetDataPropertyValue(property).ToString().Length > 14)
            {
                ifcGuid = GetDataPropertyValue(property).ToString().Substring(14);
                found = true;
            }

            return found;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3D ReadZAxisVector(object rotation)
        {
            // Combines the rotation with a fixed Rotation3D whose third component is 1;
            // ReadYAxisVector differs only in setting the second component instead.
            return (Vector3D)ConcatenateObjects(rotation, new Rotation3D(0, 0, 1, 0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector3D ReadYAxisVector(object rotation)
        {
            return (Vector3D)ConcatenateObjects(rotation, new Rotation3D(0, 1, 0, 0));
        }


        /// <summary>
        /// Checks if the ModelCacheEntryCollection needs to be refreshed,
        /// because a model in the active document has been removed and readded again. 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HashSet<Guid> GetChangedModelGuids()
        {
            // lookup holds the current model, and its predicate is created once and then reused
            // for each model in the loop.
            ModelCacheLookup lookup = new ModelCacheLookup();

            bool        addModels       = false;
            bool        removeModels    = false;

            HashSet<Guid>      guidsToAdd      = new HashSet<Guid>();
            List<Guid>  guidsToRemove   = new List<Guid>();

            HashSet<Guid>      activeModelsGuids   = new HashSet<Guid>();
            List<Model>         jsonModels          = GetAllModels();

            lookup.model = null;
            try
            {
                // Go through all models
                for (var modelIndex = 0; modelIndex < jsonModels.Count; modelIndex++)
                {
                    lookup.model = jsonModels[modelIndex];

                    // remember every active model, and those that have no model cache entry yet
                    activeModelsGuids.Add(lookup.model.Guid);
                    // A model counts as new when no cache entry matches it.
                    if (!mceList.Any(lookup.predicate ?? (lookup.predicate = new Func<ModelCacheEntry, bool>(lookup.Matches))))
                    {
                        guidsToAdd.Add(lookup.model.Guid);
                        
                        addModels = true;
                    }
                }
                
                // Go through all entries of ModelCacheList
                // if a modelcache entry is not in the CURRENT DOCUMENT, the model has been removed
                foreach (Guid modelguid in mceList.Select(ColoredItemFinder.ColorKeySelectors.ModelGuidSelector ?? (ColoredItemFinder.ColorKeySelectors.ModelGuidSelector = new Func<ModelCacheEntry, Guid>(ColoredItemFinder.ColorKeySelectors.Instance.SelectModelGuid))))
                {
                    // Entries whose model is no longer in the document are marked for removal.
                    if (!activeModelsGuids.Contains(modelguid))
                    {
                        guidsToRemove.Add(modelguid);
                        removeModels = true;
                    }
                }

                // remove entries that correspond to the removed models, so that no MICols are in the variable anymore
                RemoveCacheEntries(guidsToRemove);

                // If nothing changed, the whole cache is cleared and every active model GUID is
                // returned, so the next CacheModelEntries rebuilds everything. Example: cache
                // {A,B} with document {B,C} drops A and returns {C}, while cache {A,B} with
                // document {A,B} is emptied and returns {A,B}.
                if (!addModels && !removeModels)
                {
                    // nothing changed: clear the cache and return all active model guids
                    RemoveCacheEntries(null);
                    guidsToAdd = activeModelsGuids;
                }
            }
            catch (Exception exeption)
            {
                // On an error, whatever GUIDs were gathered before the failure are returned.
                AppConfiguration.ResetState(exeption);
            }

            return guidsToAdd;
        }

        /// <summary>
        /// Removes all items from mceList that have modelguids in modelGuidsToDelete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveCacheEntries(List<Guid> modelGuidsToDelete)
        {

            // remove ALL entries if modelGuidsToDelete is NULL
            if (modelGuidsToDelete == null)
            {
                // Passing null clears the whole cache, unlike an empty list, which removes
                // nothing.
                mceList.Clear();
            } else // normal removal
            {
                foreach (Guid toDelete in modelGuidsToDelete)
                {
                    // Runs one RemoveAll per GUID, so a duplicate GUID in the list has no further
                    // effect.
                    mceList.RemoveAll(new Predicate<ModelCacheEntry>(new GuidMatchFilter() { toDelete = toDelete }.Matches));
                }
            }

            // A full collection and a wait for finalizers run after every call, even when nothing
            // was removed.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Collects the models of the active document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Model> GetAllModels()
        {
            List<Model> models = new List<Model>();
            
            // Go through all models of ActiveDocument
            foreach (Model m in Autodesk.Navisworks.Api.Application.ActiveDocument.Models)
            {
                // A top-level model is added itself only when CollectModels returns false for its
                // root's children; otherwise only the models CollectModels put into the list
                // represent it.
                if (!CollectModels(m.RootItem.Children, ref models))
                {     
                    models.Add(m);
                }
            }

            return models;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BeginClashDetectiveImport()
        {
            _importingFromClashDetective = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EndClashDetectiveImport()
        {
            _importingFromClashDetective = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BeginSavedViewpointImport()
        {
            _importingFromSavedViewpoints = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EndSavedViewpointImport()
        {
            _importingFromSavedViewpoints = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ImportClipPlanesFromJson()
        {
            var serializer = new JavaScriptSerializer();
            var json = (string)GetClippingPlanes2(GetActiveView(GetActiveDocument()));
            // JavaScriptSerializer maps the JSON properties onto ClipPlanesRootObject by name, and
            // the result is then passed to IsClipPlanesEnabled.
            var data = serializer.Deserialize<ClipPlanesRootObject>(json);

            return IsClipPlanesEnabled(data);
        }


    }
    #endregion
}
