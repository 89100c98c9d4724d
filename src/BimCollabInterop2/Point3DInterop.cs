namespace BimCollabInterop2 {
using System;
using System.Runtime.InteropServices;

[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Generated file")]
[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Generated code")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("SWIG", "3.0.2")]
internal class Point3DInterop {
  protected static ExceptionHelper swigExceptionHelper = new ExceptionHelper();
  protected static StringCallbackHelper swigStringHelper = new StringCallbackHelper();

[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Generated file")]
  protected class ExceptionHelper {
[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Generated file")]
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void ExceptionCallback(string message);
[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Generated file")]
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void ArgumentExceptionCallback(string message, string paramName);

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

    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_3DPoint", CharSet=CharSet.Unicode)]
    public static extern void SWIGRegisterExceptionCallbacks_BIMcollab_3DPoint(ExceptionCallback applicationDelegate, 
                                                                               ExceptionCallback arithmeticDelegate, 
                                                                               ExceptionCallback divideByZeroDelegate, 
                                                                               ExceptionCallback indexOutOfRangeDelegate, 
                                                                               ExceptionCallback invalidCastDelegate, 
                                                                               ExceptionCallback invalidOperationDelegate, 
                                                                               ExceptionCallback ioDelegate, 
                                                                               ExceptionCallback nullReferenceDelegate, 
                                                                               ExceptionCallback outOfMemoryDelegate, 
                                                                               ExceptionCallback overflowDelegate, 
                                                                               ExceptionCallback systemExceptionDelegate);

    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_3DPoint", CharSet=CharSet.Unicode)]
    public static extern void SWIGRegisterExceptionArgumentCallbacks_BIMcollab_3DPoint(ArgumentExceptionCallback argumentDelegate, 
                                                                                       ArgumentExceptionCallback argumentNullDelegate, 
                                                                                       ArgumentExceptionCallback argumentOutOfRangeDelegate);

    static void SetPendingApplicationException(string message) {
      PendingExceptionManager.SetPendingException(new System.ApplicationException(message, PendingExceptionManager.TakePendingException()));
    }

    static void SetPendingArithmeticException(string message) {
      PendingExceptionManager.SetPendingException(new System.ArithmeticException(message, PendingExceptionManager.TakePendingException()));
    }

    static void SetPendingDivideByZeroException(string message) {
      PendingExceptionManager.SetPendingException(new System.DivideByZeroException(message, PendingExceptionManager.TakePendingException()));
    }

    static void SetPendingIndexOutOfRangeException(string message) {
      PendingExceptionManager.SetPendingException(new System.IndexOutOfRangeException(message, PendingExceptionManager.TakePendingException()));
    }

    static void SetPendingInvalidCastException(string message) {
      PendingExceptionManager.SetPendingException(new System.InvalidCastException(message, PendingExceptionManager.TakePendingException()));
    }

    static void SetPendingInvalidOperationException(string message) {
      PendingExceptionManager.SetPendingException(new System.InvalidOperationException(message, PendingExceptionManager.TakePendingException()));
    }

    static void SetPendingIOException(string message) {
      PendingExceptionManager.SetPendingException(new System.IO.IOException(message, PendingExceptionManager.TakePendingException()));
    }

    static void SetPendingNullReferenceException(string message) {
      PendingExceptionManager.SetPendingException(new System.NullReferenceException(message, PendingExceptionManager.TakePendingException()));
    }

    static void SetPendingOutOfMemoryException(string message) {
      PendingExceptionManager.SetPendingException(new System.OutOfMemoryException(message, PendingExceptionManager.TakePendingException()));
    }

    static void SetPendingOverflowException(string message) {
      PendingExceptionManager.SetPendingException(new System.OverflowException(message, PendingExceptionManager.TakePendingException()));
    }

    static void SetPendingSystemException(string message) {
      PendingExceptionManager.SetPendingException(new System.SystemException(message, PendingExceptionManager.TakePendingException()));
    }

    static void SetPendingArgumentException(string message, string paramName) {
      PendingExceptionManager.SetPendingException(new System.ArgumentException(message, paramName, PendingExceptionManager.TakePendingException()));
    }
    
    static void SetPendingArgumentNullException(string message, string paramName) {
      Exception e = PendingExceptionManager.TakePendingException();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      PendingExceptionManager.SetPendingException(new System.ArgumentNullException(paramName, message));
    }

    static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      Exception e = PendingExceptionManager.TakePendingException();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      PendingExceptionManager.SetPendingException(new System.ArgumentOutOfRangeException(paramName, message));
    }

    static ExceptionHelper() {
      SWIGRegisterExceptionCallbacks_BIMcollab_3DPoint(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
      SWIGRegisterExceptionArgumentCallbacks_BIMcollab_3DPoint(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }
  }

[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Generated file")]
  public class PendingExceptionManager {
    [ThreadStatic]
    private static System.Exception pendingException;
    private static int numExceptionsPending;

    public static void SetPendingException(System.Exception e) {
      if (pendingException != null)
        throw new ApplicationException("FATAL: An earlier pending exception from C# code was missing when pInvoke_BIMcollab_3DPoint was called: " + pendingException.ToString() + " New exception being set manually on thread: ", e);
      pendingException = e;
      lock(typeof(Point3DInterop)) {
        numExceptionsPending++;
      }
    }

    public static bool Pending {
      get {
        bool pending = false;
        if (numExceptionsPending > 0)
          if (pendingException != null)
            pending = true;
        return pending;
      } 
    }

    public static System.Exception TakePendingException() {
      System.Exception e = null;
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          lock(typeof(Point3DInterop)) {
            numExceptionsPending--;
          }
        } 
      } 
      return e;
    }
  }

[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Generated file")]
  protected class StringCallbackHelper {
[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Generated file")]
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate string StringCallback(string message);

    private static StringCallback stringDelegate = new StringCallback(CreateString);
    static string CreateString(string cString) {
      return cString;
    }

    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_3DPoint", CharSet=CharSet.Unicode)]
    public static extern void SWIGRegisterStringCallback_BIMcollab_3DPoint(StringCallback stringDelegate);

    static StringCallbackHelper() {
      SWIGRegisterStringCallback_BIMcollab_3DPoint(stringDelegate);
    }
  }


  [DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_3DPoint", CharSet=CharSet.Unicode)]
  public static extern IntPtr CSharp_new_BC_3DPoint(double jarg1, double jarg2, double jarg3);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_3DPoint_GetX", CharSet=CharSet.Unicode)]
  public static extern double CSharp_BC_3DPoint_GetX(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_3DPoint_GetY", CharSet=CharSet.Unicode)]
  public static extern double CSharp_BC_3DPoint_GetY(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_3DPoint_GetZ", CharSet=CharSet.Unicode)]
  public static extern double CSharp_BC_3DPoint_GetZ(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_3DPoint", CharSet=CharSet.Unicode)]
  public static extern void CSharp_delete_BC_3DPoint(HandleRef jarg1);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_3DPoint_SWIGUpcast", CharSet=CharSet.Unicode)]
  public static extern IntPtr CSharp_BC_3DPoint_SWIGUpcast(IntPtr jarg1);
}
}
