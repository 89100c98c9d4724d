#pragma warning disable 1591

namespace ComponentInterop {
  using System;
  using System.Runtime.InteropServices;
  using System.CodeDom.Compiler;

  [GeneratedCodeAttribute("SWIG", "3.0.2")]
internal partial class ComponentBindings {
  protected static ExceptionHelper swigExceptionHelper;
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  static ComponentBindings() {
    Initialize();
    swigExceptionHelper = new ExceptionHelper();
    swigStringHelper = new StringHelper();
    swigWStringHelper = new WStringHelper();
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public ComponentBindings() {
    Initialize();
    XicFZRMhFWLqxUVUTY7(this);
  }

  protected static StringHelper swigStringHelper;
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void Initialize()
  {
    ErrorHandling.ErrorHandler.RunStartupHook();

  }

  protected static WStringHelper swigWStringHelper;

[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Component_GetIfcGlobalId", CharSet=CharSet.Unicode)]
public static extern string CSharp_BC_Component_GetIfcGlobalId(HandleRef jarg1);

[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Component_GetColor", CharSet=CharSet.Unicode)]
public static extern string CSharp_BC_Component_GetColor(HandleRef jarg1);

[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Component_SetColor", CharSet=CharSet.Unicode)]
public static extern void CSharp_BC_Component_SetColor(HandleRef jarg1, [MarshalAs(UnmanagedType.LPWStr)]string jarg2);

[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Component_IsSelected", CharSet=CharSet.Unicode)]
public static extern bool CSharp_BC_Component_IsSelected(HandleRef jarg1);

[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Component_SetSelected", CharSet=CharSet.Unicode)]
public static extern void CSharp_BC_Component_SetSelected(HandleRef jarg1, bool jarg2);

[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Component_IsVisible", CharSet=CharSet.Unicode)]
public static extern bool CSharp_BC_Component_IsVisible(HandleRef jarg1);

[DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Component_SetVisible", CharSet=CharSet.Unicode)]
public static extern void CSharp_BC_Component_SetVisible(HandleRef jarg1, bool jarg2);

[DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_Component", CharSet=CharSet.Unicode)]
public static extern IntPtr CSharp_new_BC_Component();

[DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_Component", CharSet=CharSet.Unicode)]
public static extern void CSharp_delete_BC_Component(HandleRef jarg1);

  protected partial class ExceptionHelper {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingApplicationException(object message) {
      SetPendingException(new System.ApplicationException((string) message, (System.Exception) GetPendingException()));
    }
    public delegate void ExceptionCallback(string message);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArithmeticException(object message) {
      SetPendingException(new System.ArithmeticException((string) message, (System.Exception) GetPendingException()));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingDivideByZeroException(object message) {
      SetPendingException(new System.DivideByZeroException((string) message, (System.Exception) GetPendingException()));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingIndexOutOfRangeException(object message) {
      SetPendingException(new System.IndexOutOfRangeException((string) message, (System.Exception) GetPendingException()));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingInvalidCastException(object message) {
      SetPendingException(new System.InvalidCastException((string) message, (System.Exception) GetPendingException()));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingInvalidOperationException(object message) {
      SetPendingException(new System.InvalidOperationException((string) message, (System.Exception) GetPendingException()));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingIOException(object message) {
      SetPendingException(new System.IO.IOException((string) message, (System.Exception) GetPendingException()));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingNullReferenceException(object message) {
      SetPendingException(new System.NullReferenceException((string) message, (System.Exception) GetPendingException()));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingOutOfMemoryException(object message) {
      SetPendingException(new System.OutOfMemoryException((string) message, (System.Exception) GetPendingException()));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingOverflowException(object message) {
      SetPendingException(new System.OverflowException((string) message, (System.Exception) GetPendingException()));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingSystemException(object message) {
      SetPendingException(new System.SystemException((string) message, (System.Exception) GetPendingException()));
    }
    public delegate void ArgumentExceptionCallback(string message, string paramName);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentException(object message, object paramName) {
      SetPendingException(new System.ArgumentException((string) message, (string) paramName, (System.Exception) GetPendingException()));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentNullException(object message, object paramName) {
      System.Exception pending = (System.Exception) GetPendingException();
      if (pending != null) {
        message = ConcatMessages(message, GetResourceString(89954), GetExceptionMessage(pending));
      }
      SetPendingException(new System.ArgumentNullException((string) paramName, (string) message));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentOutOfRangeException(object message, object paramName) {
      System.Exception pending = (System.Exception) GetPendingException();
      if (pending != null) {
        message = ConcatMessages(message, GetResourceString(89954), GetExceptionMessage(pending));
      }
      SetPendingException(new System.ArgumentOutOfRangeException((string) paramName, (string) message));
    }
    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_Component", CharSet=CharSet.Unicode)]
    public static extern void SWIGRegisterExceptionCallbacks_BIMcollab_Component(ExceptionHelper.ExceptionCallback p0, ExceptionHelper.ExceptionCallback p1, ExceptionHelper.ExceptionCallback p2, ExceptionHelper.ExceptionCallback p3, ExceptionHelper.ExceptionCallback p4, ExceptionHelper.ExceptionCallback p5, ExceptionHelper.ExceptionCallback p6, ExceptionHelper.ExceptionCallback p7, ExceptionHelper.ExceptionCallback p8, ExceptionHelper.ExceptionCallback p9, ExceptionHelper.ExceptionCallback p10);
    [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Component", CharSet=CharSet.Unicode)]
    public static extern void SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Component(ExceptionHelper.ArgumentExceptionCallback p0, ExceptionHelper.ArgumentExceptionCallback p1, ExceptionHelper.ArgumentExceptionCallback p2);
    private static ExceptionHelper.ExceptionCallback applicationDelegate;
    private static ExceptionHelper.ExceptionCallback arithmeticDelegate;
    private static ExceptionHelper.ExceptionCallback divideByZeroDelegate;
    private static ExceptionHelper.ExceptionCallback indexOutOfRangeDelegate;
    private static ExceptionHelper.ExceptionCallback invalidCastDelegate;
    private static ExceptionHelper.ExceptionCallback invalidOperationDelegate;
    private static ExceptionHelper.ExceptionCallback ioDelegate;
    private static ExceptionHelper.ExceptionCallback nullReferenceDelegate;
    private static ExceptionHelper.ExceptionCallback outOfMemoryDelegate;
    private static ExceptionHelper.ExceptionCallback overflowDelegate;
    private static ExceptionHelper.ExceptionCallback systemDelegate;
    private static ExceptionHelper.ArgumentExceptionCallback argumentDelegate;
    private static ExceptionHelper.ArgumentExceptionCallback argumentNullDelegate;
    private static ExceptionHelper.ArgumentExceptionCallback argumentOutOfRangeDelegate;
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static ExceptionHelper() {
      Initialize();
      applicationDelegate = new ExceptionHelper.ExceptionCallback(SetPendingApplicationException);
      arithmeticDelegate = new ExceptionHelper.ExceptionCallback(SetPendingArithmeticException);
      divideByZeroDelegate = new ExceptionHelper.ExceptionCallback(SetPendingDivideByZeroException);
      indexOutOfRangeDelegate = new ExceptionHelper.ExceptionCallback(SetPendingIndexOutOfRangeException);
      invalidCastDelegate = new ExceptionHelper.ExceptionCallback(SetPendingInvalidCastException);
      invalidOperationDelegate = new ExceptionHelper.ExceptionCallback(SetPendingInvalidOperationException);
      ioDelegate = new ExceptionHelper.ExceptionCallback(SetPendingIOException);
      nullReferenceDelegate = new ExceptionHelper.ExceptionCallback(SetPendingNullReferenceException);
      outOfMemoryDelegate = new ExceptionHelper.ExceptionCallback(SetPendingOutOfMemoryException);
      overflowDelegate = new ExceptionHelper.ExceptionCallback(SetPendingOverflowException);
      systemDelegate = new ExceptionHelper.ExceptionCallback(SetPendingSystemException);
      argumentDelegate = new ExceptionHelper.ArgumentExceptionCallback(SetPendingArgumentException);
      argumentNullDelegate = new ExceptionHelper.ArgumentExceptionCallback(SetPendingArgumentNullException);
      argumentOutOfRangeDelegate = new ExceptionHelper.ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);
      SWIGRegisterExceptionCallbacks_BIMcollab_Component(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
      SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Component(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ExceptionHelper() {
      Initialize();
      IG3yC75CgRTaLETFbRfw(this);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetPendingException()
    {
      return PendingExceptionState.TakePendingException();

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void SetPendingException(object exception)
    {
      PendingExceptionState.StorePendingException(exception);

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetResourceString(int id)
    {
      return ResourceLookup.ResourceStrings.GetString(id);

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object GetExceptionMessage(object exception)
    {
      return ((System.Exception)exception).Message;

    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ConcatMessages(object first, object second, object third)
    {
      return (string)first + (string)second + (string)third;

    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void Initialize()
    {
      ErrorHandling.ErrorHandler.RunStartupHook();

    }

  }


  protected partial class StringHelper {
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private static string CreateString(object message) {
    return (string) message;
  }
  
  public delegate string StringCallback(string message);
  
  [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_Component", CharSet=CharSet.Unicode)]
  public static extern void SWIGRegisterStringCallback_BIMcollab_Component(StringHelper.StringCallback p0);
  private static StringHelper.StringCallback stringDelegate;
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  static StringHelper() {
    Initialize();
    stringDelegate = new StringHelper.StringCallback(CreateString);
    SWIGRegisterStringCallback_BIMcollab_Component(stringDelegate);
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public StringHelper() {
    Initialize();
    HiMVjZ5CP5vLNYB2O8d1(this);
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void Initialize()
  {
    ErrorHandling.ErrorHandler.RunStartupHook();

  }

  }

  protected partial class WStringHelper {
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  private static string CreateWString([MarshalAs(UnmanagedType.LPWStr)]IntPtr message) {
    return (string) PointerToStringUni(message);
  }
  
  [return: MarshalAs(UnmanagedType.LPWStr)]
  public delegate string WStringCallback(IntPtr message);
  
  [DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterWStringCallback_BIMcollab_Component", CharSet=CharSet.Unicode)]
  public static extern void SWIGRegisterWStringCallback_BIMcollab_Component(WStringHelper.WStringCallback p0);
  private static WStringHelper.WStringCallback wstringDelegate;
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  static WStringHelper() {
    Initialize();
    wstringDelegate = new WStringHelper.WStringCallback(CreateWString);
    SWIGRegisterWStringCallback_BIMcollab_Component(wstringDelegate);
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public WStringHelper() {
    Initialize();
    Jmk2cH5Ctnq311OO40pn(this);
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object PointerToStringUni(IntPtr pointer)
  {
    return System.Runtime.InteropServices.Marshal.PtrToStringUni(pointer);

  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void Initialize()
  {
    ErrorHandling.ErrorHandler.RunStartupHook();

  }

  }


public partial class PendingExceptionState {
  [System.ThreadStatic]
  private static System.Exception pendingException;
  private static int numExceptionsPending;

  public static bool Pending {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static void StorePendingException(object exception) {
    if (pendingException != null) {
      throw new System.ApplicationException((string) ConcatMessages(GetResourceString(89994), pendingException.ToString(), GetResourceString(90174)), (System.Exception) exception);
    }
    pendingException = (System.Exception) exception;
    System.Type lockType = GetTypeFromHandle(GetTypeHandle(33554640));
    bool lockTaken = false;
    try {
      System.Threading.Monitor.Enter(lockType, ref lockTaken);
      numExceptionsPending++;
    } finally {
      if (lockTaken) {
        ExitMonitor(lockType);
      }
    }
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static System.Exception TakePendingException() {
    System.Exception e = null;
    if (numExceptionsPending > 0) {
      if (pendingException != null) {
        e = pendingException;
        pendingException = null;
        System.Type lockType = GetTypeFromHandle(GetTypeHandle(33554640));
        bool lockTaken = false;
        try {
          System.Threading.Monitor.Enter(lockType, ref lockTaken);
          numExceptionsPending--;
        } finally {
          if (lockTaken) {
            ExitMonitor(lockType);
          }
        }
      }
    }
    return e;
  }
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public PendingExceptionState() {
    Initialize();
    N4gCtb5CFesLgbWplGeB(this);
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetResourceString(int id)
  {
    return ResourceLookup.ResourceStrings.GetString(id);

  }


  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object ConcatMessages(object first, object second, object third)
  {
    return (string)first + (string)second + (string)third;

  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static System.RuntimeTypeHandle GetTypeHandle(int token)
  {
    return wcCMDMjXUqMg7deXruX.hOkLr3jkU4UVCwRThis.sSuXa4VNN2f3L(token);

  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle)
  {
    return System.Type.GetTypeFromHandle(handle);

  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void ExitMonitor(object lockObject)
  {
    System.Threading.Monitor.Exit(lockObject);

  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void Initialize()
  {
    ErrorHandling.ErrorHandler.RunStartupHook();

  }

}


}


}
#pragma warning restore 1591
