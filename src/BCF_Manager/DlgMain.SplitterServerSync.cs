/*
 * Partial of the DlgMain user control that holds toolbar and menu handlers, the layout of the
 * split container around the issues grid, and the step that matches the project view to the
 * web-service settings. SynchronizeWithServer reads AppConfiguration.mWS_Params and picks one of
 * three paths. Each path starts with ResetProjectView, which empties the grid, the tiles, the
 * title and the unzip folder. Then it either opens the online project, shows local data with the
 * service off, or turns the service off and clears the cache. The splitter helpers fix Panel1's
 * size by setting its minimum, maximum and current size to the same value.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
	public partial class DlgMain : UserControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunCommandClick(object sender, EventArgs e)
		{
			// If the factory returns null, the handler returns and no command runs.
			object command = CreateRunCommand(commandFactory, this);
			if (command == null)
			{
				return;
			}
			RunCommand(command);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDiscardClick(object sender, EventArgs e)
		{
			DiscardAndReloadIssues();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunAlternateCommandClick(object sender, EventArgs e)
		{
			RunCommand(CreateAlternateCommand(commandFactory, this));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateAutoSyncMenuState()
		{
			// Passes 1 when auto-sync is off and 0 when it is on.
			SetMenuItemCheckState(tsMenuItem_AutoSync, (!IsAutoSyncEnabled()) ? 1 : 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateSelectNotifiedUserState(bool enabled)
		{
			// The notified-user picker is enabled only if the caller allows it, the web service is
			// enabled and auto-sync is off.
			SetControlEnabled(ucSelectNotifiedUsers, enabled && AppConfiguration.mWS_Params.IsEnabled && !IsAutoSyncEnabled());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnEmptyHandlerA(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnEmptyHandlerB(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SplitterDistance(int splitterDistance)
		{
			// The flag is set only while the splitter distance changes, so code that reads it can
			// tell this move apart from other size changes.
			_dgvIssuesSizeChangedIgnore = true;
			SetSplitterDistance(splitContainer1, splitterDistance);
			_dgvIssuesSizeChangedIgnore = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Panel2Collapse(bool collapsed)
		{
			// Panel1's minimum, maximum and size are all set to its current size, so it keeps that
			// size when Panel2 collapses or expands. Suspending layout makes the changes apply in
			// one pass.
			SuspendControlLayout(splitContainer1);
			SetMaximumSize(GetPanel1(splitContainer1), new Size(GetControlSize(GetPanel1(splitContainer1)).Width, GetControlSize(GetPanel1(splitContainer1)).Height));
			SetMinimumSize(GetPanel1(splitContainer1), new Size(GetControlSize(GetPanel1(splitContainer1)).Width, GetControlSize(GetPanel1(splitContainer1)).Height));
			SetControlSize(GetPanel1(splitContainer1), new Size(GetControlSize(GetPanel1(splitContainer1)).Width, GetControlSize(GetPanel1(splitContainer1)).Height));
			SetPanel2Collapsed(splitContainer1, collapsed);
			ResumeControlLayout(splitContainer1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResizeTopHalfPanelHeight(int height)
		{
			// Resizing only happens while Panel2 is collapsed. In any other state the splitter
			// sets Panel1's height.
			if (!IsPanel2Collapsed(splitContainer1))
			{
				return;
			}
			SetMaximumSize(GetPanel1(splitContainer1), new Size(GetControlSize(GetPanel1(splitContainer1)).Width, height));
			SetMinimumSize(GetPanel1(splitContainer1), new Size(GetControlSize(GetPanel1(splitContainer1)).Width, height));
			SetControlSize(GetPanel1(splitContainer1), new Size(GetControlSize(GetPanel1(splitContainer1)).Width, height));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResizeTopHalfPanelWidth(int width)
		{
			SetMaximumSize(GetPanel1(splitContainer1), new Size(width, GetControlSize(GetPanel1(splitContainer1)).Height));
			SetMinimumSize(GetPanel1(splitContainer1), new Size(width, GetControlSize(GetPanel1(splitContainer1)).Height));
			SetControlSize(GetPanel1(splitContainer1), new Size(width, GetControlSize(GetPanel1(splitContainer1)).Height));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetPanel1MinimumSize()
		{
			// A maximum of 0×0 means Windows Forms sets no maximum. The minimum keeps the current
			// width and allows a height of no less than 200.
			_dgvIssuesSizeChangedIgnore = true;
			SetMaximumSize(GetPanel1(splitContainer1), new Size(0, 0));
			SetMinimumSize(GetPanel1(splitContainer1), new Size(GetControlSize(GetPanel1(splitContainer1)).Width, 200));
			_dgvIssuesSizeChangedIgnore = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LayoutButtonRow(bool visible, Button button, ref int x, ref int y)
		{
			// Hidden buttons take no space in the row. Each visible button moves x forward by its
			// width plus a 6-pixel gap. For example, x=10 with a 75-wide button gives 91 for the
			// next button. y never changes.
			SetControlVisible(button, visible);
			if (visible)
			{
				SetControlLocation(button, new Point(x, y));
				x += GetButtonSize(button).Width + 6;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsWebServiceEnabled()
		{
			return AppConfiguration.mWS_Params.IsEnabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsFormOnScreen(Form form)
		{
			// Returns true only if the whole form fits inside one screen's working area. A form
			// that spans two monitors, or a machine with no screens, gives false.
			Screen[] screens = (Screen[])GetAllScreens();
			for (int i = 0; i < screens.Length; i++)
			{
				Screen screen = screens[i];
				Rectangle formBounds = new Rectangle(GetFormLeft(form), GetFormTop(form), GetFormWidth(form), GetFormHeight(form));
				Rectangle screenArea = GetScreenWorkingArea(screen);
				if (screenArea.Contains(formBounds))
				{
					return true;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MoveControlBy(Control control, int dx = 0, int dy = 0)
		{
			SetControlLocation(control, new Point(GetControlLocation(control).X + dx, GetControlLocation(control).Y + dy));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private uint GetPendingUpdateCount()
		{
			// Polls while the status is 1 or less, up to 10 more reads 100 ms apart, so this
			// blocks for about one second at most. Whatever the last read gives is returned.
			uint status = GetUpdateStatus(AppConfiguration.mDataModel);
			int retries = 10;
			while (status <= 1 && retries > 0)
			{
				SleepMilliseconds(100);
				status = GetUpdateStatus(AppConfiguration.mDataModel);
				retries--;
			}
			return status;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowNewVersionButtonIfNeeded()
		{
			// The new-version button is only ever shown here, never hidden.
			if (GetPendingUpdateCount() == 3)
			{
				SetToolStripItemVisible(tsButton_NewVersion, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveProjectMru()
		{
			// Either the current project goes into the recent list or its filters are applied,
			// never both.
			if (AppConfiguration.bSaveToProjectMRU)
			{
				PushRecentProject(AppConfiguration.piCurrent);
			}
			else
			{
				ApplyProjectFilters(AppConfiguration.piCurrent);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SynchronizeWithServer()
		{
			try
			{
				// The online path needs a real user e-mail (not empty and not the placeholder), a
				// refresh token, a service URL and the enabled flag.
				if (StringsDiffer(AppConfiguration.mWS_Params.User_email, AppConfiguration.TEXT_SETTINGS_EMPTY_USERNAME)
					&& !IsNullOrEmptyString(AppConfiguration.mWS_Params.RefreshToken)
					&& !IsNullOrEmptyString(AppConfiguration.mWS_Params.User_email)
					&& !IsNullOrEmptyString(AppConfiguration.mWS_Params.WS_URL)
					&& AppConfiguration.mWS_Params.IsEnabled)
				{
					ResetProjectView(false, true);
					SaveProjectMru();
					OpenOnlineProject(iSelectedProjectIndex);
					SetPublishColumnVisible(true);
					UpdateToolbarState();
				}
				else if (StringsDiffer(AppConfiguration.mWS_Params.User_email, AppConfiguration.TEXT_SETTINGS_EMPTY_USERNAME)
					&& !IsNullOrEmptyString(AppConfiguration.mWS_Params.User_email)
					&& !AppConfiguration.mWS_Params.IsEnabled)
				{
					ResetProjectView(false, true);
					SetPublishColumnVisible(false);
					UpdateToolbarState();
				}
				else
				{
					ResetProjectView(false, true);
					// Missing credentials turn the service off and clear the cache.
					AppConfiguration.mWS_Params.IsEnabled = false;
					SetPublishColumnVisible(false);
					ClearCache();
					UpdateToolbarState();
				}
			}
			catch (Exception exception)
			{
				LogMessage(exception);
				// The cursor is switched to the default while the message shows, then restored. In
				// robot mode only the log entry is made.
				Cursor cursor = (Cursor)GetControlCursor(this);
				SetControlCursor(this, GetDefaultCursor());
				string text = (string)ConcatText(GetExceptionMessage(exception), AppConfiguration.mWS_Params.WS_URL);
				if (!_robotModeActive)
				{
					ShowMessageBox(text, GetRowValue(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				SetControlCursor(this, cursor);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetPublishColumnVisible(bool showAction)
		{
			// Whatever the value, the column ends up visible. The parameter only picks the Action
			// or Modified header text.
			if (showAction)
			{
				SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH), GetLocalizedText(AppConfiguration.GUI_COLUMN_ACTION));
			}
			else
			{
				SetColumnHeaderText(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH), GetLocalizedText(AppConfiguration.GUI_COLUMN_MODIFIED));
			}
			SetColumnVisible(GetColumnByName(GetGridColumns(dgvIssues), AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH), true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetProjectView(bool updateToolbar = false, bool deleteUnzipFolder = true)
		{
			// Deletes the unzip folder recursively. A failure is logged and ignored, so the view
			// reset still runs.
			if (deleteUnzipFolder)
			{
				try
				{
					if (DirectoryExists(AppConfiguration.sUnzipPath))
					{
						DeleteDirectory(AppConfiguration.sUnzipPath, true);
					}
				}
				catch (Exception exception)
				{
					LogMessage(exception);
				}
			}
			SortByDefaultColumn();
			SetControlText(lblProjectTitle, string.Empty);
			SetToolTipText(ToolTip1, lblProjectTitle, string.Empty);
			SetControlText(this, GetRowValue(16092));
			UpdateToolbarState();
			RefreshIssueView();
			DisableViewpointButtons();
			RefreshIssueViews();
			ClearFilterText();
			// Setting the virtual list size to zero and dropping cacheTiles empties the tile view,
			// so no old tiles come back.
			SetVirtualListSize(lvIssueTiles, 0);
			cacheTiles = null;
			UpdateZoomMessageButton();
			RefreshControl(this);
			// UpdateToolbarState has already run above. This flag adds one more call after the
			// refresh.
			if (updateToolbar)
			{
				UpdateToolbarState();
			}
		}
	}
}
