/*
 * Static helpers that cast an untyped object to a Windows Forms or dialog type and then set one
 * property, attach one handler, or return a resource icon or system color. A nested factory builds
 * command objects bound to a DlgMain that run through the Execution.IRunnable interface.
 * AutoSyncCommand enables the auto-sync menu item according to the web service state.
 * IdsPaletteCommand creates the palette form lazily, ties it to the host application's main window
 * and shows it. When the palette closes, it clears the dialog's reference so the next run builds a
 * new form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BCF_Manager
{
  public partial class DlgMain : UserControl
  {
    /// <summary>
    /// Each helper here takes object and uses a hard cast, so passing the wrong type throws
    /// InvalidCastException, and passing null fails when the member is accessed.
    /// </summary>
    internal static void SetPictureWaitOnLoad(object control, bool value)
    {
      ((PictureBox)control).WaitOnLoad = value;
    }

    /// <summary>
    /// SystemColors follows the current system color scheme, so the value can differ between
    /// machines and themes.
    /// </summary>
    internal static Color GetControlDarkColor()
    {
      return SystemColors.ControlDark;
    }

    internal static void SetToolStripItemBackColor(object item, Color value)
    {
      ((ToolStripItem)item).BackColor = value;
    }

    /// <summary>
    /// The icon getters return the resource as object, so callers must cast it to the type the
    /// resource property holds.
    /// </summary>
    internal static object GetInfoViewpointIcon()
    {
      return BcfManagerResources.Resources.Icon_InfoViewpoint_16;
    }

    /// <summary>
    /// Wire helpers add the handler with += and never remove it, so wiring the same handler twice
    /// makes it run twice per event.
    /// </summary>
    internal static void WireToolStripItemVisibleChanged(object item, object handler)
    {
      ((ToolStripItem)item).VisibleChanged += (EventHandler)handler;
    }

    internal static object GetImportIcon()
    {
      return BcfManagerResources.Resources.Icon_Import_16;
    }

    internal static object GetZoomToIcon()
    {
      return BcfManagerResources.Resources.Icon_ZoomTo_16;
    }

    internal static object GetOverrideIssueIcon()
    {
      return BcfManagerResources.Resources.Icon_OverrideIssueVP_16;
    }

    internal static object GetCameraIcon()
    {
      return BcfManagerResources.Resources.Icon_Camera_16;
    }

    internal static void WireDropDownItemOpening(object item, object handler)
    {
      ((ToolStripDropDownItem)item).DropDownOpening += (EventHandler)handler;
    }

    /// <summary>
    /// Opening takes a CancelEventHandler, so the attached handler can set Cancel to stop the
    /// drop-down from opening.
    /// </summary>
    internal static void WireDropDownOpening(object dropDown, object handler)
    {
      ((ToolStripDropDown)dropDown).Opening += (CancelEventHandler)handler;
    }

    internal static object GetLargeImageIcon()
    {
      return BcfManagerResources.Resources.Icon_LargeImage_16;
    }

    internal static object GetDeleteIcon()
    {
      return BcfManagerResources.Resources.Icon_Delete_16;
    }

    internal static object GetBoundingBoxIcon()
    {
      return BcfManagerResources.Resources.Icon_Boundingbox_16;
    }

    internal static object GetErrorIcon()
    {
      return BcfManagerResources.Resources.Icon_Error_16;
    }

    /// <summary>
    /// These four helpers attach to events raised by UcIssueDetails for its comment list, so the
    /// handler must match the delegate type named in each cast.
    /// </summary>
    internal static void WireCommentsSelectionChanged(object details, object handler)
    {
      ((UcIssueDetails)details).CommentsSelectionChanged += (EventHandler)handler;
    }

    internal static void WireCommentDoubleClick(object details, object handler)
    {
      ((UcIssueDetails)details).CommentDoubleClick += (EventHandler)handler;
    }

    internal static void WireCommentsKeyDown(object details, object handler)
    {
      ((UcIssueDetails)details).CommentsKeyDown += (KeyEventHandler)handler;
    }

    internal static void WireCommentsKeyUp(object details, object handler)
    {
      ((UcIssueDetails)details).CommentsKeyUp += (KeyEventHandler)handler;
    }

    /// <summary>
    /// The quick-edit and quick-comment events use their own delegate types, so a plain
    /// EventHandler passed here fails the cast.
    /// </summary>
    internal static void WireChangeIssueStatus(object quickEdit, object handler)
    {
      ((UcQuickEditIssues)quickEdit).ChangeIssueStatus += (ChangeIssueStatusEventHandler)handler;
    }

    internal static void WireChangeIssueOwner(object quickEdit, object handler)
    {
      ((UcQuickEditIssues)quickEdit).ChangeIssueOwner += (ChangeIssueOwnerEventHandler)handler;
    }

    internal static void WireAddQuickComment(object quickComment, object handler)
    {
      ((UcQuickComment)quickComment).AddQuickComment += (AddQuickCommentEventHandler)handler;
    }

    internal static void WireCameraDropDownClick(object quickComment, object handler)
    {
      ((UcQuickComment)quickComment).CameraDropDownClick += (EventHandler)handler;
    }

    internal static void WireControlDoubleClick(object control, object handler)
    {
      ((Control)control).DoubleClick += (EventHandler)handler;
    }

    internal static void WireQuickIssueInfoShowLargeSnapshot(object info, object handler)
    {
      ((UcQuickIssueInfo)info).ShowLargeSnapshotClick += (EventHandler)handler;
    }

    internal static void WireQuickIssueInfoShowViewpointInfo(object info, object handler)
    {
      ((UcQuickIssueInfo)info).ShowViewpointInfoClick += (EventHandler)handler;
    }

    internal static void WireEditCommentAbort(object editComment, object handler)
    {
      ((UcEditComment)editComment).AbortCommentTextEdit += (EventHandler)handler;
    }

    internal static void WireEditCommentSave(object editComment, object handler)
    {
      ((UcEditComment)editComment).SaveCommentTextChanges += (EventHandler)handler;
    }

    internal static void WireEditCommentShowLargeSnapshot(object editComment, object handler)
    {
      ((UcEditComment)editComment).ShowLargeSnapshotClick += (EditCommentShowLargeSnapshotEventHandler)handler;
    }

    internal static void WireEditCommentShowViewpointInfo(object editComment, object handler)
    {
      ((UcEditComment)editComment).ShowViewpointInfoClick += (EventHandler)handler;
    }

    internal static void WireEditCommentTakeSnapshot(object editComment, object handler)
    {
      ((UcEditComment)editComment).TakeSnapshotClick += (EditCommentTakeSnapshotEventHandler)handler;
    }

    internal static void WireNotifiableUsersSelectionChanged(object selectUsers, object handler)
    {
      ((UcSelectNotifiedUsers)selectUsers).NotifiableUsersSelectionChanged += (EventHandler)handler;
    }

    internal static void SetDropDownShowCheckMargin(object menu, bool value)
    {
      ((ToolStripDropDownMenu)menu).ShowCheckMargin = value;
    }

    internal static void SetDropDownShowImageMargin(object menu, bool value)
    {
      ((ToolStripDropDownMenu)menu).ShowImageMargin = value;
    }

    /// <summary>
    /// Closing gives the handler a ToolStripDropDownClosingEventArgs, whose Cancel flag can keep
    /// the drop-down open.
    /// </summary>
    internal static void WireDropDownClosing(object dropDown, object handler)
    {
      ((ToolStripDropDown)dropDown).Closing += (ToolStripDropDownClosingEventHandler)handler;
    }

    /// <summary>
    /// The name argument is cast to string, so any non-string value throws before AccessibleName is
    /// set.
    /// </summary>
    internal static void SetControlAccessibleName(object control, object name)
    {
      ((Control)control).AccessibleName = (string)name;
    }

    /// <summary>
    /// AutoScaleDimensions sets the baseline that AutoScaleMode compares with the current font or
    /// DPI when the control is scaled.
    /// </summary>
    internal static void SetAutoScaleDimensions(object container, SizeF value)
    {
      ((ContainerControl)container).AutoScaleDimensions = value;
    }

    internal static void SetAutoScaleMode(object container, AutoScaleMode value)
    {
      ((ContainerControl)container).AutoScaleMode = value;
    }

    internal static void SetAutoValidate(object container, AutoValidate value)
    {
      ((ContainerControl)container).AutoValidate = value;
    }

    internal static void SetControlClientSize(object control, Size value)
    {
      ((Control)control).ClientSize = value;
    }

    /// <summary>
    /// This returns the control's own ControlCollection, so adding to or removing from the result
    /// changes the control's children directly.
    /// </summary>
    internal static object GetControlControls(object control)
    {
      return ((Control)control).Controls;
    }

    /// <summary>
    /// This helper and ApplyControlLayout below both call PerformLayout, so either one gives the
    /// same result.
    /// </summary>
    internal static void PerformControlLayout(object control)
    {
      ((Control)control).PerformLayout();
    }

    /// <summary>
    /// EndInit completes a BeginInit on the same component, and the cast throws for objects that do
    /// not implement ISupportInitialize.
    /// </summary>
    internal static void EndInitializeControl(object component)
    {
      ((ISupportInitialize)component).EndInit();
    }

    /// <summary>
    /// Passing true lays out any pending changes at once, while false only re-enables layout for
    /// later.
    /// </summary>
    internal static void ResumeControlLayout(object control, bool performLayout)
    {
      ((Control)control).ResumeLayout(performLayout);
    }

    internal static void ApplyControlLayout(object control)
    {
      ((Control)control).PerformLayout();
    }

    internal static Color GetBlackColor()
    {
      return Color.Black;
    }


    internal partial class CommandFactory
    {
      /// <summary>
      /// Each factory method returns a new instance on every call and caches nothing, so two calls
      /// give two independent commands.
      /// </summary>
      internal Execution.IRunnable CreateAutoSyncCommand(DlgMain dlg)
      {
        return new AutoSyncCommand(dlg);
      }

      internal Execution.IRunnable CreateMainCommand(DlgMain dlg)
      {
        return new AutoSyncMenuUpdater(dlg);
      }

      internal Execution.IRunnable CreatePendingCommand(DlgMain dlg)
      {
        return new AutoSyncToggleCommand(dlg);
      }

      /// <summary>
      /// The issue and id lists are passed on as given, so later changes to them by the caller can
      /// still reach the operation.
      /// </summary>
      internal Execution.IRunnable CreateIssueListCommand(DlgMain dlg, AutoSyncState state,
        IList<IssueModel.Issue> issues, IList<uint> ids, bool flag)
      {
        return new IssueAddOperation(dlg, state, issues, ids, flag);
      }

      internal Execution.IRunnable CreateIssueListViewCommand(DlgMain dlg, AutoSyncState state,
        IList<IssueModel.Issue> issues, IList<uint> ids)
      {
        return new IssueUpdateOperation(dlg, state, issues, ids);
      }

      /// <summary>
      /// This overload takes concrete List types, while CreateQuickActionCommand builds the same
      /// IssueActionAdapter through its other constructor.
      /// </summary>
      internal Execution.IRunnable CreateTopicCommand(DlgMain dlg, List<IssueModel.Issue> issues,
        List<uint> ids, uint id, string text)
      {
        return new IssueActionAdapter(dlg, issues, ids, id, text);
      }

      internal Execution.IRunnable CreateQuickActionCommand(DlgMain dlg, ContextMenuStatus status,
        ViewEvents.RightClickEventData eventData)
      {
        return new IssueActionAdapter(dlg, status, eventData);
      }

      /// <summary>
      /// A FavoritesContextMenuHandler is built from the chosen favorite color and the right-click
      /// data.
      /// </summary>
      internal Execution.IRunnable CreateEditActionCommand(DlgMain dlg, FavoriteColor color,
        ViewEvents.RightClickEventData eventData)
      {
        return new FavoritesContextMenuHandler(dlg, color, eventData);
      }

      internal Execution.IRunnable CreateSelectionCommand(DlgMain dlg, IList<IssueModel.Issue> issues,
        IList<uint> ids, uint id, bool flag)
      {
        return new ChangeOwnerWorker(dlg, issues, ids, id, flag);
      }

      internal Execution.IRunnable CreateCommentUpdateCommand(DlgMain dlg, IssueModel.Issue issue, uint first, uint second)
      {
        return new IssueCommentUpdater(dlg, issue, first, second);
      }

      internal Execution.IRunnable CreateCommentSelectionCommand(DlgMain dlg, ApprovalCommand command,
        ViewEvents.RightClickEventData eventData)
      {
        return new IssueApprovalTask(dlg, command, eventData);
      }

      internal Execution.IRunnable CreateDialogCommand(DlgMain dlg)
      {
        return new DeferredRefresher(dlg);
      }

      internal Execution.IRunnable CreatePaletteCommand(DlgMain dlg)
      {
        return new IdsPaletteCommand(dlg);
      }
    }


    /// <summary>
    /// A command that only updates the auto-sync menu item's enabled state when it runs.
    /// </summary>
    internal class AutoSyncCommand : Execution.IRunnable
    {
      private readonly DlgMain mDlgMain;

      public AutoSyncCommand(DlgMain dlg)
      {
        mDlgMain = dlg;
      }

      public void Run()
      {
        // The Enabled value is read when Run is called, so the command must run again whenever the
        // web service state changes.
        mDlgMain.tsMenuItem_AutoSync.Enabled = mDlgMain.IsWebServiceEnabled();
      }
    }


    /// <summary>
    /// Opens the IDS palette and keeps a single palette instance in the dialog's dlgIDSPalette
    /// field while it is open.
    /// </summary>
    internal class IdsPaletteCommand : Execution.IRunnable
    {
      private readonly DlgMain mDlgMain;

      public IdsPaletteCommand(DlgMain dlg)
      {
        mDlgMain = dlg;
      }

      public void Run()
      {
        try
        {
          // Running again while the palette is open reuses that form and just shows it again.
          if (mDlgMain.dlgIDSPalette == null)
          {
            mDlgMain.dlgIDSPalette = new IdsPalette.IdsPaletteForm();
            // The close handler is attached only when the form is created, so repeated runs on an
            // open palette do not stack handlers.
            mDlgMain.dlgIDSPalette.PaletteClosed = mDlgMain.dlgIDSPalette.
              PaletteClosed + new EventHandler(OnPaletteClosed);
          }

          try
          {
            // FromHandle returns null when the handle is not a control of this process, and the as
            // cast also gives null when it is a control but not a Form.
            Control control = Control.FromHandle(App_Interface.GetApplicationMainWindowHandle()) as Form;
            if (control == null)
            {
              // Without a managed form to use, the palette's handle is passed with the main window
              // handle to a native SetWindowLong call.
              global::Layout.NativeWindowMethods.SetWindowLong(mDlgMain.dlgIDSPalette.Handle, -8,
                App_Interface.GetApplicationMainWindowHandle());
            }
            else
            {
              // With a managed main form as Owner, the palette stays above it and is minimized and
              // closed along with it.
              mDlgMain.dlgIDSPalette.Owner = (Form)control;
            }
          }
          catch
          {
          }
          // Any failure while attaching to the main window is swallowed, so the palette is still
          // shown, only without an owner.
          mDlgMain.dlgIDSPalette.Show();
        }
        catch (Exception)
        {
        }
      }

      /// <summary>
      /// Removes itself from PaletteClosed and clears the field, so the next Run builds a fresh
      /// palette form.
      /// </summary>
      private void OnPaletteClosed(object sender, EventArgs e)
      {
        // Delegate subtraction matches on target and method, so it removes the handler that Run
        // added for this same command instance.
        mDlgMain.dlgIDSPalette.PaletteClosed = mDlgMain.dlgIDSPalette.PaletteClosed - new EventHandler(OnPaletteClosed);
        mDlgMain.dlgIDSPalette = null;
      }
    }


    internal partial class AutoSyncMenuUpdater : Execution.IRunnable
    {
      /// <summary>
      /// Because this field is read-only, it can only be set in a constructor or field initializer.
      /// </summary>
      private readonly DlgMain mDlgMain;
    }
  }
}
