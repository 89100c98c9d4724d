/*
 * Declares the managed entry points into a native library that works with avatar objects, along
 * with callbacks that let that library report errors and build managed strings. When the outer
 * class is first used, its static helper fields are created. That runs each helper's static
 * constructor, which hands the helper's delegates to the native side. A failing native call
 * reaches one of the exception delegates, which records a managed exception for the current thread
 * in PendingExceptionManager instead of throwing across the native boundary. Callers can then
 * check Pending and call TakePendingException to get and clear it.
 */
namespace AvatarBindings {
using System;
using System.Runtime.InteropServices;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("SWIG", "3.0.2")]
internal class AvatarInterop {

  /// <summary>
  /// Holds at most one pending exception per thread, plus a count shared by all threads of the
  /// exceptions currently stored, so Pending can return false cheaply when nothing is stored
  /// anywhere.
  /// </summary>
  public class PendingExceptionManager {
    /// <summary>
    /// ThreadStatic gives each thread its own slot, so an error recorded during a native call on
    /// one thread is seen only by that thread; threads other than the initializing one start with
    /// the default null, which matches the initializer.
    /// </summary>
    [global::System.ThreadStatic]
    private static Exception pendingException = null;
    /// <summary>
    /// Shared by all threads and changed only under the lock on the AvatarInterop type; it can be
    /// above zero while the current thread's slot is empty, because another thread's exception is
    /// counted too.
    /// </summary>
    private static int numExceptionsPending = 0;

    /// <summary>
    /// True only when the shared count is positive and this thread's slot is set; a count of 1
    /// coming from another thread while this slot is null gives false.
    /// </summary>
    public static bool Pending {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get { bool r = false; if (numExceptionsPending > 0) if (pendingException != null) r = true; return r; }
    }

    [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void StorePendingException(Exception e) {
      // Refuses to overwrite a stored exception. A second store on the same thread before a take
      // throws, with the earlier exception in the message and the new one as inner. The SetPending
      // helpers below take first, so they never reach this branch.
      if (pendingException != null) {
        throw new ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thus not thrown (" + pendingException.ToString() + ")", e);
      }
      pendingException = e;
      // The slot is per thread and needs no lock, but the counter is shared, so the increment is
      // serialized.
      lock (typeof(AvatarInterop)) {
        numExceptionsPending++;
      }
    }

    [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static Exception TakePendingException() {
      Exception e = null;
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          lock (typeof(AvatarInterop)) {
            numExceptionsPending--;
          }
        }
      }
      return e;
    }
  }

  /// <summary>
  /// Turns native error reports into pending managed exceptions. The delegates live in static
  /// fields so they stay reachable for as long as the native library may call through the function
  /// pointers made from them.
  /// </summary>
  protected class ExceptionHelper {
    public delegate void ExceptionCallback(string message);
    public delegate void ArgumentExceptionCallback(string message, string paramName);

    static ExceptionCallback applicationDelegate = new ExceptionCallback(SetPendingApplicationException);
    static ExceptionCallback arithmeticDelegate = new ExceptionCallback(SetPendingArithmeticException);
    static ExceptionCallback divideByZeroDelegate = new ExceptionCallback(SetPendingDivideByZeroException);
    static ExceptionCallback indexOutOfRangeDelegate = new ExceptionCallback(SetPendingIndexOutOfRangeException);
    static ExceptionCallback invalidCastDelegate = new ExceptionCallback(SetPendingInvalidCastException);
    static ExceptionCallback invalidOperationDelegate = new ExceptionCallback(SetPendingInvalidOperationException);
    static ExceptionCallback ioDelegate = new ExceptionCallback(SetPendingIOException);
    static ExceptionCallback nullReferenceDelegate = new ExceptionCallback(SetPendingNullReferenceException);
    static ExceptionCallback outOfMemoryDelegate = new ExceptionCallback(SetPendingOutOfMemoryException);
    static ExceptionCallback overflowDelegate = new ExceptionCallback(SetPendingOverflowException);
    static ExceptionCallback systemDelegate = new ExceptionCallback(SetPendingSystemException);
    static ArgumentExceptionCallback argumentDelegate = new ArgumentExceptionCallback(SetPendingArgumentException);
    static ArgumentExceptionCallback argumentNullDelegate = new ArgumentExceptionCallback(SetPendingArgumentNullException);
    static ArgumentExceptionCallback argumentOutOfRangeDelegate = new ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);

    #pragma warning disable 1591

