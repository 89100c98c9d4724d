/*
 * Declares the native calls that read an enumeration entry's value, label and active and default
 * flags, and that create and delete the native object. It also registers the callbacks native code
 * uses to report errors and to build managed strings. Before the first call into any of these
 * declarations, the static constructor creates one instance of each helper, and each helper's
 * static constructor hands its delegates to the native library. When native code reports a failure
 * through one of those delegates, the failure is stored as an exception in a per-thread pending
 * slot until TakePendingException removes it. Several failures reported before that removal are
 * chained as inner exceptions, so none of them is lost.
 */
using System;
using System.Runtime.InteropServices;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("SWIG", "3.0.2")]
internal class EnumerationNative {
  
  /// <summary>
  /// Each entry point takes a HandleRef, which keeps the managed object owning the native pointer
  /// reachable until the call returns. CharSet.Unicode makes strings cross the boundary as UTF-16.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Enumeration_GetValue", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern uint CSharpBCEnumerationGetValue(global::System.Runtime.InteropServices.HandleRef jarg1);

  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Enumeration_GetLabel", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern string CSharpBCEnumerationGetLabel(global::System.Runtime.InteropServices.HandleRef jarg1);

  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Enumeration_IsActive", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern bool CSharpBCEnumerationIsActive(global::System.Runtime.InteropServices.HandleRef jarg1);

  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Enumeration_IsDefault", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern bool CSharpBCEnumerationIsDefault(global::System.Runtime.InteropServices.HandleRef jarg1);

  /// <summary>
  /// Returns a raw pointer, not a HandleRef, so no managed object is tied to the new native
  /// object's lifetime until some wrapper stores the pointer.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_Enumeration", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern global::System.IntPtr CSharpNewBCEnumeration();

