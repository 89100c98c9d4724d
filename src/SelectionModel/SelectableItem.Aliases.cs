namespace SelectionModel
{
    partial class SelectableItem
    {
        public bool IsSelected { get => Selected; set => Selected = value; }
        public bool IsApproved => Approved;
        public bool IsPartial => Approved;
    }
}
