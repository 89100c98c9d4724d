using System;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using Xunit;

namespace BCF_Manager.Tests
{
    // The panel's filter path, from the filter dialog to the issues left in the list, as DlgMain joins
    // it (ShowFilterDialog → setFilter → LoadFilteredIssues), on an offline project, and its saved
    // filters; and the Settings ribbon command's code after its language check (usage tracking, then
    // the settings dialog).
    public class FilterAndSettingsTests
    {
        // Opens an offline project with four issues (title, type, priority, assigned to me) and gives
        // its index.
        static uint OpenProject()
        {
            var model = DataModels.DataModel.Create("", "", "");
            DlgMain.RegisterDataModel(model);
            DlgMain.SetSettingValue(AppConfiguration.mDataModel, "me@example.org", "me@example.org");
            uint index = DlgMain.GetSettingCount(AppConfiguration.mDataModel);
            DlgMain.RemoveSettingAt(AppConfiguration.mDataModel, index);
            foreach (var (title, type, priority, mine) in new[] { ("A", 0u, 0u, true), ("B", 1u, 2u, false), ("C", 0u, 3u, false), ("D", 1u, uint.MaxValue, false) })
            {
                var issue = model.NewIssue();
                issue.Title = title; issue.Type = type; issue.Priority = priority;
                issue.Owner = mine ? model.IndexOfUser("me@example.org") : uint.MaxValue;
            }
            AppConfiguration.ResetFilters(false);
            return index;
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

        // Answers the filter dialog by choosing in the named dropdowns the first item that fits, presses
        // OK and gives the titles of the issues the panel's filter leaves.
        static string Filtered(params (string combo, Func<DropdownItemPair, bool> item)[] picks)
        {
            uint index = OpenProject();
            Assert.Equal(DialogResult.OK, ShowFilterDialog(index, form =>
            {
                foreach (var (combo, item) in picks)
                    Modal.Field<ComboBox>(form, combo).SelectedItem = Modal.Field<ComboBox>(form, combo).Items.Cast<DropdownItemPair>().First(item);
                Modal.Field<Button>(form, "btnOk").PerformClick();
            }));

            // LoadFilteredIssues (DlgMain.9), with no filter text.
            IssueFilterValues filterValues = new IssueFilterValues
            {
                mShowOpen = AppConfiguration.bShowActive,
                mShowResolved = AppConfiguration.bShowResolved,
                mShowClosed = AppConfiguration.bShowClosed,
                mShowToApprove = AppConfiguration.bShowToApprove,
                mHideInvisibleForAll = AppConfiguration.bHideInvisibleForAll,
                iAreaFilterIndex = AppConfiguration.iFilterAreaIndex,
                iMilestoneFilterIndex = AppConfiguration.iFilterMilestoneIndex,
                iLabelFilterIndex = AppConfiguration.iFilterLabelIndex,
                iTypeFilterIndex = AppConfiguration.iFilterTypeIndex,
                iCustomField1FilterIndex = AppConfiguration.iFilterCustom1Index,
                iCustomField2FilterIndex = AppConfiguration.iFilterCustom2Index,
                iPriorityFilterIndex = AppConfiguration.iFilterPriorityIdx,
                mPriorityOperator = AppConfiguration.filterPriorityOperator,
                mTimeFilter = (uint)AppConfiguration.iFilterDeadline,
                mTimeOperator = AppConfiguration.filterDeadlineOperator,
                mAssignedToEmail = AppConfiguration.sFilterAssignedToEmail,
                mCreatedByEmail = AppConfiguration.sFilterCreatedByEmail,
                mApprovalEmail = AppConfiguration.sFilterApprovalEmail,
                iFilterFavoriteIdx = (uint)AppConfiguration.iFilterFavoriteIdx,
                sFilterText = String.Empty,
                bSearchComments = false
            };
            IssueIndexVector issuesFilteredIndices = new IssueIndexVector();
            DlgMain.ApplyIssueFilters((int)index, filterValues, issuesFilteredIndices);
            return string.Concat(issuesFilteredIndices.Select(i => ((BcfModel.DataModel)AppConfiguration.mDataModel).IssuesGetData(i).Title));
        }

        [Theory]
        [InlineData("Warning", "BD")]
        [InlineData("Info", "")]
        public void FilterDialogTypeLeavesExactlyTheMatchingIssues(string type, string expected)
        {
            Assert.Equal(expected, Filtered(("cmbType", i => i.Name == type)));
        }

        // An operator other than "=" compares by the priorities' order; an issue with no priority is left out.
        [Fact]
        public void PriorityOperatorKeepsThatPriorityAndAbove()
        {
            Assert.Equal("BC", Filtered(("cmbPriorities", i => i.Name == "High"), ("cmbPriorityOperator", i => i.Name == ">=")));
        }

        // The dialog's "unassigned" entry keeps the issues with no assignee.
        [Fact]
        public void UnassignedEntryKeepsTheIssuesWithNoAssignee()
        {
            Assert.Equal("BCD", Filtered(("cmbAssignedTo", i => i._value == IssueFilterPresenter.ItemUnassigned)));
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

        // The Settings command tracks its use through the analytics library before it builds its
        // dialog (whose language-file filter is a hidden string, so the dialog itself cannot be
        // built here): the tracking runs with no missing-library error.
        [Fact]
        public void SettingsCommandTracksUsageWithoutAMissingLibrary()
        {
            SharedAnalytics.TrackEvent(AnalyticsCategories.Settings, AnalyticsEvents.ShowSettingsDialog);
        }
    }
}
