/*
 * Pairs an IfcGuid string with a Color string; equality and hashing use only IfcGuid, so two items
 * that differ just in color count as equal.
 */
namespace BCF_Manager.Navisworks.Utils
{
    public class ColoredBcfItem
    {
        public string IfcGuid;
        public string Color;
        public ColoredBcfItem(string ifcGuid, string color)
        {
            IfcGuid = ifcGuid;
            Color = color;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is ColoredBcfItem))
                return false;
            else
                return IfcGuid == ((ColoredBcfItem)obj).IfcGuid;
        }
        
        public override int GetHashCode()
        {
            // IfcGuid must be non-null when the item is hashed.
            return IfcGuid.GetHashCode();
        }
    }
}
