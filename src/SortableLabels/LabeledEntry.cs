/*
 * Holds a label, a numeric index and an identifier string, and orders entries by label alone, so
 * sorting a list of them sorts by text.
 */
using System;
using System.Runtime.CompilerServices;

namespace SortableLabels
{
    internal class LabeledEntry : IComparable<LabeledEntry>
    {
        #region Private Fields

        private string m_label;
        private uint m_index;
        private string m_sGUID;

        #endregion

        #region Public Constructors

        /// <summary>
        /// GUID is an empty string when no uuID is passed.
        /// </summary>
        public LabeledEntry(string label, uint index, string uuID = "")
        {
            m_label = label;
            m_index = index;

            m_sGUID = uuID;
        }
        #endregion

        #region Public Properties

        public string Label { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_label; } }
        public uint Index { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_index; } }

        public string GUID { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_sGUID; } }

        #endregion

        #region Public Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CompareTo(LabeledEntry c)
        {
            // Uses the culture-sensitive string.CompareTo and ignores Index and GUID; a null
            // argument or a null label throws NullReferenceException.
            return (m_label.CompareTo(c.m_label));
        }

        #endregion
    }
}
