/*
 * Gives UcIssueDetailComments a set of static one-step helpers. Each takes its inputs as object,
 * casts them to the concrete WinForms, System.Drawing, reflection or model type, and does one
 * property read, property write or call. The helpers cover layout and DPI queries, mouse and
 * keyboard event arguments, tooltips, painting primitives (paths, ellipses, text, images) and
 * CommentCard and issue accessors. Each static helper is marked NoInlining, so the JIT keeps it as
 * a separate call rather than folding it into its caller. An argument of the wrong type fails at
 * the cast with InvalidCastException before any member is touched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using PRIVIVEX;

namespace BCF_Manager
{
	public sealed partial class UcIssueDetailComments : Control
	{
		/// <summary>
		/// Stores the rectangle on the CommentCard; GetCardSnapshotRectangle further down returns
		/// this same value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCardSnapshotRectangle(object card, Rectangle rectangle)
		{
			((CommentCard)card).CardSnapshotRectangle = rectangle;
		}

		/// <summary>
		/// Reading Control.Handle creates the native window if it does not exist yet, so a control
		/// that was never shown still yields a handle.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetControlHandle(object control)
		{
			return ((Control)control).Handle;
		}

		/// <summary>
		/// Passes the handle straight to GetDpiForWindow and returns its unsigned result unchanged;
		/// nothing is read from the IntPtr itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint GetHandleValue(IntPtr handle)
		{
			return GetDpiForWindow(handle);
		}

		/// <summary>
		/// Font.GetHeight(dpi) gives line spacing in pixels for that vertical resolution, so the
		/// same font returns a larger value at 144 than at 96.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static float GetFontHeight(object font, float dpi)
		{
			return ((Font)font).GetHeight(dpi);
		}

		/// <summary>
		/// Looks up entry id in Resources2.StringTable and returns the string typed as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResource(int id)
		{
			return Resources2.StringTable.GetString(id);
		}

		/// <summary>
		/// Both sides are cast to string so == compares text ordinally and case-sensitively instead
		/// of comparing object references. Two nulls are equal, null against any string is false,
		/// and "a" against "A" is false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object left, object right)
		{
			return (string)left == (string)right;
		}

		/// <summary>
		/// Math.Abs on a float turns -3.5 into 3.5; NaN stays NaN.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static float GetAbsoluteFloat(float value)
		{
			return Math.Abs(value);
		}

		/// <summary>
		/// Convert.ToInt32 rounds to nearest with ties to even, so 2.5 gives 2, 3.5 gives 4 and 2.7
		/// gives 3. It does not truncate like an (int) cast, and values outside the Int32 range
		/// throw OverflowException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ConvertToInt(double value)
		{
			return Convert.ToInt32(value);
		}

		/// <summary>
		/// Math.Abs(int.MinValue) has no positive Int32 counterpart and throws OverflowException;
		/// -7 gives 7.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetAbsoluteInt(int value)
		{
			return Math.Abs(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static float GetFontSize(object font)
		{
			return ((Font)font).Size;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFontName(object font)
		{
			return ((Font)font).Name;
		}

		/// <summary>
		/// The argument must implement IDisposable. Graphics objects from CreateGraphicsFromImage
		/// and CreateGraphicsFromHandle belong to whoever created them and can be released here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		/// <summary>
		/// Returns the system vertical scrollbar width in pixels as SystemInformation reports it at
		/// call time; GetHorizontalScrollBarHeight is the horizontal counterpart.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetVerticalScrollBarWidth()
		{
			return SystemInformation.VerticalScrollBarWidth;
		}

		/// <summary>
		/// Setting Width, Height, Left or Top resizes or moves the control immediately, so each of
		/// these setters can trigger its own layout pass.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlWidth(object control, int value)
		{
			((Control)control).Width = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetHorizontalScrollBarHeight()
		{
			return SystemInformation.HorizontalScrollBarHeight;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlHeight(object control, int value)
		{
			((Control)control).Height = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint GetCommentIndex(object card)
		{
			return ((CommentCard)card).CommentIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlLeft(object control, int value)
		{
			((Control)control).Left = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTop(object control, int value)
		{
			((Control)control).Top = value;
		}

		/// <summary>
		/// Static code cannot call base.OnSizeChanged, so it goes through the private
		/// BaseOnSizeChanged. Every RaiseX helper follows this pattern and needs the control to be
		/// a UcIssueDetailComments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaiseSizeChanged(object control, object args)
		{
			((UcIssueDetailComments)control).BaseOnSizeChanged((EventArgs)args);
		}

		/// <summary>
		/// Control.Refresh invalidates the control and its children and repaints them synchronously
		/// before returning.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RefreshControl(object control)
		{
			((Control)control).Refresh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaiseMouseDoubleClick(object control, object args)
		{
			((UcIssueDetailComments)control).BaseOnMouseDoubleClick((MouseEventArgs)args);
		}

		/// <summary>
		/// Returns false when the control cannot take focus, such as while hidden or disabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FocusControl(object control)
		{
			return ((Control)control).Focus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetMouseLocation(object args)
		{
			return ((MouseEventArgs)args).Location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaiseMouseClick(object control, object args)
		{
			((UcIssueDetailComments)control).BaseOnMouseClick((MouseEventArgs)args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaiseMouseDown(object control, object args)
		{
			((UcIssueDetailComments)control).BaseOnMouseDown((MouseEventArgs)args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaiseMouseWheel(object control, object args)
		{
			((UcIssueDetailComments)control).BaseOnMouseWheel((MouseEventArgs)args);
		}

		/// <summary>
		/// Delta is signed and usually a multiple of 120 per wheel notch, positive when the wheel
		/// turns away from the user.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMouseWheelDelta(object args)
		{
			return ((MouseEventArgs)args).Delta;
		}

		/// <summary>
		/// Math.Sign reduces a wheel delta to a direction: 120 and 360 both give 1, -240 gives -1,
		/// and 0 gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSign(int value)
		{
			return Math.Sign(value);
		}

		/// <summary>
		/// SmallChange is how far the ScrollBar moves for one arrow step.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetScrollSmallChange(object scrollBar)
		{
			return ((ScrollBar)scrollBar).SmallChange;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaiseMouseEnter(object control, object args)
		{
			((UcIssueDetailComments)control).BaseOnMouseEnter((EventArgs)args);
		}

		/// <summary>
		/// Sets the text this ToolTip shows for the control, replacing any text set earlier for it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolTipText(object toolTip, object control, object text)
		{
			((ToolTip)toolTip).SetToolTip((Control)control, (string)text);
		}

		/// <summary>
		/// Tag holds any object on the ToolTip; GetToolTipTag returns whatever was last stored
		/// here, or null if nothing was.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolTipTag(object toolTip, object tag)
		{
			((ToolTip)toolTip).Tag = tag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaiseMouseLeave(object control, object args)
		{
			((UcIssueDetailComments)control).BaseOnMouseLeave((EventArgs)args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaiseMouseMove(object control, object args)
		{
			((UcIssueDetailComments)control).BaseOnMouseMove((MouseEventArgs)args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCardTextOverflowing(object card)
		{
			return ((CommentCard)card).CardTextOverflows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetCardTextRectangle(object card)
		{
			return ((CommentCard)card).CardTextRectangle;
		}

		/// <summary>
		/// Forwards to KoCRck6Cvq on the CommentModel.Comment2 and returns its result as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCommentViewModel(object comment)
		{
			return ((CommentModel.Comment2)comment).KoCRck6Cvq();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolTipTag(object toolTip)
		{
			return ((ToolTip)toolTip).Tag;
		}

		/// <summary>
		/// Pass null as index for a non-indexed property; otherwise index must be an object[] or
		/// the cast throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPropertyValue(object property, object target, object index)
		{
			return ((PropertyInfo)property).GetValue(target, (object[])index);
		}

		/// <summary>
		/// KeyCode is the key without modifier flags; Alt, Control and Shift are read separately by
		/// the helpers below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Keys GetKeyCode(object args)
		{
			return ((KeyEventArgs)args).KeyCode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAltPressed(object args)
		{
			return ((KeyEventArgs)args).Alt;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCtrlPressed(object args)
		{
			return ((KeyEventArgs)args).Control;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsShiftPressed(object args)
		{
			return ((KeyEventArgs)args).Shift;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKeyHandled(object args, bool value)
		{
			((KeyEventArgs)args).Handled = value;
		}

		/// <summary>
		/// Setting SuppressKeyPress to true also sets Handled and keeps the KeyPress event from
		/// being raised for this key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSuppressKeyPress(object args, bool value)
		{
			((KeyEventArgs)args).SuppressKeyPress = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaiseKeyUp(object control, object args)
		{
			((UcIssueDetailComments)control).BaseOnKeyUp((KeyEventArgs)args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RaisePaint(object control, object args)
		{
			((UcIssueDetailComments)control).BaseOnPaint((PaintEventArgs)args);
		}

		/// <summary>
		/// The Graphics belongs to the PaintEventArgs and is valid only during that paint call, so
		/// it is not one to pass to DisposeObject.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPaintGraphics(object args)
		{
			return ((PaintEventArgs)args).Graphics;
		}

		/// <summary>
		/// SmoothingMode affects later lines, arcs, ellipses and paths on this Graphics;
		/// TextRenderingHint affects later DrawString output.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSmoothingMode(object graphics, SmoothingMode mode)
		{
			((Graphics)graphics).SmoothingMode = mode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTextRenderingHint(object graphics, TextRenderingHint hint)
		{
			((Graphics)graphics).TextRenderingHint = hint;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetBackColor(object control)
		{
			return ((Control)control).BackColor;
		}

		/// <summary>
		/// Only for brushes the caller created; the shared brushes from GetWhiteBrush and
		/// GetTransparentBrush belong to System.Drawing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeBrush(object brush)
		{
			((Brush)brush).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillRectangleWithBrush(object graphics, object brush, Rectangle rectangle)
		{
			((Graphics)graphics).FillRectangle((Brush)brush, rectangle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetCardRectangle(object card)
		{
			return ((CommentCard)card).CardRectangle;
		}

		/// <summary>
		/// Angles are in degrees, clockwise from the positive x-axis; an arc in the box (x, y, 2r,
		/// 2r) starting at 180 and sweeping 90 traces a top-left quarter circle of radius r.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddArcToPath(object path, int x, int y, int width, int height, float startAngle, float sweepAngle)
		{
			((GraphicsPath)path).AddArc(x, y, width, height, startAngle, sweepAngle);
		}

		/// <summary>
		/// Within one figure, GraphicsPath joins the end of each segment to the start of the next
		/// with a straight edge.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddLineToPath(object path, int x1, int y1, int x2, int y2)
		{
			((GraphicsPath)path).AddLine(x1, y1, x2, y2);
		}

		/// <summary>
		/// CloseFigure links the last point back to the first, so FillGraphicsPath fills one closed
		/// shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseFigurePath(object path)
		{
			((GraphicsPath)path).CloseFigure();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillGraphicsPath(object graphics, object brush, object path)
		{
			((Graphics)graphics).FillPath((Brush)brush, (GraphicsPath)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsOwnComment(object card)
		{
			return ((CommentCard)card).IsCreatedByCurrentUser;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static AvatarType GetAvatarType(object card)
		{
			return ((CommentCard)card).AvatarType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAvatarImage(object card)
		{
			return ((CommentCard)card).AvatarImage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChildItem(object source, int index)
		{
			return GetListItemAt(source, index);
		}

		/// <summary>
		/// Returns a GraphicsState token. Passing it to RestoreGraphicsState undoes compositing,
		/// interpolation, smoothing and transform changes made since the save, so they do not carry
		/// into later painting.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SaveGraphicsState(object graphics)
		{
			return ((Graphics)graphics).Save();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCompositingQuality(object graphics, CompositingQuality quality)
		{
			((Graphics)graphics).CompositingQuality = quality;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetInterpolationMode(object graphics, InterpolationMode mode)
		{
			((Graphics)graphics).InterpolationMode = mode;
		}

		/// <summary>
		/// Brushes.White and Brushes.Transparent hand out shared brushes rather than new ones, so
		/// there is nothing to dispose after use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWhiteBrush()
		{
			return Brushes.White;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillEllipseArea(object graphics, object brush, int x, int y, int width, int height)
		{
			((Graphics)graphics).FillEllipse((Brush)brush, x, y, width, height);
		}

		/// <summary>
		/// DrawImageUnscaled puts the image's top-left corner at (x, y) at its own size, whereas
		/// DrawImageInRectangle stretches it to the given width and height.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawImageAt(object graphics, object image, int x, int y)
		{
			((Graphics)graphics).DrawImageUnscaled((Image)image, x, y);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RestoreGraphicsState(object graphics, object state)
		{
			((Graphics)graphics).Restore((GraphicsState)state);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetAvatarForeColor(object card)
		{
			return ((CommentCard)card).AvatarForeColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetAvatarBackColor(object card)
		{
			return ((CommentCard)card).AvatarBackColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillEllipseInRectangle(object graphics, object brush, Rectangle rectangle)
		{
			((Graphics)graphics).FillEllipse((Brush)brush, rectangle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawEllipseInRectangle(object graphics, object pen, Rectangle rectangle)
		{
			((Graphics)graphics).DrawEllipse((Pen)pen, rectangle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetInitials(object card)
		{
			return ((CommentCard)card).Initials;
		}

		/// <summary>
		/// Uses the implicit Rectangle-to-RectangleF conversion: (10, 20, 30, 40) becomes (10f,
		/// 20f, 30f, 40f) without rounding, matching the DrawString overload below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RectangleF ToRectangleF(Rectangle rectangle)
		{
			return rectangle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawTextString(object graphics, object text, object font, object brush, RectangleF layout, object format)
		{
			((Graphics)graphics).DrawString((string)text, (Font)font, (Brush)brush, layout, (StringFormat)format);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetCardTitleRectangle(object card)
		{
			return ((CommentCard)card).CardTitleRectangle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAuthorName(object card)
		{
			return ((CommentCard)card).Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDate(object card)
		{
			return ((CommentCard)card).Date;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawRectangleOutline(object graphics, object pen, Rectangle rectangle)
		{
			((Graphics)graphics).DrawRectangle((Pen)pen, rectangle);
		}

		/// <summary>
		/// Trimming decides how text that overflows the layout rectangle is cut, for example at a
		/// word or with an ellipsis, for later DrawString calls using this format.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStringTrimming(object format, StringTrimming trimming)
		{
			((StringFormat)format).Trimming = trimming;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetCardSnapshotRectangle(object card)
		{
			return ((CommentCard)card).CardSnapshotRectangle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSnapshotImage(object card)
		{
			return ((CommentCard)card).SnapshotImage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size GetImageSize(object image)
		{
			return ((Image)image).Size;
		}

		/// <summary>
		/// Math.Floor rounds toward negative infinity: 2.7 gives 2 and -1.5 gives -2, whereas
		/// ConvertToInt turns 2.7 into 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double FloorValue(double value)
		{
			return Math.Floor(value);
		}

		/// <summary>
		/// The returned Graphics draws into the image's pixels. Graphics.FromImage throws for
		/// indexed pixel formats, and the result is the caller's to dispose.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateGraphicsFromImage(object image)
		{
			return Graphics.FromImage((Image)image);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTransparentBrush()
		{
			return Brushes.Transparent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetImageWidth(object image)
		{
			return ((Image)image).Width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetImageHeight(object image)
		{
			return ((Image)image).Height;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillRectangleAt(object graphics, object brush, int x, int y, int width, int height)
		{
			((Graphics)graphics).FillRectangle((Brush)brush, x, y, width, height);
		}

		/// <summary>
		/// DrawImage scales the image to fill exactly width by height at (x, y), so a 100x50 image
		/// drawn at 50x25 is halved in both directions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawImageInRectangle(object graphics, object image, int x, int y, int width, int height)
		{
			((Graphics)graphics).DrawImage((Image)image, x, y, width, height);
		}

		/// <summary>
		/// EventHandlerList returns null for a key with no handlers, so check the result before
		/// calling InvokeEventHandler, since invoking a null delegate throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEventHandler(object handlers, object key)
		{
			return ((EventHandlerList)handlers)[key];
		}

		/// <summary>
		/// The delegate must be an EventHandler; invoking it runs each combined handler in turn on
		/// the calling thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeEventHandler(object handler, object sender, object args)
		{
			((EventHandler)handler)(sender, (EventArgs)args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeComment(object card)
		{
			((CommentCard)card).Dispose();
		}

		/// <summary>
		/// List.Clear drops the references without disposing them, so disposing each card through
		/// DisposeComment is a separate step.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearCommentList(object list)
		{
			((List<CommentCard>)list).Clear();
		}

		/// <summary>
		/// Forwards to vPIsQynMDA on the IssueModel.Issue. The two helpers below likewise forward
		/// to bg9s4mCk4c with a uint index and to WAAAzEIddo.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasChildNodes(object issue)
		{
			return ((IssueModel.Issue)issue).vPIsQynMDA();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChildNode(object issue, uint index)
		{
			return ((IssueModel.Issue)issue).bg9s4mCk4c(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint GetChildCount(object issue)
		{
			return ((IssueModel.Issue)issue).WAAAzEIddo();
		}

		/// <summary>
		/// Returns Localization.GetText for the key, which must be a string or null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLocalizedText(object key)
		{
			return Localization.GetText((string)key);
		}

		/// <summary>
		/// MessageBox.Show blocks the calling thread until the box is closed and returns the
		/// DialogResult of the button pressed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show((string)text, (string)caption, buttons, icon);
		}

		/// <summary>
		/// Compares raw handle values, so two IntPtrs for the same window give false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsHandleDifferent(IntPtr left, IntPtr right)
		{
			return left != right;
		}

		/// <summary>
		/// Graphics.FromHwnd creates a new Graphics for that window, from which GetDpiY can read
		/// its vertical resolution. The caller must dispose it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateGraphicsFromHandle(IntPtr handle)
		{
			return Graphics.FromHwnd(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static float GetDpiY(object graphics)
		{
			return ((Graphics)graphics).DpiY;
		}

		/// <summary>
		/// Calls Control.OnSizeChanged, which raises SizeChanged to its subscribers. Each BaseOnX
		/// method below does the same for its own event, reached from the matching static RaiseX
		/// helper.
		/// </summary>
		private void BaseOnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
		}

		private void BaseOnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
		}

		private void BaseOnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
		}

		private void BaseOnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
		}

		private void BaseOnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
		}

		private void BaseOnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
		}

		private void BaseOnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
		}

		private void BaseOnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
		}

		private void BaseOnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
		}

		private void BaseOnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}
	}
}
