// One selected issue of the issue list, as the context menu's commands receive it: the issue,
// its index in the project, its row or tile in the view, and its favourite colours.
namespace IssueRecords
{
    internal class ListItem
    {
        public IssueModel.Issue Issue { get; set; }
        public uint IssueIndex { get; set; }
        public int ItemIndex { get; set; }
        public bool IsInFavoritesSetRed { get; set; }
        public bool IsInFavoritesSetYellow { get; set; }
        public bool IsInFavoritesSetGreen { get; set; }
    }
}
