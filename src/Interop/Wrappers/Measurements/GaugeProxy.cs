/*
 * Wraps a native 3D point and reads its three coordinates through Point3DInterop, exposing X, Y
 * and Z as the current, maximum and average levels. The finalizer and an explicit Dispose run the
 * same cleanup, which deletes the point only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;
using BimCollabInterop2;
using Interop.Handles;

namespace Interop.Wrappers.Measurements
{
    /// <summary>
    /// Managed wrapper around a native 3D point.
    /// </summary>
    internal partial class GaugeProxy : NativeWrapper
    {
        private HandleRef swigCPtr;

        internal static HandleRef GetNativeHandle2(object obj)
        {
            if (obj != null)
                return ((GaugeProxy)obj).swigCPtr;
            return new HandleRef(null, IntPtr.Zero);
        }

        /// <summary>
        /// Frees the native point when an undisposed wrapper is collected.
        /// </summary>
        ~GaugeProxy()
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
                        swigCMemOwn = false;
                        Point3DInterop.CSharp_delete_BC_3DPoint(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
                // The base cleanup runs only after this class has released its own handle.
                base.Dispose();
            }
        }

        public double GetCurrentLevel()
        {
            return Point3DInterop.CSharp_BC_3DPoint_GetX(swigCPtr);
        }

        public double GetMaxLevel()
        {
            return Point3DInterop.CSharp_BC_3DPoint_GetY(swigCPtr);
        }

        public double GetAverageLevel()
        {
            return Point3DInterop.CSharp_BC_3DPoint_GetZ(swigCPtr);
        }
    }
}
