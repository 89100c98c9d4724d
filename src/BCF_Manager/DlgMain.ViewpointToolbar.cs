/*
 * Manages the issue panel's header and viewpoint toolbar. It lays out the project title and filter
 * labels when the control resizes, shows an online-status icon, and hides separators between empty
 * button groups. It also keeps the toolbar right-aligned and vertically centred. Click handlers
 * zoom to the selected issue, run an issue command, capture a viewpoint in the configured mode, or
 * reload or save a comment image. Reloads go through ReloadIssues, which reads the issue at
 * _issueDataIssueIndex and the selected comment, lets a callback decide whether to refresh, then
 * repaints, syncs and restores the comment selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;
using BCF_Manager.ControlExtension;
using IconResources;

namespace BCF_Manager
{
  public partial class DlgMain : UserControl
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleProjectOnlineStatusChanged(object sender, EventArgs e)
    {
      UpdateProjectOnlineStatus();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateProjectOnlineStatus()
    {
      // Picks one of two bitmaps depending on IsWebServiceEnabled; both image keys come from
      // GetRowValue cast to string.
      this.lblProjectOnlineStatus.Image = IsWebServiceEnabled()
        ? IconHelper.LoadBitmap((string)GetRowValue(22166))
        : IconHelper.LoadBitmap((string)GetRowValue(22128));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DlgMail_Resize(object sender, EventArgs e)
    {
      this.LayoutFilterBar();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LayoutFilterBar()
    {
      Size titleSize = TextRenderer.MeasureText(this.lblProjectTitle.Text, this.lblProjectTitle.Font);
      Size filterSize = TextRenderer.MeasureText(this.lblFilterInfo.Text, this.lblFilterInfo.Font);
      // This is half the bar width left after the status label and a 5-pixel gap. For example,
      // with a bar of 605 and a status label of 105, (605 - 105 - 5) / 2 = 247.
      int halfWidth = (this.tsFilterBar.Width - this.lblProjectOnlineStatus.Width - 5) / 2;
      // Puts the filter label on the same row as the title before widths are assigned.
      this.lblFilterInfo.Top = this.lblProjectTitle.Top;

      // If the title fits in halfWidth, it keeps its measured width and the filter label takes the
      // rest of the bar. For example, a 100-pixel title gives filterLeft = title X + 100 + 5.
      if (titleSize.Width < halfWidth)
      {
        this.lblProjectTitle.Width = titleSize.Width;
        int filterLeft = this.lblProjectTitle.Location.X + this.lblProjectTitle.Width + 5;
        this.lblFilterInfo.Width = this.tsFilterBar.Width - filterLeft - 5;
        this.lblFilterInfo.Location = new Point(filterLeft, this.lblFilterInfo.Location.Y);
      }
      else if (filterSize.Width < halfWidth)
      {
        // The filter text fits, so it is right-aligned at its measured width, 5 pixels from the
        // edge, and the title gets everything up to 5 pixels before it.
        this.lblFilterInfo.Width = filterSize.Width;
        this.lblFilterInfo.Location = new Point(this.tsFilterBar.Width - 5 - this.lblFilterInfo.Width, this.lblFilterInfo.Location.Y);
        this.lblProjectTitle.Width = this.lblFilterInfo.Location.X - this.lblProjectTitle.Location.X - 5;
      }
      else
      {
        // Neither text fits, so each gets halfWidth - 3 and the filter label is right-aligned; the
        // title keeps its current left edge.
        this.lblProjectTitle.Width = halfWidth - 3;
        this.lblFilterInfo.Width = halfWidth - 3;
        this.lblFilterInfo.Location = new Point(this.tsFilterBar.Width - 5 - this.lblFilterInfo.Width, this.lblFilterInfo.Location.Y);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMiddleSectionHeaderResize(object sender, EventArgs e)
    {
      // Integer division centres the toolbar vertically in the header, and the next line
      // right-aligns it.
      this.tsViewpointManagement.Top = (this.panelMiddleSectionHeader.Height - this.tsViewpointManagement.Height) / 2;
      this.tsViewpointManagement.Left = this.panelMiddleSectionHeader.Width - this.tsViewpointManagement.Width;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateViewpointToolbarButtons(object sender, EventArgs e)
    {
      // Events whose sender is one of the two separators are ignored; only other items recompute
      // separator visibility.
      if (sender == this.tsSeparator_VPSeparator1 || sender == this.tsSeparator_VPSeparator2)
      {
        return;
      }

      bool firstGroupVisible = IsToolStripItemVisible(this.tsButton_VPZoomMessage)
        || IsToolStripItemVisible(this.tsButton_VPBoundingBox);
      bool secondGroupVisible = IsToolStripItemVisible(this.tsSplitButton_VPCaptureViewpoint)
        || IsToolStripItemVisible(this.tsButton_VPEditImage)
        || IsToolStripItemVisible(this.tsButton_VPDelete);
      bool thirdGroupVisible = IsToolStripItemVisible(this.tsSplitButton_VPZoomTo)
        || IsToolStripItemVisible(this.tsButton_VPViewpointInfo)
        || IsToolStripItemVisible(this.tsButton_VPMakeDefault)
        || IsToolStripItemVisible(this.tsButton_VPLargeView);

      // Separator 1 shows only if group one and a later group are visible; separator 2 only if
      // groups two and three both are. For example, with groups one and three visible, separator 1
      // shows and separator 2 hides. The non-short-circuit | and & give the same results as || and
      // &&.
      SetToolStripItemVisible(this.tsSeparator_VPSeparator1, firstGroupVisible && (secondGroupVisible | thirdGroupVisible));
      SetToolStripItemVisible(this.tsSeparator_VPSeparator2, secondGroupVisible & thirdGroupVisible);
      // Visible items change the toolbar's width, so it is repositioned in the header.
      OnMiddleSectionHeaderResize(sender, EventArgs.Empty);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnViewpointSplitButtonClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      ToolStripSplitButton splitButton = sender as ToolStripSplitButton;
      // A click on the drop-down arrow leaves focus alone; other clicks move focus to the
      // viewpoint toolbar.
      if (splitButton != null && splitButton.DropDownButtonPressed)
      {
        return;
      }
      FocusControl(this.tsViewpointManagement);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnZoomToIssueClicked(object sender, EventArgs e)
    {
      if (this.tsSplitButton_VPZoomTo.DropDownButtonPressed)
      {
        return;
      }
      // Zooming needs exactly one selected item and uses the comment selected in the details view.
      if (IsSingleItemSelected())
      {
        uint commentIndex = GetSelectedCommentIndex(this.ucIssueDetails);
        this.ZoomTo(_issueDataIssueIndex, commentIndex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnIssueListRefreshRequested(object sender, EventArgs e)
    {
      ReloadIssuesIfAllowed();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSaveImageClicked(object sender, EventArgs e)
    {
      SaveModifiedIssueImage();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnIssueCommandClicked(object sender, EventArgs e)
    {
      uint commentIndex = GetSelectedCommentIndex(this.ucIssueDetails);
      // uint.MaxValue is treated as "no comment selected", so no command is built or tracked.
      if (commentIndex == uint.MaxValue)
      {
        return;
      }
      IssueModel.IssueRecord issue = GetIssueAt(_issueDataIssueIndex);
      this.commandFactory.CreateIssueCommand(this, issue, _issueDataIssueIndex, commentIndex).Run();
      TrackEvent(GetAnalyticsCategory(), GetAnalyticsAction());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnViewpointCaptureClicked(object sender, EventArgs e)
    {
      // Only presses on the main button part act; arrow presses just open the menu.
      if (!this.tsSplitButton_VPCaptureViewpoint.ButtonPressed)
      {
        return;
      }

      ViewpointCaptureMode captureMode = AppConfiguration.viewpointCaptureMode;
      // The configured capture mode picks the action; any other mode value does nothing.
      switch (captureMode)
      {
        case ViewpointCaptureMode.OpenImage:
          ImportCaptureImage();
          break;
        case ViewpointCaptureMode.CaptureOrPasteImage:
          PasteClipboardImage();
          break;
        case ViewpointCaptureMode.LinkObjects:
          CreateSnapshot();
          break;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnViewpointMenuDropDownOpened(object sender, EventArgs e)
    {
      this.UpdateViewpointMenuChecks();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnViewpointMenuClosing(object sender, CancelEventArgs e)
    {
      // Check marks are recomputed both when the menu opens and while it closes, so they match
      // AppConfiguration at either point.
      this.UpdateViewpointMenuChecks();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateViewpointMenuChecks()
    {
      ViewpointCaptureMode captureMode = AppConfiguration.viewpointCaptureMode;
      switch (captureMode)
      {
        case ViewpointCaptureMode.OpenImage:
          this.tsMenu_VPOpenImage.CheckMenuItem(true, true);
          break;
        case ViewpointCaptureMode.CaptureOrPasteImage:
          this.tsMenu_VPCaptureOrPasteImage.CheckMenuItem(true, true);
          break;
        case ViewpointCaptureMode.LinkObjects:
          // In LinkObjects mode, the item checked depends on sLinkObjects; a value matching none
          // of the five options checks no item.
          if (AppConfiguration.sLinkObjects == AppConfiguration.COMPONENT_OPTION_AUTO)
          {
            this.tsMenu_VPSaveAutoVisibleHidden.CheckMenuItem(true, true);
          }
          else if (AppConfiguration.sLinkObjects == AppConfiguration.COMPONENT_OPTION_HIDDEN)
          {
            this.tsMenu_VPSaveHidden.CheckMenuItem(true, true);
          }
          else if (AppConfiguration.sLinkObjects == AppConfiguration.COMPONENT_OPTION_VISIBLE)
          {
            this.tsMenu_VPSaveVisible.CheckMenuItem(true, true);
          }
          else if (AppConfiguration.sLinkObjects == AppConfiguration.COMPONENT_OPTION_SELECTED)
          {
            this.tsMenu_VPSaveSelected.CheckMenuItem(true, true);
          }
          else if (AppConfiguration.sLinkObjects == AppConfiguration.COMPONENT_OPTION_NONE)
          {
            this.tsMenu_VPSaveCameraPropertiesOnly.CheckMenuItem(true, true);
          }
          break;
      }

      // These two checks follow their own settings, whatever the capture mode.
      this.tsMenu_VPSaveSelections.CheckMenuItem(AppConfiguration.bSaveSelected, true);
      this.tsMenu_VPSaveOverrideColors.CheckMenuItem(AppConfiguration.saveComponentColor, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReloadIssues(ActionCallback callback)
    {
      try
      {
        // The comment index is captured first so the same comment can be reselected after the
        // details are refreshed.
        uint commentIndex = GetSelectedCommentIndex(this.ucIssueDetails);
        IssueModel.Issue issue = GetIssueAt(_issueDataIssueIndex);
        CommentModel.Comment2 comment = (CommentModel.Comment2)GetCommentAt(issue, commentIndex);

        // A null callback, or one returning false, ends the call without any refresh.
        bool reload = callback != null && callback(comment);
        if (!reload)
        {
          return;
        }

        SelectIssue(issue);
        // Only the view that is active under _isTileView is invalidated.
        if (AppConfiguration._isTileView)
        {
          InvalidateControl(this.lvIssueTiles);
        }
        else
        {
          InvalidateControl(this.dgvIssues);
        }

        UpdateViewpointButtons(_issueDataIssueIndex);
        RefreshIssueDetails(this.ucIssueDetails);

        // Syncing passes single-element lists holding the issue and its index; without sync, only
        // the toolbar state is updated.
        if (ShouldSyncIssues())
        {
          IList<IssueModel.Issue> issues = new List<IssueModel.Issue>() { issue };
          IList<uint> issueIndices = new List<uint>() { _issueDataIssueIndex };
          SyncIssues(issues, issueIndices, false);
        }
        else
        {
          UpdateToolbarState();
        }

        SetSelectedCommentIndex(this.ucIssueDetails, commentIndex);
        ShowSection(IssueSection.CommentsSection, false);
        FocusIssueDetails(this.ucIssueDetails);
      }
      catch (Exception ex)
      {
        // Any exception is logged and swallowed, which skips the remaining steps, including
        // restoring the comment selection.
        LogMessage(ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReloadIssuesIfAllowed()
    {
      // A reload requires one selected item and a selected comment.
      if (!IsSingleItemSelected() || GetSelectedCommentIndex(this.ucIssueDetails) == uint.MaxValue)
      {
        return;
      }
      ReloadIssues(new ActionCallback(ColumnDelegateCache.Handlers.ReloadComment));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SaveModifiedIssueImage()
    {
      if (!IsSingleItemSelected() || GetSelectedCommentIndex(this.ucIssueDetails) == uint.MaxValue)
      {
        return;
      }

      // The wait cursor is reset after the try/catch, so it is restored even when an exception is
      // logged.
      SetControlCursor(this, GetWaitCursor());
      try
      {
        ImageSaveContext context = new ImageSaveContext();
        uint commentIndex = GetSelectedCommentIndex(this.ucIssueDetails);
        // Image data is written into the context, whose ApplyModifiedImage then serves as the
        // reload callback; if no data is found, nothing reloads.
        if (ImageTools.ImageConverter.TryGetImageData((CommentModel.Comment2)GetCommentAt(GetIssueAt(_issueDataIssueIndex), commentIndex), out context.modifiedImageData))
        {
          ReloadIssues(new ActionCallback(context.ApplyModifiedImage));
        }
      }
      catch (Exception ex)
      {
        LogMessage(ex);
      }
      SetControlCursor(this, GetDefaultCursor());
    }
  }
}
