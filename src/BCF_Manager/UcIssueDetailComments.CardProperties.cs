/*
 * Wraps drawing and Windows Forms calls as static methods that take plain object values, cast them
 * to their real types and forward one read, write or call each, and declares the state of one
 * comment card: the comment it shows, the avatar's look, layout rectangles and a snapshot image.
 * Most card properties are plain field accessors. Name and Date are worked out from the comment on
 * every read, while SnapshotImage decodes the comment's image bytes on its first successful read
 * and caches the result. The private constructor sets defaults before handing the card to
 * InitializeCard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AttachmentLibrary;
using CommentModel;
using MarkupModels;
using Media2;

namespace BCF_Manager
{
	public sealed partial class UcIssueDetailComments : Control
	{
		/// <summary>
		/// Returns the shared system brush typed as object, so the caller must cast it back to
		/// Brush before drawing with it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBlackBrush()
		{
			return Brushes.Black;
		}

		/// <summary>
		/// Any object that is not a Bitmap throws InvalidCastException; GetPixel also throws when x
		/// or y lies outside the image, e.g. x = 10 on a bitmap 10 pixels wide.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetBitmapPixel(object bitmap, int x, int y)
		{
			return ((Bitmap)bitmap).GetPixel(x, y);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color CreateColorFromArgb(int alpha, int red, int green, int blue)
		{
			return Color.FromArgb(alpha, red, green, blue);
		}

		/// <summary>
		/// Writes one pixel of the bitmap in place, under the same cast and range rules as
		/// GetBitmapPixel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBitmapPixel(object bitmap, int x, int y, Color color)
		{
			((Bitmap)bitmap).SetPixel(x, y, color);
		}

		/// <summary>
		/// Reaches the protected Dispose(bool) of this control type; any other control type fails
		/// on the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeControl(object control, bool disposing)
		{
			((UcIssueDetailComments)control).Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		/// <summary>
		/// Suspends layout the same way SuspendControlLayout does; layout stays suspended until a
		/// matching ResumeLayout, such as ResumeControlLayout, brings the suspend count back down.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginControlUpdate(object control)
		{
			((Control)control).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlLocation(object control, Point location)
		{
			((Control)control).Location = location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlSize(object control, Size size)
		{
			((Control)control).Size = size;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTabIndex(object control, int tabIndex)
		{
			((Control)control).TabIndex = tabIndex;
		}

		/// <summary>
		/// Adds the handler without replacing any earlier one, so subscribing the same handler
		/// twice makes it run twice per value change; the handler must be an EventHandler or the
		/// cast throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddScrollValueChangedHandler(object scrollBar, object handler)
		{
			((ScrollBar)scrollBar).ValueChanged += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetDefaultControlColor()
		{
			return SystemColors.Control;
		}

		/// <summary>
		/// ToolTip delays are in milliseconds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolTipAutoPopDelay(object toolTip, int delay)
		{
			((ToolTip)toolTip).AutoPopDelay = delay;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolTipInitialDelay(object toolTip, int delay)
		{
			((ToolTip)toolTip).InitialDelay = delay;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolTipReshowDelay(object toolTip, int delay)
		{
			((ToolTip)toolTip).ReshowDelay = delay;
		}

		/// <summary>
		/// Returns the live child collection rather than a copy, so adding to it through
		/// AddControlToCollection changes the control itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlChildren(object control)
		{
			return ((Control)control).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddControlToCollection(object collection, object control)
		{
			((Control.ControlCollection)collection).Add((Control)control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResizeControl(object control, Size size)
		{
			((Control)control).Size = size;
		}

		/// <summary>
		/// With performLayout true, pending layout runs as soon as the suspend count reaches zero;
		/// with false, the count is only lowered.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayoutDeferred(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGenericStringFormat()
		{
			return StringFormat.GenericDefault;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStringAlignment(object format, StringAlignment alignment)
		{
			((StringFormat)format).Alignment = alignment;
		}

		/// <summary>
		/// LineAlignment sets vertical placement, while Alignment above sets horizontal placement.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStringLineAlignment(object format, StringAlignment alignment)
		{
			((StringFormat)format).LineAlignment = alignment;
		}

		private sealed partial class CommentCard : IComparer<CommentCard>, IDisposable
		{
			/// <summary>
			/// Static and shared by every card; the card type itself implements
			/// IComparer&lt;CommentCard&gt;.
			/// </summary>
			public static readonly IComparer<CommentCard> Comparer;

			private static readonly DateTime Epoch;

			/// <summary>
			/// Cache filled lazily by SnapshotImage; stays null until decoding succeeds.
			/// </summary>
			private Image mSnapshotImage;

			private Image mAvatarImage;

			private readonly Comment2 source;

			/// <summary>
			/// Starts at uint.MaxValue in the constructor.
			/// </summary>
			private readonly uint commentId;

			private bool hasSnapshotImage;

			private bool isCreatedByCurrentUser;

			private string initials;

			private AvatarType avatarType;

			private Color avatarBackColor;

			private Color avatarForeColor;

			private Rectangle cardWholeRectangle;

			private Rectangle cardRectangle;

			private Rectangle cardTitleRectangle;

			private Rectangle cardTextRectangle;

			private bool cardTextOverflows;

			private Rectangle cardSnapshotRectangle;

			/// <summary>
			/// Static, so all cards share these three Regex fields.
			/// </summary>
			private static Regex sRegexUserInitials;

			private static Regex sRegexAvatarBackgroundColor;

			private static Regex sRegexAvatarForegroundColor;

			public Comment2 Comment
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return source;
				}
			}

			public uint CommentIndex
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return commentId;
				}
			}

			/// <summary>
			/// This flag has a private setter and is separate from SnapshotImage, which checks
			/// HasSnapshot on the comment rather than this flag.
			/// </summary>
			public bool HasSnapshotImage
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return hasSnapshotImage;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set
				{
					hasSnapshotImage = value;
				}
			}

			public bool IsCreatedByCurrentUser
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return isCreatedByCurrentUser;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set
				{
					isCreatedByCurrentUser = value;
				}
			}

			public string Initials
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return initials;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set
				{
					initials = value;
				}
			}

			public AvatarType AvatarType
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return avatarType;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set
				{
					avatarType = value;
				}
			}

			public Color AvatarBackColor
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return avatarBackColor;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set
				{
					avatarBackColor = value;
				}
			}

			public Color AvatarForeColor
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return avatarForeColor;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set
				{
					avatarForeColor = value;
				}
			}

			public Image AvatarImage
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return mAvatarImage;
				}
			}

			public string Name
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// A card without a comment yields an empty name rather than throwing.
					if (Comment == null)
					{
						return string.Empty;
					}
					string result = string.Empty;
					try
					{
						// If anything in this block throws, e.g. the cast or GetAuthorName, the
						// exception is passed to ReleaseHandle and whatever result holds at that
						// point is returned, usually the empty string.
						UserRecord user = (UserRecord)GetCommentData(Comment);
						if (user != null)
						{
							result = (string)GetAuthorName(user);
							// When the author name is blank, the author id is shown instead, so a
							// user with no name still gets a label.
							if (IsBlank(result))
							{
								result = (string)GetAuthorId(user);
							}
						}
					}
					catch (Exception ex)
					{
						ReleaseHandle(ex);
					}
					return result;
				}
			}

			public string Date
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (Comment == null)
					{
						return string.Empty;
					}
					// The value from GetCommentId is counted as seconds after Epoch; for example
					// 60 gives Epoch plus one minute, which is then shifted to local time.
					DateTime dateTime = Epoch;
					dateTime = dateTime.AddSeconds((double)GetCommentId(Comment));
					DateTime result = dateTime.ToLocalTime();
					// The local time is formatted through resource string 90378.
					return (string)FormatString(GetResourceString(90378), result);
				}
			}

			public Rectangle CardWholeRectangle
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return cardWholeRectangle;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					cardWholeRectangle = value;
				}
			}

			public Rectangle CardRectangle
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return cardRectangle;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					cardRectangle = value;
				}
			}

			public Rectangle CardTitleRectangle
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return cardTitleRectangle;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					cardTitleRectangle = value;
				}
			}

			public Rectangle CardTextRectangle
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return cardTextRectangle;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					cardTextRectangle = value;
				}
			}

			public bool CardTextOverflows
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return cardTextOverflows;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					cardTextOverflows = value;
				}
			}

			public Rectangle CardSnapshotRectangle
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return cardSnapshotRectangle;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					cardSnapshotRectangle = value;
				}
			}

			public Image SnapshotImage
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// Once an image has been decoded, later reads return it without touching the
					// comment again.
					if (mSnapshotImage != null)
					{
						return mSnapshotImage;
					}
					// Each early return below hands back mSnapshotImage, which is still null at
					// that point, so a comment without usable snapshot data yields null.
					if (Comment == null || !HasSnapshot(Comment))
					{
						return mSnapshotImage;
					}
					Viewpoint2 viewpoint = (Viewpoint2)GetCommentEntry(Comment);
					if (viewpoint == null || !IsEntryValid(viewpoint))
					{
						return mSnapshotImage;
					}
					ByteBuffer buffer = (ByteBuffer)GetEntryPayload(viewpoint);
					if (buffer == null)
					{
						return mSnapshotImage;
					}
					byte[] data = null;
					// Two byte sources are tried in order: the image data with its size first, and
					// a completed image block with its capacity only if that fails.
					if (HasImageData(buffer))
					{
						// The array is exactly as long as the reported size, e.g. 2048 gives a
						// 2048-byte array; a size above int.MaxValue turns negative in the
						// unchecked cast, and allocating that array throws OverflowException.
						uint size = GetImageSize(buffer);
						data = new byte[(int)size];
						WriteImageData(buffer, data, size);
					}
					else if (IsImageComplete(buffer))
					{
						uint capacity = GetImageCapacity(buffer);
						data = new byte[(int)capacity];
						WriteImageBlock(buffer, data, capacity);
					}
					// When neither source applied, nothing is cached, so the next read tries all
					// the checks again.
					if (data != null)
					{
						mSnapshotImage = (Image)GetUserRecord(data);
					}
					return mSnapshotImage;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private CommentCard()
			{
				// RefreshState runs before any field below is assigned.
				RefreshState();
				commentId = uint.MaxValue;
				avatarBackColor = GetDefaultBackColor();
				// The foreground gets equal red, green and blue components of 48.
				avatarForeColor = MakeColor(48, 48, 48);
				// InitializeCard runs last, so it sees the index and colors already set here.
				InitializeCard(this);
			}
		}
	}
}
