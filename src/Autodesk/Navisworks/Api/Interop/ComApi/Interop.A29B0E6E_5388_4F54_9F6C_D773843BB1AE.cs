/*
 * Declares the COM enums and interfaces through which managed code drives the Navisworks object
 * model. InwOpState10 is the entry point: it hands out plugin and saved-view collections, the
 * current view, new objects from ObjectFactory, rendered pictures and IO-plugin exports, and the
 * other interfaces carry views, clash results and properties back. Every type is marked
 * TypeIdentifier or ComImport, so calls go through COM marshalling and not through managed code.
 * Strings cross as BSTR and object references as COM interface pointers. Loosely typed values
 * cross as VARIANTs that arrive as object and must be cast by the caller.
 */
namespace Autodesk.Navisworks.Api.Interop.ComApi
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// TypeIdentifier ties this local enum to the same-named type in the given scope, so the
    /// runtime treats matching declarations in other assemblies as one type.
    /// </summary>
    [TypeIdentifier("081588A5-0B59-50F5-8F54-2CC6167A131B", "Autodesk.Navisworks.Api.Interop.ComApi.nwEClipPlaneAlignment")]
    public enum nwEClipPlaneAlignment
    {
        eAlignment_NONE = 0,
        eAlignment_VIEW = 1,
        eAlignment_BACK = 2,
        eAlignment_FRONT = 3,
        eAlignment_LEFT = 4,
        eAlignment_RIGHT = 5,
        eAlignment_TOP = 6,
        eAlignment_BOTTOM = 7
    }

    /// <summary>
    /// DriveIOPlugin returns this; only eExport_OK (0) is success, and every other member is a
    /// nonzero failure or non-result.
    /// </summary>
    [TypeIdentifier("081588A5-0B59-50F5-8F54-2CC6167A131B", "Autodesk.Navisworks.Api.Interop.ComApi.nwEExportStatus")]
    public enum nwEExportStatus
    {
        eExport_OK = 0,
        eExport_CANT_OPEN = 1,
        eExport_NO_ROOM = 2,
        eExport_FAIL = 3,
        eExport_UNIMPLEMENTED = 4,
        eExport_CANCELED = 5,
        eExport_NA = 6
    }

    /// <summary>
    /// Passed to ObjectFactory to choose what kind of object it creates; the values run 0 to 41
    /// with no gaps, and 0 is reserved.
    /// </summary>
    [TypeIdentifier("081588A5-0B59-50F5-8F54-2CC6167A131B", "Autodesk.Navisworks.Api.Interop.ComApi.nwEObjectType")]
    public enum nwEObjectType
    {
        eObjectType_Reserved = 0,
        eObjectType_nwLBox3f = 1,
        eObjectType_nwLPos3f = 2,
        eObjectType_nwLVec3f = 3,
        eObjectType_nwNvViewPoint = 4,
        eObjectType_nwNvCamera = 5,
        eObjectType_nwOpAnimView = 6,
        eObjectType_nwOpAnonView = 7,
        eObjectType_nwOpComment = 8,
        eObjectType_nwOpCutView = 9,
        eObjectType_nwOpFolderView = 10,
        eObjectType_nwOpView = 11,
        eObjectType_nwLRotation3f = 12,
        eObjectType_nwOaClipPlane = 13,
        eObjectType_nwLUnitVec3f = 14,
        eObjectType_nwLPlane3f = 15,
        eObjectType_nwOpSelectionSet = 16,
        eObjectType_nwOaPath = 17,
        eObjectType_nwOpSelection = 18,
        eObjectType_nwOclClashTest = 19,
        eObjectType_nwOaProperty = 20,
        eObjectType_nwOaSpotLight = 21,
        eObjectType_nwOaPointLight = 22,
        eObjectType_nwOaDistantLight = 23,
        eObjectType_nwLTransform3f = 24,
        eObjectType_nwOaNat64Attribute = 25,
        eObjectType_nwOaNameAttribute = 26,
        eObjectType_nwOaTextAttribute = 27,
        eObjectType_nwOaURLAttribute = 28,
        eObjectType_nwOaMaterial = 29,
        eObjectType_nwOaPropertyAttribute = 30,
        eObjectType_nwOpFind = 31,
        eObjectType_nwOpFindCondition = 32,
        eObjectType_nwOpFindSpec = 33,
        eObjectType_nwOpUserSelectionTreeSpec = 34,
        eObjectType_nwOpUserFindSpec = 35,
        eObjectType_nwURL = 36,
        eObjectType_nwURLOverride = 37,
        eObjectType_nwSmartTagsOpts = 38,
        eObjectType_nwOaPropertyVec = 39,
        eObjectType_nwOaPublishAttribute = 40,
        eObjectType_nwOpSelectionSetFolder = 41
    }

    /// <summary>
    /// DefaultMember("Item") makes Item the default member for late-bound access; the collection
    /// basics come from InwCollBase.
    /// </summary>
    [Guid("8814BDBE-487E-11D5-A06C-00B0D011BBC8"), DefaultMember("Item"), TypeIdentifier, ComImport]
    public interface InwOaPropertyColl : InwCollBase
    {
        /// <summary>
        /// Dispatch id -4 is the standard new-enumerator id, and the custom marshaler wraps the COM
        /// variant enumerator as an IEnumerator, so foreach can walk the properties.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        IEnumerator GetEnumerator();
    }

    [Guid("7CA0D666-EAFF-11D4-A066-00B0D011BBC8"), DefaultMember("Item"), TypeIdentifier, ComImport]
    public interface InwPathNodesColl : InwCollBase
    {
        /// <summary>
        /// Same enumerator marshalling as InwOaPropertyColl, here over path nodes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        IEnumerator GetEnumerator();
    }

    [Guid("D74F889B-01BA-11D5-A066-00B0D011BBC8"), TypeIdentifier, DefaultMember("Item"), ComImport]
    public interface InwPluginsColl : InwCollBase
    {
        /// <summary>
        /// Same enumerator marshalling, over the host's plugins.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        IEnumerator GetEnumerator();
    }

    [Guid("70B97F16-34BB-11D5-A06A-00B0D011BBC8"), TypeIdentifier, ComImport]
    public interface InwTestResultsColl : InwCollBase
    {
        /// <summary>
        /// Dispatch id 0 makes this the default value member; the index goes in as a VARIANT, so it
        /// can be a number or another variant type, and each item comes back as a VARIANT boxed in
        /// object.
        /// </summary>
        [IndexerName("Item"), DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object vIndex] { [DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }

    [Guid("9DDD7B8A-ABDB-11D4-A05E-00B0D011BBC8"), TypeIdentifier, DefaultMember("Item"), ComImport]
    public interface InwSavedViewsColl : InwCollBase
    {
        /// <summary>
        /// Removes the entry at the end of the collection; Last reads that entry without removing
        /// it.
        /// </summary>
        [DispId(0x60020007)]
        void RemoveLast();
        /// <summary>
        /// The new view is passed as a bare IUnknown pointer, so any COM object can be handed in
        /// and the COM side decides whether it accepts it.
        /// </summary>
        [DispId(0x6002000a)]
        void Add([In, MarshalAs(UnmanagedType.IUnknown)] object p_newVal);
        [DispId(0x6002000b)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Last();
    }

    [Guid("F582B9F1-E56B-4CFF-912C-1A0461811A65"), TypeIdentifier, ComImport]
    public interface InwOaPropertyVec : InwBase
    {
        /// <summary>
        /// Returns the properties as an InwOaPropertyColl, which can be enumerated with foreach.
        /// </summary>
        [DispId(0x60030000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        InwOaPropertyColl Properties();
    }

    [Guid("70B97F14-34BB-11D5-A06A-00B0D011BBC8"), ComImport, TypeIdentifier]
    public interface InwOclClashTest : InwBase
    {
        /// <summary>
        /// Results come back as InwTestResultsColl, whose indexer yields each entry as object for
        /// casting, for example to InwOclTestResult.
        /// </summary>
        [DispId(0x60030003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        InwTestResultsColl results();
    }

    [Guid("70B97F17-34BB-11D5-A06A-00B0D011BBC8"), TypeIdentifier, ComImport]
    public interface InwOclTestResult : InwBase
    {
        /// <summary>
        /// Readable and writable viewpoint tied to this result.
        /// </summary>
        [DispId(0x60030010)]
        InwNvViewPoint ViewPoint { [DispId(0x60030010)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(0x60030010)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60030014)]
        [return: MarshalAs(UnmanagedType.Interface)]
        InwNvViewPoint GetSuitableViewPoint();
    }

    [Guid("9DDD7BA0-ABDB-11D4-A05E-00B0D011BBC8"), TypeIdentifier, ComImport]
    public interface InwOpAnonView : InwBase
    {
        /// <summary>
        /// The view's camera viewpoint, readable and writable through the same dispatch id.
        /// </summary>
        [DispId(0x60030000)]
        InwNvViewPoint ViewPoint { [DispId(0x60030000)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(0x60030000)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60030002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        InwClippingPlaneColl ClippingPlanes();
    }

    [Guid("C8937FED-0E5C-11D5-A067-00B0D011BBC8"), ComImport, TypeIdentifier]
    public interface InwOpClashElement : InwBase
    {
        /// <summary>
        /// Gives access to the clash tests, each of which exposes its own results.
        /// </summary>
        [DispId(0x60030003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        InwClashTestsColl Tests();
    }

    /// <summary>
    /// Extends InwOpState9 with the editing, view, picture and plugin members used here.
    /// </summary>
    [Guid("6B9410B2-3F3E-455C-A9DC-C17670B64362"), TypeIdentifier, ComImport]
    public interface InwOpState10 : InwOpState9
    {
        [DispId(0x60030006)]
        [return: MarshalAs(UnmanagedType.Interface)]
        InwPluginsColl Plugins();
        [DispId(0x60030007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        InwSavedViewsColl SavedViews();
        /// <summary>
        /// Declared as a pair with EndEdit; the name is passed as a BSTR.
        /// </summary>
        [DispId(0x6003000d)]
        void BeginEdit([In, MarshalAs(UnmanagedType.BStr)] string name);
        [DispId(0x6003000e)]
        void EndEdit();
        /// <summary>
        /// eType picks the object kind from nwEObjectType; the two reserved VARIANT arguments are
        /// Optional and can be left out. The result is a VARIANT as object and must be cast to the
        /// matching interface, for example nwEObjectType.eObjectType_nwOpView to InwOpView.
        /// </summary>
        [DispId(0x6003000f)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ObjectFactory([In] nwEObjectType eType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ovReserved1, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ovReserved2);
        /// <summary>
        /// Current view as an InwOpAnonView; it can be read and also replaced.
        /// </summary>
        [DispId(0x60030010)]
        InwOpAnonView CurrentView { [DispId(0x60030010)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(0x60030010)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60030018)]
        void ZoomInCurViewOnSel([In, MarshalAs(UnmanagedType.Interface)] InwOpSelection selection);
        [DispId(0x60030027)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object CreatePicture([In, MarshalAs(UnmanagedType.Interface)] InwOpAnonView anonview, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ovNumPasses, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vWidth, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ovHeight);
        /// <summary>
        /// Takes an InwOpView, for example one built through ObjectFactory or read from SavedViews.
        /// </summary>
        [DispId(0x6003003b)]
        void ApplyView([In, MarshalAs(UnmanagedType.Interface)] InwOpView view);
        [DispId(0x60050002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        InwOaPropertyVec GetAttributeProperties([In, MarshalAs(UnmanagedType.Interface)] InwOaAttribute p_attribute);
        [DispId(0x60060003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        InwOaPropertyVec GetIOPluginOptions([In, MarshalAs(UnmanagedType.BStr)] string internal_name);
        /// <summary>
        /// Runs the named IO plugin on filename with the given options, which can be the vector
        /// from GetIOPluginOptions for the same name; success is eExport_OK, anything else means
        /// the export did not complete.
        /// </summary>
        [DispId(0x60060004)]
        nwEExportStatus DriveIOPlugin([In, MarshalAs(UnmanagedType.BStr)] string internal_name, [In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.Interface)] InwOaPropertyVec opts);
    }

    /// <summary>
    /// Named saved view built on InwOpSavedView, holding an InwOpAnonView and two switches for
    /// whether hide and material attributes are applied.
    /// </summary>
    [Guid("9DDD7B8E-ABDB-11D4-A05E-00B0D011BBC8"), TypeIdentifier, ComImport]
    public interface InwOpView : InwOpSavedView
    {
        [DispId(0x60030000)]
        string name { [DispId(0x60030000)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x60030000)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x60040000)]
        InwOpAnonView anonview { [DispId(0x60040000)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(0x60040000)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60040002)]
        bool ApplyHideAttribs { [DispId(0x60040002)] get; [DispId(0x60040002)] [param: In] set; }
        [DispId(0x60040004)]
        bool ApplyMaterialAttribs { [DispId(0x60040004)] get; [DispId(0x60040004)] set; }
    }
}
