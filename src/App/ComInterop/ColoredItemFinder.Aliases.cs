using System.Collections.Generic;
using Autodesk.Navisworks.Api;
using BCF_Manager.Navisworks.Utils;

namespace App.ComInterop
{
    internal partial class ColoredItemFinder
    {
        public static bool FindModelItem(string ifcGuid, List<ModelCacheEntry> cache, out List<ModelItem> items) => FindItemsByIfcGuid(ifcGuid, cache, out items);
        internal static System.Guid ConvertIfcGUIDToGuid(object ifcGuid) => IfcGuidSearchState.ParseIfcGuid(ifcGuid);
        internal static object CombinePath(object c, object e) => System.IO.Path.Combine((string)c, (string)e);
        internal static object GetNodeDirection(object c) => GetNodeData(c);
        internal static void ResetCache() => App.Startup.StartupHelper.WarmUp();
        internal static int GetCount(object list) => ((List<ModelCacheEntry>)list).Count;
        internal static object GetGuids(object entry) => ((ModelCacheEntry)entry).GUIDs;
        internal static object GetIndices(object entry) => ((ModelCacheEntry)entry).Indices;
    }
}
