/*
 * Declares the native entry points for a user handle, along with the setup the native library
 * needs before any of them runs. The static constructor of UserPInvoke creates an ExceptionHelper,
 * a StringRegistry and a WStringRegistry, and each of their static constructors hands managed
 * delegates to the native side. When native code reports an error, it calls one of the exception
 * delegates, which stores a managed exception in PendingExceptions for the current thread. Callers
 * then check Pending or call Pop after a native call and throw what they get. The string delegates
 * let native code turn its text into managed strings.
 */
namespace UserInterop {
using System;
using System.Runtime;
using System.Runtime.InteropServices;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("SWIG", "3.0.2")]
internal class UserPInvoke {
  /// <summary>
  /// The instance is never read here. Creating it is what runs ExceptionHelper's static
  /// constructor, which does the callback registration.
  /// </summary>
  protected static ExceptionHelper swigExceptionHelper = null;

  /// <summary>
  /// Same pattern: constructing these runs the static constructors that register the string
  /// callbacks.
  /// </summary>
  protected static StringRegistry swigStringHelper = null;
  protected static WStringRegistry swigWStringHelper = null;

  /// <summary>
  /// Each extern takes a HandleRef, so the managed wrapper that owns the pointer stays reachable
  /// until the native call returns. CharSet.Unicode makes returned strings marshal as wide strings,
  /// and the marshaler frees the returned native buffer with CoTaskMemFree.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_GetName", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_User_GetName(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_GetFirstName", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_User_GetFirstName(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_GetLastName", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_User_GetLastName(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_GetEmail", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_User_GetEmail(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_GetGuid", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_User_GetGuid(HandleRef jarg1);

