/*
 * Thin static adapters on DlgMain that each take arguments typed as object, cast them to one
 * concrete WinForms, drawing or application type, and make a single property access or call.
 * Results come back typed as object or as a simple value. Every method is marked NoInlining, so
 * the JIT keeps each one as its own call and stack frame. A wrong argument type fails with
 * InvalidCastException inside the adapter rather than at the caller. The adapters keep no state of
 * their own; related groups line up with framework protocols such as sort-compare, virtual
 * ListView, owner draw and the clipboard-to-PNG byte path.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BCF_Manager;
using BCF_Manager.ControlExtension;
using BcfManagerResources;
using App.Configuration;
using Clipboard = System.Windows.Forms.Clipboard;
using Rectangle = System.Drawing.Rectangle;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using ToolStripExtension = BCF_Manager.ControlExtension.ToolStripExtension;

namespace BCF_Manager
{
	public partial class DlgMain : UserControl
	{
		/// <summary>
		/// Passes the row number through unchanged as uint; what selecting does, and any range
		/// check, belong to IssueModel.Issue.SelectRow.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SelectGridRow(object c, uint e)
		{
			((IssueModel.Issue)c).SelectRow(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReloadIssueDetails(object c)
		{
			((UcIssueDetails)c).ReloadIssueData();
		}

		/// <summary>
		/// The analytics getters here return a static member of AnalyticsEvents or
		/// AnalyticsCategories typed as object, so callers must cast back before use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetViewInBimcollabEvent()
		{
			return AnalyticsEvents.ViewInBIMcollab;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLanguageUrlCode()
		{
			return SettingsLanguage.GetUrlApplicationLanguageCode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetIssueFromArgs(object c)
		{
			// Reads the Issue carried by an IssueRecords.ListItem; GetIssueIndex2 reads the
			// IssueIndex of the same kind of item.
			return ((IssueRecords.ListItem)c).Issue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object OpenInBrowser(object c)
		{
			// The Process is returned typed as object; Process.Start can return null when no new
			// process is started, for example when an existing process handles the request.
			return Process.Start((string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDiscardAndReloadEvent()
		{
			return AnalyticsEvents.DiscardAndReloadBCFM;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint GetIssueIndex2(object c)
		{
			return ((IssueRecords.ListItem)c).IssueIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublishNowEvent()
		{
			return AnalyticsEvents.PublishNow;
		}

		/// <summary>
		/// Setting SuppressKeyPress to true also sets Handled, so the key goes no further to the
		/// control and no KeyPress event follows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSuppressKeyPress(object c, bool e)
		{
			((KeyEventArgs)c).SuppressKeyPress = e;
		}

		/// <summary>
		/// The sort-compare readers take the column and the two cell values of a DataGridView
		/// SortCompare event; a cell value can be null for an empty cell.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSortColumn(object c)
		{
			return ((DataGridViewSortCompareEventArgs)c).Column;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSortCellValue1(object c)
		{
			return ((DataGridViewSortCompareEventArgs)c).CellValue1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSortCellValue2(object c)
		{
			return ((DataGridViewSortCompareEventArgs)c).CellValue2;
		}

		/// <summary>
		/// Both values are cast to string, so a non-string cell value throws here, while null casts
		/// fine. string.Compare is culture-sensitive and case-sensitive and orders null before any
		/// string; for example, null against "a" gives a negative result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object c, object e)
		{
			return string.Compare((string)c, (string)e);
		}

		/// <summary>
		/// The grid uses SortResult only when Handled is true on the same args; these args derive
		/// from HandledEventArgs, so SetEventHandled can set that flag. Negative puts CellValue1
		/// first, zero is a tie, and positive puts it after.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSortResult(object c, int e)
		{
			((DataGridViewSortCompareEventArgs)c).SortResult = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEventHandled(object c, bool e)
		{
			((HandledEventArgs)c).Handled = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNightshiftCategory()
		{
			return AnalyticsCategories.Nightshift;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetConnectEvent()
		{
			return AnalyticsEvents.Connect;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNewOfflineProjectEvent()
		{
			return AnalyticsEvents.NewOfflineProject;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCounterSuspended(object c)
		{
			return ((SuspendCounter)c).IsSuspended;
		}

		/// <summary>
		/// Assigning a new image leaves any previous one undisposed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLabelImage(object c, object e)
		{
			((Label)c).Image = (Image)e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object c)
		{
			return ((Control)c).Text;
		}

		/// <summary>
		/// Measures with GDI through TextRenderer and returns pixels; text drawn through
		/// DrawItemText uses GDI+ Graphics.DrawString, whose widths can differ from this
		/// measurement.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size MeasureTextSize(object c, object e)
		{
			return TextRenderer.MeasureText((string)c, (Font)e);
		}

		/// <summary>
		/// Right is Left plus Width in the parent's client coordinates; for example, Left 10 and
		/// Width 80 give 90.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlRight(object c)
		{
			return ((Control)c).Right;
		}

		/// <summary>
		/// Setting Top moves the control vertically and keeps its Height.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTop(object c, int e)
		{
			((Control)c).Top = e;
		}

		/// <summary>
		/// DropDownButtonPressed is true while the arrow part of the split button is pressed;
		/// IsButtonPressed reads the main part instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDropDownButtonPressed(object c)
		{
			return ((ToolStripSplitButton)c).DropDownButtonPressed;
		}

		/// <summary>
		/// Forwards both uint indices in the given order and returns the command's result typed as
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RunIndexedAction(object c, object e, object g, uint o, uint p)
		{
			return ((CommandFactory)c).RunIndexedAction((DlgMain)e, (IssueModel.Issue)g, o, p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSetViewpointDefaultEvent()
		{
			return AnalyticsEvents.SetViewpointAsDefault;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsButtonPressed(object c)
		{
			return ((ToolStripSplitButton)c).ButtonPressed;
		}

		/// <summary>
		/// Invokes the ActionCallback delegate on one Comment2 and returns its bool; a null
		/// delegate throws NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ApplyPredicate(object c, object e)
		{
			return ((ActionCallback)c).Invoke((CommentModel.Comment2)e);
		}

		/// <summary>
		/// Clipboard access needs an STA thread; checking ContainsImage first avoids
		/// GetClipboardImage returning null when no image is present.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ClipboardHasImage()
		{
			return Clipboard.ContainsImage();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetClipboardImage()
		{
			return Clipboard.GetImage();
		}

		/// <summary>
		/// DisposeImage and ReleaseImage both call Image.Dispose in the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeImage(object c)
		{
			((Image)c).Dispose();
		}

		/// <summary>
		/// Supplies the format argument for SaveImageToStream, so an image, such as one from the
		/// clipboard, can be encoded as PNG into a stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPngFormat()
		{
			return System.Drawing.Imaging.ImageFormat.Png;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveImageToStream(object c, object e, object g)
		{
			((Image)c).Save((Stream)e, (System.Drawing.Imaging.ImageFormat)g);
		}

		/// <summary>
		/// MemoryStream.ToArray copies all written content regardless of Position, so no rewind is
		/// needed after SaveImageToStream; only a MemoryStream is accepted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StreamToBytes(object c)
		{
			return ((MemoryStream)c).ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFullZoomEvent()
		{
			return AnalyticsEvents.FullZoomSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetQuickZoomEvent()
		{
			return AnalyticsEvents.QuickZoomSelected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsMenuItemChecked(object c)
		{
			return ToolStripExtension.IsMenuItemChecked((ToolStripMenuItem)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNavisWorksCategory()
		{
			return AnalyticsCategories.NavisWorksSpecific;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetImportIssuesEvent()
		{
			return AnalyticsEvents.ImportIssues;
		}

		/// <summary>
		/// ShowDialog blocks until the form closes and returns its DialogResult; a modal form is
		/// hidden, not disposed, when closed, so it is still the caller's to dispose.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFormDialog(object c)
		{
			return ((Form)c).ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHelpEvent()
		{
			return AnalyticsEvents.Help;
		}

		/// <summary>
		/// Empties the ZoomMessage list in place; any other reference to the same list sees it
		/// empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearItemList(object c)
		{
			((List<AppConfiguration.ZoomMessage>)c).Clear();
		}

		/// <summary>
		/// Returns the result of CommandFactory.CreateDialogCommand for the given DlgMain, typed as
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDisplayedRows(object c, object e)
		{
			return ((CommandFactory)c).CreateDialogCommand((DlgMain)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint GetNewStatus(object c)
		{
			return ((ChangeIssueStatusEventArgs)c).Status;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStatusAnalyticsEvent(object c)
		{
			return ((ChangeIssueStatusEventArgs)c).AnalyticsEvent;
		}

		/// <summary>
		/// The owner-change args carry both the Unassigned flag and OwnerIndex; each is read by its
		/// own adapter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsUnassigned(object c)
		{
			return ((ChangeIssueOwnerEventArgs)c).Unassigned;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetQuickAssignEvent()
		{
			return AnalyticsEvents.QuickAssignTo;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint GetOwnerIndex(object c)
		{
			return ((ChangeIssueOwnerEventArgs)c).OwnerIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetQuickComment(object c)
		{
			return ((AddQuickCommentEventArgs)c).Comment;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsWithSnapshot(object c)
		{
			return ((AddQuickCommentEventArgs)c).WithSnapshot;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeStream(object c)
		{
			((Stream)c).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReleaseImage(object c)
		{
			((Image)c).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedRows(object c)
		{
			return ((IssueModel.Issue)c).GetSelectedRows();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFilterResult(object c)
		{
			return ((CommentModel.Comment2)c).GetFilterResult();
		}

		/// <summary>
		/// Passes the byte array and the uint value unchanged to Media2.ByteBuffer.Write.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteBytes(object c, object e, uint g)
		{
			((Media2.ByteBuffer)c).Write((byte[])e, g);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetQuickCommentSentEvent()
		{
			return AnalyticsEvents.QuickCommentSent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeCloneMenu(object c, object e)
		{
			ToolStripExtension.InitializeCloneMenu((ContextMenuStrip)c, (ToolStripSplitButton)e);
		}

		/// <summary>
		/// The point is in the client coordinates of the given control, not in screen coordinates.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowDropDownAt(object c, object e, Point g)
		{
			((ToolStripDropDown)c).Show((Control)e, g);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCreateSectionBoxEvent()
		{
			return AnalyticsEvents.CreateSectionBox;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ApplyBoundingBox()
		{
			return App_Interface.SetBoundingBox();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRemoveIssueEvent()
		{
			return AnalyticsEvents.RemoveIssue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCommentsSelectedIndex(object c)
		{
			return ((UcIssueDetails)c).CommentsSelectedItemIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckIssueFlag(object c, uint e)
		{
			return ((IssueModel.Issue)c).HasFlag(e);
		}

		/// <summary>
		/// Returns AppConfiguration.GetFilterInfoText() typed as object; no set is built here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDefaultSet()
		{
			return AppConfiguration.GetFilterInfoText();
		}

		/// <summary>
		/// DataGridViewCellValueEventArgs serves the grid's virtual-mode CellValueNeeded and
		/// CellValuePushed events; RowIndex and ColumnIndex locate the cell whose Value
		/// SetCellValue fills.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCellRowIndex(object c)
		{
			return ((DataGridViewCellValueEventArgs)c).RowIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCellColumnIndex(object c)
		{
			return ((DataGridViewCellValueEventArgs)c).ColumnIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellValue(object c, object e)
		{
			((DataGridViewCellValueEventArgs)c).Value = e;
		}

		/// <summary>
		/// With ThrowException false, the grid does not rethrow the data error after the DataError
		/// event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetThrowException(object c, bool e)
		{
			((DataGridViewDataErrorEventArgs)c).ThrowException = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShowCellToolTips(object c, bool e)
		{
			((DataGridView)c).ShowCellToolTips = e;
		}

		/// <summary>
		/// Hands its argument to AppConfiguration.HandleError; nothing is disposed here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeResource2(object c)
		{
			AppConfiguration.HandleError(c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetErrorColor()
		{
			return Color.Red;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEmptyIssueTileImage()
		{
			return Resources.Image_IssueTileEmpty;
		}

		/// <summary>
		/// Replacing PictureBox.Image does not dispose the old image; GetPictureImage can fetch it
		/// beforehand.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPictureImage(object c, object e)
		{
			((PictureBox)c).Image = (Image)e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPictureImage(object c)
		{
			return ((PictureBox)c).Image;
		}

		/// <summary>
		/// ClientSize is the area inside borders and scroll bars, a fit target that ScaleToSize can
		/// take.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size GetClientSize(object c)
		{
			return ((Control)c).ClientSize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ScaleToSize(object c, Size e)
		{
			return AppConfiguration.ResizeImageToFit(c, e);
		}

		/// <summary>
		/// Returns AppConfiguration.ScaleImageToSize with the two int values passed through in
		/// order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ComputeOffset(object c, int e, int g)
		{
			return AppConfiguration.ScaleImageToSize(c, e, g);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemText(object c, object e)
		{
			((ListViewItem)c).Text = (string)e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemForeColor(object c, Color e)
		{
			((ListViewItem)c).ForeColor = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemTag(object c, object e)
		{
			((ListViewItem)c).Tag = e;
		}

		/// <summary>
		/// ToolTipText is shown only when the ListView's ShowItemToolTips is true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemToolTip(object c, object e)
		{
			((ListViewItem)c).ToolTipText = (string)e;
		}

		/// <summary>
		/// In a virtual ListView each RetrieveVirtualItem request must get an item through
		/// SetVirtualItem for this ItemIndex; leaving Item null makes the ListView throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetVirtualItemIndex(object c)
		{
			return ((RetrieveVirtualItemEventArgs)c).ItemIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetVirtualItem(object c, object e)
		{
			((RetrieveVirtualItemEventArgs)c).Item = (ListViewItem)e;
		}

		/// <summary>
		/// StartIndex and EndIndex are both inclusive, so a range from 10 to 19 covers ten items.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCacheStartIndex(object c)
		{
			return ((CacheVirtualItemsEventArgs)c).StartIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCacheEndIndex(object c)
		{
			return ((CacheVirtualItemsEventArgs)c).EndIndex;
		}

		/// <summary>
		/// Clear drops the entries but does not dispose the cached images.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearImageCache(object c)
		{
			((Dictionary<int, Image>)c).Clear();
		}

		/// <summary>
		/// The owner-draw readers take the item, Graphics and bounds of a DrawItem event; drawing
		/// must go through that Graphics and stay within those bounds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDrawItem(object c)
		{
			return ((DrawListViewItemEventArgs)c).Item;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsItemSelected(object c)
		{
			return ((ListViewItem)c).Selected;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDrawGraphics(object c)
		{
			return ((DrawListViewItemEventArgs)c).Graphics;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetDrawBounds(object c)
		{
			return ((DrawListViewItemEventArgs)c).Bounds;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetItemForeColor(object c)
		{
			return ((ListViewItem)c).ForeColor;
		}

		/// <summary>
		/// DrawImageUnscaled puts the image's top-left corner at the two coordinates and keeps its
		/// own size; DrawImageInRect stretches the image to a rectangle instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawImageAt(object c, object e, int g, int o)
		{
			((Graphics)c).DrawImageUnscaled((Image)e, g, o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetImageWidth(object c)
		{
			return ((Image)c).Width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetImageHeight(object c)
		{
			return ((Image)c).Height;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillRegion(object c, object e, Rectangle g)
		{
			((Graphics)c).FillRectangle((Brush)e, g);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawImageInRect(object c, object e, Rectangle g)
		{
			((Graphics)c).DrawImage((Image)e, g);
		}

		/// <summary>
		/// GDI+ outlines reach one pixel past the given width and height, so width 9 and height 9
		/// from (0,0) cover a 10-by-10 pixel square.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawOutlineRect(object c, object e, int g, int o, int p, int r)
		{
			((Graphics)c).DrawRectangle((Pen)e, g, o, p, r);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasPendingChanges(object c)
		{
			return AppConfiguration.IsDirty(c);
		}

		/// <summary>
		/// Changes the brush in place, affecting every later use of it; brushes from the shared
		/// Brushes class are immutable and throw ArgumentException here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBrushColor(object c, Color e)
		{
			((SolidBrush)c).Color = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemText(object c)
		{
			return ((ListViewItem)c).Text;
		}

		/// <summary>
		/// The two floats are the top-left corner of the text's layout, in the Graphics'
		/// coordinates.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawItemText(object c, object e, object g, object o, float p, float r)
		{
			((Graphics)c).DrawString((string)e, (Font)g, (Brush)o, p, r);
		}

		/// <summary>
		/// True while Ctrl is held, whether or not other modifier keys are also down.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsControlKeyDown(object c)
		{
			return ((KeyEventArgs)c).Control;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListCount2(object c)
		{
			return ((List<int>)c).Count;
		}

		/// <summary>
		/// What SelectAll selects follows the grid's SelectionMode, and it has an effect only when
		/// MultiSelect is true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SelectAllCells(object c)
		{
			((DataGridView)c).SelectAll();
		}

		/// <summary>
		/// Select activates the control, but a control that cannot be selected, such as a disabled
		/// or hidden one, does not take focus.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FocusControl2(object c)
		{
			((Control)c).Select();
		}
	}
}
