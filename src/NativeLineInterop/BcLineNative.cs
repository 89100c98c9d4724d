namespace NativeLineInterop {
    using System;
    using System.Runtime.InteropServices;
    [System.CodeDom.Compiler.GeneratedCode("SWIG", "3.0.2")]
    internal partial class BcLineNative {
        protected static ExceptionCallbacks swigExceptionHelper;
        protected static StringCallbackHelper swigStringHelper;
        
        [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_new_BC_Line", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern global::System.IntPtr NewBcLine(global::System.Runtime.InteropServices.HandleRef jarg1, global::System.Runtime.InteropServices.HandleRef jarg2);
        
        [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Line_GetStartPoint", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern global::System.IntPtr BcLineGetStartPoint(global::System.Runtime.InteropServices.HandleRef jarg1);
        
        [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Line_GetEndPoint", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern global::System.IntPtr BcLineGetEndPoint(global::System.Runtime.InteropServices.HandleRef jarg1);
        
        [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_delete_BC_Line", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void DeleteBcLine(global::System.Runtime.InteropServices.HandleRef jarg1);
        
        [global::System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="CSharp_BC_Line_SWIGUpcast", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern global::System.IntPtr BcLineSwigUpcast(global::System.IntPtr jarg1);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static BcLineNative() {
            InitializeRuntime();
            swigExceptionHelper = new ExceptionCallbacks();
            swigStringHelper = new StringCallbackHelper();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BcLineNative() {
            InitializeRuntime();
            InitializeBcLineNativeInstance(this);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime() {
            App.Startup.StartupHelper.WarmUp();
        }
        
        /// <summary>
        /// Handles SWIG exceptions as C# exceptions for simpler error handling.
        /// </summary>
        protected partial class ExceptionCallbacks {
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
            [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_Line", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
            public static extern void RegisterExceptionCallbacks(ExceptionCallback jarg1, ExceptionCallback jarg2, ExceptionCallback jarg3, ExceptionCallback jarg4, ExceptionCallback jarg5, ExceptionCallback jarg6, ExceptionCallback jarg7, ExceptionCallback jarg8, ExceptionCallback jarg9, ExceptionCallback jarg10, ExceptionCallback jarg11);
            [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Line", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
            public static extern void RegisterArgumentExceptionCallbacks(ArgumentExceptionCallback jarg1, ArgumentExceptionCallback jarg2, ArgumentExceptionCallback jarg3);
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingApplicationException(string message) {
                ReportPendingException(new System.ApplicationException(message, (System.Exception)FetchPendingException()));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingArithmeticException(string message) {
                ReportPendingException(new System.ArithmeticException(message, (System.Exception)FetchPendingException()));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingDivideByZeroException(string message) {
                ReportPendingException(new System.DivideByZeroException(message, (System.Exception)FetchPendingException()));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingIndexOutOfRangeException(string message) {
                ReportPendingException(new System.IndexOutOfRangeException(message, (System.Exception)FetchPendingException()));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingInvalidCastException(string message) {
                ReportPendingException(new System.InvalidCastException(message, (System.Exception)FetchPendingException()));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingInvalidOperationException(string message) {
                ReportPendingException(new System.InvalidOperationException(message, (System.Exception)FetchPendingException()));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingIOException(string message) {
                ReportPendingException(new System.IO.IOException(message, (System.Exception)FetchPendingException()));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingNullReferenceException(string message) {
                ReportPendingException(new System.NullReferenceException(message, (System.Exception)FetchPendingException()));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingOutOfMemoryException(string message) {
                ReportPendingException(new System.OutOfMemoryException(message, (System.Exception)FetchPendingException()));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingOverflowException(string message) {
                ReportPendingException(new System.OverflowException(message, (System.Exception)FetchPendingException()));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingSystemException(string message) {
                ReportPendingException(new System.SystemException(message, (System.Exception)FetchPendingException()));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingArgumentException(string message, string paramName) {
                ReportPendingException(new System.ArgumentException(message, paramName, (System.Exception)FetchPendingException()));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingArgumentNullException(string message, string paramName) {
                System.Exception innerException = (System.Exception)FetchPendingException();
                if (innerException != null) {
                    message = (string)ConcatMessages(message, ResolveStringToken(89954), GetExceptionMessage(innerException));
                }
                ReportPendingException(new System.ArgumentNullException(paramName, message));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
                System.Exception innerException = (System.Exception)FetchPendingException();
                if (innerException != null) {
                    message = (string)ConcatMessages(message, ResolveStringToken(89954), GetExceptionMessage(innerException));
                }
                ReportPendingException(new System.ArgumentOutOfRangeException(paramName, message));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static ExceptionCallbacks() {
                InitializeRuntime();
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
                RegisterExceptionCallbacks(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
                RegisterArgumentExceptionCallbacks(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExceptionCallbacks() {
                InitializeRuntime();
                InitializeExceptionCallbacksInstance(this);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object FetchPendingException() {
                return PendingException.TakePendingException();
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void ReportPendingException(object ex) {
                PendingException.SetPendingException(ex);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ResolveStringToken(int token) {
                return Resources2.StringTable.GetString(token);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetExceptionMessage(object exception) {
                return ((System.Exception)exception).Message;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ConcatMessages(object first, object second, object third) {
                return string.Concat((string)first, (string)second, (string)third);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime() {
                App.Startup.StartupHelper.WarmUp();
            }
            
            /// <summary>
            /// Exception callback.
            /// </summary>
            public delegate void ExceptionCallback(string message);
            
            /// <summary>
            /// Exception callback using an argument name.
            /// </summary>
            public delegate void ArgumentExceptionCallback(string message, string paramName);
        }
        
        /// <summary>
        /// Holds an exception raised by native code until it is retrieved.
        /// </summary>
        public partial class PendingException {
            [System.ThreadStatic]
            private static System.Exception pendingException;
            private static int numExceptionsPending;
            
            /// <summary>
            /// Indicates whether there is an exception pending.
            /// </summary>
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
            public static void SetPendingException(object exception) {
                if (pendingException != null) {
                    throw new System.ApplicationException((string)JoinMessages(ResolveMessageToken(89994), pendingException.ToString(), ResolveMessageToken(90174)), (System.Exception)exception);
                }
                pendingException = (System.Exception)exception;
                System.Type lockType = GetTypeFromHandle(GetTypeHandle(33554734));
                bool lockTaken = false;
                try {
                    System.Threading.Monitor.Enter(lockType, ref lockTaken);
                    numExceptionsPending++;
                } finally { if (lockTaken) ReleaseLock(lockType); }
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public static System.Exception TakePendingException() {
                System.Exception e = null;
                if (numExceptionsPending > 0) {
                    if (pendingException != null) {
                        e = pendingException;
                        pendingException = null;
                        System.Type lockType = GetTypeFromHandle(GetTypeHandle(33554734));
                        bool lockTaken = false;
                        try {
                            System.Threading.Monitor.Enter(lockType, ref lockTaken);
                            numExceptionsPending--;
                        } finally { if (lockTaken) ReleaseLock(lockType); }
                    }
                }
                return e;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PendingException() {
                InitializeRuntime();
                InitializePendingExceptionInstance(this);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ResolveMessageToken(int token) {
                return Resources2.StringTable.GetString(token);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object JoinMessages(object first, object second, object third) {
                return string.Concat((string)first, (string)second, (string)third);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static System.RuntimeTypeHandle GetTypeHandle(int token) {
                return App.Metadata.MetadataTokenResolver.GetTypeHandle(token);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle) {
                return System.Type.GetTypeFromHandle(handle);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void ReleaseLock(object lockObject) {
                System.Threading.Monitor.Exit(lockObject);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime() {
                App.Startup.StartupHelper.WarmUp();
            }
        }
        
        /// <summary>
        /// Handles SWIG string retrieval as C# strings.
        /// </summary>
        protected partial class StringCallbackHelper {
            private static StringCallback stringDelegate;
            [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint="SWIGRegisterStringCallback_BIMcollab_Line", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
            public static extern void RegisterStringCallback(StringCallback jarg1);
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static string CreateString(object cString) {
                return (string)cString;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static StringCallbackHelper() {
                InitializeRuntime();
                stringDelegate = new StringCallback(CreateString);
                RegisterStringCallback(stringDelegate);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public StringCallbackHelper() {
                InitializeRuntime();
                InitializeStringCallbackHelperInstance(this);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime() {
                App.Startup.StartupHelper.WarmUp();
            }
            
            /// <summary>
            /// String callback.
            /// </summary>
            public delegate string StringCallback(string message);
        }
    }
}
