namespace CommentInterop {
    [System.CodeDom.Compiler.GeneratedCode("SWIG", "3.0.2")]
    internal class CommentNative {
        protected static CommentNative.ExceptionHelper swigExceptionHelper;
        protected static CommentNative.StringHelper swigStringHelper;
        protected static CommentNative.WStringHelper swigWStringHelper;
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetText", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern string CSharp_BC_Comment_GetText(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_SetText", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_BC_Comment_SetText(System.Runtime.InteropServices.HandleRef p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetCreatedOn", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern string CSharp_BC_Comment_GetCreatedOn(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetISOCreatedOn", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern string CSharp_BC_Comment_GetISOCreatedOn(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetEpochCreatedOn", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern uint CSharp_BC_Comment_GetEpochCreatedOn(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetEpochMicroSecCreatedOn", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern ulong CSharp_BC_Comment_GetEpochMicroSecCreatedOn(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_SetCreatedOn", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_BC_Comment_SetCreatedOn(System.Runtime.InteropServices.HandleRef p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_SetEpochCreatedOn", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_BC_Comment_SetEpochCreatedOn(System.Runtime.InteropServices.HandleRef p0, uint p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetIssue", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern System.IntPtr CSharp_BC_Comment_GetIssue(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_HasViewPoint", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern bool CSharp_BC_Comment_HasViewPoint(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetViewPoint", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern System.IntPtr CSharp_BC_Comment_GetViewPoint(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetViewPointGuid", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern string CSharp_BC_Comment_GetViewPointGuid(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_CreateViewPointWithSortedComponents__SWIG_0", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern System.IntPtr CSharp_BC_Comment_CreateViewPointWithSortedComponents__SWIG_0(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_CreateViewPointWithSortedComponents__SWIG_1", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern System.IntPtr CSharp_BC_Comment_CreateViewPointWithSortedComponents__SWIG_1(System.Runtime.InteropServices.HandleRef p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_CreateDuplicateViewPoint", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern System.IntPtr CSharp_BC_Comment_CreateDuplicateViewPoint(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_SetViewPoint", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_BC_Comment_SetViewPoint(System.Runtime.InteropServices.HandleRef p0, System.Runtime.InteropServices.HandleRef p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_SetViewPointGuid", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_BC_Comment_SetViewPointGuid(System.Runtime.InteropServices.HandleRef p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_RemoveViewPoint", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_BC_Comment_RemoveViewPoint(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_IsOperationAllowed", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern bool CSharp_BC_Comment_IsOperationAllowed(System.Runtime.InteropServices.HandleRef p0, int p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetModifier", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern System.IntPtr CSharp_BC_Comment_GetModifier(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetModifierIndex", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern uint CSharp_BC_Comment_GetModifierIndex(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_SetModifier", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_BC_Comment_SetModifier(System.Runtime.InteropServices.HandleRef p0, System.Runtime.InteropServices.HandleRef p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_SetModifierByIndex", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_BC_Comment_SetModifierByIndex(System.Runtime.InteropServices.HandleRef p0, uint p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetModifiedOn", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern string CSharp_BC_Comment_GetModifiedOn(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetISOModifiedOn", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern string CSharp_BC_Comment_GetISOModifiedOn(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetEpochModifiedOn", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern uint CSharp_BC_Comment_GetEpochModifiedOn(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetEpochMicroSecModifiedOn", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern ulong CSharp_BC_Comment_GetEpochMicroSecModifiedOn(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_SetModifiedOn", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_BC_Comment_SetModifiedOn(System.Runtime.InteropServices.HandleRef p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_SetEpochModifiedOn", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_BC_Comment_SetEpochModifiedOn(System.Runtime.InteropServices.HandleRef p0, uint p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetGuid", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern string CSharp_BC_Comment_GetGuid(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetCreator", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern System.IntPtr CSharp_BC_Comment_GetCreator(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetCreatorIndex", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern uint CSharp_BC_Comment_GetCreatorIndex(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_SetCreator", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_BC_Comment_SetCreator(System.Runtime.InteropServices.HandleRef p0, System.Runtime.InteropServices.HandleRef p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_SetCreatorByIndex", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_BC_Comment_SetCreatorByIndex(System.Runtime.InteropServices.HandleRef p0, uint p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_IsPublished", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern bool CSharp_BC_Comment_IsPublished(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_GetExtendedData", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern string CSharp_BC_Comment_GetExtendedData(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_SetExtendedData", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_BC_Comment_SetExtendedData(System.Runtime.InteropServices.HandleRef p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string p1);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_new_BC_Comment", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern System.IntPtr CSharp_new_BC_Comment();
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_delete_BC_Comment", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void CSharp_delete_BC_Comment(System.Runtime.InteropServices.HandleRef p0);
        [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "CSharp_BC_Comment_SWIGUpcast", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern System.IntPtr CSharp_BC_Comment_SWIGUpcast(System.IntPtr p0);
        static CommentNative() {
            swigExceptionHelper = new CommentNative.ExceptionHelper();
            swigStringHelper = new CommentNative.StringHelper();
            swigWStringHelper = new CommentNative.WStringHelper();
        }
        protected class ExceptionHelper {
            private static CommentNative.ExceptionHelper.ExceptionCallback applicationDelegate;
            private static CommentNative.ExceptionHelper.ExceptionCallback arithmeticDelegate;
            private static CommentNative.ExceptionHelper.ExceptionCallback divideByZeroDelegate;
            private static CommentNative.ExceptionHelper.ExceptionCallback indexOutOfRangeDelegate;
            private static CommentNative.ExceptionHelper.ExceptionCallback invalidCastDelegate;
            private static CommentNative.ExceptionHelper.ExceptionCallback invalidOperationDelegate;
            private static CommentNative.ExceptionHelper.ExceptionCallback ioDelegate;
            private static CommentNative.ExceptionHelper.ExceptionCallback nullReferenceDelegate;
            private static CommentNative.ExceptionHelper.ExceptionCallback outOfMemoryDelegate;
            private static CommentNative.ExceptionHelper.ExceptionCallback overflowDelegate;
            private static CommentNative.ExceptionHelper.ExceptionCallback systemDelegate;
            private static CommentNative.ExceptionHelper.ArgumentExceptionCallback argumentDelegate;
            private static CommentNative.ExceptionHelper.ArgumentExceptionCallback argumentNullDelegate;
            private static CommentNative.ExceptionHelper.ArgumentExceptionCallback argumentOutOfRangeDelegate;
            [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "SWIGRegisterExceptionCallbacks_BIMcollab_Comment", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
            public static extern void SWIGRegisterExceptionCallbacks_BIMcollab_Comment(CommentNative.ExceptionHelper.ExceptionCallback p0, CommentNative.ExceptionHelper.ExceptionCallback p1, CommentNative.ExceptionHelper.ExceptionCallback p2, CommentNative.ExceptionHelper.ExceptionCallback p3, CommentNative.ExceptionHelper.ExceptionCallback p4, CommentNative.ExceptionHelper.ExceptionCallback p5, CommentNative.ExceptionHelper.ExceptionCallback p6, CommentNative.ExceptionHelper.ExceptionCallback p7, CommentNative.ExceptionHelper.ExceptionCallback p8, CommentNative.ExceptionHelper.ExceptionCallback p9, CommentNative.ExceptionHelper.ExceptionCallback p10);
            [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Comment", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
            public static extern void SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Comment(CommentNative.ExceptionHelper.ArgumentExceptionCallback p0, CommentNative.ExceptionHelper.ArgumentExceptionCallback p1, CommentNative.ExceptionHelper.ArgumentExceptionCallback p2);
            private static void SetPendingApplicationException(string message) {
                CommentNative.PendingExceptions.SetPendingException(new System.ApplicationException(message, CommentNative.PendingExceptions.TakePendingException()));
            }
            private static void SetPendingArithmeticException(string message) {
                CommentNative.PendingExceptions.SetPendingException(new System.ArithmeticException(message, CommentNative.PendingExceptions.TakePendingException()));
            }
            private static void SetPendingDivideByZeroException(string message) {
                CommentNative.PendingExceptions.SetPendingException(new System.DivideByZeroException(message, CommentNative.PendingExceptions.TakePendingException()));
            }
            private static void SetPendingIndexOutOfRangeException(string message) {
                CommentNative.PendingExceptions.SetPendingException(new System.IndexOutOfRangeException(message, CommentNative.PendingExceptions.TakePendingException()));
            }
            private static void SetPendingInvalidCastException(string message) {
                CommentNative.PendingExceptions.SetPendingException(new System.InvalidCastException(message, CommentNative.PendingExceptions.TakePendingException()));
            }
            private static void SetPendingInvalidOperationException(string message) {
                CommentNative.PendingExceptions.SetPendingException(new System.InvalidOperationException(message, CommentNative.PendingExceptions.TakePendingException()));
            }
            private static void SetPendingIOException(string message) {
                CommentNative.PendingExceptions.SetPendingException(new System.IO.IOException(message, CommentNative.PendingExceptions.TakePendingException()));
            }
            private static void SetPendingNullReferenceException(string message) {
                CommentNative.PendingExceptions.SetPendingException(new System.NullReferenceException(message, CommentNative.PendingExceptions.TakePendingException()));
            }
            private static void SetPendingOutOfMemoryException(string message) {
                CommentNative.PendingExceptions.SetPendingException(new System.OutOfMemoryException(message, CommentNative.PendingExceptions.TakePendingException()));
            }
            private static void SetPendingOverflowException(string message) {
                CommentNative.PendingExceptions.SetPendingException(new System.OverflowException(message, CommentNative.PendingExceptions.TakePendingException()));
            }
            private static void SetPendingSystemException(string message) {
                CommentNative.PendingExceptions.SetPendingException(new System.SystemException(message, CommentNative.PendingExceptions.TakePendingException()));
            }
            private static void SetPendingArgumentException(string message, string paramName) {
                CommentNative.PendingExceptions.SetPendingException(new System.ArgumentException(message, paramName, CommentNative.PendingExceptions.TakePendingException()));
            }
            private static void SetPendingArgumentNullException(string message, string paramName) {
                System.Exception inner = CommentNative.PendingExceptions.TakePendingException();
                if (inner != null) {
                    message = string.Concat(message, (string)Resources2.StringTable.GetString(89954), inner.Message);
                }
                CommentNative.PendingExceptions.SetPendingException(new System.ArgumentNullException(paramName, message));
            }
            private static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
                System.Exception inner = CommentNative.PendingExceptions.TakePendingException();
                if (inner != null) {
                    message = string.Concat(message, (string)Resources2.StringTable.GetString(89954), inner.Message);
                }
                CommentNative.PendingExceptions.SetPendingException(new System.ArgumentOutOfRangeException(paramName, message));
            }
            static ExceptionHelper() {
                applicationDelegate = new CommentNative.ExceptionHelper.ExceptionCallback(SetPendingApplicationException);
                arithmeticDelegate = new CommentNative.ExceptionHelper.ExceptionCallback(SetPendingArithmeticException);
                divideByZeroDelegate = new CommentNative.ExceptionHelper.ExceptionCallback(SetPendingDivideByZeroException);
                indexOutOfRangeDelegate = new CommentNative.ExceptionHelper.ExceptionCallback(SetPendingIndexOutOfRangeException);
                invalidCastDelegate = new CommentNative.ExceptionHelper.ExceptionCallback(SetPendingInvalidCastException);
                invalidOperationDelegate = new CommentNative.ExceptionHelper.ExceptionCallback(SetPendingInvalidOperationException);
                ioDelegate = new CommentNative.ExceptionHelper.ExceptionCallback(SetPendingIOException);
                nullReferenceDelegate = new CommentNative.ExceptionHelper.ExceptionCallback(SetPendingNullReferenceException);
                outOfMemoryDelegate = new CommentNative.ExceptionHelper.ExceptionCallback(SetPendingOutOfMemoryException);
                overflowDelegate = new CommentNative.ExceptionHelper.ExceptionCallback(SetPendingOverflowException);
                systemDelegate = new CommentNative.ExceptionHelper.ExceptionCallback(SetPendingSystemException);
                argumentDelegate = new CommentNative.ExceptionHelper.ArgumentExceptionCallback(SetPendingArgumentException);
                argumentNullDelegate = new CommentNative.ExceptionHelper.ArgumentExceptionCallback(SetPendingArgumentNullException);
                argumentOutOfRangeDelegate = new CommentNative.ExceptionHelper.ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);
                SWIGRegisterExceptionCallbacks_BIMcollab_Comment(applicationDelegate, arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);
                SWIGRegisterExceptionArgumentCallbacks_BIMcollab_Comment(argumentDelegate, argumentNullDelegate, argumentOutOfRangeDelegate);
            }
            public delegate void ArgumentExceptionCallback(string message, string paramName);
            public delegate void ExceptionCallback(string message);
        }
        public class PendingExceptions {
            [System.ThreadStatic]
            private static System.Exception pendingException;
            private static int numExceptionsPending;
            public static bool Pending {
                get {
                    bool pending = false;
                    if (numExceptionsPending > 0 && pendingException != null) {
                        pending = true;
                    }
                    return pending;
                }
            }
            public static void SetPendingException(object e) {
                if (pendingException != null) {
                    throw new System.ApplicationException(string.Concat((string)Resources2.StringTable.GetString(89994), pendingException.ToString(), (string)Resources2.StringTable.GetString(90174)), (System.Exception)e);
                }
                pendingException = (System.Exception)e;
                System.Type lockType = System.Type.GetTypeFromHandle(App.Metadata.MetadataTokenResolver.GetTypeHandle(33554630));
                lock (lockType) {
                    numExceptionsPending++;
                }
            }
            public static System.Exception TakePendingException() {
                System.Exception e = null;
                if (numExceptionsPending > 0 && pendingException != null) {
                    e = pendingException;
                    pendingException = null;
                    System.Type lockType = System.Type.GetTypeFromHandle(App.Metadata.MetadataTokenResolver.GetTypeHandle(33554630));
                    lock (lockType) {
                        numExceptionsPending--;
                    }
                }
                return e;
            }
        }
        protected class StringHelper {
            private static CommentNative.StringHelper.StringCallback stringDelegate;
            [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "SWIGRegisterStringCallback_BIMcollab_Comment", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
            public static extern void SWIGRegisterStringCallback_BIMcollab_Comment(CommentNative.StringHelper.StringCallback p0);
            private static string CreateString(string cString) {
                return cString;
            }
            static StringHelper() {
                stringDelegate = new CommentNative.StringHelper.StringCallback(CreateString);
                SWIGRegisterStringCallback_BIMcollab_Comment(stringDelegate);
            }
            public delegate string StringCallback(string message);
        }
        protected class WStringHelper {
            private static CommentNative.WStringHelper.WStringCallback wstringDelegate;
            [System.Runtime.InteropServices.DllImport("BIMcollab_csx", EntryPoint = "SWIGRegisterWStringCallback_BIMcollab_Comment", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
            public static extern void SWIGRegisterWStringCallback_BIMcollab_Comment(CommentNative.WStringHelper.WStringCallback p0);
            private static string CreateWString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] System.IntPtr cString) {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(cString);
            }
            static WStringHelper() {
                wstringDelegate = new CommentNative.WStringHelper.WStringCallback(CreateWString);
                SWIGRegisterWStringCallback_BIMcollab_Comment(wstringDelegate);
            }
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
            public delegate string WStringCallback(System.IntPtr message);
        }
    }
}
