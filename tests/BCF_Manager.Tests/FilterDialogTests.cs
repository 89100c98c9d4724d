using System;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using Xunit;

namespace BCF_Manager.Tests
{
    // The panel's filter dialog (ShowFilterDialog) on an offline project, and its saved filters.
    public class FilterDialogTests
    {
        // Opens an offline project (me as its user) and gives its index.
        static uint OpenProject()
        {
            var model = LocalStore.Offline();
            DlgMain.RegisterDataModel(model);
            AppConfiguration.ResetFilters(false);
            return DlgMain.GetSettingCount(model);
        }

        // The filter dialog on the project at index, as ShowFilterDialog shows it, answered by answer.
        static DialogResult ShowFilterDialog(uint index, Action<Form> answer)
        {
            DialogResult result = DialogResult.None;
            var view = new IssueFilterView();
            // ShowFilterDialog; the dialog writes its values straight into the fields setFilter sets after OK.
            Modal.Run(() => result = view.ShowForm((int)index, AppConfiguration.mWS_Params.IsEnabled,
                AppConfiguration.ToItemDictionary(DlgMain.GetSettingByIndex(AppConfiguration.mDataModel, index)),
                ref AppConfiguration.bHideInvisibleForAll, ref AppConfiguration.bShowActive, ref AppConfiguration.bShowResolved, ref AppConfiguration.bShowClosed,
                ref AppConfiguration.bShowToApprove, ref AppConfiguration.iFilterMilestoneIndex, ref AppConfiguration.iFilterLabelIndex, ref AppConfiguration.iFilterAreaIndex,
                ref AppConfiguration.iFilterTypeIndex, ref AppConfiguration.iFilterCustom1Index, ref AppConfiguration.iFilterCustom2Index, ref AppConfiguration.sFilterAssignedToEmail,
                ref AppConfiguration.sFilterCreatedByEmail, ref AppConfiguration.sFilterApprovalEmail, ref AppConfiguration.iFilterPriorityIdx, ref AppConfiguration.filterPriorityOperator,
                ref AppConfiguration.iFilterDeadline, ref AppConfiguration.filterDeadlineOperator), answer);
            return result;
        }

        // ShowFilterDialog's dialog: the values chosen (a type, a priority with an operator, the
        // "unassigned" entry) are written into the fields the panel's filter reads (setFilter,
        // LoadFilteredIssues) and OK is reported; a dialog left unchanged reports Cancel and writes nothing.
        [Fact]
        public void FilterDialogWritesTheChosenValuesForThePanelsFilter()
        {
            uint index = OpenProject();
            var picks = new (string combo, Func<DropdownItemPair, bool> item)[] { ("cmbType", i => i.Name == "Warning"),
                ("cmbPriorities", i => i.Name == "High"), ("cmbPriorityOperator", i => i.Name == ">="), ("cmbAssignedTo", i => i._value == IssueFilterPresenter.ItemUnassigned) };
            var chosen = new uint[picks.Length];
            Assert.Equal(DialogResult.OK, ShowFilterDialog(index, form =>
            {
                for (int p = 0; p < picks.Length; p++)
                {
                    var box = Modal.Field<ComboBox>(form, picks[p].combo);
                    box.SelectedItem = box.Items.Cast<DropdownItemPair>().First(picks[p].item);
                    chosen[p] = ((DropdownItemPair)box.SelectedItem)._value;
                }
                Modal.Field<Button>(form, "btnOk").PerformClick();
            }));
            var written = (AppConfiguration.iFilterTypeIndex, AppConfiguration.iFilterPriorityIdx, AppConfiguration.filterPriorityOperator, AppConfiguration.sFilterAssignedToEmail);
            Assert.Equal(((int)chosen[0], (int)chosen[1], (OperatorType)chosen[2]), (written.Item1, written.Item2, written.Item3));
            Assert.NotEqual("", written.Item4);
            Assert.Equal(DialogResult.Cancel, ShowFilterDialog(index, form => Modal.Field<Button>(form, "btnOk").PerformClick()));
            Assert.Equal(written, (AppConfiguration.iFilterTypeIndex, AppConfiguration.iFilterPriorityIdx, AppConfiguration.filterPriorityOperator, AppConfiguration.sFilterAssignedToEmail));
        }

        // A filter saved in the dialog is kept in the user's application data under the key the view
        // hands the filter module: a later dialog (after a restart too) offers it, another user's not.
        [Fact]
        public void SavedFilterIsOfferedAgainFromTheUsersApplicationData()
        {
            uint index = OpenProject();
            Func<string[]> saved = () =>
            {
                string[] names = null;
                ShowFilterDialog(index, form => names = Modal.Field<ComboBox>(form, "cmbSavedFilters").Items.Cast<DropdownItemPair>().Skip(1).Select(i => i.Name).ToArray());
                return names;
            };
            using (new LocalStore.AppData())
            {
                ShowFilterDialog(index, form => Modal.Run(() => Modal.Field<Button>(form, "btnSave").PerformClick(), save =>
                {
                    Modal.Field<TextBox>(save, "txtName").Text = "Mine";
                    save.DialogResult = DialogResult.OK;
                }));
                using (new LocalStore.AppData())
                    Assert.Empty(saved());
                Assert.Equal(new[] { "Mine" }, saved());
            }
        }
    }
}
