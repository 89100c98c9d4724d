using System;
using System.Runtime.InteropServices;

namespace BimCollabInterop3 {

using System;
using System.Runtime.InteropServices;

[System.CodeDom.Compiler.GeneratedCode("SWIG", "3.0.2")]
class BimCollabPInvoke {

  protected class ExceptionHelper {
    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_2DPoint", CharSet=CharSet.Unicode)]
    public static extern void RegisterExceptionCallbacks(ExceptionCallback p0, ExceptionCallback p1, ExceptionCallback p2, ExceptionCallback p3, ExceptionCallback p4, ExceptionCallback p5, ExceptionCallback p6, ExceptionCallback p7, ExceptionCallback p8, ExceptionCallback p9, ExceptionCallback p10);

    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_2DPoint", CharSet=CharSet.Unicode)]
    public static extern void RegisterExceptionArgumentCallbacks(ArgumentExceptionCallback p0, ArgumentExceptionCallback p1, ArgumentExceptionCallback p2);

    private static ExceptionCallback applicationDelegate = new ExceptionCallback(SetPendingApplicationException);
    private static ExceptionCallback arithmeticDelegate = new ExceptionCallback(SetPendingArithmeticException);
    private static ExceptionCallback divideByZeroDelegate = new ExceptionCallback(SetPendingDivideByZeroException);
    private static ExceptionCallback indexOutOfRangeDelegate = new ExceptionCallback(SetPendingIndexOutOfRangeException);
    private static ExceptionCallback invalidCastDelegate = new ExceptionCallback(SetPendingInvalidCastException);
    private static ExceptionCallback invalidOperationDelegate = new ExceptionCallback(SetPendingInvalidOperationException);
    private static ExceptionCallback ioDelegate = new ExceptionCallback(SetPendingIOException);
    private static ExceptionCallback nullReferenceDelegate = new ExceptionCallback(SetPendingNullReferenceException);
    private static ExceptionCallback outOfMemoryDelegate = new ExceptionCallback(SetPendingOutOfMemoryException);
    private static ExceptionCallback overflowDelegate = new ExceptionCallback(SetPendingOverflowException);
    private static ExceptionCallback systemDelegate = new ExceptionCallback(SetPendingSystemException);

    private static ArgumentExceptionCallback argumentDelegate = new ArgumentExceptionCallback(SetPendingArgumentException);
    private static ArgumentExceptionCallback argumentNullDelegate = new ArgumentExceptionCallback(SetPendingArgumentNullException);
    private static ArgumentExceptionCallback argumentOutOfRangeDelegate = new ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void ExceptionCallback(string message);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void ArgumentExceptionCallback(string message, string paramName);

    static private void SetPendingApplicationException(string message) {
      PendingExceptions.SetPending(new System.ApplicationException(message, PendingExceptions.RetrievePending()));
    }

    static private void SetPendingArithmeticException(string message) {
      PendingExceptions.SetPending(new System.ArithmeticException(message, PendingExceptions.RetrievePending()));
    }

    static private void SetPendingDivideByZeroException(string message) {
      PendingExceptions.SetPending(new System.DivideByZeroException(message, PendingExceptions.RetrievePending()));
    }

    static private void SetPendingIndexOutOfRangeException(string message) {
      PendingExceptions.SetPending(new System.IndexOutOfRangeException(message, PendingExceptions.RetrievePending()));
    }

    static private void SetPendingInvalidCastException(string message) {
      PendingExceptions.SetPending(new System.InvalidCastException(message, PendingExceptions.RetrievePending()));
    }

    static private void SetPendingInvalidOperationException(string message) {
      PendingExceptions.SetPending(new System.InvalidOperationException(message, PendingExceptions.RetrievePending()));
    }

    static private void SetPendingIOException(string message) {
      PendingExceptions.SetPending(new System.IO.IOException(message, PendingExceptions.RetrievePending()));
    }

