/*
 * Static wrappers let the user control's other members reach WinForms, ADO.NET, Navisworks API and
 * project types through object-typed parameters. Most methods cast each argument to one concrete
 * type and then make a single call or property read, returning either a value type or the result
 * typed as object. Several results are meant to be passed back into sibling wrappers that cast
 * them again, such as combo item collections, progress objects, enumerators, grid rows and
 * hit-test info. An argument of the wrong runtime type makes the cast throw InvalidCastException.
 * No fields or shared state exist here, and NoInlining stops the JIT from folding any wrapper into
 * its caller.
 */
using App.ComInterop;
using App.Configuration;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.DocumentParts;
using ClashAssignments;
using FieldIds;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace BCF_Manager
{
  public partial class UcFromSavedViewpoint : UserControl
  {
    /// <summary>
    /// Resolves a runtime handle to its Type with no cast, so callers can compare the result
    /// through TypesEqual.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
    {
      return Type.GetTypeFromHandle(handle);
    }

    /// <summary>
    /// Uses the Type equality operator, which compares the two runtime types; two null arguments
    /// compare equal.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool TypesEqual(Type first, Type second)
    {
      return first == second;
    }

    /// <summary>
    /// Returns the ComboBox.ObjectCollection typed as object, which is the form ClearComboItems,
    /// AddComboItem and GetComboItemCount expect; passing them the ComboBox itself throws
    /// InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetComboItems(object comboBox)
    {
      return ((ComboBox)comboBox).Items;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ClearComboItems(object items)
    {
      ((ComboBox.ObjectCollection)items).Clear();
    }

    /// <summary>
    /// Returns the zero-based position the item took; in an unsorted combo that is the old count,
    /// so adding to three items returns 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int AddComboItem(object items, object item)
    {
      return ((ComboBox.ObjectCollection)items).Add(item);
    }

    /// <summary>
    /// Sort orders by the string component only; SavedItem is never compared, so pairs with
    /// duplicate names keep no defined relative order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SortSavedItemPairs(object list)
    {
      ((List<Tuple<string, SavedItem>>)list).Sort((a, b) => string.Compare(a.Item1, b.Item1));
    }

    /// <summary>
    /// Passes the argument uncast to AppConfiguration.ResetState, so that member alone decides
    /// which types it accepts.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InvokeSharedAction(object value)
    {
      AppConfiguration.ResetState(value);
    }

    /// <summary>
    /// DisplayMember names the item property that the list shows; a null object casts to a null
    /// string here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDisplayMember(object control, object member)
    {
      ((ListControl)control).DisplayMember = (string)member;
    }

    /// <summary>
    /// Both arguments are cast to string first, so string's == operator compares the characters
    /// ordinally rather than the references: "abc" against "abc" is true and "abc" against "ABC" is
    /// false, and two nulls are equal.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringsEqual(object first, object second)
    {
      return (string)first == (string)second;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetComboItemCount(object items)
    {
      return ((ComboBox.ObjectCollection)items).Count;
    }

    /// <summary>
    /// Disabling a container control also blocks input to the controls it contains.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlEnabled(object control, bool enabled)
    {
      ((Control)control).Enabled = enabled;
    }

    /// <summary>
    /// Through ListControl this serves any list or combo; -1 clears the selection, and a value
    /// outside the item range throws ArgumentOutOfRangeException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSelectedIndex(object control, int index)
    {
      ((ListControl)control).SelectedIndex = index;
    }

    /// <summary>
    /// A null handler casts to a null delegate, and the Invoke call on it then throws
    /// NullReferenceException, so callers must check for subscribers first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RaiseEventHandler(object handler, object sender, object args)
    {
      ((EventHandler)handler).Invoke(sender, (EventArgs)args);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSourceValue(object issue)
    {
      return ((IssueModel.Issue)issue).GetSourceValue();
    }

    /// <summary>
    /// Reads the host application's active document; GetCurrentSelection, GetSavedViewpoints and
    /// SetCurrentSavedViewpoint work on the object returned here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetActiveDocument()
    {
      return Autodesk.Navisworks.Api.Application.ActiveDocument;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCurrentSelection(object document)
    {
      return ((Document)document).CurrentSelection;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ClearCurrentSelection(object selection)
    {
      ((DocumentCurrentSelection)selection).Clear();
    }

    /// <summary>
    /// string.Concat treats a null part as empty, so "View" joined with null gives "View" and no
    /// exception is raised.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object first, object second)
    {
      return string.Concat((string)first, (string)second);
    }

    /// <summary>
    /// Returns whatever boolean App_Interface.CreateSnapshot reports for the given name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool CreateViewpointSnapshot(object name)
    {
      return App_Interface.CreateSnapshot((string)name);
    }

    /// <summary>
    /// Passes both arguments uncast to ColoredItemFinder.ApplySnapshotImage, so that member alone
    /// decides which types it accepts.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void BindEventHandler(object first, object second)
    {
      ColoredItemFinder.ApplySnapshotImage(first, second);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsSavedItemGroup(object item)
    {
      return ((SavedItem)item).IsGroup;
    }

    /// <summary>
    /// The cast to GroupItem fails with InvalidCastException for a saved item that is not a group,
    /// so check IsSavedItemGroup before calling this.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetGroupChildren(object group)
    {
      return ((GroupItem)group).Children;
    }

    /// <summary>
    /// Returns true only when the control actually took the input focus, which fails, for example,
    /// while it is hidden or disabled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool FocusControl(object control)
    {
      return ((Control)control).Focus();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetUnderlyingCollection(object model)
    {
      return ((DataModels.DataModel)model).GetUnderlyingCollection();
    }

    /// <summary>
    /// Forwards the argument uncast to AppConfiguration.ContainsAnyItem and returns its result
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool ValidateState(object value)
    {
      return AppConfiguration.ContainsAnyItem(value);
    }

    /// <summary>
    /// Shows a modal box and returns the button the user pressed, such as DialogResult.Yes when the
    /// buttons are YesNo.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DialogResult ShowMessage(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      return MessageBox.Show((string)text, (string)caption, buttons, icon);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static uint GetNativeId(object model)
    {
      return ((BcfModel.DataModel)model).GetNativeId();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetSavedViewpointItemCount(object list)
    {
      return ((List<SavedViewpointItem>)list).Count;
    }

    /// <summary>
    /// The Progress object returned here is the one IsProgressCanceled and SetProgressPercent
    /// expect; EndProgress closes it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object StartProgress(object title)
    {
      return Autodesk.Navisworks.Api.Application.BeginProgress((string)title);
    }

    /// <summary>
    /// The percentage goes to ColoredItemFinder.ReportProgress together with the progress object
    /// instead of being applied to the object directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetProgressPercent(object progress, double percent)
    {
      ColoredItemFinder.ReportProgress(progress, percent);
    }

    /// <summary>
    /// Static entry point that lets a caller holding the control as object raise its
    /// CreatingIssuesStart notification through OnCreatingIssuesStart.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RaiseCreatingIssuesStart(object control, object args)
    {
      ((UcFromSavedViewpoint)control).OnCreatingIssuesStart((EventArgs)args);
    }

    /// <summary>
    /// Forwards to ColoredItemFinder.BeginSavedViewpointImport, whose counterpart
    /// ColoredItemFinder.EndSavedViewpointImport is reached through ResetView.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ClearHostState()
    {
      ColoredItemFinder.BeginSavedViewpointImport();
    }

    /// <summary>
    /// Uses NativeHandle's inequality operator on the two cast values rather than comparing the
    /// object references passed in.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool NativeHandlesDiffer(object first, object second)
    {
      return (NativeHandle)first != (NativeHandle)second;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsNativeHandleDisposed(object handle)
    {
      return ((NativeHandle)handle).IsDisposed;
    }

    /// <summary>
    /// Takes no argument and ends the host's current progress display, pairing with StartProgress
    /// or StartProgressWithDescription.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void EndProgress()
    {
      Autodesk.Navisworks.Api.Application.EndProgress();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object StartProgressWithDescription(object title, object description)
    {
      return Autodesk.Navisworks.Api.Application.BeginProgress((string)title, (string)description);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ClearItemList(object list)
    {
      ((GuidData.ClashGuidCollection)list).Clear();
    }

    /// <summary>
    /// DataRowCollection's indexer throws IndexOutOfRangeException for a position below zero or at
    /// or beyond the row count.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetRowAt(object rows, int index)
    {
      return ((DataRowCollection)rows)[index];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddItemName(object list, object name)
    {
      ((GuidData.ClashGuidCollection)list).Add((string)name);
    }

    /// <summary>
    /// InternalDataCollectionBase is the shared base of DataRowCollection and the other ADO.NET
    /// table collections, so any of them can be counted here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetInternalCount(object collection)
    {
      return ((InternalDataCollectionBase)collection).Count;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddItemToViewpoints(object model, object list)
    {
      ((BcfModel.DataModel)model).AddItemToViewpoints((GuidData.ClashGuidCollection)list);
    }

    /// <summary>
    /// The returned enumerator is driven by MoveEnumeratorNext and read by GetEnumeratorCurrent;
    /// read Current only after MoveNext has returned true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetListEnumerator(object list)
    {
      return ((GuidData.ClashGuidCollection)list).GetEnumerator();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetEnumeratorCurrent(object enumerator)
    {
      return ((GuidData.ClashGuidCollection.ClashGuidEnumerator)enumerator).Current;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool MoveEnumeratorNext(object enumerator)
    {
      return ((GuidData.ClashGuidCollection.ClashGuidEnumerator)enumerator).MoveNext();
    }

    /// <summary>
    /// Reports whether the user cancelled the given progress; the object has to come from
    /// StartProgress or StartProgressWithDescription.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsProgressCanceled(object progress)
    {
      return ((Progress)progress).IsCanceled;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSelectionSnapshot(object model)
    {
      return ((BcfModel.DataModel)model).GetSelectionSnapshot();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBusy(object issue, bool busy)
    {
      ((IssueModel.Issue)issue).SetBusy(busy);
    }

    /// <summary>
    /// Hands the operation to the issue's TryAddItem and returns its boolean result unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool TryAddItem(object issue, IssueOperationCatalog.IssueOperation operation)
    {
      return ((IssueModel.Issue)issue).TryAddItem(operation);
    }

    /// <summary>
    /// Forwards the id to the issue's RemoveItemAt.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIssueType(object issue, uint id)
    {
      ((IssueModel.Issue)issue).RemoveItemAt(id);
    }

    /// <summary>
    /// Forwards the id to the issue's SelectItemAt.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIssuePriority(object issue, uint id)
    {
      ((IssueModel.Issue)issue).SelectItemAt(id);
    }

    /// <summary>
    /// Forwards the id to the issue's ExpandItemAt.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIssueVisibility(object issue, uint id)
    {
      ((IssueModel.Issue)issue).ExpandItemAt(id);
    }

    /// <summary>
    /// Writes a numeric value into the issue field named by the FieldId; SetItemText does the same
    /// for text.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetItemValue(object issue, FieldId field, uint value)
    {
      ((IssueModel.Issue)issue).SetItemValue(field, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetItemText(object issue, FieldId field, object text)
    {
      ((IssueModel.Issue)issue).SetItemText(field, (string)text);
    }

    /// <summary>
    /// Forwards the id to the issue's ActivateItem.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIssueArea(object issue, uint id)
    {
      ((IssueModel.Issue)issue).ActivateItem(id);
    }

    /// <summary>
    /// Forwards the id to the issue's ShowItem.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIssueMilestone(object issue, uint id)
    {
      ((IssueModel.Issue)issue).ShowItem(id);
    }

    /// <summary>
    /// Forwards the id to the issue's HideItem.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIssueDeadline(object issue, uint id)
    {
      ((IssueModel.Issue)issue).HideItem(id);
    }

    /// <summary>
    /// Casts the three arguments in order to the data model, the issue and the import properties
    /// before calling ClashIssueHelper.SyncApprovers, so swapping any two throws
    /// InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ApplyClashIssue(object first, object second, object third)
    {
      BCF_Manager.Navisworks.Utils.ClashIssueHelper.SyncApprovers((BcfModel.DataModel)first, (IssueModel.Issue)second, (ImportIssueProperties)third);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSavedViewpoints(object document)
    {
      return ((Document)document).SavedViewpoints;
    }

    /// <summary>
    /// Assigning a saved item here makes it the document's current saved viewpoint; the first
    /// argument comes from GetSavedViewpoints.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCurrentSavedViewpoint(object savedViewpoints, object item)
    {
      ((DocumentSavedViewpoints)savedViewpoints).CurrentSavedViewpoint = (SavedItem)item;
    }

    /// <summary>
    /// Forwards to ColoredItemFinder.EndSavedViewpointImport, the counterpart of the call made in
    /// ClearHostState.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResetView()
    {
      ColoredItemFinder.EndSavedViewpointImport();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RaiseCreatingIssuesEnd(object control, object args)
    {
      ((UcFromSavedViewpoint)control).OnCreatingIssuesEnd((EventArgs)args);
    }

    /// <summary>
    /// Looks the name up with ClashAssigneeIndex.GetOwner and returns its result typed as object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object FindItemByName(object index, object name)
    {
      return ((ClashAssigneeIndex)index).GetOwner((string)name);
    }

    /// <summary>
    /// Forwards the id to the issue's SelectIssue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIssueOwner(object issue, uint id)
    {
      ((IssueModel.Issue)issue).SelectIssue(id);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DeleteItem(object issue, uint id)
    {
      ((IssueModel.Issue)issue).DeleteItem(id);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDisplayName(object item)
    {
      return ((SavedItem)item).DisplayName;
    }

    /// <summary>
    /// A null argument makes Trim throw NullReferenceException, so test it with IsNullOrEmptyText
    /// first; "  Level 2 " becomes "Level 2".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object TrimText(object text)
    {
      return ((string)text).Trim();
    }

    /// <summary>
    /// True for null and for a zero-length string, but false for whitespace such as " ", which
    /// TrimText would reduce to empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsNullOrEmptyText(object text)
    {
      return string.IsNullOrEmpty((string)text);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatThreeStrings(object first, object second, object third)
    {
      return string.Concat((string)first, (string)second, (string)third);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTitle(object issue, object title)
    {
      ((IssueModel.Issue)issue).SetTitle((string)title);
    }

    /// <summary>
    /// Returns the same StringBuilder so that calls can be chained; a null line appends only the
    /// line terminator.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object AppendLine2(object builder, object line)
    {
      return ((StringBuilder)builder).AppendLine((string)line);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDescription(object issue, object description)
    {
      ((IssueModel.Issue)issue).SetDescription((string)description);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static CommentStatus GetCommentStatus(object comment)
    {
      return ((Comment)comment).Status;
    }

    /// <summary>
    /// ToLower follows the current culture's casing rules, and a null argument throws
    /// NullReferenceException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ToLowerText(object text)
    {
      return ((string)text).ToLower();
    }

    /// <summary>
    /// Passes the status number to the issue's SetPriority.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIssueStatus(object issue, uint status)
    {
      ((IssueModel.Issue)issue).SetPriority(status);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAuthor(object issue, object author)
    {
      ((IssueModel.Issue)issue).SetAuthor((string)author);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetComments(object item)
    {
      return ((SavedItem)item).Comments;
    }

    /// <summary>
    /// Pairs with GetComments, whose result is the CommentCollection cast here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCommentCount(object comments)
    {
      return ((CommentCollection)comments).Count;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetIssueValue(object issue)
    {
      return ((IssueModel.Issue)issue).GetIssueValue();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCommentBody(object comment)
    {
      return ((Comment)comment).Body;
    }

    /// <summary>
    /// Casts the first argument to CommentModel.Comment2, not to the Navisworks Comment read by
    /// GetCommentBody.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetFilterText(object comment, object text)
    {
      ((CommentModel.Comment2)comment).SetFilterText((string)text);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSelectedValue(object viewpoint)
    {
      return ((AttachmentLibrary.Viewpoint2)viewpoint).GetSelectedValue();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSelectedText(object comment, object text)
    {
      ((CommentModel.Comment2)comment).SetSelectedText((string)text);
    }

    /// <summary>
    /// Gives the comment's creation time for use with SubtractDates.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DateTime GetCreationDate(object comment)
    {
      return ((Comment)comment).CreationDate;
    }

    /// <summary>
    /// DateTime subtraction ignores Kind and goes negative when the first date is earlier: 10:30
    /// minus 10:00 gives 00:30, while 10:00 minus 10:30 gives -00:30.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static TimeSpan SubtractDates(DateTime first, DateTime second)
    {
      return first - second;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static uint GetIdentifier(object model)
    {
      return ((BcfModel.DataModel)model).GetIdentifier();
    }

    /// <summary>
    /// For header cells the index is -1, so callers have to treat negative values as no data cell.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetColumnIndex(object args)
    {
      return ((DataGridViewCellMouseEventArgs)args).ColumnIndex;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSelectedRows(object grid)
    {
      return ((DataGridView)grid).SelectedRows;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetRowIndex(object args)
    {
      return ((DataGridViewCellMouseEventArgs)args).RowIndex;
    }

    /// <summary>
    /// The cast accepts any MouseEventArgs, including the cell mouse arguments that GetColumnIndex
    /// and GetRowIndex read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetMouseX(object args)
    {
      return ((MouseEventArgs)args).X;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetMouseY(object args)
    {
      return ((MouseEventArgs)args).Y;
    }

    /// <summary>
    /// The coordinates are taken in the grid's client area, and the HitTestInfo returned is the
    /// object GetHitRowIndex and GetHitColumnIndex expect.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object HitTestCell(object grid, int x, int y)
    {
      return ((DataGridView)grid).HitTest(x, y);
    }

    /// <summary>
    /// Returns -1 when the point falls outside every row, for example on the column headers or
    /// empty space.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetHitRowIndex(object hitInfo)
    {
      return ((DataGridView.HitTestInfo)hitInfo).RowIndex;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetHitColumnIndex(object hitInfo)
    {
      return ((DataGridView.HitTestInfo)hitInfo).ColumnIndex;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetWaitCursor()
    {
      return Cursors.WaitCursor;
    }

    /// <summary>
    /// Takes cursors from GetWaitCursor or GetDefaultCursor; restoring the default after a wait has
    /// to be done by the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCursor(object control, object cursor)
    {
      ((Control)control).Cursor = (Cursor)cursor;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDefaultCursor()
    {
      return Cursors.Default;
    }

    /// <summary>
    /// Removes every row from the DataTable's row collection, which GetRowAt then sees as empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ClearDataRows(object rows)
    {
      ((DataRowCollection)rows).Clear();
    }

    /// <summary>
    /// Setting RowCount on a DataGridView that has a DataSource throws InvalidOperationException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetRowCount(object grid, int count)
    {
      ((DataGridView)grid).RowCount = count;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetRows(object grid)
    {
      return ((DataGridView)grid).Rows;
    }

    /// <summary>
    /// Clears the grid's own row collection from GetRows, unlike ClearDataRows, which empties a
    /// DataTable's rows.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ClearRows(object rows)
    {
      ((DataGridViewRowCollection)rows).Clear();
    }
  }
}
