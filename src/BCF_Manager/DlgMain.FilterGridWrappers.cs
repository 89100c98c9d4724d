/*
 * Static helpers that each cast an untyped object argument to a concrete type and forward one call
 * or property access to it. The types covered are issue filters, BCF data models, issues,
 * comments, viewpoints, data tables, grids and list views. The filter setters write criteria one
 * at a time into an IssueFilterValues instance, and ApplyIssueFilters then passes it to
 * IssueFilterController.FilterIssues with a project index and an IssueIndexVector. The uint values
 * read back through GetIssueIndexAt have the type that GetEntryAt and GetEntryByIndex take, which
 * links filtering to entry lookup on a BcfModel.DataModel. No helper keeps state. Where a helper
 * casts, a wrong argument type throws InvalidCastException, and a null receiver fails on the
 * forwarded member access.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        /// <summary>
        /// Returns AnalyticsCategories.BIMcollab typed as object, so the caller handles it without
        /// naming its declared type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAnalyticsCategory2()
        {
            return AnalyticsCategories.BIMcollab;
        }

        /// <summary>
        /// Returns AnalyticsEvents.ReloadIssue typed as object, in the same way as GetOpenBcfEvent
        /// further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReloadIssueEvent()
        {
            return AnalyticsEvents.ReloadIssue;
        }

        /// <summary>
        /// The filter setters from here to SetFilterSearchComments share one shape: cast c to
        /// IssueFilterValues and pass the value through unchanged. None of them checks or adjusts
        /// the value on its way in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterShowActive(object c, bool filterShowActive)
        {
            ((IssueFilterValues)c).SetShowActive(filterShowActive);
        }

        /// <summary>
        /// Same shape as SetFilterShowActive; each status flag is set by its own call, so the flags
        /// are independent here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterShowResolved(object c, bool filterShowResolved)
        {
            ((IssueFilterValues)c).SetShowResolved(filterShowResolved);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterShowClosed(object c, bool filterShowClosed)
        {
            ((IssueFilterValues)c).SetShowClosed(filterShowClosed);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterShowToApprove(object c, bool filterShowToApprove)
        {
            ((IssueFilterValues)c).SetShowToApprove(filterShowToApprove);
        }

        /// <summary>
        /// Passes the bool unchanged; true and false reach SetHideInvisibleForAll as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterHideInvisibleForAll(object c, bool filterHideInvisibleForAll)
        {
            ((IssueFilterValues)c).SetHideInvisibleForAll(filterHideInvisibleForAll);
        }

        /// <summary>
        /// The index setters check no range, so a value such as -1 reaches SetAreaIndex as -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterAreaIndex(object c, int filterAreaIndex)
        {
            ((IssueFilterValues)c).SetAreaIndex(filterAreaIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterMilestoneIndex(object c, int filterMilestoneIndex)
        {
            ((IssueFilterValues)c).SetMilestoneIndex(filterMilestoneIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterLabelIndex(object c, int filterLabelIndex)
        {
            ((IssueFilterValues)c).SetLabelIndex(filterLabelIndex);
        }

        /// <summary>
        /// Same pass-through as the other index setters; the int is not mapped or clamped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterTypeIndex(object c, int filterTypeIndex)
        {
            ((IssueFilterValues)c).SetTypeIndex(filterTypeIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterCustom1Index(object c, int filterCustom1Index)
        {
            ((IssueFilterValues)c).SetCustom1Index(filterCustom1Index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterCustom2Index(object c, int filterCustom2Index)
        {
            ((IssueFilterValues)c).SetCustom2Index(filterCustom2Index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterPriorityIndex(object c, int filterPriorityIndex)
        {
            ((IssueFilterValues)c).SetPriorityIndex(filterPriorityIndex);
        }

        /// <summary>
        /// The operator arrives already typed as OperatorType, so only c needs a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterPriorityOperator(object c, OperatorType filterPriorityOperator)
        {
            ((IssueFilterValues)c).SetPriorityOperator(filterPriorityOperator);
        }

        /// <summary>
        /// The deadline is a uint, so a caller holding an int must convert it before calling, and
        /// no negative value can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterDeadline(object c, uint filterDeadline)
        {
            ((IssueFilterValues)c).SetDeadline(filterDeadline);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterDeadlineOperator(object c, OperatorType filterDeadlineOperator)
        {
            ((IssueFilterValues)c).SetDeadlineOperator(filterDeadlineOperator);
        }

        /// <summary>
        /// e is cast to string: a null e casts without error and reaches the setter as null, while
        /// a non-string object throws InvalidCastException before the setter runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterAssignedToEmail(object c, object e)
        {
            ((IssueFilterValues)c).SetAssignedToEmail((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterCreatedByEmail(object c, object e)
        {
            ((IssueFilterValues)c).SetCreatedByEmail((string)e);
        }

        /// <summary>
        /// Same string cast and null behaviour as SetFilterAssignedToEmail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterApprovalEmail(object c, object e)
        {
            ((IssueFilterValues)c).SetApprovalEmail((string)e);
        }

        /// <summary>
        /// favoriteSet is passed as a uint, unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterFavoriteSet(object c, uint favoriteSet)
        {
            ((IssueFilterValues)c).SetFavoriteSet(favoriteSet);
        }

        /// <summary>
        /// Same string cast as the email setters; an empty string and null are forwarded as they
        /// are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterSearchText(object c, object e)
        {
            ((IssueFilterValues)c).SetSearchText((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilterSearchComments(object c, bool searchComments)
        {
            ((IssueFilterValues)c).SetSearchComments(searchComments);
        }

        /// <summary>
        /// Hands the project index, the criteria written by the setters above and the
        /// IssueIndexVector to FilterIssues. The setters must run before this call for their values
        /// to be in c when filtering happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyIssueFilters(int selectedProjectIndex, object c, object e)
        {
            // Both casts are evaluated before FilterIssues is entered, so a wrong type for c or e
            // throws without calling it.
            IssueFilterController.FilterIssues(selectedProjectIndex, (IssueFilterValues)c, (IssueIndexVector)e);
        }

        /// <summary>
        /// ClearSelection deselects every selected row, column and cell of the grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearGridSelection(object c)
        {
            ((DataGridView)c).ClearSelection();
        }

        /// <summary>
        /// Returns the grid's live row collection, which ClearGridRows, GetGridRowAt and
        /// GetGridRowCollectionCount each expect as their argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRows(object c)
        {
            return ((DataGridView)c).Rows;
        }

        /// <summary>
        /// On a grid whose DataSource is set, Clear throws InvalidOperationException, so this works
        /// only on grids filled row by row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearGridRows(object c)
        {
            ((DataGridViewRowCollection)c).Clear();
        }

        /// <summary>
        /// Together with GetIssueIndexAt this walks the vector, with valid positions running from 0
        /// to Count - 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetIssueIndexCount(object c)
        {
            return ((IssueIndexVector)c).Count;
        }

        /// <summary>
        /// BeginLoadData suspends notifications, index maintenance and constraints on the table.
        /// EndDataTableLoad must follow after the rows are added, or they stay suspended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginDataTableLoad(object c)
        {
            ((DataTable)c).BeginLoadData();
        }

        /// <summary>
        /// Indexes the vector with an int and returns the stored uint, the type GetEntryAt and
        /// GetEntryByIndex take.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetIssueIndexAt(object c, int index)
        {
            return ((IssueIndexVector)c)[index];
        }

        /// <summary>
        /// Casts c to BcfModel.DataModel and forwards the uint index unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryAt(object c, uint e)
        {
            return ((BcfModel.DataModel)c).GetEntryAt(e);
        }

        /// <summary>
        /// EndLoadData restores notifications, indexes and constraints. It can throw
        /// ConstraintException if the rows loaded since BeginDataTableLoad break a constraint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndDataTableLoad(object c)
        {
            ((DataTable)c).EndLoadData();
        }

        /// <summary>
        /// InternalDataCollectionBase is the base of DataRowCollection, so this gives a table's row
        /// count as the bound for GetDataRowAt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetInternalCollectionCount(object c)
        {
            return ((InternalDataCollectionBase)c).Count;
        }

        /// <summary>
        /// Valid indices run from 0 to the count minus 1; anything outside throws
        /// IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRowAt(object c, int e)
        {
            return ((DataRowCollection)c)[e];
        }

        /// <summary>
        /// Looks the column up by name: an unknown name throws ArgumentException, and an empty cell
        /// comes back as DBNull.Value, not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRowValue(object c, object e)
        {
            return ((DataRow)c)[(string)e];
        }

        /// <summary>
        /// Reads a row of the collection returned by GetGridRows. An index outside 0 to Count - 1
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRowAt(object c, int e)
        {
            return ((DataGridViewRowCollection)c)[e];
        }

        /// <summary>
        /// Works for rows and columns alike, since both derive from DataGridViewBand; what
        /// selection shows also depends on the grid's SelectionMode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandSelected(object c, bool e)
        {
            ((DataGridViewBand)c).Selected = e;
        }

        /// <summary>
        /// RowCount includes the new-row placeholder when AllowUserToAddRows is true, so it can be
        /// one more than the data rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGridRowCount(object c)
        {
            return ((DataGridView)c).RowCount;
        }

        /// <summary>
        /// Focus returns false when the control cannot take focus, for example while it is hidden
        /// or disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FocusControl(object c)
        {
            return ((Control)c).Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshIssueDetails(object c)
        {
            ((UcIssueDetails)c).RefreshDetails();
        }

        /// <summary>
        /// Returns the band's own style object, so a NullValue set on it applies to that row's or
        /// column's cells unless a cell style overrides it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBandDefaultCellStyle(object c)
        {
            return ((DataGridViewBand)c).DefaultCellStyle;
        }

        /// <summary>
        /// NullValue is what the grid displays for a cell whose value is null or DBNull.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCellStyleNullValue(object c, object e)
        {
            ((DataGridViewCellStyle)c).NullValue = e;
        }

        /// <summary>
        /// Invalidate only marks the control for repainting; the paint happens later, when the
        /// message loop processes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvalidateControl(object c)
        {
            ((Control)c).Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListViewItems(object c)
        {
            return ((ListView)c).Items;
        }

        /// <summary>
        /// Reads an item of the collection returned by GetListViewItems; an index outside 0 to
        /// Count - 1 throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListViewItemAt(object c, int e)
        {
            return ((ListView.ListViewItemCollection)c)[e];
        }

        /// <summary>
        /// Selected and Focused are separate properties; setting this one leaves focus as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListViewItemSelected(object c, bool e)
        {
            ((ListViewItem)c).Selected = e;
        }

        /// <summary>
        /// Moves the focus rectangle to this item without changing its selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListViewItemFocused(object c, bool e)
        {
            ((ListViewItem)c).Focused = e;
        }

        /// <summary>
        /// Scrolls the list view as far as needed for the item to come into view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureListViewItemVisible(object c)
        {
            ((ListViewItem)c).EnsureVisible();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListViewItemCount(object c)
        {
            return ((ListView.ListViewItemCollection)c).Count;
        }

        /// <summary>
        /// FocusedItem is null when no item has focus, and passing that null to
        /// GetListViewItemIndex throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFocusedListViewItem(object c)
        {
            return ((ListView)c).FocusedItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListViewItemIndex(object c)
        {
            return ((ListViewItem)c).Index;
        }

        /// <summary>
        /// CurrentRow is null when the grid has no current cell, for example when it has no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentGridRow(object c)
        {
            return ((DataGridView)c).CurrentRow;
        }

        /// <summary>
        /// For a shared grid row Index is -1; for rows and columns in a collection it is their
        /// position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBandIndex(object c)
        {
            return ((DataGridViewBand)c).Index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRowCells(object c)
        {
            return ((DataGridViewRow)c).Cells;
        }

        /// <summary>
        /// Takes a column position within the row's cells and returns that cell, ready to pass to
        /// SetCurrentGridCell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridCellAt(object c, int e)
        {
            return ((DataGridViewCellCollection)c)[e];
        }

        /// <summary>
        /// Setting CurrentCell moves the grid's current position. A cell in a hidden row or column
        /// throws InvalidOperationException, while null clears the current cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCurrentGridCell(object c, object e)
        {
            ((DataGridView)c).CurrentCell = (DataGridViewCell)e;
        }

        /// <summary>
        /// e is includePartialRow: true also counts a row cut off at the bottom edge, false counts
        /// fully visible rows only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDisplayedRowCount(object c, bool e)
        {
            return ((DataGridView)c).DisplayedRowCount(e);
        }

        /// <summary>
        /// Scrolls so that row e becomes the top visible row; an index outside the grid's rows
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFirstDisplayedScrollingRowIndex(object c, int e)
        {
            ((DataGridView)c).FirstDisplayedScrollingRowIndex = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedGridRows(object c)
        {
            return ((DataGridView)c).SelectedRows;
        }

        /// <summary>
        /// BaseCollection is the base of the grid's selected-row collection, so this counts the
        /// rows GetSelectedGridRowAt can read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBaseCollectionCount(object c)
        {
            return ((BaseCollection)c).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGridRowCollectionCount(object c)
        {
            return ((DataGridViewRowCollection)c).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedGridRowAt(object c, int e)
        {
            return ((DataGridViewSelectedRowCollection)c)[e];
        }

        /// <summary>
        /// SelectedIndices holds positions in Items, so each value from GetSelectedIndexAt can be
        /// passed to GetListViewItemAt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedListIndices(object c)
        {
            return ((ListView)c).SelectedIndices;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSelectedIndexCount(object c)
        {
            return ((ListView.SelectedIndexCollection)c).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSelectedIndexAt(object c, int e)
        {
            return ((ListView.SelectedIndexCollection)c)[e];
        }

        /// <summary>
        /// Tag is whatever object was stored on the item, or null if nothing was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListViewItemTag(object c)
        {
            return ((ListViewItem)c).Tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetSelectedCommentIndex(object c)
        {
            return ((UcIssueDetails)c).CommentsSelectedCommentIndex;
        }

        /// <summary>
        /// Takes the uint returned by GetSelectedCommentIndex as the position of the comment to
        /// fetch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCommentAt(object c, uint e)
        {
            return ((IssueModel.Issue)c).GetCommentAt(e);
        }

        /// <summary>
        /// The comment, issue and viewpoint wrappers below each cast c to their model type and
        /// return the member's result unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TestCommentFlag(object c)
        {
            return ((CommentModel.Comment2)c).TestCommentFlag();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TestStoredFlag(object c)
        {
            return ((IssueModel.Issue)c).TestStoredFlag();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDurationValue(object c)
        {
            return ((CommentModel.Comment2)c).GetDurationValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWrappedValue(object c)
        {
            return ((DataModels.DataModel)c).GetWrappedValue();
        }

        /// <summary>
        /// The IssueOperation argument is passed straight to the comment; only c is cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsEntry(object c, IssueOperationCatalog.IssueOperation e)
        {
            return ((CommentModel.Comment2)c).ContainsEntry(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPayloadValue(object c)
        {
            return ((CommentModel.Comment2)c).GetPayloadValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentItem(object c)
        {
            return ((AttachmentLibrary.Viewpoint2)c).GetCurrentItem();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPageModified(object c)
        {
            return ((BcfModel.DataModel)c).IsPageModified();
        }

        /// <summary>
        /// Returns the bool from TryRemoveEntry as is, so the caller must check it to learn whether
        /// anything was removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TryRemoveEntry(object c, IssueOperationCatalog.IssueOperation e)
        {
            return ((BcfModel.DataModel)c).TryRemoveEntry(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstItem(object c)
        {
            return ((IssueModel.Issue)c).GetFirstItem();
        }

        /// <summary>
        /// ModifierKeys reads the Shift, Ctrl and Alt state at the moment of the call, not as it
        /// was when an earlier input event was raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Keys GetModifierKeys()
        {
            return Control.ModifierKeys;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetItemCount(object c)
        {
            return ((IssueModel.Issue)c).GetItemCount();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetStateValue(object c)
        {
            return ((AttachmentLibrary.Viewpoint2)c).GetStateValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryByIndex(object c, uint e)
        {
            return ((BcfModel.DataModel)c).GetEntryByIndex(e);
        }

        /// <summary>
        /// Passes c, uncast, to App_Interface.Show2DZoomWarning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeAppObject(object c)
        {
            App_Interface.Show2DZoomWarning(c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetCounterValue(object c)
        {
            return ((AttachmentLibrary.Viewpoint2)c).GetCounterValue();
        }

        /// <summary>
        /// Casts c to AttachmentLibrary.Viewpoint2 and forwards the uint unchanged to
        /// SetCounterValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCounterValue(object c, uint e)
        {
            ((AttachmentLibrary.Viewpoint2)c).SetCounterValue(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetCounterCurrent(object c)
        {
            return ((AttachmentLibrary.Viewpoint2)c).GetCounterCurrent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCounterReached(object c)
        {
            return ((AttachmentLibrary.Viewpoint2)c).IsCounterReached();
        }

        /// <summary>
        /// CreateDirectory creates every missing parent directory and returns a DirectoryInfo; an
        /// already existing directory is not an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDirectoryPath(object c)
        {
            return Directory.CreateDirectory((string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object c, bool e)
        {
            ((Control)c).Enabled = e;
        }

        /// <summary>
        /// Passes c, uncast, to App_Interface.ReservedHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseAppObject(object c)
        {
            App_Interface.ReservedHandler(c);
        }

        /// <summary>
        /// The cast requires exactly a List&lt;uint&gt;; another collection of uints throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetUintListCount(object c)
        {
            return ((System.Collections.Generic.List<uint>)c).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetEntryListCount(object c)
        {
            return ((System.Collections.Generic.List<IssueModel.Issue>)c).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActiveDetailPage(object c, UcIssueDetails.DetailPage value)
        {
            ((UcIssueDetails)c).ActivePage = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetCommentsLoading(object c)
        {
            return ((UcIssueDetails)c).IsCommentsLoading;
        }

        /// <summary>
        /// Casts to the ICollection interface, so any collection of issues works, not only a List
        /// as in GetEntryListCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetEntryCollectionCount(object c)
        {
            return ((ICollection<IssueModel.Issue>)c).Count;
        }

        /// <summary>
        /// e is cast to CommentModel.Comment2 before assignment; a null e is assigned as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEditCommentValue(object c, object e)
        {
            ((UcEditComment)c).Comment = (CommentModel.Comment2)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetControlVisible(object c)
        {
            return ((Control)c).Visible;
        }

        /// <summary>
        /// Returns AppConfiguration.IsLicenseValid() unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsMainFlagEnabled()
        {
            return AppConfiguration.IsLicenseValid();
        }

        /// <summary>
        /// Hands c uncast to AppConfiguration.IsBlankText, so no type check happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBlankString(object c)
        {
            return AppConfiguration.IsBlankText(c);
        }

        /// <summary>
        /// File.Exists returns false instead of throwing for a null, empty or invalid path, for a
        /// directory, and for a file the process cannot access.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object c)
        {
            return File.Exists((string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOpenBcfEvent()
        {
            return AnalyticsEvents.OpenBCF;
        }

        /// <summary>
        /// The path string goes to Load as given; FileExists can check it beforehand.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadItemFile(object c, object e)
        {
            ((BcfModel.DataModel)c).Load((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEntryReady(object c)
        {
            return ((IssueModel.Issue)c).IsEntryReady();
        }

        /// <summary>
        /// Forwards the bool unchanged to the issue's SetEntryFlag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEntryFlag(object c, bool e)
        {
            ((IssueModel.Issue)c).SetEntryFlag(e);
        }
    }
}
