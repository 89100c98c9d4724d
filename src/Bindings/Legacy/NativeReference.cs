/*
 * Wraps a native reference behind a HandleRef and gives read-only access to its native object,
 * name, title and enabled flag through NativeReferenceBindings. Construction initializes the
 * native runtime and registers the instance before the pointer and the ownership flag are stored.
 * Dispose holds a lock on the instance, deletes the native reference only when it is owned, and
 * then zeroes the handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Bindings.Legacy {

internal partial class NativeReference : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native reference; false when the pointer is borrowed.
  /// </summary>
  protected bool swigCMemOwn;
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal NativeReference(IntPtr cPtr, bool cMemoryOwn) {
    EnsureInitialized();
    RegisterInstance(this);
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static HandleRef GetCPtr(object obj) {
    // A null argument gives a zero handle, and a non-null object of another type throws
    // InvalidCastException.
    if (obj != null) {
      return ((NativeReference)obj).swigCPtr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual void Dispose() {
  bool lockTaken = false;
  NativeReference lockObject = this;
  try {
    Monitor.Enter(lockObject, ref lockTaken);
    if (IsValidPointer(swigCPtr.Handle, System.IntPtr.Zero)) {
      if (swigCMemOwn) {
        // Clearing ownership first means a second Dispose skips the delete, and the zeroed handle
        // then skips the whole block.
        swigCMemOwn = false;
        NativeReferenceBindings.DeleteReference(swigCPtr);
      }
      swigCPtr = new HandleRef(null, System.IntPtr.Zero);
    }
    SuppressFinalizeObject(this);
  } finally {
    if (lockTaken) ExitMonitor(lockObject);
  }
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public NativeObjectType GetNativeObject() {
    // The value from native code is converted to NativeObjectType by an explicit cast.
    return (NativeObjectType)NativeReferenceBindings.ReferenceGetNativeObject(swigCPtr);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetName() {
    return NativeReferenceBindings.ReferenceGetName(swigCPtr);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetTitle() {
    return NativeReferenceBindings.ReferenceGetTitle(swigCPtr);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public bool GetEnabled() {
    return NativeReferenceBindings.ReferenceGetEnabled(swigCPtr);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void EnsureInitialized() {
    Tracking.NativeRuntime.Initialize();
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void DisposeObject(object obj) {
    ((NativeReference)obj).Dispose();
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
}

}
