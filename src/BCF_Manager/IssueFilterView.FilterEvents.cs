/*
 * Keeps an issue-filter panel in step with a presenter and a controller in both directions.
 * RefreshFilterPanel takes a bit mask of refresh hints and rebuilds only the flagged parts: the
 * saved-filter list and its selection, the deadline, each drop-down (through PopulateDropdown),
 * the checkboxes and the button states. These updates sit between two forwarding calls to the main
 * dialog. Going the other way, small wrappers tag each control event with a drop-down or checkbox
 * id and pass the chosen value to the presenter. Save, delete, reset and saved-filter choice go to
 * the controller. Every displayed value is read back from the presenter rather than kept in the
 * view.
 */
using Autodesk.Navisworks.Api.Plugins;
using System;
using System.Windows.Forms;

namespace BCF_Manager
{
    public partial class IssueFilterView
    {
        #region Private methods

        /// <summary>
        /// Refreshes the saved filters, drop-down lists, checkboxes and buttons of the panel.
        /// </summary>
        private void RefreshFilterPanel(RefreshIssueFilterPanelEventArgs args)
        {
            // Runs before any control is touched, and ForwardToMainDialogRefresh runs after the
            // last one, so the two calls bracket every update below.
            ForwardToMainDialog(this);

            // Each block below tests its own bit with a bitwise AND, so several hints can arrive
            // together. Any part whose bit is clear is left exactly as it was.
            var flags = (UIRefreshHintFlag)args.RefreshHints;

            // The list is rebuilt with the empty item first (value ITEM_NO_SELECTION), then one
            // item per saved filter whose value is its index i. With two saved filters the items
            // are: empty, (0, name0), (1, name1).
            if ((flags & UIRefreshHintFlag.RefreshSavedFilterSelect) > 0)
            {
                cmbSavedFilters.Items.Clear();

                string emptyString = "";
                var emptyItem = new DropdownItemPair(ITEM_NO_SELECTION, emptyString);
                cmbSavedFilters.Items.Add(emptyItem);

                for (uint i = 0; i < _presenter.SavedFiltersMaxCount(); i++)
                {
                    string filter = (string)_presenter.SavedFilterName(i);

                    var pair = new DropdownItemPair(i, filter);
                    cmbSavedFilters.Items.Add(pair);
                }
            }

            // This also runs when the list was just rebuilt, because clearing Items also drops the
            // current selection.
            if ((flags & (UIRefreshHintFlag.RefreshSavedFilterSelect | UIRefreshHintFlag.RefreshSavedFilterSelectedItem)) > 0)
            {
                string selectedGuid = _presenter.SelectedFilterStringValue();
                // Starts as the empty item, so the blank entry is selected when no saved filter's
                // GUID matches the presenter's selected value.
                var filterToSelect = new DropdownItemPair(ITEM_NO_SELECTION, "");

                for (uint i = 0; i < _presenter.SavedFiltersMaxCount(); i++)
                {
                    // The match is made by GUID, but the combo item is then found by display name.
                    // If two saved filters share a name, the first combo item with that name is
                    // chosen.
                    if ((string)_presenter.SavedFilterGuid(i) != selectedGuid)
                        continue;

                    string name = (string)_presenter.SavedFilterName(i);

                    foreach (DropdownItemPair item in cmbSavedFilters.Items)
                    {
                        if (item.Name == name)
                        {
                            filterToSelect = item;
                            break;
                        }
                    }
                }

                // A second pass compares values rather than object identity, because
                // filterToSelect may be a newly built pair and not an item in the list.
                foreach (DropdownItemPair item in cmbSavedFilters.Items)
                {
                    if (item._value == filterToSelect._value)
                    {
                        cmbSavedFilters.SelectedItem = item;
                    }
                }
            }

            if ((flags & UIRefreshHintFlag.RefreshDeadline) > 0)
            {
                // The presenter's deadline is cast to int and given to the picker as a number of
                // days.
                dateTimePicker.SetDeadLineInDays((int)_presenter.SelectedFilterDeadline());
            }

            if ((flags & UIRefreshHintFlag.RefreshDeadlineOperator) > 0)
            {
                PopulateDropdown(cmbDeadlineOperator, UIDropDownId.DeadlineOperator);
            }

            if ((flags & UIRefreshHintFlag.RefreshIssueType) > 0)
            {
                PopulateDropdown(cmbType, UIDropDownId.IssueType);
            }

            if ((flags & UIRefreshHintFlag.RefreshArea) > 0)
            {
                PopulateDropdown(cmbArea, UIDropDownId.Area);
            }

            if ((flags & UIRefreshHintFlag.RefreshMilestone) > 0)
            {
                PopulateDropdown(cmbMilestone, UIDropDownId.Milestone);
            }

            if ((flags & UIRefreshHintFlag.RefreshLabel) > 0)
            {
                PopulateDropdown(cmbLabel, UIDropDownId.Label);
            }

            if ((flags & UIRefreshHintFlag.RefreshPriorityOperator) > 0)
            {
                PopulateDropdown(cmbPriorityOperator, UIDropDownId.PriorityOperator);
            }

            if ((flags & UIRefreshHintFlag.RefreshPriority) > 0)
            {
                PopulateDropdown(cmbPriorities, UIDropDownId.Priority);
            }

            if ((flags & UIRefreshHintFlag.RefreshAssignedTo) > 0)
            {
                PopulateDropdown(cmbAssignedTo, UIDropDownId.AssignedTo);
            }

            if ((flags & UIRefreshHintFlag.RefreshCreatedBy) > 0)
            {
                PopulateDropdown(cmbCreatedBy, UIDropDownId.CreatedBy);
            }

            if ((flags & UIRefreshHintFlag.RefreshApproval) > 0)
            {
                PopulateDropdown(cmbApproval, UIDropDownId.Approval);
            }

            if ((flags & UIRefreshHintFlag.RefreshCustomLabel1) > 0)
            {
                PopulateDropdown(cmbCustom1, UIDropDownId.CustomLabel1);
            }

            if ((flags & UIRefreshHintFlag.RefreshCustomLabel2) > 0)
            {
                PopulateDropdown(cmbCustom2, UIDropDownId.CustomLabel2);
            }

            if ((flags & UIRefreshHintFlag.RefreshActiveIssues) > 0)
            {
                // The presenter is queried by fixed indexes 0 to 4, one per checkbox in the order
                // of these blocks. Each checkbox gets both its checked state and whether it may be
                // changed.
                chkShowActive.Checked = _presenter.IsCheckBoxChecked(0);
                chkShowActive.Enabled = _presenter.IsCheckBoxEnabled(0);
            }

            if ((flags & UIRefreshHintFlag.RefreshResolvedIssues) > 0)
            {
                chkShowResolved.Checked = _presenter.IsCheckBoxChecked(1);
                chkShowResolved.Enabled = _presenter.IsCheckBoxEnabled(1);
            }

            if ((flags & UIRefreshHintFlag.RefreshClosedIssues) > 0)
            {
                chkShowClosed.Checked = _presenter.IsCheckBoxChecked(2);
                chkShowClosed.Enabled = _presenter.IsCheckBoxEnabled(2);
            }

            if ((flags & UIRefreshHintFlag.RefreshHideIssuesNotVisibleForAll) > 0)
            {
                chkHideInvisibleForAll.Checked = _presenter.IsCheckBoxChecked(3);
                chkHideInvisibleForAll.Enabled = _presenter.IsCheckBoxEnabled(3);
            }

            if ((flags & UIRefreshHintFlag.RefreshIssuesIHaveToApprove) > 0)
            {
                chkShowToApprove.Checked = _presenter.IsCheckBoxChecked(4);
                chkShowToApprove.Enabled = _presenter.IsCheckBoxEnabled(4);
            }

            if ((flags & UIRefreshHintFlag.RefreshDeleteButton) > 0)
            {
                // Each button's enabled state comes straight from the matching presenter check.
                btnDelete.Enabled = _presenter.CanDelete();
            }

            if ((flags & UIRefreshHintFlag.RefreshResetButton) > 0)
            {
                btnReset.Enabled = _presenter.CanReset();
            }

            if ((flags & UIRefreshHintFlag.RefreshSaveButton) > 0)
            {
                btnSave.Enabled = _presenter.CanSave();
            }

            ForwardToMainDialogRefresh(this);
        }