  /// <summary>
  /// Using the handle again after this call, or passing it here twice, gives the native side a
  /// dangling pointer.
  /// </summary>
  [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_Enumeration", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern void CSharpDeleteBCEnumeration(global::System.Runtime.InteropServices.HandleRef jarg1);

  /// <summary>
  /// Turns native error reports into managed exceptions. The native side holds one callback per
  /// exception type and calls the matching one when it fails.
  /// </summary>
  protected class ExceptionHelper {

    /// <summary>
    /// The eleven callbacks are matched by position, so the order in the static constructor's call
    /// must stay as it is. Swapping two of them would raise the wrong exception type.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_Enumeration", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void RegisterExceptionCallbacks(ExceptionCallback jarg1, ExceptionCallback jarg2, ExceptionCallback jarg3, ExceptionCallback jarg4, ExceptionCallback jarg5, ExceptionCallback jarg6, ExceptionCallback jarg7, ExceptionCallback jarg8, ExceptionCallback jarg9, ExceptionCallback jarg10, ExceptionCallback jarg11);

    /// <summary>
    /// Also positional: general argument errors first, then null-argument errors, then out-of-range
    /// errors.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Enumeration", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void RegisterExceptionArgumentCallbacks(ArgumentCallback jarg1, ArgumentCallback jarg2, ArgumentCallback jarg3);

    public delegate void ExceptionCallback(string message);

    /// <summary>
    /// Used for argument errors, which carry a parameter name alongside the message.
    /// </summary>
    public delegate void ArgumentCallback(string message, string paramName);

    /// <summary>
    /// The static fields keep each delegate reachable. Native code holds only function pointers, so
    /// a collected delegate would leave a later error report calling into freed memory.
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

    private static ArgumentCallback argumentDelegate;
    private static ArgumentCallback argumentNullDelegate;
    private static ArgumentCallback argumentOutOfRangeDelegate;

    /// <summary>
    /// Any exception already pending on this thread becomes the inner exception of the new one.
    /// That keeps the earlier error and also empties the slot, so SetPendingException does not
    /// throw. Example: an IO report followed by an overflow report leaves an OverflowException
    /// whose InnerException is the IOException, with the count back at one. The other
    /// single-message handlers below follow the same pattern.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingApplicationException(object message) {
      PendingExceptionState.SetPendingException(new System.ApplicationException((string)message, PendingExceptionState.TakePendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArithmeticException(object message) {
      PendingExceptionState.SetPendingException(new System.ArithmeticException((string)message, PendingExceptionState.TakePendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingDivideByZeroException(object message) {
      PendingExceptionState.SetPendingException(new System.DivideByZeroException((string)message, PendingExceptionState.TakePendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingIndexOutOfRangeException(object message) {
      PendingExceptionState.SetPendingException(new System.IndexOutOfRangeException((string)message, PendingExceptionState.TakePendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingInvalidCastException(object message) {
      PendingExceptionState.SetPendingException(new System.InvalidCastException((string)message, PendingExceptionState.TakePendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingInvalidOperationException(object message) {
      PendingExceptionState.SetPendingException(new System.InvalidOperationException((string)message, PendingExceptionState.TakePendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingIOException(object message) {
      PendingExceptionState.SetPendingException(new System.IO.IOException((string)message, PendingExceptionState.TakePendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingNullReferenceException(object message) {
      PendingExceptionState.SetPendingException(new System.NullReferenceException((string)message, PendingExceptionState.TakePendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingOutOfMemoryException(object message) {
      PendingExceptionState.SetPendingException(new System.OutOfMemoryException((string)message, PendingExceptionState.TakePendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingOverflowException(object message) {
      PendingExceptionState.SetPendingException(new System.OverflowException((string)message, PendingExceptionState.TakePendingException()));
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingSystemException(object message) {
      PendingExceptionState.SetPendingException(new System.SystemException((string)message, PendingExceptionState.TakePendingException()));
    }

    /// <summary>
    /// Uses the constructor that takes a message, a parameter name and an inner exception, so the
    /// chain is kept as it is in the handlers above.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentException(object message, object paramName) {
      PendingExceptionState.SetPendingException(new System.ArgumentException((string)message, (string)paramName, PendingExceptionState.TakePendingException()));
    }

    /// <summary>
    /// ArgumentNullException has no constructor that takes a parameter name, a message and an inner
    /// exception together. Instead, the earlier exception's message is appended to this one, joined
    /// by a resource string, and the earlier exception object is dropped.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentNullException(object message, object paramName) {
    System.Exception inner = PendingExceptionState.TakePendingException();
    if (inner != null) {
      message = string.Concat((string)message, (string)ResourceStrings.ResourceProvider.GetString(89954), inner.Message);
    }

    // The constructor takes the parameter name first and the message second, the reverse of this
    // callback's parameter order.
    PendingExceptionState.SetPendingException(new System.ArgumentNullException((string)paramName, (string)message));
    }

    /// <summary>
    /// Merges an earlier pending exception into the message, as in the null case, because of the
    /// same constructor limit.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentOutOfRangeException(object message, object paramName) {
    System.Exception inner = PendingExceptionState.TakePendingException();
    if (inner != null) {
      message = string.Concat((string)message, (string)ResourceStrings.ResourceProvider.GetString(89954), inner.Message);
    }

    PendingExceptionState.SetPendingException(new System.ArgumentOutOfRangeException((string)paramName, (string)message));
    }

    /// <summary>
    /// Runs once, the first time ExceptionHelper is used, which the outer static constructor forces
    /// by creating an instance. Native error reports can reach managed code only after this has
    /// run.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static ExceptionHelper() {
      applicationDelegate = new ExceptionCallback(SetPendingApplicationException);
      arithmeticDelegate = new ExceptionCallback(SetPendingArithmeticException);
      divideByZeroDelegate = new ExceptionCallback(SetPendingDivideByZeroException);
      indexOutOfRangeDelegate = new ExceptionCallback(SetPendingIndexOutOfRangeException);
      invalidCastDelegate = new ExceptionCallback(SetPendingInvalidCastException);
      invalidOperationDelegate = new ExceptionCallback(SetPendingInvalidOperationException);
      ioDelegate = new ExceptionCallback(SetPendingIOException);
      nullReferenceDelegate = new ExceptionCallback(SetPendingNullReferenceException);
      outOfMemoryDelegate = new ExceptionCallback(SetPendingOutOfMemoryException);
      overflowDelegate = new ExceptionCallback(SetPendingOverflowException);
      systemDelegate = new ExceptionCallback(SetPendingSystemException);

      argumentDelegate = new ArgumentCallback(SetPendingArgumentException);
      argumentNullDelegate = new ArgumentCallback(SetPendingArgumentNullException);
      argumentOutOfRangeDelegate = new ArgumentCallback(SetPendingArgumentOutOfRangeException);

      // The delegates are built first so that every argument passed here is non-null.
      RegisterExceptionCallbacks(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
      RegisterExceptionArgumentCallbacks(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
      }

    /// <summary>
    /// Does nothing itself. Creating an instance only triggers the static constructor.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ExceptionHelper() {
    }
  }

  /// <summary>
  /// Holds an exception reported by native code until managed code collects it. The slot is per
  /// thread, and a shared counter tracks how many slots are filled across all threads.
  /// </summary>
  public class PendingExceptionState {
    /// <summary>
    /// Only one exception may wait on a thread at a time. A second set without a take in between
    /// throws an ApplicationException that describes the waiting exception and carries the new one
    /// as its inner exception; the slot keeps the first.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetPendingException(object exception) {
      if (pendingException != null) {
        throw new global::System.ApplicationException((string)ResourceStrings.ResourceProvider.GetString(89994) + pendingException.ToString() + (string)ResourceStrings.ResourceProvider.GetString(90174), (System.Exception)exception);
      }

      pendingException = (System.Exception)exception;

      // The counter is shared across threads, so changes to it lock on the EnumerationNative type
      // object. The ref lockTake overload records whether the lock was really taken, so the
      // finally block releases only a held lock.
      global::System.Type delTarget = typeof(global::EnumerationNative);
      bool lockTake = false;
      try {
      System.Threading.Monitor.Enter(delTarget, ref lockTake);
      numExceptionsPending++;
      }
      finally {
        if (lockTake)
          System.Threading.Monitor.Exit(delTarget);
      }
    }

    /// <summary>
    /// Reads without the lock. It returns true only when the shared count is positive and this
    /// thread's slot is filled, so an exception pending on another thread alone gives false.
    /// </summary>
    public static bool Pending {
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        if (numExceptionsPending > 0)
          if (pendingException != null)
            return true;
          return false;
      }
      
    }

    /// <summary>
    /// Returns null and changes nothing when the count is zero or this thread's slot is empty.
    /// Otherwise it clears the slot and decrements the count, so each successful set is undone by
    /// one take.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static global::System.Exception TakePendingException() {
      global::System.Exception e = null;

      // The count check comes first, so the thread-static slot is not read when no thread has
      // anything pending.
      if (numExceptionsPending > 0) {
      if (pendingException != null) {

        // The slot is cleared before the lock is taken. It belongs to this thread only, so only
        // the shared count needs guarding.
        e = pendingException;
        pendingException = null;
        global::System.Type delTarget = typeof(global::EnumerationNative);

        bool lockTake = false;
      try {
        System.Threading.Monitor.Enter(delTarget, ref lockTake);
        numExceptionsPending--;
      }
      finally {
        if (lockTake)
          System.Threading.Monitor.Exit(delTarget);
      }
      }
      }

      return e;
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public PendingExceptionState() {
    }
    
    /// <summary>
    /// ThreadStatic gives each thread its own slot. The initializer runs only for the thread that
    /// initializes the type, but every other thread's slot starts as null anyway.
    /// </summary>
    [global::System.ThreadStatic]
    private static global::System.Exception pendingException = null;
    /// <summary>
    /// Not thread-static. It counts waiting exceptions across all threads and is changed only under
    /// the lock.
    /// </summary>
    private static int numExceptionsPending = 0;
  }

  /// <summary>
  /// Lets native code build managed strings by calling back into managed code with the text.
  /// </summary>
  protected class StringHelper {

    public delegate string StringCallback(string message);
    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_Enumeration", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void SWIGRegisterStringCallbackBIMcollabEnumeration(StringCallback jarg1);
    private static StringCallback stringDelegate;

    /// <summary>
    /// The marshaller has already converted the native text into a managed string by the time this
    /// runs, so the cast just returns it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string CreateString(object message) {
      return (string)message;
    }

    /// <summary>
    /// Registers the callback once, the first time StringHelper is used. The static field keeps the
    /// delegate alive for as long as native code may call it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static StringHelper() {
      stringDelegate = new StringCallback(CreateString);
      SWIGRegisterStringCallbackBIMcollabEnumeration(stringDelegate);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public StringHelper() {
    }
  }

  /// <summary>
  /// Does the same job as StringHelper for wide strings. Native code passes a raw pointer, and the
  /// text is read in managed code.
  /// </summary>
  protected class WStringHelper {

    /// <summary>
    /// The return value is marshalled as LPWStr, so the managed string goes back to native code as
    /// a null-terminated UTF-16 buffer.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)]
    public delegate string WStringCallback(global::System.IntPtr message);
    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterWStringCallback_BIMcollab_Enumeration", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void SWIGRegisterWStringCallbackBIMcollabEnumeration(WStringCallback jarg1);
    private static WStringCallback wstringDelegate;

    /// <summary>
    /// Copies UTF-16 characters from the pointer up to the first null character. A zero pointer
    /// gives null.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string CreateWString([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)]global::System.IntPtr message) {
      return (string)global::System.Runtime.InteropServices.Marshal.PtrToStringUni(message);
    }

    /// <summary>
    /// Registers the wide-string callback once. The field holding the delegate must outlive every
    /// native use of it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static WStringHelper() {
      wstringDelegate = new WStringCallback(CreateWString);
      SWIGRegisterWStringCallbackBIMcollabEnumeration(wstringDelegate);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public WStringHelper() {
    }
  }

  /// <summary>
  /// Set only by the static constructor. Creating these instances is what triggers each helper's
  /// registration.
  /// </summary>
  protected static ExceptionHelper swigExceptionHelper;
  protected static StringHelper swigStringHelper;
  protected static WStringHelper swigWStringHelper;

  /// <summary>
  /// This type has an explicit static constructor, so the runtime runs it before the first call to
  /// any static member, including the extern declarations. That means every callback is registered
  /// before a native call can need one.
  /// </summary>
  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  static EnumerationNative() {
    swigExceptionHelper = new ExceptionHelper();
    swigStringHelper = new StringHelper();
    swigWStringHelper = new WStringHelper();
  }

  /// <summary>
  /// Does nothing. All setup happens in the static constructor.
  /// </summary>
  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public EnumerationNative() {
  }
}
