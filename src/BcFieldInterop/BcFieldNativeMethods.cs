/*
 * Declares the native entry points that read a field's properties (enabled state, label, mandatory
 * and custom flags, type code, options) through opaque handles, plus the helpers that native code
 * calls back into. The outer static constructor creates the three helper objects, and their static
 * constructors register managed callbacks with the native library before any binding in this class
 * runs. When native code reports an error it calls one of the exception callbacks, which builds a
 * managed exception, chains any earlier pending one, and parks it in PendingExceptionState until
 * TakePendingException retrieves it.
 */
using System;
using System.Runtime.InteropServices;

namespace BcFieldInterop {
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("SWIG", "3.0.2")]
internal class BcFieldNativeMethods {
  /// <summary>
  /// Holding an instance here forces ExceptionHelper's static constructor to run, so the error
  /// callbacks are registered with the native side before the first native call.
  /// </summary>
  protected static BcFieldNativeMethods.ExceptionHelper swigExceptionHelper;

  /// <summary>
  /// Held for the same reason: creating it runs StringHelper's static constructor, which registers
  /// the narrow-string callback.
  /// </summary>
  protected static BcFieldNativeMethods.StringHelper  swigStringHelper;

  /// <summary>
  /// Creating this runs WideStringHelper's static constructor, which registers the wide-string
  /// callback.
  /// </summary>
  protected static BcFieldNativeMethods.WideStringHelper swigWStringHelper;

  /// <summary>
  /// Each binding passes the native object as a HandleRef, which keeps the managed owner reachable
  /// until the call returns. Unicode CharSet means string results arrive as UTF-16.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Field_IsEnabled", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern bool IsEnabled(global::System.Runtime.InteropServices.HandleRef jarg1);

  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Field_GetLabel", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern string GetLabel(global::System.Runtime.InteropServices.HandleRef jarg1);

  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Field_IsMandatory", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern bool IsMandatory(global::System.Runtime.InteropServices.HandleRef jarg1);

  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Field_IsCustom", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern bool IsCustom(global::System.Runtime.InteropServices.HandleRef jarg1);

  /// <summary>
  /// Returns the raw integer type code as-is; any mapping to named kinds happens outside this
  /// class.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Field_GetFieldType", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern int GetFieldType(global::System.Runtime.InteropServices.HandleRef jarg1);

  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Field_GetNumberOfOptions", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern uint GetNumberOfOptions(global::System.Runtime.InteropServices.HandleRef jarg1);

  /// <summary>
  /// Returns a bare native pointer rather than a wrapped object, so the caller must wrap it before
  /// use. The index is passed straight through with no managed bounds check against
  /// GetNumberOfOptions.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Field_GetOptionByIndex", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern IntPtr GetOptionByIndex(global::System.Runtime.InteropServices.HandleRef jarg1, uint jarg2);

  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Field_GetDefaultOptionIndex", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern uint GetDefaultOptionIndex(global::System.Runtime.InteropServices.HandleRef jarg1);

  /// <summary>
  /// Returns a pointer to a newly allocated native field; the pairing entry point is DeleteField,
  /// which takes that object back through a HandleRef.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_Field", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern IntPtr CreateField();

  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_Field", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern void DeleteField(global::System.Runtime.InteropServices.HandleRef jarg1);

  /// <summary>
  /// The runtime runs this before any static member of the class is first used, including the
  /// extern bindings above, so callback registration always precedes the first native call.
  /// </summary>
  static BcFieldNativeMethods() {
    swigExceptionHelper = new BcFieldNativeMethods.ExceptionHelper();
    swigStringHelper = new BcFieldNativeMethods.StringHelper();
    swigWStringHelper = new BcFieldNativeMethods.WideStringHelper();
  }

  public BcFieldNativeMethods() {
  }

