/*
 * Wraps a native line object whose start and end points are handed out as GaugeProxy wrappers. The
 * finalizer and Dispose share one release path: when the wrapper owns the memory it calls
 * DeleteBcLine, then zeroes the handle and disposes the base wrapper. Static helpers read the
 * native layer's pending-exception state.
 */
namespace NativeProxies
{

using System;
using System.Runtime.InteropServices;

internal class NativeObjectProxy : Interop.Handles.NativeWrapper {
  private HandleRef swigCPtr;

  internal static HandleRef GetHandleRef(object c) {
    return (c == null) ? new HandleRef(null, IntPtr.Zero) : ((NativeObjectProxy)c).swigCPtr;
  }

  /// <summary>
  /// The cast is to the base type, but Dispose is virtual, so this override still runs.
  /// </summary>
  ~NativeObjectProxy() {
    DisposeObject4(this);
  }

  /// <summary>
  /// base.Dispose runs on every call, even when the handle was already zero.
  /// </summary>
  public override void Dispose() {

    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          NativeLineInterop.BcLineNative.DeleteBcLine(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      SuppressFinalization(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The point is wrapped with ownership false, so disposing the returned GaugeProxy never deletes
  /// the native point; a zero pointer gives null.
  /// </summary>
  public Interop.Wrappers.Measurements.GaugeProxy GetFirstChild() {
    IntPtr cPtr = NativeLineInterop.BcLineNative.BcLineGetStartPoint(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Interop.Wrappers.Measurements.GaugeProxy(cPtr, false);
  }
  public Interop.Wrappers.Measurements.GaugeProxy GetNextChild() {
    IntPtr cPtr = NativeLineInterop.BcLineNative.BcLineGetEndPoint(swigCPtr);
    return (cPtr == IntPtr.Zero) ? null : new Interop.Wrappers.Measurements.GaugeProxy(cPtr, false);
  }

  internal static void InitializeRuntime() {
    App.Startup.StartupHelper.WarmUp();
  }

  internal static bool AlwaysTrue() {
    return true;
  }

  internal static bool AlwaysFalse() {
    return false;
  }

  internal static void DisposeObject4(object c) {
    ((Interop.Handles.NativeWrapper)c).Dispose();
  }

  internal static bool HandleNotEquals(IntPtr c, IntPtr e) {
    return c != e;
  }

  internal static void SuppressFinalization(object c) {
    GC.SuppressFinalize(c);
  }

  internal static void ExitLock(object c) {
    System.Threading.Monitor.Exit(c);
  }

  internal static HandleRef GetGaugeHandleRef(object c) {
    return Interop.Wrappers.Measurements.GaugeProxy.GetNativeHandle2(c);
  }

  internal static bool IsPending() {
    return NativeLineInterop.BcLineNative.PendingException.Pending;
  }

  /// <summary>
  /// The result is returned as object, so callers must cast it themselves.
  /// </summary>
  internal static object GetPendingResult() {
    return NativeLineInterop.BcLineNative.PendingException.TakePendingException();
  }

  internal static bool HandleEquals(IntPtr c, IntPtr e) {
    return c == e;
  }
}
}
