/*
 * Binds managed code to the native analytics library. Two runs of parameterless externs read
 * string values exported for analytics categories and analytics events, and each of those two
 * native types also has a constructor export that returns a pointer and a delete export that takes
 * a HandleRef. Before any extern is first used, the static constructor runs WarmUp and then
 * creates three nested helpers, whose static constructors hand managed callbacks to the library's
 * registration exports. Exception callbacks do not throw: each builds an exception and parks it in
 * PendingExceptions, a per-thread slot with a process-wide counter, until GetAndClearPending
 * removes it.
 */
namespace BimcollabAnalytics {
    using System;
    using System.Runtime.InteropServices;
    
    internal partial class AnalyticsInterop {
        /// <summary>
        /// Set once by the static constructor. Creating the instance is what matters here:
        /// constructing a SwigExceptionHelper first runs that class's static constructor, which
        /// registers the exception callbacks with the native library.
        /// </summary>
        protected static SwigExceptionHelper swigExceptionHelper;

        /// <summary>
        /// Assigned after the exception helper, so the plain string callback is registered second.
        /// Creating SwigStringHelper runs its static constructor, and that constructor performs the
        /// registration.
        /// </summary>
        protected static SwigStringHelper swigStringHelper;

        /// <summary>
        /// Assigned last. Creating SwigWStringHelper runs its static constructor, which registers
        /// the wide-string callback that reads UTF-16 text from a native pointer.
        /// </summary>
        protected static SwigWStringHelper swigWStringHelper;
        
        /// <summary>
        /// Runs once per process, before the first use of any static member, including the extern
        /// methods, because an explicit static constructor makes the runtime initialize the type on
        /// first access. If anything here throws, for example DllNotFoundException from a
        /// registration export, the runtime reports TypeInitializationException. Every later access
        /// to AnalyticsInterop then fails the same way for the rest of the process. NoInlining,
        /// which every managed method here carries, keeps each body out of its callers so it shows
        /// as its own frame.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static AnalyticsInterop() {
            // WarmUp runs before any helper is built, so it has finished before the first native
            // registration export is called.
            EnsureInitialized();
            // Creating the instance triggers SwigExceptionHelper's static constructor first. That
            // constructor creates the fourteen exception delegates and passes them to the two
            // registration exports before this assignment completes.
            swigExceptionHelper = new SwigExceptionHelper();
            // Creating the instance runs SwigStringHelper's static constructor, which registers
            // CreateString once for the life of the process. Later instances do not register
            // again, because a static constructor runs only once.
            swigStringHelper = new SwigStringHelper();
            // Same pattern for wide strings: SwigWStringHelper's static constructor registers
            // CreateWString, and only after that does its instance constructor run.
            swigWStringHelper = new SwigWStringHelper();
        }
        
