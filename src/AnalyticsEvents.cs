/*
 * Exposes, as static read-only string properties, the analytics event names held by a native
 * library, and wraps a native events object behind an IDisposable handle. Every property getter
 * forwards to its own accessor on AnalyticsInterop, so the strings live on the native side and are
 * fetched again on each read; nothing here stores or caches them. The static properties need no
 * instance and never touch the instance handle. Instances are built only inside the assembly from
 * a raw pointer and an ownership flag, and Dispose uses that flag to decide whether the native
 * object is deleted or only let go.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// An instance only holds one native pointer. Every event name is static and can be read as, for
/// example, AnalyticsEvents.Add without creating an object. Dispose is virtual and swigCMemOwn is
/// protected, so a subclass can extend cleanup and read the ownership flag.
/// </summary>
public class AnalyticsEvents : IDisposable {
  /// <summary>
  /// Native address paired with this wrapper. A HandleRef keeps its wrapper reachable for the
  /// length of an interop call that receives it, so the garbage collector cannot reclaim the
  /// managed side mid-call. After Dispose it holds IntPtr.Zero, and that zero is what marks the
  /// object as released.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper is responsible for deleting the native object. Dispose clears it
  /// before calling the native delete, so a delete is attempted at most once per wrapper.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Internal, so only code in this assembly can wrap a pointer. The caller picks ownership: with
  /// cMemoryOwn true, Dispose deletes the native object; with false, Dispose only drops the pointer
  /// and leaves the native object alone. cPtr is not checked, and a zero pointer gives a wrapper
  /// that Dispose treats as already released.
  /// </summary>
  internal AnalyticsEvents(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Unwraps an object for passing to native code. A null argument yields a HandleRef with
  /// IntPtr.Zero rather than throwing, so the native side receives a null pointer. Any non-null
  /// argument is cast to AnalyticsEvents, so another type throws InvalidCastException. For a
  /// disposed wrapper the result is also a zero handle, because Dispose overwrites swigCPtr.
  /// </summary>
  internal static HandleRef GetCPointer(object c) {
    return (c == null) ? new HandleRef(null, IntPtr.Zero) : ((AnalyticsEvents)c).swigCPtr;
  }
  /// <summary>
  /// Repeated calls do nothing more than the first. Worked case for an owned wrapper: the first
  /// call sees a non-zero handle, sets swigCMemOwn to false, calls the native delete, then zeroes
  /// the handle. A second call sees IntPtr.Zero, skips the whole block and goes straight to
  /// SuppressFinalize.
  /// </summary>
  public virtual void Dispose() {
    // Locking on the instance makes the check, delete and clear run as one step against another
    // Dispose on the same object, so two threads cannot both see a non-zero handle and both
    // delete.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // An unowned wrapper skips the delete but still falls through to zeroing the handle, so it
        // stops pointing at a native object it never controlled.
        if (swigCMemOwn) {
          // Cleared before the native call. If the delete throws, the handle is left non-zero, and
          // a later Dispose then sees swigCMemOwn false, skips the delete and only zeroes the
          // handle.
          swigCMemOwn = false;
          // Passes the HandleRef rather than the bare IntPtr, so this wrapper stays alive until
          // the native delete returns.
          BimcollabAnalytics.AnalyticsInterop.CSharp_delete_AnalyticsEvents(swigCPtr);
        }
        // Owned and unowned wrappers both reach this line. GetCPointer returns this zero
        // afterward, and later Dispose calls test for it.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called on every Dispose, repeats included, so the runtime skips finalization for this
      // object once cleanup has been requested.
      GC.SuppressFinalize(this);
    }
  }
  /// <summary>
  /// Every property from here to the end has the same shape: a static getter with no setter that
  /// calls its own AnalyticsInterop accessor on each read and returns that string unchanged. A
  /// caller that reads the same name inside a loop makes one interop call per iteration, so copying
  /// the value to a local first avoids the repeats.
  /// </summary>
  public static string Add { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Add_get();} }
  public static string Set { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Set_get();} }
  public static string Remove { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Remove_get();} }
  public static string Clear { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Clear_get();} }
  public static string Show { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Show_get();} }
  public static string Filter { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Filter_get();} }
  public static string ShowWithRestDimmed { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowWithRestDimmed_get();} }
  public static string HideAll { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_HideAll_get();} }
  /// <summary>
  /// Perspective and Orthographic are two separate names rather than one name plus a mode argument.
  /// Code that records a projection switch must pick the property that matches the new mode.
  /// </summary>
  public static string Perspective { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Perspective_get();} }
  public static string Orthographic { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Orthographic_get();} }
  public static string ZoomToFit { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ZoomToFit_get();} }
  /// <summary>
  /// Each section-plane name reads a distinct accessor. Whether any two return equal text is
  /// decided natively, so callers should compare the returned strings rather than infer equality
  /// from property names.
  /// </summary>
  public static string DeleteSectionPlanes { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DeleteSectionPlanes_get();} }
  public static string ShowHideSectionPlanes { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowHideSectionPlanes_get();} }
  public static string SuspendSectionPlanes { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SuspendSectionPlanes_get();} }
  /// <summary>
  /// Open and Save here read different accessors from OpenBCF and SaveBCF further down. Choosing
  /// between them changes which native string is used.
  /// </summary>
  public static string Open { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Open_get();} }
  public static string Save { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Save_get();} }
  public static string SaveAs { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SaveAs_get();} }
  public static string AddOnly { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_AddOnly_get();} }
  public static string RemoveFromProject { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RemoveFromProject_get();} }
  public static string Close { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Close_get();} }
  /// <summary>
  /// Synchronize has suffixed variants, each backed by its own accessor. A new variant needs both a
  /// property here and an AnalyticsInterop member named CSharp_AnalyticsEvents_&lt;Name&gt;_get;
  /// without that member the getter will not compile.
  /// </summary>
  public static string Connect { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Connect_get();} }
  public static string Synchronize { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Synchronize_get();} }
  public static string SynchronizeBCFM { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SynchronizeBCFM_get();} }
  public static string SynchronizeSV { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SynchronizeSV_get();} }
  public static string SynchronizeCR { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SynchronizeCR_get();} }
  public static string SynchronizeIP { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SynchronizeIP_get();} }
  /// <summary>
  /// The property is spelled DiscardAndreload, with a lower-case r, while its suffixed siblings and
  /// DiscardAndReloadBCFM use DiscardAndReload. C# names are case-sensitive, so references and
  /// searches must match this exact casing.
  /// </summary>
  public static string DiscardAndreload { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DiscardAndreload_get();} }
  public static string DiscardAndReloadSV { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DiscardAndReloadSV_get();} }
  public static string DiscardAndReloadCR { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DiscardAndReloadCR_get();} }
  public static string DiscardAndReloadIP { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DiscardAndReloadIP_get();} }
  /// <summary>
  /// Update here is a single name of its own. It has no link to UpdateCheck, UpdateNow or the other
  /// Update-prefixed properties below, which each read a separate accessor.
  /// </summary>
  public static string Load { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Load_get();} }
  public static string Unload { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Unload_get();} }
  public static string Reload { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Reload_get();} }
  public static string Update { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Update_get();} }
  public static string AddPrefix { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_AddPrefix_get();} }
  public static string MoveAndRotate { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_MoveAndRotate_get();} }
  /// <summary>
  /// Only the event name comes from this getter. The class has no member that carries a percentage
  /// or any other number with it.
  /// </summary>
  public static string LoadPercentageE57 { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_LoadPercentageE57_get();} }
  /// <summary>
  /// The Similar names read five separate accessors, the Type-suffixed ones included. The shown
  /// code derives none of these strings from another.
  /// </summary>
  public static string ShowSimilar { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowSimilar_get();} }
  public static string FilterSimilar { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_FilterSimilar_get();} }
  public static string HideSimilar { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_HideSimilar_get();} }
  public static string ShowSimilarType { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowSimilarType_get();} }
  public static string HideSimilarType { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_HideSimilarType_get();} }
  /// <summary>
  /// CopyValue, CopyTable and ExportToCSV return strings only. No copying or exporting happens in
  /// this class.
  /// </summary>
  public static string CopyValue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_CopyValue_get();} }
  public static string CopyTable { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_CopyTable_get();} }
  public static string ExportToCSV { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ExportToCSV_get();} }
  /// <summary>
  /// Floorplan here and FloorPlans further down differ only in casing. They are separate members
  /// with separate accessors, so a typo in case selects the other name or fails to compile.
  /// </summary>
  public static string Floorplan { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Floorplan_get();} }
  public static string ShadedWithLines { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShadedWithLines_get();} }
  public static string ShadedWithoutLines { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShadedWithoutLines_get();} }
  public static string Spaces { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Spaces_get();} }
  public static string Wireframes { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Wireframes_get();} }
  /// <summary>
  /// These floorplan-related names are independent strings. Reading one says nothing about the
  /// state of another, and the class holds no state that ties them together.
  /// </summary>
  public static string AutomaticFloorplan { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_AutomaticFloorplan_get();} }
  public static string FootprintOnFloorplans { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_FootprintOnFloorplans_get();} }
  public static string GridOnFloorplans { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_GridOnFloorplans_get();} }
  public static string SpaceInfoOnFloorplans { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SpaceInfoOnFloorplans_get();} }
  public static string ShowModelOrigin { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowModelOrigin_get();} }
  /// <summary>
  /// RemoveColor and RemoveAllColors are singular and plural forms with separate accessors. The
  /// caller decides which string to pass on.
  /// </summary>
  public static string RemoveColor { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RemoveColor_get();} }
  public static string RemoveAllColors { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RemoveAllColors_get();} }
  /// <summary>
  /// Exists and Missing read separate accessors. The class offers no single member that returns one
  /// or the other from a flag.
  /// </summary>
  public static string Exists { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Exists_get();} }
  public static string Missing { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Missing_get();} }
  /// <summary>
  /// NPS, Smile and Unknown are plain names like all the others. The class gives none of them a
  /// fallback or default role; any such use lives in the caller.
  /// </summary>
  public static string NPS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_NPS_get();} }
  public static string Smile { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Smile_get();} }
  public static string Unknown { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Unknown_get();} }
  /// <summary>
  /// These read like option or view names rather than actions, but they are exposed the same way.
  /// The class makes no distinction between kinds of event names.
  /// </summary>
  public static string CaseSensitive { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_CaseSensitive_get();} }
  public static string PropertySets { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_PropertySets_get();} }
  public static string Visible { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Visible_get();} }
  public static string Summary { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Summary_get();} }
  /// <summary>
  /// From RunCR down to MarkAsNewCR, each CR-suffixed property calls its own accessor, so adding or
  /// removing one here leaves the others unchanged.
  /// </summary>
  public static string RunCR { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RunCR_get();} }
  public static string RemoveCR { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RemoveCR_get();} }
  /// <summary>
  /// EnableCRS and EnableCR, and likewise DisableCRS and DisableCR, are different members with
  /// different accessors. Swapping the suffixes selects a different native string.
  /// </summary>
  public static string EnableCRS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_EnableCRS_get();} }
  public static string DisableCRS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DisableCRS_get();} }
  public static string EnableCR { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_EnableCR_get();} }
  public static string DisableCR { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DisableCR_get();} }
  public static string CreateCR { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_CreateCR_get();} }
  public static string EditCR { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_EditCR_get();} }
  public static string DuplicateCR { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DuplicateCR_get();} }
  public static string ReportCR { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ReportCR_get();} }
  public static string IgnoreCR { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_IgnoreCR_get();} }
  public static string MarkAsNewCR { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_MarkAsNewCR_get();} }
  /// <summary>
  /// The CRS names repeat the create, edit, duplicate and remove verbs of the CR group and add
  /// Export and Import. Each still reads its own accessor.
  /// </summary>
  public static string DuplicateCRS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DuplicateCRS_get();} }
  public static string CreateCRS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_CreateCRS_get();} }
  public static string EditCRS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_EditCRS_get();} }
  public static string RemoveCRS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RemoveCRS_get();} }
  public static string ExportCRS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ExportCRS_get();} }
  public static string ImportCRS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ImportCRS_get();} }
  /// <summary>
  /// SV and SVS follow the same pattern as CR and CRS: matching verbs, separate members and
  /// separate accessors. DuplicateSV and DuplicateSVS are not interchangeable.
  /// </summary>
  public static string DuplicateSV { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DuplicateSV_get();} }
  public static string DuplicateSVS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DuplicateSVS_get();} }
  public static string CreateSVS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_CreateSVS_get();} }
  public static string EditSVS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_EditSVS_get();} }
  public static string CreateSV { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_CreateSV_get();} }
  public static string EditSV { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_EditSV_get();} }
  public static string RemoveSVS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RemoveSVS_get();} }
  public static string ExportSVS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ExportSVS_get();} }
  public static string ImportSVS { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ImportSVS_get();} }
  public static string RemoveSV { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RemoveSV_get();} }
  public static string RunSV { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RunSV_get();} }
  /// <summary>
  /// ShowForMyView and ShowAll are distinct from Show near the top. Each of the three reads its own
  /// accessor.
  /// </summary>
  public static string ShowForMyView { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowForMyView_get();} }
  public static string ShowAll { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowAll_get();} }
  public static string ShowHideSpaces { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowHideSpaces_get();} }
  /// <summary>
  /// The ShowHide-prefixed names cover both directions of a toggle with one string each. Which way
  /// the toggle went is not part of the value.
  /// </summary>
  public static string ShowHideCeilings { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowHideCeilings_get();} }
  public static string ShowHideOpenings { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowHideOpenings_get();} }
  public static string ShowHideAllMEP { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowHideAllMEP_get();} }
  public static string RestoreView { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RestoreView_get();} }
  /// <summary>
  /// One name for a two-way toggle. The class has no member that says which of the two states was
  /// chosen.
  /// </summary>
  public static string SetTransparentOpaque { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SetTransparentOpaque_get();} }
  public static string ShowHideSelected { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowHideSelected_get();} }
  /// <summary>
  /// The Enable and Disable pairs for openings and spaces are separate from ShowHideOpenings and
  /// ShowHideSpaces above. Each pair picks a string by direction, unlike the single ShowHide names.
  /// </summary>
  public static string EnableOpenings { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_EnableOpenings_get();} }
  public static string DisableOpenings { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DisableOpenings_get();} }
  public static string EnableSpaces { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_EnableSpaces_get();} }
  public static string DisableSpaces { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DisableSpaces_get();} }
  public static string CreateSectionBox { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_CreateSectionBox_get();} }
  /// <summary>
  /// The zoom names here read separate accessors from ZoomToFit near the top and ZoomToIssue
  /// further down, so a zoom event is named by the property chosen rather than by an argument.
  /// </summary>
  public static string ZoomToArea { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ZoomToArea_get();} }
  public static string ZoomToSelection { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ZoomToSelection_get();} }
  public static string ZoomToOrigin { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ZoomToOrigin_get();} }
  /// <summary>
  /// OrbitMode and FlyMode are two independent strings. The class keeps no current mode.
  /// </summary>
  public static string OrbitMode { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_OrbitMode_get();} }
  public static string FlyMode { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_FlyMode_get();} }
  /// <summary>
  /// The six view directions each have their own property. A caller that maps a direction value to
  /// a name has to do the mapping itself, since no member takes a direction.
  /// </summary>
  public static string ViewFront { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ViewFront_get();} }
  public static string ViewBack { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ViewBack_get();} }
  public static string ViewTop { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ViewTop_get();} }
  public static string ViewBottom { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ViewBottom_get();} }
  public static string ViewLeft { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ViewLeft_get();} }
  public static string ViewRight { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ViewRight_get();} }
  /// <summary>
  /// DeleteAnnotation and DeleteAnnotations, like DeleteDimension and DeleteDimensions below, are
  /// singular and plural members with separate accessors. The caller chooses which one to pass.
  /// </summary>
  public static string DeleteAnnotations { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DeleteAnnotations_get();} }
  public static string DuplicateAnnotation { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DuplicateAnnotation_get();} }
  public static string DeleteAnnotation { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DeleteAnnotation_get();} }
  public static string Dimensions { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Dimensions_get();} }
  public static string DeleteDimension { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DeleteDimension_get();} }
  public static string DeleteDimensions { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DeleteDimensions_get();} }
  public static string RotateAnnotation { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RotateAnnotation_get();} }
  public static string FlipAnnotation { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_FlipAnnotation_get();} }
  /// <summary>
  /// LookToPerpendicular, CreatePlane and FlipSectionPlanes are separate strings and do not share
  /// an accessor with the section-plane names above.
  /// </summary>
  public static string LookToPerpendicular { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_LookToPerpendicular_get();} }
  public static string CreatePlane { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_CreatePlane_get();} }
  public static string FlipSectionPlanes { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_FlipSectionPlanes_get();} }
  /// <summary>
  /// Shape names, one per member. They are strings only; no drawing or geometry code is involved
  /// here.
  /// </summary>
  public static string Line { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Line_get();} }
  public static string Arrow { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Arrow_get();} }
  public static string Ellipse { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Ellipse_get();} }
  public static string Cloud { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Cloud_get();} }
  public static string Rectangle { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Rectangle_get();} }
  public static string Text { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Text_get();} }
  public static string PropertyStamp { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_PropertyStamp_get();} }
  /// <summary>
  /// Arrowhead and ArchitecturalTick sit beside the shape names but are separate members. Their
  /// meaning as options is left to the caller.
  /// </summary>
  public static string Arrowhead { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Arrowhead_get();} }
  public static string ArchitecturalTick { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ArchitecturalTick_get();} }
  /// <summary>
  /// Solid and Dashed are two standalone strings. The class defines no enum or relation between
  /// them.
  /// </summary>
  public static string Solid { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Solid_get();} }
  public static string Dashed { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Dashed_get();} }
  /// <summary>
  /// End, Start and Both are three separate values. Nothing here combines Start and End into Both;
  /// a caller that does so must pick Both explicitly.
  /// </summary>
  public static string End { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_End_get();} }
  public static string Start { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Start_get();} }
  public static string Both { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Both_get();} }
  /// <summary>
  /// Six independent strings from Hairline to Fat. The class gives them no numeric value or order,
  /// so code that needs to sort or compare them must supply its own.
  /// </summary>
  public static string Hairline { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Hairline_get();} }
  public static string Thin { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Thin_get();} }
  public static string Average { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Average_get();} }
  public static string Thick { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Thick_get();} }
  public static string Bold { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Bold_get();} }
  public static string Fat { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Fat_get();} }
  /// <summary>
  /// Regular, Selected and Schematic are exposed like every other name, each through its own
  /// accessor.
  /// </summary>
  public static string Regular { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Regular_get();} }
  public static string Selected { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Selected_get();} }
  public static string Schematic { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Schematic_get();} }
  public static string SectionBox { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SectionBox_get();} }
  public static string NoSectionBox { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_NoSectionBox_get();} }
  public static string FloorPlans { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_FloorPlans_get();} }
  public static string NoFloorPlans { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_NoFloorPlans_get();} }
  /// <summary>
  /// SetClashGrouping and PropertyStampSettings are standalone names. The value returned for
  /// PropertyStampSettings is separate from the one for PropertyStamp above.
  /// </summary>
  public static string SetClashGrouping { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SetClashGrouping_get();} }
  public static string PropertyStampSettings { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_PropertyStampSettings_get();} }
  /// <summary>
  /// OpenBCF, SaveBCF and NewOfflineProject read their own accessors, separate from the earlier
  /// Open, Save and SaveAs.
  /// </summary>
  public static string OpenBCF { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_OpenBCF_get();} }
  public static string SaveBCF { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SaveBCF_get();} }
  public static string NewOfflineProject { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_NewOfflineProject_get();} }
  /// <summary>
  /// The issue names form a set of separate strings for create, edit, comment and status changes.
  /// The class does not enforce any sequence between them; that is left to whatever calls it.
  /// </summary>
  public static string CreateIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_CreateIssue_get();} }
  public static string EditIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_EditIssue_get();} }
  public static string AddComment { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_AddComment_get();} }
  public static string EditComment { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_EditComment_get();} }
  public static string RemoveComment { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RemoveComment_get();} }
  public static string ResolveIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ResolveIssue_get();} }
  public static string ResolveAndCloseIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ResolveAndCloseIssue_get();} }
  public static string CloseIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_CloseIssue_get();} }
  public static string ReactivateIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ReactivateIssue_get();} }
  public static string ReopenIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ReopenIssue_get();} }
  public static string ApproveIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ApproveIssue_get();} }
  public static string RejectIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RejectIssue_get();} }
  public static string RemoveIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_RemoveIssue_get();} }
  /// <summary>
  /// SetFavorite, BatchGenerateIssues and ZoomToIssue are independent names with no shared state.
  /// </summary>
  public static string SetFavorite { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SetFavorite_get();} }
  public static string BatchGenerateIssues { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_BatchGenerateIssues_get();} }
  public static string ZoomToIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ZoomToIssue_get();} }
  /// <summary>
  /// ShowHelp here and Help further down are different members with different accessors, so code
  /// that logs a help action must choose the one it means.
  /// </summary>
  public static string ShowAboutDialog { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowAboutDialog_get();} }
  public static string ShowSettingsDialog { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowSettingsDialog_get();} }
  public static string ShowHelp { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowHelp_get();} }
  public static string ShowColophon { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowColophon_get();} }
  /// <summary>
  /// GetPro is a plain name string like the rest. No behaviour is attached to it here.
  /// </summary>
  public static string GetPro { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_GetPro_get();} }
  /// <summary>
  /// The Update-prefixed names are separate strings. Whatever flow connects them exists only in the
  /// code that calls them.
  /// </summary>
  public static string UpdateCheck { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_UpdateCheck_get();} }
  public static string UpdateNow { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_UpdateNow_get();} }
  public static string UpdateRemind { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_UpdateRemind_get();} }
  public static string UpdateSkip { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_UpdateSkip_get();} }
  public static string UpdateErrorMessage { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_UpdateErrorMessage_get();} }
  /// <summary>
  /// Smile-prefixed names are distinct from Smile above. Each reads its own accessor, so the plain
  /// name and the prefixed ones need not share any text.
  /// </summary>
  public static string SmileClashDetection { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SmileClashDetection_get();} }
  public static string SmileIssueManagement { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SmileIssueManagement_get();} }
  public static string SmileSmartViews { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SmileSmartViews_get();} }
  public static string SmileSectioningTool { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SmileSectioningTool_get();} }
  public static string SmileDimensioningTool { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SmileDimensioningTool_get();} }
  public static string SmilePerformance { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SmilePerformance_get();} }
  public static string DropboxExists { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DropboxExists_get();} }
  public static string ViewInBIMcollab { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ViewInBIMcollab_get();} }
  public static string ReloadIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ReloadIssue_get();} }
  /// <summary>
  /// PublishNow, PutOnHold and AllowToPublish are three independent names. None is derived from
  /// another.
  /// </summary>
  public static string PublishNow { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_PublishNow_get();} }
  public static string PutOnHold { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_PutOnHold_get();} }
  public static string AllowToPublish { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_AllowToPublish_get();} }
  /// <summary>
  /// Spelled DiscardAndReloadBCFM with a capital R, unlike DiscardAndreload above. Both spellings
  /// must be kept exactly as written.
  /// </summary>
  public static string DiscardAndReloadBCFM { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_DiscardAndReloadBCFM_get();} }
  /// <summary>
  /// These two dialog names are separate from the ShowAboutDialog and ShowSettingsDialog names
  /// above. Each reads its own accessor.
  /// </summary>
  public static string ShowViewPointInfoDialog { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowViewPointInfoDialog_get();} }
  public static string ShowZoomSnapshotDialog { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowZoomSnapshotDialog_get();} }
  /// <summary>
  /// The Enabled and Disabled pairs are two members per setting. A caller holding a bool maps it to
  /// one property, for example true to QuickZoomEnabled and false to QuickZoomDisabled, because no
  /// member takes the flag.
  /// </summary>
  public static string QuickZoomEnabled { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_QuickZoomEnabled_get();} }
  public static string QuickZoomDisabled { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_QuickZoomDisabled_get();} }
  public static string UseOverrideColorsEnabled { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_UseOverrideColorsEnabled_get();} }
  public static string UseOverrideColorsDisabled { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_UseOverrideColorsDisabled_get();} }
  /// <summary>
  /// The filter names are separate from Filter near the top. FilterFavoriteEnabled and
  /// FilterFavoriteDisabled follow the same pair pattern as the settings above.
  /// </summary>
  public static string ShowIssueFilterDialog { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ShowIssueFilterDialog_get();} }
  public static string FilterFavoriteEnabled { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_FilterFavoriteEnabled_get();} }
  public static string FilterFavoriteDisabled { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_FilterFavoriteDisabled_get();} }
  public static string ResetFilter { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ResetFilter_get();} }
  public static string SaveFilter { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SaveFilter_get();} }
  public static string SavedFilterSelected { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SavedFilterSelected_get();} }
  /// <summary>
  /// ListView and the three tile sizes are four separate strings. The class defines no size value
  /// or order among them.
  /// </summary>
  public static string ListView { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ListView_get();} }
  public static string SmallTile { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SmallTile_get();} }
  public static string MediumTile { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_MediumTile_get();} }
  public static string LargeTile { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_LargeTile_get();} }
  public static string ImportIssues { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ImportIssues_get();} }
  /// <summary>
  /// KeepProjectionMode and StayInOrtho each come as an Enabled and Disabled pair, chosen by the
  /// caller just like the other pairs.
  /// </summary>
  public static string KeepProjectionModeEnabled { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_KeepProjectionModeEnabled_get();} }
  public static string KeepProjectionModeDisabled { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_KeepProjectionModeDisabled_get();} }
  public static string StayInOrthoEnabled { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_StayInOrthoEnabled_get();} }
  public static string StayInOrthoDisabled { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_StayInOrthoDisabled_get();} }
  public static string BIMcollabLogo { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_BIMcollabLogo_get();} }
  /// <summary>
  /// Info and Help are short standalone names. Help is not the same member as ShowHelp.
  /// </summary>
  public static string Info { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Info_get();} }
  public static string Help { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Help_get();} }
  public static string FreeAccount { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_FreeAccount_get();} }
  /// <summary>
  /// Search and Report are generic names. Because each has its own accessor, they do not share text
  /// with the longer names that contain those words.
  /// </summary>
  public static string Search { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Search_get();} }
  public static string Report { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_Report_get();} }
  /// <summary>
  /// UpdateSmartIssues is a separate member from the Update-prefixed names above and reads its own
  /// accessor.
  /// </summary>
  public static string UpdateSmartIssues { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_UpdateSmartIssues_get();} }
  /// <summary>
  /// This pair uses On and Off suffixes rather than Enabled and Disabled. A caller that maps flags
  /// to names must use this spelling for this setting.
  /// </summary>
  public static string AutoSyncOn { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_AutoSyncOn_get();} }
  public static string AutoSyncOff { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_AutoSyncOff_get();} }
  /// <summary>
  /// The Palette names cover opening and two kinds of filtering. Each is a separate string, so a
  /// filter event has to be reported under the matching one.
  /// </summary>
  public static string PaletteOpened { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_PaletteOpened_get();} }
  public static string PaletteFilteredTextSearch { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_PaletteFilteredTextSearch_get();} }
  public static string PaletteFilteredModelSelection { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_PaletteFilteredModelSelection_get();} }
  public static string SharedCoordinatesOption { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SharedCoordinatesOption_get();} }
  public static string FilterDialogApproval { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_FilterDialogApproval_get();} }
  public static string FilterDialogOperators { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_FilterDialogOperators_get();} }
  /// <summary>
  /// ProjectBasePoint and SurveyBasePoint are two distinct names, not one name with a parameter.
  /// </summary>
  public static string ProjectBasePoint { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_ProjectBasePoint_get();} }
  public static string SurveyBasePoint { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SurveyBasePoint_get();} }
  public static string SetViewpointAsDefault { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SetViewpointAsDefault_get();} }
  /// <summary>
  /// SmartZoomEnabled and SmartZoomDisabled are separate from SmartZoomSelected further down.
  /// Enabled and Disabled form a toggle pair, while Selected stands alone.
  /// </summary>
  public static string SmartZoomEnabled { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SmartZoomEnabled_get();} }
  public static string SmartZoomDisabled { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SmartZoomDisabled_get();} }
  /// <summary>
  /// These names are exposed the same way as every other. Nothing in the class ties them to a
  /// particular view or tab.
  /// </summary>
  public static string CustomHeaderColumnUsed { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_CustomHeaderColumnUsed_get();} }
  public static string QuickCommentSent { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_QuickCommentSent_get();} }
  public static string IssueDetailsTabHeader { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_IssueDetailsTabHeader_get();} }
  public static string AutomaticSwitchToIssueDetailsTab { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_AutomaticSwitchToIssueDetailsTab_get();} }
  public static string CommentsTabHeader { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_CommentsTabHeader_get();} }
  public static string NotifyIsUsed { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_NotifyIsUsed_get();} }
  /// <summary>
  /// SmartZoomSelected, FullZoomSelected and QuickZoomSelected form a set of three. The class
  /// offers no member that picks one from a value, so the caller maps its choice to a property.
  /// </summary>
  public static string SmartZoomSelected { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_SmartZoomSelected_get();} }
  public static string FullZoomSelected { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_FullZoomSelected_get();} }
  public static string QuickZoomSelected { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_QuickZoomSelected_get();} }
  /// <summary>
  /// The Quick issue names parallel ResolveIssue, CloseIssue and the others above, but read their
  /// own accessors. A quick action and its full form are reported under different strings.
  /// </summary>
  public static string QuickResolveIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_QuickResolveIssue_get();} }
  public static string QuickResolveAndCloseIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_QuickResolveAndCloseIssue_get();} }
  public static string QuickCloseIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_QuickCloseIssue_get();} }
  public static string QuickReactivateIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_QuickReactivateIssue_get();} }
  public static string QuickReopenIssue { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_QuickReopenIssue_get();} }
  /// <summary>
  /// Last of the names. Property order has no effect on lookup or on the values returned, so a new
  /// event can be added anywhere in the class as long as its accessor exists on AnalyticsInterop.
  /// </summary>
  public static string QuickAssignTo { get {return BimcollabAnalytics.AnalyticsInterop.CSharp_AnalyticsEvents_QuickAssignTo_get();} }
}
