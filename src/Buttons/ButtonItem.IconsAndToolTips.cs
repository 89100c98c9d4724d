using System.Windows.Forms;

namespace Buttons
{
    // The dialogs hand their buttons over in one array: for their icons, or for their tooltips
    // (then the second field holds the tooltip text).
    internal partial struct ButtonItem
    {
        internal static void Apply(ButtonItem[] items) => IconResources.IconHelper.ApplyButtonImages(items);

        internal static void SetToolTips(ButtonItem[] items)
        {
            ToolTip toolTip = new ToolTip();
            foreach (ButtonItem item in items)
                toolTip.SetToolTip(item.control, item.iconName);
        }
    }
}
