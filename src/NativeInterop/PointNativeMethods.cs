namespace NativeInterop {
[System.CodeDom.Compiler.GeneratedCodeAttribute("SWIG", "3.0.2")]
internal partial class PointNativeMethods {
  protected static ExceptionCallbacks swigExceptionHelper;
  protected static StringCallbacks swigStringHelper;
  
    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_3DPoint", CharSet = global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern global::System.IntPtr CSharp_new_BC_3DPoint(double jarg1, double jarg2, double jarg3);

    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_3DPoint_GetX", CharSet = global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern double CSharp_BC_3DPoint_GetX(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_3DPoint_GetY", CharSet = global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern double CSharp_BC_3DPoint_GetY(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_3DPoint_GetZ", CharSet = global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern double CSharp_BC_3DPoint_GetZ(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_3DPoint", CharSet = global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern void CSharp_delete_BC_3DPoint(global::System.Runtime.InteropServices.HandleRef jarg1);

    [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_3DPoint_SWIGUpcast", CharSet = global::System.Runtime.InteropServices.CharSet.Unicode)]
  public static extern global::System.IntPtr CSharp_BC_3DPoint_SWIGUpcast(global::System.IntPtr jarg1);

  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  static PointNativeMethods() {
    InitializeModule();
    swigExceptionHelper = new ExceptionCallbacks();
    swigStringHelper = new StringCallbacks();
  }
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public PointNativeMethods() {
    InitializeModule();
    InitializeInstance(this);
  }
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void InitializeModule() {
      InitializerHost.Bootstrapper.RunStartupWarmUp();
}
  
  protected partial class ExceptionCallbacks {
    
    public delegate void ExceptionCallback(string message);
    
    public delegate void ArgumentExceptionCallback(string message, string paramName);
    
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
    
      [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_3DPoint", CharSet = global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void SWIGRegisterExceptionCallbacks_BIMcollab_3DPoint(ExceptionCallback applicationDelegate, ExceptionCallback arithmeticDelegate, ExceptionCallback divideByZeroDelegate, ExceptionCallback indexOutOfRangeDelegate, ExceptionCallback invalidCastDelegate, ExceptionCallback invalidOperationDelegate, ExceptionCallback ioDelegate, ExceptionCallback nullReferenceDelegate, ExceptionCallback outOfMemoryDelegate, ExceptionCallback overflowDelegate, ExceptionCallback systemExceptionDelegate);
    
      [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_3DPoint", CharSet = global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void SWIGRegisterExceptionArgumentCallbacks_BIMcollab_3DPoint(ArgumentExceptionCallback argumentExceptionDelegate, ArgumentExceptionCallback argumentNullExceptionDelegate, ArgumentExceptionCallback argumentOutOfRangeExceptionDelegate);
    
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingApplicationException(string message) {
      SetPendingException(new global::System.ApplicationException(message, (global::System.Exception)GetPendingException()));
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArithmeticException(string message) {
      SetPendingException(new global::System.ArithmeticException(message, (global::System.Exception)GetPendingException()));
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingDivideByZeroException(string message) {
      SetPendingException(new global::System.DivideByZeroException(message, (global::System.Exception)GetPendingException()));
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingIndexOutOfRangeException(string message) {
      SetPendingException(new global::System.IndexOutOfRangeException(message, (global::System.Exception)GetPendingException()));
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingInvalidCastException(string message) {
      SetPendingException(new global::System.InvalidCastException(message, (global::System.Exception)GetPendingException()));
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingInvalidOperationException(string message) {
      SetPendingException(new global::System.InvalidOperationException(message, (global::System.Exception)GetPendingException()));
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingIOException(string message) {
      SetPendingException(new global::System.IO.IOException(message, (global::System.Exception)GetPendingException()));
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingNullReferenceException(string message) {
      SetPendingException(new global::System.NullReferenceException(message, (global::System.Exception)GetPendingException()));
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingOutOfMemoryException(string message) {
      SetPendingException(new global::System.OutOfMemoryException(message, (global::System.Exception)GetPendingException()));
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingOverflowException(string message) {
      SetPendingException(new global::System.OverflowException(message, (global::System.Exception)GetPendingException()));
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingSystemException(string message) {
      SetPendingException(new global::System.SystemException(message, (global::System.Exception)GetPendingException()));
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentException(string message, string paramName) {
      SetPendingException(new global::System.ArgumentException(message, paramName, (global::System.Exception)GetPendingException()));
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentNullException(string message, string paramName) {
      global::System.Exception ex = (global::System.Exception)GetPendingException();
      if (ex != null) {
        message = (string)ConcatStrings(message, GetResourceString(81196), GetExceptionMessage(ex));
      }
      SetPendingException(new global::System.ArgumentNullException(paramName, message));
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      global::System.Exception ex = (global::System.Exception)GetPendingException();
      if (ex != null) {
        message = (string)ConcatStrings(message, GetResourceString(81196), GetExceptionMessage(ex));
      }
      SetPendingException(new global::System.ArgumentOutOfRangeException(paramName, message));
    }

      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static ExceptionCallbacks() {
      EnsureLoaded();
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
      argumentDelegate = new ArgumentExceptionCallback(SetPendingArgumentException);
      argumentNullDelegate = new ArgumentExceptionCallback(SetPendingArgumentNullException);
      argumentOutOfRangeDelegate = new ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);
      SWIGRegisterExceptionCallbacks_BIMcollab_3DPoint(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
      SWIGRegisterExceptionArgumentCallbacks_BIMcollab_3DPoint(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
    }

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ExceptionCallbacks() {
      EnsureLoaded();
      InitializeInstance(this);
    }
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetPendingException() {
      return PendingExceptionManager.TakePendingException();
}
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void SetPendingException(global::System.Object exception) {
      PendingExceptionManager.SetPendingException(exception);
}
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetResourceString(int id) {
      return ResourceLookup.ResourceLookup.Lookup(id);
}
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetExceptionMessage(global::System.Object exception) {
      return ((global::System.Exception)exception).Message;
}
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object ConcatStrings(global::System.Object first, global::System.Object second, global::System.Object third) {
      return string.Concat((string)first,(string)second,(string)third);
}
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void EnsureLoaded() {
      InitializerHost.Bootstrapper.RunStartupWarmUp();
}
  }
  public partial class PendingExceptionManager {
    [global::System.ThreadStatic]
    private static global::System.Exception pendingException;
    private static int numExceptionsPending;
    
    public static bool Pending {
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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

    
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetPendingException(object e) {
      if (pendingException != null) {
        throw new global::System.ApplicationException((string)ConcatStrings(GetResourceString(81236), pendingException.ToString(), GetResourceString(81416)), (global::System.Exception)e);
      }
      pendingException = (global::System.Exception)e;
      global::System.Type lockType = ResolveType(GetTypeHandleFromToken(33554553));
      bool lockTaken = false;
      try {
        global::System.Threading.Monitor.Enter(lockType, ref lockTaken);
        numExceptionsPending++;
      } finally {
        if (lockTaken) {
          ExitMonitor(lockType);
        }
      }
    }

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static global::System.Exception TakePendingException() {
      global::System.Exception e = null;
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          global::System.Type lockType = ResolveType(GetTypeHandleFromToken(33554553));
          bool lockTaken = false;
          try {
            global::System.Threading.Monitor.Enter(lockType, ref lockTaken);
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

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public PendingExceptionManager() {
      EnsureLoaded();
      InitializeInstance(this);
    }
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object GetResourceString(int id) {
      return ResourceLookup.ResourceLookup.Lookup(id);
}
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static object ConcatStrings(global::System.Object first, global::System.Object second, global::System.Object third) {
      return string.Concat((string)first,(string)second,(string)third);
}
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static global::System.RuntimeTypeHandle GetTypeHandleFromToken(int token) {
      return TokenHost.TokenResolver.ResolveTypeHandleByToken(token);
}
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static global::System.Type ResolveType(global::System.RuntimeTypeHandle handle) {
      return global::System.Type.GetTypeFromHandle(handle);
}
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void ExitMonitor(global::System.Object lockObject) {
      System.Threading.Monitor.Exit(lockObject);
}
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void EnsureLoaded() {
      InitializerHost.Bootstrapper.RunStartupWarmUp();
}
  }
  
  protected partial class StringCallbacks {
    
    public delegate string StringCallback(string message);
    
      [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_3DPoint", CharSet = global::System.Runtime.InteropServices.CharSet.Unicode)]
    public static extern void SWIGRegisterStringCallback_BIMcollab_3DPoint(StringCallback stringDelegate);
    
    private static StringCallback stringDelegate;
    
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static string CreateString(string message) {
      return message;
    }
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static StringCallbacks() {
      EnsureLoaded();
      stringDelegate = new StringCallback(CreateString);
      SWIGRegisterStringCallback_BIMcollab_3DPoint(stringDelegate);
    }
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public StringCallbacks() {
      EnsureLoaded();
      InitializeInstance(this);
    }
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal static void EnsureLoaded() {
      InitializerHost.Bootstrapper.RunStartupWarmUp();
}
  }
}
}
