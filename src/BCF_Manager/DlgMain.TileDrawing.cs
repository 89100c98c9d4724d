using App.Configuration;
using IconResources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Image = System.Drawing.Image;

namespace BCF_Manager
{
	public partial class DlgMain : UserControl
	{
		/// <summary>
		/// Handles the DrawItem event of the lvIssueTiles control.
		/// Draws the tile background, the cached thumbnail, the warning and status icons and the tile caption.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDrawIssueTile(object sender, DrawListViewItemEventArgs e)
		{
			IssueImageEntry t = (IssueImageEntry)GetListViewItemTag(e.Item);
			IssueModel.Issue issue = null;

			try
			{
				// Any failure reading the issue is swallowed and leaves issue null, so the tile is
				// skipped instead of breaking the owner-drawn list.
				issue = (IssueModel.Issue)GetEntryAt(GetOpenProject(AppConfiguration.mDataModel), t.IssueIndex);
			}
			catch (Exception) { }

			if (issue == null)
			{
				return;
			}

			if (e.Item.Selected)
			{
				Brush xBrush = ColorSelected;
				col = ColorSelectedText;
				// When the issue section is not the active one, the selection is drawn in the
				// non-active colours so the user can tell which view has focus.
				if (mActiveSection != IssueSection.IssuesSection)
				{
					xBrush = ColorSelectedNonActive;
					col = ColorSelectedTextNonActive;
				}

				// The selection fill covers the thumbnail, both side margins and one caption line,
				// so it lines up with the tile spacing set in UpdateTileGridLayout.
				e.Graphics.FillRectangle(xBrush, e.Bounds.Left, e.Bounds.Top,
					iTileWidth + 2 * iMarginHorizontal,
					iTileHeight + iMarginVertical + lvIssueTiles.Font.Height - 1);
			}
			else
			{
				col = e.Item.ForeColor;
			}

			// A deleted tile keeps its selection background but always gets the deleted text
			// colour, whatever the selection state.
			if (t.IsDeleted)
			{
				col = GetDeletedTileColor();
			}

			// Only thumbnails already in the cache are drawn; a tile without one shows just its
			// background, icons and caption.
			if (t.CachedImageIndex > -1 && tileThumbnailCache.ContainsKey(t.CachedImageIndex))
			{
				// draw it to the second line (first item in issue tile)
				e.Graphics.DrawImage(tileThumbnailCache[t.CachedImageIndex],
					e.Bounds.Left + iMarginHorizontal,
					e.Bounds.Top + iMarginHorizontal);
			}

			if (HasIssueStatus(issue))
			{
				Image img_warning;
				// The warning icon depends on the issue: no key, a recorded publish problem for
				// its key, or otherwise whether the web service is enabled.
				if (!HasIssueKey(issue))
				{
					img_warning = IconHelper.LoadBitmap((string)GetRowValue(21618));
				}
				else
				{
					string sKey = (string)GetIssueKey(issue);
					if (publishIssueProblems.ContainsKey(sKey))
					{
						img_warning = IconHelper.LoadBitmap((string)GetRowValue(20774));
					}
					else if (AppConfiguration.mWS_Params.IsEnabled)
					{
						img_warning = IconHelper.LoadBitmap((string)GetRowValue(21550));
					}
					else
					{
						img_warning = IconHelper.LoadBitmap((string)GetRowValue(21594));
					}
				}

				if (img_warning != null)
				{
					Rectangle r_warning = new Rectangle(
						e.Bounds.Left + iTileWidth - img_warning.Width + iMarginHorizontal - 7,   // X
						e.Bounds.Top + iTileHeight - img_warning.Height + iMarginHorizontal - 7,  // Y
						img_warning.Width,                                                        // nWidth
						img_warning.Height);                                                      // nHeight

					// The white fill and the one-pixel black frame keep the warning icon readable
					// over any thumbnail.
					e.Graphics.FillRectangle(WhiteBrush, r_warning);
					e.Graphics.DrawImage(img_warning, r_warning);
					e.Graphics.DrawRectangle(BlackPen, r_warning.Left - 1, r_warning.Top - 1,
						r_warning.Width + 1, r_warning.Height + 1);
				}
			}

			// The status badge is drawn in the top right corner, and only while the web service is
			// enabled.
			if (AppConfiguration.mWS_Params.IsEnabled && HasIssueBadge(issue))
			{
				Image img_state = (Image)GetIssueBadge(issue, true);
				if (img_state != null)
				{
					Rectangle r_state = new Rectangle(
						e.Bounds.Left + iTileWidth - img_state.Width + iMarginHorizontal - 6,
						e.Bounds.Top + iMarginHorizontal,
						img_state.Width,
						img_state.Height);
					e.Graphics.DrawImage(img_state, r_state);
				}
			}

			// ColorBrush is shared, so its colour is set right before drawing the caption under
			// the thumbnail.
			ColorBrush.Color = col;
			e.Graphics.DrawString(e.Item.Text, lvIssueTiles.Font, ColorBrush,
				e.Bounds.Left,
				e.Bounds.Top + iTileHeight + iMarginVertical / 2);
		}

