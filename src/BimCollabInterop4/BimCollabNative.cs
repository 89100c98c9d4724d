/*
 * Declares the managed entry points into the native BIMcollab_csx library, plus the plumbing that
 * lets that library hand errors and strings back to .NET. Each nested helper registers its managed
 * callbacks with the library in its static constructor. The outer class's static fields create one
 * instance of each helper, so registration happens when the outer class is initialized. Native
 * errors arrive through the exception callbacks, which build a .NET exception and park it in
 * PendingExceptionHolder until TakePendingException removes it. The remaining declarations are
 * create, delete, get and set functions for three native object kinds.
 */
using System;
using System.Runtime.InteropServices;

namespace BimCollabInterop4 {

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("SWIG", "3.0.2")]
internal class BimCollabNative {

  /// <summary>
  /// Gives native code one callback per .NET exception type to report a failure. Each callback does
  /// not throw; it stores the exception in PendingExceptionHolder.
  /// </summary>
  protected class ExceptionHelper {

    /// <summary>
    /// Signature for errors that carry only a message; native code passes a string that is
    /// marshalled into a managed string.
    /// </summary>
    public delegate void ExceptionCallback(string message);
    /// <summary>
    /// Signature for argument errors, which also carry the name of the offending parameter.
    /// </summary>
    public delegate void ArgumentExceptionCallback(string message, string paramName);

    /// <summary>
    /// These delegates are kept in static fields because native code keeps only a function pointer
    /// to them. Without a managed reference the garbage collector could collect a delegate, leaving
    /// the library calling freed code.
    /// </summary>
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

    /// <summary>
    /// Hands the eleven message-only callbacks to the native library, in the fixed order its
    /// parameter list expects. Swapping two arguments would make native errors surface as the wrong
    /// exception type.
    /// </summary>
    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_Helper", CharSet=CharSet.Unicode)]
    public static extern void SWIGRegisterExceptionCallbacks_BIMcollab_Helper(ExceptionCallback applicationDelegate, ExceptionCallback arithmeticDelegate, ExceptionCallback divideByZeroDelegate, ExceptionCallback indexOutOfRangeDelegate, ExceptionCallback invalidCastDelegate, ExceptionCallback invalidOperationDelegate, ExceptionCallback ioDelegate, ExceptionCallback nullReferenceDelegate, ExceptionCallback outOfMemoryDelegate, ExceptionCallback overflowDelegate, ExceptionCallback systemExceptionDelegate);

    /// <summary>
    /// Registers the three parameter-aware callbacks separately from the message-only ones.
    /// </summary>
    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Helper", CharSet=CharSet.Unicode)]
    public static extern void SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Helper(ArgumentExceptionCallback argumentDelegate, ArgumentExceptionCallback argumentNullDelegate, ArgumentExceptionCallback argumentOutOfRangeDelegate);

    /// <summary>
    /// Each SetPending method first removes any exception already waiting on this thread and uses
    /// it as the inner exception, so errors are chained rather than lost. Example: if an
    /// IOException is pending and native code then reports an application error, the result is an
    /// ApplicationException whose InnerException is that IOException.
    /// </summary>
    static void SetPendingApplicationException(string message) {
      PendingExceptionHolder.SetPendingException(new System.ApplicationException(message, PendingExceptionHolder.TakePendingException()));
    }

    static void SetPendingArithmeticException(string message) {
      PendingExceptionHolder.SetPendingException(new System.ArithmeticException(message, PendingExceptionHolder.TakePendingException()));
    }

    static void SetPendingDivideByZeroException(string message) {
      PendingExceptionHolder.SetPendingException(new System.DivideByZeroException(message, PendingExceptionHolder.TakePendingException()));
    }

    static void SetPendingIndexOutOfRangeException(string message) {
      PendingExceptionHolder.SetPendingException(new System.IndexOutOfRangeException(message, PendingExceptionHolder.TakePendingException()));
    }

    static void SetPendingInvalidCastException(string message) {
      PendingExceptionHolder.SetPendingException(new System.InvalidCastException(message, PendingExceptionHolder.TakePendingException()));
    }

    static void SetPendingInvalidOperationException(string message) {
      PendingExceptionHolder.SetPendingException(new System.InvalidOperationException(message, PendingExceptionHolder.TakePendingException()));
    }

