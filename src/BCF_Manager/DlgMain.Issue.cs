/*
 * Issue actions for the main dialog, centred on a worker that gives a set of issues a new owner,
 * or unassigns them, and then refreshes the issue grid. Most static members, in the adapter class
 * and in the worker, take object arguments, cast them to the concrete issue, dialog, list or
 * column type, and forward a single call, so an argument of the wrong type fails with
 * InvalidCastException. ChangeOwnerWorker receives the dialog, the issues, their row indices and
 * the target owner when it is built. Run walks the issues once and marks each changed issue for
 * refresh; only when at least one issue changed does it ask the dialog to update or rebuild those
 * rows. FavoritesContextMenuHandler holds the dialog, a DlgMain.FavoriteColor value and
 * right-click event data for a context-menu action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Configuration;
using Execution;
using PRIVIVEX;

namespace BCF_Manager
{
  public partial class DlgMain : System.Windows.Forms.UserControl
  {
    internal partial class IssueActionAdapter : IRunnable
    {
      /// <summary>
      /// Returns whatever IssueModel.Issue.GetKey yields for the given issue; the argument must be
      /// an IssueModel.Issue or the cast throws.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetIssueKey(
          object issue)
      {
        return ((IssueModel.Issue)issue).GetKey();
      }

      /// <summary>
      /// Asks the issue itself whether the operation is permitted, with no user given, which
      /// differs from CanPerformOperationFor below.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool CanPerformOperation(
          object issue,
          IssueOperationCatalog.IssueOperation operation)
      {
        return ((IssueModel.Issue)issue).CanPerform(operation);
      }

      /// <summary>
      /// Same check as CanPerformOperation, but the answer is scoped to the user id passed in,
      /// through Issue.CanPerformFor.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool CanPerformOperationFor(
          object issue,
          IssueOperationCatalog.IssueOperation operation,
          uint userId)
      {
        return ((IssueModel.Issue)issue).CanPerformFor(operation, userId);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void SetIssueOwner(
          object issue,
          uint owner)
      {
        ((IssueModel.Issue)issue).SetOwner(owner);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void SetNeedsRefresh(
          object issue,
          bool value)
      {
        ((IssueModel.Issue)issue).SetNeedsRefresh(value);
      }

      /// <summary>
      /// Passes the exception object, as it is, to AppConfiguration.ResetState;
      /// ChangeOwnerWorker.LogError makes the same call.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void LogException(
          object exception)
      {
        AppConfiguration.ResetState(exception);
      }

      /// <summary>
      /// Returns AnalyticsCategories.IssueManagement as object; TrackAnalyticsEvent later casts it
      /// back to string.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetIssueCategory()
      {
        return AnalyticsCategories.IssueManagement;
      }

      /// <summary>
      /// Both arguments are cast to string before SharedAnalytics.TrackEvent, so the category and
      /// event getters in this class must return strings.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void TrackAnalyticsEvent(
          object category,
          object eventName)
      {
        SharedAnalytics.TrackEvent((string)category, (string)eventName);
      }

      /// <summary>
      /// Defers to the dialog's own CanEditIssues; ChangeOwnerWorker uses the same query to choose
      /// between updating rows and rebuilding the list.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool CanEditIssues(
          object dlgMain)
      {
        return ((global::BCF_Manager.DlgMain)dlgMain).CanEditIssues();
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetColumnName(
          object column)
      {
        return ((System.Windows.Forms.DataGridViewColumn)column).Name;
      }

      /// <summary>
      /// Uses the string == operator, an ordinal value comparison: two nulls compare equal, and
      /// null against any non-null string gives false. A non-string argument throws on the cast.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool AreStringsEqual(
          object first,
          object second)
      {
        return (global::System.String)first == (global::System.String)second;
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void RefreshIssueList(
          object dlgMain)
      {
        ((global::BCF_Manager.DlgMain)dlgMain).RefreshIssueView3();
      }

      /// <summary>
      /// Needs a concrete List&lt;IssueModel.Issue&gt;; any other IList implementation throws
      /// InvalidCastException even though it has a Count.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static int GetIssueCount(
          object issues)
      {
        return ((System.Collections.Generic.List<IssueModel.Issue>)issues).Count;
      }

      /// <summary>
      /// Same constraint as GetIssueCount, for a concrete List&lt;uint&gt; of row indices.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static int GetIssueIndexCount(
          object issueIndices)
      {
        return ((System.Collections.Generic.List<uint>)issueIndices).Count;
      }

      /// <summary>
      /// Each event getter from here on returns one AnalyticsEvents member typed as object, for use
      /// as the eventName argument of TrackAnalyticsEvent.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetResolveIssueEvent()
      {
        return AnalyticsEvents.ResolveIssue;
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetResolveAndCloseEvent()
      {
        // This resolves AnalyticsEvents through the usings, unlike its siblings, which name
        // PRIVIVEX explicitly.
        return AnalyticsEvents.ResolveAndCloseIssue;
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetCloseIssueEvent()
      {
        return AnalyticsEvents.CloseIssue;
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetReopenIssueEvent()
      {
        return AnalyticsEvents.ReopenIssue;
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetReactivateIssueEvent()
      {
        return AnalyticsEvents.ReactivateIssue;
      }

      /// <summary>
      /// Reads the issue held by an IssueRecords.ListItem; GetIssueIndex reads the row index from
      /// the same item.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetIssue(
          object listItem)
      {
        return ((IssueRecords.ListItem)listItem).Issue;
      }

      /// <summary>
      /// Makes the dialog select the given issue through SelectIssue.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void ApplyIssue(
          object dlgMain,
          object issue)
      {
        ((global::BCF_Manager.DlgMain)dlgMain).SelectIssue((IssueModel.Issue)issue);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static uint GetIssueIndex(
          object listItem)
      {
        return ((IssueRecords.ListItem)listItem).IssueIndex;
      }

      /// <summary>
      /// Redraws the single row at the given index with the given issue's data, through the
      /// dialog's UpdateIssueRow.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void UpdateIssueAt(
          object dlgMain,
          object issue,
          uint index)
      {
        ((global::BCF_Manager.DlgMain)dlgMain).UpdateIssueRow((IssueModel.Issue)issue, index);
      }
    }

    /// <summary>
    /// Runnable job that changes or clears the owner of each issue in mIssues, then refreshes the
    /// rows listed in mIssueIndices.
    /// </summary>
    internal class ChangeOwnerWorker : IRunnable
    {
      /// <summary>
      /// Dialog used for the mode checks and for the final refresh of the list.
      /// </summary>
      private readonly global::BCF_Manager.DlgMain mDlgMain;

      /// <summary>
      /// Issues to change; the list reference is stored, not copied, so the caller's later changes
      /// to it before Run are seen.
      /// </summary>
      private readonly global::System.Collections.Generic.IList<IssueModel.Issue> mIssues;

      /// <summary>
      /// Row indices passed, with mIssues, to the dialog's refresh call; Run never reads them
      /// itself.
      /// </summary>
      private readonly global::System.Collections.Generic.IList<uint> mIssueIndices;

      /// <summary>
      /// Owner id applied to each permitted issue; ignored when mUnassigned is true.
      /// </summary>
      private readonly uint mNewOwner;

      /// <summary>
      /// When true, each issue is committed through Issue.Commit instead of getting mNewOwner.
      /// </summary>
      private readonly bool mUnassigned;

      /// <summary>
      /// Stores the references and values as given; nothing is checked here, so a null issues list
      /// throws only when Run calls GetEnumerator.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ChangeOwnerWorker(
          global::BCF_Manager.DlgMain dlgMain,
          global::System.Collections.Generic.IList<IssueModel.Issue> issues,
          global::System.Collections.Generic.IList<uint> issueIndices,
          uint newOwner,
          bool unassigned)
      {
        mDlgMain = dlgMain;
        mIssues = issues;
        mIssueIndices = issueIndices;
        mNewOwner = newOwner;
        mUnassigned = unassigned;
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void Run()
      {
        // Set once any issue is changed and never cleared, so a later failure does not cancel the
        // refresh for issues that already changed.
        bool changed = false;

        // Enumerated by hand with a finally-block dispose, which gives the same behaviour as
        // foreach; the GetEnumerator call is outside the try, so its exceptions reach the caller.
        global::System.Collections.Generic.IEnumerator<IssueModel.Issue> enumerator = mIssues.GetEnumerator();
        try
        {
          while (MoveNextItem(enumerator))
          {
            IssueModel.Issue issue = enumerator.Current;

            try
            {
              // Issues that refuse operationIssueChangeOwner are skipped quietly, with no message
              // and no change to the flag.
              if (!IsOperationAllowed(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeOwner))
              {
                continue;
              }

              // In this mode the owner is written only if it would differ: with mNewOwner 5, an
              // issue already assigned to 5 is left alone, while one that is unassigned or owned
              // by 7 is set to 5.
              if (IsMultiSelectMode(mDlgMain))
              {
                try
                {
                  if (mUnassigned)
                  {
                    CommitIssue(issue);
                    SetIssueFlag(issue, true);
                    changed = true;
                  }
                  else if (!IsAssigned(issue) || GetOwnerId(issue) != mNewOwner)
                  {
                    SetOwnerId(issue, mNewOwner);
                    SetIssueFlag(issue, true);
                    changed = true;
                  }
                }
                catch (System.Exception ex)
                {
                  // A failure on one issue is passed to LogError and shown in an OK box built from
                  // string-table entries; the loop then moves on to the next issue.
                  LogError(ex);
                  ShowMessage(
                                        PRIVIVEX.Localization.GetText(
                                            AppConfiguration.TEXT_ERROR_INTERNAL,
                                            new object[]{
                                                GetLocalizedText(37162)
                                            }),
                                        GetLocalizedText(16092),
                                        System.Windows.Forms.MessageBoxButtons.OK,
                                        System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                // Stops the issue from falling through to the unconditional path below once the
                // multi-select path has handled it.
                continue;
              }

              // Outside that mode the owner is written unconditionally, so an issue already owned
              // by mNewOwner is still rewritten and still counts as changed.
              try
              {
                if (mUnassigned)
                {
                  CommitIssue(issue);
                  SetIssueFlag(issue, true);
                  changed = true;
                }
                else
                {
                  SetOwnerId(issue, mNewOwner);
                  SetIssueFlag(issue, true);
                  changed = true;
                }
              }
              catch (System.Exception ex)
              {
                LogError(ex);
                ShowMessage(
                                    PRIVIVEX.Localization.GetText(
                                        AppConfiguration.TEXT_ERROR_INTERNAL,
                                        new object[]{
                                            GetLocalizedText(37162)
                                        }),
                                    GetLocalizedText(16092),
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Asterisk);
              }
            }
            catch (System.Exception ex)
            {
              // Catches failures from the permission and mode checks themselves; these are only
              // logged, with no message shown.
              LogError(ex);
            }
          }
        }
        finally
        {
          // The enumerator from a non-null list is not expected to be null, so this test guards
          // only the dispose call.
          if (enumerator != null)
          {
            DisposeEnumerator(enumerator);
          }
        }

        // No issue changed, so the grid is not touched at all.
        if (!changed)
        {
          return;
        }

        // When issues are editable, the listed rows are updated in place; otherwise the list is
        // rebuilt with the flag arguments shown.
        if (CanEditIssuesCheck(mDlgMain))
        {
          mDlgMain.UpdateIssueList(mIssues, mIssueIndices, false);
        }
        else
        {
          mDlgMain.RefreshIssueList(mIssues, mIssueIndices, false, false, false, true);
        }
      }

      /// <summary>
      /// Same permission check as the adapter's CanPerformOperation, with no user id.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool IsOperationAllowed(
          object issue,
          IssueOperationCatalog.IssueOperation operation)
      {
        return ((IssueModel.Issue)issue).CanPerform(operation);
      }

      /// <summary>
      /// Despite the method's name, the value comes from the dialog's IsWebServiceEnabled, and that
      /// value selects the conditional-write path in Run.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool IsMultiSelectMode(
          object dlgMain)
      {
        return ((global::BCF_Manager.DlgMain)dlgMain).IsWebServiceEnabled();
      }

      /// <summary>
      /// Used in place of an owner change when unassigning; what Commit stores is up to
      /// IssueModel.Issue.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void CommitIssue(
          object issue)
      {
        ((IssueModel.Issue)issue).Commit();
      }

      /// <summary>
      /// Sets Issue.SetNeedsRefresh; Run always passes true after a change.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void SetIssueFlag(
          object issue,
          bool value)
      {
        ((IssueModel.Issue)issue).SetNeedsRefresh(value);
      }

      /// <summary>
      /// Lets Run treat an unassigned issue as differing from any target owner, whatever GetOwnerId
      /// would return for it.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool IsAssigned(
          object issue)
      {
        return ((IssueModel.Issue)issue).IsAssigned;
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static uint GetOwnerId(
          object issue)
      {
        return ((IssueModel.Issue)issue).GetOwnerId();
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void SetOwnerId(
          object issue,
          uint ownerId)
      {
        ((IssueModel.Issue)issue).SetOwnerId(ownerId);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void LogError(
          object exception)
      {
        AppConfiguration.ResetState(exception);
      }

      /// <summary>
      /// Looks up a string by numeric id in Resources2.StringTable, returned as object for
      /// ShowMessage.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static object GetLocalizedText(
          int id)
      {
        return Resources2.StringTable.GetString(id);
      }

      /// <summary>
      /// Casts the text and caption to string and shows a modal MessageBox on the calling thread,
      /// returning the user's choice.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static global::System.Windows.Forms.DialogResult ShowMessage(
          object text,
          object caption,
          global::System.Windows.Forms.MessageBoxButtons buttons,
          global::System.Windows.Forms.MessageBoxIcon icon)
      {
        return System.Windows.Forms.MessageBox.Show((global::System.String)text, (global::System.String)caption, buttons, icon);
      }

      /// <summary>
      /// Advances through the non-generic IEnumerator interface, which IEnumerator&lt;T&gt;
      /// inherits, so the cast succeeds for the enumerator Run passes in.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool MoveNextItem(
          object enumerator)
      {
        return ((global::System.Collections.IEnumerator)enumerator).MoveNext();
      }

      /// <summary>
      /// Releases the enumerator; IEnumerator&lt;T&gt; extends IDisposable, so the cast always
      /// succeeds for Run's enumerator.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static void DisposeEnumerator(
          object enumerator)
      {
        ((global::System.IDisposable)enumerator).Dispose();
      }

      /// <summary>
      /// Duplicate of the adapter's CanEditIssues; Run uses it to choose between UpdateIssueList
      /// and RefreshIssueList.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static bool CanEditIssuesCheck(
          object dlgMain)
      {
        return ((global::BCF_Manager.DlgMain)dlgMain).CanEditIssues();
      }
    }

    internal partial class FavoritesContextMenuHandler : IRunnable
    {
      /// <summary>
      /// Dialog that the context-menu action works on.
      /// </summary>
      private readonly global::BCF_Manager.DlgMain mDlgMain;

      /// <summary>
      /// DlgMain.FavoriteColor value chosen from the favorites context menu.
      /// </summary>
      private readonly global::BCF_Manager.DlgMain.FavoriteColor mContextMenuFavoritesCommand;

      /// <summary>
      /// Data from the right-click that opened the menu.
      /// </summary>
      private readonly ViewEvents.RightClickEventData mRightClickEventData;

      /// <summary>
      /// Stores the three arguments without checking them.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public FavoritesContextMenuHandler(
          global::BCF_Manager.DlgMain dlgMain,
          global::BCF_Manager.DlgMain.FavoriteColor contextMenuFavoritesCommand,
          ViewEvents.RightClickEventData rightClickEventData)
      {
        mDlgMain = dlgMain;
        mContextMenuFavoritesCommand = contextMenuFavoritesCommand;
        mRightClickEventData = rightClickEventData;
      }
    }
  }
}
