using System;
using System.Linq;
using System.Drawing;
using SelectionItems;

namespace LabelSelection
{
    partial class SelectableLabel
    {

        public string Caption;
        public int LabelIndex;
        public bool LabelActive;
        private Image Icon;

        /// <summary>
        /// This stores the state of the Label.
        /// </summary>
        public SelectionState CurrentState;

        /// <summary>
        /// This stores the original state of the label.
        /// </summary>
        public SelectionState OriginalState;

        /// <summary>
        /// This array stores an index id for each control that makes use of this label.
        /// </summary>
        public int[] usedBy;

        /// <summary>
        /// This method creates a label-object that controls the icon to be displayed an its state. It also enforces the integrity over multiple controls, since it stores indices the linked checkbox-objects
        /// </summary>
        /// <param name="Caption">The name of the Label or the Layer.</param>
        /// <param name="LabelIndex">The associated index of Clash-Layers. This is usefull for Layers, less for labels.</param>
        /// <param name="LabelActive">This determines if the checkbox is a special label... but this was needed before the "select all / none" - checkboxes where made.</param>
        /// <param name="usedBySize">The Size of the usedBy array..</param>
        public SelectableLabel(string Caption, int LabelIndex, bool LabelActive, int usedBySize)
        {
            this.Caption = Caption;
            this.LabelIndex = LabelIndex;
            this.LabelActive = LabelActive;
            this.Icon = new Bitmap(1, 1);
            // Every slot starts at -1, meaning free; RecordSelection fills the first free slot and
            // updateState counts only slots above -1, so a recorded id below 0 is never counted.
            usedBy = new int[usedBySize];
            for (int i = 0; i < usedBySize; i++)
            {
                usedBy[i] = -1;
            }
            // With all slots free this gives SelectedNone, but with usedBySize 0 the count equals
            // the length, so the label starts as SelectedAll.
            updateState();
        }




        /// <summary>
        /// This method stores for each object that makes use of the label, the index of the object, that makes use of it.
        /// </summary>
        /// <param name="id">The index of the object calling the Label.</param>
        public void RecordSelection(int id)
        {
            int i = 0;
            // If every slot is taken the id is dropped without notice; a repeated id takes a
            // second slot and counts twice towards SelectedAll.
            while (i < usedBy.Length)
            {
                if (usedBy[i] < 0)
                {
                    usedBy[i] = id;
                    break;
                }
                i++;
            }
            updateState();
            // OriginalState is only set here, so it reflects the last recorded use and is what the
            // Restore methods return to; a label that is never recorded keeps the default enum
            // value.
            OriginalState = CurrentState;
        }



        /// <summary>
        /// This is an internal method, which is used to update the state of the control.
        /// </summary>
        private void updateState()
        {
            //updating state (= check, if all, some or none labels are wanted)
            int i = 0;
            int countAssigned = 0;
            while (i < usedBy.Length)
            {
                // For example, with usedBy {3, -1, 7} two of three slots are assigned, which gives
                // SelectedMixed.
                if (usedBy[i] > -1) { countAssigned++; }
                i++;
            }
            if (countAssigned == 0)
            {
                CurrentState = SelectionState.SelectedNone;
            }
            else if (countAssigned == usedBy.Length)
            {
                CurrentState = SelectionState.SelectedAll;
            }
            else
            {
                CurrentState = SelectionState.SelectedMixed;
            }
        }


        /// <summary>
        /// This method clears the state of the Label, if it has an associated index.
        /// </summary>
        public void ClearSelection()
        {
            // Labels with a negative LabelIndex keep their state through clear and restore.
            if (LabelIndex > -1)
            {
                CurrentState = SelectionState.SelectedNone;
            }
        }

        /// <summary>
        /// This method decides if the CheckboX is "Mixed" or "All".
        /// </summary>
        public void RestoreSelectionState()
        {
            if (LabelIndex > -1)
            {
                // LabelActive wins over the original state and always restores to SelectedAll.
                if (LabelActive)
                {
                    CurrentState = SelectionState.SelectedAll;
                }
                else if (OriginalState == SelectionState.SelectedAll) {
                    CurrentState = SelectionState.SelectedAll;
                }
                else {
                    // An OriginalState of SelectedNone also lands here, so restoring never gives
                    // back SelectedNone.
                    CurrentState = SelectionState.SelectedMixed;
                }
            }
        }

        /// <summary>
        /// This method sets the Label back to "Mixed", if that was its original state.
        /// </summary>
        public void RestoreMixedState()
        {
            if (LabelIndex > -1)
            {
                // Unlike RestoreSelectionState, this leaves any other current state as it is.
                if (OriginalState == SelectionState.SelectedMixed)
                {
                    CurrentState = SelectionState.SelectedMixed;
                }
            }
        }

        /// <summary>
        /// This method determines the Icon that will be used from the Bcf-Manager Resources
        /// </summary>
        /// <returns>The Icon to be displayed</returns>
        public Image getIcon()
        {
            // The icon is rebuilt from CurrentState on every call, so it follows state changes
            // without any extra update step.
            SelectionState status = CurrentState;
            switch (status)
            {
                case SelectionState.SelectedNone:
                    // The SelectedNone case returns null rather than an empty image, so callers
                    // must handle a null icon.
                    Icon = null;
                    break;
                case SelectionState.SelectedMixed:
                    Icon = (Image)BcfManagerResources.Resources.Icon_Minus_Sign;
                    break;
                case SelectionState.SelectedAll:
                    Icon = (Image)BcfManagerResources.Resources.Icon_Check_Sign;
                    break;
            }
            return Icon;
        }



        /// <summary>
        /// This method checks if the Checkbox has been checked in a certain use of the Label.
        /// </summary>
        /// <param name="id">The id of the Object calling the Label.</param>
        /// <returns>IsChecked</returns>
        public bool ContainsUser(int id)
        {
            bool check;
            int i = 0;
            while (i < usedBy.Length)
            {
                // This is a linear scan over every slot, and free slots hold -1, so asking for id
                // -1 returns true while any slot is still free.
                if (usedBy[i] == id)
                {
                    check = true;
                    return check;
                }
                i++;
            }
            check = false;
            return check;
        }


    }
}