    /// <summary>
    /// The arguments are positional, so reordering them here or in the static constructor changes
    /// which exception type each native report becomes.
    /// </summary>
    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_Avatar", CharSet=CharSet.Unicode)]
    public static extern void RegisterExceptionCallbacks(ExceptionCallback applicationDelegate, ExceptionCallback arithmeticDelegate, ExceptionCallback divideByZeroDelegate, ExceptionCallback indexOutOfRangeDelegate, ExceptionCallback invalidCastDelegate, ExceptionCallback invalidOperationDelegate, ExceptionCallback ioDelegate, ExceptionCallback nullReferenceDelegate, ExceptionCallback outOfMemoryDelegate, ExceptionCallback overflowDelegate, ExceptionCallback systemExceptionDelegate);

    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Avatar", CharSet=CharSet.Unicode)]
    public static extern void RegisterArgumentExceptionCallbacks(ArgumentExceptionCallback argumentDelegate, ArgumentExceptionCallback argumentNullDelegate, ArgumentExceptionCallback argumentOutOfRangeDelegate);
    #pragma warning restore 1591

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingApplicationException(string message) {
      // Each message-only setter first takes any exception already pending on this thread and uses
      // it as the inner exception. A run of native errors is therefore kept as a chain, and
      // StorePendingException never finds the slot occupied.
      PendingExceptionManager.StorePendingException(new System.ApplicationException(message, PendingExceptionManager.TakePendingException()));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingArithmeticException(string message) {
      PendingExceptionManager.StorePendingException(new System.ArithmeticException(message, PendingExceptionManager.TakePendingException()));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingDivideByZeroException(string message) {
      PendingExceptionManager.StorePendingException(new System.DivideByZeroException(message, PendingExceptionManager.TakePendingException()));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingIndexOutOfRangeException(string message) {
      PendingExceptionManager.StorePendingException(new System.IndexOutOfRangeException(message, PendingExceptionManager.TakePendingException()));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingInvalidCastException(string message) {
      PendingExceptionManager.StorePendingException(new System.InvalidCastException(message, PendingExceptionManager.TakePendingException()));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingInvalidOperationException(string message) {
      PendingExceptionManager.StorePendingException(new System.InvalidOperationException(message, PendingExceptionManager.TakePendingException()));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingIOException(string message) {
      PendingExceptionManager.StorePendingException(new System.IO.IOException(message, PendingExceptionManager.TakePendingException()));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingNullReferenceException(string message) {
      PendingExceptionManager.StorePendingException(new System.NullReferenceException(message, PendingExceptionManager.TakePendingException()));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingOutOfMemoryException(string message) {
      PendingExceptionManager.StorePendingException(new System.OutOfMemoryException(message, PendingExceptionManager.TakePendingException()));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingOverflowException(string message) {
      PendingExceptionManager.StorePendingException(new System.OverflowException(message, PendingExceptionManager.TakePendingException()));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingSystemException(string message) {
      PendingExceptionManager.StorePendingException(new System.SystemException(message, PendingExceptionManager.TakePendingException()));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingArgumentException(string message, string paramName) {
      // ArgumentException has a constructor taking a message, a parameter name and an inner
      // exception, so the earlier exception is chained as in the message-only setters.
      PendingExceptionManager.StorePendingException(new System.ArgumentException(message, paramName, PendingExceptionManager.TakePendingException()));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingArgumentNullException(string message, string paramName) {
      // ArgumentNullException is built with (paramName, message), which has no inner-exception
      // slot, so an earlier pending exception survives only as text: message "value missing" with
      // a pending "disk full" becomes "value missing Inner Exception: disk full".
      System.Exception e = PendingExceptionManager.TakePendingException();
      if (e != null)
        message = message + " Inner Exception: " + e.Message;
      PendingExceptionManager.StorePendingException(new System.ArgumentNullException(paramName, message));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      // Same handling as the null-argument case: the earlier exception's message is appended as
      // text, and the constructor takes the parameter name first.
      System.Exception e = PendingExceptionManager.TakePendingException();
      if (e != null)
        message = message + " Inner Exception: " + e.Message;
      PendingExceptionManager.StorePendingException(new System.ArgumentOutOfRangeException(paramName, message));
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static ExceptionHelper() {
      RegisterExceptionCallbacks(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
      RegisterArgumentExceptionCallbacks(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ExceptionHelper() {
    }
  }

  [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  static AvatarInterop() {
  }

  [global::System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public AvatarInterop() {
  }

  /// <summary>
  /// Initializing this field constructs an ExceptionHelper, so callback registration happens as
  /// part of AvatarInterop's type initialization.
  /// </summary>
  protected static ExceptionHelper swigExceptionHelper = new ExceptionHelper();

  /// <summary>
  /// Lets native code obtain a managed string from text it holds. The callback returns its argument
  /// unchanged, and the interop marshaler does the conversion on the way in and on the way back
  /// out.
  /// </summary>
  protected class StringHelper {
    public delegate string StringCallback(string message);
    /// <summary>
    /// Kept in a static field for the same reachability reason as the exception delegates.
    /// </summary>
    static StringCallback stringDelegate = new StringCallback(SetPendingApplicationException);
    #pragma warning disable 1591

    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_Avatar", CharSet=CharSet.Unicode)]
    public static extern void RegisterStringCallback(StringCallback stringDelegate);
    #pragma warning restore 1591

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static string SetPendingApplicationException(string message) {
      return message;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static StringHelper() {
      // Registration happens once per process, the first time StringHelper is initialized through
      // the field below.
      RegisterStringCallback(stringDelegate);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public StringHelper() {
    }
  }
  protected static StringHelper swigStringHelper = new StringHelper();

  /// <summary>
  /// Wide-text counterpart of StringHelper. The callback takes a raw pointer, and its result goes
  /// back to native code as a wide string because of the LPWStr return attribute.
  /// </summary>
  protected class WStringHelper {
    [return: MarshalAs(UnmanagedType.LPWStr)]
    public delegate string WStringCallback(System.IntPtr message);
    static WStringCallback wstringDelegate = new WStringCallback(SetPendingApplicationException);

    #pragma warning disable 1591

    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterWStringCallback_BIMcollab_Avatar", CharSet=CharSet.Unicode)]
    public static extern void RegisterWStringCallback(WStringCallback wstringDelegate);
    #pragma warning restore 1591

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static string SetPendingApplicationException([MarshalAs(UnmanagedType.LPWStr)] System.IntPtr message) {
      // PtrToStringUni reads UTF-16 characters up to the first null character and builds a new
      // managed string from them.
      return (string)System.Runtime.InteropServices.Marshal.PtrToStringUni(message);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static WStringHelper() {
      RegisterWStringCallback(wstringDelegate);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public WStringHelper() {
    }
  }
  /// <summary>
  /// Like the other helper fields, this forces WStringHelper's registration during AvatarInterop's
  /// type initialization.
  /// </summary>
  protected static WStringHelper swigWStringHelper = new WStringHelper();


  #pragma warning disable 1591

  /// <summary>
  /// HandleRef keeps the managed wrapper reachable until the call returns, so the native object
  /// cannot be finalized mid-call. The byte array is passed as a pointer to its elements, and the
  /// uint is passed alongside it.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Avatar_GetImageBuffer", CharSet=CharSet.Unicode)]
  public static extern void GetImageBuffer(global::System.Runtime.InteropServices.HandleRef jarg1, byte[] jarg2, uint jarg3);

  /// <summary>
  /// Returns a uint, the same type as GetImageBuffer's third argument.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Avatar_GetImageSize", CharSet=CharSet.Unicode)]
  public static extern uint GetImageSize(global::System.Runtime.InteropServices.HandleRef jarg1);

  /// <summary>
  /// With no MarshalAs, a bool return is read as a four-byte Win32 BOOL, where any non-zero value
  /// becomes true.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Avatar_HasImage", CharSet=CharSet.Unicode)]
  public static extern bool HasImage(global::System.Runtime.InteropServices.HandleRef jarg1);

  /// <summary>
  /// Bound to the native GetType entry under a different managed name; the int comes back as is,
  /// with no mapping to a named type here.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Avatar_GetType", CharSet=CharSet.Unicode)]
  public static extern int GetAvatarType(global::System.Runtime.InteropServices.HandleRef jarg1);

  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Avatar_IsLoaded", CharSet=CharSet.Unicode)]
  public static extern bool IsLoaded(global::System.Runtime.InteropServices.HandleRef jarg1);

  /// <summary>
  /// Returns a raw IntPtr rather than a HandleRef, and a zero result is not checked here. The other
  /// functions take a HandleRef, so the caller must pair the pointer with a managed owner before
  /// using it.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_Avatar", CharSet=CharSet.Unicode)]
  public static extern global::System.IntPtr CreateAvatar();

  /// <summary>
  /// Takes the same HandleRef form as the accessors, which keeps the owner alive until the native
  /// call has finished.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_Avatar", CharSet=CharSet.Unicode)]
  public static extern void DeleteAvatar(global::System.Runtime.InteropServices.HandleRef jarg1);
  #pragma warning restore 1591
}

}
