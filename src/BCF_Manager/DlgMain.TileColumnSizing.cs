/*
 * Sizes the issue views of the main dialog and forwards some of its UI events. It maps the
 * configured tile size to a tile size and width, and shortens tile titles to fit a pixel width.
 * AutoSizeIssueColumns measures sample text to store widths in each column's layout info, and
 * ResizeIssueColumns later reads those widths to spread the visible columns over the grid, giving
 * the leftover space to the title column. The remaining handlers pass on splitter moves, toolbar
 * enabled states and mouse-downs from an issue panel and all its child controls.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{

	/// <summary>Main BCF Manager dialog box</summary>
	public partial class DlgMain : UserControl
	{

		private TileSize GetTileSize()
		{
			// iTileSize 0 gives Small and 2 gives Large; any other value, including out-of-range
			// ones, falls to Medium.
			TileSize viewSize = TileSize.Medium;
			switch (AppConfiguration.iTileSize)
			{
				case 0:
					viewSize								= TileSize.Small;
					break;
				case 2:
					viewSize								= TileSize.Large;
					break;
				default:
					viewSize								= TileSize.Medium;
					break;
			}
			return viewSize;
		}

		private void ApplyTileSize()
		{
			// Uses the same value mapping as GetTileSize, so the applied width always matches the
			// reported size.
			switch (AppConfiguration.iTileSize)
			{
				case 0:
					ApplyTileWidth(AppConfiguration.iTileSizeSmall);
					break;
				case 2:
					ApplyTileWidth(AppConfiguration.iTileSizeLarge);
					break;
				default:
					ApplyTileWidth(AppConfiguration.iTileSizeMedium);
					break;
			}
		}

		private string EllipsizeTitle(string title, Font font, int width)
		{
			string ellipsize					= title;
			SizeF size							= ellipseGraphics.MeasureString(ellipsize, font);
			// Drops one character at a time, trims trailing spaces and re-measures with "..."
			// appended. For example, a too-wide "Wall clash" becomes "Wall clas...", then "Wall
			// cla...". A title that already fits comes back unchanged, and one that empties ends
			// as "..." even if that is still too wide.
			while (size.Width > width && title.Length > 0)
			{
				title							= title.Substring(0, title.Length - 1).TrimEnd();
				ellipsize						= title + "...";
				size							= ellipseGraphics.MeasureString(ellipsize, font);
			}
			return ellipsize;
		}

		private static void SetDoubleBuffered(object control, bool enabled)
		{
			// DoubleBuffered is protected on Control, so it is set through reflection; the grid and
			// the tile list both come here.
			typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, enabled, null);
		}

		private void AutoSizeIssueColumns()
		{
			bool fitToColumnHeader = true;
			#region Calculate minimum column width
			foreach (DataGridViewColumn col
				in dgvIssues.Columns)
			{
				// Fixed-size columns keep their own width and minimum.
				if (col.Resizable == DataGridViewTriState.False)
					continue;

				// The shared minimum is measured once, at the first resizable column: six 'n' in
				// the header font, plus twice the header's left content inset, plus 2 px.
				if (fitToColumnHeader)
				{
					Size captionSize						= TextRenderer.MeasureText(new string('n', 6), dgvIssues.ColumnHeadersDefaultCellStyle.Font);
					MIN_ISSUE_COLUMN_WIDTH_PX				= (uint)captionSize.Width;
					MIN_ISSUE_COLUMN_WIDTH_PX				+= (uint)(col.HeaderCell.ContentBounds.Left * 2 + 2);
					fitToColumnHeader						= false;
				}

				col.MinimumWidth							= (int)MIN_ISSUE_COLUMN_WIDTH_PX;

				// Columns with no layout info get only the shared minimum.
				if (!IssueGridColumnLayoutInfo.TryGetValue(col.Name, out ColumnLayoutInfo colInfo))
					continue;

				Size headerSize								= TextRenderer.MeasureText(col.HeaderText, col.HeaderCell.Style.Font);
				Size cellSize								= TextRenderer.MeasureText(new string('n', (int)colInfo.CellOptimalChars), col.HeaderCell.Style.Font);
				// These stored widths are what ResizeIssueColumns reads later, so this method must
				// run first for them to be set.
				colInfo.HeaderOptimalWidth					= (uint)(headerSize.Width + col.HeaderCell.ContentBounds.Left * 2 + 2);
				colInfo.CellOptimalWidth					= (uint)(cellSize.Width + 2);

				// A non-growable column cannot be dragged narrower than its optimal width.
				if (!colInfo.Growable)
					col.MinimumWidth						= (int)colInfo.OptimalWidth;
				col.Width									= (int)colInfo.OptimalWidth;
			}
			#endregion
		}

		private void ResizeIssueColumns()
		{
			uint minWidth									= MIN_ISSUE_COLUMN_WIDTH_PX;
			DataGridViewColumn[] visibleCols				= dgvIssues.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.Index).ToArray();

			#region Calculate weights
			// Columns with no layout info count as the shared minimum in both sums.
			uint optimalColumnsWidth						= (uint)visibleCols.Select(col => IssueGridColumnLayoutInfo.TryGetValue(col.Name, out ColumnLayoutInfo info) ? (int)info.OptimalWidth : (int)minWidth).Sum(),
				headerColumnsWidth							= (uint)visibleCols.Select(col => IssueGridColumnLayoutInfo.TryGetValue(col.Name, out ColumnLayoutInfo info) ? (int)info.HeaderOptimalWidth : (int)minWidth).Sum();
			bool useOptimalWidth							= true;
			bool fillTitleColumn							= false;
			float colWidthWeight							= 1f;

			int clientWidth									= dgvIssues.ClientSize.Width;

			/* scrollbar width */
			int totalRowHeight								= dgvIssues.ColumnHeadersHeight + dgvIssues.Rows.Cast<DataGridViewRow>().Sum(r => r.Height);
			// If the header and rows are taller than the client area, a vertical scrollbar will
			// take space, so its width is subtracted.
			if (totalRowHeight > dgvIssues.ClientSize.Height)
				clientWidth									-= SystemInformation.VerticalScrollBarWidth;

			// Example: with a client width of 800 and optimal widths summing to 600, the weight is
			// 1.333, so a growable 150 px column becomes floor(199.99) = 199.
			if (optimalColumnsWidth < clientWidth)
			{
				fillTitleColumn								= true;
				colWidthWeight								= clientWidth / (float)optimalColumnsWidth;
			}
			else if (headerColumnsWidth < clientWidth)
			{
				fillTitleColumn								= true;
				useOptimalWidth								= false;
				colWidthWeight								= clientWidth / (float)headerColumnsWidth;
			}
			else
				colWidthWeight								= Math.Max(1f, clientWidth / (float)optimalColumnsWidth);
			#endregion

			#region Equalize
			foreach (DataGridViewColumn col in visibleCols)
			{
				if (!IssueGridColumnLayoutInfo.TryGetValue(col.Name, out ColumnLayoutInfo colInfo))
				{
					col.Width								= (int)MIN_ISSUE_COLUMN_WIDTH_PX;
					continue;
				}

				int width									= (int)(useOptimalWidth ? colInfo.OptimalWidth : colInfo.HeaderOptimalWidth);
				if (colInfo.Growable)
					width									= Math.Max((int)Math.Floor(colWidthWeight * width), width);
				col.Width									= width;
			}

			if (fillTitleColumn)
			{
				// The title column takes whatever is left, so the visible columns add up to
				// clientWidth and absorb the floor rounding gaps.
				int otherColumnsWidth						= visibleCols.Sum(col => col.Width) - dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_TITLE].Width;
				dgvIssues.Columns[AppConfiguration.ISSUE_COLUMNNAME_TITLE].Width	= clientWidth - otherColumnsWidth;
			}
			#endregion
		}

		/// <summary>Central hyperlink opening-in-browser routine.</summary>
		private void OpenBimcollabWebsite(object sender, EventArgs e)
		{
			// Tracking happens before the launch, so the event is recorded even if opening the URL
			// fails.
			TrackEvent(GetTrackingCategory(), GetTrackingAction());
			string url							= AppConfiguration.TEXT_URL_BIMCOLLAB_COM;
			try
			{
				Process.Start(url);
			}
			catch (Exception ex)
			{
				// A failed launch is logged and not rethrown to the UI.
				LogMessage(ex);
			}
		}

		private void OnSplitterMoved(object sender, SplitterEventArgs e)
		{
			// Listeners receive the new splitter distance.
			if (SplitterMoved != null)
				SplitterMoved(sender, new CommandEventArgs(sender, splitContainer1.SplitterDistance));
			// Restores the cursor that OnSplitterMoving switched to VSplit during the drag.
			Cursor.Current = Cursors.Default;
		}

		private void OnSplitterMoving(object sender, SplitterCancelEventArgs e)
		{
			Cursor.Current = Cursors.VSplit;
		}

		private void UpdateEditIssueEnabled(object sender, EventArgs e)
		{
			// Mirrors the toolbar button's Enabled state into the dialog's property; the two
			// handlers below do the same.
			EditIssueEnabled		= tsButton_EditIssue.Enabled;
		}

		private void UpdateAddIssueEnabled(object sender, EventArgs e)
		{
			AddIssueEnabled			= tsButton_AddIssue.Enabled;
		}

		private void UpdateDeleteIssueEnabled(object sender, EventArgs e)
		{
			DeleteIssueEnabled		= tsButton_DeleteIssue.Enabled;
		}

		/// <summary>Hook for capturing the mouseDown events of a control and all its subcontrols.</summary>
		private void HookMouseEvents(Control c)
		{
			// Hooking the same control twice adds the handler twice, so one click would raise the
			// event twice.
			c.MouseDown												+= new MouseEventHandler(	OnIssuePanelMouseClick);

			foreach (Control subC in c.Controls)
			{
				// Each child is hooked once, as the parent in the recursive call.
				HookMouseEvents(subC);
			}
		}

		/// <summary>The central "click" handler for all controls
		/// that bubble-up their clicks to their parent control.
		/// For the need of passing a single click from subcontrols to the current control.</summary>
		private void OnIssuePanelMouseClick(object sender, EventArgs e)
		{
			// Clicks already taken by the tile list or a grid cell are not raised again as panel
			// clicks.
			if (_tilesClicked)
				return;
			if (_listCellClicked)
				return;
			if (IssuePanelClicked != null)
				IssuePanelClicked(sender, e);
		}

		internal void SetEditIssueEnabledChanged(EditIssueEnabledChangedHandler value)
		{
			EditIssueEnabledChangedHandler current = EditIssueEnabledChanged, previous;
			// Adds the handler without a lock: it combines the new handler with the current value
			// and stores the result only if the field has not changed meanwhile, otherwise it
			// retries.
			do
			{
				previous = current;
				EditIssueEnabledChangedHandler combined = (EditIssueEnabledChangedHandler)Delegate.Combine(previous, value);
				current = Interlocked.CompareExchange(ref EditIssueEnabledChanged, combined, previous);
			}
			while (!ReferenceEquals(current, previous));
		}
	}
}