    static private void SetPendingNullReferenceException(string message) {
      PendingExceptions.SetPending(new System.NullReferenceException(message, PendingExceptions.RetrievePending()));
    }

    static private void SetPendingOutOfMemoryException(string message) {
      PendingExceptions.SetPending(new System.OutOfMemoryException(message, PendingExceptions.RetrievePending()));
    }

    static private void SetPendingOverflowException(string message) {
      PendingExceptions.SetPending(new System.OverflowException(message, PendingExceptions.RetrievePending()));
    }

    static private void SetPendingSystemException(string message) {
      PendingExceptions.SetPending(new System.SystemException(message, PendingExceptions.RetrievePending()));
    }

    static private void SetPendingArgumentException(string message, string paramName) {
      PendingExceptions.SetPending(new System.ArgumentException(message, paramName, PendingExceptions.RetrievePending()));
    }

    static private void SetPendingArgumentNullException(string message, string paramName) {
      System.Exception e = PendingExceptions.RetrievePending();
      if (e != null)
        message = message + "Parameter name: " + e.Message;
      PendingExceptions.SetPending(new System.ArgumentNullException(paramName, message));
    }

    static private void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      System.Exception e = PendingExceptions.RetrievePending();
      if (e != null)
        message = message + "Parameter name: " + e.Message;
      PendingExceptions.SetPending(new System.ArgumentOutOfRangeException(paramName, message));
    }

    static ExceptionHelper() {
      RegisterExceptionCallbacks(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
      RegisterExceptionArgumentCallbacks(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }

  }
  public class PendingExceptions {

    public static bool Pending {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        bool r = false;
        if (numExceptionsPending > 0)
          if (pendingException != null)
            r = true;
        return r;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetPending(object e) {
      if (pendingException != null)
        throw new System.ApplicationException("Pending " + pendingException.ToString() + "\nAnother exception occurred\n", (System.Exception)e);
      pendingException = (System.Exception)e;
      lock(typeof(BimCollabPInvoke)) {
        numExceptionsPending++;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static System.Exception RetrievePending() {
      System.Exception e = null;
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          lock(typeof(BimCollabPInvoke)) {
            numExceptionsPending--;
          }
        }
      }
      return e;
    }

    [System.ThreadStatic]
    private static System.Exception pendingException;
    private static int numExceptionsPending;
  }

  protected class StringHelper {
    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_2DPoint", CharSet=CharSet.Unicode)]
    public static extern void RegisterStringCallback(StringCallback p0);

    private static StringCallback stringDelegate = new StringCallback(CreateString);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate string StringCallback(string message);

    static private string CreateString(string message) {
      return message;
    }

    static StringHelper() {
      RegisterStringCallback(stringDelegate);
    }

  }

  static protected ExceptionHelper swigExceptionHelper = null;
  static protected StringHelper swigStringHelper = null;

  static BimCollabPInvoke() {
    swigExceptionHelper = new ExceptionHelper();
    swigStringHelper = new StringHelper();
  }

[System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_2DPoint", CharSet=CharSet.Unicode)]
  public static extern IntPtr CSharp_new_BC_2DPoint(double jarg1, double jarg2);

  [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_2DPoint_GetX", CharSet=CharSet.Unicode)]
  public static extern double CSharp_BC_2DPoint_GetX(HandleRef jarg1);

  [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_2DPoint_GetY", CharSet=CharSet.Unicode)]
  public static extern double CSharp_BC_2DPoint_GetY(HandleRef jarg1);

  [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_2DPoint", CharSet=CharSet.Unicode)]
  public static extern void CSharp_delete_BC_2DPoint(HandleRef jarg1);

  [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_2DPoint_SWIGUpcast", CharSet=CharSet.Unicode)]
  public static extern IntPtr CSharp_BC_2DPoint_SWIGUpcast(IntPtr jarg1);
}
}
