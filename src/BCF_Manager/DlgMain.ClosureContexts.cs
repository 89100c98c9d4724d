/*
 * Small state-holding classes whose instance methods are handed out as callbacks, so each call can
 * reach values stored on the instance before the callback was registered. The menu handlers either
 * forward the stored right-click data to a DlgMain method or build a command through the owner's
 * command factory and run it at once. The image savers write bytes, a file or an image into a
 * comment's snapshot, and the snapshot variant then opens the comment's viewpoint. The width
 * helper clamps stored column widths to a minimum, and the timer callback stops its timer before
 * connecting to a recent entry.
 */
#region References
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using AttachmentLibrary;
using CommentModel;
using Execution;
using Interop.Wrappers.Users;
using MarkupModels;
using ViewEvents;
#endregion References

namespace BCF_Manager
{
  public partial class DlgMain
  :
    UserControl
  {
    private sealed partial class LoginContext
    {
      /// <summary>
      /// Arguments arrive as object and are cast directly, so a session that is not a
      /// DataModels.DataModel, or credentials that are not strings, throw InvalidCastException.
      /// </summary>
      internal static void ConnectServer(object session, object userName, object password, bool switchUser)
      {
        ((DataModels.DataModel)session).Connect((string)userName, (string)password, switchUser);
      }
    }

    private sealed class VisibleColumnFilter
    {
      public IEnumerable<string> visibleFields;

      /// <summary>
      /// An item is hidden when its Name is absent from visibleFields. The string comparison is
      /// exact and case-sensitive, and visibleFields must be assigned before any call.
      /// </summary>
      internal bool IsMenuItemHidden(ToolStripMenuItem item)
      {
        return !visibleFields.Contains(item.Name);
      }
    }

    private sealed partial class IssueRangeContext
    {
      public BcfModel.DataModel project;

      public IssueModel.Issue issue;

      /// <summary>
      /// A negative index becomes a large uint value in an unchecked context, so callers should
      /// pass only indexes that are zero or greater.
      /// </summary>
      internal string ResolveIssueField(int index)
      {
        return (string)project.XNFeZeOOFA(issue.nP2AkCrTRX((uint)index));
      }
    }

    private sealed partial class IssueValueContext
    {
      public IssueModel.Issue issue;

      internal UserRecord GetIssueItem(int index)
      {
        return (UserRecord)((UserProxy)issue.qfqAfbQ5NV((uint)index)).m_pUser;
      }
    }

    private sealed partial class MenuContext
    {
      /// <summary>
      /// Owner and eventData must be set before any handler is attached, because every handler
      /// except the create-issue one passes eventData along.
      /// </summary>
      public DlgMain Owner;

      public RightClickEventData eventData;

      internal void HandleOwnerTrigger(object sender, EventArgs e)
      {
        Owner.CreateIssue();
      }

      internal void HandleSelectionChange(object sender, EventArgs e)
      {
        Owner.RefreshIssueTiles(sender, eventData);
      }

      internal void HandleDataChange(object sender, EventArgs e)
      {
        Owner.CollectIssueIds(sender, eventData);
      }

      internal void HandleStateChange(object sender, EventArgs e)
      {
        Owner.SyncIssueSelection(sender, eventData);
      }

      internal void HandleLayoutChange(object sender, EventArgs e)
      {
        Owner.ProcessIssuesChanged(sender, eventData);
      }

      /// <summary>
      /// This handler and HandleConnectionRetry both call RefreshIssueList with the same arguments,
      /// so either event produces the same refresh.
      /// </summary>
      internal void HandleConnectionChange(object sender, EventArgs e)
      {
        Owner.RefreshIssueList(sender, eventData);
      }

      internal void HandleConnectionRetry(object sender, EventArgs e)
      {
        Owner.RefreshIssueList(sender, eventData);
      }

      internal void HandleRefreshRequest(object sender, EventArgs e)
      {
        Owner.ApplyItemDataChanges(sender, eventData);
      }

      /// <summary>
      /// Each quick action builds a new command from the stored event data and runs it on the
      /// calling thread. The ContextMenuStatus value is the only difference between these five
      /// handlers.
      /// </summary>
      internal void ExecuteResolveNow(object sender, EventArgs e)
      {
        ((IRunnable)Owner.commandFactory.CreateQuickActionCommand(Owner, ContextMenuStatus.ResolveNow, eventData)).Run();
      }

      internal void ExecuteResolveAndCloseNow(object sender, EventArgs e)
      {
        ((IRunnable)Owner.commandFactory.CreateQuickActionCommand(Owner, ContextMenuStatus.ResolveAndCloseNow, eventData)).Run();
      }

      internal void ExecuteCloseNow(object sender, EventArgs e)
      {
        ((IRunnable)Owner.commandFactory.CreateQuickActionCommand(Owner, ContextMenuStatus.CloseNow, eventData)).Run();
      }

      internal void ExecuteReactivateNow(object sender, EventArgs e)
      {
        ((IRunnable)Owner.commandFactory.CreateQuickActionCommand(Owner, ContextMenuStatus.ReactivateNow, eventData)).Run();
      }

      internal void ExecuteReopenNow(object sender, EventArgs e)
      {
        ((IRunnable)Owner.commandFactory.CreateQuickActionCommand(Owner, ContextMenuStatus.ReopenNow, eventData)).Run();
      }

      /// <summary>
      /// This handler forwards to the approval request, and HandleSortChange below forwards to the
      /// disapproval request.
      /// </summary>
      internal void HandleFilterChange(object sender, EventArgs e)
      {
        Owner.OnApproveRequested(sender, eventData);
      }

      internal void HandleSortChange(object sender, EventArgs e)
      {
        Owner.OnDisapproveRequested(sender, eventData);
      }

      internal void ExecuteSetRedFavorites(object sender, EventArgs e)
      {
        ((IRunnable)Owner.commandFactory.CreateEditActionCommand(Owner, FavoriteColor.SetRedFavorites, eventData)).Run();
      }

      internal void ExecuteSetYellowFavorites(object sender, EventArgs e)
      {
        ((IRunnable)Owner.commandFactory.CreateEditActionCommand(Owner, FavoriteColor.SetYellowFavorites, eventData)).Run();
      }

      internal void ExecuteSetGreenFavorites(object sender, EventArgs e)
      {
        ((IRunnable)Owner.commandFactory.CreateEditActionCommand(Owner, FavoriteColor.SetGreenFavorites, eventData)).Run();
      }
    }

    private sealed partial class ImageSaveContext
    {
      public byte[] modifiedImageData;

      internal bool SaveModifiedImage(Comment2 comment)
      {
        return ImageTools.ImageConverter.StoreSnapshotBytes(comment, modifiedImageData, true);
      }
    }

    private sealed partial class ImageRequest
    {
      public string imageFileName;

      internal bool SaveImageFile(Comment2 comment)
      {
        // The comment method below runs only when this check is true, and it always runs before
        // the file is stored. The same sequence appears in the clipboard and snapshot savers.
        if (comment.kVEReObuch())
        {
          comment.iY6RYaTyDB();
        }
        return ImageTools.ImageConverter.StoreSnapshotFromFile(comment, imageFileName, true);
      }
    }

    private sealed partial class ClipboardState
    {
      public System.Drawing.Image clipboardImage;

      internal bool SaveClipboardImage(Comment2 comment)
      {
        if (comment.kVEReObuch())
        {
          comment.iY6RYaTyDB();
        }
        return ImageTools.ImageConverter.StoreSnapshotFromImage(comment, clipboardImage, true);
      }
    }

    private sealed partial class SnapshotState
    {
      public byte[] imageArray;

      public DlgMain Owner;

      public bool IsTwoDimensional;

      /// <summary>
      /// The viewpoint is opened only after a successful store, and the store result is returned
      /// either way. Because IsTwoDimensional is negated, a false value asks TryOpenViewpoint for
      /// the three-dimensional case.
      /// </summary>
      internal bool SaveComponentImage(Comment2 comment)
      {
        if (comment.kVEReObuch())
        {
          comment.iY6RYaTyDB();
        }
        bool saved = ImageTools.ImageConverter.StoreSnapshotBytes(comment, imageArray, true);
        if (saved)
        {
          Viewpoint2 viewpoint = (Viewpoint2)comment.PciRuc0wLu();
          Owner.TryOpenViewpoint(!IsTwoDimensional, viewpoint, AppConfiguration.saveComponentColor);
        }
        return saved;
      }
    }

    private sealed class ColumnWidthContext
    {
      public DlgMain Owner;

      public uint MinimumWidth;

      /// <summary>
      /// A column with no layout entry gets MinimumWidth; otherwise the larger of the two widths is
      /// used. For example, with MinimumWidth 60, an OptimalWidth of 40 gives 60 and an
      /// OptimalWidth of 120 gives 120.
      /// </summary>
      internal int GetColumnWidth(DataGridViewColumn column)
      {
        ColumnLayoutInfo info;
        if (!Owner.IssueGridColumnLayoutInfo.TryGetValue(column.Name, out info))
        {
          return (int)MinimumWidth;
        }
        return (int)Math.Max(info.OptimalWidth, MinimumWidth);
      }

      /// <summary>
      /// This method follows the same rules as GetColumnWidth, but it reads HeaderOptimalWidth.
      /// </summary>
      internal int GetHeaderColumnWidth(DataGridViewColumn column)
      {
        ColumnLayoutInfo info;
        if (!Owner.IssueGridColumnLayoutInfo.TryGetValue(column.Name, out info))
        {
          return (int)MinimumWidth;
        }
        return (int)Math.Max(info.HeaderOptimalWidth, MinimumWidth);
      }
    }

    private sealed partial class RecentOpenContext
    {
      public DlgMain Owner;

      public int idx;

      internal void OnConnectTimerTick(object sender, EventArgs e)
      {
        // The timer is stopped first so that later ticks do not call Connect again for the same
        // index.
        StopTimer(sender);
        Owner.Connect(idx);
        // Mouse messages are drained after connecting, so the cleanup runs whether or not Connect
        // has finished its work by then.
        Owner.DrainMouseMessages();
      }
    }
  }
}
