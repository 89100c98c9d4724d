using System;
using System.Runtime.InteropServices;
using BimCollabInterop2;

namespace Interop.Wrappers.Measurements
{
    internal partial class GaugeProxy
    {
        internal GaugeProxy(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        public GaugeProxy(double x, double y, double z) : this(Point3DInterop.CSharp_new_BC_3DPoint(x, y, z), true)
        {
        }
    }
}
