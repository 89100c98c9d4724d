// One selected issue of the issue list, as the context menu's commands receive it.
namespace IssueRecords
{
    internal class ListItem
    {
        public IssueModel.Issue Issue { get; set; }
        public uint IssueIndex { get; set; }
        public int RowIndex { get; set; }
        public bool Red { get; set; }
        public bool Yellow { get; set; }
        public bool Green { get; set; }
    }
}
