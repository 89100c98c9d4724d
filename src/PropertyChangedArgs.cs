/*
 * Wraps a native property-change argument object behind a HandleRef and exposes its string value
 * through native calls. The constructor records the pointer and whether this wrapper owns it.
 * GetCPtr hands the raw handle to other wrappers. ReleaseOwnership gives ownership to the caller
 * before disposing. Dispose deletes the native object only while it is owned. Each property access
 * checks the native pending-error state afterwards and rethrows any error as a managed exception.
 */
using System;
using System.Runtime.InteropServices;
using static System.Runtime.CompilerServices.RuntimeHelpers;

public partial class PropertyChangedArgs : IDisposable {
  /// <summary>
  /// A HandleRef keeps this wrapper reachable for the duration of a platform-invoke call that
  /// receives it, so the wrapper cannot be collected while native code uses the pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; when false, the pointer is only borrowed.
  /// </summary>
  protected bool swigCMemOwn;

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal PropertyChangedArgs(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static HandleRef GetCPtr(object obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of the
    // cast failing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : ((PropertyChangedArgs)obj).swigCPtr;
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static HandleRef ReleaseOwnership (object obj) {
    if (obj != null) {
            // Only an owning wrapper may hand ownership away; a borrowed pointer raises instead.
            if (!((PropertyChangedArgs)obj).swigCMemOwn)
                throw new ApplicationException("Cannot release ownership as memory is not owned="+74);
            // The handle is copied first because Dispose resets swigCPtr to zero. Clearing
            // swigCMemOwn before Dispose stops it from deleting the native object, which now
            // belongs to whoever receives the returned handle.
            HandleRef ptr = ((PropertyChangedArgs)obj).swigCPtr;
      ((PropertyChangedArgs)obj).swigCMemOwn = false;
      ((PropertyChangedArgs)obj).Dispose();
      return ptr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  protected virtual void Dispose(bool disposing) {
    // Zeroing the handle under the lock makes a second Dispose do nothing, so the native object is
    // deleted at most once.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_PropertyChangedArgs(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

	public string PropertyChanged {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      NativeMethods.PropertyChangedArgs_PropertyChanged_set(swigCPtr, value);
      // Native errors are recorded in PendingErrorState rather than thrown across the boundary, so
      // the state has to be checked after each call.
      if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
    } 
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      string ret = NativeMethods.PropertyChangedArgs_PropertyChanged_get(swigCPtr);
      if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
      return ret;
    } 
  }

}
