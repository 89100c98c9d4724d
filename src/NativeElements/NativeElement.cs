/*
 * Wraps a native element behind a HandleRef so callers can read and change its name, title,
 * enabled state and visible state through NativeElementBindings. The constructor initializes the
 * native runtime and registers the instance, then stores the pointer with its ownership flag.
 * SetName checks for an exception left pending by native code and rethrows it, while the enabled
 * and visible setters return right after the native call. Dispose runs under a lock on the
 * instance, deletes the native element only when it is owned, and zeroes the handle either way.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;

namespace NativeElements {

internal partial class NativeElement : IDisposable {
  /// <summary>
  /// The wrapper is the HandleRef's target, which keeps it reachable during native calls; the
  /// handle becomes zero after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal NativeElement(IntPtr cPtr, bool cMemoryOwn) {
    EnsureInitialized();
    RegisterInstance(this);
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static HandleRef GetCPtr(object obj) {
    if (obj != null) {
      return ((NativeElement)obj).swigCPtr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public virtual void Dispose() {
  bool lockTaken = false;
  NativeElement lockObject = this;
  try {
    // lockTaken lets the finally block release the monitor only if it was acquired.
    Monitor.Enter(lockObject, ref lockTaken);
    if (IsValidPointer(swigCPtr.Handle, System.IntPtr.Zero)) {
      if (swigCMemOwn) {
        swigCMemOwn = false;
        NativeElementBindings.DeleteElement(swigCPtr);
      }
      // After this, a further Dispose finds a zero handle and only suppresses finalization.
      swigCPtr = new HandleRef(null, System.IntPtr.Zero);
    }
    SuppressFinalizeObject(this);
  } finally {
    if (lockTaken) ExitMonitor(lockObject);
  }
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetName() {
    return NativeElementBindings.ElementGetName(swigCPtr);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetTitle() {
    return NativeElementBindings.ElementGetTitle(swigCPtr);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetName(string value) {
    NativeElementBindings.ElementSetName(swigCPtr, value);
    // Native failures are left in a pending slot instead of being thrown, and this check rethrows
    // them as managed exceptions.
    if (HasPendingException()) {
      throw (Exception)TakePendingException();
    }
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public bool GetEnabled() {
    return NativeElementBindings.ElementGetEnabled(swigCPtr);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetEnabled(bool value) {
    NativeElementBindings.ElementSetEnabled(swigCPtr, value);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public bool GetVisible() {
    return NativeElementBindings.ElementGetVisible(swigCPtr);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetVisible(bool value) {
    NativeElementBindings.ElementSetVisible(swigCPtr, value);
}
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void EnsureInitialized() {
    Tracking.NativeRuntime.Initialize();
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void DisposeObject(object obj) {
    ((NativeElement)obj).Dispose();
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
    return NativeElementBindings.PendingException.Pending;
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static object TakePendingException() {
    return NativeElementBindings.PendingException.Retrieve();
  }
}

}