		/// <summary>
		/// Raises the SelectionFromIssueChanged event and zooms to the issue if exactly one is selected.
		/// </summary>
		/// <param name="sender">The object issuing the call.</param>
		/// <param name="e">Mouse event data.</param>
		private void OnIssueMouseDown(object sender, MouseEventArgs e)
		{
			if (SelectionFromIssueChanged != null)
			{
				RaiseChangeHandler(SelectionFromIssueChanged, sender, e);
			}

			// Zoom runs only for a single selection; with several selected issues the view is left
			// as it is.
			if (IsSingleItemSelected())
			{
				// Run the GUI zoom:
				ZoomTo(GetFirstSelectedIssueIndex2(), uint.MaxValue);
			}
		}

		/// <summary>
		/// Handles the keys of the issue views: Return selects and zooms, Ctrl+A selects all tiles.
		/// </summary>
		/// <param name="sender">The object issuing the call.</param>
		/// <param name="e">Key event data.</param>
		private void OnIssueKeyDown(object sender, KeyEventArgs e)
		{
			if (GetKeyCode(e) == Keys.Return)
			{
				if (SelectionFromIssueChanged != null)
				{
					RaiseChangeHandler(SelectionFromIssueChanged, sender, e);
				}

				// selection triggered from here...
				if (IsSingleItemSelected())
				{
					// Run the GUI zoom:
					ZoomTo(GetFirstSelectedIssueIndex2(), uint.MaxValue);
				}

				// Marking Enter handled stops the grid from moving the current cell down a row.
				e.Handled = true;
			}

			// Ctrl+A selects every tile through ResetTileLayout rather than the default list view
			// behaviour.
			if (e.Control && GetKeyCode(e) == Keys.A)
			{
				ResetTileLayout();
			}

			// used for event-handling of lvIssueTiles:
			_arrowsPressed = GetKeyCode(e) == Keys.Up
			                 || GetKeyCode(e) == Keys.Down
			                 || GetKeyCode(e) == Keys.Left
			                 || GetKeyCode(e) == Keys.Right;
		}

		/// <summary>
		/// Handles the KeyDown event of the dgvIssues control.
		/// Deletes the selected issue(s) when the Delete key is pressed.
		/// </summary>
		/// <param name="sender">The object triggering the event.</param>
		/// <param name="e">The KeyEventArgs object containing event data.</param>
		private void OnDeleteKeyDown(object sender, KeyEventArgs e)
		{
			if (GetKeyCode(e) == Keys.Delete)
			{
				TrackEvent(GetAnalyticsCategory(), GetDeleteEventName());
				DeleteSelectedIssues();
			}
		}

		/// <summary>
		/// Handles the resize of the lvIssueTiles control.
		/// Recomputes the tile layout if the lvIssueTiles control is visible.
		/// </summary>
		/// <param name="sender">The object that triggered the event.</param>
		/// <param name="e">The event data.</param>
		private void OnTileListResize(object sender, EventArgs e)
		{
			if (GetControlVisible(lvIssueTiles))
			{
				UpdateTileGridLayout();
			}
		}

		/// <summary>
		/// Resizes the tiles in the lvIssueTiles control to accommodate the new size.
		/// </summary>
		private void UpdateTileGridLayout()
		{
			int _width;
			int _columns;
			Size _size;

			_size = lvIssueTiles.ClientSize;
			_width = _size.Width;
			// Compute number of Columns
			_columns = Math.Max(_width / (iTileWidth + 2 * iMarginHorizontal), 1);

			// Set Tile Size
			SetTileSpacing(lvIssueTiles, (short)(_width / _columns),
				(short)(iTileHeight + iMarginVertical + lvIssueTiles.Font.Height));
		}