  /// <summary>
  /// Translates native error reports into managed exceptions: native code calls a registered
  /// delegate with a message, and the delegate stores the resulting exception instead of throwing
  /// across the native boundary.
  /// </summary>
  protected class ExceptionHelper {
    /// <summary>
    /// The delegates live in static fields so they stay reachable for the whole process; the native
    /// side keeps only function pointers, and a collected delegate would leave those pointers
    /// dangling.
    /// </summary>
    private static ExceptionHelper.ExceptionCallback
     applicationDelegate;
    private static ExceptionHelper.ExceptionCallback
     arithmeticDelegate;
    private static ExceptionHelper.ExceptionCallback
     divideByZeroDelegate;
    private static ExceptionHelper.ExceptionCallback
     indexOutOfRangeDelegate;
    private static ExceptionHelper.ExceptionCallback
     invalidCastDelegate;
    private static ExceptionHelper.ExceptionCallback
     invalidOperationDelegate;
    private static ExceptionHelper.ExceptionCallback
     ioDelegate;
    private static ExceptionHelper.ExceptionCallback
     nullReferenceDelegate;
    private static ExceptionHelper.ExceptionCallback
     outOfMemoryDelegate;
    private static ExceptionHelper.ExceptionCallback
     overflowDelegate;
    private static ExceptionHelper.ExceptionCallback
     systemDelegate;
    private static ExceptionHelper.ArgumentExceptionCallback
     argumentDelegate;
    private static ExceptionHelper.ArgumentExceptionCallback
     argumentNullDelegate;
    private static ExceptionHelper.ArgumentExceptionCallback
     argumentOutOfRangeDelegate;
  
    /// <summary>
    /// Order matters: the native side binds each of the eleven parameters by position, so the
    /// arguments in the static constructor must stay in this exact sequence.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_Field", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void
     RegisterExceptionCallbacks(BcFieldNativeMethods.ExceptionHelper.ExceptionCallback p0,
      BcFieldNativeMethods.ExceptionHelper.ExceptionCallback p1,
      BcFieldNativeMethods.ExceptionHelper.ExceptionCallback p2,
      BcFieldNativeMethods.ExceptionHelper.ExceptionCallback p3,
      BcFieldNativeMethods.ExceptionHelper.ExceptionCallback p4,
      BcFieldNativeMethods.ExceptionHelper.ExceptionCallback p5,
      BcFieldNativeMethods.ExceptionHelper.ExceptionCallback p6,
      BcFieldNativeMethods.ExceptionHelper.ExceptionCallback p7,
      BcFieldNativeMethods.ExceptionHelper.ExceptionCallback p8,
      BcFieldNativeMethods.ExceptionHelper.ExceptionCallback p9,
      BcFieldNativeMethods.ExceptionHelper.ExceptionCallback p10);
  
    /// <summary>
    /// Registers the three two-argument callbacks (message, parameter name) used for argument
    /// errors, again matched by position.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Field", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void
     RegisterArgumentExceptionCallbacks(BcFieldNativeMethods.ExceptionHelper.ArgumentExceptionCallback p0,
      BcFieldNativeMethods.ExceptionHelper.ArgumentExceptionCallback p1,
      BcFieldNativeMethods.ExceptionHelper.ArgumentExceptionCallback p2);
  
