/*
 * Wraps a pointer to a native object in a disposable managed object. The constructor initializes
 * the native runtime, registers the instance with TrackInstance, and stores the pointer in a
 * HandleRef. Dispose works under a lock on the instance. It deletes the native object only when
 * this wrapper owns it, then zeroes the handle so the delete never runs twice. The name getter and
 * setter pass the handle to NativeBindings, and the setter rethrows any pending native exception.
 */
namespace NativeInterop {
    internal partial class NativeObject : System.IDisposable {
        private System.Runtime.InteropServices.HandleRef swigCPtr;
        /// <summary>
        /// True when this wrapper must free the native object; Dispose clears it before deleting.
        /// </summary>
        protected bool swigCMemOwn;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal NativeObject(System.IntPtr cPtr, bool cMemoryOwn) {
            InitializeRuntime();
            TrackInstance(this);
            swigCMemOwn = cMemoryOwn;
            // HandleRef ties cPtr to this wrapper, keeping the wrapper reachable while a native
            // call uses the handle.
            swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Runtime.InteropServices.HandleRef GetNativeHandle(object obj) {
            // A null argument yields a zero handle with no wrapper; a non-null argument that is
            // not a NativeObject makes the cast throw.
            if (obj != null) {
                return ((NativeObject)obj).swigCPtr;
            }
            return new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Dispose() {
            lock (this) {
                // A zero handle means nothing is left to release; a handle that is not owned is
                // only cleared, and its native object stays alive.
                if (IsHandleDifferent(swigCPtr.Handle, System.IntPtr.Zero)) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        NativeBindings.DeleteNativeObject(swigCPtr);
                    }
                    swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
                }
                // Runs on every call, including after the handle was already cleared.
                SuppressFinalization(this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetNativeName() {
            return NativeBindings.GetName(swigCPtr);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetNativeName(string value) {
            NativeBindings.SetName(swigCPtr, value);
            // The setter's failure is read from the pending-exception state right after the native
            // call, and the retrieved object is cast and thrown.
            if (HasPendingException()) {
                throw (System.Exception)TakePendingException();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime() {
            Tracking.NativeRuntime.Initialize();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object obj) {
            ((NativeObject)obj).Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsHandleDifferent(System.IntPtr left, System.IntPtr right) {
            return left != right;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuppressFinalization(object obj) {
            System.GC.SuppressFinalize(obj);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasPendingException() {
            return NativeBindings.PendingException.Pending;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TakePendingException() {
            return NativeBindings.PendingException.Retrieve();
        }
    }
}
