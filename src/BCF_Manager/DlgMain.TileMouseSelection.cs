/*
 * Keeps the issue list's selection and the issue detail view in step, in either tile or grid mode.
 * Before changing the tile selection in code, the tile and grid selection handlers are
 * unsubscribed, and afterwards they are subscribed again, so the changes do not fire a refresh
 * each. Shift-clicks on tiles set the range fields _firstIssueInRange and _lastIssueInRange, which
 * SelectTilesInRange then applies. A mouse-up on a tile opens a context menu, runs the tile's
 * action icon, or raises IssuePanelClicked. Pending scroll and visibility state is kept in fields
 * and reset once it has been used.
 */
using App.Configuration;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        /// <summary>
        /// Removing the handler before adding it keeps repeated calls from stacking extra
        /// subscriptions to RefreshIssueViews.
        /// </summary>
        private void RebindTileEvents()
        {
            this.lvIssueTiles.SelectedIndexChanged -= RefreshIssueViews;
            this.lvIssueTiles.SelectedIndexChanged += RefreshIssueViews;
        }

        /// <summary>
        /// Despite the name, this only unsubscribes RefreshIssueViews, so tile selection can be
        /// changed without triggering it.
        /// </summary>
        private void AttachTileEvents()
        {
            this.lvIssueTiles.SelectedIndexChanged -= RefreshIssueViews;
        }

        private void RebindGridEvents()
        {
            this.dgvIssues.SelectionChanged -= OnIssueSelectionChanged;
            this.dgvIssues.SelectionChanged += OnIssueSelectionChanged;
        }

        private void AttachGridEvents()
        {
            this.dgvIssues.SelectionChanged -= OnIssueSelectionChanged;
        }

        /// <summary>
        /// The selection is cleared while the handler is unsubscribed, so clearing does not refresh
        /// the views once per removed index.
        /// </summary>
        private void RebuildTiles()
        {
            AttachTileEvents();
            this.lvIssueTiles.SelectedIndices.Clear();
            RebindTileEvents();
        }

        private void ResetGrid()
        {
            this.dgvIssues.ClearSelection();
        }

        private void RequestTileRebuild()
        {
            RebuildTiles();
        }

        /// <summary>
        /// uint.MaxValue marks "no issue", and ShowIssueDetails returns early on it. Details are
        /// shown only when the count is exactly 1; in tile mode that count comes from
        /// GetIssueTileCount.
        /// </summary>
        private void SelectIssue(bool scroll = true)
        {
            uint issueIndex = uint.MaxValue;
            int selectedCount = 0;

            if (!AppConfiguration._isTileView)
            {
                issueIndex = GetFirstSelectedIssueIndex();
                selectedCount = GetSelectedGridRowCount();
            }
            else
            {
                issueIndex = GetFirstSelectedIssueIndex2();
                selectedCount = GetIssueTileCount();
            }

            if (selectedCount == 1)
            {
                ShowIssueDetails(issueIndex, scroll);
            }
        }

        /// <summary>
        /// _issueDataIssueIndex is stored before the issue is loaded. The components of the issue
        /// are collected as GUID strings, in order, and passed to SelectComponents in one call.
        /// </summary>
        private void ShowIssueDetails(uint ix, bool goNext = true)
        {
            if (ix == uint.MaxValue)
            { return; }

            _issueDataIssueIndex = ix;
            IssueModel.Issue issue = GetIssueAt(ix);
            ApplyDataModelItem(issue);
            BcfModel.IssueDataModel model = (BcfModel.IssueDataModel)GetOpenProject(AppConfiguration.mDataModel);
            GetAssigneeText(issue);

            if (model != null)
            {
                UpdateIssueStatus(GetIssueLabel(issue), 0, 10);
                uint viewpointCount = GetViewpointCount(issue);
                bool providerIsAvailable = AppConfiguration.mWS_Params.IsEnabled;
                // With the provider enabled and no viewpoints on the issue itself, the label and
                // viewpoint count are looked up again in the open model by the issue's GUID.
                if (providerIsAvailable && viewpointCount == 0)
                {
                    UpdateIssueStatus(GetModelIssueLabel(model, GetIssueGuid(issue)), 0, 10);
                    viewpointCount = GetModelViewpointCount(model, GetIssueGuid(issue));
                }
            }

            uint componentCount = GetComponentCount(issue);
            List<String> strIds = new List<String>((int)componentCount);
            for (uint i = 0; i < componentCount; i++)
            {
                uint componentIndex = GetComponentIndex(issue, i);
                string guid = (string)GetComponentGuid(model, componentIndex);
                strIds.Add(guid);
            }
            SelectComponents(strIds);
        }

        /// <summary>
        /// The tile height follows the aspect ratio of pbIssueTile and is truncated to int. For
        /// example, a 200x150 box gives a ratio of 1.333, so a width of 160 gives a height of 120.
        /// </summary>
        private void ApplyTileWidth(int iTileWidth)
        {
            lvIssueTiles.LargeImageList = new ImageList();
            this.iTileWidth = iTileWidth;

            double IratioAspect = ((double)pbIssueTile.Width / (double)pbIssueTile.Height);
            iTileHeight = (int)(this.iTileWidth / IratioAspect);
            lvIssueTiles.LargeImageList.ImageSize = new Size(this.iTileWidth, iTileHeight);

            UpdateTileGridLayout();
            ClearThumbnailCache();
        }

        /// <summary>
        /// A range is recorded only when Shift is held and a tile lies under the cursor.
        /// </summary>
        private void HandleTileMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                ListViewItem clbIssueTile = this.lvIssueTiles.GetItemAt(e.X, e.Y);
                if (clbIssueTile != null)
                {
                    UpdateIssueRange(clbIssueTile);
                }
            }
        }

        private void HandleTileMouseUp(object sender, MouseEventArgs e)
        {
            ListViewItem clbIssueTile = this.lvIssueTiles.GetItemAt(e.X, e.Y);
            int idx = -1;
            if (clbIssueTile != null)
            { idx = clbIssueTile.Index; }

            // This returns when no tile was hit. Otherwise the item list holds at least one tile,
            // so reading the last tile further down is in range.
            if (idx < 0 || idx >= this.lvIssueTiles.Items.Count)
                return;

            this.currentTile = this.lvIssueTiles.Items[idx];

            bool providerIsAvailable = AppConfiguration.mWS_Params.IsEnabled;
            if (providerIsAvailable)
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Display the context menu for the clicked tile.
                    ContextMenuStrip menu = BuildContextMenu(idx);
                    Point loc = new Point(e.X, e.Y);
                    // Mouse coordinates are relative to the list view, so they are converted to
                    // screen coordinates for the menu.
                    Point screenLoc = this.lvIssueTiles.PointToScreen(loc);
                    menu.Show(screenLoc);
                }
                else
                {
                    Point loc = new Point(e.X, e.Y);
                    Size sizeCtrl = sizeTileActions();

                    // The action icon sits near the tile's bottom-right corner. For example,
                    // Position.X 10, tile width 160, icon width 24 and margin 8 give a left edge
                    // of 10+160-24+8-7 = 147. The vertical offset also uses iMarginHorizontal.
                    Rectangle rectIssueIcon = new Rectangle(
                        this.currentTile.Position.X + this.iTileWidth - sizeCtrl.Width + iMarginHorizontal - 7,
                        this.currentTile.Position.Y + this.iTileHeight - sizeCtrl.Height + iMarginHorizontal - 7,
                        sizeCtrl.Width,
                        sizeCtrl.Height
                        );

                    // The comparisons are strict, so clicks on the rectangle's border pixels do
                    // not count as hitting the icon.
                    bool iconClicked = loc.X > rectIssueIcon.Left
                        && loc.X < rectIssueIcon.Left + rectIssueIcon.Width
                        && loc.Y > rectIssueIcon.Top
                        && loc.Y < rectIssueIcon.Top + rectIssueIcon.Height;

                    if (iconClicked && ProcessPublishProblem(idx))
                    {
                        this.lvIssueTiles.Invalidate();
                    }
                }
            }

            // Store the last tile to enable updates when the view changes.
            ListViewItem lastTile = this.lvIssueTiles.Items[this.lvIssueTiles.Items.Count - 1];
            this._lastItemVisible = lastTile.Bounds.IntersectsWith(this.lvIssueTiles.ClientRectangle);
            if (this._lastItemVisible)
            {
                this._lastItem = lastTile;
            }

            // _tilesClicked is true only while IssuePanelClicked runs, so its handlers can tell
            // that the click came from the tiles. The views are then refreshed directly.
            this._tilesClicked = true;
            if (this.IssuePanelClicked != null)
            {
                this.IssuePanelClicked(sender, e);
            }
            this._tilesClicked = false;
            this._lastItemVisible = false;

            RefreshIssueViews(this.lvIssueTiles, EventArgs.Empty);
        }

        /// <summary>
        /// If a selection exists, the clicked index becomes the range end. A click before the first
        /// selected tile anchors the range at the last selected one, and a click after the last
        /// selected anchors it at the first. A click inside the selection keeps the previous
        /// anchor. For example, with {3,4,5} selected, a click on 1 gives 5..1, which is swapped to
        /// 1..5.
        /// </summary>
        private void UpdateIssueRange(ListViewItem clbIssueTile)
        {
            AttachTileEvents();

            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                ListView.SelectedIndexCollection selected = this.lvIssueTiles.SelectedIndices;
                if (selected.Count > 0)
                {
                    _lastIssueInRange = clbIssueTile.Index;
                    if (_lastIssueInRange < selected[0])
                    { _firstIssueInRange = selected[selected.Count - 1]; }
                    if (_lastIssueInRange > selected[selected.Count - 1])
                    { _firstIssueInRange = selected[0]; }
                }

                // Both ends are clamped to 0..Items.Count. That upper bound is one past the last
                // index, and SelectTilesInRange checks against it before selecting.
                _firstIssueInRange = Math.Max(0, _firstIssueInRange);
                _firstIssueInRange = Math.Min(_firstIssueInRange, this.lvIssueTiles.Items.Count);
                _lastIssueInRange = Math.Max(0, _lastIssueInRange);
                _lastIssueInRange = Math.Min(_lastIssueInRange, this.lvIssueTiles.Items.Count);

                if (_lastIssueInRange < _firstIssueInRange)
                {
                    int last = _lastIssueInRange;
                    _lastIssueInRange = _firstIssueInRange;
                    _firstIssueInRange = last;
                }
            }

            RebindTileEvents();
        }

        private void SelectTilesInRange()
        {
            // The rebuild clears the old selection first, so only first..last, inclusive, ends up
            // selected.
            RequestTileRebuild();
            AttachTileEvents();

            if (this._lastIssueInRange < this.lvIssueTiles.Items.Count)
            {
                for (int ix = this._firstIssueInRange; ix <= this._lastIssueInRange; ix++)
                {
                    this.lvIssueTiles.Items[ix].Selected = true;
                }
            }

            RebindTileEvents();
        }

        private void ClearLastItemHighlight()
        {
            // This acts only when a last tile was stored and the visible flag is set, and it
            // clears the flag so the scroll happens once.
            if (this._lastItem != null && this._lastItemVisible)
            {
                this._lastItem.EnsureVisible();
                this._lastItemVisible = false;
            }
        }

        private void ScrollGridToDisplayedRow()
        {
            // -1 means no scroll is pending. With no rows the method returns early, and the stored
            // index stays pending.
            if (_firstDisplayedScrollingRowIndex == -1)
                return;

            if (this.dgvIssues.Rows.Count == 0)
                return;

            try
            {
                // The stored row is clamped so the last page stays full. For example, 50 rows with
                // 20 displayed allow a first row of at most 30, so 40 becomes 30.
                int maxFirstRow = this.dgvIssues.Rows.Count - this.dgvIssues.DisplayedRowCount(false);
                if (_firstDisplayedScrollingRowIndex > maxFirstRow)
                {
                    _firstDisplayedScrollingRowIndex = Math.Max(0, this.dgvIssues.Rows.Count - this.dgvIssues.DisplayedRowCount(false));
                }
                this.dgvIssues.FirstDisplayedScrollingRowIndex = _firstDisplayedScrollingRowIndex;
            }
            catch (Exception)
            {
                // If setting the scroll position throws, the grid falls back to the top row.
                this.dgvIssues.FirstDisplayedScrollingRowIndex = 0;
            }
            _firstDisplayedScrollingRowIndex = -1;
        }

        private bool IsTileView()
        {
            return AppConfiguration._isTileView;
        }
    }
}
