/*
 * Declares the native entry points that create and destroy a controllable-data object, and bridges
 * errors and strings from the native library back into .NET. When the outer class is first used,
 * its two static helper fields run their static constructors, which hand managed callbacks to the
 * native side. When native code reports an error, the matching callback builds a .NET exception
 * and parks it in ExceptionTracker. Any pending exception already parked is taken first and
 * wrapped, so successive native errors form a chain. The caller is expected to take the pending
 * exception after each native call and throw it, because the pending slot accepts only one
 * exception at a time.
 */
namespace BimCollab.ControllableData {
using System;
using System.Runtime.InteropServices;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("SWIG", "3.0.2")]
internal class ControllableDataNative {
  /// <summary>
  /// Creating this instance forces ExceptionHelper's static constructor to run, so the exception
  /// callbacks are registered before any native call is made through this class.
  /// </summary>
  protected static ExceptionHelper swigExceptionHelper = new ExceptionHelper();

  /// <summary>
  /// Same role for StringHelper: creating it registers the string callback once, when this class is
  /// first used.
  /// </summary>
  protected static StringHelper swigStringHelper = new StringHelper();
  
  /// <summary>
  /// Returns a raw pointer to a newly created native object; the caller owns it and must pass it
  /// back to the delete entry point exactly once.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_ControllableData", CharSet = CharSet.Unicode)]
  public static extern nint CSharp_new_BC_ControllableData();

