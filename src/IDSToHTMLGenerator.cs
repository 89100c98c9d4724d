/*
 * Wraps a native HTML generator behind a handle, forwarding string queries for class names, style
 * ids and selection colours, plus a message-conversion call, to NativeMethods. Ownership and
 * disposal follow one pattern: swigCMemOwn decides whether Dispose deletes the native object,
 * ReleaseGeneratorCPtr clears that flag before disposing to hand the pointer to the caller, and
 * Dispose zeroes the handle under a lock so repeat calls do nothing. GetClassNameFor turns its
 * IDSModelIndex argument into a native handle through GetModelIndexHandle. GetClassNameFor and
 * GenerateSimpleMessage check the shared pending-error state after their native call and throw the
 * stored exception; the parameterless getters return the native result directly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public partial class IDSToHTMLGenerator : IDisposable {
  /// <summary>
  /// Native pointer for this generator; HandleRef keeps the wrapper alive through each native call,
  /// and it becomes zero after disposal or release.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set when this wrapper must delete the native generator on Dispose; ReleaseGeneratorCPtr clears
  /// it to pass ownership on.
  /// </summary>
  protected bool swigCMemOwn;
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal IDSToHTMLGenerator(IntPtr cPtr, bool cMemoryOwn) {
    // Every construction runs the startup warm-up before the handle is stored.
    InitializeGeneratorNative();
    InitializeInstance(this);
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static HandleRef GetGeneratorCPtr(object c) {
    // A null argument yields a zero handle rather than an exception.
    return (c == null) ? new HandleRef(null, IntPtr.Zero) : ((IDSToHTMLGenerator) c).swigCPtr;
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static HandleRef ReleaseGeneratorCPtr(object c) {
    if (c == null) return new HandleRef(null, IntPtr.Zero);
    // A wrapper that does not own its object cannot release it and throws, using message number 74
    // from the string table.
    if (!((IDSToHTMLGenerator) c).swigCMemOwn) throw new ApplicationException((string)GetGeneratorErrorMessage(74));
    HandleRef @ref = ((IDSToHTMLGenerator) c).swigCPtr;
    ((IDSToHTMLGenerator) c).swigCMemOwn = false;
    // The flag was cleared first, so this Dispose only zeroes the wrapper's handle; the copy
    // returned below still refers to the undeleted native object, now the caller's to free.
    DisposeGeneratorObject(c);
    return @ref;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Dispose() {
    DisposeGeneratorWithFlag(this, true );
    // Finalization is suppressed because cleanup has already run.
    SuppressGeneratorFinalizer(this);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  protected virtual void Dispose(bool disposing) {
    IDSToHTMLGenerator lockTarget = this;
    bool lockTaken = false;
    try {
      // Locking on the instance serialises concurrent Dispose calls, so the native delete cannot
      // run twice.
      System.Threading.Monitor.Enter(lockTarget, ref lockTaken);
      // A zero handle means already disposed or released, which makes a second Dispose a no-op.
      if (IsGeneratorHandleValid(swigCPtr.Handle, IntPtr.Zero)) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_IDSToHTMLGenerator(swigCPtr);
        }
        // Zeroed whether or not the object was owned, so the wrapper no longer refers to the
        // native generator either way.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    } finally { if (lockTaken) ExitGeneratorLock(lockTarget); }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetClassNameFor(IDSModelIndex index) {
    // The index is converted to its native handle before the call.
    string ret = NativeMethods.IDSToHTMLGenerator_GetClassNameFor(swigCPtr, GetModelIndexHandle(index));
    // A pending error left by the native call is taken from the shared state and rethrown.
    if (HasGeneratorPendingException()) throw (Exception)GetGeneratorPendingException();
    return ret;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetFilterStylesId() {
    return NativeMethods.IDSToHTMLGenerator_GetFilterStylesId(swigCPtr);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetSelectionStylesId() {
    return NativeMethods.IDSToHTMLGenerator_GetSelectionStylesId(swigCPtr);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetSelectionBgColor() {
    return NativeMethods.IDSToHTMLGenerator_GetSelectionBgColor(swigCPtr);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetSelectionTextColor() {
    return NativeMethods.IDSToHTMLGenerator_GetSelectionTextColor(swigCPtr);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetSelectionApplicabilityColor() {
    return NativeMethods.IDSToHTMLGenerator_GetSelectionApplicabilityColor(swigCPtr);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetSelectionRequirementColor() {
    return NativeMethods.IDSToHTMLGenerator_GetSelectionRequirementColor(swigCPtr);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetApplicabilityClassName() {
    return NativeMethods.IDSToHTMLGenerator_GetApplicabilityClassName(swigCPtr);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GetRequirementClassName() {
    return NativeMethods.IDSToHTMLGenerator_GetRequirementClassName(swigCPtr);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public string GenerateSimpleMessage(string message) {
    // The message string is passed to the native side as is; the result is the native return
    // value.
    string ret = NativeMethods.IDSToHTMLGenerator_GenerateSimpleMessage(swigCPtr, message);
    if (HasGeneratorPendingException()) throw (Exception)GetGeneratorPendingException();
    return ret;
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void InitializeGeneratorNative() {
    App.Startup.StartupHelper.WarmUp();
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static object GetGeneratorErrorMessage(int c) {
    return Resources2.StringTable.GetString(c);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void DisposeGeneratorObject(object c) {
    ((IDSToHTMLGenerator) c).Dispose();
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void DisposeGeneratorWithFlag(object c, bool disposing) {
    ((IDSToHTMLGenerator) c).Dispose( disposing);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void SuppressGeneratorFinalizer(object c) {
    GC.SuppressFinalize(c);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static bool IsGeneratorHandleValid(IntPtr c, IntPtr e) {
    // True when c differs from e; callers pass IntPtr.Zero as e, so this tests for a live handle.
    return c != e;
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void ExitGeneratorLock(object c) {
    System.Threading.Monitor.Exit(c);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static HandleRef GetLocalizationHandle(object c) {
    // Delegates to LocalizationMap.GetCPtr to turn a wrapper object into its native handle.
    return LocalizationMap.GetCPtr(c);
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static bool HasGeneratorPendingException() {
    // A static flag on NativeMethods, not tied to this instance.
    return NativeMethods.PendingErrorState.Pending;
  }
  
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static object GetGeneratorPendingException() {
    return NativeMethods.PendingErrorState.Retrieve();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static HandleRef GetModelIndexHandle(object c) {
    // The cast makes a non-null argument of any other type throw InvalidCastException before any
    // native call.
    return IDSModelIndex.GetCPtr((IDSModelIndex)c);
  }
}
