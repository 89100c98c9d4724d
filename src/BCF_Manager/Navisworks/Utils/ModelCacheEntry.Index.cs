using System;

namespace BCF_Manager.Navisworks.Utils
{
    public partial class ModelCacheEntry
    {
        // The GUID index of the entry: GUIDs sorted, indices parallel to them; -1 when absent.
        public ModelCacheEntry index => this;
        public int find(Guid guid)
        {
            int position = Array.BinarySearch(_itemGuids, guid);
            return position >= 0 ? _itemIndices[position] : -1;
        }
    }
}
