/*
 * Wraps a native 2D point through BimCollabPInvoke, exposing X as the primary value and Y as the
 * secondary value. Dispose, which the finalizer also calls, deletes the point only when it is
 * owned, zeroes the handle and then runs the base cleanup.
 */
using System;
using System.Runtime.InteropServices;
using BimCollabInterop3;
using Interop.Handles;

namespace Interop.Wrappers.Metrics
{
    /// <summary>
    /// Managed wrapper around a native 2D point.
    /// </summary>
    internal partial class MeterProxy : NativeWrapper
    {
        private HandleRef swigCPtr;

        internal static HandleRef GetNativeHandle3(object obj)
        {
            if (obj != null)
                return ((MeterProxy)obj).swigCPtr;
            return new HandleRef(null, IntPtr.Zero);
        }

        /// <summary>
        /// Lets an undisposed wrapper still free its native point when it is collected.
        /// </summary>
        ~MeterProxy()
        {
            Dispose();
        }

        public override void Dispose()
        {
            lock (this)
            {
                if (swigCPtr.Handle != IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        // Cleared first so that a repeated Dispose, from code or the finalizer,
                        // cannot delete the point twice.
                        swigCMemOwn = false;
                        BimCollabPInvoke.CSharp_delete_BC_2DPoint(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
                base.Dispose();
            }
        }

        public double GetPrimaryValue()
        {
            return BimCollabPInvoke.CSharp_BC_2DPoint_GetX(swigCPtr);
        }

        public double GetSecondaryValue()
        {
            return BimCollabPInvoke.CSharp_BC_2DPoint_GetY(swigCPtr);
        }
    }
}