  /// <summary>
  /// HandleRef keeps the managed wrapper alive until the native delete returns, so it cannot be
  /// collected partway through the call.
  /// </summary>
  [DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_ControllableData", CharSet = CharSet.Unicode)]
  public static extern void CSharp_delete_BC_ControllableData(HandleRef jarg1);
  /// <summary>
  /// Holds one managed callback per exception kind that native code can raise, and converts each
  /// report into a pending .NET exception.
  /// </summary>
  protected class ExceptionHelper {
    static ExceptionHelper() {
      applicationDelegate = (SetPendingApplicationException);
      arithmeticDelegate = (SetPendingArithmeticException);
      divideByZeroDelegate = (SetPendingDivideByZeroException);
      indexOutOfRangeDelegate = (SetPendingIndexOutOfRangeException);
      invalidCastDelegate = (SetPendingInvalidCastException);
      invalidOperationDelegate = (SetPendingInvalidOperationException);
      ioDelegate = (SetPendingIOException);
      nullReferenceDelegate = (SetPendingNullReferenceException);
      outOfMemoryDelegate = (SetPendingOutOfMemoryException);
      overflowDelegate = (SetPendingOverflowException);
      systemDelegate = (SetPendingSystemException);
      argumentDelegate = (SetPendingArgumentException);
      argumentNullDelegate = (SetPendingArgumentNullException);
      argumentOutOfRangeDelegate = (SetPendingArgumentOutOfRangeException);

      // The eleven message-only callbacks and the three argument callbacks go through separate
      // native registration functions, and each list must match the native parameter order
      // exactly.
      SWIGRegisterExceptionCallbacks_BIMcollab_ControllableData(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
      RegisterExceptionArgumentCallbacks(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }

    /// <summary>
    /// Plain exceptions carry only a message; the argument variant below also carries the offending
    /// parameter name.
    /// </summary>
    public delegate void ExceptionCallback(string message);
    public delegate void ArgumentExceptionCallback(string message, string paramName);

    /// <summary>
    /// Native code holds these delegates as raw function pointers, and storing them in static
    /// fields keeps them from being garbage collected while that native code can still call them.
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
    private static ArgumentExceptionCallback argumentDelegate;
    private static ArgumentExceptionCallback argumentNullDelegate;
    private static ArgumentExceptionCallback argumentOutOfRangeDelegate;

    /// <summary>
    /// Every setter follows this pattern: it removes any exception already pending and passes it as
    /// the inner exception, then parks the new one.
    /// </summary>
    private static void SetPendingApplicationException
    (string message) {
      ExceptionTracker.SetPendingException(new System.
      ApplicationException(message, ExceptionTracker.TakePendingException()));
    }

    private static void SetPendingArithmeticException
    (string message) {
      ExceptionTracker.SetPendingException(new System.
      ArithmeticException(message, ExceptionTracker.TakePendingException()));
    }

    private static void SetPendingDivideByZeroException
    (string message) {
      ExceptionTracker.SetPendingException(new System.
      DivideByZeroException(message, ExceptionTracker.TakePendingException()));
    }

    private static void SetPendingIndexOutOfRangeException
    (string message) {
      ExceptionTracker.SetPendingException(new System.
      IndexOutOfRangeException(message, ExceptionTracker.TakePendingException()));
    }

    private static void SetPendingInvalidCastException
    (string message) {
      ExceptionTracker.SetPendingException(new System.
      InvalidCastException(message, ExceptionTracker.TakePendingException()));
    }

    private static void SetPendingInvalidOperationException
    (string message) {
      ExceptionTracker.SetPendingException(new System.
      InvalidOperationException(message, ExceptionTracker.TakePendingException()));
    }

    private static void SetPendingIOException
    (string message) {
      ExceptionTracker.SetPendingException(new System.
      IO.IOException(message, ExceptionTracker.TakePendingException()));
    }

    private static void SetPendingNullReferenceException
    (string message) {
      ExceptionTracker.SetPendingException(new System.
      NullReferenceException(message, ExceptionTracker.TakePendingException()));
    }

    private static void SetPendingOutOfMemoryException
    (string message) {
      ExceptionTracker.SetPendingException(new System.
      OutOfMemoryException(message, ExceptionTracker.TakePendingException()));
    }

    private static void SetPendingOverflowException
    (string message) {
      ExceptionTracker.SetPendingException(new System.
      OverflowException(message, ExceptionTracker.TakePendingException()));
    }

    private static void SetPendingSystemException
    (string message) {
      ExceptionTracker.SetPendingException(new System.
      SystemException(message, ExceptionTracker.TakePendingException()));
    }

    private static void SetPendingArgumentException
    (string message, string paramName) {
      ExceptionTracker.SetPendingException(new System.
      ArgumentException(message, paramName, ExceptionTracker.TakePendingException()));
    }

    /// <summary>
    /// The argument-null and out-of-range setters take paramName and message without an inner
    /// exception. Any earlier pending exception is therefore folded in as text: a looked-up
    /// separator plus its message is appended to this message.
    /// </summary>
    private static void SetPendingArgumentNullException
    (string message, string paramName) {
      System.Exception innerException = ExceptionTracker.TakePendingException();

      if (innerException != null) {
        message += ExceptionTracker.LookupMessage(89954) + innerException.Message;
      }

      ExceptionTracker.SetPendingException(new System.
      ArgumentNullException(paramName, message));
    }

    private static void SetPendingArgumentOutOfRangeException
    (string message, string paramName) {
      System.Exception innerException = ExceptionTracker.TakePendingException();

      if (innerException != null) {
        message += ExceptionTracker.LookupMessage(89954) + innerException.Message;
      }

      ExceptionTracker.SetPendingException(new System.
      ArgumentOutOfRangeException(paramName, message));
    }

    
	[DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_ControllableData", CharSet = CharSet.Unicode)]
    public static extern void SWIGRegisterExceptionCallbacks_BIMcollab_ControllableData(ExceptionCallback applicationDelegate, ExceptionCallback arithmeticDelegate, ExceptionCallback divideByZeroDelegate, ExceptionCallback indexOutOfRangeDelegate, ExceptionCallback invalidCastDelegate, ExceptionCallback invalidOperationDelegate, ExceptionCallback ioDelegate, ExceptionCallback nullReferenceDelegate, ExceptionCallback outOfMemoryDelegate, ExceptionCallback overflowDelegate, ExceptionCallback systemDelegate);

    
	[DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_ControllableData", CharSet = CharSet.Unicode)]
    public static extern void RegisterExceptionArgumentCallbacks(ArgumentExceptionCallback argumentDelegate, ArgumentExceptionCallback argumentNullDelegate, ArgumentExceptionCallback argumentOutOfRangeDelegate);
  }

  /// <summary>
  /// Stores exceptions raised inside native callbacks until managed code takes them.
  /// </summary>
  public class ExceptionTracker {
    /// <summary>
    /// True only when the global counter is positive and this thread's slot holds an exception. The
    /// counter is shared across threads, so another thread's pending exception alone does not make
    /// this true.
    /// </summary>
    public static bool IsPending {
      get {
        bool pending = false;
        if (numExceptionsPending > 0) {
          if (pendingException != null) {
            pending = true;
          }
        }
        return pending;
      } 
    }

    
    /// <summary>
    /// Refuses to overwrite: if this thread already has a pending exception, it throws immediately,
    /// with the old exception's text in the message and the new one as inner exception.
    /// </summary>
    public static void SetPendingException
    (object e) {
      if (pendingException != null) {
        throw new System.
        ApplicationException(LookupMessage(89994) + pendingException.ToString() + LookupMessage(90174), (System.Exception)e);
      }

      pendingException = (System.Exception)e;
      lock (GetLockObject()) {
        numExceptionsPending++;
      }
    }

    /// <summary>
    /// Thread-static, so each thread has its own pending slot and errors from concurrent native
    /// calls do not mix.
    /// </summary>
    [System.ThreadStatic]
    private static System.Exception pendingException;

    /// <summary>
    /// One counter shared by all threads; it is changed only under the lock, and each set adds one
    /// while each successful take subtracts one.
    /// </summary>
    private static int numExceptionsPending;

    /// <summary>
    /// Returns and clears this thread's pending exception, or null if there is none; the counter is
    /// decremented only when something is actually taken.
    /// </summary>
    public static global::System.Exception TakePendingException
    () {
      System.Exception e = null;

      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          lock (GetLockObject()) {
            numExceptionsPending--;
          }
        }
      }

      return e;
    }

    /// <summary>
    /// Fetches message text by numeric id from a string table; the text for each id is defined
    /// outside this code.
    /// </summary>
    internal static string LookupMessage(int id) {
      return (string)global::Resources2.StringTable.GetString(id);
    }

    /// <summary>
    /// Locks on a System.Type resolved from a fixed metadata token, so every caller shares the same
    /// lock object.
    /// </summary>
    private static System.Type GetLockObject() {
      return System.Type.GetTypeFromHandle(global::App.Metadata.MetadataTokenResolver.GetTypeHandle(33554650));
    }

  }

  /// <summary>
  /// Registers a callback through which native code hands strings back to managed code.
  /// </summary>
  protected class StringHelper {
    private static StringCallback stringDelegate;

    static StringHelper() {
      stringDelegate = (CreateString);
      SWIGRegisterStringCallback_BIMcollab_ControllableData(stringDelegate);
    }

    /// <summary>
    /// Returns the argument cast to string; native code receives whatever value this returns.
    /// </summary>
    private static string CreateString(object c) {
      return ((string)c);
    }

    public delegate string StringCallback(
      string message);

    
	[DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_ControllableData", CharSet = CharSet.Unicode)]
    public static extern void SWIGRegisterStringCallback_BIMcollab_ControllableData(StringCallback stringDelegate);
  }

}
}
