/*
 * Drives the main control's favorite-filter toggle, the view and tile-size menu, the Connect and
 * Open split-button menus, and the refresh of the issue panels after the tile selection changes.
 * Toggling a favorite writes the index into the shared AppConfiguration, copies it to the matching
 * project MRU entry when the web service is enabled, then reloads the list and selects the first
 * tile. Clicks on recent items are not opened inline: the index is stored in a context object
 * whose tick handler a 10 ms WinForms timer calls once the click handler has returned. The
 * selection refresh fills the detail panels differently for zero, one or several selected tiles.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
	public partial class DlgMain : System.Windows.Forms.UserControl
	{
		#region FAVORITES

		public void ToggleFavoritesSet(int set)
		{
			// Clicking the active set clears it: with favorite 2 active, clicking 2 stores -1 and
			// clicking 3 stores 3.
			if (AppConfiguration.iFilterFavoriteIdx == set)
			{
				AppConfiguration.iFilterFavoriteIdx = -1;
				TrackEvent(GetIssueFilterCategory(), GetFavoriteClearAction());
			}
			else
			{
				AppConfiguration.iFilterFavoriteIdx = set;
				TrackEvent(GetIssueFilterCategory(), GetFavoriteSetAction());
			}

			if (AppConfiguration.mWS_Params.IsEnabled)
			{
				string projectGuid = string.Empty;
				// If reading the project GUID throws, the error is logged and the GUID stays
				// empty, so no MRU entry is updated.
				try { projectGuid = (string)GetEntryValue(GetSettingByIndex(AppConfiguration.mDataModel, (uint)iSelectedProjectIndex)); }
				catch (Exception e) { LogMessage(e); }

				if (!string.IsNullOrEmpty(projectGuid))
				{
					for (int i = 0; i < AppConfiguration.MRUs_Project.Count; i++)
					{
						var item = AppConfiguration.MRUs_Project[i];
						// Both the project GUID and the service URL must match, so the same
						// project on another server keeps its own favorite.
						if (item.sProjectGuid == projectGuid && string.Equals(item.sService, AppConfiguration.mWS_Params.WS_URL))
						{
							item.iFilterFavoriteIdx = AppConfiguration.iFilterFavoriteIdx;
							// Removing and reinserting at index i writes the changed item back
							// without changing the MRU order; the break means only the first match
							// is updated.
							AppConfiguration.MRUs_Project.RemoveAt(i);
							AppConfiguration.MRUs_Project.Insert(i, item);
							ClearCache();
							break;
						}
					}
				}
			}

			// The filtered list is rebuilt before any selection is made, and the first tile is
			// selected, shown and loaded.
			UpdateFilterInfo();
			LoadFilteredIssues();
			RefreshIssueView3();
			SelectItemAt(0);
			RefreshIssueView(true);
			EnsureItemVisible(0);
			SelectIssue(true);
		}

		#endregion

		#region VIEW TILE CONTEXT MENU

		private void UpdateViewMenuChecks(object c, MouseEventArgs e)
		{
			// All four items are cleared first so exactly one ends up checked; an iTileSize
			// outside 0 to 2 leaves every tile item unchecked.
			SetMenuItemChecked(tsMenuItem_View_List, false);
			SetMenuItemChecked(tsMenuItem_View_Tile_Small, false);
			SetMenuItemChecked(tsMenuItem_View_Tile_Medium, false);
			SetMenuItemChecked(tsMenuItem_View_Tile_Large, false);

			if (AppConfiguration._isTileView == false)
			{
				SetMenuItemChecked(tsMenuItem_View_List, true);
				return;
			}

			switch (AppConfiguration.iTileSize)
			{
				case 0:
					SetMenuItemChecked(tsMenuItem_View_Tile_Small, true);
					break;

				case 1:
					SetMenuItemChecked(tsMenuItem_View_Tile_Medium, true);
					break;

				case 2:
					SetMenuItemChecked(tsMenuItem_View_Tile_Large, true);
					break;
			}
		}

		private void OnRefreshLayoutClick(object c, EventArgs e)
		{
			TrackEvent(GetViewCategory(), GetRefreshLayoutAction());
			RefreshIssueView2();
		}

		private void OnTileSmallClick(object c, EventArgs e)
		{
			TrackEvent(GetViewCategory(), GetTileSmallAction());
			SetTileSize(TileSize.Small);
		}

		private void OnTileMediumClick(object c, EventArgs e)
		{
			TrackEvent(GetViewCategory(), GetTileMediumAction());
			SetTileSize(TileSize.Medium);
		}

		private void OnTileLargeClick(object c, EventArgs e)
		{
			TrackEvent(GetViewCategory(), GetTileLargeAction());
			SetTileSize(TileSize.Large);
		}

		#endregion

		#region CONNECT BUTTON CONTROL

		// Handle menu items
		private void OnFavoriteMenuItemClick(object c, ToolStripItemClickedEventArgs e)
		{
			// When the flag is off, the click is ignored.
			if (IsMainFlagEnabled() == false)
			{
				return;
			}
			QueueRecentOpen((int)GetItemTag(GetClickedItem(e)));
		}

		private void QueueRecentOpen(int c)
		{
			RecentOpenContext d = new RecentOpenContext();
			d.idx = c;
			d.Owner = this;
			// The tick handler runs on the UI thread after this click handler has returned.
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
			SetTimerInterval(t, 10);
			AddTimerTick(t, new EventHandler(d.OnTimerTick));
			StartTimer(t);
		}

		private void Connect(int idx)
		{
			object category;
			if (_robotModeActive)
			{
				category = GetRobotCategory();
			}
			else
			{
				category = GetAnalyticsCategory2();
			}
			TrackEvent(category, GetConnectAction());

			// The last drop-down entry is the clear entry: with five items, index 4 empties the
			// project MRUs and rebuilds the menu, while 0 to 3 open a project.
			if (idx == (tsSplitButton_Connect.DropDownItems.Count - 1))
			{
				// Last item clears the recent projects list
				ClearReportEntries(AppConfiguration.MRUs_Project);
				ClearCache();
				RebuildRecentProjectsMenu();
			}
			else
			{
				SelectProjectMRU(idx);
			}
		}

		private void OnRecentMenuItemClick(object c, ToolStripItemClickedEventArgs e)
		{
			if (IsMainFlagEnabled() == false)
			{
				return;
			}
			QueueFileOpen((int)GetItemTag(GetClickedItem(e)), GetClickedItem(e).ToString());
		}

		private void QueueFileOpen(int c, string e)
		{
			FileOpenContext g = new FileOpenContext();
			g.Owner = this;
			g.idx = c;
			g.fileName = e;
			DisposeResource(sMessageBoxCaption);
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
			SetTimerInterval(t, 10);
			AddTimerTick(t, new EventHandler(g.OnTimerTick));
			StartTimer(t);
		}

		private void HandleOpenSplitSelection(int c, string e)
		{
			// Same rule as the Connect menu: the last entry clears the recent file list, and any
			// other entry opens the file named by its text.
			if (c == (tsSplitButton_Open.DropDownItems.Count - 1))
			{
				// Clear recently opened
				ClearStringList(AppConfiguration.MruList);
				ClearCache();
				BuildMruMenu();
			}
			else
			{
				OpenProject(e, false);
			}
		}

		private void DrainMouseMessages()
		{
			NativeMessage message;
			// PeekMessage with the remove flag 1 takes each queued mouse message out of the queue
			// until none is left, so those clicks are never dispatched.
			while (PeekMessage(out message, IntPtr.Zero, WM_MOUSEFIRST, WM_MOUSELAST, 1u))
			{
			}
		}

		private void RefreshIssueViews(object c, EventArgs e)
		{
			// The tile count picks the branch below: 0 clears the panels, 1 shows full details,
			// and more than 1 shows a summary.
			int m = GetIssueTileCount();
			_hasVirtualSelection = false;

			List<uint> ies = GetSelectedIssueIndices();
			List<string> l = new List<string>();
			List<IssueModel.Issue> issues = new List<IssueModel.Issue>();
			foreach (uint i in ies)
			{
				IssueModel.Issue issue = GetIssueAt(i);
				l.Add((string)GetIssueKey(issue));
				issues.Add(issue);
			}
			// The wait cursor is shown only while the selection is stored.
			SetCurrentCursor(GetWaitCursor());
			StoreSelection(issues, ies);
			SetCurrentCursor(GetDefaultCursor());

			if (m == 0)
			{
				DisableViewpointButtons();
				ucIssueDetails.Issues = null;
				ucIssuesTitle.Issues = null;
				ucQuickEditIssues.Issues = null;
				SetQuickCommentEnabled(ucQuickComment, false);
				ucSelectNotifiedUsers.Issues = null;
				SetQuickIssueInfo(ucQuickIssueInfo, null);
				SetQuickIssueInfoEnabled(ucQuickIssueInfo, false);
				UpdateSelectNotifiedUserState(false);
			}
			else if (m == 1)
			{
				// With one selection, the first selected list index gives the tile, whose tag
				// holds the issue index.
				int j = GetSelectedIndexAt(GetSelectedListIndices(lvIssueTiles), 0);
				IssueImageEntry k = (IssueImageEntry)GetListViewItemTag(GetListViewItemAt(GetListViewItems(lvIssueTiles), j));
				ShowIssueDetails(k.IssueIndex, true);

				// uint.MaxValue marks a tile with no issue, so GetIssueAt is called only for real
				// indices; a deleted issue is flagged on the tile's tag.
				if (k.IssueIndex != uint.MaxValue && IsIssueDeleted(GetIssueAt(k.IssueIndex)))
				{
					k.IsDeleted = true;
					SetListViewItemTag(GetListViewItemAt(GetListViewItems(lvIssueTiles), j), k);
				}
				UpdateViewpointButtons(k.IssueIndex);

				ucIssueDetails.Issues = issues;
				ucIssuesTitle.Issues = issues;
				ucSelectNotifiedUsers.Issues = issues;
				ucQuickEditIssues.Issues = issues;
				SetQuickCommentEnabled(ucQuickComment, true);
				SetQuickIssueInfo(ucQuickIssueInfo, issues[0]);
				SetQuickIssueInfoEnabled(ucQuickIssueInfo, true);
				UpdateSelectNotifiedUserState(true);
			}
			else
			{
				// With several issues, viewpoints are disabled, details switch to the summary page
				// and the single-issue quick info is cleared.
				DisableViewpointButtons();
				ucIssueDetails.Issues = issues;
				SetActiveDetailPage(ucIssueDetails, UcIssueDetails.DetailPage.SummaryPage);
				ucIssuesTitle.Issues = issues;
				ucQuickEditIssues.Issues = issues;
				ucSelectNotifiedUsers.Issues = issues;
				SetQuickCommentEnabled(ucQuickComment, true);
				SetQuickIssueInfo(ucQuickIssueInfo, null);
				SetQuickIssueInfoEnabled(ucQuickIssueInfo, false);
				UpdateSelectNotifiedUserState(true);
			}

			ResetQuickComment(ucQuickComment);
			ApplySelectedIssues();
		}

		#endregion

		#region FAVORITE FILTER MENU

		private void OnFavoriteFilterClick(object c, ToolStripItemClickedEventArgs e)
		{
			// Hiding and then showing the clicked item again leaves it visible.
			SetToolStripItemVisible(GetClickedItem(e), false);
			SetToolStripItemVisible(GetClickedItem(e), true);
		}

		private void OnFavoriteFilterSelected(object c, ToolStripItemClickedEventArgs e)
		{
			SetToolStripItemVisible(GetClickedItem(e), false);
			SetToolStripItemVisible(GetClickedItem(e), true);
		}

		#endregion

		#region ISSUES LIST

		/// <summary>
		/// Called when the selection range of the virtual issue items changes.
		/// Tracks the selected range and, on Shift-Click, selects the tiles in that range.
		/// </summary>
		private void OnVirtualSelectionChanged(object c, ListViewVirtualItemsSelectionRangeChangedEventArgs e)
		{
			// A deselected range only clears the flag and keeps the old start and end indices.
			if (IsRangeSelected(e) == false)
			{
				_hasVirtualSelection = false;
				return;
			}

			_hasVirtualSelection = true;
			_virtualStartIndex = GetRangeStartIndex(e);
			_virtualEndIndex = GetRangeEndIndex(e);

			if (HasModifier(GetModifierKeys(), Keys.Shift) && _arrowsPressed == false)
			{
				// Shift without arrow keys reselects tiles only when the range differs from the
				// last stored first and last issue.
				if (_virtualStartIndex != _firstIssueInRange || _virtualEndIndex != _lastIssueInRange)
				{
					SelectTilesInRange();
				}
			}

			DisableViewpointButtons();
			SetEditIssueEnabled(true);
		}

		#endregion

		/// <summary>
		/// Empty handler: events wired to it do nothing.
		/// </summary>
		private void HandleNoOp(object c, System.EventArgs e)
		{

		}
	}
}
