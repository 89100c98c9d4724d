/*
 * Wraps a native message object behind a HandleRef and exposes its code, name, description and
 * ready flag through native interop calls. The constructor runs the startup warm-up and a call on
 * the new instance before it stores the pointer and the ownership flag. Dispose frees the native
 * object only when this wrapper owns it, then zeroes the handle.
 */
namespace NativeCore
{

using System;
using System.Runtime.InteropServices;

internal partial class NativeMessage : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object or only drops the reference.
  /// </summary>
  internal NativeMessage(IntPtr cPtr, bool cMemoryOwn) {
    InitializeRuntime();
    H99fjeHbc1YfEucpa7D(this);
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null argument yields a zero handle; any other type than NativeMessage throws
  /// InvalidCastException from the cast.
  /// </summary>
  internal static HandleRef GetHandle(object c) {
    return (c == null) ? new HandleRef(null, IntPtr.Zero) : ((NativeMessage)c).swigCPtr;
  }

  /// <summary>
  /// Ownership is cleared before the native delete and the handle is zeroed afterwards, so a second
  /// call frees nothing and only repeats SuppressFinalize.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          jwdhleca6RSXiq933xp.NativeInteropMethods.xjRYcZdKx9(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      SuppressFinalization(this);
    }
  }

  /// <summary>
  /// The native integer is cast straight to MessageCode, so values outside the enum's named members
  /// pass through unchanged.
  /// </summary>
  public tgBfQlwDXZTlfdvXDvg.MessageCode GetValue() {
    return (tgBfQlwDXZTlfdvXDvg.MessageCode)jwdhleca6RSXiq933xp.NativeInteropMethods.HZNYFGLg9V(swigCPtr);
  }

  public string GetName() {
    return jwdhleca6RSXiq933xp.NativeInteropMethods.KR9YVRAG23(swigCPtr);
  }

  public string GetDescription() {
    return jwdhleca6RSXiq933xp.NativeInteropMethods.PQxYni17JF(swigCPtr);
  }

  public bool IsReady() {
    return jwdhleca6RSXiq933xp.NativeInteropMethods.XVFYNxKVme(swigCPtr);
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

  internal static void DisposeObject(object c) {
    ((NativeMessage)c).Dispose();
  }

  internal static bool HandleNotEquals(IntPtr c, IntPtr e) {
    return c != e;
  }

  internal static void SuppressFinalization(object c) {
    System.GC.SuppressFinalize(c);
  }

  internal static void ExitLock(object c) {
    System.Threading.Monitor.Exit(c);
  }
}
}
