using System;

namespace BimCollabInterop
{
    [System.CodeDom.Compiler.GeneratedCode("SWIG", "3.0.2")]
    internal partial class NativeModule
    {
        protected static ExceptionHelper swigExceptionHelper;

        protected static StringHelper swigStringHelper;

        static NativeModule() {
            InitializeNativeLibrary();
            swigExceptionHelper = new ExceptionHelper();
            swigStringHelper = new StringHelper();
        }

        public NativeModule() {
            InitializeNativeLibrary();
            InitializeNativeModuleInstance(this);
        }

        internal static void InitializeNativeLibrary() {
            App.Startup.StartupHelper.WarmUp();
        }

      protected partial class ExceptionHelper {
        public delegate void ExceptionCallback(string message);
        public delegate void ArgumentExceptionCallback(string message, string paramName);

        static ExceptionCallback applicationDelegate;
        static ExceptionCallback arithmeticDelegate;
        static ExceptionCallback divideByZeroDelegate;
        static ExceptionCallback indexOutOfRangeDelegate;
        static ExceptionCallback invalidCastDelegate;
        static ExceptionCallback invalidOperationDelegate;
        static ExceptionCallback ioDelegate;
        static ExceptionCallback nullReferenceDelegate;
        static ExceptionCallback outOfMemoryDelegate;
        static ExceptionCallback overflowDelegate;
        static ExceptionCallback systemDelegate;

        static ArgumentExceptionCallback argumentDelegate;
        static ArgumentExceptionCallback argumentNullDelegate;
        static ArgumentExceptionCallback argumentOutOfRangeDelegate;

