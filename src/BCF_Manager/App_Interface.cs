/*
 * Gathers the static entry points the BCF manager uses against the Navisworks host: fixed identity
 * strings and feature flags, paths and the main window handle, snapshot export, selection helpers,
 * and applying a stored viewpoint with its component overrides to the active document.
 * ApplyComponentsView drives the main path: ColoredItemFinder resolves the viewpoint's components,
 * the model's hidden and temporary-material state is reset, and then visibility, selection,
 * colours, camera and clipping are reapplied. Missing components are queued as zoom messages in
 * AppConfiguration, and then the registered ShowZoomMessage callback runs. The message delegates
 * are shared static state and must be registered through their setters before any view is applied.
 */
namespace BCF_Manager {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.IO;
    using System.Reflection;
    using Autodesk.Navisworks.Api;
    using Autodesk.Navisworks.Api.DocumentParts;
    using Autodesk.Navisworks.Api.Interop.ComApi;
    using BCF_Manager.Navisworks.Utils;
    using App.ComInterop;
    using App.Configuration;
    
    public partial class App_Interface {
        /// <summary>
        /// Compile-time flags fix which features and toolbar buttons exist for this host, while the
        /// static flags below them can still be changed at run time.
        /// </summary>
        public const bool hasModel = true;
        public const bool hasButtonBoundingBox = true;
        public const bool hasButtonQuickZoom = true;
        public const bool hasButtonToggleColor = true;
        public static bool hasButtonMinMax = false;
        public static bool hasButtonImportIssues = true;
        public const string sCheckerDialogButtonCaption = "Import Issues";
        /// <summary>
        /// Starts empty, so no tooltip text is held until a caller assigns one.
        /// </summary>
        public static string importIssuesToolTip = "";
        public static DlgMain dlgMain = null;
        /// <summary>
        /// Held privately and set only through SetShowZoomMessageDelegate, because
        /// ApplyComponentsView calls it without a null check.
        /// </summary>
        private static ShowZoomMessageDelegate ShowZoomMessage = null;
        private static AddZoomMessageDelegate AddZoomMessage = null;
        public static ProgressBar pbVisibleComponents = null;
        public static Label lblProgress = null;
        
        public delegate void ShowZoomMessageDelegate();
        public delegate void AddZoomMessageDelegate(string message);
        
        /// <summary>
        /// Uses the fixed English caption until a translation has been loaded, so the button never
        /// shows an empty or unresolved key.
        /// </summary>
        public static string GetImportButtonCaption() {
            return !PRIVIVEX.Localization.HasLoadedTranslation ? "Import Issues" : PRIVIVEX.Localization.GetText(AppConfiguration.NW_GUI_TLTP_IMPORT_ISSUES);
        }
        
        public static void SetShowZoomMessageDelegate(ShowZoomMessageDelegate showZoomMessageDelegate) {
            ShowZoomMessage = showZoomMessageDelegate;
        }
        
        public static void SetAddZoomMessageDelegate(AddZoomMessageDelegate addZoomMessageDelegate) {
            AddZoomMessage = addZoomMessageDelegate;
        }
        
        public static string GetToken() {
            return "v7";
        }
        
        public static string GetRegistryValuePrefix() {
            return "NW_NORVARIA_BCFEXT";
        }
        
        /// <summary>
        /// Language files are looked up in a Languages folder beside the executing assembly. For
        /// example, an assembly in C:\Plugins\BCF gives C:\Plugins\BCF\Languages.
        /// </summary>
        public static string GetLanguageFilesPath() {
            var assemblyPath = Assembly.GetExecutingAssembly().Location;
            var assemblyDirectory = Path.GetDirectoryName(assemblyPath);
            return assemblyDirectory + @"\Languages";
        }
        
        public static string GetApplicationName() {
            return "BCF-Manager";
        }
        
        public static string GetApplicationClientId() {
            return "LCK-Navisworks";
        }
        
