// Stands in for the parts of the module's SWIG proxies that are missing from src/: their constructors
// (which create the native object) and the small proxy types with no C# in the tree.
using System;
using System.Runtime.InteropServices;
using Interop2;

// IssueFilterProxies.cs names this namespace in a using directive; the module uses none of its types.
namespace Autodesk.Navisworks.Api.Interop.ComApi { }

public partial class IssueIndexVector
{
    public IssueIndexVector() : this(NativeMethods.new_IssueIndexVector(), true) { }
}

public partial class IDSModelIndices
{
    public IDSModelIndices() : this(NativeMethods.new_IDSModelIndices(), true) { }
}

public partial class IDSSpecificationSet
{
    public IDSSpecificationSet() : this(NativeMethods.new_IDSSpecificationSet(), true) { }
    internal static void InitializeInstance(object o) { }
}

public partial class TrackIssueFilterAnalyticsEventArgs
{
    internal TrackIssueFilterAnalyticsEventArgs(uint analyticEvent) : this(NativeMethods.new_EventArgs(analyticEvent), true) { }
    internal static void InitializeInstance(object o) { }
}

namespace Bcfm.Interop
{
    internal partial class NativeModule
    {
        internal static void InitializeInstance(object o) { }
    }
}

/// <summary>Arguments of the filter panel refresh: which parts of the panel to redraw (UIRefreshHintFlag bits).</summary>
public class RefreshIssueFilterPanelEventArgs : IDisposable
{
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal RefreshIssueFilterPanelEventArgs(IntPtr cPtr, bool cMemoryOwn)
    {
        swigCMemOwn = cMemoryOwn;
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal RefreshIssueFilterPanelEventArgs(uint hints) : this(NativeMethods.new_EventArgs(hints), true) { }

    internal static HandleRef GetCPtr(RefreshIssueFilterPanelEventArgs obj) => obj == null ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;

    public uint RefreshHints => NativeMethods.EventArgs_get(swigCPtr);

    public void Dispose()
    {
        lock (this)
        {
            if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) Handles.Free(swigCPtr);
            swigCMemOwn = false;
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
    }
}

/// <summary>SWIG opaque pointer types of the rule API (IssueFilterProxies.cs).</summary>
public class SwigOpaque
{
    private HandleRef swigCPtr;
    internal SwigOpaque(IntPtr cPtr, bool futureUse) { swigCPtr = new HandleRef(this, cPtr); }
    protected SwigOpaque() { swigCPtr = new HandleRef(null, IntPtr.Zero); }
    internal static HandleRef getCPtr(SwigOpaque obj) => obj == null ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
}

public class RuleValue : SwigOpaque { internal RuleValue(IntPtr cPtr, bool own) : base(cPtr, own) { } }
public class SWIGTYPE_p_std__vectorT_RuleValue_t : SwigOpaque { internal SWIGTYPE_p_std__vectorT_RuleValue_t(IntPtr cPtr, bool own) : base(cPtr, own) { } }
public class SWIGTYPE_p_unsigned_int : SwigOpaque { internal SWIGTYPE_p_unsigned_int(IntPtr cPtr, bool own) : base(cPtr, own) { } }

public partial class IDSToHTMLGenerator
{
    public IDSToHTMLGenerator(LocalizationMap localization) : this(NativeMethods.new_IDSToHTMLGenerator(LocalizationMap.GetCPtr(localization)), true) { }
    internal static void InitializeInstance(object o) { }
}

public partial class PropertyChangedCallback
{
    public PropertyChangedCallback() : this(NativeMethods.new_PropertyChangedCallback(), true) { SwigDirectorConnect(); }
}

public partial class PropertyChangedArgs
{
    internal PropertyChangedArgs(string propertyName) : this(NativeMethods.new_PropertyChangedArgs(propertyName), true) { }
}

public partial class IssueFilterCallback
{
    public IssueFilterCallback() : this(NativeMethods.new_IssueFilterCallback(), true) { SwigDirectorConnect(); }
}

public partial class DropdownItemPair
{
    public DropdownItemPair(uint value, string text) : this(NativeMethods.new_DropdownItemPair(value, text), true) { }
    public uint _value => first;
    public string Name => second;
    public override string ToString() => second;
}

public partial class IDSModelIndex
{
    public IDSModelIndex(int setIndex, long specificationId) : this(NativeMethods.new_IDSModelIndex(setIndex, specificationId), true) { }
}

namespace BCFMCore
{
    public partial class DNETPropertyChangedCallback
    {
        public DNETPropertyChangedCallback(PropertyUpdated callback) { _callback = callback; }
    }
}

namespace BCFMCore.IssueFilter
{
    public partial class DNETIssueFilterCallback
    {
        public DNETIssueFilterCallback(ViewUpdatedCallback callback, TrackAnalyticsCallback trackAnalytics)
        {
            _callback = callback;
            _cbTrackAnalytics = trackAnalytics;
        }
    }
}
