/*
 * Applies issue filter settings from a dialog and refreshes the issue list to match.
 * ShowFilterDialog copies the current filter values from AppConfiguration into locals, lets the
 * cached filter dialog edit them by reference, and passes them to setFilter only when the user
 * confirms. setFilter writes them back to AppConfiguration and, when the web service is enabled,
 * to the matching recent-project entry. It then refreshes the project's object set, reloads the
 * filtered issues and restores the previous selection where possible. The other helpers check
 * issue visibility or whether topic indices are present in the backing data table.
 */
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Plugins;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using BCF_Manager;
using View = Autodesk.Navisworks.Api.View;
using Autodesk.Navisworks.Api.Grids;
using App.Configuration;

namespace BCF_Manager
{
  public partial class DlgMain : UserControl
  {
    /// <summary>
    /// Reloads rows either for the selected issues only or for all issues. Selected indices come
    /// from the tile view or the grid, depending on which view is active.
    /// </summary>
    private void RefreshIssueView2(bool bSelectedOnly)
    {
      List<IssueModel.Issue> issues;
      List<uint> topicIndexes;
      if (bSelectedOnly)
      {
        issues = GetSelectedIssueList(true);
        topicIndexes = AppConfiguration._isTileView ? GetSelectedIssueIndices() : GetSelectedGridIssueIndices();
      }
      else
      {
        issues = GetIssueList(true);
        topicIndexes = GetAllIssueIndices();
      }
      UpdateIssueRows(issues, topicIndexes);
      RefreshIssueView3();
      // A full refresh stops here; a selection-only refresh also scrolls to the first selected
      // issue and reselects it.
      if (!bSelectedOnly) { return; }

      uint topicIndex = topicIndexes[0];
      EnsureIssueVisible(topicIndex, false);
      SelectIssue(topicIndex);
    }