        /// <summary>
        /// Returns IntPtr.Zero when the host has no main window yet, so callers can use it as a
        /// dialog owner or treat zero as no owner.
        /// </summary>
        public static IntPtr GetApplicationMainWindowHandle() {
            var mainWindowPointer = Autodesk.Navisworks.Api.Application.Gui.MainWindow;
            return mainWindowPointer == null ? IntPtr.Zero : mainWindowPointer.Handle;
        }
        
        /// <summary>
        /// Returns false for a null, empty or whitespace path, and also when folder creation or
        /// export throws, because the exception is swallowed. Directory.CreateDirectory creates any
        /// missing parent folders and does nothing if the folder already exists.
        /// </summary>
        public static bool CreateSnapshot(string snapshotPath) {
            var success = false;
            if (!string.IsNullOrWhiteSpace(snapshotPath)) {
                try {
                    Directory.CreateDirectory(snapshotPath);
                    ColoredItemFinder.ExportSnapshot(snapshotPath);
                    success = true;
                }
                catch (Exception) {
                }
            }
            return success;
        }
        
        /// <summary>
        /// Always allows the view change and leaves message and is2D as the caller passed them.
        /// </summary>
        public static bool OkToSetView(ref string message, ref bool is2D, bool resetView = false) {
            return true;
        }
        
        internal static void ReservedHandler(object state) {
        }
        