    /// <summary>
    /// Runs once, when the outer static constructor first creates an ExceptionHelper; it builds
    /// every delegate and hands them all to the native library in two registration calls.
    /// </summary>
    static ExceptionHelper() {
      applicationDelegate =
       new ExceptionHelper.ExceptionCallback(SetPendingApplicationException);
      arithmeticDelegate =
       new ExceptionHelper.ExceptionCallback(SetPendingArithmeticException);
      divideByZeroDelegate =
       new ExceptionHelper.ExceptionCallback(SetPendingDivideByZeroException);
      indexOutOfRangeDelegate =
       new ExceptionHelper.ExceptionCallback(SetPendingIndexOutOfRangeException);
      invalidCastDelegate =
       new ExceptionHelper.ExceptionCallback(SetPendingInvalidCastException);
      invalidOperationDelegate =
       new ExceptionHelper.ExceptionCallback(SetPendingInvalidOperationException);
      ioDelegate =
       new ExceptionHelper.ExceptionCallback(SetPendingIOException);
      nullReferenceDelegate =
       new ExceptionHelper.ExceptionCallback(SetPendingNullReferenceException);
      outOfMemoryDelegate =
       new ExceptionHelper.ExceptionCallback(SetPendingOutOfMemoryException);
      overflowDelegate =
       new ExceptionHelper.ExceptionCallback(SetPendingOverflowException);
      systemDelegate =
       new ExceptionHelper.ExceptionCallback(SetPendingSystemException);
      argumentDelegate =
       new ExceptionHelper.ArgumentExceptionCallback(SetPendingArgumentException);
      argumentNullDelegate =
       new ExceptionHelper.ArgumentExceptionCallback(SetPendingArgumentNullException);
      argumentOutOfRangeDelegate =
       new ExceptionHelper.ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);
      RegisterExceptionCallbacks(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
      RegisterArgumentExceptionCallbacks(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }
  
    public ExceptionHelper() {
    }
  
    /// <summary>
    /// Removes and returns this thread's pending exception, or null if none is stored, so each
    /// handler below consumes the earlier error it wraps.
    /// </summary>
    private static object GetPendingException() { return BcFieldNativeMethods.PendingExceptionState.TakePendingException(); }
    /// <summary>
    /// Stores the exception for this thread; StorePendingException throws if one is already stored,
    /// which is why each handler takes the old one first.
    /// </summary>
    private static void SetPendingException(object c) { BcFieldNativeMethods.PendingExceptionState.StorePendingException(c); }
    private static object GetResourceString(int c) { return Resources2.StringTable.GetString(c); }
    private static object GetExceptionMessage(object c) { return ((System.Exception)c).Message; }
    private static object ConcatStrings(object c, object e, object g) { return string.Concat((string)c, (string)e, (string)g); }
  
    /// <summary>
    /// Each SetPending handler follows the same pattern: take any existing pending exception, pass
    /// it as the inner exception of the new one, then store the new one. Two errors raised during
    /// one native call therefore surface as a single chain, newest outermost.
    /// </summary>
    private static void SetPendingApplicationException(string c) {
      SetPendingException(new System.ApplicationException(c, (System.Exception)GetPendingException()));
    }
  
    private static void SetPendingArithmeticException(string c) {
      SetPendingException(new System.ArithmeticException(c, (System.Exception)GetPendingException()));
    }
  
    private static void SetPendingDivideByZeroException(string c) {
      SetPendingException(new System.DivideByZeroException(c, (System.Exception)GetPendingException()));
    }
  
    private static void SetPendingIndexOutOfRangeException(string c) {
      SetPendingException(new System.IndexOutOfRangeException(c, (System.Exception)GetPendingException()));
    }
  
    private static void SetPendingInvalidCastException(string c) {
      SetPendingException(new System.InvalidCastException(c, (System.Exception)GetPendingException()));
    }
  
    private static void SetPendingInvalidOperationException(string c) {
      SetPendingException(new System.InvalidOperationException(c, (System.Exception)GetPendingException()));
    }
  
    private static void SetPendingIOException(string c) {
      SetPendingException(new System.IO.IOException(c, (System.Exception)GetPendingException()));
    }
  
    private static void SetPendingNullReferenceException(string c) {
      SetPendingException(new System.NullReferenceException(c, (System.Exception)GetPendingException()));
    }
  
    private static void SetPendingOutOfMemoryException(string c) {
      SetPendingException(new System.OutOfMemoryException(c, (System.Exception)GetPendingException()));
    }
  
    private static void SetPendingOverflowException(string c) {
      SetPendingException(new System.OverflowException(c, (System.Exception)GetPendingException()));
    }
  
    private static void SetPendingSystemException(string c) {
      SetPendingException(new System.SystemException(c, (System.Exception)GetPendingException()));
    }
  
    /// <summary>
    /// ArgumentException accepts an inner exception, so the earlier error is chained directly, as
    /// in the handlers above.
    /// </summary>
    private static void SetPendingArgumentException(string c, string e) {
      SetPendingException(new System.ArgumentException(c, e, (System.Exception)GetPendingException()));
    }
  
    /// <summary>
    /// ArgumentNullException(paramName, message) has no inner-exception slot, so the earlier error
    /// survives only as text. Note the argument order: e is the parameter name and c the message.
    /// </summary>
    private static void SetPendingArgumentNullException(string c, string e) {
      System.Exception g = (System.Exception)GetPendingException();
      // Only when an earlier error exists is the message extended: the original text, a resource
      // separator string, then the earlier exception's message. With no earlier error the message
      // stays unchanged.
      if (g != null)
        c = (string)ConcatStrings(c, GetResourceString(89954), GetExceptionMessage(g));
      SetPendingException(new System.ArgumentNullException(e, c));
    }
  
    /// <summary>
    /// Same text-merging approach as the null-argument case, because this constructor also takes
    /// only a parameter name and a message.
    /// </summary>
    private static void SetPendingArgumentOutOfRangeException(string c, string e) {
      System.Exception g = (System.Exception)GetPendingException();
      if (g != null)
        c = (string)ConcatStrings(c, GetResourceString(89954), GetExceptionMessage(g));
      SetPendingException(new System.ArgumentOutOfRangeException(e, c));
    }
  
    /// <summary>
    /// Signature the native side calls for argument errors: message first, then parameter name.
    /// </summary>
    public delegate void ArgumentExceptionCallback(string message, string paramName);

    public delegate void ExceptionCallback(string message);
  
  }
  
