/*
 * Holds a label, an unsigned index and an optional GUID string for one entry, fixed at
 * construction and exposed through read-only properties.
 */
using System;

namespace IssueLists
{
    partial class LabeledEntry : System.IComparable<LabeledEntry>
    {
        private string m_label;      
        private uint m_index;
        private string m_sGUID;

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LabeledEntry(string sLabel, uint index, string sGUID = "")
        {
            m_index = index;

            m_label = sLabel;

            m_sGUID = sGUID;
        }

        public string Label
        {
            [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_label;}
        }

        public uint Index
        {
            [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_index; }
        }

        public string GUID
        {
            [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_sGUID; }
        }

        #region IComparable<LabeledEntry> Members

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CompareTo(LabeledEntry other)
        {
            // Only the label takes part in this comparison, so entries with equal labels compare
            // as equal whatever their index or GUID.
            return m_label.CompareTo(other.m_label);
        }
        #endregion
    }
}