    static void SetPendingIOException(string message) {
      PendingExceptionHolder.SetPendingException(new System.IO.IOException(message, PendingExceptionHolder.TakePendingException()));
    }

    static void SetPendingNullReferenceException(string message) {
      PendingExceptionHolder.SetPendingException(new System.NullReferenceException(message, PendingExceptionHolder.TakePendingException()));
    }

    static void SetPendingOutOfMemoryException(string message) {
      PendingExceptionHolder.SetPendingException(new System.OutOfMemoryException(message, PendingExceptionHolder.TakePendingException()));
    }

    static void SetPendingOverflowException(string message) {
      PendingExceptionHolder.SetPendingException(new System.OverflowException(message, PendingExceptionHolder.TakePendingException()));
    }

    static void SetPendingSystemException(string message) {
      PendingExceptionHolder.SetPendingException(new System.SystemException(message, PendingExceptionHolder.TakePendingException()));
    }

    /// <summary>
    /// ArgumentException has a constructor taking message, parameter name and inner exception, so
    /// chaining works the same way as in the message-only callbacks.
    /// </summary>
    static void SetPendingArgumentException(string message, string paramName) {
      PendingExceptionHolder.SetPendingException(new System.ArgumentException(message, paramName, PendingExceptionHolder.TakePendingException()));
    }

    /// <summary>
    /// The (paramName, message) constructor used here takes no inner exception, so an earlier
    /// pending exception is kept only as text. Example: message "x is null" with a pending "disk
    /// full" becomes "x is null Inner Exception: disk full".
    /// </summary>
    static void SetPendingArgumentNullException(string message, string paramName) {
      System.Exception e = PendingExceptionHolder.TakePendingException();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      PendingExceptionHolder.SetPendingException(new System.ArgumentNullException(paramName, message));
    }

    /// <summary>
    /// Same text-merging approach as the null-argument case, for the same reason.
    /// </summary>
    static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      System.Exception e = PendingExceptionHolder.TakePendingException();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      PendingExceptionHolder.SetPendingException(new System.ArgumentOutOfRangeException(paramName, message));
    }