  /// <summary>
  /// Holds at most one pending exception per thread, plus a shared counter of stored exceptions
  /// updated under a lock.
  /// </summary>
  public class PendingExceptionState  {
    /// <summary>
    /// ThreadStatic gives each thread its own slot, so an error raised during one thread's native
    /// call is visible only to that thread.
    /// </summary>
    [global::System.ThreadStatic]
    private static System.Exception pendingException;
  
    /// <summary>
    /// Not thread-static: one count shared by all threads, changed only while the lock below is
    /// held.
    /// </summary>
    private static int numExceptionsPending;
  
    /// <summary>
    /// True only when the shared count is above zero and this thread also has an exception stored;
    /// either condition alone yields false.
    /// </summary>
    public static bool Pending {
      get {
        bool c = false;
        if (numExceptionsPending > 0)
          if (pendingException != null)
            c = true;
        return c;
      }
    } 
    /// <summary>
    /// Refuses to overwrite: if this thread already holds an exception, it throws an
    /// ApplicationException whose message embeds the existing one's text and whose inner exception
    /// is the new one, and nothing is stored.
    /// </summary>
    public static void StorePendingException(object c) {
      if (pendingException != null)
        throw new System.ApplicationException((string)ConcatStrings(GetResourceString(89994), pendingException.ToString(), GetResourceString(90174)), (System.Exception)c);
      pendingException = (System.Exception)c;
      // The lock object is a Type resolved from a metadata token; the same token is used in
      // TakePendingException so both methods lock the same object.
      System.Type e = ResolveType(GetTypeHandleFromToken(33554694));
      bool g = false;
      try {
        // Monitor.Enter with a ref flag sets g to true only once the lock is actually held, so the
        // finally block releases it only when it was taken.
        System.Threading.Monitor.Enter(e, ref g);
        numExceptionsPending = numExceptionsPending + 1;
      } finally {
        if (g) ExitMonitor(e);
      }
    }
  
