/*
 * Feeds the issue grid and the virtual tile list from the rows of dataTable, and handles their
 * key, click and error events. Both views color each row or tile through GetStatusColor. Tiles are
 * built on demand by CreateTileItem, which renders a missing thumbnail through RenderTileThumbnail
 * into tileThumbnailCache, keyed by issue index. Built ListViewItems are kept in cacheTiles, a
 * window of consecutive item indices starting at firstCacheItem. ClearThumbnailCache empties both
 * caches so that later requests rebuild items and images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Xml.Serialization;

using Autodesk.Navisworks.Api.DocumentParts;
using System.Linq;
using System.Data;
using System.Collections;
using ComApi = Autodesk.Navisworks.Api.Interop.ComApi;
using ComBridge = Autodesk.Navisworks.Api.ComApi.ComApiBridge;
using App.Configuration;


namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        #region Event handling

        /// <summary>
        /// When Delete is pressed in the tile list, the event is tracked first and the selected
        /// issues are deleted after that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleTilesKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                TrackEvent(GetAnalyticsCategory(), GetAnalyticsAction());
                DeleteSelectedIssues();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnDeleteKeyPressed(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // In the comments list the Delete key deletes the selected comment; issues are
                // deleted by the grid's and the tiles' KeyDown handlers.
                SyncSelectedIssue();
            }
        }


        /// <summary>
        /// Supplies cell values for the grid in virtual mode by reading the row at the same index
        /// in dataTable. A row index at or past the row count leaves e.Value unset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillIssueCell(object sender, DataGridViewCellValueEventArgs e)
        {
            DataRow row = null;
            string sColumnName = null;

            // if row is valid get the value
            if (e.RowIndex < dataTable.Rows.Count)
            {
                row = dataTable.Rows[e.RowIndex];
                sColumnName = (string)dgvIssues.Columns[e.ColumnIndex].Name;
                row.Field<bool>((string)GetRowValue(21514));

                // get the cell value
                if (sColumnName == (string)GetRowValue(22202))
                { 
                    e.Value = row.Field<System.Drawing.Image>(sColumnName);                  
                    }
                else if (sColumnName == (string)GetRowValue(22234))
                {
                    e.Value = row.Field<System.Drawing.Image>(sColumnName);
                }

                else
                {
                    e.Value = row.Field<string>(sColumnName);
                }

                // color the row by the issue status
                dgvIssues.Rows[e.RowIndex].DefaultCellStyle.BackColor = GetStatusColor(row);
            }
        }

        /// <summary>
        /// Grid data errors are swallowed instead of being thrown out of the grid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnIssueGridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }



        /// <summary>
        /// A click puts the clicked cell straight into edit mode; the false argument means its text
        /// is not selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnIssueGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            dgvIssues.BeginEdit(false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMessageRequested(object sender, EventArgs e)
        {
            MessageBox.Show(sMessageBoxCaption);
        }


        /// <summary>
        /// Picks a color from the numeric status text: 1 gives resolved, 2 gives to-approve, 3
        /// gives closed and 4 gives due. Text that fails to parse, or any other number, keeps the
        /// active color. If the boolean column looked up by GetRowValue(21514) is true, the deleted
        /// color replaces the status color. For example, status "2" with that flag false gives
        /// colIssueStatusToApprove.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Color GetStatusColor(DataRow row)
        {
            int iValue = 0;
            Color col = colIssueStatusActive;

            // the status is stored as a number
            if (int.TryParse(System.Data.DataRowExtensions.Field<string>(row, (string)GetRowValue(21536)), out iValue))
            {
                switch (iValue)
                {
                    case 1:
                        col = colIssueStatusResolved;
                        break;

                    case 2:
                        col = colIssueStatusToApprove;
                        break;

                    case 3:
                        col = colIssueStatusClosed;
                        break;

                    case 4:
                        col = colIssueStatusDue;
                        break;
                }
            }

            if (System.Data.DataRowExtensions.Field<bool>(row, (string)GetRowValue(21514)) == true)
            {
                col = GetDeletedIssueColor();
            }
            return col;
        }

        /// <summary>
        /// Renders new thumbnails for the given issue indices. An index not found in
        /// _dictIssueIndexToItemIndex, or mapped to a row past the end of dataTable, is skipped.
        /// The thumbnail is rendered for the index that is parsed back from the row's index column.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshIssueTiles(IList<uint> indices)
        {
            // try to find all rows for the indices
            foreach (uint uiIssueIndex in indices)
            {
                if ((_dictIssueIndexToItemIndex.TryGetValue(uiIssueIndex, out int iItemIndex)) &&
                    (iItemIndex < dataTable.Rows.Count) &&
                    (uint.TryParse(System.Data.DataRowExtensions.Field<string>(dataTable.Rows[iItemIndex], AppConfiguration.ISSUE_COLUMNNAME_INDEX), out uint uIssueIndex)))
                {                    
                    RenderTileThumbnail(uIssueIndex);
                }                     
            }
        }

        /// <summary>
        /// Uses pbIssueTile as a shared drawing surface. It first shows the placeholder, then the
        /// viewpoint snapshot if one exists, and the result is resized to the tile size and stored
        /// under the issue index. Any exception is logged, and then no cache entry is written for
        /// that call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RenderTileThumbnail(uint uiIssueIndex)
        {

            try
            {
                // get the BCF issue
                IssueModel.Issue markup = (IssueModel.Issue)GetEntryAt(GetOpenProject(AppConfiguration.mDataModel), uiIssueIndex);
                AttachmentLibrary.Viewpoint2 viewpoint = null;
                uint snapshotSize = 0;

                byte[] buffer = null;
                byte[] buffer2 = null;

                Media2.ByteBuffer snapshot = null;

                // start with the placeholder image
                pbIssueTile.Image = (System.Drawing.Image)GetPlaceholderImage();

                // load snapshot
                viewpoint = FindViewpoint(markup);
                // A snapshot can hold its bytes in one of two ways. The image-data form is tried
                // first, and the buffer form is used only when there is no image data; each buffer
                // is sized exactly to the length the snapshot reports.
                if (viewpoint != null && HasSnapshot(viewpoint))
                {
                    snapshot = (Media2.ByteBuffer)GetCurrentItem(viewpoint);
                    if (HasImageData(snapshot))
                    {
                        snapshotSize = GetImageDataSize(snapshot);
                        buffer = new byte[snapshotSize];
                        ReadImageData(snapshot, buffer, snapshotSize);

                        pbIssueTile.Image = (System.Drawing.Image)GetHelperValue(buffer);
                    }
                    else if (HasBufferData(snapshot))
                    {
                        uint bufferLength = GetBufferLength(snapshot);
                        buffer2 = new byte[bufferLength];
                        WriteBufferBytes(snapshot, buffer2, bufferLength);

                        pbIssueTile.Image = (System.Drawing.Image)GetHelperValue(buffer2);
                    }
                }

                // The cache is written even when no snapshot was found, so an issue without a
                // snapshot gets the placeholder as its thumbnail.
                tileThumbnailCache[(int)uiIssueIndex] = (System.Drawing.Image)ResizeImage(CreateBitmap(pbIssueTile.Image, pbIssueTile.Size), iTileWidth, iTileHeight);
            }
            catch (Exception exc)
            {
                LogMessage(exc);
            }
        }

        /// <summary>
        /// Builds the tile caption from the issue number, the separator and the title. The result
        /// is cut to fit iTileWidth + 9 in the list's font. For example, number "12" and title
        /// "Clash" give "12" followed by the separator and then "Clash".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetTileTitle(DataRow row)
        {
            string strTileTitle = System.Data.DataRowExtensions.Field<string>(row, AppConfiguration.ISSUE_COLUMNNAME_NR);

            // append the separator
            if (!IsBlankString(strTileTitle))
            {
                // The separator is added only after a number, so a blank number leaves the
                // title text without it.
                strTileTitle = strTileTitle + (string)GetRowValue(22266);
            }
            strTileTitle = strTileTitle + System.Data.DataRowExtensions.Field<string>(row, AppConfiguration.ISSUE_COLUMNNAME_TITLE);

            // return first row of issue title
            return TruncateTextToWidth(strTileTitle, lvIssueTiles.Font, iTileWidth + 9);
        }


        /// <summary>
        /// Builds the tile for one list position from the matching row of dataTable. A position
        /// past the last row returns an empty item with no Tag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ListViewItem CreateTileItem(int itemIndex)
        {
            ListViewItem item;

            // get data row
            DataRow row = null;        

            // create item
            item = new System.Windows.Forms.ListViewItem();

            if (itemIndex < dataTable.Rows.Count)
            {
                row = (DataRow)dataTable.Rows[itemIndex];

                // set the item title
                item.Text = GetTileTitle(row);

                // set the status color
                item.BackColor = GetStatusColor(row);

                // link item and row -> get issue index
                uint uIssueIndex = 0;
                IssueImageEntry rec = new IssueImageEntry(uIssueIndex, 0);

                // If the index column does not parse, the Tag still holds the entry created with
                // issue index 0.
                if (uint.TryParse(System.Data.DataRowExtensions.Field<string>(row, AppConfiguration.ISSUE_COLUMNNAME_INDEX), out uIssueIndex))
                {
                    // get markup
                    try
                    {
                        rec.IssueIndex = uIssueIndex;

                        // generate the image for that issue index
                        System.Drawing.Image img = null;
                        // A cache hit skips both the missing-issue check and the rendering. So the
                        // deleted flag is only written when a tile is built for an issue that has
                        // no cached thumbnail.
                        if (!tileThumbnailCache.TryGetValue((int)uIssueIndex, out img))
                        {
                            if (IsIssueMissing(GetEntryAt(GetOpenProject(AppConfiguration.mDataModel), uIssueIndex)))
                            {
                                // mark item as deleted
                                rec.IsDeleted = true;

                                // mark issue as deleted
                                row.SetField((string)GetRowValue(21514), bool.TrueString);
                            }
                            RenderTileThumbnail(uIssueIndex);
                        }
                        // This is set after a cache hit or after a render, but it is not reached
                        // if GetEntryAt or the missing-issue check throws.
                        rec.CachedImageIndex = (int)uIssueIndex;
                    }
                    catch (Exception ex)
                    {
                        LogMessage(ex);
                    }
                }

                item.Tag = rec;

                // always save tooltip
                item.ToolTipText = string.Empty;
            }
            return item;
        }

        /// <summary>
        /// Serves an item from cacheTiles when the requested index lies in the window from
        /// firstCacheItem to firstCacheItem + cacheTiles.Length - 1. Otherwise it builds the item
        /// again without storing it in the cache.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            int itemIndex;
            if (cacheTiles != null && e.ItemIndex >= firstCacheItem && e.ItemIndex < firstCacheItem + cacheTiles.Length)
            {
                e.Item = cacheTiles[e.ItemIndex - firstCacheItem];
                return;
            }

            // A cache miss, so create a new ListViewItem and pass it back.
            itemIndex = e.ItemIndex;
            lvi = CreateTileItem(itemIndex);
            e.Item = lvi;

            return;
        }

        /// <summary>
        /// Keeps the current window when the requested range fits inside it. For example, a window
        /// starting at 10 with 20 items already covers a request for 12 to 25. Otherwise the window
        /// is rebuilt to cover exactly the requested range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCacheVirtualItems(object sender, CacheVirtualItemsEventArgs e)
        {
            // Check if the cache needs to be refreshed.

            if (e.StartIndex >= firstCacheItem)
            {
                // Check if the cache needs to be refreshed.
                if (cacheTiles != null && e.StartIndex >= firstCacheItem && e.EndIndex <= firstCacheItem + cacheTiles.Length)
                {
                    // If the newly requested cache is a subset of the old cache,
                    // no need to rebuild everything, so do nothing.
                    return;
                }
            }

            // Now, we need to rebuild the cache.
            firstCacheItem = e.StartIndex;
            // For example, StartIndex 5 and EndIndex 14 give 10 items, for positions 5 through 14.
            int length = e.EndIndex - e.StartIndex + 1; // indexes are inclusive
            cacheTiles = new ListViewItem[length];


            // Fill the cache with the appropriate ListViewItems.
            for (int i = 0; i < length; i++)
            {
                lvi = CreateTileItem(i + firstCacheItem);
                cacheTiles[i] = lvi;
            }
        }

        /// <summary>
        /// Setting firstCacheItem to -1 and cacheTiles to null makes every retrieval a cache miss.
        /// Clearing the thumbnails makes CreateTileItem render each image again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClearThumbnailCache()
        {
            // reset cached tile items
            firstCacheItem = -1;
            cacheTiles = null;

            // remove image cache
            tileThumbnailCache.Clear();
        }


        #endregion


    }
}