  /// <summary>
  /// A bool return uses the default 4-byte marshaling, where any nonzero value becomes true.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_CanBecomeOwner", CharSet=CharSet.Unicode)]
  public static extern bool CSharp_BC_User_CanBecomeOwner(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_CanBecomeApprover", CharSet=CharSet.Unicode)]
  public static extern bool CSharp_BC_User_CanBecomeApprover(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_CanBeNotified", CharSet=CharSet.Unicode)]
  public static extern bool CSharp_BC_User_CanBeNotified(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_IsDeleted", CharSet=CharSet.Unicode)]
  public static extern bool CSharp_BC_User_IsDeleted(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_IsProjectLeader", CharSet=CharSet.Unicode)]
  public static extern bool CSharp_BC_User_IsProjectLeader(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_GetInitials", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_User_GetInitials(HandleRef jarg1);

  /// <summary>
  /// The second argument crosses as a plain 32-bit int with no range check on this side.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_IsOperationAllowed", CharSet=CharSet.Unicode)]
  public static extern bool CSharp_BC_User_IsOperationAllowed(HandleRef jarg1, int jarg2);

  /// <summary>
  /// The role comes back as a raw int, and nothing here maps it to a managed type.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_GetRole", CharSet=CharSet.Unicode)]
  public static extern int CSharp_BC_User_GetRole(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_GetCompany", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_User_GetCompany(HandleRef jarg1);

  /// <summary>
  /// Returns a raw pointer with no marshaling, and nothing in this class frees it.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_User_GetAvatar", CharSet=CharSet.Unicode)]
  public static extern IntPtr CSharp_BC_User_GetAvatar(HandleRef jarg1);

  /// <summary>
  /// Returns a raw pointer to a new native object. A wrapper must hold it in a HandleRef to pass it
  /// to the entry points above.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_User", CharSet=CharSet.Unicode)]
  public static extern IntPtr CSharp_new_BC_User();

  /// <summary>
  /// Takes a HandleRef, so the wrapper is kept alive until this call has finished.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_User", CharSet=CharSet.Unicode)]
  public static extern void CSharp_delete_BC_User(HandleRef jarg1);
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  static UserPInvoke() {
    // ExceptionHelper is created first, so the error callbacks are registered before the string
    // callbacks. The static constructor runs before any extern here can be called through this
    // class.
    swigExceptionHelper = new ExceptionHelper();
    swigStringHelper = new StringRegistry();
    swigWStringHelper = new WStringRegistry();
  }

  /// <summary>
  /// Turns native error reports into managed exceptions. Each callback pops whatever is already
  /// pending and nests it in the new exception, so several reports during one native call end up
  /// chained with the newest outermost.
  /// </summary>
  protected class ExceptionHelper {

    /// <summary>
    /// The delegates live in static fields so the garbage collector cannot collect them while the
    /// native library still holds function pointers to them. A collected delegate would crash the
    /// next callback.
    /// </summary>
    private static ExceptionCallback applicationDelegate;
    private static ExceptionCallback arithmeticDelegate;
    private static ExceptionCallback divideByZeroDelegate;
    private static ExceptionCallback indexOutOfRangeDelegate;
    private static ExceptionCallback invalidCastDelegate;
    private static ExceptionCallback invalidOperationDelegate;
    private static ExceptionCallback ioDelegate;
    private static ExceptionCallback nullReferenceDelegate;
    private static ExceptionCallback outOfMemoryDelegate;
    private static ExceptionCallback overflowDelegate;
    private static ExceptionCallback systemDelegate;
    /// <summary>
    /// These three callbacks also receive a parameter name and are registered through a separate
    /// entry point.
    /// </summary>
    private static ArgumentExceptionCallback argumentDelegate;
    private static ArgumentExceptionCallback argumentNullDelegate;
    private static ArgumentExceptionCallback argumentOutOfRangeDelegate;

/// <summary>
/// The native side identifies each callback only by position. The argument order at the call in the
/// static constructor therefore fixes which exception type each native report produces.
/// </summary>
[DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_User", CharSet=CharSet.Unicode)]
    public static extern void SWIGRegisterExceptionCallbacks_BIMcollab_User(ExceptionCallback jarg1, ExceptionCallback jarg2, ExceptionCallback jarg3, ExceptionCallback jarg4, ExceptionCallback jarg5, ExceptionCallback jarg6, ExceptionCallback jarg7, ExceptionCallback jarg8, ExceptionCallback jarg9, ExceptionCallback jarg10, ExceptionCallback jarg11);
    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_User", CharSet=CharSet.Unicode)]
    public static extern void SWIGRegisterExceptionArgumentCallbacks_BIMcollab_User(ArgumentExceptionCallback jarg1, ArgumentExceptionCallback jarg2, ArgumentExceptionCallback jarg3);
    /// <summary>
    /// Pop returns null when nothing is pending, so the first report on a thread gets no inner
    /// exception. Popping first also clears the slot, so the following Push never reaches its
    /// already-pending branch.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingApplicationException(object message) { PendingExceptions.Push(new global::System.ApplicationException((string)message, (global::System.Exception)PendingExceptions.Pop())); }


    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArithmeticException(object message) { PendingExceptions.Push(new global::System.ArithmeticException((string)message, (global::System.Exception)PendingExceptions.Pop())); }


    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingDivideByZeroException(object message) { PendingExceptions.Push(new global::System.DivideByZeroException((string)message, (global::System.Exception)PendingExceptions.Pop())); }


    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingIndexOutOfRangeException(object message) { PendingExceptions.Push(new global::System.IndexOutOfRangeException((string)message, (global::System.Exception)PendingExceptions.Pop())); }


    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingInvalidCastException(object message) { PendingExceptions.Push(new global::System.InvalidCastException((string)message, (global::System.Exception)PendingExceptions.Pop())); }


    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingInvalidOperationException(object message) { PendingExceptions.Push(new global::System.InvalidOperationException((string)message, (global::System.Exception)PendingExceptions.Pop())); }


    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingIOException(object message) { PendingExceptions.Push(new global::System.IO.IOException((string)message, (global::System.Exception)PendingExceptions.Pop())); }


    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingNullReferenceException(object message) { PendingExceptions.Push(new global::System.NullReferenceException((string)message, (global::System.Exception)PendingExceptions.Pop())); }


    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingOutOfMemoryException(object message) { PendingExceptions.Push(new global::System.OutOfMemoryException((string)message, (global::System.Exception)PendingExceptions.Pop())); }


    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingOverflowException(object message) { PendingExceptions.Push(new global::System.OverflowException((string)message, (global::System.Exception)PendingExceptions.Pop())); }


    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingSystemException(object message) { PendingExceptions.Push(new global::System.SystemException((string)message, (global::System.Exception)PendingExceptions.Pop())); }

/// <summary>
/// ArgumentException has a constructor taking message, parameter name and inner exception, so the
/// chain stays a real inner exception here.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentException(object message, object paramName) { PendingExceptions.Push(new global::System.ArgumentException((string)message, (string)paramName, (global::System.Exception)PendingExceptions.Pop())); }


    /// <summary>
    /// ArgumentNullException has no constructor taking both a parameter name and an inner
    /// exception, so a popped exception is folded into the text instead. Message "bad arg" with a
    /// pending "disk full" becomes "bad arg\n\nCaused by exception: disk full", and the popped
    /// object itself is dropped. Note that paramName is passed first.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentNullException(object message, object paramName) { global::System.Exception e = PendingExceptions.Pop(); if (e != null) { message = (string)message + "\n\nCaused by exception: " + e.Message; } PendingExceptions.Push(new global::System.ArgumentNullException((string)paramName, (string)message)); }


    /// <summary>
    /// The same folding applies here, and this overload also takes the parameter name before the
    /// message.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentOutOfRangeException(object message, object paramName) { global::System.Exception e = PendingExceptions.Pop(); if (e != null) { message = (string)message + "\n\nCaused by exception: " + e.Message; } PendingExceptions.Push(new global::System.ArgumentOutOfRangeException((string)paramName, (string)message)); }


    /// <summary>
    /// Builds every delegate before registering any of them. The assignment order below does not
    /// matter, only the argument order of the two registration calls.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static ExceptionHelper() {

      {
        nullReferenceDelegate = new ExceptionCallback(SetPendingNullReferenceException);
        invalidOperationDelegate = new ExceptionCallback(SetPendingInvalidOperationException);
        ioDelegate = new ExceptionCallback(SetPendingIOException);
        argumentDelegate = new ArgumentExceptionCallback(SetPendingArgumentException);
        systemDelegate = new ExceptionCallback(SetPendingSystemException);
        overflowDelegate = new ExceptionCallback(SetPendingOverflowException);
        argumentNullDelegate = new ArgumentExceptionCallback(SetPendingArgumentNullException);
        argumentOutOfRangeDelegate = new ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);
        arithmeticDelegate = new ExceptionCallback(SetPendingArithmeticException);
        outOfMemoryDelegate = new ExceptionCallback(SetPendingOutOfMemoryException);
        applicationDelegate = new ExceptionCallback(SetPendingApplicationException);
        invalidCastDelegate = new ExceptionCallback(SetPendingInvalidCastException);
        divideByZeroDelegate = new ExceptionCallback(SetPendingDivideByZeroException);
        indexOutOfRangeDelegate = new ExceptionCallback(SetPendingIndexOutOfRangeException);
      }

      // The order must match the native parameter order: application, arithmetic, divide-by-zero,
      // index out of range, invalid cast, invalid operation, IO, null reference, out of memory,
      // overflow, system.
      SWIGRegisterExceptionCallbacks_BIMcollab_User(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);

      // The order is argument, argument-null, argument-out-of-range, matching the three native
      // parameters.
      SWIGRegisterExceptionArgumentCallbacks_BIMcollab_User(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }

    public delegate void ExceptionCallback(string message);
    public delegate void ArgumentExceptionCallback(string message, string paramName);
  }

/// <summary>
/// Holds at most one pending exception per thread, plus a count shared by all threads. The count
/// lets Pending and Pop skip the thread-static slot while nothing is pending anywhere.
/// </summary>
public class PendingExceptions {
  /// <summary>
  /// Each thread gets its own slot, so an exception pushed on one thread is seen only by Pending
  /// and Pop on that same thread.
  /// </summary>
  [ThreadStatic]
  private static Exception pendingException = null;
  /// <summary>
  /// Changed only under the lock in Push and Pop. Pending and Pop read it without the lock.
  /// </summary>
  private static int numExceptionsPending = 0;

  /// <summary>
  /// Yields true only when the count is nonzero and the current thread's slot is filled. A count
  /// raised by another thread alone still gives false.
  /// </summary>
  public static bool Pending { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {
    bool r = false;
    if (numExceptionsPending > 0)
      if (pendingException != null)
        r = true;

  return r;
} }

[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static void Push(object exception) {
	// A second report while one is already pending on this thread is not queued. Push throws an
	// ApplicationException at once, whose message embeds the pending exception's text and whose
	// inner exception is the new one. The slot and the count stay unchanged.
	if (pendingException != null) {
    throw new global::System.ApplicationException("An exception was raised by the native C++ code, while unmanaged to managed transition active:\n\n" + pendingException.ToString() + "\n\nDespite this, the C++ code continued without propagating the exception; the pending exception has been attached to this exception as the InnerException.", (global::System.Exception)exception);
  }
  pendingException = (global::System.Exception)exception;

  // The lock serializes count updates across threads. The slot needs no lock because it is per
  // thread.
  lock (typeof(PendingExceptions)) {
      numExceptionsPending++;
  }
}
/// <summary>
/// Returns and clears the current thread's pending exception, or null when there is none.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static global::System.Exception Pop() {

    global::System.Exception result = null;

	// When the count is zero, the thread-static slot is not read at all.
	if ( numExceptionsPending > 0 ) {
 if (pendingException != null) {
       result = pendingException;

       // Clearing the slot makes a second Pop return null and lets a later Push on this thread
       // succeed.
       pendingException = null;

       // The count is decremented only when a slot was actually emptied, so it keeps matching the
       // number of filled slots.
       lock (typeof(PendingExceptions)) {
         numExceptionsPending--;
       }
     }
}

  return result;
}
}
/// <summary>
/// Gives native code a way to get a managed string for its text. The interop marshaler builds a
/// string from the callback's argument, and CreateString hands it back unchanged as the return
/// value.
/// </summary>
protected class StringRegistry {

  public delegate string StringCallback(string message);

  /// <summary>
  /// Kept in a static field for the same reason as the exception delegates: the native library
  /// holds a pointer to it.
  /// </summary>
  private static StringCallback stringDelegate;

  [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_User", CharSet=CharSet.Unicode)]
  public static extern void SWIGRegisterStringCallback_BIMcollab_User(StringCallback jarg1);

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private static string CreateString(object message) {
    // The string delegate always passes a string, so this cast cannot fail for calls made through
    // stringDelegate.
    return (string)message;
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  static StringRegistry() {
      // CreateString takes object while StringCallback passes string; the conversion is allowed
      // because every string is an object.
      stringDelegate = new StringRegistry.StringCallback(CreateString);
      // Runs once, when UserPInvoke's static constructor creates the instance.
      SWIGRegisterStringCallback_BIMcollab_User(stringDelegate);
  }
}
/// <summary>
/// Wide-string variant: native code passes a pointer to null-terminated UTF-16 text and gets back a
/// string marshaled as LPWStr.
/// </summary>
protected class WStringRegistry {

  [return: MarshalAs(UnmanagedType.LPWStr)]
  public delegate string WStringCallback(IntPtr message);

  private static WStringCallback wstringDelegate;

  [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterWStringCallback_BIMcollab_User", CharSet=CharSet.Unicode)]
  public static extern void SWIGRegisterWStringCallback_BIMcollab_User(WStringCallback jarg1);

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private static string CreateWString([MarshalAs(UnmanagedType.LPWStr)]IntPtr message) {
    // Copies characters up to the first null. A zero pointer yields null rather than an exception.
    return Marshal.PtrToStringUni(message);
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  static WStringRegistry() {
      wstringDelegate = new WStringRegistry.WStringCallback(CreateWString);
      // Registration happens once here, keeping wstringDelegate alive for the life of the process.
      SWIGRegisterWStringCallback_BIMcollab_User(wstringDelegate);
  }
}
}

}