		/// <summary>
		/// Switches from the tile view to the list view and transfers the selection to the grid.
		/// </summary>
		private void RefreshIssueView2()
		{
			lvIssueTiles.Visible = false;
			dgvIssues.Visible = true;
			int selectedIndex = GetSelectedItemIndex();

			// The selection is only moved when coming from the tile view; a repeated call just
			// refreshes the grid.
			if (AppConfiguration._isTileView)
			{
				ClearThumbnailCache();
				AppConfiguration._isTileView = false;

				if (GetInternalCollectionCount(dataTable.Rows) > 0)
				{
					List<int> selectedTiles = GetSelectedTileIndices();
					SelectJumpTargetRow();
					ScrollGridToRow(selectedIndex, true);
					// Grid events are detached while rows are selected in code and bound again
					// afterwards, so the selection is not handled as a user change.
					AttachGridEvents();
					try
					{
						ResetGrid();
						// When every tile was selected the whole grid is selected; with no
						// selection the first row is used.
						if (selectedTiles.Count == GetInternalCollectionCount(dataTable.Rows))
						{
							dgvIssues.SelectAll();
						}
						else if (selectedTiles.Count > 0)
						{
							SelectGridRows(selectedTiles);
						}
						else
						{
							SelectGridRow(0);
						}

						SelectIssue(true);
					}
					catch (Exception) { }

					RebindGridEvents();
				}

				ApplyAllIssues();
			}

			ClearCache();
			tsDropDownButton_View.Image = IconHelper.LoadBitmap((string)GetRowValue(20960));
			RefreshControl(dgvIssues);
			FocusControl(dgvIssues);
		}

		/// <summary>
		/// Switches to the tile view with the given tile size and transfers the selection to the tiles.
		/// </summary>
		/// <param name="size">The new tile size.</param>
		internal void SetTileSize(TileSize size)
		{
			lvIssueTiles.Visible = true;
			dgvIssues.Visible = false;
			int selectedIndex = GetSelectedItemIndex();

			// Switching between tile sizes inside the tile view keeps the current tile selection
			// and only changes the size.
			if (!AppConfiguration._isTileView)
			{
				AppConfiguration._isTileView = true;

				if (GetInternalCollectionCount(dataTable.Rows) > 0)
				{
					List<int> selectedRows = GetSelectedRowIndices();
					AttachTileEvents();
					try
					{
						RequestTileRebuild();
						// All grid rows selected maps to selecting every tile, just like Ctrl+A.
						if (selectedRows.Count == GetInternalCollectionCount(dataTable.Rows))
						{
							ResetTileLayout();
						}
						else if (selectedRows.Count > 0)
						{
							SelectTiles(selectedRows);
						}
						else
						{
							SelectTile(0);
						}

						SelectIssue(true);
					}
					catch (Exception) { }

					RebindTileEvents();
					SyncTileSelection();
				}
			}

			switch (size)
			{
				case TileSize.Small:
					// The stored tile size is 0, 1 or 2 for small, medium and large; any other
					// value leaves the previous size.
					AppConfiguration.iTileSize = 0;
					tsDropDownButton_View.Image = IconHelper.LoadBitmap((string)GetRowValue(21116));
					break;
				case TileSize.Medium:
					AppConfiguration.iTileSize = 1;
					tsDropDownButton_View.Image = IconHelper.LoadBitmap((string)GetRowValue(21158));
					break;
				case TileSize.Large:
					AppConfiguration.iTileSize = 2;
					tsDropDownButton_View.Image = IconHelper.LoadBitmap((string)GetRowValue(21202));
					break;
				default:
					break;
			}

			ClearCache();
			RefreshControl(lvIssueTiles);
			FocusControl(lvIssueTiles);
			ApplyTileSize();
			FocusTileAt(selectedIndex);
		}

		internal List<IssueModel.Issue> GetIssueList(bool c = true)
		{
			var data = new List<IssueModel.Issue>();

			var _localList = AppConfiguration.mDataModel.GetIssueCollection();

			foreach (uint idx in _dictIssueIndexToItemIndex.Keys)
			{
				var _issue = _localList.GetIssueAt(idx);
				// With c false, issues whose state is 2 are left out; with c true every listed
				// issue is returned.
				if (c || _issue.GetState() != 2)
				{
					data.Add(_issue);
				}
			}
			return data;
		}

		/// <summary>
		/// Selects all tiles of the lvIssueTiles control and refreshes the issue views.
		/// </summary>
		private void ResetTileLayout()
		{
			AttachTileEvents();
			// Index -1 applies the state change to every item in the list view.
			SetListViewItemState(lvIssueTiles, -1, 2, 2);
			RebindTileEvents();
			RefreshIssueViews(lvIssueTiles, EventArgs.Empty);
		}
	}
}
