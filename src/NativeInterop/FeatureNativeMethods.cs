namespace NativeInterop {
  using System;
  using System.Runtime.InteropServices;

  [System.CodeDom.Compiler.GeneratedCodeAttribute("SWIG", "3.0.2")]
  internal partial class FeatureNativeMethods {
    protected static FeatureNativeMethods.ExceptionCallbacks swigExceptionHelper;
    protected static FeatureNativeMethods.StringCallbacks swigStringHelper;

    static FeatureNativeMethods() {
      EnsureBootstrapped();
      swigExceptionHelper = new FeatureNativeMethods.ExceptionCallbacks();
      swigStringHelper = new FeatureNativeMethods.StringCallbacks();
    }

    public FeatureNativeMethods() {
      EnsureBootstrapped();
      InitializeInstance(this);
    }

    [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Feature_IsActive", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern bool CSharp_BC_Feature_IsActive(System.Runtime.InteropServices.HandleRef p0);

    internal static void EnsureBootstrapped() {
      Bootstrap.Bootstrap.Initialize();
    }

    [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Feature_GetLimitType", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern int CSharp_BC_Feature_GetLimitType(System.Runtime.InteropServices.HandleRef p0);

    [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Feature_GetLimit", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern int CSharp_BC_Feature_GetLimit(System.Runtime.InteropServices.HandleRef p0);

    [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_Feature", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern IntPtr CSharp_new_BC_Feature();

    [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_Feature", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void CSharp_delete_BC_Feature(System.Runtime.InteropServices.HandleRef p0);

    protected partial class StringCallbacks {
      private static FeatureNativeMethods.StringCallbacks.StringCallback stringDelegate;

      [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_Feature", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
      public static extern void SWIGRegisterStringCallback_BIMcollab_Feature(FeatureNativeMethods.StringCallbacks.StringCallback p0);

      static StringCallbacks() {
        EnsureInitialized();
        stringDelegate = new FeatureNativeMethods.StringCallbacks.StringCallback(CreateString);
        SWIGRegisterStringCallback_BIMcollab_Feature(stringDelegate);
      }

      private static string CreateString(object message) {
        return (string)message;
      }

      public StringCallbacks() {
        EnsureInitialized();
        InitializeInstance(this);
      }

      internal static void EnsureInitialized() {
        Bootstrap.Bootstrap.Initialize();
      }

      public delegate string StringCallback(string message);
    }

    protected partial class ExceptionCallbacks {
      public delegate void ArgumentExceptionCallback(string message, string paramName);
      public delegate void ExceptionCallback(string message);

      private static FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback applicationDelegate;
      private static FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback arithmeticDelegate;
      private static FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback divideByZeroDelegate;
      private static FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback indexOutOfRangeDelegate;
      private static FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback invalidCastDelegate;
      private static FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback invalidOperationDelegate;
      private static FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback ioDelegate;
      private static FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback nullReferenceDelegate;
      private static FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback outOfMemoryDelegate;
      private static FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback overflowDelegate;
      private static FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback systemDelegate;
      private static FeatureNativeMethods.ExceptionCallbacks.ArgumentExceptionCallback argumentDelegate;
      private static FeatureNativeMethods.ExceptionCallbacks.ArgumentExceptionCallback argumentNullDelegate;
      private static FeatureNativeMethods.ExceptionCallbacks.ArgumentExceptionCallback argumentOutOfRangeDelegate;

      static ExceptionCallbacks() {
        EnsureInitialized();
        applicationDelegate = new FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback(SetPendingApplicationException);
        arithmeticDelegate = new FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback(SetPendingArithmeticException);
        divideByZeroDelegate = new FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback(SetPendingDivideByZeroException);
        indexOutOfRangeDelegate = new FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback(SetPendingIndexOutOfRangeException);
        invalidCastDelegate = new FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback(SetPendingInvalidCastException);
        invalidOperationDelegate = new FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback(SetPendingInvalidOperationException);
        ioDelegate = new FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback(SetPendingIOException);
        nullReferenceDelegate = new FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback(SetPendingNullReferenceException);
        outOfMemoryDelegate = new FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback(SetPendingOutOfMemoryException);
        overflowDelegate = new FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback(SetPendingOverflowException);
        systemDelegate = new FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback(SetPendingSystemException);
        argumentDelegate = new FeatureNativeMethods.ExceptionCallbacks.ArgumentExceptionCallback(SetPendingArgumentException);
        argumentNullDelegate = new FeatureNativeMethods.ExceptionCallbacks.ArgumentExceptionCallback(SetPendingArgumentNullException);
        argumentOutOfRangeDelegate = new FeatureNativeMethods.ExceptionCallbacks.ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);
        SWIGRegisterExceptionCallbacks_BIMcollab_Feature(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate,
            overflowDelegate, systemDelegate);
        SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Feature(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
      }

      public ExceptionCallbacks() {
        EnsureInitialized();
        InitializeInstance(this);
      }

      private static void SetPendingApplicationException(object message) {
        ReportException(new System.ApplicationException((string)message, (System.Exception)GetPendingException()));
      }

      private static void SetPendingArithmeticException(object message) {
        ReportException(new System.ArithmeticException((string)message, (System.Exception)GetPendingException()));
      }

      private static void SetPendingDivideByZeroException(object message) {
        ReportException(new System.DivideByZeroException((string)message, (System.Exception)GetPendingException()));
      }

      private static void SetPendingIndexOutOfRangeException(object message) {
        ReportException(new System.IndexOutOfRangeException((string)message, (System.Exception)GetPendingException()));
      }

      private static void SetPendingInvalidCastException(object message) {
        ReportException(new System.InvalidCastException((string)message, (System.Exception)GetPendingException()));
      }

      private static void SetPendingInvalidOperationException(object message) {
        ReportException(new System.InvalidOperationException((string)message, (System.Exception)GetPendingException()));
      }

      private static void SetPendingIOException(object message) {
        ReportException(new System.IO.IOException((string)message, (System.Exception)GetPendingException()));
      }

      private static void SetPendingNullReferenceException(object message) {
        ReportException(new System.NullReferenceException((string)message, (System.Exception)GetPendingException()));
      }

      private static void SetPendingOutOfMemoryException(object message) {
        ReportException(new System.OutOfMemoryException((string)message, (System.Exception)GetPendingException()));
      }

      private static void SetPendingOverflowException(object message) {
        ReportException(new System.OverflowException((string)message, (System.Exception)GetPendingException()));
      }

      private static void SetPendingSystemException(object message) {
        ReportException(new System.SystemException((string)message, (System.Exception)GetPendingException()));
      }

      private static void SetPendingArgumentException(object message, object paramName) {
        ReportException(new System.ArgumentException((string)message, (string)paramName, (System.Exception)GetPendingException()));
      }

      private static void SetPendingArgumentNullException(object message, object paramName) {
        System.Exception exception = (System.Exception)GetPendingException();
        if (exception != null) {
          message = ConcatMessages(message, GetResourceString(89954), GetExceptionMessage(exception));
        }
        ReportException(new System.ArgumentNullException((string)paramName, (string)message));
      }

      private static void SetPendingArgumentOutOfRangeException(object message, object paramName) {
        System.Exception exception = (System.Exception)GetPendingException();
        if (exception != null) {
          message = ConcatMessages(message, GetResourceString(89954), GetExceptionMessage(exception));
        }
        ReportException(new System.ArgumentOutOfRangeException((string)paramName, (string)message));
      }

      [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_Feature", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
      public static extern void SWIGRegisterExceptionCallbacks_BIMcollab_Feature(FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback p0,
          FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback p1, FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback p2, FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback p3,
          FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback p4, FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback p5, FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback p6,
          FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback p7, FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback p8, FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback p9,
          FeatureNativeMethods.ExceptionCallbacks.ExceptionCallback p10);

      [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Feature", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
      public static extern void SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Feature(FeatureNativeMethods.ExceptionCallbacks.ArgumentExceptionCallback p0,
          FeatureNativeMethods.ExceptionCallbacks.ArgumentExceptionCallback p1, FeatureNativeMethods.ExceptionCallbacks.ArgumentExceptionCallback p2);

      internal static object GetPendingException() {
        return FeatureNativeMethods.PendingExceptions.TakePendingException();
      }

      internal static void ReportException(object exception) {
        FeatureNativeMethods.PendingExceptions.SetPendingException(exception);
      }

      internal static object GetResourceString(int id) {
        return ResourceStrings.ResourceProvider.GetString(id);
      }

      internal static object GetExceptionMessage(object exception) {
        return ((System.Exception)exception).Message;
      }

      internal static object ConcatMessages(object first, object second, object third) {
        return string.Concat((string)first, (string)second, (string)third);
      }

      internal static void EnsureInitialized() {
        Bootstrap.Bootstrap.Initialize();
      }
    }

    public partial class PendingExceptions {
      [ThreadStatic]
      private static Exception pendingException;

      private static int numExceptionsPending;

      public PendingExceptions() {
        EnsureInitialized();
        InitializeInstance(this);
      }

      public static bool Pending {
        get {
          bool result = false;
          if (numExceptionsPending > 0) {
            if (pendingException != null) {
              result = true;
            }
          }
          return result;
        }
      }

      public static void SetPendingException(object exception) {
        if (pendingException != null) {
          throw new ApplicationException((string)ConcatMessages(GetResourceString(89994), pendingException.ToString(), GetResourceString(90174)), (Exception)exception);
        }
        pendingException = (Exception)exception;
        Type type = GetTypeFromHandle(GetTypeHandle(33554686));
        bool lockTaken = false;
        try {
          System.Threading.Monitor.Enter(type, ref lockTaken);
          numExceptionsPending++;
        } finally {
          if (lockTaken) {
            ExitMonitor(type);
          }
        }
      }

      public static Exception TakePendingException() {
        Exception result = null;
        if (numExceptionsPending <= 0) {
          return result;
        }
        if (pendingException == null) {
          return result;
        }
        result = pendingException;
        pendingException = null;
        Type type = GetTypeFromHandle(GetTypeHandle(33554686));
        bool lockTaken = false;
        try {
          System.Threading.Monitor.Enter(type, ref lockTaken);
          numExceptionsPending--;
        } finally {
          if (lockTaken) {
            ExitMonitor(type);
          }
        }
        return result;
      }

      internal static void EnsureInitialized() {
        Bootstrap.Bootstrap.Initialize();
      }

      internal static object GetResourceString(int id) {
        return ResourceStrings.ResourceProvider.GetString(id);
      }

      internal static object ConcatMessages(object first, object second, object third) {
        return string.Concat((string)first, (string)second, (string)third);
      }

      internal static RuntimeTypeHandle GetTypeHandle(int token) {
        return TypeHandles.HandleResolver.ResolveTypeHandle(token);
      }

      internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) {
        return Type.GetTypeFromHandle(handle);
      }

      internal static void ExitMonitor(object lockObject) {
        System.Threading.Monitor.Exit(lockObject);
      }
    }
  }
}
