using System.Drawing;
using SelectionItems;

namespace LabelSelection
{
    // The names the issue dialog gives the label's state changes, icon and use by an issue.
    partial class SelectableLabel
    {
        public Image Image => getIcon();

        public void AddIssue(string issueGuid) => RecordSelection(KeyOf(issueGuid));

        // the key an issue is recorded and looked up under (never -1, which marks a free slot)
        internal static int KeyOf(string issueGuid) => issueGuid.GetHashCode() & int.MaxValue;

        public void SelectNone() => ClearSelection();

        public void SelectMixed() => RestoreMixedState();

        public void SelectAll()
        {
            if (LabelIndex > -1)
                CurrentState = SelectionState.SelectedAll;
        }
    }
}