        [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_Enumerations", CharSet = global::System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void SWIGRegisterExceptionCallbacks_BIMcollab_Enumerations(ExceptionCallback p0, ExceptionCallback p1, ExceptionCallback p2, ExceptionCallback p3, ExceptionCallback p4, ExceptionCallback p5, ExceptionCallback p6, ExceptionCallback p7, ExceptionCallback p8, ExceptionCallback p9, ExceptionCallback p10);

        [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Enumerations", CharSet = global::System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Enumerations(ArgumentExceptionCallback p0, ArgumentExceptionCallback p1, ArgumentExceptionCallback p2);

        static void SetPendingApplicationException(object c) {
          SetPendingException(new global::System.ApplicationException((string)c, (global::System.Exception)GetPendingException()));
        }

        static void SetPendingArithmeticException(object c) {
          SetPendingException(new global::System.ArithmeticException((string)c, (global::System.Exception)GetPendingException()));
        }
        static void SetPendingDivideByZeroException(object c) {
          SetPendingException(new global::System.DivideByZeroException((string)c, (global::System.Exception)GetPendingException()));
        }
        static void SetPendingIndexOutOfRangeException(object c) {
          SetPendingException(new global::System.IndexOutOfRangeException((string)c, (global::System.Exception)GetPendingException()));
        }
        static void SetPendingInvalidCastException(object c) {
          SetPendingException(new global::System.InvalidCastException((string)c, (global::System.Exception)GetPendingException()));
        }
        static void SetPendingInvalidOperationException(object c) {
          SetPendingException(new global::System.InvalidOperationException((string)c, (global::System.Exception)GetPendingException()));
        }
        static void SetPendingIOException(object c) {
          SetPendingException(new global::System.IO.IOException((string)c, (global::System.Exception)GetPendingException()));
        }

        static void SetPendingNullReferenceException(object c) {
          SetPendingException(new global::System.NullReferenceException((string)c, (global::System.Exception)GetPendingException()));
        }

        static void SetPendingOutOfMemoryException(object c) {
          SetPendingException(new global::System.OutOfMemoryException((string)c, (global::System.Exception)GetPendingException()));
        }

        static void SetPendingOverflowException(object c) {
          SetPendingException(new global::System.OverflowException((string)c, (global::System.Exception)GetPendingException()));
        }

        static void SetPendingSystemException(object c) {
          SetPendingException(new global::System.SystemException((string)c, (global::System.Exception)GetPendingException()));
        }

        static void SetPendingArgumentException(object c, object e) {
          SetPendingException(new global::System.ArgumentException((string)c, (string)e, (global::System.Exception)GetPendingException()));
        }
        static void SetPendingArgumentNullException(object c, object e) {
          global::System.Exception inner = (global::System.Exception)GetPendingException();
          if (inner != null)
            c = ConcatMessages(c, GetMessageResource(89954), GetExceptionMessage(inner));
          SetPendingException(new global::System.ArgumentNullException((string)e, (string)c));
        }
        static void SetPendingArgumentOutOfRangeException(object c, object e) {
          global::System.Exception inner = (global::System.Exception)GetPendingException();
          if (inner != null)
            c = ConcatMessages(c, GetMessageResource(89954), GetExceptionMessage(inner));
          SetPendingException(new global::System.ArgumentOutOfRangeException((string)e, (string)c));
        }

        static ExceptionHelper() {
          InitializeHelperStatics();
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

          SWIGRegisterExceptionCallbacks_BIMcollab_Enumerations(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
          SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Enumerations(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
        }
        public ExceptionHelper() {
          InitializeHelperStatics();
          InitializeExceptionHelperInstance(this);
        }

        internal static object GetPendingException() {
          return PendingExceptionState.TakePending();
        }

        internal static void SetPendingException(object c) {
          PendingExceptionState.SetPending(c);
        }

        internal static object GetMessageResource(int c) {
          return Resources2.StringTable.GetString(c);
        }

        internal static object GetExceptionMessage(object c) {
          return ((global::System.Exception)c).Message;
        }

        internal static object ConcatMessages(object c, object e, object g) {
          return String.Concat((string)c, (string)e, (string)g);
        }

        internal static void InitializeHelperStatics() {
          App.Startup.StartupHelper.WarmUp();
        }
      }

            public partial class PendingExceptionState {
                [ThreadStatic()]
                static private global::System.Exception pendingException = null;

                static private int numExceptionsPending = 0;

                static public bool Pending {
                    get {
                        bool pending = false;
                        if (numExceptionsPending > 0)
                            if (pendingException != null)
                                pending = true;
                        return pending;
                    }
                }
                static public void SetPending(object c) {
                    if (pendingException != null)
                        throw new global::System.ApplicationException((string)ConcatStrings(GetStateMessageResource(89994), pendingException.ToString(), GetStateMessageResource(90174)), (Exception)c);
                    pendingException = (System.Exception)c;
                    System.Type type = ResolveType(GetTypeHandle(33554668));
                    bool lockTaken = false;
                    try {
                        System.Threading.Monitor.Enter(type, ref lockTaken);
                        numExceptionsPending++;
                    } finally {
                        if (lockTaken)
                        {
                            ExitMonitor(type);
                        }
                    }
                }
                static public global::System.Exception TakePending() {
                    global::System.Exception e = null;
                    if (numExceptionsPending > 0) {
                        if (pendingException != null) {
                            e = pendingException;
                            pendingException = null;
                            System.Type type = ResolveType(GetTypeHandle(33554668));
                            bool lockTaken = false;
                            try {
                                System.Threading.Monitor.Enter(type, ref lockTaken);
                                numExceptionsPending--;
                            } finally {
                                if (lockTaken)
                                {
                                    ExitMonitor(type);
                                }
                            }
                        }
                    }
                    return e;
                }
                public PendingExceptionState() {
                    InitializeStateStatics();
                    InitializePendingExceptionStateInstance(this);
                }
                internal static object GetStateMessageResource(int i0) {
                    return Resources2.StringTable.GetString(i0);
                }
                internal static object ConcatStrings(object S_0, object S_1, object S_2) {
                    return String.Concat((string)S_0, (string)S_1, (string)S_2);
                }
                internal static System.RuntimeTypeHandle GetTypeHandle(int token) {
                    return App.Metadata.MetadataTokenResolver.GetTypeHandle(token);
                }
                internal static Type ResolveType(System.RuntimeTypeHandle rtr) {
                    return global::System.Type.GetTypeFromHandle(rtr);
                }
                internal static void ExitMonitor(object o0) {
                    System.Threading.Monitor.Exit(o0);
                }
                internal static void InitializeStateStatics() { App.Startup.StartupHelper.WarmUp(); } }
        protected partial class StringHelper {
          public delegate string StringCallback(string message);
          static StringCallback stringDelegate;

          [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_Enumerations", CharSet = global::System.Runtime.InteropServices.CharSet.Unicode)]
          public static extern void SWIGRegisterStringCallback_BIMcollab_Enumerations(StringCallback p0);

          static string CreateString(object c) {
            return (string)c;
          }

          static StringHelper() {
            InitializeStringStatics();
            stringDelegate = new StringCallback(CreateString);
            SWIGRegisterStringCallback_BIMcollab_Enumerations(stringDelegate);
          }

          public StringHelper() {
            InitializeStringStatics();
                InitializeStringHelperInstance(this);
          }
          internal static void InitializeStringStatics() { App.Startup.StartupHelper.WarmUp(); } }
    }
}
