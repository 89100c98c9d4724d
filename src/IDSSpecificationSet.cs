/*
 * Wraps a native specification-set object behind a handle and exposes its Id, Name and Description
 * as properties that forward to NativeMethods. The swigCMemOwn flag decides whether disposal
 * deletes the native object, and ReleaseSpecificationCPtr hands that ownership to the caller by
 * clearing the flag before disposing. Dispose takes a lock on the instance, deletes the native
 * object only when owned, then zeroes the handle so later calls do nothing. The Name and
 * Description accessors check a shared pending-error state right after each native call and throw
 * the stored exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public partial class IDSSpecificationSet : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper; HandleRef keeps the wrapper reachable for the length
  /// of a native call, so it cannot be finalized mid-call. It is reset to zero once disposed or
  /// released.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; Dispose(bool) reads it, and
  /// ReleaseSpecificationCPtr clears it to pass the object on.
  /// </summary>
  protected bool swigCMemOwn;
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal IDSSpecificationSet(IntPtr cPtr, bool cMemoryOwn) {
    // The warm-up runs before ownership and the handle are set, on every construction.
    InitializeSpecificationNative();
    InitializeInstance(this);
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static HandleRef GetCPtr(object c) {
    // A null wrapper maps to a zero handle, so native calls get a null pointer instead of this
    // method throwing.
    return (c == null) ? new HandleRef(null, IntPtr.Zero) : ((IDSSpecificationSet) c).swigCPtr;
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static HandleRef ReleaseSpecificationCPtr(object c) {
    if (c == null) return new HandleRef(null, IntPtr.Zero);
    // Only an owning wrapper can give ownership away; a non-owning one throws, using message
    // number 74 from the string table.
    if (!((IDSSpecificationSet) c).swigCMemOwn) throw new ApplicationException((string)GetSpecificationErrorMessage(74));
    HandleRef @ref = ((IDSSpecificationSet) c).swigCPtr;
    ((IDSSpecificationSet) c).swigCMemOwn = false;
    // Ownership was cleared just above, so this Dispose skips the native delete and only zeroes
    // the wrapper's handle; the copy returned below still points at the live object, which the
    // caller now owns.
    DisposeSpecificationObject(c);
    return @ref;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Dispose() {
    DisposeSpecificationWithFlag(this, true);
    // Cleanup is already done, so the finalizer would have nothing left to do.
    SuppressSpecificationFinalizer(this);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected virtual void Dispose(bool disposing) {
    IDSSpecificationSet lockTarget = this;
    bool lockTaken = false;
    try {
      // Concurrent Dispose calls on one instance are serialised, so two threads cannot both see a
      // nonzero handle and delete the object twice.
      System.Threading.Monitor.Enter(lockTarget, ref lockTaken);
      // A zero handle means already disposed or released; nothing happens then, so repeated
      // Dispose calls are harmless.
      if (IsSpecificationHandleValid(swigCPtr.Handle, IntPtr.Zero)) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_IDSSpecificationSet(swigCPtr);
        }
        // Zeroed even when not owned, so the wrapper no longer points at the native object whether
        // or not it deleted it.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    } finally { if (lockTaken) ExitSpecificationLock(lockTarget); }
  }

  public long Id {
    [MethodImpl(MethodImplOptions.NoInlining)]
       get { return NativeMethods.IDSSpecificationSet_Id_get(swigCPtr); }
    [MethodImpl(MethodImplOptions.NoInlining)]
       set { NativeMethods.IDSSpecificationSet_Id_set(swigCPtr, value); }
  }

  public string Name {
    [MethodImpl(MethodImplOptions.NoInlining)]
    set { NativeMethods.IDSSpecificationSet_Name_set(swigCPtr, value); if (HasSpecificationPendingException()) { throw (Exception)GetSpecificationPendingException();} }
    [MethodImpl(MethodImplOptions.NoInlining)]
    get { string ret = NativeMethods.IDSSpecificationSet_Name_get(swigCPtr);if (HasSpecificationPendingException()) throw (Exception)GetSpecificationPendingException();return ret;}
  }

  public string Description {
    [MethodImpl(MethodImplOptions.NoInlining)]
    set { NativeMethods.IDSSpecificationSet_Description_set(swigCPtr, value); if (HasSpecificationPendingException()) { throw (Exception)GetSpecificationPendingException();} }
    [MethodImpl(MethodImplOptions.NoInlining)]
    get { string ret = NativeMethods.IDSSpecificationSet_Description_get(swigCPtr);if (HasSpecificationPendingException()) throw (Exception)GetSpecificationPendingException();return ret;}
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void InitializeSpecificationNative() {
    App.Startup.StartupHelper.WarmUp();
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static object GetSpecificationErrorMessage(int c) {
    return Resources2.StringTable.GetString(c);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void DisposeSpecificationObject(object c) {
    ((IDSSpecificationSet) c).Dispose();
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void DisposeSpecificationWithFlag(object c, bool disposing) {
    ((IDSSpecificationSet) c).Dispose( disposing);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void SuppressSpecificationFinalizer(object c) {
    GC.SuppressFinalize(c);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static bool IsSpecificationHandleValid(IntPtr c, IntPtr e) {
    // True when c differs from e; callers pass IntPtr.Zero as e, so this tests for a live handle.
    return c != e;
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void ExitSpecificationLock(object c) {
    System.Threading.Monitor.Exit(c);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static bool HasSpecificationPendingException() {
    // A static flag on NativeMethods, not tied to this instance.
    return NativeMethods.PendingErrorState.Pending;
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static object GetSpecificationPendingException() {
    return NativeMethods.PendingErrorState.Retrieve();
  }
}
