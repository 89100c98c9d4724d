/*
 * Handles the right-click issue actions, the issue grid's events and opening, refreshing and
 * closing the project for the main dialog. The right-click handlers share one pattern: they record
 * the current selection, process each item in the event's ItemData inside its own try block,
 * refresh the views and then restore the selection. ExecuteCommand and CloseProject each end by
 * running a command that commandFactory returns for this dialog. The favourites column and menu
 * items are shown on connect and hidden on close through UpdateFavoriteMenuItems.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.DocumentParts;
using Autodesk.Navisworks.Api.Plugins;

using App.Configuration;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BCF_Manager
{
  public partial class DlgMain : System.Windows.Forms.UserControl
  {
    #region Local declarations
    #region Declaration: Globals
    /// <summary>
    /// Source of the commands that ExecuteCommand runs after connecting and CloseProject runs after
    /// closing.
    /// </summary>
    private DlgMain.CommandFactory commandFactory;
    /// <summary>
    /// When true, OnManualRefresh sends its analytics event under the robot category instead of the
    /// normal one.
    /// </summary>
    public bool _robotModeActive;
    #endregion
    #region Declaration: Locals
    /// <summary>
    /// Passed to ProcessEntry and SafeProcessEntry for every issue processed by the refresh
    /// handlers.
    /// </summary>
    private Dictionary<string, IssueModel.Issue> publishIssueProblems;

    /// <summary>
    /// While this counter reports suspended, OnIssueSelectionChanged skips its view refresh.
    /// </summary>
    private SuspendCounter dgvIssues_SelectionChangedSuspend;
    /// <summary>
    /// Raised on a grid double-click, but only when a handler is attached.
    /// </summary>
    private DlgMain.SelectionChangedHandler SelectionFromIssueChanged;
    #endregion
    #region Declaration: Controls
    private OpenFileDialog openFileDialog;
    private DataGridView dgvIssues;
    private ListView lvIssueTiles;
    private ToolStripMenuItem tsMenuItemFavoritesRed;
    private ToolStripMenuItem tsMenuItemFavoritesYellow;
    private ToolStripMenuItem tsMenuItemFavoritesGreen;
    #endregion
    #endregion

    #region Issue updates
    private void RefreshIssueTiles(object sender, ViewEvents.RightClickEventData e)
    {
      // The selection is taken from the tiles or the grid, depending on the view mode, before any
      // item changes, so it can be restored once the list reloads.
      List<uint> selected = AppConfiguration._isTileView ? GetSelectedIssueIndices() : GetSelectedRowIssueIndices();
      int countBefore = AppConfiguration._isTileView ? GetListViewItemCount(GetListViewItems(lvIssueTiles)) : GetGridRowCount(dgvIssues);

      // A failure on one item is logged and the loop goes on with the next item.
      foreach (IssueRecords.ListItem item in e.ItemData)
      {
        try
        {
          AppConfiguration.SafeProcessEntry(GetItemIssue(item), publishIssueProblems);
          UpdateIssueRow((IssueModel.Issue)GetItemIssue(item), GetItemIndex(item));
        }
        catch (Exception ex)
        {
          LogMessage(ex);
        }
      }

      // The filtered list is reloaded before the views refresh, so countAfter reflects the current
      // filter.
      LoadFilteredIssues();
      RefreshIssueView3();

      int countAfter = AppConfiguration._isTileView ? GetListViewItemCount(GetListViewItems(lvIssueTiles)) : GetGridRowCount(dgvIssues);
      // The recorded indices are reused only when the count is unchanged. For example, 10 rows
      // before and 9 after selects the first item instead. With an equal count and nothing
      // selected, no selection is made.
      if (countBefore != countAfter)
      {
        EnsureItemVisible(0);
        SelectItemAt(0);
      }
      else if (selected.Count > 0)
      {
        EnsureIssueVisible(selected[0], false);
        SelectIssues(selected);
      }

      RefreshIssueView(true);
      SelectIssue(true);
      InvalidateControl(lvIssueTiles);
    }

    private void ProcessIssuesChanged(object sender, ViewEvents.RightClickEventData e)
    {
      TrackEvent(GetAnalyticsCategory2(), GetRefreshEventLabel());

      List<uint> selected = AppConfiguration._isTileView ? GetSelectedIssueIndices() : GetSelectedRowIssueIndices();
      int countBefore = AppConfiguration._isTileView ? GetListViewItemCount(GetListViewItems(lvIssueTiles)) : GetGridRowCount(dgvIssues);

      foreach (IssueRecords.ListItem item in e.ItemData)
      {
        try
        {
          // The inner catch shows the user a message box. The outer catch logs anything thrown
          // while building or showing that box.
          try
          {
            AppConfiguration.ProcessEntry(GetItemIssue(item), publishIssueProblems, true);
            UpdateIssueRow((IssueModel.Issue)GetItemIssue(item), GetItemIndex(item));
          }
          catch (Exception ex)
          {
            // The TEXT_REFRESH_ERROR_CONN text is shown when the exception message contains the
            // text from GetRowValue(21756). Otherwise the general refresh error is shown.
            ShowMessageBox(
              ContainsText(GetExceptionMessage(ex), GetRowValue(21756))
                ? GetLocalizedText(AppConfiguration.TEXT_REFRESH_ERROR_CONN)
                : GetLocalizedText(AppConfiguration.TEXT_REFRESH_ERROR),
              GetRowValue(16092),
              MessageBoxButtons.OK,
              MessageBoxIcon.Asterisk);
          }
        }
        catch (Exception ex)
        {
          LogMessage(ex);
        }
      }

      // The open project's object set is reset before the filtered issues reload.
      ResetObjectSet(GetOpenProject(AppConfiguration.mDataModel));
      LoadFilteredIssues();
      RefreshIssueView3();

      int countAfter = AppConfiguration._isTileView ? GetListViewItemCount(GetListViewItems(lvIssueTiles)) : GetGridRowCount(dgvIssues);
      if (countBefore != countAfter)
      {
        EnsureItemVisible(0);
        SelectItemAt(0);
      }
      else if (selected.Count > 0)
      {
        EnsureIssueVisible(selected[0], false);
        SelectIssues(selected);
      }

      RefreshIssueView(true);
      SelectIssue(true);
      InvalidateControl(lvIssueTiles);
    }

    private void CollectIssueIds(object sender, ViewEvents.RightClickEventData e)
    {
      TrackEvent(GetAnalyticsCategory2(), GetClearFlagEventLabel());

      List<uint> indices = new List<uint>();
      foreach (IssueRecords.ListItem item in e.ItemData)
      {
        // The index is recorded before the flag is cleared, so an item whose update fails is still
        // reselected afterwards.
        indices.Add(GetItemIndex(item));
        try
        {
          SetEntryFlag(GetItemIssue(item), false);
          UpdateIssueRow((IssueModel.Issue)GetItemIssue(item), GetItemIndex(item));
        }
        catch (Exception ex)
        {
          LogMessage(ex);
        }
      }

      RefreshIssueView3();
      // The first item acted on is scrolled into view, and every item acted on is selected again.
      // The item count is not compared here.
      EnsureIssueVisible(indices[0], false);
      SelectIssues(indices);
      RefreshIssueView(true);
      SelectIssue(true);
      InvalidateControl(lvIssueTiles);
    }

    private void SyncIssueSelection(object sender, ViewEvents.RightClickEventData e)
    {
      TrackEvent(GetAnalyticsCategory2(), GetSetFlagEventLabel());

      List<uint> indices = new List<uint>();
      foreach (IssueRecords.ListItem item in e.ItemData)
      {
        indices.Add(GetItemIndex(item));
        try
        {
          SetEntryFlag(GetItemIssue(item), true);
          UpdateIssueRow((IssueModel.Issue)GetItemIssue(item), GetItemIndex(item));
        }
        catch (Exception ex)
        {
          LogMessage(ex);
        }
      }

      // Unlike CollectIssueIds, this scrolls to the index selected before the refresh rather than
      // to the first item acted on, and it passes true to EnsureIssueVisible.
      uint selectedIndex = GetSelectedIssueIndex();
      RefreshIssueView3();
      EnsureIssueVisible(selectedIndex, true);
      SelectIssues(indices);
      RefreshIssueView(true);
      SelectIssue(true);
      InvalidateControl(lvIssueTiles);
    }
    #endregion

    #region Grid events
    private void OnIssueCellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // A negative row index is a header double-click, so nothing is raised or zoomed.
      if (GetCellRowIndex(e) < 0)
      {
        return;
      }

      if (SelectionFromIssueChanged != null)
      {
        RaiseChangeHandler(SelectionFromIssueChanged, sender, e);
      }

      if (IsSingleItemSelected())
      {
        // Zooming happens only when exactly one item is selected, using the first selected index
        // and uint.MaxValue as the second argument.
        ZoomTo(GetFirstSelectedIssueIndex(), uint.MaxValue);
      }
    }

    private void OnIssueSortCompare(object sender, DataGridViewSortCompareEventArgs e)
    {
      // Only the to-publish column gets custom ordering. Other columns return without setting
      // Handled, so the grid's default comparison applies.
      if (!TextEquals(GetColumnName(GetSortColumn(e)), AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH))
      {
        return;
      }

      // The two cells are compared by their string forms.
      SetSortResult(e, CompareText(GetFirstCellValue(e).ToString(), GetSecondCellValue(e).ToString()));
      SetSortHandled(e, true);
    }

    private void OnIssueSelectionChanged(object sender, EventArgs e)
    {
      if (IsSuspended(dgvIssues_SelectionChangedSuspend))
      {
        return;
      }
      RefreshIssueView4();
    }
    #endregion

    #region Project handling
    private void OnManualRefresh(object sender, EventArgs e)
    {
      TrackEvent(_robotModeActive ? GetRobotAnalyticsCategory() : GetAnalyticsCategory2(), GetManualRefreshEventLabel());
      BeginRefresh(false);

      // The favourites UI is enabled only when the command reports success. EndRefresh runs in
      // either case.
      if (ExecuteCommand(AppConfiguration.ConnectingType.Manual, false, default(AppConfiguration.CurrentProjectEntry)))
      {
        UpdateFavoriteMenuItems(true);
      }

      EndRefresh();
    }

    private bool ExecuteCommand(AppConfiguration.ConnectingType connectingType = AppConfiguration.ConnectingType.Manual, bool force = false, AppConfiguration.CurrentProjectEntry project = default)
    {
      // When the flag is off, nothing connects, the recent-projects menu is left as it is and no
      // command runs.
      if (!IsMainFlagEnabled())
      {
        return false;
      }

      // The recent-projects menu is rebuilt and the command run whatever the connection result is.
      // The result is returned afterwards.
      bool result = ConnectToProject(connectingType, force, project);
      RebuildRecentProjectsMenu();
      RunCommand(LookupDlgMain(commandFactory, this));
      return result;
    }

    private void OnSaveAndClose(object sender, EventArgs e)
    {
      if (!IsMainFlagEnabled())
      {
        return;
      }

      TrackEvent(GetAnalyticsCategory(), GetSaveAndCloseEventLabel());
      CloseProject(true);
      LoadFilteredIssues();
      RefreshIssueView(true);
      DisableViewpointButtons();
      RunIssueWorkflow(GetCurrentProject());
    }

    private void CloseProject(bool saveFirst = false)
    {
      // If a save was requested and SaveOnExit returns false, closing stops and the project stays
      // loaded.
      if (saveFirst && !SaveOnExit(true))
      {
        return;
      }

      // Web-service parameters are disabled, then synchronised, before the data model is cleared
      // and replaced with an offline project.
      AppConfiguration.mWS_Params.IsEnabled = false;
      SynchronizeWithServer();
      ClearDataModel(AppConfiguration.mDataModel);
      CreateOfflineProject();
      SetDialogFileName(openFileDialog, string.Empty);
      AppConfiguration.SetProjectLoaded(false);
      UpdateFilterInfo();
      RaiseDisconnected(this, EventArgs.Empty);
      UpdateFavoriteMenuItems(false);
      RunCommand(ResolveDlgMain(commandFactory, this));
    }

    private void UpdateFavoriteMenuItems(bool visible)
    {
      // The favourites column is toggled only in grid view.
      if (!AppConfiguration._isTileView)
      {
        SetColumnVisible(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_FAVORITES), visible);
      }

      // On hide, the menu items keep whatever enabled state they had.
      if (!visible)
      {
        return;
      }

      bool enabled = false;
      try
      {
        // Any exception while reading the allowed operations leaves the three menu items disabled.
        enabled = ContainsOperation(GetAllowedOperations(GetOpenProject(AppConfiguration.mDataModel)), IssueOperationCatalog.IssueOperation.operationIssueCreateFavoritesSet);
      }
      catch (Exception)
      {
      }

      SetMenuItemEnabled(tsMenuItemFavoritesRed, enabled);
      SetMenuItemEnabled(tsMenuItemFavoritesYellow, enabled);
      SetMenuItemEnabled(tsMenuItemFavoritesGreen, enabled);
    }

    private void OpenRecentFile(int index)
    {
      // The path is the string form of the MRU entry at the given index, and it is opened with
      // false as the second argument.
      string path = AppConfiguration.MruList[index].ToString();
      OpenProject(path, false);
    }
    #endregion
  }
}
