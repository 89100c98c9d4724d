/*
 * Wraps a native callback object so that a managed subclass overriding OnModelPropertyChanged can
 * receive notifications from native code. SwigDirectorConnect uses reflection to check whether the
 * runtime type overrides that method. If it does, it registers a delegate that native code invokes
 * with a raw argument pointer. SwigDirectorOnModelPropertyChanged wraps that pointer in an owning
 * PropertyChangedArgs and calls the override. Calls in the other direction use the same reflection
 * check to pick between two native entry points. Ownership and disposal follow the same pattern as
 * PropertyChangedArgs, and pending native errors are rethrown after each call.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using static System.Runtime.CompilerServices.RuntimeHelpers;

public partial class PropertyChangedCallback : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// The delegate handed to native code is kept in a field so it is not garbage-collected while
  /// native code may still call it. It stays null when no override exists.
  /// </summary>
  private SwigDelegatePropertyChangedCallback_0 swigDelegate0;
  /// <summary>
  /// Filled once by the static constructor and shared by every instance for the reflection check.
  /// </summary>
  private static Type[] swigMethodTypes0;

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal PropertyChangedCallback(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static HandleRef getCPtr(object obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : ((PropertyChangedCallback)obj).swigCPtr;
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static HandleRef ReleaseOwnership (object obj) {
    if (obj != null) {
            if (!((PropertyChangedCallback)obj).swigCMemOwn)
                throw new ApplicationException("Cannot release ownership as memory is not owned="+74);
            HandleRef ptr = ((PropertyChangedCallback)obj).swigCPtr;
      ((PropertyChangedCallback)obj).swigCMemOwn = false;
      ((PropertyChangedCallback)obj).Dispose();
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
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_PropertyChangedCallback(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public virtual void OnModelPropertyChanged(PropertyChangedArgs e) {
    // With an override present in the runtime type, a call that reaches this base implementation
    // goes to the explicit native function. Otherwise it goes to the plain one.
    if (HasReflectionDefinedMethod("OnModelPropertyChanged", swigMethodTypes0)) {
      NativeMethods.PropertyChangedCallback_OnModelPropertyChangedSwigExplicitPropertyChangedCallback(swigCPtr, PropertyChangedArgs.GetCPtr(e));
    } else {
      NativeMethods.PropertyChangedCallback_OnModelPropertyChanged(swigCPtr, PropertyChangedArgs.GetCPtr(e));
    }
    if (NativeMethods.PendingErrorState.Pending) throw NativeMethods.PendingErrorState.Retrieve();
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private void SwigDirectorConnect() {
    if (HasReflectionDefinedMethod("OnModelPropertyChanged", swigMethodTypes0)) {
      swigDelegate0 = new SwigDelegatePropertyChangedCallback_0(SwigDirectorOnModelPropertyChanged);
    }
    // This runs even when swigDelegate0 is null, in which case native code is given no managed
    // delegate to call.
    NativeMethods.PropertyChangedCallback_director_connect(swigCPtr, swigDelegate0);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private bool HasReflectionDefinedMethod(string methodName, Type[] methodTypes) {
    // NonPublic is included so an override is found whatever its accessibility. Inherited methods
    // are part of the result, and the base definition itself is filtered out further down.
    MethodInfo[] methodInfos = this.GetType().GetMethods(
      global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public |
      global::System.Reflection.BindingFlags.NonPublic);

    foreach (MethodInfo methodInfo in methodInfos) {
      if (methodInfo.DeclaringType == null)
        continue;
      if (methodInfo.Name != methodName)
        continue;

      ParameterInfo[] parameters = methodInfo.GetParameters();
      // Requiring both the name and the exact parameter types rules out overloads. For example,
      // OnModelPropertyChanged(string) fails the type check against PropertyChangedArgs.
      if (parameters.Length != methodTypes.Length)
        continue;

      bool parametersMatch = true;
      for (int i = 0; i < parameters.Length; i++) {
        if (parameters[i].ParameterType != methodTypes[i]) {
          parametersMatch = false;
          break;
        }
      }
      if (!parametersMatch)
        continue;

      // Only an override in a subclass counts as defined by the derived class
      if (methodInfo.IsVirtual &&
          methodInfo.DeclaringType.IsSubclassOf(typeof(PropertyChangedCallback)) &&
          methodInfo.DeclaringType != methodInfo.GetBaseDefinition().DeclaringType) {
        // Example: for a class MyCb that derives from PropertyChangedCallback and overrides the
        // method, DeclaringType is MyCb while the base definition's DeclaringType is
        // PropertyChangedCallback, so the check returns true. For a plain PropertyChangedCallback,
        // the declaring type is not a subclass, so it returns false.
        return true;
      }
    }
    return false;
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private void SwigDirectorOnModelPropertyChanged(IntPtr e) {
    // The argument wrapper is created as owner, so disposing it deletes the native argument
    // object. This method does not dispose it itself.
    OnModelPropertyChanged(new PropertyChangedArgs(e, true));
  }

  /// <summary>
  /// The signature native code calls through, with the argument arriving as an untyped pointer.
  /// </summary>
  public delegate void SwigDelegatePropertyChangedCallback_0(IntPtr e);

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  static PropertyChangedCallback() {
    // This list must exactly match the override's parameter types for HasReflectionDefinedMethod
    // to recognise the override.
    swigMethodTypes0 = new Type[] { typeof(PropertyChangedArgs) };
  }
}
