namespace BimCollabClippingPlane {

using System;
using System.Runtime.InteropServices;

[System.CodeDom.Compiler.GeneratedCode("SWIG", "3.0.2")]
internal class ClippingPlane {
  protected class ExceptionCallbacks {
    public delegate void ExceptionMessageCallback(string message);
    public delegate void ArgumentExceptionCallback(string message, string paramName);

    private static ExceptionMessageCallback applicationDelegate;
    private static ExceptionMessageCallback arithmeticDelegate;
    private static ExceptionMessageCallback divideByZeroDelegate;
    private static ExceptionMessageCallback indexOutOfRangeDelegate;
    private static ExceptionMessageCallback invalidCastDelegate;
    private static ExceptionMessageCallback invalidOperationDelegate;
    private static ExceptionMessageCallback ioDelegate;
    private static ExceptionMessageCallback nullReferenceDelegate;
    private static ExceptionMessageCallback outOfMemoryDelegate;
    private static ExceptionMessageCallback overflowDelegate;
    private static ExceptionMessageCallback systemDelegate;
    private static ArgumentExceptionCallback argumentDelegate;
    private static ArgumentExceptionCallback argumentNullDelegate;
    private static ArgumentExceptionCallback argumentOutOfRangeDelegate;

    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_ClippingPlane", CharSet=CharSet.Unicode)]
    public static extern void RegisterExceptionCallbacks(
      ExceptionMessageCallback p0,
      ExceptionMessageCallback p1,
      ExceptionMessageCallback p2,
      ExceptionMessageCallback p3,
      ExceptionMessageCallback p4,
      ExceptionMessageCallback p5,
      ExceptionMessageCallback p6,
      ExceptionMessageCallback p7,
      ExceptionMessageCallback p8,
      ExceptionMessageCallback p9,
      ExceptionMessageCallback p10);

    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_ClippingPlane", CharSet=CharSet.Unicode)]
    public static extern void RegisterArgumentExceptionCallbacks(
      ArgumentExceptionCallback p0,
      ArgumentExceptionCallback p1,
      ArgumentExceptionCallback p2);

    private static void SetPendingApplicationException(string message) {
      SetPendingException(new System.ApplicationException(message, (System.Exception)GetPendingException()));
    }
    private static void SetPendingArithmeticException(string message) {
      SetPendingException(new System.ArithmeticException(message, (System.Exception)GetPendingException()));
    }
    private static void SetPendingDivideByZeroException(string message) {
      SetPendingException(new System.DivideByZeroException(message, (System.Exception)GetPendingException()));
    }
    private static void SetPendingIndexOutOfRangeException(string message) {
      SetPendingException(new System.IndexOutOfRangeException(message, (System.Exception)GetPendingException()));
    }
    private static void SetPendingInvalidCastException(string message) {
      SetPendingException(new System.InvalidCastException(message, (System.Exception)GetPendingException()));
    }
    private static void SetPendingInvalidOperationException(string message) {
      SetPendingException(new System.InvalidOperationException(message, (System.Exception)GetPendingException()));
    }
    private static void SetPendingIOException(string message) {
      SetPendingException(new System.IO.IOException(message, (System.Exception)GetPendingException()));
    }
    private static void SetPendingNullReferenceException(string message) {
      SetPendingException(new System.NullReferenceException(message, (System.Exception)GetPendingException()));
    }
    private static void SetPendingOutOfMemoryException(string message) {
      SetPendingException(new System.OutOfMemoryException(message, (System.Exception)GetPendingException()));
    }
    private static void SetPendingOverflowException(string message) {
      SetPendingException(new System.OverflowException(message, (System.Exception)GetPendingException()));
    }
    private static void SetPendingSystemException(string message) {
      SetPendingException(new System.SystemException(message, (System.Exception)GetPendingException()));
    }

    private static void SetPendingArgumentException(string message, string paramName) {
      SetPendingException(new System.ArgumentException(message, paramName, (System.Exception)GetPendingException()));
    }
    private static void SetPendingArgumentNullException(string message, string paramName) {
      System.Exception inner = (System.Exception)GetPendingException();
      if (inner != null)
        message = (string)ConcatStrings(message, GetResourceString(89954), GetExceptionMessage(inner));
      SetPendingException(new System.ArgumentNullException(paramName, message));
    }
    private static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      System.Exception inner = (System.Exception)GetPendingException();
      if (inner != null)
        message = (string)ConcatStrings(message, GetResourceString(89954), GetExceptionMessage(inner));
      SetPendingException(new System.ArgumentOutOfRangeException(paramName, message));
    }

    static ExceptionCallbacks() {
      EnsureRuntimeStarted();
      applicationDelegate = new ExceptionMessageCallback(SetPendingApplicationException);
      arithmeticDelegate = new ExceptionMessageCallback(SetPendingArithmeticException);
      divideByZeroDelegate = new ExceptionMessageCallback(SetPendingDivideByZeroException);
      indexOutOfRangeDelegate = new ExceptionMessageCallback(SetPendingIndexOutOfRangeException);
      invalidCastDelegate = new ExceptionMessageCallback(SetPendingInvalidCastException);
      invalidOperationDelegate = new ExceptionMessageCallback(SetPendingInvalidOperationException);
      ioDelegate = new ExceptionMessageCallback(SetPendingIOException);
      nullReferenceDelegate = new ExceptionMessageCallback(SetPendingNullReferenceException);
      outOfMemoryDelegate = new ExceptionMessageCallback(SetPendingOutOfMemoryException);
      overflowDelegate = new ExceptionMessageCallback(SetPendingOverflowException);
      systemDelegate = new ExceptionMessageCallback(SetPendingSystemException);
      argumentDelegate = new ArgumentExceptionCallback(SetPendingArgumentException);
      argumentNullDelegate = new ArgumentExceptionCallback(SetPendingArgumentNullException);
      argumentOutOfRangeDelegate = new ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);

