// Stand-in for the host viewer's COM type library: the interfaces that the embedded interop
// types of the plug-in (src/Autodesk/Navisworks/Api/Interop/ComApi) name but do not declare, and
// the ones the plug-in calls directly. Only the members the plug-in calls are declared; the host
// stand-in implements them.
using System.Collections;
using System.Runtime.InteropServices;

namespace Autodesk.Navisworks.Api.Interop.ComApi
{
    /// <summary>
    /// Takes the place of the framework's TypeIdentifier attribute for the embedded types in this
    /// namespace (name lookup finds it first), so that they compile as ordinary types that the
    /// plug-in and the host stand-in can both reference, instead of local no-PIA copies.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Interface | System.AttributeTargets.Enum)]
    internal sealed class TypeIdentifierAttribute : System.Attribute
    {
        public TypeIdentifierAttribute() { }
        public TypeIdentifierAttribute(string scope, string identifier) { }
    }

    [Guid("7CA0D661-EAFF-11D4-A066-00B0D011BBC8"), ComImport]
    public interface InwBase
    {
        string ObjectName { get; }
    }

    [Guid("7CA0D662-EAFF-11D4-A066-00B0D011BBC8"), ComImport]
    public interface InwCollBase : InwBase
    {
        [DispId(1)]
        int Count { get; }
    }

    [Guid("70B97F15-34BB-11D5-A06A-00B0D011BBC8"), ComImport]
    public interface InwClashTestsColl : InwCollBase
    {
        [DispId(0)]
        object this[object index] { get; }
        [DispId(-4)]
        IEnumerator GetEnumerator();
    }

    /// <summary>Indices start at 1.</summary>
    [Guid("9DDD7B91-ABDB-11D4-A05E-00B0D011BBC8"), ComImport]
    public interface InwClippingPlaneColl : InwCollBase
    {
        [DispId(0)]
        object this[object index] { get; }
    }

    [Guid("9DDD7B94-ABDB-11D4-A05E-00B0D011BBC8"), ComImport]
    public interface InwClippingPlaneColl2 : InwClippingPlaneColl
    {
        /// <summary>Makes sure planes 1 to count exist.</summary>
        void CreatePlane(int count);
    }

    [Guid("9DDD7B92-ABDB-11D4-A05E-00B0D011BBC8"), ComImport]
    public interface InwNvViewPoint : InwBase
    {
        InwNvCamera Camera { get; }
    }

    [Guid("9DDD7B95-ABDB-11D4-A05E-00B0D011BBC8"), ComImport]
    public interface InwNvCamera : InwBase
    {
        InwLPos3f Position { get; }
        InwLVec3f GetViewDir();
        InwLVec3f GetUpVector();
    }

    [Guid("9DDD7B96-ABDB-11D4-A05E-00B0D011BBC8"), ComImport]
    public interface InwLPos3f : InwBase
    {
        double data1 { get; }
        double data2 { get; }
        double data3 { get; }
    }

    [Guid("9DDD7B97-ABDB-11D4-A05E-00B0D011BBC8"), ComImport]
    public interface InwLVec3f : InwBase
    {
        double data1 { get; }
        double data2 { get; }
        double data3 { get; }
    }

    [Guid("9DDD7B98-ABDB-11D4-A05E-00B0D011BBC8"), ComImport]
    public interface InwLUnitVec3f : InwBase
    {
        double data1 { get; }
        double data2 { get; }
        double data3 { get; }
        void SetValue(double x, double y, double z);
    }

    /// <summary>The plane of points p with normal·p = distance.</summary>
    [Guid("9DDD7B99-ABDB-11D4-A05E-00B0D011BBC8"), ComImport]
    public interface InwLPlane3f : InwBase
    {
        void SetValue(InwLUnitVec3f normal, double distance);
        int distance();
        InwLUnitVec3f GetNormal();
    }

    [Guid("9DDD7B9A-ABDB-11D4-A05E-00B0D011BBC8"), ComImport]
    public interface InwOaClipPlane : InwBase
    {
        bool Enabled { get; set; }
        InwLPlane3f Plane { get; set; }
        nwEClipPlaneAlignment Alignment { get; set; }
    }

    [Guid("7CA0D663-EAFF-11D4-A066-00B0D011BBC8"), ComImport]
    public interface InwOaAttribute : InwBase
    {
        string ClassName { get; }
    }

    [Guid("7CA0D664-EAFF-11D4-A066-00B0D011BBC8"), ComImport]
    public interface InwOaProperty : InwBase
    {
        string name { get; }
        object value { get; set; }
    }

    [Guid("7CA0D665-EAFF-11D4-A066-00B0D011BBC8"), ComImport]
    public interface InwOaNode : InwBase
    {
        string ClassName { get; }
        InwNodeAttributesColl Attributes();
    }

    [Guid("7CA0D667-EAFF-11D4-A066-00B0D011BBC8"), ComImport]
    public interface InwNodeAttributesColl : InwCollBase
    {
        [DispId(-4)]
        IEnumerator GetEnumerator();
    }

    [Guid("7CA0D668-EAFF-11D4-A066-00B0D011BBC8"), ComImport]
    public interface InwOaPath : InwBase
    {
        InwPathNodesColl Nodes();
    }

    [Guid("9DDD7B93-ABDB-11D4-A05E-00B0D011BBC8"), ComImport]
    public interface InwOpSavedView : InwBase
    {
    }

    [Guid("7CA0D669-EAFF-11D4-A066-00B0D011BBC8"), ComImport]
    public interface InwOpSelection : InwBase
    {
    }

    [Guid("6B9410B1-3F3E-455C-A9DC-C17670B64362"), ComImport]
    public interface InwOpState9 : InwBase
    {
    }
}