    /// <summary>
    /// Returns null, changing nothing, when the count is zero or this thread has nothing stored.
    /// Otherwise it clears the slot before decrementing, so a second call on the same thread
    /// returns null.
    /// </summary>
    public static System.Exception TakePendingException() {
      System.Exception c = null;
      // The count check comes first; when another thread's stores have left it above zero, the
      // per-thread slot still decides the result.
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          c = pendingException;
          pendingException = null;
          System.Type e = ResolveType(GetTypeHandleFromToken(33554694));
          bool g = false;
          try {
            System.Threading.Monitor.Enter(e, ref g);
            numExceptionsPending = numExceptionsPending - 1;
          } finally {
            if (g) ExitMonitor(e);
          }
        }
      }
      return c;
    }
  
    public PendingExceptionState() {
    }
  
    private static object GetResourceString(int c) { return Resources2.StringTable.GetString(c); }
    private static object ConcatStrings(object c, object e, object g) { return string.Concat((string)c, (string)e, (string)g); }
    private static RuntimeTypeHandle GetTypeHandleFromToken(int token) { return App.Metadata.MetadataTokenResolver.GetTypeHandle(token); }
    private static System.Type ResolveType(RuntimeTypeHandle c) { return System.Type.GetTypeFromHandle(c); }
    private static void ExitMonitor(object c) { System.Threading.Monitor.Exit(c); }
  }

  /// <summary>
  /// Lets native code build a managed string from narrow text: the runtime marshals the native text
  /// into the callback's string argument, and the callback returns it unchanged.
  /// </summary>
  protected class StringHelper  {
    /// <summary>
    /// Kept in a static field so the registered function pointer remains valid for the life of the
    /// process.
    /// </summary>
    private static StringHelper.StringCallback stringDelegate;

    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_Field", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void RegisterStringCallback(StringHelper.StringCallback p0);
  
    /// <summary>
    /// The incoming value is already a managed string after marshalling, so the cast is all that is
    /// needed.
    /// </summary>
    private static string CreateString(object c) { return (string)c; }
  
    static StringHelper() {
      stringDelegate = new StringHelper.StringCallback(CreateString);
      RegisterStringCallback(stringDelegate);
    }
  
    public StringHelper() {
    }
  
    public delegate string StringCallback(string message);
  
  }

  /// <summary>
  /// Counterpart for wide text: native code passes a raw pointer and gets back a managed string,
  /// marshalled back as LPWStr.
  /// </summary>
  protected class WideStringHelper {
    private static WideStringHelper.WideStringCallback  wstringDelegate;

    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterWStringCallback_BIMcollab_Field", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void RegisterWideStringCallback(WideStringHelper.WideStringCallback p0);
  
    /// <summary>
    /// Reads the pointer as null-terminated UTF-16 text; PtrToStringUni returns null when given a
    /// zero pointer.
    /// </summary>
    private static string CreateWideString([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)]IntPtr c) { return (string)PtrToWideString(c); }
  
    /// <summary>
    /// Runs once, when the outer static constructor creates a WideStringHelper, and registers the
    /// conversion callback with the native side.
    /// </summary>
    static WideStringHelper() {
      wstringDelegate = new WideStringHelper.WideStringCallback(CreateWideString);
      RegisterWideStringCallback(wstringDelegate);
    }
  
    public WideStringHelper() {
    }
  
    /// <summary>
    /// Marshal.PtrToStringUni copies characters up to the first null terminator into a new managed
    /// string.
    /// </summary>
    private static object PtrToWideString(IntPtr c) { return System.Runtime.InteropServices.Marshal.PtrToStringUni(c); }
  
    /// <summary>
    /// The return attribute makes the runtime hand the result back to native code as a wide,
    /// null-terminated string.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)]
    public delegate string WideStringCallback (IntPtr message);
  
  }

}
}