    /// <summary>
    /// Runs after the delegate fields above are initialized, so the registration calls receive
    /// non-null delegates.
    /// </summary>
    static ExceptionHelper() {
      SWIGRegisterExceptionCallbacks_BIMcollab_Helper(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
      SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Helper(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }
  }

  /// <summary>
  /// Creating an instance forces ExceptionHelper's static constructor to run, which registers the
  /// callbacks as soon as this class is initialized.
  /// </summary>
  protected static ExceptionHelper swigExceptionHelper = new ExceptionHelper();

  /// <summary>
  /// Holds at most one exception per thread, from when a native callback sets it until
  /// TakePendingException removes it.
  /// </summary>
  public class PendingExceptionHolder {
    /// <summary>
    /// The slot is per thread, so an error reported during a native call on one thread is not seen
    /// by another thread.
    /// </summary>
    [ThreadStatic]
    private static Exception pendingException = null;
    /// <summary>
    /// Shared across all threads and updated under a lock. It lets Pending and TakePendingException
    /// skip the thread-local read while no thread has anything stored.
    /// </summary>
    private static int numExceptionsPending = 0;

    /// <summary>
    /// True only when some thread has an exception stored and this thread's slot is non-null.
    /// </summary>
    public static bool Pending {
      get {
        bool pending = false;
        if (numExceptionsPending > 0)
          if (pendingException != null)
            pending = true;
        return pending;
      }
    }

    /// <summary>
    /// Refuses to overwrite a stored exception. It throws instead, wrapping the new exception and
    /// quoting the old one in the message. The callbacks in ExceptionHelper avoid this by taking
    /// any pending exception before calling here.
    /// </summary>
    public static void SetPendingException(System.Exception e) {
      if (pendingException != null)
        throw new System.ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thus not thrown (" + pendingException.ToString() + ")", e);
      pendingException = e;
      // The counter is shared between threads, so the increment is serialized; the thread-local
      // slot needs no lock.
      lock(typeof(BimCollabNative)) {
        numExceptionsPending++;
      }
    }

    /// <summary>
    /// Returns and clears this thread's stored exception, or null if there is none. Decrementing
    /// the counter alongside the clear keeps it equal to the number of slots in use.
    /// </summary>
    public static Exception TakePendingException() {
      Exception e = null;
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          lock(typeof(BimCollabNative)) {
            numExceptionsPending--;
          }
        }
      }
      return e;
    }
  }

  /// <summary>
  /// Lets native code turn a native string into a managed one by calling back into .NET. The
  /// conversion is done by the marshaller, so the callback only returns its argument.
  /// </summary>
  protected class StringHelper {

    public delegate string StringCallback(string message);
    static StringCallback stringDelegate = new StringCallback(CreateString);

    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_Helper", CharSet=CharSet.Unicode)]
    public static extern void SWIGRegisterStringCallback_BIMcollab_Helper(StringCallback stringDelegate);

    static string CreateString(string cString) {
      return cString;
    }

    /// <summary>
    /// Registration happens once, on first use of this class, forced by swigStringHelper below.
    /// </summary>
    static StringHelper() {
      SWIGRegisterStringCallback_BIMcollab_Helper(stringDelegate);
    }
  }

  protected static StringHelper swigStringHelper = new StringHelper();

  /// <summary>
  /// Wide-string counterpart of StringHelper. It takes a raw pointer and reads it itself, rather
  /// than relying on the marshaller's string conversion for the parameter.
  /// </summary>
  protected class WStringHelper {

    /// <summary>
    /// The returned managed string is marshalled back to native code as a null-terminated UTF-16
    /// pointer.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)]
    public delegate string WStringCallback(global::System.IntPtr message);
    static WStringCallback wstringDelegate = new WStringCallback(CreateWString);

    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterWStringCallback_BIMcollab_Helper", CharSet=CharSet.Unicode)]
    public static extern void SWIGRegisterWStringCallback_BIMcollab_Helper(WStringCallback wstringDelegate);

    /// <summary>
    /// PtrToStringUni reads UTF-16 characters up to the terminating null; a zero pointer yields
    /// null.
    /// </summary>
    static string CreateWString([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)]global::System.IntPtr cString) {
      return (string)global::System.Runtime.InteropServices.Marshal.PtrToStringUni(cString);
    }

    static WStringHelper() {
      SWIGRegisterWStringCallback_BIMcollab_Helper(wstringDelegate);
    }
  }

  /// <summary>
  /// Instance exists only to trigger WStringHelper's static constructor and its registration.
  /// </summary>
  protected static WStringHelper swigWStringHelper = new WStringHelper();


  /// <summary>
  /// Each accessor takes a HandleRef to the native object, which keeps the owning managed wrapper
  /// reachable for the duration of the call. With CharSet.Unicode, strings cross the boundary as
  /// UTF-16.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_BimSnippet_GetElementReference", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_BimSnippet_GetElementReference(global::System.Runtime.InteropServices.HandleRef jarg1);

  /// <summary>
  /// Setters pass the managed string as a null-terminated UTF-16 pointer, per the LPWStr
  /// marshalling on the parameter.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_BimSnippet_SetElementReference", CharSet=CharSet.Unicode)]
  public static extern void CSharp_BC_BimSnippet_SetElementReference(global::System.Runtime.InteropServices.HandleRef jarg1, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] string jarg2);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_BimSnippet_GetElementReferenceSchema", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_BimSnippet_GetElementReferenceSchema(global::System.Runtime.InteropServices.HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_BimSnippet_SetElementReferenceSchema", CharSet=CharSet.Unicode)]
  public static extern void CSharp_BC_BimSnippet_SetElementReferenceSchema(global::System.Runtime.InteropServices.HandleRef jarg1, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] string jarg2);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_BimSnippet_GetAttributeSnippetType", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_BimSnippet_GetAttributeSnippetType(global::System.Runtime.InteropServices.HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_BimSnippet_SetAttributeSnippetType", CharSet=CharSet.Unicode)]
  public static extern void CSharp_BC_BimSnippet_SetAttributeSnippetType(global::System.Runtime.InteropServices.HandleRef jarg1, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] string jarg2);

  /// <summary>
  /// A bool return or argument with no MarshalAs uses the default P/Invoke marshalling, a 4-byte
  /// Win32 BOOL.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_BimSnippet_GetAttributeIsExternal", CharSet=CharSet.Unicode)]
  public static extern bool CSharp_BC_BimSnippet_GetAttributeIsExternal(global::System.Runtime.InteropServices.HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_BimSnippet_SetAttributeIsExternal", CharSet=CharSet.Unicode)]
  public static extern void CSharp_BC_BimSnippet_SetAttributeIsExternal(global::System.Runtime.InteropServices.HandleRef jarg1, bool jarg2);

  /// <summary>
  /// Returns a raw pointer to a newly created native object. The caller must eventually pass it,
  /// wrapped in a HandleRef, to the matching delete function.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_BimSnippet", CharSet=CharSet.Unicode)]
  public static extern global::System.IntPtr CSharp_new_BC_BimSnippet();

  /// <summary>
  /// Frees the native object; the handle must not be used in any later call.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_BimSnippet", CharSet=CharSet.Unicode)]
  public static extern void CSharp_delete_BC_BimSnippet(global::System.Runtime.InteropServices.HandleRef jarg1);

  /// <summary>
  /// Document references follow the same getter, setter, create and delete pattern as the snippet
  /// functions above.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_DocumentReference_GetElementReferenceDocument", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_DocumentReference_GetElementReferenceDocument(global::System.Runtime.InteropServices.HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_DocumentReference_SetElementReferenceDocument", CharSet=CharSet.Unicode)]
  public static extern void CSharp_BC_DocumentReference_SetElementReferenceDocument(global::System.Runtime.InteropServices.HandleRef jarg1, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] string jarg2);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_DocumentReference_GetElementDescription", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_DocumentReference_GetElementDescription(global::System.Runtime.InteropServices.HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_DocumentReference_SetElementDescription", CharSet=CharSet.Unicode)]
  public static extern void CSharp_BC_DocumentReference_SetElementDescription(global::System.Runtime.InteropServices.HandleRef jarg1, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] string jarg2);

  /// <summary>
  /// The GUID is exchanged as a string, not as a System.Guid, so no format check happens on the
  /// managed side.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_DocumentReference_GetAttributeGuid", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_DocumentReference_GetAttributeGuid(global::System.Runtime.InteropServices.HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_DocumentReference_SetAttributeGuid", CharSet=CharSet.Unicode)]
  public static extern void CSharp_BC_DocumentReference_SetAttributeGuid(global::System.Runtime.InteropServices.HandleRef jarg1, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] string jarg2);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_DocumentReference_GetAttributeIsExternal", CharSet=CharSet.Unicode)]
  public static extern bool CSharp_BC_DocumentReference_GetAttributeIsExternal(global::System.Runtime.InteropServices.HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_DocumentReference_SetAttributeIsExternal", CharSet=CharSet.Unicode)]
  public static extern void CSharp_BC_DocumentReference_SetAttributeIsExternal(global::System.Runtime.InteropServices.HandleRef jarg1, bool jarg2);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_DocumentReference", CharSet=CharSet.Unicode)]
  public static extern global::System.IntPtr CSharp_new_BC_DocumentReference();

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_DocumentReference", CharSet=CharSet.Unicode)]
  public static extern void CSharp_delete_BC_DocumentReference(global::System.Runtime.InteropServices.HandleRef jarg1);

  /// <summary>
  /// Related issues expose only a GUID attribute, plus create and delete.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_RelatedIssue_GetAttributeGuid", CharSet=CharSet.Unicode)]
  public static extern string CSharp_BC_RelatedIssue_GetAttributeGuid(global::System.Runtime.InteropServices.HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_RelatedIssue_SetAttributeGuid", CharSet=CharSet.Unicode)]
  public static extern void CSharp_BC_RelatedIssue_SetAttributeGuid(global::System.Runtime.InteropServices.HandleRef jarg1, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)] string jarg2);

  /// <summary>
  /// Same ownership rule as the other create functions: each pointer returned here is released
  /// through CSharp_delete_BC_RelatedIssue.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_RelatedIssue", CharSet=CharSet.Unicode)]
  public static extern global::System.IntPtr CSharp_new_BC_RelatedIssue();

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_RelatedIssue", CharSet=CharSet.Unicode)]
  public static extern void CSharp_delete_BC_RelatedIssue(global::System.Runtime.InteropServices.HandleRef jarg1);
}

}
