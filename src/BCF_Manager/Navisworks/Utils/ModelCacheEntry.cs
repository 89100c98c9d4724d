/*
 * For one model identified by a Guid, holds arrays of item Guids and integer indices and a
 * ModelItemCollection, all supplied through the constructor.
 */
using Autodesk.Navisworks.Api;
using System;

namespace BCF_Manager.Navisworks.Utils
{
    public partial class ModelCacheEntry
    {
        private Guid[] _itemGuids;

        public Guid[] GUIDs
        {
            get { return _itemGuids; }
            set { _itemGuids = value; }
        }

        private int[] _itemIndices;

        public int[] Indices
        {
            get { return _itemIndices; }
            set { _itemIndices = value; }
        }

        private ModelItemCollection _guidMIC;

        /// <summary>
        /// Read-only, unlike GUIDs and Indices, which their setters can replace.
        /// </summary>
        public ModelItemCollection MICollection
        {
            get { return _guidMIC; }
        }

        private Guid _modelGuid;

        public Guid ModelGuid
        {
            get { return _modelGuid; }
        }

        /// <summary>
        /// Keeps references to the arrays and collection without copying them or checking their
        /// lengths.
        /// </summary>
        public ModelCacheEntry(Guid modelGuid, Guid[] itemGuids, int[] itemIndices, ModelItemCollection guidMIC)
        {
            _modelGuid = modelGuid;

            _itemGuids = itemGuids;
            _itemIndices = itemIndices;

            _guidMIC = guidMIC;
        }
    }
}
