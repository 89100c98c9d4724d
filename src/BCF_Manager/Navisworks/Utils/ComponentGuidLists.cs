/*
 * Holds plain string lists of invisible, visible and selected item GUIDs, plus colored GUID and
 * color pairs. The two getters project Colored lazily, so items at the same position match each
 * other and reflect later changes to the list.
 */
using System.Collections.Generic;
using System.Linq;

namespace BCF_Manager.Navisworks.Utils
{
    public class ComponentGuidLists
    {
        public List<string> Invisible;
        public List<string> Visible;
        public List<string> Selected;
        public List<ColoredBcfItem> Colored;

        public ComponentGuidLists()
        {
            Visible = new List<string>();
            Selected = new List<string>();
            Invisible = new List<string>();
            Colored = new List<ColoredBcfItem>();
        }

        public IEnumerable<string> GetColoredColors()
        {
            return Colored.Select(c => c.Color);
        }

        public IEnumerable<string> GetColoredIfcGuids()
        {
            return Colored.Select(c => c.IfcGuid);
        }
    }
}
