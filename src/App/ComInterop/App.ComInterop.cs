using System;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Autodesk.Navisworks.Api.Plugins;
using BCF_Manager.Navisworks.Utils;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Media;
using Application = Autodesk.Navisworks.Api.Application;
using ComApi = Autodesk.Navisworks.Api.Interop.ComApi;

namespace App.ComInterop
{
    internal partial class ColoredItemFinder
    {
        /// <summary>
        /// NoInlining keeps each bridge a separate call that the JIT does not fold into its caller.
        /// The int goes straight to CreatePlane on the COM clipping-plane collection, the same
        /// collection whose Count GetPlaneCount reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CreateClippingPlane(object arg0, int arg1)
        {
            ((InwClippingPlaneColl2)arg0).CreatePlane(arg1);
        }

        /// <summary>
        /// Only EndEdit is called on the COM state, so the caller is responsible for pairing it
        /// with the start of the edit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndStateEdit(object arg0)
        {
            ((InwOpState10)arg0).EndEdit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetHandleId(object arg0)
        {
            // The unsigned id comes straight from DataModels.DataModel with no range check or
            // translation.
            return ((DataModels.DataModel)arg0).uDauU1Rq7L();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int arg0)
        {
            // This is the first half of a two-step lookup: the int metadata token becomes a
            // RuntimeTypeHandle here, and GetTypeFromHandle turns that handle into a Type.
            return App.Metadata.MetadataTokenResolver.GetTypeHandle(arg0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle arg0)
        {
            // A default, uninitialized handle makes Type.GetTypeFromHandle return null instead of
            // throwing.
            return Type.GetTypeFromHandle(arg0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertValue(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags arg0, Type arg1, Type arg2)
        {
            // Builds a dynamic-conversion binder in which arg1 is the target type and arg2 the
            // context type used for accessibility checks. The binder comes back as object for the
            // caller's call site.
            return Microsoft.CSharp.RuntimeBinder.Binder.Convert(arg0, arg1, arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPlaneEnabled(object arg0)
        {
            // Reads only the enabled flag of the COM clip plane. The plane's geometry comes
            // through GetPlaneDistance and the vector accessors.
            return ((InwOaClipPlane)arg0).Enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPlaneDistance(object arg0)
        {
            // The plane's distance reaches the caller as an int.
            return ((InwLPlane3f)arg0).distance();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ReadDefaultDouble()
        {
            // Despite the name, nothing default is read here. The result is whatever
            // GetDocumentUnitScale returns.
            return GetDocumentUnitScale();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetVectorX(object arg0)
        {
            // GetVectorX, GetVectorY and GetVectorZ read the COM unit vector's data1, data2 and
            // data3 fields in that order. With GetPlaneDistance, they give a caller a plane's
            // direction and distance.
            return ((InwLUnitVec3f)arg0).data1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetVectorY(object arg0)
        {
            return ((InwLUnitVec3f)arg0).data2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetVectorZ(object arg0)
        {
            return ((InwLUnitVec3f)arg0).data3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ApplyOperator(object arg0, object arg1, object arg2)
        {
            // Both gauge arguments are cast to GaugeProxy before the call, so passing a non-gauge
            // object fails at the cast and not inside Viewpoint2.
            return ((AttachmentLibrary.Viewpoint2)arg0).k9SdPh6q5a((Interop.Wrappers.Measurements.GaugeProxy)arg1, (Interop.Wrappers.Measurements.GaugeProxy)arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPlaneCount(object arg0)
        {
            return ((InwClippingPlaneColl2)arg0).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReleaseHandle(object arg0)
        {
            // Although named as a release, the only action is forwarding the same object to
            // AppConfiguration.ResetState.
            App.Configuration.AppConfiguration.ResetState(arg0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PassThrough(object arg0)
        {
            // This is not a pass-through of arg0. The result is whatever ReadComponentGuidLists
            // builds from it.
            return ReadComponentGuidLists(arg0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExecuteDeferredAction()
        {
            // Takes no arguments and forwards to RefreshModelCollection, so any effect comes from
            // that method.
            RefreshModelCollection();
        }

        /// <summary>
        /// Invert changes the collection in place against the document's items. Nothing is
        /// returned, so the caller keeps using arg0 afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvertSelection(object arg0, object arg1)
        {
            ((Autodesk.Navisworks.Api.ModelItemCollection)arg0).Invert((Autodesk.Navisworks.Api.Document)arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartProgressTask(object arg0)
        {
            // Opens a Navisworks progress operation titled by the string and returns its Progress
            // object, which UpdateProgress takes. Each start should be closed by EndProgressBar.
            return Autodesk.Navisworks.Api.Application.BeginProgress((string)arg0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentSelection(object arg0)
        {
            // This is the first link of the selection chain. The returned DocumentCurrentSelection
            // feeds GetSelectedItems and ClearSelection, and GetItemCount2 counts the collection
            // that GetSelectedItems returns; an empty selection gives 0.
            return ((Autodesk.Navisworks.Api.Document)arg0).CurrentSelection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedItems(object arg0)
        {
            return ((Autodesk.Navisworks.Api.DocumentParts.DocumentCurrentSelection)arg0).SelectedItems;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetItemCount2(object arg0)
        {
            return ((Autodesk.Navisworks.Api.ModelItemCollection)arg0).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ProcessPendingEvents()
        {
            // Pumps the WinForms message queue so the UI can repaint during long loops. Any queued
            // event handler, including one that reenters this code, may run before the call
            // returns.
            System.Windows.Forms.Application.DoEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextItem(object arg0)
        {
            // Returns false once the sequence is exhausted. GetEnumeratorCurrent is only
            // meaningful after a true result.
            return ((System.Collections.IEnumerator)arg0).MoveNext();
        }

        /// <summary>
        /// The non-generic IEnumerator does not itself require IDisposable, so this cast throws for
        /// an enumerator that lacks it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeEnumerator(object arg0)
        {
            ((IDisposable)arg0).Dispose();
        }

        /// <summary>
        /// DisposeNativeHandle and IsNativeHandleDisposed act on the same NativeHandle, so a caller
        /// can test the flag before disposing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeNativeHandle(object arg0)
        {
            ((NativeHandle)arg0).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNativeHandleDisposed(object arg0)
        {
            return ((NativeHandle)arg0).IsDisposed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDoubleProperty(object arg0, double arg1)
        {
            // Although named as a setter, this forwards the object and the double to
            // ReportProgress.
            ReportProgress(arg0, arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndProgressBar()
        {
            // Ends the progress operation opened with StartProgressTask.
            Autodesk.Navisworks.Api.Application.EndProgress();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Units GetDocumentUnits(object arg0)
        {
            // These are the document's units. GetDisplayUnitSettings returns the application's
            // display units, so a caller can compare the two before converting lengths.
            return ((Autodesk.Navisworks.Api.Document)arg0).Units;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint ComputeHash(object arg0)
        {
            // Hashes through the program's StringHasher, and the uint result is returned as is.
            // Any non-string argument fails the cast.
            return StringHasher.ComputeStringHash((string)arg0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Units GetDisplayUnitSettings()
        {
            return ApplicationSettingsHelper.GetDisplayUnits();
        }

        /// <summary>
        /// Clears the document's current selection in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearSelection(object arg0)
        {
            ((Autodesk.Navisworks.Api.DocumentParts.DocumentCurrentSelection)arg0).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRootItem(object arg0)
        {
            // GetRootItem followed by GetDescendantsAndSelf yields every item of a model, with the
            // root included.
            return ((Autodesk.Navisworks.Api.Model)arg0).RootItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDescendantsAndSelf(object arg0)
        {
            return ((Autodesk.Navisworks.Api.ModelItem)arg0).DescendantsAndSelf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveWrapped(object arg0)
        {
            return ToDocumentItems(arg0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFlag(object arg0, bool arg1)
        {
            // Although named as a flag setter, this hands the object and the bool unchanged to
            // HideModelItems.
            HideModelItems(arg0, arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWaitCursor()
        {
            // Pair with SetCurrentCursor to show the wait cursor during long work, then pass
            // GetDefaultCursor's result to SetCurrentCursor to restore it.
            return System.Windows.Forms.Cursors.WaitCursor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCurrentCursor(object arg0)
        {
            System.Windows.Forms.Cursor.Current = (System.Windows.Forms.Cursor)arg0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultCursor()
        {
            return System.Windows.Forms.Cursors.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetViewWidth(object arg0)
        {
            // GetViewWidth and GetViewHeight return the view's size as ints. For example, 1600 and
            // 900 give a ratio of 1600/900 ≈ 1.78, the kind of value GetAspectRatio reads from a
            // viewpoint.
            return ((Autodesk.Navisworks.Api.View)arg0).Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetViewHeight(object arg0)
        {
            return ((Autodesk.Navisworks.Api.View)arg0).Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object arg0)
        {
            // Returns Current from the non-generic enumerator, typed as object.
            return ((System.Collections.IEnumerator)arg0).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object arg0, object arg1)
        {
            // string.Concat treats a null string as empty, so ("a", null) gives "a".
            return string.Concat((string)arg0, (string)arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object arg0)
        {
            // File.Exists returns false for a null or malformed path instead of throwing. A true
            // result does not guarantee that DeleteFile will succeed.
            return System.IO.File.Exists((string)arg0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteFile(object arg0)
        {
            // File.Delete does not throw when the file is absent, but it throws for a null path, a
            // locked file or a denied access.
            System.IO.File.Delete((string)arg0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetIdentifier(object arg0)
        {
            // As in every Viewpoint2 bridge here, arg0 must be an AttachmentLibrary.Viewpoint2,
            // and the call's result is returned unchanged.
            return ((AttachmentLibrary.Viewpoint2)arg0).gxWPVHSEw1();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRawResult(object arg0)
        {
            return ((AttachmentLibrary.Viewpoint2)arg0).IJKPF8xs1J();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetElementAt(object arg0, uint arg1)
        {
            // The index is unsigned, so a caller holding an int index must convert it first.
            return ((BcfModel.DataModel)arg0).fwOev83FNn(arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNextItem(object arg0)
        {
            return ((AttachmentLibrary.Viewpoint2)arg0).Jq8P9ZrDGO();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetScalarA(object arg0)
        {
            // GetScalarA, GetScalarB and GetScalarC read the current, maximum and average levels
            // of the same gauge, each as a double.
            return ((Interop.Wrappers.Measurements.GaugeProxy)arg0).GetCurrentLevel();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetScalarB(object arg0)
        {
            return ((Interop.Wrappers.Measurements.GaugeProxy)arg0).GetMaxLevel();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetScalarC(object arg0)
        {
            return ((Interop.Wrappers.Measurements.GaugeProxy)arg0).GetAverageLevel();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSubItem(object arg0)
        {
            // The Viewpoint2 bridges that follow differ only in which member they call and whether
            // the result comes back as object or double.
            return ((AttachmentLibrary.Viewpoint2)arg0).uEXPN0P9Dq();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAttributeValue(object arg0)
        {
            return ((AttachmentLibrary.Viewpoint2)arg0).CtWPcj6dqm();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetNumericValue(object arg0)
        {
            return ((AttachmentLibrary.Viewpoint2)arg0).BTxPK5WvX8();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNodeName(object arg0)
        {
            return ((AttachmentLibrary.Viewpoint2)arg0).le8P3nNQLC();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNodeData(object arg0)
        {
            return ((AttachmentLibrary.Viewpoint2)arg0).EfjPm79FkL();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNodeValue(object arg0)
        {
            return ((AttachmentLibrary.Viewpoint2)arg0).oSRP11pFrU();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetNodeWeight(object arg0)
        {
            return ((AttachmentLibrary.Viewpoint2)arg0).nJAPEDtkXd();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentViewpoint(object arg0)
        {
            // Returns the document's current-viewpoint part. CreateViewpointCopy gives an editable
            // Viewpoint, the setters below change only that copy, and CopyViewpointFrom writes it
            // back to the document.
            return ((Autodesk.Navisworks.Api.Document)arg0).CurrentViewpoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateViewpointCopy(object arg0)
        {
            return ((Autodesk.Navisworks.Api.DocumentParts.DocumentCurrentViewpoint)arg0).CreateCopy();
        }

        /// <summary>
        /// Sets the camera position on the copy only; the document is unaffected until
        /// CopyViewpointFrom runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetViewpointPosition(object arg0, object arg1)
        {
            ((Autodesk.Navisworks.Api.Viewpoint)arg0).Position = (Autodesk.Navisworks.Api.Point3D)arg1;
        }

        /// <summary>
        /// Applies the edited viewpoint to the document's current viewpoint, so all edits to the
        /// copy must come before this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyViewpointFrom(object arg0, object arg1)
        {
            ((Autodesk.Navisworks.Api.DocumentParts.DocumentCurrentViewpoint)arg0).CopyFrom((Autodesk.Navisworks.Api.Viewpoint)arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewpointPosition(object arg0)
        {
            return ((Autodesk.Navisworks.Api.Viewpoint)arg0).Position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPointX(object arg0)
        {
            // GetPointX, GetPointY and GetPointZ return the Point3D coordinates as doubles, for
            // example from the position read by GetViewpointPosition.
            return ((Autodesk.Navisworks.Api.Point3D)arg0).X;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPointY(object arg0)
        {
            return ((Autodesk.Navisworks.Api.Point3D)arg0).Y;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPointZ(object arg0)
        {
            return ((Autodesk.Navisworks.Api.Point3D)arg0).Z;
        }

        /// <summary>
        /// PointAt aims the camera from its current position, so a position set earlier through
        /// SetViewpointPosition is the one used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PointViewpointAt(object arg0, object arg1)
        {
            ((Autodesk.Navisworks.Api.Viewpoint)arg0).PointAt((Autodesk.Navisworks.Api.Point3D)arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AlignViewpointUp(object arg0, object arg1)
        {
            ((Autodesk.Navisworks.Api.Viewpoint)arg0).AlignUp((Autodesk.Navisworks.Api.Vector3D)arg1);
        }

        /// <summary>
        /// Tells whether the viewpoint carries a focal distance, which SetFocalExtents sizes its
        /// extents against.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasViewpointFocalDistance(object arg0)
        {
            return ((Autodesk.Navisworks.Api.Viewpoint)arg0).HasFocalDistance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFocalDistance(object arg0, double arg1)
        {
            ((Autodesk.Navisworks.Api.Viewpoint)arg0).FocalDistance = arg1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Autodesk.Navisworks.Api.ViewpointProjection GetProjection(object arg0)
        {
            return ((Autodesk.Navisworks.Api.Viewpoint)arg0).Projection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeightField(object arg0, double arg1)
        {
            ((Autodesk.Navisworks.Api.Viewpoint)arg0).HeightField = arg1;
        }

        /// <summary>
        /// AspectRatio is the viewpoint's width-to-height ratio, so a view of 1600 by 900 pixels
        /// corresponds to about 1.78.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetAspectRatio(object arg0)
        {
            return ((Autodesk.Navisworks.Api.Viewpoint)arg0).AspectRatio;
        }

        /// <summary>
        /// The two doubles are passed as the width and height of the extents at the viewpoint's
        /// focal distance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFocalExtents(object arg0, double arg1, double arg2)
        {
            ((Autodesk.Navisworks.Api.Viewpoint)arg0).SetExtentsAtFocalDistance(arg1, arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyIndex(object arg0, int arg1)
        {
            // Forwards the object and the int to InsertZoomMessage. No index is applied here.
            App.Configuration.AppConfiguration.InsertZoomMessage(arg0, arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProjection(object arg0, Autodesk.Navisworks.Api.ViewpointProjection arg1)
        {
            ((Autodesk.Navisworks.Api.Viewpoint)arg0).Projection = arg1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemAt(object arg0, uint arg1)
        {
            // As with GetElementAt, the index is unsigned.
            return ((AttachmentLibrary.Viewpoint2)arg0).qVtdeQfp1C(arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNativeChildren(object arg0)
        {
            // GetNativeChildren and GetNativeParent walk the same NativeTree node down and up.
            return ((APf4Vy3fC3aypaw4E1.NativeTree)arg0).ASYR2mW8Dw();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNativeParent(object arg0)
        {
            return ((APf4Vy3fC3aypaw4E1.NativeTree)arg0).A0hRyulNV0();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ComputeSquareRoot(double arg0)
        {
            // Math.Sqrt returns NaN for negative input: 16 gives 4, and -1 gives NaN.
            return System.Math.Sqrt(arg0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResultValue(object arg0)
        {
            return ((AttachmentLibrary.Viewpoint2)arg0).n3vP5a6mhy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadImageFromStream(object arg0)
        {
            // Image.FromStream needs the stream to stay open for as long as the image is used.
            return System.Drawing.Image.FromStream((System.IO.Stream)arg0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPngFormat()
        {
            // To encode as PNG, call SaveImageToStream with this format into a MemoryStream, then
            // call ToByteArray.
            return System.Drawing.Imaging.ImageFormat.Png;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveImageToStream(object arg0, object arg1, object arg2)
        {
            ((System.Drawing.Image)arg0).Save((System.IO.Stream)arg1, (System.Drawing.Imaging.ImageFormat)arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToByteArray(object arg0)
        {
            // MemoryStream.ToArray copies the whole contents whatever the stream's position, so no
            // rewind is needed after saving.
            return ((System.IO.MemoryStream)arg0).ToArray();
        }

        /// <summary>
        /// Hands the byte array and the unsigned count argument to ByteBuffer unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteBytes(object arg0, object arg1, uint arg2)
        {
            ((Media2.ByteBuffer)arg0).ztjuowqRX6((byte[])arg1, arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UpdateProgress(object arg0, double arg1)
        {
            // The bool from Progress.Update is returned unchanged so that the caller can decide
            // whether to continue.
            return ((Autodesk.Navisworks.Api.Progress)arg0).Update(arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetProgressState()
        {
            // Takes no arguments and forwards to HideProgress.
            HideProgress();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetOverallFraction(object arg0)
        {
            // Reads OverallFractionDone from the progress event arguments as a double.
            return ((Autodesk.Navisworks.Api.ProgressUpdatingEventArgs)arg0).OverallFractionDone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewpointRotation(object arg0)
        {
            // GetViewpointRotation, InvertRotation and CombineRotations let a caller express one
            // rotation relative to another. The multiplication itself is done by
            // MultiplyRotations.
            return ((Autodesk.Navisworks.Api.Viewpoint)arg0).Rotation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvertRotation(object arg0)
        {
            return ((Autodesk.Navisworks.Api.Rotation3D)arg0).Invert();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombineRotations(object arg0, object arg1)
        {
            return MultiplyRotations(arg0, arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetRotationA(object arg0)
        {
            // Only the A, B and C components have accessors here; D is not read.
            return ((Autodesk.Navisworks.Api.Rotation3D)arg0).A;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetRotationB(object arg0)
        {
            return ((Autodesk.Navisworks.Api.Rotation3D)arg0).B;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetRotationC(object arg0)
        {
            return ((Autodesk.Navisworks.Api.Rotation3D)arg0).C;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NormalizeVector(object arg0)
        {
            return ((Autodesk.Navisworks.Api.Vector3D)arg0).Normalize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasModelReference(object arg0)
        {
            // HasModel is read separately from Model, so a caller can test it before calling
            // GetOwningModel.
            return ((Autodesk.Navisworks.Api.ModelItem)arg0).HasModel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildItems(object arg0)
        {
            return ((Autodesk.Navisworks.Api.ModelItem)arg0).Children;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOwningModel(object arg0)
        {
            return ((Autodesk.Navisworks.Api.ModelItem)arg0).Model;
        }

        /// <summary>
        /// Calls the Viewpoint2 member for its effect on the object alone; nothing is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearItemState(object arg0)
        {
            ((AttachmentLibrary.Viewpoint2)arg0).HCPPbFrVaJ();
        }
    }
}
