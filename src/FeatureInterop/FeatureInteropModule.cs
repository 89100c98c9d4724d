using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace FeatureInterop
{
    [System.CodeDom.Compiler.GeneratedCode("SWIG", "3.0.2")]
    internal partial class FeatureInteropModule
    {
        protected static FeatureInteropModule.ExceptionCallbackHelper swigExceptionHelper;

        protected partial class ExceptionCallbackHelper
        {
            public delegate void ExceptionCallback(string message);

            public delegate void ArgumentExceptionCallback(string message, string paramName);

            [DllImport("BIMcollab_csx", EntryPoint = "SWIGRegisterExceptionCallbacks_BIMcollab_Feature", CharSet = CharSet.Unicode)]
            public static extern void SWIGRegisterExceptionCallbacks_BIMcollab_Feature(ExceptionCallback p0, ExceptionCallback p1, ExceptionCallback p2, ExceptionCallback p3, ExceptionCallback p4, ExceptionCallback p5, ExceptionCallback p6, ExceptionCallback p7, ExceptionCallback p8, ExceptionCallback p9, ExceptionCallback p10);

            [DllImport("BIMcollab_csx", EntryPoint = "SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Feature", CharSet = CharSet.Unicode)]
            public static extern void SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Feature(ArgumentExceptionCallback p0, ArgumentExceptionCallback p1, ArgumentExceptionCallback p2);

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

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingApplicationException(string message)
            {
                SetPendingException(new ApplicationException(message, (Exception)GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingArithmeticException(string message)
            {
                SetPendingException(new ArithmeticException(message, (Exception)GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingDivideByZeroException(string message)
            {
                SetPendingException(new DivideByZeroException(message, (Exception)GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingIndexOutOfRangeException(string message)
            {
                SetPendingException(new IndexOutOfRangeException(message, (Exception)GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingInvalidCastException(string message)
            {
                SetPendingException(new InvalidCastException(message, (Exception)GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingInvalidOperationException(string message)
            {
                SetPendingException(new InvalidOperationException(message, (Exception)GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingIOException(string message)
            {
                SetPendingException(new System.IO.IOException(message, (Exception)GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingNullReferenceException(string message)
            {
                SetPendingException(new NullReferenceException(message, (Exception)GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingOutOfMemoryException(string message)
            {
                SetPendingException(new OutOfMemoryException(message, (Exception)GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingOverflowException(string message)
            {
                SetPendingException(new OverflowException(message, (Exception)GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingSystemException(string message)
            {
                SetPendingException(new SystemException(message, (Exception)GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingArgumentException(string message, string paramName)
            {
                SetPendingException(new ArgumentException(message, paramName, (Exception)GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingArgumentNullException(string message, string paramName)
            {
                Exception pending = (Exception)GetPendingException();
                if (pending != null)
                {
                    message = (string)ConcatMessages(message, GetResourceString(89954), GetExceptionMessage(pending));
                }

                SetPendingException(new ArgumentNullException(paramName, message));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingArgumentOutOfRangeException(string message, string paramName)
            {
                Exception pending = (Exception)GetPendingException();
                if (pending != null)
                {
                    message = (string)ConcatMessages(message, GetResourceString(89954), GetExceptionMessage(pending));
                }

                SetPendingException(new ArgumentOutOfRangeException(paramName, message));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static ExceptionCallbackHelper()
            {
                InitializeStatics();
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
                SWIGRegisterExceptionCallbacks_BIMcollab_Feature(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
                SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Feature(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ExceptionCallbackHelper()
            {
                InitializeStatics();
                InitializeInstance(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetPendingException()
            {
                return PendingExceptionManager.TakePendingException();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetPendingException(object exception)
            {
                PendingExceptionManager.SetPending(exception);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetResourceString(int id)
            {
                return global::Resources2.StringTable.GetString(id);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetExceptionMessage(object exception)
            {
                return ((Exception)exception).Message;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatMessages(object first, object second, object third)
            {
                return string.Concat((string)first, (string)second, (string)third);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeStatics()
            {
                global::App.Startup.StartupHelper.WarmUp();
            }
        }

        public partial class PendingExceptionManager
        {
            [ThreadStatic]
            private static Exception pendingException;

            private static int numExceptionsPending;

            public static bool IsPending
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    bool result = false;
                    if (numExceptionsPending > 0)
                    {
                        if (pendingException != null)
                        {
                            result = true;
                        }
                    }

                    return result;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void SetPending(object exception)
            {
                if (pendingException != null)
                {
                    throw new ApplicationException((string)ConcatMessages(GetResourceString(89994), pendingException.ToString(), GetResourceString(90174)), (Exception)exception);
                }

                pendingException = (Exception)exception;
                Type lockType = GetTypeFromHandle(GetTypeHandleFromToken(33554686));
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(lockType, ref lockTaken);
                    numExceptionsPending++;
                }
                finally
                {
                    if (lockTaken)
                    {
                        ExitMonitor(lockType);
                    }
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Exception TakePendingException()
            {
                Exception result = null;
                if (numExceptionsPending > 0)
                {
                    if (pendingException != null)
                    {
                        result = pendingException;
                        pendingException = null;
                        Type lockType = GetTypeFromHandle(GetTypeHandleFromToken(33554686));
                        bool lockTaken = false;
                        try
                        {
                            Monitor.Enter(lockType, ref lockTaken);
                            numExceptionsPending--;
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                ExitMonitor(lockType);
                            }
                        }
                    }
                }

                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PendingExceptionManager()
            {
                InitializeStatics();
                InitializeInstance(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetResourceString(int id)
            {
                return global::Resources2.StringTable.GetString(id);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatMessages(object first, object second, object third)
            {
                return string.Concat((string)first, (string)second, (string)third);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
            {
                return global::App.Metadata.MetadataTokenResolver.GetTypeHandle(token);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
            {
                return Type.GetTypeFromHandle(handle);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ExitMonitor(object lockObject)
            {
                Monitor.Exit(lockObject);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeStatics()
            {
                global::App.Startup.StartupHelper.WarmUp();
            }
        }

        protected partial class StringCallbackHelper
        {
            public delegate string StringCallback(string message);

            [DllImport("BIMcollab_csx", EntryPoint = "SWIGRegisterStringCallback_BIMcollab_Feature", CharSet = CharSet.Unicode)]
            public static extern void SWIGRegisterStringCallback_BIMcollab_Feature(StringCallback p0);

            private static StringCallbackHelper.StringCallback stringDelegate;

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static string CreateString(object value)
            {
                return (string)value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static StringCallbackHelper()
            {
                InitializeStatics();
                stringDelegate = new StringCallback(CreateString);
                SWIGRegisterStringCallback_BIMcollab_Feature(stringDelegate);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public StringCallbackHelper()
            {
                InitializeStatics();
                InitializeInstance(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeStatics()
            {
                global::App.Startup.StartupHelper.WarmUp();
            }
        }

        protected static FeatureInteropModule.StringCallbackHelper swigStringHelper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static FeatureInteropModule()
        {
            if (!IsUnavailable())
            {
                EnsureInitialized();
                swigExceptionHelper = new FeatureInteropModule.ExceptionCallbackHelper();
            }

            swigStringHelper = new FeatureInteropModule.StringCallbackHelper();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FeatureInteropModule()
        {
            EnsureInitialized();
            InitializeInstance(this);
        }

        [DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Feature_IsActive", CharSet = CharSet.Unicode)]
        public static extern bool CSharp_BC_Feature_IsActive(HandleRef p0);

        [DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Feature_GetLimitType", CharSet = CharSet.Unicode)]
        public static extern int CSharp_BC_Feature_GetLimitType(HandleRef p0);

        [DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Feature_GetLimit", CharSet = CharSet.Unicode)]
        public static extern int CSharp_BC_Feature_GetLimit(HandleRef p0);

        [DllImport("BIMcollab_csx", EntryPoint = "CSharp_new_BC_Feature", CharSet = CharSet.Unicode)]
        public static extern IntPtr CSharp_new_BC_Feature();

        [DllImport("BIMcollab_csx", EntryPoint = "CSharp_delete_BC_Feature", CharSet = CharSet.Unicode)]
        public static extern void CSharp_delete_BC_Feature(HandleRef p0);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            global::App.Startup.StartupHelper.WarmUp();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsUnavailable()
        {
            return false;
        }
    }
}
