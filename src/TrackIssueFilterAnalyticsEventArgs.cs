/*
 * Wraps a pointer to a native object so managed code can read and write its _analyticEvent value
 * and free the native memory at most once. The constructor calls the startup warm-up before
 * storing the pointer and its ownership flag. GetPointer lends the pointer without changing
 * ownership, while ReleasePointer hands ownership to the caller. Dispose(bool) locks on the
 * instance and deletes the native object only while it is owned. It then zeroes the handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;

public partial class TrackIssueFilterAnalyticsEventArgs : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  [MethodImpl(MethodImplOptions.NoInlining)]
      internal TrackIssueFilterAnalyticsEventArgs(IntPtr cPtr, bool cMemoryOwn) {
    LoadNativeLibrary();
    InitializeInstance(this);
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
      internal static HandleRef GetPointer(object obj) {
    // A null wrapper yields a zero handle, so native calls get a null pointer instead of a cast
    // failure.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : ((TrackIssueFilterAnalyticsEventArgs)obj).swigCPtr;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
      internal static HandleRef ReleasePointer(object obj) {
    if (obj != null) {
      TrackIssueFilterAnalyticsEventArgs args = (TrackIssueFilterAnalyticsEventArgs)obj;
      // Only an owning wrapper can give up its pointer; otherwise the message comes from string
      // table entry 74.
      if (!args.swigCMemOwn)
        throw new ApplicationException((string)GetResourceString(74));
      HandleRef ptr = args.swigCPtr;
      // The flag is cleared first, so the following Dispose zeroes the handle without deleting
      // memory the caller now owns.
      args.swigCMemOwn = false;
      DisposeObject(obj);
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
      public void Dispose() {
    DisposeInstance(this, true);
    SuppressFinalizer(this);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
      protected virtual void Dispose(bool disposing) {
    object lockObject = this;
    bool lockTaken = false;
    try {
      // The exit in finally runs only when lockTaken shows the lock was acquired.
      Monitor.Enter(lockObject, ref lockTaken);
      if (IsHandleSet(swigCPtr.Handle, IntPtr.Zero)) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call, so a second Dispose cannot delete twice.
          swigCMemOwn = false;
          Interop2.NativeMethods.CSharp_delete_TrackIssueFilterAnalyticsEventArgs(swigCPtr);
        }
        // The handle is zeroed whether or not it was owned, so later property calls pass a null
        // pointer.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
    finally {
      if (lockTaken)
        ExitLock(lockObject);
    }
  }

  /// <summary>
  /// Each get and set goes straight to native code, and no managed copy is kept.
  /// </summary>
  public uint _analyticEvent { [MethodImpl(MethodImplOptions.NoInlining)] set { Interop2.NativeMethods.CSharp_TrackIssueFilterAnalyticsEventArgs__analyticEvent_set(swigCPtr, value); } [MethodImpl(MethodImplOptions.NoInlining)] get { return Interop2.NativeMethods.CSharp_TrackIssueFilterAnalyticsEventArgs__analyticEvent_get(swigCPtr); } }

  [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void LoadNativeLibrary() {
    App.Startup.StartupHelper.WarmUp();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object GetResourceString(int id) {
    return Resources2.StringTable.GetString(id);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void DisposeObject(object obj) {
    ((TrackIssueFilterAnalyticsEventArgs)obj).Dispose();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void DisposeInstance(object obj, bool disposing) {
    ((TrackIssueFilterAnalyticsEventArgs)obj).Dispose(disposing);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void SuppressFinalizer(object obj) {
    GC.SuppressFinalize(obj);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool IsHandleSet(IntPtr handle, IntPtr empty) {
    return handle != empty;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void ExitLock(object obj) {
    Monitor.Exit(obj);
  }
}
