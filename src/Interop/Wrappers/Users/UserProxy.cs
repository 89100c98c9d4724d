/*
 * Wraps a native user approval entry whose user and approval flag are read and written through
 * NativeUserApi on every access, with no managed copy kept. The constructor records the pointer
 * and its ownership. Dispose frees the entry only when it is owned and zeroes the handle. Native
 * memory is released only through Dispose.
 */
using System;
using System.Runtime.InteropServices;
using MarkupModels;
using Q6mkvNc3xL3YyDj4r4o;

namespace Interop.Wrappers.Users
{
    /// <summary>
    /// Managed wrapper around a native user approval entry.
    /// </summary>
    internal class UserProxy : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal UserProxy(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef GetNativeHandle(object obj)
        {
            if (obj != null)
                return ((UserProxy)obj).swigCPtr;
            return new HandleRef(null, IntPtr.Zero);
        }

        public virtual void Dispose()
        {
            lock (this)
            {
                if (swigCPtr.Handle != IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        swigCMemOwn = false;
                        // Reached only while the entry is owned, and the flag was cleared just
                        // above, so this runs at most once.
                        NativeUserApi.YS4MgADCPq(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
            }
        }

        public UserRecord m_pUser
        {
            get
            {
                IntPtr cPtr = NativeUserApi.nEMMTZLGJ8(swigCPtr);
                // A zero pointer from native code is returned as null.
                if (cPtr == IntPtr.Zero)
                    return null;
                // Each read builds a new non-owning UserRecord, so disposing it leaves the entry's
                // user intact.
                return new UserRecord(cPtr, false);
            }
            set
            {
                NativeUserApi.LgZMQIfjI1(swigCPtr, UserRecord.cK5uzFK1wQ(value));
            }
        }

        public bool m_hasApproved
        {
            get
            {
                return NativeUserApi.pWwMDwT52y(swigCPtr);
            }
            set
            {
                NativeUserApi.rrmMoJq1CN(swigCPtr, value);
            }
        }
    }
}
