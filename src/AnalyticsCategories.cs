/*
 * Holds a native pointer for an analytics-categories object and releases it on demand, and
 * separately exposes a set of static string properties whose values come from AnalyticsInterop.
 * The internal constructor records the pointer and whether this wrapper owns it. GetHandle hands
 * that pointer back to interop calls. Dispose deletes the native object at most once, only when it
 * is owned, and then zeroes the pointer. The static getters need no instance: each read calls its
 * own interop getter and returns that string unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BimcollabAnalytics;

public class AnalyticsCategories : IDisposable
{
    /// <summary>
    /// Pairs this wrapper with its native pointer; as a HandleRef it keeps this object from being
    /// collected while an interop call that receives it is running. A zero pointer means the
    /// wrapper no longer refers to a native object.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True while this wrapper is responsible for deleting the native object; false for a borrowed
    /// pointer, in which case Dispose only forgets the pointer.
    /// </summary>
    protected bool swigCMemOwn;

    [method: MethodImpl(MethodImplOptions.NoInlining)]
    internal AnalyticsCategories(IntPtr cPtr, bool cMemoryOwn)
    {
        this.swigCMemOwn = cMemoryOwn;
        // A zero cPtr gives a wrapper whose Dispose does no native work, because the zero check in
        // Dispose skips the delete.
        this.swigCPtr = new HandleRef((object) this, cPtr);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static HandleRef GetHandle(object c)
    {
        // A null argument yields a zero-pointer HandleRef, so the interop side receives a null
        // pointer; a non-null argument that is not an AnalyticsCategories throws
        // InvalidCastException.
        return c == null ? new HandleRef((object) null, IntPtr.Zero) : ((AnalyticsCategories) c).swigCPtr;
    }

    [method: MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Dispose()
    {
        // Locking serializes concurrent Dispose calls, so two threads cannot both pass the checks
        // below and delete the same native object twice.
        lock (this)
        {
            if (this.swigCPtr.Handle != IntPtr.Zero)
            {
                if (this.swigCMemOwn)
                {
                    // The flag is cleared before the delete, so a repeated Dispose on the same
                    // thread, which the lock does not block, finds it false and skips a second
                    // delete.
                    this.swigCMemOwn = false;
                    AnalyticsInterop.CSharp_delete_AnalyticsCategories(this.swigCPtr);
                }
                // The pointer is zeroed whether or not it was owned; afterwards GetHandle returns
                // a zero pointer for this object and further Dispose calls do nothing native.
                this.swigCPtr = new HandleRef((object) null, IntPtr.Zero);
            }
            // Runs on every Dispose, even when the pointer was already zero, so no finalizer runs
            // for this object after an explicit Dispose.
            GC.SuppressFinalize((object) this);
        }
    }

    /// <summary>
    /// Being static, these getters work without an instance and are unaffected by Dispose, which
    /// touches only the instance pointer.
    /// </summary>
    public static string MyView
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Nothing is cached: each read of this or any sibling property makes a fresh interop
            // call and returns its string as given.
            return AnalyticsInterop.CSharp_AnalyticsCategories_MyView_get();
        }
    }

    public static string File
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Inside this class the simple name File binds to this property, so file APIs here
            // must be written with a qualified name starting from global::System.
            return AnalyticsInterop.CSharp_AnalyticsCategories_File_get();
        }
    }

    public static string BIMcollab
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_BIMcollab_get();
        }
    }

    public static string Model
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Model_get();
        }
    }

    public static string Properties
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Properties_get();
        }
    }

    public static string SmartViews
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_SmartViews_get();
        }
    }

    public static string ClashRules
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_ClashRules_get();
        }
    }

    public static string ShowHide
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_ShowHide_get();
        }
    }

    public static string AnnotationProperties
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_AnnotationProperties_get();
        }
    }

    public static string ChangeColor
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_ChangeColor_get();
        }
    }

    public static string Sectioning
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Sectioning_get();
        }
    }

    public static string Navigation
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Navigation_get();
        }
    }

    public static string ThreeDWindow
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_ThreeDWindow_get();
        }
    }

    public static string Annotations
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Annotations_get();
        }
    }

    public static string ClashView
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_ClashView_get();
        }
    }

    public static string ClashGroup
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_ClashGroup_get();
        }
    }

    public static string Search
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Search_get();
        }
    }

    public static string SpaceMouse
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_SpaceMouse_get();
        }
    }

    public static string Feedback
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Feedback_get();
        }
    }

    public static string IssueManagement
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_IssueManagement_get();
        }
    }

    public static string Extra
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Extra_get();
        }
    }

    public static string Help
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Help_get();
        }
    }

    public static string Miscellaneous
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Miscellaneous_get();
        }
    }

    /// <summary>
    /// Inside this class the simple name System binds to this property rather than the namespace,
    /// so any namespace-qualified name written here needs the global:: prefix.
    /// </summary>
    public static string System
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_System_get();
        }
    }

    public static string CDE
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_CDE_get();
        }
    }

    /// <summary>
    /// The class keeps no collection of these values; each category is reachable only through its
    /// own named property.
    /// </summary>
    public static string Uncategorized
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Uncategorized_get();
        }
    }

    public static string Offline
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Offline_get();
        }
    }

    public static string IssueComments
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_IssueComments_get();
        }
    }

    public static string IssueDetails
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_IssueDetails_get();
        }
    }

    public static string Settings
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Settings_get();
        }
    }

    public static string IssueFilter
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_IssueFilter_get();
        }
    }

    public static string IssueView
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_IssueView_get();
        }
    }

    public static string RevitSpecific
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_RevitSpecific_get();
        }
    }

    public static string NavisWorksSpecific
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_NavisWorksSpecific_get();
        }
    }

    public static string TeklaSpecific
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_TeklaSpecific_get();
        }
    }

    public static string Nightshift
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Nightshift_get();
        }
    }

    public static string IDS
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_IDS_get();
        }
    }

    /// <summary>
    /// A new category here takes a new static property that forwards to its own matching
    /// AnalyticsInterop getter, in the same pattern as the properties above.
    /// </summary>
    public static string Conflicts
    {
        [method: MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return AnalyticsInterop.CSharp_AnalyticsCategories_Conflicts_get();
        }
    }
}