        /// <summary>
        /// Populates the given drop-down with items
        /// </summary>
        private void PopulateDropdown(ComboBox combo, UIDropDownId id)
        {
            // A null combo returns before the presenter is asked for anything.
            if (combo == null)
                return;

            uint dropDownId = (uint)id;

            // currently selected item, this makes the dropdown
            // keep its selection when it is refilled
            uint selectedItem = _presenter.SelectedFilterIdFrom(dropDownId);
            uint itemCount = _presenter.UIListMaxCount(dropDownId);

            // When the presenter reports zero items, the existing items and selection are kept as
            // they are, but the enabled state below is still updated.
            if (itemCount > 0)
            {
                combo.Items.Clear();

                for (uint i = 0; i < itemCount; i++)
                {
                    // Items are fetched by position 0 to itemCount minus 1 and must be
                    // DropdownItemPair instances, or the cast throws.
                    var pair = (DropdownItemPair)_presenter.UIListFrom(dropDownId, i);

                    combo.Items.Add(pair);
                    // An empty DisplayMember makes the combo show each item's ToString text.
                    combo.DisplayMember = "";

                    // The earlier selection is restored by value. For example, if the presenter
                    // reports 3, the item whose _value is 3 is selected; if no item matches, the
                    // refilled combo has no selection.
                    if (selectedItem == pair._value)
                    {
                        combo.SelectedItem = pair;
                    }
                }
            }

            combo.Enabled = _presenter.IsDropdownEnabled(dropDownId);
        }
        #endregion

