/*
 * Orders LabeledEntry objects by their Label through an underscore-aware, case-insensitive string
 * helper, as an alternative to the entry's own CompareTo.
 */
using System.Collections.Generic;


namespace Comparers
{
    class LabelComparer : System.Collections.Generic.IComparer<IssueLists.LabeledEntry>
    {
        #region IComparer<LabeledEntry> Members
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int Compare(
            IssueLists.LabeledEntry x, IssueLists.LabeledEntry y)
        {
            // A null entry and a null label both become an empty string, so neither throws here
            // and they sort together.
            return StringHelpersW.CompareUnderscoreAwareCI(
                x?.Label ?? string.Empty, 
                y?.Label ?? string.Empty);
        }
        #endregion
    }
}
