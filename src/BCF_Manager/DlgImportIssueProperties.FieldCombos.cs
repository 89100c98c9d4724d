/*
 * Fills the dialog's area, milestone, priority and type combo boxes from an issue data model. Each
 * method gathers active entries as LabeledEntry items that keep their source index, may sort them
 * by label with LabelComparer, binds the list as the combo's DataSource, then picks a starting
 * selection. Area and milestone keep their first entry on top and sort the rest; type sorts every
 * entry; priority keeps the field's own order. Required fields start with nothing selected (index
 * -1), while optional ones start on a default or a saved setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BCF_Manager
{
    public partial class DlgImportIssueProperties : Form
    {
        private void PopulateAreaCombo(BcfModel.IssueDataModel data)
        {
            var areas = new List<IssueLists.LabeledEntry>();
            cmbArea.Items.Clear();
            uint count = data.AreaCount;
            for (uint i = 0; i < count; i++)
            {
                string name = data.GetAreaName(i);
                // The entry's value is the source index i, so skipped inactive areas leave gaps in
                // the values; area names are not checked for being empty.
                if (data.IsAreaActive(i)) areas.Add(new IssueLists.LabeledEntry(name, i, ""));
            }
            // The array starts in source order. The next step overwrites slots 1 onward with the
            // remaining entries sorted, so [Z, B, A] becomes [Z, A, B] with the first entry pinned
            // on top.
            var sorted = areas.ToArray();
            if (areas.Count > 0)
            {
                areas.Skip(1).Take(areas.Count - 1).OrderBy(x => x, new Comparers.LabelComparer()).ToArray().CopyTo(sorted, 1);
            }
            cmbArea.DataSource = sorted;
            cmbArea.DisplayMember = "<display member>";
            cmbArea.ValueMember = "<value member>";
            // A required area starts unselected so the user has to choose one; an optional one
            // starts on the pinned first entry.
            if (data.GetField(FieldIds.FieldId.fieldIdArea).IsRequired)
            {
                cmbArea.SelectedIndex = -1;
                return;
            }
            if (cmbArea.Items.Count > 0)
            {
                cmbArea.SelectedIndex = 0;
            }
        }

        private void PopulateMilestoneCombo(BcfModel.IssueDataModel data)
        {
            var milestones = new List<IssueLists.LabeledEntry>();
            cmbMilestone.Items.Clear();
            uint count = data.MilestoneCount;

            for (uint i = 0; i < count; i++)
            {
                string name = data.GetMilestoneName(i);
                if (string.IsNullOrEmpty(name)) continue;
                if (data.IsMilestoneActive(i)) milestones.Add(new IssueLists.LabeledEntry(name, i, ""));
            }
            // Same layout as the area list: the first active, named milestone stays first and the
            // rest follow in label order.
            cmbMilestone.DataSource = milestones.Take(1).Concat(milestones.Skip(1).OrderBy(x => x, new Comparers.LabelComparer())).ToList();
            cmbMilestone.DisplayMember = "<display member>";
            cmbMilestone.ValueMember = "<value member>";
            if (data.GetField(FieldIds.FieldId.fieldIdMilestone).IsRequired)
            {
                cmbMilestone.SelectedIndex = -1;
            }
            else if (cmbMilestone.Items.Count > 0) { cmbMilestone.SelectedIndex = 0; }
        }

        private void PopulatePriorityCombo(BcfModel.IssueDataModel data)
        {
            var priorities = new List<IssueLists.LabeledEntry>();
            var index = -1;
            var other = -1;
            cmbPriority.Items.Clear();
            var field = (FieldValues.CustomSelectField)data.GetField(FieldIds.FieldId.fieldIdPriority);
            uint count = field.ValueCount;
            if (count > 0)
            {
                uint id = field.DefaultIndex;
                // For an optional field, a DefaultIndex of uint.MaxValue falls back to source
                // index 0.
                if (!field.IsRequired && id == uint.MaxValue) id = 0;
                for (uint i = 0; i < count; i++)
                {
                    Markup.MarkupElement element = field.GetValue(i);
                    string name = element.Label;
                    if (string.IsNullOrEmpty(name)) continue;
                    if (element.IsActive)
                    {
                        priorities.Add(new IssueLists.LabeledEntry(name, i, ""));
                        index++;
                    }
                    // index counts the active entries added so far, so this turns the default's
                    // source index into a list position. If the default itself is inactive, the
                    // last active entry before it is chosen: for [High active, Low inactive and
                    // default], other ends at 0 (High).
                    if (i == id) other = index;
                }
            }
            if (field.IsRequired)
            {
                other = -1;
            }
            else
            {
                try
                {
                    // The saved value is compared with each entry's stored source index. Any
                    // failure in the lookup or the cast is swallowed, and a value that matches
                    // nothing keeps the default-based position.
                    int saved = (int)data.GetSetting("<priority key>");
                    int position = 0;
                    foreach (var current in priorities)
                    {
                        if (current.Value == saved)
                        {
                            other = position;
                            break;
                        }
                        position++;
                    }
                }
                catch (Exception) { }
            }
            cmbPriority.DataSource = priorities;
            cmbPriority.DisplayMember = "<display member>";
            cmbPriority.ValueMember = "<value member>";
            // The list is not sorted, so a position in priorities is also the combo index.
            cmbPriority.SelectedIndex = other;
        }

        private void PopulateTypeCombo(BcfModel.IssueDataModel data)
        {
            var types = new List<IssueLists.LabeledEntry>();
            var index = -1;
            var other = -1;
            cmbType.Items.Clear();
            var field = (FieldValues.CustomSelectField)data.GetField(FieldIds.FieldId.fieldIdType);
            uint count = field.ValueCount;
            if (count > 0)
            {
                uint id = field.DefaultIndex;
                if (!field.IsRequired && id == uint.MaxValue) id = 0;
                for (uint i = 0; i < count; i++)
                {
                    Markup.MarkupElement element = field.GetValue(i);
                    string name = element.Label;
                    if (string.IsNullOrEmpty(name)) continue;
                    if (element.IsActive)
                    {
                        types.Add(new IssueLists.LabeledEntry(name, i, ""));
                        index++;
                    }
                    if (i == id) other = index;
                }
            }
            if (field.IsRequired)
            {
                other = -1;
            }
            else
            {
                try
                {
                    int saved = (int)data.GetSetting("<type key>");
                    int position = 0;
                    foreach (var current in types)
                    {
                        if (current.Value == saved)
                        {
                            other = position;
                            break;
                        }
                        position++;
                    }
                }
                catch (Exception) { }
            }
            var sorted = types.OrderBy(x => x, new Comparers.LabelComparer()).ToList();
            // The selection was found in source order, so the chosen entry is looked up again in
            // the sorted list to get its new combo index.
            if (other >= 0) other = sorted.IndexOf(types[other]);
            cmbType.DataSource = sorted;
            cmbType.DisplayMember = "<display member>";
            cmbType.ValueMember = "<value member>";
            cmbType.SelectedIndex = other;
        }
    }
}