        #region Event handling methods

        /// <summary>
        /// Handles a drop-down event and forwards it to the presenter
        /// </summary>
        private void DropDownEventHandling(object sender, UIDropDownId id)
        {
            // The selected item is expected to be a DropdownItemPair; only its numeric value is
            // sent to the presenter, together with the drop-down id.
            object item = (sender as ComboBox).SelectedItem;
            DropdownItemPair pair = item as DropdownItemPair;
            _presenter.ChangeIssueFilterDropdown((uint)id, pair._value);
        }

        /// <summary>
        /// Handles a checkbox event and forwards it to the presenter
        /// </summary>
        private void CheckBoxEventHandling(object sender, UICheckBoxId id)
        {
            // A null sender is ignored; otherwise the sender is used as a CheckBox and its new
            // checked state is passed on under the given id.
            if (sender == null)
                return;

            var chkBox = sender as CheckBox;
            _presenter.ChangeIssueFilterCheckBox((uint)id, chkBox.Checked);
        }
        #endregion

        #region Interface member methods
        /// <summary>
        /// OnClick event for the save button, saves the current filter settings
        /// under the name entered in the dialog.
        /// </summary>
        private void OnSaveFilterClick(object sender, EventArgs e)
        {
            // The dialog is modal; cancelling it or closing it any other way saves nothing.
            var saveView = new SaveIssueFilterDialog();

            if (saveView.ShowDialog() == DialogResult.OK)
            {
                // Only on OK is the name typed in the dialog passed to the controller, together
                // with the flag true.
                _controller.SaveIssueFilter(saveView.FilterName, true);
            }
        }

        /// <summary>
        /// Deletes the currently selected saved filter.
        /// </summary>
        private void OnDeleteFilterClick(object sender, EventArgs e)
        {
            // The presenter's selected-filter value is the same string that RefreshFilterPanel
            // compares against SavedFilterGuid, so the controller receives the GUID of the
            // selected saved filter.
            string selectedItem = _presenter.SelectedFilterStringValue();

            _controller.DeleteSavedIssueFilter(selectedItem);
        }

