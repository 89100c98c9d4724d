using ViewEvents;
using IssueRecords;

namespace BCF_Manager
{
    // Accessors the context-menu code uses for the selection it hands to its commands.
    public partial class DlgMain
    {
        internal static object GetListItemIssue(object item) => GetIssueFromArgs(item);
        internal static uint GetListItemIndex(object item) => GetIssueIndex2(item);
        internal static void SetListItemIssue(ListItem item, IssueModel.Issue issue) => item.Issue = issue;
        internal static void SetListItemIssueIndex(ListItem item, uint index) => item.IssueIndex = index;
        internal static void SetListItemRowIndex(ListItem item, int index) => item.ItemIndex = index;
        internal static void SetListItemRed(ListItem item, bool on) => item.IsInFavoritesSetRed = on;
        internal static void SetListItemYellow(ListItem item, bool on) => item.IsInFavoritesSetYellow = on;
        internal static void SetListItemGreen(ListItem item, bool on) => item.IsInFavoritesSetGreen = on;
        internal static bool GetAllRed(RightClickEventData data) => data.AllInFavoritesSetRed;
        internal static bool GetAllYellow(RightClickEventData data) => data.AllInFavoritesSetYellow;
        internal static bool GetAllGreen(RightClickEventData data) => data.AllInFavoritesSetGreen;
        internal static bool GetNoneRed(RightClickEventData data) => data.NoneInFavoritesSetRed;
        internal static bool GetNoneYellow(RightClickEventData data) => data.NoneInFavoritesSetYellow;
        internal static bool GetNoneGreen(RightClickEventData data) => data.NoneInFavoritesSetGreen;
        internal static void SetAllRed(RightClickEventData data, bool on) => data.AllInFavoritesSetRed = on;
        internal static void SetAllYellow(RightClickEventData data, bool on) => data.AllInFavoritesSetYellow = on;
        internal static void SetAllGreen(RightClickEventData data, bool on) => data.AllInFavoritesSetGreen = on;
        internal static void SetNoneRed(RightClickEventData data, bool on) => data.NoneInFavoritesSetRed = on;
        internal static void SetNoneYellow(RightClickEventData data, bool on) => data.NoneInFavoritesSetYellow = on;
        internal static void SetNoneGreen(RightClickEventData data, bool on) => data.NoneInFavoritesSetGreen = on;
    }
}
