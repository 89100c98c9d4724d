using System;
using System.Runtime.InteropServices;

namespace Interop.Wrappers.Metrics
{
    internal partial class MeterProxy
    {
        internal MeterProxy(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }
    }
}
