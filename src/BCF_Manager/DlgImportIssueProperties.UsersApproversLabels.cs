/*
 * Fills the import dialog's assigned-to, visibility, approver and label combo boxes from a
 * BcfModel.DataModel, and tracks which approvers are selected. Each loader clears its combo,
 * builds LabeledEntry items from the model's indexed getters, skips inactive users, blank texts or
 * unavailable labels, and binds the result as the DataSource. The approver and label lists put a
 * "Select/Deselect all" entry at position 0. The approver state array is indexed by combo
 * position, so slot 0 belongs to that entry. LoadApprovers must run before the toggle, draw and
 * text handlers, because they read the array it allocates.
 */
using App.Configuration;
using PRIVIVEX;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Debug = System.Diagnostics.Debug;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BCF_Manager
{
    public partial class DlgImportIssueProperties : Form
    {
        private void LoadAssignedToItems(BcfModel.DataModel model)
        {
            cmbAssignedTo.Items.Clear();

            uint count = model.UserCount;
            // The current user is the default choice. An assigned user replaces it only when that
            // user is active.
            string selectedName = model.CurrentUser.DisplayName;

            if (model.HasAssignedTo)
            {
                var assignedTo = (MarkupModels.UserRecord)model.AssignedTo;
                if (assignedTo.IsActive)
                    selectedName = assignedTo.DisplayName;
            }

            var users = new ArrayList();

            for (uint i = 0; i < count; i++)
            {
                var user = (MarkupModels.UserRecord)model.GetUser(i);

                if (!user.IsActive)
                    continue;

                // The entry keeps the model index i, not its combo position. If user 1 is
                // inactive, user 2 sits at position 1 but still carries value 2.
                string text_ = AppConfiguration.GetItemText(model, i, true);
                users.Add(new IssueLists.LabeledEntry(text_, i, user.DisplayName));
            }

            cmbAssignedTo.DataSource = users;
            cmbAssignedTo.DisplayMember = "";
            cmbAssignedTo.ValueMember = "";

            // Preselect the assigned (or current) user
            int index = 0;
            // The match is by display name and the loop returns at the first hit, so with
            // duplicate names the earlier user wins. If nothing matches, the selection stays
            // wherever data binding left it.
            foreach (IssueLists.LabeledEntry entry in cmbAssignedTo.Items)
            {
                if (entry.DisplayName == selectedName)
                {
                    try
                    {
                        cmbAssignedTo.SelectedIndex = index;
                        return;
                    }
                    catch (Exception ex)
                    {
                        // If setting SelectedIndex throws, the error is logged and the search
                        // moves on to later entries with the same name.
                        Debug.WriteLine(ex);
                    }
                }
                index++;
            }
        }

        private void LoadVisibilityOptions(BcfModel.DataModel model)
        {
            var labels_ = new List<IssueLists.LabeledEntry>();

            cmbVisibility.Items.Clear();

            uint l = model.VisibilityCount;

            // The count is unsigned, so this only stops on zero, leaving the combo empty.
            if (l <= 0)
                return;

            for (uint i = 0; i < l; i++)
            {
                var text_ = (string)model.GetVisibility(i);

                if (string.IsNullOrEmpty(text_))
                    continue;

                // Null or empty visibility texts are skipped, but each kept entry carries its
                // model index.
                labels_.Add(new IssueLists.LabeledEntry(text_, i, ""));
            }

            cmbVisibility.DataSource = labels_;
            cmbVisibility.DisplayMember = "";
            cmbVisibility.ValueMember = "";

            // A default is selected only when at least one visibility text survived the filter.
            if (cmbVisibility.Items.Count > 0)
                cmbVisibility.SelectedIndex = 0;
        }

        private void LoadApprovers(ref BcfModel.DataModel model)
        {
            cmbApprovers.Items.Clear();
            txtApprovers.Clear();

            uint count = model.UserCount;

            // Add "Select/Deselect all" as first item
            var approvers = new List<IssueLists.LabeledEntry>();
            // The select-all entry has value 0, the same as model user 0. The handlers tell them
            // apart by combo position, never by value.
            approvers.Add(new IssueLists.LabeledEntry(Localization.GetText(AppConfiguration.TEXT_SELECT_DESELECT, Localization.GetText(AppConfiguration.TEXT_APPROVERS)), 0, ""));

            // Add approvers
            for (uint i = 0; i < count; i++)
            {
                var user = (MarkupModels.UserRecord)model.GetUser(i);

                if (!user.IsApprover)
                    continue;

                var kvp = new IssueLists.LabeledEntry(AppConfiguration.GetItemText(model, i, true), i, user.DisplayName);

                // Duplicates are dropped according to LabeledEntry's own equality.
                if (!approvers.Contains(kvp))
                {
                    approvers.Add(kvp);
                }
            }

            // Store array of items to bind to cmbApprovers
            var aSelections = approvers.ToArray();

            // Positions 1 onward of the copy are overwritten with the approvers sorted by
            // LabeledEntry's own ordering, while position 0 keeps the select-all entry. With three
            // approvers, slots 1 to 3 receive their sorted order.
            approvers.Skip(1)
                     .Take(approvers.Count - 1)
                     .OrderBy(p => p)
                     .ToArray()
                     .CopyTo(aSelections, 1);

            cmbApprovers.DataSource = aSelections;
            cmbApprovers.DisplayMember = "";
            cmbApprovers.ValueMember = "";

            AppConfiguration.LayoutItems(ref cmbApprovers, 170);

            // Both arrays are sized to the combo items, including the select-all slot, so array
            // index n matches combo position n. Every approver starts unselected and unapproved.
            currentSelectedApprovers = new SelectionModel.SelectableItem[cmbApprovers.Items.Count];
            originalSelectedApprovers = new List<bool>();

            for (uint i = 0; i < cmbApprovers.Items.Count; i++)
            {
                currentSelectedApprovers[i] = new SelectionModel.SelectableItem(false, false);
                originalSelectedApprovers.Add(false);
            }

            UpdateApproversText();
        }

        private void UpdateApproversText()
        {
            txtApprovers.Text = "";

            if (currentSelectedApprovers == null)
                return;

            // Starting at 1 skips the select-all slot. The text is built from each selected
            // entry's Key in combo order.
            for (uint i = 1; i < currentSelectedApprovers.Length; i++)
            {
                if (!currentSelectedApprovers[i].IsSelected)
                    continue;

                string name = ((IssueLists.LabeledEntry)cmbApprovers.Items[(int)i]).Key;

                if (currentSelectedApprovers[i].IsApproved)
                    name += "";

                if (!string.IsNullOrEmpty(txtApprovers.Text))
                    txtApprovers.Text += "";

                txtApprovers.Text += name;
            }
        }

        private void OnApproversSelectionReset(object sender, EventArgs e)
        {
            // Position 0 is the select-all entry, which the toggle handler ignores.
            cmbApprovers.SelectedIndex = 0;
        }

        private void OnApproversBindingRefresh(object sender, EventArgs e)
        {
            cmbApprovers.SelectedIndex = 0;
        }

        private void ToggleApproverAtSelectedIndex(object sender, EventArgs e)
        {
            try
            {
                // Index 0 (select-all) and -1 (no selection) change nothing. If the state array is
                // not yet allocated, the exception is caught and logged.
                if (cmbApprovers.SelectedIndex > 0)
                {
                    // Toggle current selection
                    uint n = (uint)cmbApprovers.SelectedIndex;
                    currentSelectedApprovers[n].IsSelected = !currentSelectedApprovers[n].IsSelected;
                    UpdateApproversText();
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
        }

        private void OnApproversDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                ComboBox cmb = (ComboBox)sender;
                int idx = e.Index;

                // These flags are a per-position snapshot for the draw call. Any exception, such
                // as an index of -1 or a null array, is swallowed and the item is not drawn.
                bool[] selected = new bool[currentSelectedApprovers.Length];
                for (uint i = 0; i < currentSelectedApprovers.Length; i++)
                    selected[i] = currentSelectedApprovers[i].IsSelected;

                DrawApproverItem(cmb, selected, e, idx);
            }
            catch (Exception) { }
        }

        private void DrawApproverItem(ComboBox cmb, bool[] selected, DrawItemEventArgs e, int idx)
        {
            try
            {
                using (var brush = new SolidBrush(e.ForeColor))
                {
                    var font = e.Font;

                    // Only approver rows above position 0 can appear bold, and only when their
                    // flag is set.
                    if (e.Index > 0 && selected[idx])
                        font = new Font(font, FontStyle.Bold);

                    // The background is painted before the text and the focus rectangle last, so
                    // each layer sits on top of the previous one.
                    e.DrawBackground();

                    var kvp = (IssueLists.LabeledEntry)cmb.Items[e.Index];
                    e.Graphics.DrawString(kvp.Key, font, brush, e.Bounds);

                    e.DrawFocusRectangle();
                }
            }
            catch (Exception) { }
        }

        private void LoadLabels(BcfModel.DataModel model)
        {
            var labels = new ArrayList();

            cmbLabels.Items.Clear();

            uint numLabels = model.LabelCount;

            // Unlike the approver arrays, this one is sized to the model's label count, so it is
            // indexed by model label index, not combo position.
            originalSelectedLabels = new bool[numLabels];

            labels.Add(new IssueLists.LabeledEntry(Localization.GetText(AppConfiguration.TEXT_SELECT_DESELECT, Localization.GetText(AppConfiguration.TEXT_LABELS)), 0, "")); // Add "Select/Deselect all" as first item

            for (uint i = 0; i < numLabels; i++)
            {
                string text_ = (string)model.GetLabel(i);

                // Whitespace-only labels are skipped here, a stricter test than the one visibility
                // texts get.
                if (string.IsNullOrWhiteSpace(text_))
                    continue;

                if (!model.IsLabelAvailable(i))
                    continue;

                // The entry keeps model index i, which lines up with originalSelectedLabels.
                labels.Add(new IssueLists.LabeledEntry(text_, i, ""));
            }

            cmbLabels.DataSource = labels;
            cmbLabels.DisplayMember = "";
            cmbLabels.ValueMember = "";
            // The label summary starts empty, because no labels are marked as selected here.
            txtLabels.Text = string.Empty;
        }
    }
}