        /// <summary>
        /// By the time this body runs, the static constructor has finished, so the callbacks are
        /// already registered. WarmUp is called again here, once per construction on top of the
        /// static call, so it has to tolerate repeated calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AnalyticsInterop() {
            // Called before InitializeInstance so that WarmUp comes before any per-instance setup.
            // Every instance constructor in this class and its nested classes follows the same
            // order.
            EnsureInitialized();
            InitializeInstance(this);
        }

        /// <summary>
        /// Internal, so other code in the assembly can call it. It forwards to
        /// StartupHelper.WarmUp, with the same one-line body as EnsureInitialized in
        /// PendingExceptions and the two string helpers, and as InitializeStatics in
        /// SwigExceptionHelper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized() {
            global::App.Startup.StartupHelper.WarmUp();
        }
        
        /// <summary>
        /// First of the category getters. No CharSet is given, so the ANSI default applies. On each
        /// call the returned char pointer is copied into a new managed string, and the marshaller
        /// then frees the native buffer with CoTaskMemFree, which the native export has to allow
        /// for. The DLL is loaded and the export resolved at the first call, not at startup. A
        /// missing DLL raises DllNotFoundException and a missing export raises
        /// EntryPointNotFoundException.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_MyView_get")]
        public static extern string CSharp_AnalyticsCategories_MyView_get();
        
        /// <summary>
        /// Like every getter in the category and event runs, it takes no arguments and reads no
        /// managed state. Its result depends only on what the native export returns at the moment
        /// of the call.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_File_get")]
        public static extern string CSharp_AnalyticsCategories_File_get();
        
        /// <summary>
        /// Calling any extern of AnalyticsInterop first triggers the static constructor. So by the
        /// time this string is read, the exception and string callbacks are already registered with
        /// the native library.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_BIMcollab_get")]
        public static extern string CSharp_AnalyticsCategories_BIMcollab_get();
        
        /// <summary>
        /// Each call marshals a fresh managed string, so two reads of this getter give equal text
        /// in separate objects. Compare results with string equality, not by reference.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Model_get")]
        public static extern string CSharp_AnalyticsCategories_Model_get();
        
        /// <summary>
        /// The method name and the EntryPoint text are identical, but the runtime binds only by
        /// EntryPoint. Renaming the export on the native side without changing that text breaks the
        /// call at run time, not at compile time.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Properties_get")]
        public static extern string CSharp_AnalyticsCategories_Properties_get();
        
        /// <summary>
        /// Export lookup is case-sensitive, so the EntryPoint text must match the exported symbol
        /// letter for letter, including the inner capital in SmartViews.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_SmartViews_get")]
        public static extern string CSharp_AnalyticsCategories_SmartViews_get();
        
        /// <summary>
        /// If the export returns a null pointer, the marshaller yields null, not an empty string.
        /// Callers that use a result as a dictionary key or format it should allow for null.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_ClashRules_get")]
        public static extern string CSharp_AnalyticsCategories_ClashRules_get();
        
        /// <summary>
        /// This getter does not consult PendingExceptions after the native call. An exception
        /// parked by a native callback during the call stays pending on this thread until
        /// GetAndClearPending removes it.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_ShowHide_get")]
        public static extern string CSharp_AnalyticsCategories_ShowHide_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_AnnotationProperties_get")]
        public static extern string CSharp_AnalyticsCategories_AnnotationProperties_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_ChangeColor_get")]
        public static extern string CSharp_AnalyticsCategories_ChangeColor_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Sectioning_get")]
        public static extern string CSharp_AnalyticsCategories_Sectioning_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Navigation_get")]
        public static extern string CSharp_AnalyticsCategories_Navigation_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_ThreeDWindow_get")]
        public static extern string CSharp_AnalyticsCategories_ThreeDWindow_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Annotations_get")]
        public static extern string CSharp_AnalyticsCategories_Annotations_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_ClashView_get")]
        public static extern string CSharp_AnalyticsCategories_ClashView_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_ClashGroup_get")]
        public static extern string CSharp_AnalyticsCategories_ClashGroup_get();
        
        /// <summary>
        /// The category run and the event run each have a Search getter. They bind to different
        /// exports, so the two values are read independently and need not be equal.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Search_get")]
        public static extern string CSharp_AnalyticsCategories_Search_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_SpaceMouse_get")]
        public static extern string CSharp_AnalyticsCategories_SpaceMouse_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Feedback_get")]
        public static extern string CSharp_AnalyticsCategories_Feedback_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_IssueManagement_get")]
        public static extern string CSharp_AnalyticsCategories_IssueManagement_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Extra_get")]
        public static extern string CSharp_AnalyticsCategories_Extra_get();
        
        /// <summary>
        /// Help also appears in both runs. This one binds to the categories export, and the event
        /// getter of the same suffix reads a separate value.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Help_get")]
        public static extern string CSharp_AnalyticsCategories_Help_get();
        
        /// <summary>
        /// Miscellaneous, System and Uncategorized are three separate exports. Nothing on the
        /// managed side maps one onto another or chooses among them, so that choice rests with the
        /// caller.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Miscellaneous_get")]
        public static extern string CSharp_AnalyticsCategories_Miscellaneous_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_System_get")]
        public static extern string CSharp_AnalyticsCategories_System_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_CDE_get")]
        public static extern string CSharp_AnalyticsCategories_CDE_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Uncategorized_get")]
        public static extern string CSharp_AnalyticsCategories_Uncategorized_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Offline_get")]
        public static extern string CSharp_AnalyticsCategories_Offline_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_IssueComments_get")]
        public static extern string CSharp_AnalyticsCategories_IssueComments_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_IssueDetails_get")]
        public static extern string CSharp_AnalyticsCategories_IssueDetails_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Settings_get")]
        public static extern string CSharp_AnalyticsCategories_Settings_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_IssueFilter_get")]
        public static extern string CSharp_AnalyticsCategories_IssueFilter_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_IssueView_get")]
        public static extern string CSharp_AnalyticsCategories_IssueView_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_RevitSpecific_get")]
        public static extern string CSharp_AnalyticsCategories_RevitSpecific_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_NavisWorksSpecific_get")]
        public static extern string CSharp_AnalyticsCategories_NavisWorksSpecific_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_TeklaSpecific_get")]
        public static extern string CSharp_AnalyticsCategories_TeklaSpecific_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Nightshift_get")]
        public static extern string CSharp_AnalyticsCategories_Nightshift_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_IDS_get")]
        public static extern string CSharp_AnalyticsCategories_IDS_get();
        
        /// <summary>
        /// Last category getter. The constructor and delete exports for the native categories type
        /// follow it.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsCategories_Conflicts_get")]
        public static extern string CSharp_AnalyticsCategories_Conflicts_get();

        /// <summary>
        /// Returns a raw pointer to a native categories object. Nothing in this class wraps or
        /// tracks that pointer, so the caller holds it and decides when it reaches the delete
        /// export.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_new_AnalyticsCategories")]
        public static extern global::System.IntPtr CSharp_new_AnalyticsCategories();
        
        /// <summary>
        /// Takes a HandleRef instead of a bare IntPtr. The struct pairs the pointer with a managed
        /// wrapper object and keeps that wrapper reachable until the native call returns, so the
        /// wrapper cannot be finalized in the middle of the call.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_delete_AnalyticsCategories")]
        public static extern void CSharp_delete_AnalyticsCategories(global::System.Runtime.InteropServices.HandleRef p0);
        
        /// <summary>
        /// Event getters follow the same rules as the category getters: ANSI string marshalling
        /// with a new managed string per call, binding on first use, and no check of
        /// PendingExceptions afterwards.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Add_get")]
        public static extern string CSharp_AnalyticsEvents_Add_get();
        
        /// <summary>
        /// Set, Remove and Clear, like Add before them, are separate exports. Each call crosses
        /// into native code once and returns only its own value.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Set_get")]
        public static extern string CSharp_AnalyticsEvents_Set_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Remove_get")]
        public static extern string CSharp_AnalyticsEvents_Remove_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Clear_get")]
        public static extern string CSharp_AnalyticsEvents_Clear_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Show_get")]
        public static extern string CSharp_AnalyticsEvents_Show_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Filter_get")]
        public static extern string CSharp_AnalyticsEvents_Filter_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowWithRestDimmed_get")]
        public static extern string CSharp_AnalyticsEvents_ShowWithRestDimmed_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_HideAll_get")]
        public static extern string CSharp_AnalyticsEvents_HideAll_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Perspective_get")]
        public static extern string CSharp_AnalyticsEvents_Perspective_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Orthographic_get")]
        public static extern string CSharp_AnalyticsEvents_Orthographic_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ZoomToFit_get")]
        public static extern string CSharp_AnalyticsEvents_ZoomToFit_get();
        
        /// <summary>
        /// The section-plane getters share a name stem, but the stem plays no part in binding. Only
        /// the full EntryPoint text decides which export is called, so a typo affects that single
        /// getter.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DeleteSectionPlanes_get")]
        public static extern string CSharp_AnalyticsEvents_DeleteSectionPlanes_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowHideSectionPlanes_get")]
        public static extern string CSharp_AnalyticsEvents_ShowHideSectionPlanes_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SuspendSectionPlanes_get")]
        public static extern string CSharp_AnalyticsEvents_SuspendSectionPlanes_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Open_get")]
        public static extern string CSharp_AnalyticsEvents_Open_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Save_get")]
        public static extern string CSharp_AnalyticsEvents_Save_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SaveAs_get")]
        public static extern string CSharp_AnalyticsEvents_SaveAs_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_AddOnly_get")]
        public static extern string CSharp_AnalyticsEvents_AddOnly_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RemoveFromProject_get")]
        public static extern string CSharp_AnalyticsEvents_RemoveFromProject_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Close_get")]
        public static extern string CSharp_AnalyticsEvents_Close_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Connect_get")]
        public static extern string CSharp_AnalyticsEvents_Connect_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Synchronize_get")]
        public static extern string CSharp_AnalyticsEvents_Synchronize_get();
        
        /// <summary>
        /// Synchronize has four suffixed variants here. The suffix is part of the export name, so
        /// each variant resolves to its own entry point and a failed lookup affects only that
        /// getter.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SynchronizeBCFM_get")]
        public static extern string CSharp_AnalyticsEvents_SynchronizeBCFM_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SynchronizeSV_get")]
        public static extern string CSharp_AnalyticsEvents_SynchronizeSV_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SynchronizeCR_get")]
        public static extern string CSharp_AnalyticsEvents_SynchronizeCR_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SynchronizeIP_get")]
        public static extern string CSharp_AnalyticsEvents_SynchronizeIP_get();
        
        /// <summary>
        /// This entry point spells Andreload with a lowercase r, while the suffixed
        /// DiscardAndReload variants use an uppercase R. Because lookup is case-sensitive, each
        /// EntryPoint must keep the exact casing of its own export.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DiscardAndreload_get")]
        public static extern string CSharp_AnalyticsEvents_DiscardAndreload_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DiscardAndReloadSV_get")]
        public static extern string CSharp_AnalyticsEvents_DiscardAndReloadSV_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DiscardAndReloadCR_get")]
        public static extern string CSharp_AnalyticsEvents_DiscardAndReloadCR_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DiscardAndReloadIP_get")]
        public static extern string CSharp_AnalyticsEvents_DiscardAndReloadIP_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Load_get")]
        public static extern string CSharp_AnalyticsEvents_Load_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Unload_get")]
        public static extern string CSharp_AnalyticsEvents_Unload_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Reload_get")]
        public static extern string CSharp_AnalyticsEvents_Reload_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Update_get")]
        public static extern string CSharp_AnalyticsEvents_Update_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_AddPrefix_get")]
        public static extern string CSharp_AnalyticsEvents_AddPrefix_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_MoveAndRotate_get")]
        public static extern string CSharp_AnalyticsEvents_MoveAndRotate_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_LoadPercentageE57_get")]
        public static extern string CSharp_AnalyticsEvents_LoadPercentageE57_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowSimilar_get")]
        public static extern string CSharp_AnalyticsEvents_ShowSimilar_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_FilterSimilar_get")]
        public static extern string CSharp_AnalyticsEvents_FilterSimilar_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_HideSimilar_get")]
        public static extern string CSharp_AnalyticsEvents_HideSimilar_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowSimilarType_get")]
        public static extern string CSharp_AnalyticsEvents_ShowSimilarType_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_HideSimilarType_get")]
        public static extern string CSharp_AnalyticsEvents_HideSimilarType_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_CopyValue_get")]
        public static extern string CSharp_AnalyticsEvents_CopyValue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_CopyTable_get")]
        public static extern string CSharp_AnalyticsEvents_CopyTable_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ExportToCSV_get")]
        public static extern string CSharp_AnalyticsEvents_ExportToCSV_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Floorplan_get")]
        public static extern string CSharp_AnalyticsEvents_Floorplan_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShadedWithLines_get")]
        public static extern string CSharp_AnalyticsEvents_ShadedWithLines_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShadedWithoutLines_get")]
        public static extern string CSharp_AnalyticsEvents_ShadedWithoutLines_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Spaces_get")]
        public static extern string CSharp_AnalyticsEvents_Spaces_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Wireframes_get")]
        public static extern string CSharp_AnalyticsEvents_Wireframes_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_AutomaticFloorplan_get")]
        public static extern string CSharp_AnalyticsEvents_AutomaticFloorplan_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_FootprintOnFloorplans_get")]
        public static extern string CSharp_AnalyticsEvents_FootprintOnFloorplans_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_GridOnFloorplans_get")]
        public static extern string CSharp_AnalyticsEvents_GridOnFloorplans_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SpaceInfoOnFloorplans_get")]
        public static extern string CSharp_AnalyticsEvents_SpaceInfoOnFloorplans_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowModelOrigin_get")]
        public static extern string CSharp_AnalyticsEvents_ShowModelOrigin_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RemoveColor_get")]
        public static extern string CSharp_AnalyticsEvents_RemoveColor_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RemoveAllColors_get")]
        public static extern string CSharp_AnalyticsEvents_RemoveAllColors_get();
        
        /// <summary>
        /// Exists and Missing are read from two exports. Neither is computed here as the negation
        /// of the other.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Exists_get")]
        public static extern string CSharp_AnalyticsEvents_Exists_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Missing_get")]
        public static extern string CSharp_AnalyticsEvents_Missing_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_NPS_get")]
        public static extern string CSharp_AnalyticsEvents_NPS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Smile_get")]
        public static extern string CSharp_AnalyticsEvents_Smile_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Unknown_get")]
        public static extern string CSharp_AnalyticsEvents_Unknown_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_CaseSensitive_get")]
        public static extern string CSharp_AnalyticsEvents_CaseSensitive_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_PropertySets_get")]
        public static extern string CSharp_AnalyticsEvents_PropertySets_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Visible_get")]
        public static extern string CSharp_AnalyticsEvents_Visible_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Summary_get")]
        public static extern string CSharp_AnalyticsEvents_Summary_get();
        
        /// <summary>
        /// Names ending in CR and names ending in CRS form separate families, for example EnableCR
        /// and EnableCRS. They share only the stem and bind to different exports.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RunCR_get")]
        public static extern string CSharp_AnalyticsEvents_RunCR_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RemoveCR_get")]
        public static extern string CSharp_AnalyticsEvents_RemoveCR_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_EnableCRS_get")]
        public static extern string CSharp_AnalyticsEvents_EnableCRS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DisableCRS_get")]
        public static extern string CSharp_AnalyticsEvents_DisableCRS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_EnableCR_get")]
        public static extern string CSharp_AnalyticsEvents_EnableCR_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DisableCR_get")]
        public static extern string CSharp_AnalyticsEvents_DisableCR_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_CreateCR_get")]
        public static extern string CSharp_AnalyticsEvents_CreateCR_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_EditCR_get")]
        public static extern string CSharp_AnalyticsEvents_EditCR_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DuplicateCR_get")]
        public static extern string CSharp_AnalyticsEvents_DuplicateCR_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ReportCR_get")]
        public static extern string CSharp_AnalyticsEvents_ReportCR_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_IgnoreCR_get")]
        public static extern string CSharp_AnalyticsEvents_IgnoreCR_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_MarkAsNewCR_get")]
        public static extern string CSharp_AnalyticsEvents_MarkAsNewCR_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DuplicateCRS_get")]
        public static extern string CSharp_AnalyticsEvents_DuplicateCRS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_CreateCRS_get")]
        public static extern string CSharp_AnalyticsEvents_CreateCRS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_EditCRS_get")]
        public static extern string CSharp_AnalyticsEvents_EditCRS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RemoveCRS_get")]
        public static extern string CSharp_AnalyticsEvents_RemoveCRS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ExportCRS_get")]
        public static extern string CSharp_AnalyticsEvents_ExportCRS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ImportCRS_get")]
        public static extern string CSharp_AnalyticsEvents_ImportCRS_get();
        
        /// <summary>
        /// The SV and SVS getters follow the same pattern as CR and CRS. DuplicateSV and
        /// DuplicateSVS are two exports, and so are the Create, Edit and Remove pairs, while Export
        /// and Import exist only in the SVS form.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DuplicateSV_get")]
        public static extern string CSharp_AnalyticsEvents_DuplicateSV_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DuplicateSVS_get")]
        public static extern string CSharp_AnalyticsEvents_DuplicateSVS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_CreateSVS_get")]
        public static extern string CSharp_AnalyticsEvents_CreateSVS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_EditSVS_get")]
        public static extern string CSharp_AnalyticsEvents_EditSVS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_CreateSV_get")]
        public static extern string CSharp_AnalyticsEvents_CreateSV_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_EditSV_get")]
        public static extern string CSharp_AnalyticsEvents_EditSV_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RemoveSVS_get")]
        public static extern string CSharp_AnalyticsEvents_RemoveSVS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ExportSVS_get")]
        public static extern string CSharp_AnalyticsEvents_ExportSVS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ImportSVS_get")]
        public static extern string CSharp_AnalyticsEvents_ImportSVS_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RemoveSV_get")]
        public static extern string CSharp_AnalyticsEvents_RemoveSV_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RunSV_get")]
        public static extern string CSharp_AnalyticsEvents_RunSV_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowForMyView_get")]
        public static extern string CSharp_AnalyticsEvents_ShowForMyView_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowAll_get")]
        public static extern string CSharp_AnalyticsEvents_ShowAll_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowHideSpaces_get")]
        public static extern string CSharp_AnalyticsEvents_ShowHideSpaces_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowHideCeilings_get")]
        public static extern string CSharp_AnalyticsEvents_ShowHideCeilings_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowHideOpenings_get")]
        public static extern string CSharp_AnalyticsEvents_ShowHideOpenings_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowHideAllMEP_get")]
        public static extern string CSharp_AnalyticsEvents_ShowHideAllMEP_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RestoreView_get")]
        public static extern string CSharp_AnalyticsEvents_RestoreView_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SetTransparentOpaque_get")]
        public static extern string CSharp_AnalyticsEvents_SetTransparentOpaque_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowHideSelected_get")]
        public static extern string CSharp_AnalyticsEvents_ShowHideSelected_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_EnableOpenings_get")]
        public static extern string CSharp_AnalyticsEvents_EnableOpenings_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DisableOpenings_get")]
        public static extern string CSharp_AnalyticsEvents_DisableOpenings_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_EnableSpaces_get")]
        public static extern string CSharp_AnalyticsEvents_EnableSpaces_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DisableSpaces_get")]
        public static extern string CSharp_AnalyticsEvents_DisableSpaces_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_CreateSectionBox_get")]
        public static extern string CSharp_AnalyticsEvents_CreateSectionBox_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ZoomToArea_get")]
        public static extern string CSharp_AnalyticsEvents_ZoomToArea_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ZoomToSelection_get")]
        public static extern string CSharp_AnalyticsEvents_ZoomToSelection_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ZoomToOrigin_get")]
        public static extern string CSharp_AnalyticsEvents_ZoomToOrigin_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_OrbitMode_get")]
        public static extern string CSharp_AnalyticsEvents_OrbitMode_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_FlyMode_get")]
        public static extern string CSharp_AnalyticsEvents_FlyMode_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ViewFront_get")]
        public static extern string CSharp_AnalyticsEvents_ViewFront_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ViewBack_get")]
        public static extern string CSharp_AnalyticsEvents_ViewBack_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ViewTop_get")]
        public static extern string CSharp_AnalyticsEvents_ViewTop_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ViewBottom_get")]
        public static extern string CSharp_AnalyticsEvents_ViewBottom_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ViewLeft_get")]
        public static extern string CSharp_AnalyticsEvents_ViewLeft_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ViewRight_get")]
        public static extern string CSharp_AnalyticsEvents_ViewRight_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DeleteAnnotations_get")]
        public static extern string CSharp_AnalyticsEvents_DeleteAnnotations_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DuplicateAnnotation_get")]
        public static extern string CSharp_AnalyticsEvents_DuplicateAnnotation_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DeleteAnnotation_get")]
        public static extern string CSharp_AnalyticsEvents_DeleteAnnotation_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Dimensions_get")]
        public static extern string CSharp_AnalyticsEvents_Dimensions_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DeleteDimension_get")]
        public static extern string CSharp_AnalyticsEvents_DeleteDimension_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DeleteDimensions_get")]
        public static extern string CSharp_AnalyticsEvents_DeleteDimensions_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RotateAnnotation_get")]
        public static extern string CSharp_AnalyticsEvents_RotateAnnotation_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_FlipAnnotation_get")]
        public static extern string CSharp_AnalyticsEvents_FlipAnnotation_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_LookToPerpendicular_get")]
        public static extern string CSharp_AnalyticsEvents_LookToPerpendicular_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_CreatePlane_get")]
        public static extern string CSharp_AnalyticsEvents_CreatePlane_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_FlipSectionPlanes_get")]
        public static extern string CSharp_AnalyticsEvents_FlipSectionPlanes_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Line_get")]
        public static extern string CSharp_AnalyticsEvents_Line_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Arrow_get")]
        public static extern string CSharp_AnalyticsEvents_Arrow_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Ellipse_get")]
        public static extern string CSharp_AnalyticsEvents_Ellipse_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Cloud_get")]
        public static extern string CSharp_AnalyticsEvents_Cloud_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Rectangle_get")]
        public static extern string CSharp_AnalyticsEvents_Rectangle_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Text_get")]
        public static extern string CSharp_AnalyticsEvents_Text_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_PropertyStamp_get")]
        public static extern string CSharp_AnalyticsEvents_PropertyStamp_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Arrowhead_get")]
        public static extern string CSharp_AnalyticsEvents_Arrowhead_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ArchitecturalTick_get")]
        public static extern string CSharp_AnalyticsEvents_ArchitecturalTick_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Solid_get")]
        public static extern string CSharp_AnalyticsEvents_Solid_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Dashed_get")]
        public static extern string CSharp_AnalyticsEvents_Dashed_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_End_get")]
        public static extern string CSharp_AnalyticsEvents_End_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Start_get")]
        public static extern string CSharp_AnalyticsEvents_Start_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Both_get")]
        public static extern string CSharp_AnalyticsEvents_Both_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Hairline_get")]
        public static extern string CSharp_AnalyticsEvents_Hairline_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Thin_get")]
        public static extern string CSharp_AnalyticsEvents_Thin_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Average_get")]
        public static extern string CSharp_AnalyticsEvents_Average_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Thick_get")]
        public static extern string CSharp_AnalyticsEvents_Thick_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Bold_get")]
        public static extern string CSharp_AnalyticsEvents_Bold_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Fat_get")]
        public static extern string CSharp_AnalyticsEvents_Fat_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Regular_get")]
        public static extern string CSharp_AnalyticsEvents_Regular_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Selected_get")]
        public static extern string CSharp_AnalyticsEvents_Selected_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Schematic_get")]
        public static extern string CSharp_AnalyticsEvents_Schematic_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SectionBox_get")]
        public static extern string CSharp_AnalyticsEvents_SectionBox_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_NoSectionBox_get")]
        public static extern string CSharp_AnalyticsEvents_NoSectionBox_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_FloorPlans_get")]
        public static extern string CSharp_AnalyticsEvents_FloorPlans_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_NoFloorPlans_get")]
        public static extern string CSharp_AnalyticsEvents_NoFloorPlans_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SetClashGrouping_get")]
        public static extern string CSharp_AnalyticsEvents_SetClashGrouping_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_PropertyStampSettings_get")]
        public static extern string CSharp_AnalyticsEvents_PropertyStampSettings_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_OpenBCF_get")]
        public static extern string CSharp_AnalyticsEvents_OpenBCF_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SaveBCF_get")]
        public static extern string CSharp_AnalyticsEvents_SaveBCF_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_NewOfflineProject_get")]
        public static extern string CSharp_AnalyticsEvents_NewOfflineProject_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_CreateIssue_get")]
        public static extern string CSharp_AnalyticsEvents_CreateIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_EditIssue_get")]
        public static extern string CSharp_AnalyticsEvents_EditIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_AddComment_get")]
        public static extern string CSharp_AnalyticsEvents_AddComment_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_EditComment_get")]
        public static extern string CSharp_AnalyticsEvents_EditComment_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RemoveComment_get")]
        public static extern string CSharp_AnalyticsEvents_RemoveComment_get();
        
        /// <summary>
        /// ResolveIssue, ResolveAndCloseIssue, CloseIssue, ReactivateIssue and ReopenIssue each
        /// have a Quick-prefixed counterpart near the end of the event run, while ApproveIssue and
        /// RejectIssue do not. The two forms are separate exports.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ResolveIssue_get")]
        public static extern string CSharp_AnalyticsEvents_ResolveIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ResolveAndCloseIssue_get")]
        public static extern string CSharp_AnalyticsEvents_ResolveAndCloseIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_CloseIssue_get")]
        public static extern string CSharp_AnalyticsEvents_CloseIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ReactivateIssue_get")]
        public static extern string CSharp_AnalyticsEvents_ReactivateIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ReopenIssue_get")]
        public static extern string CSharp_AnalyticsEvents_ReopenIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ApproveIssue_get")]
        public static extern string CSharp_AnalyticsEvents_ApproveIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RejectIssue_get")]
        public static extern string CSharp_AnalyticsEvents_RejectIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_RemoveIssue_get")]
        public static extern string CSharp_AnalyticsEvents_RemoveIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SetFavorite_get")]
        public static extern string CSharp_AnalyticsEvents_SetFavorite_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_BatchGenerateIssues_get")]
        public static extern string CSharp_AnalyticsEvents_BatchGenerateIssues_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ZoomToIssue_get")]
        public static extern string CSharp_AnalyticsEvents_ZoomToIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowAboutDialog_get")]
        public static extern string CSharp_AnalyticsEvents_ShowAboutDialog_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowSettingsDialog_get")]
        public static extern string CSharp_AnalyticsEvents_ShowSettingsDialog_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowHelp_get")]
        public static extern string CSharp_AnalyticsEvents_ShowHelp_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowColophon_get")]
        public static extern string CSharp_AnalyticsEvents_ShowColophon_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_GetPro_get")]
        public static extern string CSharp_AnalyticsEvents_GetPro_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_UpdateCheck_get")]
        public static extern string CSharp_AnalyticsEvents_UpdateCheck_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_UpdateNow_get")]
        public static extern string CSharp_AnalyticsEvents_UpdateNow_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_UpdateRemind_get")]
        public static extern string CSharp_AnalyticsEvents_UpdateRemind_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_UpdateSkip_get")]
        public static extern string CSharp_AnalyticsEvents_UpdateSkip_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_UpdateErrorMessage_get")]
        public static extern string CSharp_AnalyticsEvents_UpdateErrorMessage_get();
        
        /// <summary>
        /// The Smile-prefixed getters are exports of their own, separate from the bare Smile
        /// getter. None of them is derived from another on the managed side.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SmileClashDetection_get")]
        public static extern string CSharp_AnalyticsEvents_SmileClashDetection_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SmileIssueManagement_get")]
        public static extern string CSharp_AnalyticsEvents_SmileIssueManagement_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SmileSmartViews_get")]
        public static extern string CSharp_AnalyticsEvents_SmileSmartViews_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SmileSectioningTool_get")]
        public static extern string CSharp_AnalyticsEvents_SmileSectioningTool_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SmileDimensioningTool_get")]
        public static extern string CSharp_AnalyticsEvents_SmileDimensioningTool_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SmilePerformance_get")]
        public static extern string CSharp_AnalyticsEvents_SmilePerformance_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DropboxExists_get")]
        public static extern string CSharp_AnalyticsEvents_DropboxExists_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ViewInBIMcollab_get")]
        public static extern string CSharp_AnalyticsEvents_ViewInBIMcollab_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ReloadIssue_get")]
        public static extern string CSharp_AnalyticsEvents_ReloadIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_PublishNow_get")]
        public static extern string CSharp_AnalyticsEvents_PublishNow_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_PutOnHold_get")]
        public static extern string CSharp_AnalyticsEvents_PutOnHold_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_AllowToPublish_get")]
        public static extern string CSharp_AnalyticsEvents_AllowToPublish_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_DiscardAndReloadBCFM_get")]
        public static extern string CSharp_AnalyticsEvents_DiscardAndReloadBCFM_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowViewPointInfoDialog_get")]
        public static extern string CSharp_AnalyticsEvents_ShowViewPointInfoDialog_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowZoomSnapshotDialog_get")]
        public static extern string CSharp_AnalyticsEvents_ShowZoomSnapshotDialog_get();
        
        /// <summary>
        /// Enabled and Disabled getters come in pairs for QuickZoom, UseOverrideColors,
        /// FilterFavorite, KeepProjectionMode, StayInOrtho and SmartZoom. Each side of every pair
        /// is its own export.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_QuickZoomEnabled_get")]
        public static extern string CSharp_AnalyticsEvents_QuickZoomEnabled_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_QuickZoomDisabled_get")]
        public static extern string CSharp_AnalyticsEvents_QuickZoomDisabled_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_UseOverrideColorsEnabled_get")]
        public static extern string CSharp_AnalyticsEvents_UseOverrideColorsEnabled_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_UseOverrideColorsDisabled_get")]
        public static extern string CSharp_AnalyticsEvents_UseOverrideColorsDisabled_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ShowIssueFilterDialog_get")]
        public static extern string CSharp_AnalyticsEvents_ShowIssueFilterDialog_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_FilterFavoriteEnabled_get")]
        public static extern string CSharp_AnalyticsEvents_FilterFavoriteEnabled_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_FilterFavoriteDisabled_get")]
        public static extern string CSharp_AnalyticsEvents_FilterFavoriteDisabled_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ResetFilter_get")]
        public static extern string CSharp_AnalyticsEvents_ResetFilter_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SaveFilter_get")]
        public static extern string CSharp_AnalyticsEvents_SaveFilter_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SavedFilterSelected_get")]
        public static extern string CSharp_AnalyticsEvents_SavedFilterSelected_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ListView_get")]
        public static extern string CSharp_AnalyticsEvents_ListView_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SmallTile_get")]
        public static extern string CSharp_AnalyticsEvents_SmallTile_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_MediumTile_get")]
        public static extern string CSharp_AnalyticsEvents_MediumTile_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_LargeTile_get")]
        public static extern string CSharp_AnalyticsEvents_LargeTile_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ImportIssues_get")]
        public static extern string CSharp_AnalyticsEvents_ImportIssues_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_KeepProjectionModeEnabled_get")]
        public static extern string CSharp_AnalyticsEvents_KeepProjectionModeEnabled_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_KeepProjectionModeDisabled_get")]
        public static extern string CSharp_AnalyticsEvents_KeepProjectionModeDisabled_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_StayInOrthoEnabled_get")]
        public static extern string CSharp_AnalyticsEvents_StayInOrthoEnabled_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_StayInOrthoDisabled_get")]
        public static extern string CSharp_AnalyticsEvents_StayInOrthoDisabled_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_BIMcollabLogo_get")]
        public static extern string CSharp_AnalyticsEvents_BIMcollabLogo_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Info_get")]
        public static extern string CSharp_AnalyticsEvents_Info_get();
        
        /// <summary>
        /// Shares the Help suffix with a category getter but binds to the events export, so the two
        /// strings are read separately.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Help_get")]
        public static extern string CSharp_AnalyticsEvents_Help_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_FreeAccount_get")]
        public static extern string CSharp_AnalyticsEvents_FreeAccount_get();
        
        /// <summary>
        /// Like Help, this Search getter reads the events export, not the categories export of the
        /// same suffix.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Search_get")]
        public static extern string CSharp_AnalyticsEvents_Search_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_Report_get")]
        public static extern string CSharp_AnalyticsEvents_Report_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_UpdateSmartIssues_get")]
        public static extern string CSharp_AnalyticsEvents_UpdateSmartIssues_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_AutoSyncOn_get")]
        public static extern string CSharp_AnalyticsEvents_AutoSyncOn_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_AutoSyncOff_get")]
        public static extern string CSharp_AnalyticsEvents_AutoSyncOff_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_PaletteOpened_get")]
        public static extern string CSharp_AnalyticsEvents_PaletteOpened_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_PaletteFilteredTextSearch_get")]
        public static extern string CSharp_AnalyticsEvents_PaletteFilteredTextSearch_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_PaletteFilteredModelSelection_get")]
        public static extern string CSharp_AnalyticsEvents_PaletteFilteredModelSelection_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SharedCoordinatesOption_get")]
        public static extern string CSharp_AnalyticsEvents_SharedCoordinatesOption_get();

        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_FilterDialogApproval_get")]
        public static extern string CSharp_AnalyticsEvents_FilterDialogApproval_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_FilterDialogOperators_get")]
        public static extern string CSharp_AnalyticsEvents_FilterDialogOperators_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_ProjectBasePoint_get")]
        public static extern string CSharp_AnalyticsEvents_ProjectBasePoint_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SurveyBasePoint_get")]
        public static extern string CSharp_AnalyticsEvents_SurveyBasePoint_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SetViewpointAsDefault_get")]
        public static extern string CSharp_AnalyticsEvents_SetViewpointAsDefault_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SmartZoomEnabled_get")]
        public static extern string CSharp_AnalyticsEvents_SmartZoomEnabled_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SmartZoomDisabled_get")]
        public static extern string CSharp_AnalyticsEvents_SmartZoomDisabled_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_CustomHeaderColumnUsed_get")]
        public static extern string CSharp_AnalyticsEvents_CustomHeaderColumnUsed_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_QuickCommentSent_get")]
        public static extern string CSharp_AnalyticsEvents_QuickCommentSent_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_IssueDetailsTabHeader_get")]
        public static extern string CSharp_AnalyticsEvents_IssueDetailsTabHeader_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_AutomaticSwitchToIssueDetailsTab_get")]
        public static extern string CSharp_AnalyticsEvents_AutomaticSwitchToIssueDetailsTab_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_CommentsTabHeader_get")]
        public static extern string CSharp_AnalyticsEvents_CommentsTabHeader_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_NotifyIsUsed_get")]
        public static extern string CSharp_AnalyticsEvents_NotifyIsUsed_get();
        
        /// <summary>
        /// SmartZoomSelected, FullZoomSelected and QuickZoomSelected are separate from the
        /// SmartZoom and QuickZoom Enabled and Disabled getters. Each name maps to its own export.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_SmartZoomSelected_get")]
        public static extern string CSharp_AnalyticsEvents_SmartZoomSelected_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_FullZoomSelected_get")]
        public static extern string CSharp_AnalyticsEvents_FullZoomSelected_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_QuickZoomSelected_get")]
        public static extern string CSharp_AnalyticsEvents_QuickZoomSelected_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_QuickResolveIssue_get")]
        public static extern string CSharp_AnalyticsEvents_QuickResolveIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_QuickResolveAndCloseIssue_get")]
        public static extern string CSharp_AnalyticsEvents_QuickResolveAndCloseIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_QuickCloseIssue_get")]
        public static extern string CSharp_AnalyticsEvents_QuickCloseIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_QuickReactivateIssue_get")]
        public static extern string CSharp_AnalyticsEvents_QuickReactivateIssue_get();
        
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_QuickReopenIssue_get")]
        public static extern string CSharp_AnalyticsEvents_QuickReopenIssue_get();
        
        /// <summary>
        /// QuickAssignTo has no counterpart without the Quick prefix among the event getters.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_AnalyticsEvents_QuickAssignTo_get")]
        public static extern string CSharp_AnalyticsEvents_QuickAssignTo_get();
        
        /// <summary>
        /// Returns a raw pointer to a native events object, as the categories constructor export
        /// does. The pointer is not wrapped or tracked here.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_new_AnalyticsEvents")]
        public static extern global::System.IntPtr CSharp_new_AnalyticsEvents();
        
        /// <summary>
        /// Same HandleRef contract as the categories delete export: the wrapper object inside the
        /// HandleRef stays reachable until this native call returns.
        /// </summary>
        [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_delete_AnalyticsEvents")]
        public static extern void CSharp_delete_AnalyticsEvents(global::System.Runtime.InteropServices.HandleRef p0);

        protected partial class SwigExceptionHelper {
            /// <summary>
            /// Receives the eleven ExceptionCallback delegates in a single call. The parameters are
            /// positional, so the argument order in the static constructor is the only link between
            /// each delegate and the native slot it fills. Swapping two arguments would make the
            /// library raise the wrong exception type.
            /// </summary>
            [DllImport("BIMcollab.Analytics.dll", EntryPoint="SWIGRegisterExceptionCallbacks_AnalyticsData")]
            public static extern void SWIGRegisterExceptionCallbacks_AnalyticsData(SwigExceptionHelper.ExceptionCallback p0, SwigExceptionHelper.ExceptionCallback p1, SwigExceptionHelper.ExceptionCallback p2, SwigExceptionHelper.ExceptionCallback p3, SwigExceptionHelper.ExceptionCallback p4, SwigExceptionHelper.ExceptionCallback p5, SwigExceptionHelper.ExceptionCallback p6, SwigExceptionHelper.ExceptionCallback p7, SwigExceptionHelper.ExceptionCallback p8, SwigExceptionHelper.ExceptionCallback p9, SwigExceptionHelper.ExceptionCallback p10);

            /// <summary>
            /// Registers the three callbacks that also carry a parameter name, again matched by
            /// position: argument, argument-null, then argument-out-of-range.
            /// </summary>
            [DllImport("BIMcollab.Analytics.dll", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_AnalyticsData")]
            public static extern void SWIGRegisterExceptionArgumentCallbacks_AnalyticsData(SwigExceptionHelper.ArgumentExceptionCallback p0, SwigExceptionHelper.ArgumentExceptionCallback p1, SwigExceptionHelper.ArgumentExceptionCallback p2);

            /// <summary>
            /// Each delegate handed to native code is kept in a static field for the life of the
            /// process. Native code holds only a function pointer, which does not keep a delegate
            /// alive. If the delegate were collected, a later native call through that pointer
            /// would fail.
            /// </summary>
            private static SwigExceptionHelper.ExceptionCallback applicationDelegate;

            private static SwigExceptionHelper.ExceptionCallback arithmeticDelegate;

            private static SwigExceptionHelper.ExceptionCallback divideByZeroDelegate;

            private static SwigExceptionHelper.ExceptionCallback indexOutOfRangeDelegate;

            private static SwigExceptionHelper.ExceptionCallback invalidCastDelegate;

            private static SwigExceptionHelper.ExceptionCallback invalidOperationDelegate;

            private static SwigExceptionHelper.ExceptionCallback ioDelegate;

            private static SwigExceptionHelper.ExceptionCallback nullReferenceDelegate;

            private static SwigExceptionHelper.ExceptionCallback outOfMemoryDelegate;

            private static SwigExceptionHelper.ExceptionCallback overflowDelegate;

            private static SwigExceptionHelper.ExceptionCallback systemDelegate;

            /// <summary>
            /// The three argument callbacks use the two-string signature, so the native side can
            /// pass a parameter name along with the message.
            /// </summary>
            private static SwigExceptionHelper.ArgumentExceptionCallback argumentDelegate;

            private static SwigExceptionHelper.ArgumentExceptionCallback argumentNullDelegate;

            private static SwigExceptionHelper.ArgumentExceptionCallback argumentOutOfRangeDelegate;
            
            /// <summary>
            /// Called through applicationDelegate. GetPendingException is evaluated as an argument
            /// before SetPendingException runs, so any exception already parked on this thread is
            /// removed and becomes the inner exception. SetPending then finds an empty slot and
            /// does not throw. Example: if an IOException is pending and this runs with "bad
            /// state", the new pending exception is an ApplicationException("bad state") whose
            /// InnerException is that IOException.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingApplicationException(string message) {
                SetPendingException(new global::System.ApplicationException(
message, GetPendingException()));
            }

            /// <summary>
            /// Same chaining as the application wrapper. DivideByZeroException and
            /// OverflowException derive from ArithmeticException, so a catch for
            /// ArithmeticException also matches what those two callbacks create.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingArithmeticException(string message) {
                SetPendingException(new global::System.ArithmeticException(
message, GetPendingException()));
            }

            /// <summary>
            /// A separate callback from the arithmetic one, so native code can report this case as
            /// its own type while catch blocks for ArithmeticException still match it.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingDivideByZeroException(string message) {
                SetPendingException(new global::System.DivideByZeroException(
message, GetPendingException()));
            }

            /// <summary>
            /// Chains any earlier pending exception as InnerException, like every wrapper here that
            /// takes only a message.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingIndexOutOfRangeException(string message) {
                SetPendingException(new global::System.IndexOutOfRangeException(
message, GetPendingException()));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingInvalidCastException(string message) {
                SetPendingException(new global::System.InvalidCastException(
message, GetPendingException()));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingInvalidOperationException(string message) {
                SetPendingException(new global::System.InvalidOperationException(
message, GetPendingException()));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingIOException(string message) {
                SetPendingException(new global::System.IO.IOException(
message, GetPendingException()));
            }

            /// <summary>
            /// The exception is only constructed here, not thrown. Its stack trace is filled in
            /// later, if and where the pending exception is thrown.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingNullReferenceException(string message) {
                SetPendingException(new global::System.NullReferenceException(
message, GetPendingException()));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingOutOfMemoryException(string message) {
                SetPendingException(new global::System.OutOfMemoryException(
message, GetPendingException()));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingOverflowException(string message) {
                SetPendingException(new global::System.OverflowException(
message, GetPendingException()));
            }

            /// <summary>
            /// Every other exception type built in this class, except ApplicationException, derives
            /// from SystemException. A catch for SystemException therefore matches all of them but
            /// the application one.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingSystemException(string message) {
                SetPendingException(new global::System.SystemException(
message, GetPendingException()));
            }

            /// <summary>
            /// Uses the (message, paramName, innerException) overload, so the name is kept as
            /// ParamName and the earlier pending exception is chained as InnerException.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingArgumentException(string message, string paramName) {
                SetPendingException(new global::System.ArgumentException(
message, paramName, GetPendingException()));
            }

            /// <summary>
            /// Called through argumentNullDelegate. Unlike the other wrappers, it cannot chain the
            /// earlier exception as an inner exception, so it folds that exception's message into
            /// its own text. Example: with message "value missing", paramName "key" and a pending
            /// exception whose message is "disk full", the result has ParamName "key". Its text is
            /// "value missing", then the resource string, then "disk full".
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingArgumentNullException(string message, string paramName) {
                // Taken first, which also empties this thread's slot. Only the message of the
                // earlier exception survives, inside the new text; the exception object itself is
                // dropped.
                global::System.Exception inner = GetPendingException();
                // With nothing pending, message is used unchanged and no resource lookup happens.
                if (inner != null) {
                    message = ConcatStrings(
message, GetResourceString(89954), GetExceptionMessage(inner));
                }

                // This constructor takes paramName first and message second, the reverse of this
                // method's parameters. Swapping them would put the text into ParamName.
                SetPendingException(new global::System.ArgumentNullException(
paramName, message));
            }

            /// <summary>
            /// Same folding as the argument-null wrapper. The earlier pending exception is removed
            /// and only its message is kept, appended after the resource string.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
                global::System.Exception inner = GetPendingException();
                if (inner != null) {
                    message = ConcatStrings(
message, GetResourceString(89954), GetExceptionMessage(inner));
                }

                // Uses the (paramName, message) overload, so ActualValue stays null and only the
                // name and the combined text are recorded.
                SetPendingException(new global::System.ArgumentOutOfRangeException(
paramName, message));
            }

            /// <summary>
            /// Runs once per process, triggered by the instance that AnalyticsInterop's static
            /// constructor creates. WarmUp comes first, then all fourteen delegates are created,
            /// then both registration exports receive them.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static SwigExceptionHelper() {
                InitializeStatics();
                // All delegates are created before either registration call, because the
                // registration exports receive the field values at the moment of the call and
                // would otherwise get null.
                applicationDelegate = new ExceptionCallback(SetPendingApplicationException);
                arithmeticDelegate = new ExceptionCallback(SetPendingArithmeticException);
                divideByZeroDelegate = new ExceptionCallback(SetPendingDivideByZeroException);
                indexOutOfRangeDelegate = new ExceptionCallback(SetPendingIndexOutOfRangeException);
                invalidCastDelegate = new ExceptionCallback(SetPendingInvalidCastException);
                invalidOperationDelegate = new ExceptionCallback(SetPendingInvalidOperationException);
                ioDelegate = new ExceptionCallback(SetPendingIOException);
                nullReferenceDelegate = new ExceptionCallback(SetPendingNullReferenceException);
                outOfMemoryDelegate = new ExceptionCallback(SetPendingOutOfMemoryException);
                overflowDelegate = new ExceptionCallback(SetPendingOverflowException);
                systemDelegate = new ExceptionCallback(SetPendingSystemException);
                argumentDelegate = new ArgumentExceptionCallback(SetPendingArgumentException);
                argumentNullDelegate = new ArgumentExceptionCallback(SetPendingArgumentNullException);
                argumentOutOfRangeDelegate = new ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);
                // Runs after every field is set. If this export cannot be found, the exception
                // escapes the static constructor as TypeInitializationException. That leaves
                // SwigExceptionHelper, and through the chain AnalyticsInterop, unusable for the
                // rest of the process.
                SWIGRegisterExceptionCallbacks_AnalyticsData(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
                // The argument callbacks are registered after the message-only ones. If the first
                // registration throws, this one never runs.
                SWIGRegisterExceptionArgumentCallbacks_AnalyticsData(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
            }

            /// <summary>
            /// Runs only after the static constructor has registered the callbacks.
            /// InitializeStatics then calls WarmUp again, before InitializeInstance.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SwigExceptionHelper() {
                InitializeStatics();
                InitializeInstance(this);
            }

            /// <summary>
            /// Reads and clears in one step, so each pending exception is handed out once. Returns
            /// null when this thread has nothing parked.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Exception GetPendingException() {
                return AnalyticsInterop.PendingExceptions.GetAndClearPending();
            }

            /// <summary>
            /// Throws ApplicationException if this thread already holds a pending exception. Every
            /// wrapper in this class calls GetPendingException first, which empties the slot, so
            /// that case does not arise from them.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetPendingException(global::System.Exception exception) {
                AnalyticsInterop.PendingExceptions.SetPending(
exception);
            }

            /// <summary>
            /// Looks the id up in StringTable and returns the result as is. The argument wrappers
            /// use it for the text placed between two messages.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string GetResourceString(int id) {
                return global::Resources2.StringTable.GetString(
id);
            }

            /// <summary>
            /// Reads Message without a null check. Its only callers test the exception for null
            /// first.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string GetExceptionMessage(global::System.Exception exception) {
                return exception.Message;
            }

            /// <summary>
            /// Thin wrapper over string.Concat, which treats null arguments as empty strings, so a
            /// null message or a null resource string does not throw.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string ConcatStrings(string first, string second, string third) {
                return string.Concat(first, second, third);
            }

            /// <summary>
            /// Called first in both constructors of this class, so WarmUp runs before any delegate
            /// is created or registered.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeStatics() {
                global::App.Startup.StartupHelper.WarmUp();
            }

            /// <summary>
            /// The signature native code calls for the eleven message-only exception types. The
            /// runtime converts the native message into a managed string on each call.
            /// </summary>
            public delegate void ExceptionCallback(string message);

            /// <summary>
            /// Adds a parameter name. Each of the three argument wrappers passes it to the
            /// exception constructor as ParamName.
            /// </summary>
            public delegate void ArgumentExceptionCallback(string message, string paramName);
        }
        
        public partial class PendingExceptions {
            /// <summary>
            /// ThreadStatic gives each thread its own slot, so an exception parked by a callback on
            /// one thread is visible only to code running on that same thread. Each new thread
            /// starts with null.
            /// </summary>
            [global::System.ThreadStatic]
            private static global::System.Exception pendingException;

            /// <summary>
            /// Shared by all threads. SetPending raises it by one when it fills a slot, and
            /// GetAndClearPending lowers it by one when it empties a slot. The two read paths use
            /// it as a quick check before looking at the thread's own slot.
            /// </summary>
            private static int numExceptionsPending;
            
            /// <summary>
            /// Parks one exception for the current thread. The argument is typed object but is cast
            /// to Exception, so anything else raises InvalidCastException. Example: on a thread
            /// with an empty slot and the counter at 2, a call fills the slot and raises the
            /// counter to 3. A second call on the same thread, before the slot is cleared, throws
            /// instead.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public static void SetPending(object exception) {
                // A thread holds at most one pending exception. A second one is refused rather
                // than replacing the first.
                if (pendingException != null) {
                    // The message frames the earlier exception's text between two resource
                    // strings, and the refused exception becomes the inner exception. The slot and
                    // the counter are left as they were, so the earlier exception is still
                    // pending.
                    throw new global::System.ApplicationException(
ConcatStrings(GetResourceString(89994), pendingException.ToString(), GetResourceString(90174)), (global::System.Exception)exception);
                }

                // The slot is filled before the counter is raised. Both read paths require the
                // counter to be above zero and the slot to be non-null.
                pendingException = (global::System.Exception)exception;
                // The lock object is the Type resolved from a fixed metadata token.
                // GetAndClearPending uses the same token, so increments and decrements contend on
                // one monitor.
                global::System.Type type = GetTypeFromHandle(GetTypeHandle(33554534));
                // Integer ++ on a shared field is not atomic, and the lock keeps concurrent
                // increments and decrements from losing updates.
                lock (type) {
                    numExceptionsPending++;
                }
            }

            /// <summary>
            /// Example: the counter is 0, and thread A's callback calls SetPending, so A's slot is
            /// filled and the counter becomes 1. Thread B then calls this method: the counter is
            /// above zero but B's slot is null, so B gets null and the counter stays 1. When A
            /// calls it, A receives the exception, its slot is cleared and the counter drops back
            /// to 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public static global::System.Exception GetAndClearPending() {
                global::System.Exception e = null;
                // The counter is read without the lock, so when it is zero the thread-static slot
                // is not read at all and null is returned.
                if (numExceptionsPending > 0) {
                    if (pendingException != null) {
                        e = pendingException;
                        // The slot is cleared before the counter is lowered, so this thread cannot
                        // receive the same exception twice.
                        pendingException = null;
                        global::System.Type type = GetTypeFromHandle(GetTypeHandle(33554534));
                        lock (type) {
                            numExceptionsPending--;
                        }
                    }
                }

                // Null means nothing was pending for this thread, which is also what the wrappers
                // in SwigExceptionHelper pass as an inner exception in that case.
                return e;
            }

            /// <summary>
            /// Creating an instance is not needed to use the static members; the constructor only
            /// runs WarmUp and then InitializeInstance, in the same order as the other constructors
            /// here.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PendingExceptions() {
                EnsureInitialized();
                InitializeInstance(this);
            }

            /// <summary>
            /// Peeks without clearing. It is true only when the counter is above zero and this
            /// thread's own slot is filled, so a pending exception on another thread reads as false
            /// here.
            /// </summary>
            public static bool Pending {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { 
                    bool r = false;
                    if (numExceptionsPending > 0) {
                        if (pendingException != null) {
                            r = true;
                        }
                    }

                    return r;
                }
            }

            /// <summary>
            /// A separate copy of the resource lookup in SwigExceptionHelper, forwarding the id to
            /// StringTable. SetPending uses two such ids to frame the earlier exception's text.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string GetResourceString(int id) {
                return global::Resources2.StringTable.GetString(
id);
            }

            /// <summary>
            /// string.Concat treats a null argument as empty, so a missing resource string or a
            /// null ToString result shortens the message instead of throwing.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string ConcatStrings(string first, string second, string third) {
                return string.Concat(first, second, third);
            }

            /// <summary>
            /// Forwards the integer token to the metadata resolver and returns whatever handle it
            /// gives back.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.RuntimeTypeHandle GetTypeHandle(int token) {
                return global::App.Metadata.MetadataTokenResolver.GetTypeHandle(
token);
            }

            /// <summary>
            /// Type.GetTypeFromHandle returns the one Type object that exists for a given type, so
            /// repeated calls with the same handle give the same lock object.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle) {
                return global::System.Type.GetTypeFromHandle(handle);
            }

            /// <summary>
            /// Called only from this class's constructor here; it forwards to WarmUp like the other
            /// EnsureInitialized methods.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void EnsureInitialized() {
                global::App.Startup.StartupHelper.WarmUp();
            }
        }

        protected partial class SwigStringHelper {
            /// <summary>
            /// Registers one callback that native code can call to turn its text into a managed
            /// string. The delegate has to stay reachable for as long as the library may call it.
            /// </summary>
            [DllImport("BIMcollab.Analytics.dll", EntryPoint="SWIGRegisterStringCallback_AnalyticsData")]
            public static extern void SWIGRegisterStringCallback_AnalyticsData(SwigStringHelper.StringCallback p0);

            /// <summary>
            /// Kept in a static field for the life of the process, for the same reason as the
            /// exception delegates: a collected delegate would leave the native side with a
            /// dangling function pointer.
            /// </summary>
            private static SwigStringHelper.StringCallback stringDelegate;

            /// <summary>
            /// Returns its argument unchanged. The conversion happens in the marshaller, which
            /// turns the native argument into a managed string on entry and converts the returned
            /// string back for native code. A null argument comes back as null.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static string CreateString(string message) {
                return message;
            }

            /// <summary>
            /// Runs once per process, triggered when AnalyticsInterop's static constructor creates
            /// the instance. The delegate is created before the registration call so that the
            /// export never receives null.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static SwigStringHelper() {
                EnsureInitialized();
                stringDelegate = new StringCallback(CreateString);
                // If this export is missing, the failure surfaces as TypeInitializationException
                // and also aborts AnalyticsInterop's static constructor, before the wide-string
                // helper is created.
                SWIGRegisterStringCallback_AnalyticsData(stringDelegate);
            }

            /// <summary>
            /// Runs after the static registration has completed; WarmUp is called again before
            /// InitializeInstance.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SwigStringHelper() {
                EnsureInitialized();
                InitializeInstance(this);
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void EnsureInitialized() {
                global::App.Startup.StartupHelper.WarmUp();
            }

            /// <summary>
            /// Takes and returns a string, so native code passes text in and receives a marshalled
            /// copy back through the same call.
            /// </summary>
            public delegate string StringCallback(string message);
        }

        protected partial class SwigWStringHelper {
            /// <summary>
            /// Registers the wide-string callback. As with the other registrations, the native side
            /// keeps only a function pointer.
            /// </summary>
            [DllImport("BIMcollab.Analytics.dll", EntryPoint="SWIGRegisterWStringCallback_AnalyticsData")]
            public static extern void SWIGRegisterWStringCallback_AnalyticsData(SwigWStringHelper.WStringCallback p0);

            /// <summary>
            /// Static for the same reason as the other registered delegates: it must outlive every
            /// native call made through it.
            /// </summary>
            private static SwigWStringHelper.WStringCallback wstringDelegate;

            /// <summary>
            /// Receives a raw pointer and builds the string with PtrToString, which reads UTF-16
            /// characters up to the first null character. A zero pointer yields null. The
            /// delegate's return attribute makes the marshaller hand the result back to native code
            /// as a wide-character string.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static string CreateWString([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] System.IntPtr message) {
                return PtrToString(message);
            }

            /// <summary>
            /// Runs once per process, last of the three helper initializers. It creates the
            /// delegate before handing it to the registration export.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static SwigWStringHelper() {
                EnsureInitialized();
                wstringDelegate = new WStringCallback(CreateWString);
                SWIGRegisterWStringCallback_AnalyticsData(wstringDelegate);
            }

            /// <summary>
            /// As in the other helpers, WarmUp runs before InitializeInstance, and the static
            /// registration has already happened.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SwigWStringHelper() {
                EnsureInitialized();
                InitializeInstance(this);
            }

            /// <summary>
            /// Marshal.PtrToStringUni returns null for a zero pointer and otherwise copies
            /// characters until the first null character. The pointer must therefore point to
            /// null-terminated UTF-16 text.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string PtrToString(System.IntPtr pointer) {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(
pointer);
            }

            /// <summary>
            /// The same WarmUp forwarding as the other EnsureInitialized methods, called from both
            /// constructors of this helper.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void EnsureInitialized() {
                global::App.Startup.StartupHelper.WarmUp();
            }

            /// <summary>
            /// The return attribute makes the managed string come back to native code as a
            /// wide-character pointer, while the argument arrives as a raw IntPtr and is converted
            /// by hand in CreateWString.
            /// </summary>
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)]
            public delegate string WStringCallback(System.IntPtr message);
        }
    }
}
