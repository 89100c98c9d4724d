/*
 * Declares managed entry points into a native analytics library, plus the callbacks that let that
 * native code raise .NET exceptions and build managed strings. Creating the helper instances in
 * the static fields runs each helper's static constructor, and those constructors register managed
 * delegates with the native library. When native code reports an error, it invokes one of the
 * exception callbacks, which stores an exception for the current thread in PendingExceptionState.
 * Managed code can then check Pending and take the exception with Retrieve.
 */
using System;
using System.Runtime.InteropServices;

namespace BimCollab.Analytics2 {

internal class AnalyticsInterop {
  /// <summary>
  /// Creating these instances is what runs each helper's static constructor, and the callback
  /// registration happens there.
  /// </summary>
  protected static ExceptionHelper swigExceptionHelper = new ExceptionHelper();
  protected static StringHelper  swigStringHelper = new StringHelper();
  protected static WStringHelper  swigWStringHelper = new WStringHelper();

  /// <summary>
  /// LPWStr sends each string as a null-terminated UTF-16 pointer; TrackEvent below takes the
  /// runtime's default string marshalling instead.
  /// </summary>
  [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_CreateConfig")]
  public static extern void CreateConfig(int p0, [MarshalAs(UnmanagedType.LPWStr)] string p1);

  [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_SetProductData")]
  public static extern void SetProductData([MarshalAs(UnmanagedType.LPWStr)] string p0, [MarshalAs(UnmanagedType.LPWStr)] string p1, [MarshalAs(UnmanagedType.LPWStr)] string p2, [MarshalAs(UnmanagedType.LPWStr)] string p3);

  [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_SetProductEdition")]
  public static extern void SetProductEdition([MarshalAs(UnmanagedType.LPWStr)] string p0);

  [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_Start")]
  public static extern void Start();

  [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_Stop")]
  public static extern void Stop();

  [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_OptOut")]
  public static extern void OptOut();

  /// <summary>
  /// With no MarshalAs on the return, the runtime reads the result as a 4-byte Win32 BOOL, so any
  /// nonzero value becomes true.
  /// </summary>
  [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_IsEnabled")]
  public static extern bool IsEnabled();

  [DllImport("BIMcollab.Analytics.dll", EntryPoint="CSharp_TrackEvent")]
  public static extern void TrackEvent(string p0, string p1);

  protected class ExceptionHelper {
    public delegate void ExceptionCallback(string message);
    public delegate void ExceptionArgumentCallback(string message, string paramName);

    /// <summary>
    /// The delegates are kept in static fields so the garbage collector does not reclaim them while
    /// native code still holds their function pointers.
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
    private static ExceptionArgumentCallback argumentDelegate;
    private static ExceptionArgumentCallback argumentNullDelegate;
    private static ExceptionArgumentCallback argumentOutOfRangeDelegate;

    /// <summary>
    /// Native code tells the callbacks apart only by position, so the argument order must line up
    /// with the exception kinds the library expects.
    /// </summary>
    [DllImport("BIMcollab.Analytics.dll", EntryPoint="SWIGRegisterExceptionCallbacks_Analytics")]
    public static extern void RegisterExceptionCallbacks(ExceptionCallback p0, ExceptionCallback p1, ExceptionCallback p2, ExceptionCallback p3, ExceptionCallback p4, ExceptionCallback p5, ExceptionCallback p6, ExceptionCallback p7, ExceptionCallback p8, ExceptionCallback p9, ExceptionCallback p10);

    [DllImport("BIMcollab.Analytics.dll", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_Analytics")]
    public static extern void RegisterExceptionArgumentCallbacks(ExceptionArgumentCallback p0, ExceptionArgumentCallback p1, ExceptionArgumentCallback p2);

    /// <summary>
    /// Each setter first calls Retrieve, which clears this thread's slot, and then Set stores the
    /// new exception with the retrieved one as its inner exception. This order keeps Set from
    /// throwing over an exception that is already pending. For example, if an InvalidCastException
    /// is pending when the IO callback fires, the stored IOException carries it as InnerException.
    /// </summary>
    private static void SetPendingApplicationException(object c) {
      PendingExceptionState.Set(new ApplicationException((string)c, PendingExceptionState.Retrieve()));
    }
    
    private static void SetPendingArithmeticException(object c) {
      PendingExceptionState.Set(new ArithmeticException((string)c, PendingExceptionState.Retrieve()));
    }
    
    private static void SetPendingDivideByZeroException(object c) {
      PendingExceptionState.Set(new DivideByZeroException((string)c, PendingExceptionState.Retrieve()));
    }
    
    private static void SetPendingIndexOutOfRangeException(object c) {
      PendingExceptionState.Set(new IndexOutOfRangeException((string)c, PendingExceptionState.Retrieve()));
    }
    
    private static void SetPendingInvalidCastException(object c) {
      PendingExceptionState.Set(new InvalidCastException((string)c, PendingExceptionState.Retrieve()));
    }
    
    private static void SetPendingInvalidOperationException(object c) {
      PendingExceptionState.Set(new InvalidOperationException((string)c, PendingExceptionState.Retrieve()));
    }
    
    private static void SetPendingIOException(object c) {
      PendingExceptionState.Set(new System.IO.IOException((string)c, PendingExceptionState.Retrieve()));
    }
    
    private static void SetPendingNullReferenceException(object c) {
      PendingExceptionState.Set(new NullReferenceException((string)c, PendingExceptionState.Retrieve()));
    }
    
    private static void SetPendingOutOfMemoryException(object c) {
      PendingExceptionState.Set(new OutOfMemoryException((string)c, PendingExceptionState.Retrieve()));
    }
    
    private static void SetPendingOverflowException(object c) {
      PendingExceptionState.Set(new OverflowException((string)c, PendingExceptionState.Retrieve()));
    }
    
    private static void SetPendingSystemException(object c) {
      PendingExceptionState.Set(new SystemException((string)c, PendingExceptionState.Retrieve()));
    }

    private static void SetPendingArgumentException(object c, object e) {
      PendingExceptionState.Set(new ArgumentException((string)c, (string)e, PendingExceptionState.Retrieve()));
    }

    /// <summary>
    /// ArgumentNullException has no constructor taking paramName, message and an inner exception,
    /// so any earlier exception's message is appended to the text instead of being chained. The
    /// native side passes message and then paramName, while the constructor takes paramName first,
    /// which is why e comes before c.
    /// </summary>
    private static void SetPendingArgumentNullException(object c, object e) {
      Exception __inner = PendingExceptionState.Retrieve();
      if (__inner != null) {
        c = (string)c + Resources2.StringTable.GetString(89954) + __inner.Message;
      }
      PendingExceptionState.Set(new ArgumentNullException((string)e, (string)c));
    }

    /// <summary>
    /// Uses the same approach as the null-argument case: any earlier exception's message is folded
    /// into the text, and the arguments are swapped into paramName-then-message order.
    /// </summary>
    private static void SetPendingArgumentOutOfRangeException(object c, object e) {
      Exception __inner = PendingExceptionState.Retrieve();

      if (__inner != null) {
        c = (string)c + Resources2.StringTable.GetString(89954) + __inner.Message;
      }
      PendingExceptionState.Set(new ArgumentOutOfRangeException((string)e, (string)c));
    }

    /// <summary>
    /// Runs once, when the type is first used; it wraps each setter in a delegate and hands all
    /// fourteen to native code in two registration calls.
    /// </summary>
    static ExceptionHelper () {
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
      argumentDelegate = new ExceptionArgumentCallback(SetPendingArgumentException);
      argumentNullDelegate = new ExceptionArgumentCallback(SetPendingArgumentNullException);
      argumentOutOfRangeDelegate = new ExceptionArgumentCallback(SetPendingArgumentOutOfRangeException);

      // These eleven delegates must follow the parameter order of RegisterExceptionCallbacks, and
      // the three argument-style delegates follow separately.
      RegisterExceptionCallbacks(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
      RegisterExceptionArgumentCallbacks(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }
  }

  /// <summary>
  /// Registers a callback that native code uses to turn a marshalled string into a managed string,
  /// which it returns unchanged.
  /// </summary>
  protected class StringHelper {
    public delegate string StringCallback(string message);

    private static StringCallback stringDelegate;

    [DllImport("BIMcollab.Analytics.dll", EntryPoint="SWIGRegisterStringCallback_Analytics")]
    public static extern void RegisterStringCallback(StringCallback p0);

    private static string CreateString(object c) {
      return (string)c;
    }

    static StringHelper () {
      stringDelegate = new StringCallback(CreateString);
      RegisterStringCallback(stringDelegate);
    }
  }

  /// <summary>
  /// The exception itself is stored per thread, while numExceptionsPending is a single counter
  /// shared by all threads and changed under a lock.
  /// </summary>
  public class PendingExceptionState {
    /// <summary>
    /// ThreadStatic gives each thread its own slot, and every thread's slot starts at null.
    /// </summary>
    [ThreadStatic]
    private static Exception pendingException = null;
    private static int numExceptionsPending = 0;

    /// <summary>
    /// True only when the shared counter is positive and the calling thread has its own exception
    /// stored.
    /// </summary>
    public static bool Pending
    {
      get {
        bool pending;
        if (numExceptionsPending <= 0)
          pending = false;
        else if (pendingException == null)
          pending = false;
        else
          pending = true;
        return pending;
      }
    }

    /// <summary>
    /// Throws an ApplicationException if this thread already holds an exception. The message
    /// includes the existing exception, and the new one is attached as the inner exception. The
    /// counter is raised only after the slot is filled.
    /// </summary>
    public static void Set(object c) {
      if (pendingException != null) {
        throw new ApplicationException(Resources2.StringTable.GetString(89994) + pendingException.ToString() + Resources2.StringTable.GetString(90174), (Exception)c);
      }
      pendingException = (Exception)c;
      lock (typeof(PendingExceptionState))
      {      
        numExceptionsPending++;
      }
    }

    /// <summary>
    /// Returns null when the counter is zero or this thread has nothing stored. Otherwise it clears
    /// the slot, so the next Set succeeds, and lowers the shared counter.
    /// </summary>
    public static Exception Retrieve() {
      Exception e = null;
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          lock (typeof(PendingExceptionState))
          {      
            numExceptionsPending--;
          }
        }
      }
      return e;
    }
  }

  /// <summary>
  /// Registers a callback through which native code passes a pointer to a null-terminated UTF-16
  /// string; the managed copy goes back as an LPWStr.
  /// </summary>
  protected class WStringHelper {
    [return: MarshalAs(UnmanagedType.LPWStr)]
    public delegate string WStringCallback(IntPtr message);

    private static WStringCallback wstringDelegate;

    [DllImport("BIMcollab.Analytics.dll", EntryPoint="SWIGRegisterWStringCallback_Analytics")]
    public static extern void RegisterWStringCallback(WStringCallback p0);

    private static string CreateWString([MarshalAs(UnmanagedType.LPWStr)] IntPtr c) {
      // PtrToStringUni copies characters up to the first null into a new managed string, and it
      // returns null when given a zero pointer.
      return System.Runtime.InteropServices.Marshal.PtrToStringUni(c);
    }

    /// <summary>
    /// Keeps the delegate in a static field for the same reason as the exception callbacks, then
    /// registers it once with the native library.
    /// </summary>
    static WStringHelper () {
      wstringDelegate = new WStringCallback(CreateWString);
      RegisterWStringCallback(wstringDelegate);
    }
  }
}

}
