/*
 * Wraps a native object behind a HandleRef so its name, title, path and enabled flag can be read
 * and written through NativeBindings calls. The constructor initializes the native runtime and
 * registers the instance before it stores the pointer and the ownership flag. The name, title and
 * path setters check for an exception left by native code and rethrow it. Dispose deletes the
 * native object only when this wrapper owns it, and zeroes the handle either way.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Bindings.Core {

internal partial class NativeHandleHolder : IDisposable {
  /// <summary>
  /// The wrapper itself is the HandleRef's target, so it stays reachable while a native call is
  /// running; the handle becomes zero after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native object; false when the pointer is borrowed.
  /// </summary>
  protected bool swigCMemOwn;
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal NativeHandleHolder(IntPtr cPtr, bool cMemoryOwn) {
    EnsureInitialized();
    RegisterInstance(this);
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static HandleRef GetCPtr(object obj) {
  // A null argument gives a HandleRef around IntPtr.Zero, while a non-null object of another type
  // fails the cast with InvalidCastException.
  if (obj != null) {
    return ((NativeHandleHolder)obj).swigCPtr;
  } else {
    return new HandleRef(null, IntPtr.Zero);
  }
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual void Dispose() {
  bool lockTaken = false;
  NativeHandleHolder lockObject = this;
  try {
    // The lock serializes concurrent Dispose calls, and lockTaken lets the finally block release
    // the monitor only if Enter acquired it.
    Monitor.Enter(lockObject, ref lockTaken);
    if (IsValidPointer(swigCPtr.Handle, System.IntPtr.Zero)) {
      if (swigCMemOwn) {
        // Cleared before the delete call so a repeated Dispose can never delete the same native
        // object twice.
        swigCMemOwn = false;
        NativeBindings.DeleteHandleHolder(swigCPtr);
      }
      swigCPtr = new HandleRef(null, System.IntPtr.Zero);
    }
    SuppressFinalizeObject(this);
  } finally {
    if (lockTaken) ExitMonitor(lockObject);
  }
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetName() {
    return NativeBindings.HandleHolderGetName(swigCPtr);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetName(string str) {
    NativeBindings.HandleHolderSetName(swigCPtr, str);
    // Native code reports failure through a pending-exception slot rather than by throwing, so the
    // check right after the call turns it into a managed exception.
    if (HasPendingException()) {
      throw (Exception)TakePendingException();
    }
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetTitle() {
    return NativeBindings.HandleHolderGetTitle(swigCPtr);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetTitle(string str) {
    NativeBindings.HandleHolderSetTitle(swigCPtr, str);
    if (HasPendingException()) {
      throw (Exception)TakePendingException();
    }
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetPath() {
    return NativeBindings.HandleHolderGetPath(swigCPtr);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetPath(string str) {
    NativeBindings.HandleHolderSetPath(swigCPtr, str);
    if (HasPendingException()) {
      throw (Exception)TakePendingException();
    }
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public bool GetEnabled() {
    return NativeBindings.HandleHolderGetEnabled(swigCPtr);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetEnabled(bool value) {
    NativeBindings.HandleHolderSetEnabled(swigCPtr, value);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void EnsureInitialized() {
    Tracking.NativeRuntime.Initialize();
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void DisposeObject(object obj) {
    ((NativeHandleHolder)obj).Dispose();
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static bool IsValidPointer(System.IntPtr pointer, IntPtr other) {
    return pointer != other;
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void SuppressFinalizeObject(object obj) {
    System.GC.SuppressFinalize(obj);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void ExitMonitor(object obj) {
    System.Threading.Monitor.Exit(obj);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static bool HasPendingException() {
    return NativeBindings.PendingException.Pending;
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static object TakePendingException() {
    return NativeBindings.PendingException.Retrieve();
  }
}

}
