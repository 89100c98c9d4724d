/*
 * Wraps a pointer to a native avatar and forwards each query to AvatarNativeMethods with the
 * stored handle. The constructor records the pointer and whether this wrapper owns it. Dispose
 * frees the native object only when it is owned, then zeroes the handle. Native memory is released
 * only through Dispose.
 */
using System;
using System.Runtime.InteropServices;
using Avatar.Interop;

namespace Interop.Wrappers.Avatars
{
    /// <summary>
    /// Managed wrapper around a native avatar image.
    /// </summary>
    internal class AvatarProxy : IDisposable
    {
        /// <summary>
        /// HandleRef keeps this wrapper reachable until each native call that receives the handle
        /// returns.
        /// </summary>
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal AvatarProxy(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// A null argument yields a zero handle, and any type other than AvatarProxy throws on the
        /// cast.
        /// </summary>
        internal static HandleRef GetNativeHandle(object obj)
        {
            if (obj != null)
                return ((AvatarProxy)obj).swigCPtr;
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
                        // Cleared before the delete so that a second Dispose cannot free the same
                        // native object twice.
                        swigCMemOwn = false;
                        AvatarNativeMethods.DeleteBCAvatar(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
            }
        }

        public void WriteData(byte[] buffer, uint size)
        {
            AvatarNativeMethods.GetImageBuffer(swigCPtr, buffer, size);
        }

        public uint ReadLength()
        {
            return AvatarNativeMethods.GetImageSize(swigCPtr);
        }

        public bool IsEnabled()
        {
            return AvatarNativeMethods.HasImage(swigCPtr);
        }

        public AvatarType GetAvatarType()
        {
            return (AvatarType)AvatarNativeMethods.GetAvatarType(swigCPtr);
        }

        public bool IsActive()
        {
            return AvatarNativeMethods.IsLoaded(swigCPtr);
        }
    }
}