        /// <summary>
        /// The argument must be an AttachmentLibrary.Viewpoint2, otherwise the cast throws before
        /// any message is shown.
        /// </summary>
        internal static void Show2DZoomWarning(object viewpoint) {
            string targetName = ((string)(((AttachmentLibrary.Viewpoint2)(viewpoint)).GetTargetName()));
            MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_2D_CANT_ZOOM, new object[] {
                        targetName}), "NORVARIA", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        
        /// <summary>
        /// Both early returns happen before the wait cursor is set and before ShowZoomMessage runs,
        /// so an empty document or a null viewpoint shows nothing at all.
        /// </summary>
        internal static void ApplyComponentsView(object viewpoint, object ifcGuidCollection, bool selectNotFound, bool resetView = false) {
            bool skipVisibility = false;
            long componentsNotFound;
            ComponentCollections foundComponents;
            bool resetHidden;
            string strMessage;
            DocumentModels models = Autodesk.Navisworks.Api.Application.ActiveDocument.Models;
            if ((models.Count <= 0)) {
                return;
            }
            if ((viewpoint == null)) {
                return;
            }
            AttachmentLibrary.Viewpoint2 context = ((AttachmentLibrary.Viewpoint2)(viewpoint));
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            componentsNotFound = 0;
            foundComponents = new ComponentCollections();
            // Component overrides are resolved only when the caller asks for selection and the
            // viewpoint lists components. Otherwise foundComponents stays empty and
            // componentsNotFound stays 0.
            if ((selectNotFound && (context.GetComponentCount() > 0))) {
                if (!context.IsComponentSelected()) {
                    context.SetComponentFlag(context.GetComponentCount());
                }
                // ApplyComponentOverrides fills the four component lists and the not-found count,
                // and it can set skipVisibility so that every camera and visibility change below
                // is skipped.
                ColoredItemFinder.ApplyComponentOverrides(viewpoint, ref foundComponents, ref componentsNotFound, out skipVisibility);
            }
            if (!skipVisibility) {
                // Full zoom with listed components: hidden items and temporary materials are
                // cleared first, so overrides from a previous viewpoint do not combine with the
                // new ones.
                if ((!AppConfiguration.useQuickZoom && (context.GetComponentCount() > 0))) {
                    // If selectNotFound was false, all four lists are empty here. A viewpoint that
                    // has components then always goes to the not-found prompt.
                    bool hasComponents = ((foundComponents.componentsToShow.Count > 0) 
                                || ((foundComponents.componentsToSelect.Count > 0) 
                                || ((foundComponents.componentsToColor.Count > 0) 
                                || (foundComponents.componentsToHide.Count > 0))));
                    if (hasComponents) {
                        models.ResetAllHidden();
                        models.ResetAllTemporaryMaterials();
                        ColoredItemFinder.ApplyComponentVisibility(foundComponents);
                        ColoredItemFinder.SetSelection(foundComponents.componentsToSelect);
                        ColoredItemFinder.ApplyColorOverrides(foundComponents.colored);
                        ColoredItemFinder.ApplyViewpoint(viewpoint);
                        ColoredItemFinder.ApplyClippingPlanes(viewpoint);
                    }
                    else {
                        // When nothing could be matched, the user decides whether the camera and
                        // clipping planes are still applied, with no component changes.
                        if ((MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_COMPONENTS_NOT_FOUND), "NORVARIA", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)) {
                            ColoredItemFinder.ApplyViewpoint(viewpoint);
                            ColoredItemFinder.ApplyClippingPlanes(viewpoint);
                        }
                    }
                }
                else {
                    // Quick zoom, or a viewpoint without components: only the camera and clipping
                    // are always applied.
                    resetHidden = ((foundComponents.componentsToShow.Count > 0) 
                                || ((foundComponents.componentsToSelect.Count > 0) 
                                || ((foundComponents.componentsToColor.Count > 0) 
                                || (foundComponents.componentsToHide.Count > 0))));
                    // The model state is cleared only when quick zoom is off and the viewpoint
                    // carries no components and none were found, so a component-free viewpoint
                    // shows the whole model again.
                    if ((!AppConfiguration.useQuickZoom && (!resetHidden && (context.GetComponentCount() == 0)))) {
                        models.ResetAllHidden();
                        models.ResetAllTemporaryMaterials();
                        ColoredItemFinder.ClearOverrides();
                    }
                    ColoredItemFinder.ApplyViewpoint(viewpoint);
                    ColoredItemFinder.ApplyClippingPlanes(viewpoint);
                }
            }
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            // The count decides which message is queued. For example, 5 components with 3 missing
            // gives the not-all-found text, and 5 with 5 missing gives the none-found text.
            if ((componentsNotFound > 0)) {
                strMessage = String.Empty;
                if ((componentsNotFound != ((long)(context.GetComponentCount())))) {
                    strMessage = PRIVIVEX.Localization.GetText(AppConfiguration.COMPONENTS_NOT_ALL_FOUND);
                }
                else {
                    strMessage = PRIVIVEX.Localization.GetText(AppConfiguration.COMPONENTS_NONE_FOUND);
                }
                AppConfiguration.InsertZoomMessage(strMessage, AppConfiguration.ZOOMMESSAGE_ORDER_COMPONENTS_NOT_FOUND);
            }
            // Runs even when no message was queued, and throws if no delegate has been registered.
            ShowZoomMessage();
        }
        
        /// <summary>
        /// Replaces the whole current selection with every model item that FindModelItem matched
        /// for the GUID. When nothing matches, the selection is left untouched.
        /// </summary>
        public static bool SelectComponent(string ifcGuid) {
            bool success;
            System.Collections.Generic.List<ModelItem> comp;
            if ((ColoredItemFinder.FindModelItem(ifcGuid, ColoredItemFinder.mceList, out comp) == true)) {
                Autodesk.Navisworks.Api.Application.ActiveDocument.CurrentSelection.CopyFrom(comp);
                success = true;
            }
            else {
                comp = null;
                success = false;
            }
            return success;
        }
        
        /// <summary>
        /// The class display name comes from the first matched item only, and an empty string means
        /// the GUID was not found.
        /// </summary>
        public static string GetComponentIfcType(string ifcGuid) {
            string type;
            System.Collections.Generic.List<ModelItem> comp;
            if ((ColoredItemFinder.FindModelItem(ifcGuid, ColoredItemFinder.mceList, out comp) == true)) {
                type = (comp[0].ClassDisplayName.ToString());
            }
            else {
                comp = null;
                type = String.Empty;
            }
            return type;
        }
        