      RegisterExceptionCallbacks(
        applicationDelegate,
        arithmeticDelegate,
        divideByZeroDelegate,
        indexOutOfRangeDelegate,
        invalidCastDelegate,
        invalidOperationDelegate,
        ioDelegate,
        nullReferenceDelegate,
        outOfMemoryDelegate,
        overflowDelegate,
        systemDelegate);

      RegisterArgumentExceptionCallbacks(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }
    public ExceptionCallbacks() {
      EnsureRuntimeStarted();
    }
    internal static System.Object GetPendingException() {
      return ClippingPlane.PendingExceptionHelper.TakePendingException();
    }
    internal static void SetPendingException(System.Object exception) {
      ClippingPlane.PendingExceptionHelper.SetPendingException(exception);
    }
    internal static System.Object GetResourceString(System.Int32 id) {
      return Resources2.StringTable.GetString(id);
    }
    internal static System.Object GetExceptionMessage(System.Object exception) {
      return ((System.Exception)exception).Message;
    }
    internal static System.Object ConcatStrings(System.Object first, System.Object second, System.Object third) {
      return System.String.Concat((System.String)first, (System.String)second, (System.String)third);
    }
    internal static void EnsureRuntimeStarted() {
      App.Startup.StartupHelper.WarmUp();
    }
  }
  public class PendingExceptionHelper {
    [ThreadStatic]
    private static System.Exception pendingException;
    private static int numExceptionsPending;
    public static bool Pending {
      get {
        bool pending = false;
        if (numExceptionsPending > 0)
          if (pendingException != null)
            pending = true;
        return pending;
      }
    }
    public static void SetPendingException(System.Object exception) {
      if (pendingException != null)
        throw new System.ApplicationException(
          (string)ConcatMessage(GetMessageString(89994), pendingException.ToString(), GetMessageString(90174)),
          (System.Exception)exception);
      pendingException = (System.Exception)exception;
      System.Type lockType = ResolveType(GetTypeHandle(33554622));
      bool lockTaken = false;
      try {
        System.Threading.Monitor.Enter(lockType, ref lockTaken);
        numExceptionsPending++;
      }
      finally {
        if (lockTaken)
          ExitMonitor(lockType);
      }
    }
    public static System.Exception TakePendingException() {
      System.Exception exception = null;
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          exception = pendingException;
          pendingException = null;
          System.Type lockType = ResolveType(GetTypeHandle(33554622));
          bool lockTaken = false;
          try {
            System.Threading.Monitor.Enter(lockType, ref lockTaken);
            numExceptionsPending--;
          }
          finally {
            if (lockTaken)
              ExitMonitor(lockType);
          }
        }
      }
      return exception;
    }
    public PendingExceptionHelper() {
      InitializeRuntime();
    }
    internal static System.Object GetMessageString(System.Int32 id) {
      return Resources2.StringTable.GetString(id);
    }
    internal static System.Object ConcatMessage(System.Object first, System.Object second, System.Object third) {
      return System.String.Concat((System.String)first, (System.String)second, (System.String)third);
    }
    internal static System.RuntimeTypeHandle GetTypeHandle(System.Int32 token) {
      return App.Metadata.MetadataTokenResolver.GetTypeHandle(token);
    }
    internal static System.Type ResolveType(System.RuntimeTypeHandle handle) {
      return System.Type.GetTypeFromHandle(handle);
    }
    internal static void ExitMonitor(System.Object lockObject) {
      System.Threading.Monitor.Exit(lockObject);
    }
    internal static void InitializeRuntime() {
      App.Startup.StartupHelper.WarmUp();
    }
  }
  protected class StringCallbackHelper {
    public delegate System.String StringCallback(System.String message);
    private static StringCallback stringDelegate;
    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_ClippingPlane", CharSet=CharSet.Unicode)]
    public static extern void RegisterStringCallback(StringCallback p0);

    private static System.String CreateString(System.Object message) {
      return (System.String)message;
    }
    static StringCallbackHelper() {
      InitializeRuntime();
      stringDelegate = new StringCallback(CreateString);
      RegisterStringCallback(stringDelegate);
    }
    public StringCallbackHelper() {
      InitializeRuntime();
    }
    internal static void InitializeRuntime() {
      App.Startup.StartupHelper.WarmUp();
    }
  }
  protected static ExceptionCallbacks swigExceptionHelper;
  protected static StringCallbackHelper swigStringHelper;

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_ClippingPlane", CharSet=CharSet.Unicode)]
  public static extern System.IntPtr CreateNewClippingPlane();

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_ClippingPlane_GetDirection", CharSet=CharSet.Unicode)]
  public static extern System.IntPtr GetDirection(HandleRef p0);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_ClippingPlane_GetLocation", CharSet=CharSet.Unicode)]
  public static extern System.IntPtr GetLocation(HandleRef p0);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_ClippingPlane", CharSet=CharSet.Unicode)]
  public static extern void DeleteClippingPlane(HandleRef p0);

  [DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_ClippingPlane_SWIGUpcast", CharSet=CharSet.Unicode)]
  public static extern System.IntPtr SwigUpcast(System.IntPtr p0);

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  static ClippingPlane() {
    EnsureRuntimeLoaded();
    swigExceptionHelper = new ExceptionCallbacks();
    swigStringHelper = new StringCallbackHelper();
  }
  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public ClippingPlane() {
    EnsureRuntimeLoaded();
  }

  [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void EnsureRuntimeLoaded() {
    App.Startup.StartupHelper.WarmUp();
  }
}
}