    private DialogResult ShowFilterDialog()
    {
      // Working copies keep AppConfiguration untouched if the dialog is cancelled, because the
      // dialog edits these locals through ref parameters.
      int iFilterMilestoneIndex = AppConfiguration.iFilterMilestoneIndex;
      int iFilterLabelIndex = AppConfiguration.iFilterLabelIndex;
      int iFilterPriorityIdx = AppConfiguration.iFilterPriorityIdx;
      int iFilterAreaIndex = AppConfiguration.iFilterAreaIndex;
      int iFilterTypeIndex = AppConfiguration.iFilterTypeIndex;
      int iFilterCustom1Index = AppConfiguration.iFilterCustom1Index;
      int iFilterCustom2Index = AppConfiguration.iFilterCustom2Index;
      int iFilterDeadline = AppConfiguration.iFilterDeadline;
      OperatorType filterPriorityOperator = AppConfiguration.filterPriorityOperator;
      OperatorType filterDeadlineOperator = AppConfiguration.filterDeadlineOperator;
      // The status list the dialog offers is built from the setting of the currently selected
      // project.
      IDictionary<uint, string> topicStatuses = AppConfiguration.ToItemDictionary(GetSettingByIndex(AppConfiguration.mDataModel, (uint)iSelectedProjectIndex));
      bool bHideInvisibleForAll = AppConfiguration.bHideInvisibleForAll;
      bool bShowActive = AppConfiguration.bShowActive;
      bool bShowResolved = AppConfiguration.bShowResolved;
      bool bShowClosed = AppConfiguration.bShowClosed;
      bool bShowApproved = AppConfiguration.bShowToApprove;
      string sFilterAssignedToEmail = AppConfiguration.sFilterAssignedToEmail;
      string sFilterCreatedByEmail = AppConfiguration.sFilterCreatedByEmail;
      string sFilterApprovalEmail = AppConfiguration.sFilterApprovalEmail;
      
      // The dialog instance is created once and kept in AppConfiguration, so later calls reuse the
      // same form.
      if (AppConfiguration.issueFilterView == null) { AppConfiguration.issueFilterView = new IssueFilterView(); }

      //save filter settings for later use
      if (AppConfiguration.issueFilterView.ShowForm(iSelectedProjectIndex, AppConfiguration.mWS_Params.IsEnabled, topicStatuses,
                                                                          ref bHideInvisibleForAll, ref bShowActive, ref bShowResolved, ref bShowClosed, ref bShowApproved,
                                                                          ref iFilterMilestoneIndex, ref iFilterLabelIndex, ref iFilterAreaIndex, ref iFilterTypeIndex,
                                                                          ref iFilterCustom1Index, ref iFilterCustom2Index, ref sFilterAssignedToEmail,
                                                                          ref sFilterCreatedByEmail, ref sFilterApprovalEmail, ref iFilterPriorityIdx, ref filterPriorityOperator,
                                                                          ref iFilterDeadline, ref filterDeadlineOperator) != DialogResult.OK) { return DialogResult.Cancel; }
      // Reached only on OK; every edited value is committed together.
      setFilter(bHideInvisibleForAll, bShowActive, bShowResolved, bShowClosed, bShowApproved,
                iFilterMilestoneIndex, iFilterLabelIndex, iFilterAreaIndex, iFilterTypeIndex, iFilterCustom1Index, iFilterCustom2Index, 
                sFilterAssignedToEmail, sFilterCreatedByEmail, sFilterApprovalEmail, iFilterPriorityIdx, filterPriorityOperator, iFilterDeadline, filterDeadlineOperator);    
      return DialogResult.OK;
    }
    private void setFilter(bool bHideInvisibleForAll, bool bShowActive, bool bShowResolved, bool bShowClosed, bool bShowApproved, int iFilterMilestoneIndex, int iFilterLabelIndex,
                           int iFilterAreaIndex, int iFilterTypeIndex, int iFilterCustom1Index, int iFilterCustom2Index, string sFilterAssignedToEmail, string sFilterCreatedByEmail, 
                           string sFilterApprovalEmail, int iFilterPriorityIdx, OperatorType filterPriorityOperator, int iFilterDeadline, OperatorType filterDeadlineOperator)
    {
      AppConfiguration.bHideInvisibleForAll = bHideInvisibleForAll;
      AppConfiguration.bShowActive = bShowActive;
      AppConfiguration.bShowResolved = bShowResolved;
      AppConfiguration.bShowClosed = bShowClosed;
      AppConfiguration.bShowToApprove = bShowApproved;

      AppConfiguration.iFilterMilestoneIndex = iFilterMilestoneIndex;
      AppConfiguration.iFilterLabelIndex = iFilterLabelIndex;
      AppConfiguration.iFilterAreaIndex = iFilterAreaIndex;
      AppConfiguration.iFilterTypeIndex = iFilterTypeIndex;
      AppConfiguration.iFilterCustom1Index = iFilterCustom1Index;
      AppConfiguration.iFilterCustom2Index = iFilterCustom2Index;
      AppConfiguration.sFilterAssignedToEmail = sFilterAssignedToEmail;
      AppConfiguration.sFilterCreatedByEmail = sFilterCreatedByEmail;
      AppConfiguration.sFilterApprovalEmail = sFilterApprovalEmail;
      AppConfiguration.iFilterPriorityIdx = iFilterPriorityIdx;
      AppConfiguration.filterPriorityOperator = filterPriorityOperator;
      AppConfiguration.iFilterDeadline = iFilterDeadline;
      AppConfiguration.filterDeadlineOperator = filterDeadlineOperator;
      // Filter controls are refreshed right after the globals change, before any project reload,
      // so they show the new values even if that reload fails.
      UpdateFilterControls(true);

      if (AppConfiguration.mWS_Params.IsEnabled)
      {
        string sProjectGuid = string.Empty;
        try
        {
          // A failed GUID lookup is logged and leaves the GUID empty, which skips the
          // recent-project update below.
          sProjectGuid = GetProjectGuid(GetSettingByIndex(AppConfiguration.mDataModel, (uint)iSelectedProjectIndex));
        }
        catch (Exception ex) { LogMessage(ex); }

        if (!string.IsNullOrEmpty(sProjectGuid))
        {
          for (int i = 0; i < AppConfiguration.MRUs_Project.Count; i++)
          {
            AppConfiguration.CurrentProjectEntry MRU = AppConfiguration.MRUs_Project[i];
            // An entry matches only when both the project GUID and the web service URL agree, so
            // the same project on another service keeps its own filters.
            if (MRU.sProjectGuid != sProjectGuid || MRU.sService != AppConfiguration.mWS_Params.WS_URL) { continue; }

            MRU.bHideInvisibleForAll = bHideInvisibleForAll;
            MRU.bShowActive = bShowActive;
            MRU.bShowResolved = bShowResolved;
            MRU.bShowClosed = bShowClosed;
            MRU.bShowToApprove = bShowApproved;

            MRU.iMilestoneFilterIndex = iFilterMilestoneIndex;
            MRU.iLabelFilterIndex = iFilterLabelIndex;
            MRU.iAreaFilterIndex = iFilterAreaIndex;
            MRU.iTypeFilterIndex = iFilterTypeIndex;
            MRU.iCustom1FilterIndex = iFilterCustom1Index;
            MRU.iCustom2FilterIndex = iFilterCustom2Index;
            MRU.sAssignedToFilterEmail = sFilterAssignedToEmail;
            MRU.sCreatedByFilterEmail = sFilterCreatedByEmail;
            MRU.sApprovalFilterEmail = sFilterApprovalEmail;
            MRU.iPriorityFilterIdx = iFilterPriorityIdx;
            MRU.priorityFilterOperator = filterPriorityOperator;
            // Saving a hand-edited filter clears the entry's favourite index; the global favourite
            // index is cleared the same way after the reload.
            MRU.iFilterFavoriteIdx = -1;
            MRU.iDeadlineFilter = iFilterDeadline;
            MRU.deadlineFilterOperator = filterDeadlineOperator;

            // The edited entry is put back at the same position, so the order of the
            // recent-project list does not change. Only the first matching entry is updated.
            AppConfiguration.MRUs_Project.RemoveAt(i);
            AppConfiguration.MRUs_Project.Insert(i, MRU);
            ClearCache();
            break;
          }
        }
      }

      // A negative index means no project is selected, so there is nothing to reload.
      if (iSelectedProjectIndex >= 0)
      {
        try
        {
          // The first flag is true when the value combined from the open project and the user's
          // email equals the assigned-to filter email.
          ApplyHelperFlags(CombineHelperValues(GetOpenProject(AppConfiguration.mDataModel), AppConfiguration.mWS_Params.User_email) == AppConfiguration.sFilterAssignedToEmail,
                           AppConfiguration.bShowActive, AppConfiguration.bShowResolved, AppConfiguration.bShowClosed, AppConfiguration.bShowToApprove);
          Cursor.Current = Cursors.WaitCursor;
          ResetObjectSet(GetOpenProject(AppConfiguration.mDataModel));
        }
        catch (Exception ex)
        {
          // An error whose message contains the localized connection-error text gets that specific
          // message; any other failure gets the generic refresh error.
          if (ex.Message.Contains(GetLocalizedText(AppConfiguration.TEXT_REFRESH_ERROR_CONN)))
            MessageBox.Show(GetLocalizedText(AppConfiguration.TEXT_REFRESH_ERROR_CONN), AppConfiguration.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Information);
          else
            MessageBox.Show(GetLocalizedText(AppConfiguration.TEXT_REFRESH_ERROR), AppConfiguration.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
      // Runs after the try block, so the wait cursor is reset whether or not the reload failed.
      Cursor.Current = Cursors.Default;

      RebuildRecentProjectsMenu();
      AppConfiguration.iFilterFavoriteIdx = -1;

      // The selection is captured before LoadFilteredIssues rebuilds the table, so it can be
      // restored afterwards.
      List<uint> topicIndexes;
      if (AppConfiguration._isTileView)
      {
        topicIndexes = GetSelectedIssueIndices();
      }
      else
      {
        topicIndexes = GetSelectedGridIssueIndices();
      }
      uint selectedTopicIndex = GetSelectedIssueIndex();

      LoadFilteredIssues();
      RefreshIssueView3();
      EnsureIssueVisible(selectedTopicIndex, true);
      RefreshIssueView(true);
      UpdateStatusInfo();

      // If at least one previously selected issue is still in the filtered table, those issues are
      // reselected; otherwise the first row is selected.
      if (AnyIssueInTable(topicIndexes)) { SelectIssues(topicIndexes); }
      else { SelectItemAt(0); }
      SelectIssue(true);
    }
    /// <summary>
    /// Returns true as soon as one listed issue is visible; an empty list gives false.
    /// </summary>
    private bool AnyVisibleIssueId(List<uint> topicIndexes)
    {
      foreach (uint i in topicIndexes)
      {
        if (GetIssueAt(i).GetIsVisible()) return true;
      }

      return false;
    }

    /// <summary>
    /// Same check as AnyVisibleIssueId, but over issue objects instead of indices.
    /// </summary>
    private bool AnyVisibleProject(List<IssueModel.Issue> issues)
    {
      foreach (IssueModel.Issue issue in issues)
      {
        if (issue.GetIsVisible()) return true;
      }

      return false;
    }

    /// <summary>
    /// True if any listed index still has a row in the data table; an empty list gives false.
    /// </summary>
    private bool AnyIssueInTable(List<uint> topicIndexes)
    {
      foreach (uint i in topicIndexes)
      {
        if (IssueExistsInTable(i)) return true;
      }

      return false;
    }

    /// <summary>
    /// Scans the rows one by one and parses the index column from text. For example, a row holding
    /// "12" matches topicIndex 12, and rows whose value does not parse are skipped.
    /// </summary>
    private bool IssueExistsInTable(uint topicIndex)
    {
      int count = dataTable.Rows.Count;
      uint currentIndex;

      for (int i = 0; i < count; i++)
      {
        if (uint.TryParse(dataTable.Rows[i].Field<string>(AppConfiguration.ISSUE_COLUMNNAME_INDEX), out currentIndex)
            && currentIndex == topicIndex)
        { 
          return true;
        }
      }

      return false;
    }

    private void ResetFilters()
    {
      // Defaults: show active and resolved issues, hide closed and to-approve issues, and do not
      // hide invisible issues. Index filters are -1, email filters are empty, priority is -1 with
      // Equals, and the deadline is 0 with LessThanOrEquals. Going through setFilter also updates
      // the recent-project entry and reloads the list.
      setFilter(false, true, true, false, false, -1, -1, -1, -1, -1, -1, string.Empty, string.Empty, string.Empty, -1, OperatorType.Equals, 0, OperatorType.LessThanOrEquals);
    }

    private void UpdateFilterInfo()
    {
      // The same text fills both the label and its tooltip, so the full text stays readable when
      // the label is cut off.
      string filterInfo = (string)getFilters();
      lblFilterInfo.Text = filterInfo;
      ToolTip1.SetToolTip(this.lblFilterInfo, filterInfo);
      // The bar is laid out again because the new text can change the label's width.
      LayoutFilterBar();
    }
  }
}