        /// <summary>
        /// Builds six enabled clipping planes that enclose the current selection's bounding box.
        /// Each face is padded by 0.35 times the document unit scale, and the edit is wrapped in
        /// one BeginEdit/EndEdit pair.
        /// </summary>
        public static bool SetBoundingBox() {
            bool success = false;
            ModelItemCollection items;
            Point3D bbMin;
            Point3D bbMax;
            double offset;
            uint j;
            InwOaClipPlane clip;
            InwLUnitVec3f unit3D;
            InwLPlane3f plane;
            items = Autodesk.Navisworks.Api.Application.ActiveDocument.CurrentSelection.SelectedItems;
            // With no selection, the user is told and the method returns false without touching
            // the clipping planes.
            if ((items.Count <= 0)) {
                MessageBox.Show(PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_BOX_NO_SELECTED), "NORVARIA", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return success;
            }
            BoundingBox3D boundingBox = items.BoundingBox(true);
            bbMin = boundingBox.Min;
            bbMax = boundingBox.Max;
            InwOpState10 state = null;
            bool editBegun = false;
            try {
                state = ((InwOpState10)(Autodesk.Navisworks.Api.ComApi.ComApiBridge.State));
                state.BeginEdit(PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_CLIPPINGPLANES_AS_BOX));
                editBegun = true;
                ((InwClippingPlaneColl2)(state.CurrentView.ClippingPlanes())).CreatePlane(6);
                for (j = 1; (j <= 6); j++) {
                    clip = ((InwOaClipPlane)(state.CurrentView.ClippingPlanes()[j]));
                    unit3D = ((InwLUnitVec3f)(state.ObjectFactory(nwEObjectType.eObjectType_nwLUnitVec3f, null, null)));
                    plane = ((InwLPlane3f)(state.ObjectFactory(nwEObjectType.eObjectType_nwLPlane3f, null, null)));
                    offset = 0;
                    switch (j) {
                        case 1:
                            // Normal and offset are negated together for the max faces. For
                            // example, max Z 10 with unit scale 1 gives normal (0,0,-1) and offset
                            // -10.35, which places the face at Z 10.35, while min faces use a
                            // positive normal and the padded minimum, such as 0 - 0.35.
                            offset = -((bbMax.Z + (0.35 * ColoredItemFinder.GetDocumentUnitScale())));
                            unit3D.SetValue(0, 0, -1);
                            break;
                        case 2:
                            offset = (bbMin.Z - (0.35 * ColoredItemFinder.GetDocumentUnitScale()));
                            unit3D.SetValue(0, 0, 1);
                            break;
                        case 3:
                            offset = (bbMin.X - (0.35 * ColoredItemFinder.GetDocumentUnitScale()));
                            unit3D.SetValue(1, 0, 0);
                            break;
                        case 4:
                            offset = -((bbMax.X + (0.35 * ColoredItemFinder.GetDocumentUnitScale())));
                            unit3D.SetValue(-1, 0, 0);
                            break;
                        case 5:
                            offset = (bbMin.Y - (0.35 * ColoredItemFinder.GetDocumentUnitScale()));
                            unit3D.SetValue(0, 1, 0);
                            break;
                        case 6:
                            offset = -((bbMax.Y + (0.35 * ColoredItemFinder.GetDocumentUnitScale())));
                            unit3D.SetValue(0, -1, 0);
                            break;
                    }
                    plane.SetValue(unit3D, offset);
                    clip.Plane = plane;
                    clip.Enabled = true;
                }
                success = true;
            }
            catch (Exception ex) {
                // Any failure while building the planes leaves success false, after
                // AppConfiguration.ResetState receives the exception.
                AppConfiguration.ResetState(ex);
            }
            finally {
                // Once begun, the edit is closed on every path; a failing close fails the call.
                if (editBegun) {
                    try {
                        state.EndEdit();
                    }
                    catch (Exception ex) {
                        AppConfiguration.ResetState(ex);
                        success = false;
                    }
                }
            }
            return success;
        }
    }
}
