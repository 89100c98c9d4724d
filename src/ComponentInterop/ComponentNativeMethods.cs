using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using App.Metadata;
using App.Startup;
using Resources2;

namespace ComponentInterop
{
    [GeneratedCode("SWIG", "3.0.2")]
    internal class ComponentNativeMethods
    {
        protected static ComponentNativeMethods.ExceptionHelper swigExceptionHelper;
        protected static ComponentNativeMethods.StringHelper swigStringHelper;
        protected static ComponentNativeMethods.WStringHelper swigWStringHelper;

        [DllImport("BIMcollab_csx", CharSet=CharSet.Unicode, EntryPoint="CSharp_BC_Component_GetIfcGlobalId")]
        public static extern string GetIfcGlobalId(HandleRef component);
        [DllImport("BIMcollab_csx", CharSet=CharSet.Unicode, EntryPoint="CSharp_BC_Component_GetColor")]
        public static extern string GetColor(HandleRef component);
        [DllImport("BIMcollab_csx", CharSet=CharSet.Unicode, EntryPoint="CSharp_BC_Component_SetColor")]
        public static extern void SetColor(HandleRef component, [MarshalAs(UnmanagedType.LPWStr)] string color);
        [DllImport("BIMcollab_csx", CharSet=CharSet.Unicode, EntryPoint="CSharp_BC_Component_IsSelected")]
        public static extern bool IsSelected(HandleRef component);
        [DllImport("BIMcollab_csx", CharSet=CharSet.Unicode, EntryPoint="CSharp_BC_Component_SetSelected")]
        public static extern void SetSelected(HandleRef component, bool selected);
        [DllImport("BIMcollab_csx", CharSet=CharSet.Unicode, EntryPoint="CSharp_BC_Component_IsVisible")]
        public static extern bool IsVisible(HandleRef component);
        [DllImport("BIMcollab_csx", CharSet=CharSet.Unicode, EntryPoint="CSharp_BC_Component_SetVisible")]
        public static extern void SetVisible(HandleRef component, bool visible);
        [DllImport("BIMcollab_csx", CharSet=CharSet.Unicode, EntryPoint="CSharp_new_BC_Component")]
        public static extern IntPtr NewComponent();
        [DllImport("BIMcollab_csx", CharSet=CharSet.Unicode, EntryPoint="CSharp_delete_BC_Component")]
        public static extern void DeleteComponent(HandleRef component);

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ComponentNativeMethods()
        {
            EnsureLoaded();
            swigExceptionHelper = new ComponentNativeMethods.ExceptionHelper();
            swigStringHelper = new ComponentNativeMethods.StringHelper();
            swigWStringHelper = new ComponentNativeMethods.WStringHelper();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComponentNativeMethods()
        {
            EnsureLoaded();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureLoaded()
        {
            StartupHelper.WarmUp();
        }

        protected class ExceptionHelper
        {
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

            [DllImport("BIMcollab_csx", CharSet=CharSet.Unicode, EntryPoint="SWIGRegisterExceptionCallbacks_BIMcollab_Component")]
            public static extern void RegisterExceptionCallbacks(ExceptionCallback applicationCallback, ExceptionCallback arithmeticCallback, ExceptionCallback divideByZeroCallback, ExceptionCallback indexOutOfRangeCallback, ExceptionCallback invalidCastCallback, ExceptionCallback invalidOperationCallback, ExceptionCallback ioCallback, ExceptionCallback nullReferenceCallback, ExceptionCallback outOfMemoryCallback, ExceptionCallback overflowCallback, ExceptionCallback systemCallback);
            [DllImport("BIMcollab_csx", CharSet=CharSet.Unicode, EntryPoint="SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Component")]
            public static extern void RegisterArgumentExceptionCallbacks(ArgumentExceptionCallback argumentCallback, ArgumentExceptionCallback argumentNullCallback, ArgumentExceptionCallback argumentOutOfRangeCallback);

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingApplicationException(string message)
            {
                SetPendingException(new ApplicationException(message, GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingArithmeticException(string message)
            {
                SetPendingException(new ArithmeticException(message, GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingDivideByZeroException(string message)
            {
                SetPendingException(new DivideByZeroException(message, GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingIndexOutOfRangeException(string message)
            {
                SetPendingException(new IndexOutOfRangeException(message, GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingInvalidCastException(string message)
            {
                SetPendingException(new InvalidCastException(message, GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingInvalidOperationException(string message)
            {
                SetPendingException(new InvalidOperationException(message, GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingIOException(string message)
            {
                SetPendingException(new System.IO.IOException(message, GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingNullReferenceException(string message)
            {
                SetPendingException(new NullReferenceException(message, GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingOutOfMemoryException(string message)
            {
                SetPendingException(new OutOfMemoryException(message, GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingOverflowException(string message)
            {
                SetPendingException(new OverflowException(message, GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingSystemException(string message)
            {
                SetPendingException(new SystemException(message, GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingArgumentException(string message, string paramName)
            {
                SetPendingException(new ArgumentException(message, paramName, GetPendingException()));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingArgumentNullException(string message, string paramName)
            {
                Exception inner = GetPendingException();
                if (inner != null)
                {
                    message = ConcatMessages(message, GetResourceString(89954), GetExceptionMessage(inner));
                }
                SetPendingException(new ArgumentNullException(paramName, message));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetPendingArgumentOutOfRangeException(string message, string paramName)
            {
                Exception inner = GetPendingException();
                if (inner != null)
                {
                    message = ConcatMessages(message, GetResourceString(89954), GetExceptionMessage(inner));
                }
                SetPendingException(new ArgumentOutOfRangeException(paramName, message));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static ExceptionHelper()
            {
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
                RegisterExceptionCallbacks(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
                RegisterArgumentExceptionCallbacks(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ExceptionHelper()
            {
                EnsureLoaded();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Exception GetPendingException()
            {
                return ComponentNativeMethods.PendingExceptionHolder.TakePending();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetPendingException(Exception exception)
            {
                ComponentNativeMethods.PendingExceptionHolder.SetPending(exception);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static string GetResourceString(int id)
            {
                return StringTable.GetString(id);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static string GetExceptionMessage(Exception exception)
            {
                return exception.Message;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static string ConcatMessages(string first, string second, string third)
            {
                return string.Concat(first, second, third);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void EnsureLoaded()
            {
                StartupHelper.WarmUp();
            }

            public delegate void ExceptionCallback(string message);

            public delegate void ArgumentExceptionCallback(string message, string paramName);
        }

        public class PendingExceptionHolder
        {
            [ThreadStatic]
            private static Exception pendingException;
            private static int numExceptionsPending;

            public static bool Pending
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    bool pending = false;
                    if (numExceptionsPending > 0 && pendingException != null)
                    {
                        pending = true;
                    }
                    return pending;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void SetPending(Exception exception)
            {
                if (pendingException != null)
                {
                    throw new ApplicationException(ConcatMessages(GetResourceString(89994), pendingException.ToString(), GetResourceString(90174)), exception);
                }
                pendingException = exception;
                Type lockType = GetTypeFromHandle(GetTypeHandle(33554640));
                lock (lockType)
                {
                    numExceptionsPending++;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Exception TakePending()
            {
                Exception exception = null;
                if (numExceptionsPending > 0 && pendingException != null)
                {
                    exception = pendingException;
                    pendingException = null;
                    Type lockType = GetTypeFromHandle(GetTypeHandle(33554640));
                    lock (lockType)
                    {
                        numExceptionsPending--;
                    }
                }
                return exception;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PendingExceptionHolder()
            {
                EnsureLoaded();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static string GetResourceString(int id)
            {
                return StringTable.GetString(id);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static string ConcatMessages(string first, string second, string third)
            {
                return string.Concat(first, second, third);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static RuntimeTypeHandle GetTypeHandle(int token)
            {
                return MetadataTokenResolver.GetTypeHandle(token);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
            {
                return Type.GetTypeFromHandle(handle);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void EnsureLoaded()
            {
                StartupHelper.WarmUp();
            }
        }

        protected class StringHelper
        {
            private static StringCallback stringDelegate;

            [DllImport("BIMcollab_csx", CharSet=CharSet.Unicode, EntryPoint="SWIGRegisterStringCallback_BIMcollab_Component")]
            public static extern void RegisterStringCallback(StringCallback stringCallback);

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static string CreateString(string message)
            {
                return message;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static StringHelper()
            {
                EnsureLoaded();
                stringDelegate = new StringCallback(CreateString);
                RegisterStringCallback(stringDelegate);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public StringHelper()
            {
                EnsureLoaded();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void EnsureLoaded()
            {
                StartupHelper.WarmUp();
            }

            public delegate string StringCallback(string message);
        }

        protected class WStringHelper
        {
            private static WStringCallback wstringDelegate;

            [DllImport("BIMcollab_csx", CharSet=CharSet.Unicode, EntryPoint="SWIGRegisterWStringCallback_BIMcollab_Component")]
            public static extern void RegisterWStringCallback(WStringCallback wstringCallback);

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static string CreateWString([MarshalAs(UnmanagedType.LPWStr)] IntPtr charPointerString)
            {
                return PtrToWString(charPointerString);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static WStringHelper()
            {
                EnsureLoaded();
                wstringDelegate = new WStringCallback(CreateWString);
                RegisterWStringCallback(wstringDelegate);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public WStringHelper()
            {
                EnsureLoaded();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static string PtrToWString(IntPtr charPointerString)
            {
                return Marshal.PtrToStringUni(charPointerString);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void EnsureLoaded()
            {
                StartupHelper.WarmUp();
            }

            [return: MarshalAs(UnmanagedType.LPWStr)]
            public delegate string WStringCallback(IntPtr message);
        }
    }
}
