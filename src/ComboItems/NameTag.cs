/*
 * Pairs a display name with a separate tag string; ToString returns only the name, so anything
 * that shows the item as text shows the name.
 */
namespace ComboItems
{
    class NameTag
    {
        public string Name;
        public string Tag;

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NameTag(string sName, string sTag)
        {
            Name = sName;

            Tag = sTag;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Tag is left out, so two items with equal names but different tags print identically.
            return Name;
        }
    }
}