        /// <summary>
        /// OnClick event for the reset button.
        /// </summary>
        private void OnResetClick(object sender, EventArgs e)
        {
            _controller.ResetIssueFilters();
        }

        /// <summary>
        /// Selects the saved filter chosen in the drop-down, or clears the
        /// selection when the empty item is chosen.
        /// </summary>
        private void OnSavedFilterSelected(object sender, EventArgs e)
        {
            // A missing selection, or an item that is not a DropdownItemPair, gives null, and then
            // nothing happens.
            DropdownItemPair item = cmbSavedFilters.SelectedItem as DropdownItemPair;

            if (item != null && item._value != ITEM_NO_SELECTION)
            {
                // The item's value is its index in the saved-filter list built in
                // RefreshFilterPanel, so it is turned back into a GUID before the controller is
                // called.
                var filterGuid = (string)_presenter.SavedFilterGuid(item._value);
                _controller.ChangeSavedIssueFilter(filterGuid);
            }
            else if (item != null)
            {
                // Choosing the blank entry only clears the selection in the presenter; the
                // controller is not called.
                _presenter.UnselectSavedFilter();
            }
        }

        #endregion

        #region EventHandling wrappers

        /// <summary>
        /// Each wrapper below links one drop-down's change event to its UIDropDownId. The shared
        /// handler can then tell the presenter which filter changed.
        /// </summary>
        private void OnPriorityChanged(object sender, EventArgs e)
        {
            DropDownEventHandling(sender, UIDropDownId.Priority);
        }

        private void OnLabelChanged(object sender, EventArgs e)
        {
            DropDownEventHandling(sender, UIDropDownId.Label);
        }

        private void OnIssueTypeChanged(object sender, EventArgs e)
        {
            DropDownEventHandling(sender, UIDropDownId.IssueType);
        }

        private void OnAssignedToChanged(object sender, EventArgs e)
        {
            DropDownEventHandling(sender, UIDropDownId.AssignedTo);
        }

        private void cmbArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownEventHandling(sender, UIDropDownId.Area);
        }

        private void cmbMilestone_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownEventHandling(sender, UIDropDownId.Milestone);
        }

        private void OnCreatedByChanged(object sender, EventArgs e)
        {
            DropDownEventHandling(sender, UIDropDownId.CreatedBy);
        }

        private void OnApprovalChanged(object sender, EventArgs e)
        {
            DropDownEventHandling(sender, UIDropDownId.Approval);
        }

        private void OnPriorityOperatorChanged(object sender, EventArgs e)
        {
            DropDownEventHandling(sender, UIDropDownId.PriorityOperator);
        }

        private void OnDeadlineOperatorChanged(object sender, EventArgs e)
        {
            DropDownEventHandling(sender, UIDropDownId.DeadlineOperator);
        }

        private void cmbCustom1_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownEventHandling(sender, UIDropDownId.CustomLabel1);
        }

        private void OnCustomLabel2Changed(object sender, EventArgs e)
        {
            DropDownEventHandling(sender, UIDropDownId.CustomLabel2);
        }

        /// <summary>
        /// Each wrapper below links one checkbox's change event to its UICheckBoxId and goes
        /// through the shared checkbox handler.
        /// </summary>
        private void OnActiveIssuesChanged(object sender, EventArgs e)
        {
            CheckBoxEventHandling(sender, UICheckBoxId.ActiveIssues);
        }

        private void OnResolvedIssuesChanged(object sender, EventArgs e)
        {
            CheckBoxEventHandling(sender, UICheckBoxId.ResolvedIssues);
        }

        private void OnClosedIssuesChanged(object sender, EventArgs e)
        {
            CheckBoxEventHandling(sender, UICheckBoxId.ClosedIssues);
        }

        private void chkHideInvisibleForAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxEventHandling(sender, UICheckBoxId.HideIssuesNotVisibleForAll);
        }

        private void OnIssuesToApproveChanged(object sender, EventArgs e)
        {
            CheckBoxEventHandling(sender, UICheckBoxId.IssuesIHaveToApprove);
        }

        #endregion
    }
}
