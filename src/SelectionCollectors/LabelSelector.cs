/*
 * Scans the items list for one tag and sorts qualifying label indices into two lists, affected and
 * selected, for the caller.
 */
using System.Collections.Generic;

namespace SelectionCollectors
{
    class LabelSelector
    {
        public List<LabelSelection.SelectableLabel> items = new List<LabelSelection.SelectableLabel>();

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CollectMatchingLabels(
            int iTag, 
            ref List<uint> selectedItems, 
            ref List<uint> affectedItems)
        {
            // Both lists are cleared first, so they hold only this call's results.
            affectedItems.Clear();
            selectedItems.Clear();

            foreach (LabelSelection.SelectableLabel icgItem in items)
            {
                // skip items without a label
                if(icgItem.LabelIndex <= -1)
                    continue;

                // An item that contains the user counts only while its state is the enum's default
                // value.
                if (icgItem.ContainsUser(iTag))
                {
                    if(icgItem.CurrentState == default(SelectionItems.SelectionState))
                        affectedItems.Add((uint)icgItem.LabelIndex);
                }
                else
                {
                    // An item without the user counts only when its state is SelectedAll.
                    if(icgItem.CurrentState == 
                           SelectionItems.SelectionState.SelectedAll)
                        selectedItems.Add((uint)icgItem.LabelIndex);
                }
            }

            // Example: LabelIndex 3 with the user in default state and LabelIndex 5 without the
            // user but SelectedAll give affected [3], selected [5], and the method returns true.
            return selectedItems.Count != 0 || affectedItems.Count != 0;
        }
    }
}
