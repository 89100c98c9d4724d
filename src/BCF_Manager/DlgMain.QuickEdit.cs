/*
 * Handles quick-edit actions on BCF issues in the plugin panel: changing status or owner, adding
 * quick comments with optional snapshots, deleting issues or comments, and refreshing the views
 * afterwards. Most handlers first gather the selected issues, then take their indexes from the
 * data grid in list mode or from the tile selection when AppConfiguration._isTileView is set.
 * Status and owner changes are built as commands by commandFactory and passed to
 * PassCommandCallerInfo. A quick comment edits the issues directly, marks them modified, and
 * refreshes through RefreshIssueList or the filtered path. Several steps rely on the shared static
 * DlgMain._issueDataIssueIndex as the current issue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Plugins;

using App.Configuration;

namespace BCF_Manager{
  /// <summary>
  /// Represents the user interface for a plugin which is bound to a specific
  /// document state.
  /// </summary>
  public partial class DlgMain : UserControl{
    #region Events
    /// <summary>
    /// Executed when an object in the tile/topic/issue list is selected to in turn move the view to it.<br/>It notifies <code>this.SelectionFromIssueChanged</code> in turn.
    /// </summary>
    private void HandleIssueSelectionChanged(
      object sender,
      System.EventArgs e
    ){
      // The comment index is read before subscribers run, so ZoomTo gets the comment that was
      // selected when the event fired.
      uint commentIndex = GetSelectedCommentIndex(this.ucIssueDetails);


      if(this.SelectionFromIssueChanged != null){
        this.SelectionFromIssueChanged(sender, e);
      }

      // The target issue comes from the static current-issue index, not from the sender.
      this.ZoomTo(DlgMain._issueDataIssueIndex, commentIndex);
    }
    #endregion Events





    #region Methods

    /// <summary>
    /// Update the issue list and the views showing the edited issues.
    /// </summary>
    private void RefreshIssueList(
      IList<IssueModel.Issue> editedIssues,
      IList<uint> refreshIndexes,
      bool editIssuesControl         = false,
      bool refreshTileView           = false,
      bool refreshDetailsView        = false,
      bool refreshIssuesBookmarkList = true
    ){
      // Copies of the inputs are used for row updates and selection, while the original
      // editedIssues list goes to the quick-edit control.
      List<IssueModel.Issue> issues    = editedIssues.ToList();
      List<uint>             indexList = refreshIndexes.ToList();
      

      // An empty issue list returns before any UI work, so neither the selection nor the bookmark
      // list is refreshed.
      if(issues.Count == 0){
        //0 issues in BCF data in memory, no need to continue
        return;
      }


      // Rows are updated first, and SelectIssues runs after the optional view refreshes, so the
      // selection is applied to the refreshed content.
      this.UpdateIssueRows(issues, indexList);
      if(editIssuesControl){
        this.ucQuickEditIssues.Issues = editedIssues;
      }

      if(refreshTileView){
        this.RefreshIssueView3();
      }
      if(refreshDetailsView){
        this.ucIssueDetails.RefreshDetails();
      }

      this.SelectIssues(indexList);
      if(refreshIssuesBookmarkList){
        this.RefreshIssueView(true);
      }
    }



    /// <summary>
    /// Change the status of the selected issues.
    /// </summary>
    private void HandleChangeIssueStatus(
      object sender,
      ChangeIssueStatusEventArgs e
    ){
      List<IssueModel.Issue> changedIssues = this.GetIssuesFromLastSelection(true);
      List<uint> indexes;

      // List mode reads indexes from the data grid and tile view reads them from the tile
      // selection; the other handlers here use the same branch.
      if(!AppConfiguration._isTileView){
        indexes = this.GetSelectedIssueIndexesFromDataGridView();
      }else{
        indexes = this.GetSelectedIssueIndices();
      }

      // The issues, their indexes and the new status go to a command object instead of being
      // edited here.
      this.PassCommandCallerInfo(commandFactory.MakeChangeIssueStatusCommand(
        this, changedIssues, indexes,
        e.Status, e.AnalyticsEvent
      ));
    }



    /// <summary>
    /// Change the owner of the selected issues.
    /// </summary>
    private void HandleChangeIssueOwner(
      object sender,
      ChangeIssueOwnerEventArgs e
    ){
      List<IssueModel.Issue> changedIssues = this.GetIssuesFromLastSelection(true);
      List<uint> indexes;

      if(!AppConfiguration._isTileView){
        indexes = this.GetSelectedIssueIndexesFromDataGridView();
      }else{
        indexes = this.GetSelectedIssueIndices();
      }

      // Analytics are tracked only when an owner is assigned, not when the issue is set to
      // unassigned.
      if(e.Unassigned == false){
        TrackEvent(GetAnalyticsCategory(), GetOwnerChangedAction());
      }

      this.PassCommandCallerInfo(commandFactory.MakeChangeIssueOwnerCommand(
        this, changedIssues, indexes,
        e.OwnerIndex, e.Unassigned
      ));
    }



    /// <summary>
    /// Add a quick comment, optionally with a viewpoint snapshot, to the selected issues.
    /// </summary>
    private void QuickEditIssue_CommentSubmit(
      object sender,
      AddQuickCommentEventArgs e
    ){
      // linkedDocument becomes true only in LinkObjects mode, and viewPointAdded is filled by
      // CanSetView through its ref parameter.
      bool issuesEdited   = false;
      string imageFile    = String.Empty;
      bool linkedDocument = false;
      byte[] image        = null;
      bool viewPointAdded = false;


      List<IssueModel.Issue> editedIssues = this.GetIssuesFromLastSelection(true);
      // Nothing happens without selected issues or when the comment text is empty.
      if(editedIssues.Count == 0){
        return;
      }
      if(e.comment.Length == 0){
        return;
      }

      List<uint> indexes;
      if(!AppConfiguration._isTileView){
        indexes = this.GetSelectedIssueIndexesFromDataGridView();
      }else{
        indexes = this.GetSelectedIssueIndices();
      }


      if(e.captureViewpoint){
        // imageFile first holds the unzip folder; OpenImage replaces it with the chosen file,
        // while LinkObjects still uses it as the folder.
        imageFile = this.GetUnzipFolderPath();

        try{
          switch (AppConfiguration.viewpointCaptureMode) {
            case ViewpointCaptureMode.OpenImage: {
              imageFile = this.ChooseImageFile();
              image = ImageTools.ImageConverter.ImageFile2ByteArray(imageFile, true);
              break;
            }

            case ViewpointCaptureMode.CaptureOrPasteImage: {
              // With no image on the clipboard, the user is told and the handler returns before
              // any issue is edited.
              if(!System.Windows.Forms.Clipboard.ContainsImage()){
                string message = GetLocalizedText(
                  AppConfiguration.TEXT_ERROR_PASTING_SNAPSHOT);
                MessageBox.Show(
                  message, DlgMain.sMessageBoxCaption,
                  MessageBoxButtons.OK, MessageBoxIcon.Asterisk
                );
                return;
              }
              // The clipboard image is encoded into the snapshot format and then disposed in the
              // finally block, even if encoding throws.
              Image imgTemp = System.Windows.Forms.Clipboard.GetImage();
              try{
                using(MemoryStream ms = new MemoryStream()){
                  ImageTools.ImageConverter.SaveImageAsFormat(imgTemp, ms,
                    AppConfiguration.SNAPSHOT_IMAGE_FORMAT);
                    
                  image = ms.ToArray();
                }
              }finally{
                if(imgTemp!=null){
                  imgTemp.Dispose();
                }
              }

              break;
            }

            case ViewpointCaptureMode.LinkObjects: {
              string wsWarning = string.Empty;
              // CanSetView may fill wsWarning and set viewPointAdded; a false result shows that
              // warning and stops.
              if(!this.CanSetView(ref wsWarning, ref viewPointAdded, true)){
                MessageBox.Show(
                  wsWarning, DlgMain.sMessageBoxCaption,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning
                );
                return;
              }

              // The snapshot file must already exist in a valid project folder; if not, an error
              // is shown and no comment is added.
              if (
                this.IsValidProjectPath(imageFile) &&
                File.Exists(Path.Combine(imageFile, AppConfiguration.FILE_SNAPSHOT))
              ){
                using(var viewFile = new FileStream(
                  Path.Combine(imageFile, AppConfiguration.FILE_SNAPSHOT),
                  FileMode.Open, FileAccess.Read)
                ){
                  // The edited view image comes back as an object, is cast to Image for encoding,
                  // and is then released as a COM object.
                  object viewEdited = ImageExporter.ModifyViewTempImage(viewFile);

                  MemoryStream mStream = new MemoryStream();
                  ImageTools.ImageConverter.SaveImageAsFormat(
                    (System.Drawing.Image)viewEdited, mStream,
                    AppConfiguration.SNAPSHOT_IMAGE_FORMAT
                  );
                  image = mStream.ToArray();
                  mStream.Close();
                  Marshal.ReleaseComObject(viewEdited);
                }
                linkedDocument = true;
              }else{
                MessageBox.Show(
                  GetLocalizedText(AppConfiguration.TEXT_ERROR_CREATING_SNAPSHOT),
                  DlgMain.sMessageBoxCaption,
                  MessageBoxButtons.OK, MessageBoxIcon.Asterisk
                );
                return;
              }

              break;
            }
          }
        } catch (Exception eX) {
          LogMessage(eX);
          MessageBox.Show(
            GetLocalizedText(AppConfiguration.TEXT_ERROR_CREATING_SNAPSHOT),
            DlgMain.sMessageBoxCaption,
            MessageBoxButtons.OK, MessageBoxIcon.Asterisk
          );
          image = null;
        }

        // Every path that leaves image null ends here, before any issue is touched.
        if( image == null ){
          return;
        }


        // Each issue gets its own comment and viewpoint; a failure on one issue is logged and the
        // loop goes on, so issuesEdited is true if at least one succeeds.
        foreach(IssueModel.Issue issue in editedIssues){
          try{
            object comment = AddIssueComment(issue);
            SetTextTargetValue(comment, e.comment);
            AttachmentLibrary.Viewpoint2 viewpoint =
              (AttachmentLibrary.Viewpoint2)GetCommentViewpoint(comment);
            // Only linked snapshots open the viewpoint, and the first argument is the negation of
            // viewPointAdded.
            if(linkedDocument){
              this.TryOpenViewpoint(
                !viewPointAdded, viewpoint, AppConfiguration.saveComponentColor);
            }
            // The same encoded bytes and their length are stored as the snapshot for every issue.
            SetSnapshot(GetCurrentItem(viewpoint), image, (uint)image.Length);
            issuesEdited = true;
          }catch (Exception eX){
            LogMessage(eX);
          }
        }
      }else if(ImageTools.ImageConverter.AddCommentToIssues(editedIssues, e.comment)){
        issuesEdited = true;
      }


      if(!issuesEdited){
        return;
      }

      TrackEvent(GetIssueCommentsCategory(), GetCommentAddedAction());
      this.MarkIssuesModified(editedIssues);
      // With a filter active, the filtered refresh runs; otherwise only the row update,
      // reselection and bookmark list refresh are requested.
      if(this.IsIssueFilterActive()){
        this.RefreshFilteredIssues(editedIssues, indexes, false);
      }else{
        this.RefreshIssueList(editedIssues, indexes, false, false, false, true);
      }
      this.ucIssueDetails.RefreshDetails();
      this.ucQuickComment.ClearComment();

      // The comments page is opened only when exactly one issue was edited.
      if(editedIssues.Count == 1){
        SetActiveDetailPage(this.ucIssueDetails, UcIssueDetails.DetailPage.CommentsPage);
      }
    }

    #endregion Methods





    #region Navigate Views

    /// <summary>
    /// Show the viewpoint capture context menu below the clicked control.
    /// </summary>
    private void ShowCaptureContextMenu(
      object sender,
      System.EventArgs e
    ){
      // The menu items are copied from the split button only the first time, while the clone is
      // still empty.
      if(this.ctxMenu_VPCaptureViewpoint_QCClone.Items.Count == 0){
        CopyDropDownItems(
          this.ctxMenu_VPCaptureViewpoint_QCClone,
          this.tsSplitButton_VPCaptureViewpoint
        );
      }

      // A sender that is not a Control shows no menu.
      Control control = sender as Control;

      if(control == null){
        return;
      }

      // The point (0, control.Height) places the menu at the bottom-left corner of the clicked
      // control.
      this.ctxMenu_VPCaptureViewpoint_QCClone.Show(
        control,
        new System.Drawing.Point(
          0, control.Height
        )
      );
    }

    #endregion Navigate Views





    #region Issue Tile Events

    /// <summary>
    /// Update the comment being edited.
    /// </summary>
    private void HandleRefreshClick(
      object sender, System.EventArgs e
    ){
      this.UpdateEditComment();
    }



    /// <summary>
    /// Edit the comment of the current issue when Enter is pressed.
    /// </summary>
    private void HandleKeyDownOpenIssue(
      object sender, System.Windows.Forms.KeyEventArgs e
    ){
      if(e.KeyCode == Keys.Enter){
        this.EditIssueComment(_issueDataIssueIndex);
      }
    }



    /// <summary>
    /// Reload the loaded BCF issues
    /// </summary>
    private void HandleRefreshIssues(
      object sender, System.EventArgs e
    ){
      TrackEvent(GetSettingsCategory(), GetRefreshAction());
      ReloadIssues();
    }



    /// <summary>
    /// Delete the selected BCF issues
    /// </summary>
    private void HandleDeleteClick(
      object sender, System.EventArgs e
    ){
      TrackEvent(GetAnalyticsCategory(), GetDeleteAction());
      this.DeleteSelectedIssues();
    }



    /// <summary>
    /// Ask for confirmation and delete the selected issues.
    /// </summary>
    internal void DeleteSelectedIssues(){
      List<uint> selectedIssueIndexes;

      if(!AppConfiguration._isTileView){
        selectedIssueIndexes = this.GetSelectedIssueIndexesFromDataGridView();
      }else{
        selectedIssueIndexes = this.GetSelectedIssueIndices();
      }

      string deletionQuestion;
      // More than one index uses the plural question; zero or one uses the singular one.
      if(selectedIssueIndexes.Count > 1){
        deletionQuestion =
          GetLocalizedText(AppConfiguration.TEXT_DELETE_ISSUES_QUESTION);
      }else{
        deletionQuestion =
          GetLocalizedText(AppConfiguration.TEXT_DELETE_ISSUE_QUESTION);
      }

      // If getting or casting the project model throws, issuesFound stays false and deletion is
      // refused. With an empty selection the loop never clears the flag.
      bool issuesFound = false;
      try{
        BcfModel.DataModel dataModel =
          (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);
        issuesFound = true;
        foreach(uint issueIndex in selectedIssueIndexes){
          if(!ContainsObjectId(dataModel, issueIndex)){
            issuesFound = false;
            break;
          }
        }
      }catch (Exception){
      }

      if(!issuesFound){
        MessageBox.Show(
          GetLocalizedText(AppConfiguration.ERROR_TEXT_COULD_NOT_DELETE_ISSUE),
          DlgMain.sMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk
        );
        return;
      }

      DialogResult result = MessageBox.Show(
        deletionQuestion, DlgMain.sMessageBoxCaption,
        MessageBoxButtons.YesNo, MessageBoxIcon.Question
      );
      if(result != DialogResult.Yes){
        return;
      }

      // Deleting from the highest index down keeps lower indexes still in the list from being
      // shifted by earlier removals.
      selectedIssueIndexes = selectedIssueIndexes.
        OrderByDescending(x => x).ToList();

      foreach(uint issueIndex in selectedIssueIndexes){
        // uint.MaxValue marks "no issue" and is skipped.
        if(issueIndex == uint.MaxValue){
          continue;
        }
        // The first failed deletion stops the loop, and issues already deleted stay deleted.
        if(!this.TryDeleteIssue(issueIndex)){
          break;
        }
      }

      // After deletion the list is reloaded and the first item is shown and selected; errors here
      // are only logged.
      try{
        this.LoadFilteredIssues();
        this.RefreshIssueView3();
        this.EnsureItemVisible(0);
        this.SelectItemAt(0);
        this.RefreshIssueView(true);
        this.SelectIssue(true);
      }catch (Exception eX){
        LogMessage(eX);
      }
    }



    /// <summary>
    /// Delete the selected comment of the current issue and refresh its view.
    /// </summary>
    private void SyncSelectedIssue(){
      IssueModel.Issue issue = this.GetIssueAt(DlgMain._issueDataIssueIndex);
      if(issue == null){
        return;
      }

      uint commentIndex = GetSelectedCommentIndex(this.ucIssueDetails);
      // The comment selection is cleared before the checks, so it is gone even when nothing is
      // deleted.
      this.ucIssueDetails.ClearCommentSelection();

      // uint.MaxValue means no comment is selected.
      if(commentIndex == uint.MaxValue){
        return;
      }
      if(!CanDeleteComment(issue, commentIndex)){
        return;
      }

      // After deletion, the issue view and the viewpoint buttons are refreshed for the same
      // current issue.
      this.DeleteComment(commentIndex);
      this.RefreshIssueView2(true);
      this.UpdateViewpointButtons(DlgMain._issueDataIssueIndex);
    }

    #endregion Issue Tile Events
  }
}
