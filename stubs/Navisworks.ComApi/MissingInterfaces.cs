// Stand-in for the host viewer's COM type library: the interfaces that the embedded interop
// types of the plug-in (src/Autodesk/Navisworks/Api/Interop/ComApi) name but do not declare.
// Only the members the plug-in calls are declared; the host stand-in implements them.
using System.Collections;
using System.Runtime.InteropServices;

namespace Autodesk.Navisworks.Api.Interop.ComApi
{
    [Guid("7CA0D661-EAFF-11D4-A066-00B0D011BBC8"), ComImport]
    public interface InwBase
    {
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
        [DispId(-4)]
        IEnumerator GetEnumerator();
    }

    [Guid("9DDD7B91-ABDB-11D4-A05E-00B0D011BBC8"), ComImport]
    public interface InwClippingPlaneColl : InwCollBase
    {
    }

    [Guid("9DDD7B92-ABDB-11D4-A05E-00B0D011BBC8"), ComImport]
    public interface InwNvViewPoint : InwBase
    {
    }

    [Guid("7CA0D663-EAFF-11D4-A066-00B0D011BBC8"), ComImport]
    public interface InwOaAttribute : InwBase
    {
    }

    [Guid("9DDD7B93-ABDB-11D4-A05E-00B0D011BBC8"), ComImport]
    public interface InwOpSavedView : InwBase
    {
    }

    [Guid("7CA0D664-EAFF-11D4-A066-00B0D011BBC8"), ComImport]
    public interface InwOpSelection : InwBase
    {
    }

    [Guid("6B9410B1-3F3E-455C-A9DC-C17670B64362"), ComImport]
    public interface InwOpState9 : InwBase
    {
    }
}
