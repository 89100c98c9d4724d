/*
 * Wraps a native callback object behind a handle so that C# subclasses can override Run and
 * TrackAnalyticsEvent and native code can call back into them. Reflection checks, per method,
 * whether the runtime type overrides it. SwigDirectorConnect then passes delegates to native code
 * for only those methods. The public methods pick either an explicit base entry point or the
 * ordinary native call. A flag tracks who owns the native memory, and exceptions that native code
 * records are rethrown after each call.
 */
#pragma warning disable 1591
using System;
using System.Runtime.InteropServices;

public partial class IssueFilterCallback : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object on disposal; cleared once it is deleted
  /// or ownership is released.
  /// </summary>
  protected bool swigCMemOwn;
/// <summary>
/// Kept in fields so the delegates handed to native code stay reachable while this object lives; a
/// delegate stays null when its method is not overridden.
/// </summary>
SwigDelegateIssueFilterCallback_0 swigDelegate0;
SwigDelegateIssueFilterCallback_1 swigDelegate1;
/// <summary>
/// Exact parameter lists that SwigDerivedClassHasMethod matches against, so an overload with other
/// parameters never counts as an override.
/// </summary>
private static Type[] swigMethodTypes0 = new Type[] { typeof(RefreshIssueFilterPanelEventArgs) };
private static Type[] swigMethodTypes1 = new Type[] { typeof(TrackIssueFilterAnalyticsEventArgs) };

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal IssueFilterCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static HandleRef GetCPtr(object obj) {
    // A null object yields a zero handle, so native code receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : ((IssueFilterCallback)obj).swigCPtr;
  }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static HandleRef ReleaseOwnership(object obj) {
if (obj != null) {
    IssueFilterCallback callback = (IssueFilterCallback)obj;
    // Clearing the flag before Dispose makes Dispose zero the handle without deleting the native
    // object, so the returned pointer now belongs to the caller.
    if (!callback.swigCMemOwn)
      throw new System.ApplicationException("Cannot release ownership as memory is not owned");
    HandleRef ptr = callback.swigCPtr;
    callback.swigCMemOwn = false;
    callback.Dispose();
    return ptr;
} else {
    return new HandleRef(null, IntPtr.Zero);
}
  }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  protected virtual void Dispose(bool disposing) {
    // The lock serialises disposal, and zeroing the handle turns any later call into a no-op.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Interop2.NativeMethods.delete_IssueFilterCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public virtual void Run(RefreshIssueFilterPanelEventArgs eventArgs) {
// With an override present, this body is reached through base.Run, so the explicit entry runs the
// native base version instead of dispatching back into the override.
if (SwigDerivedClassHasMethod("Run", swigMethodTypes0)) {
    Interop2.NativeMethods.IssueFilterCallback_RunSwigExplicitIssueFilterCallback(swigCPtr, RefreshIssueFilterPanelEventArgs.GetCPtr(eventArgs));
} else {
    Interop2.NativeMethods.IssueFilterCallback_Run(swigCPtr, RefreshIssueFilterPanelEventArgs.GetCPtr(eventArgs));
}

// Native code stores its exception rather than unwinding through managed frames; it is rethrown
// here once the call returns.
if (Interop2.NativeMethods.PendingException.Pending) throw Interop2.NativeMethods.PendingException.Retrieve(); }
  
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public virtual void TrackAnalyticsEvent(TrackIssueFilterAnalyticsEventArgs eventArgs) {
if (SwigDerivedClassHasMethod("TrackAnalyticsEvent", swigMethodTypes1)) {
    Interop2.NativeMethods.IssueFilterCallback_TrackAnalyticsEventSwigExplicitIssueFilterCallback(swigCPtr, TrackIssueFilterAnalyticsEventArgs.GetPointer(eventArgs));
} else {
    Interop2.NativeMethods.IssueFilterCallback_TrackAnalyticsEvent(swigCPtr, TrackIssueFilterAnalyticsEventArgs.GetPointer(eventArgs));
}

if (Interop2.NativeMethods.PendingException.Pending) throw Interop2.NativeMethods.PendingException.Retrieve(); }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private void SwigDirectorConnect() {
if (SwigDerivedClassHasMethod("Run", swigMethodTypes0))
    swigDelegate0 = new SwigDelegateIssueFilterCallback_0(SwigDirectorMethodRun);
if (SwigDerivedClassHasMethod("TrackAnalyticsEvent", swigMethodTypes1))
    swigDelegate1 = new SwigDelegateIssueFilterCallback_1(SwigDirectorMethodTrackAnalyticsEvent);
// Methods that are not overridden pass a null delegate, leaving native code to use its own
// behaviour.
Interop2.NativeMethods.IssueFilterCallback_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }
  
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
// Searches the runtime type, so methods declared by subclasses are seen.
var methods = this.GetType().GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
foreach (var classMethod in methods) {
if (classMethod.DeclaringType == null)
    continue;
if (classMethod.Name != methodName)
    continue;
var param = classMethod.GetParameters();
if (param.Length != methodTypes.Length)
    continue;
bool parametersMatch = true;
for (int i = 0; i < param.Length; i++) {
if (param[i].ParameterType != methodTypes[i]) {
parametersMatch = false;
break;
}
}
if (!parametersMatch)
    continue;
// Matches only a virtual method declared below IssueFilterCallback whose base definition lives
// elsewhere. An override of Run in a subclass passes, while the base Run fails because its
// declaring type is its own base definition.
if (classMethod.IsVirtual && classMethod.DeclaringType.IsSubclassOf(typeof(IssueFilterCallback)) &&
    classMethod.DeclaringType != classMethod.GetBaseDefinition().DeclaringType)
    return true;
}
return false;
  }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private void SwigDirectorMethodRun(IntPtr eventArgs) {
    // Wraps the raw pointer with ownership set, so disposing this wrapper deletes that native
    // event object.
    Run(new RefreshIssueFilterPanelEventArgs(eventArgs, true));
  }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private void SwigDirectorMethodTrackAnalyticsEvent(IntPtr eventArgs) {
    TrackAnalyticsEvent(new TrackIssueFilterAnalyticsEventArgs(eventArgs, true));
  }

  /// <summary>
  /// Signatures that native code invokes, passing the event arguments as a raw pointer.
  /// </summary>
  public delegate void SwigDelegateIssueFilterCallback_0(IntPtr eventArgs);
  public delegate void SwigDelegateIssueFilterCallback_1(IntPtr eventArgs);

}
#pragma warning restore 1591
