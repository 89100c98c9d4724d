/*
 * Declares helper types nested in DlgMain: timer context classes, a native message struct, event
 * delegates and enums. FileOpenContext carries an owner, an index and a file name into a Windows
 * Forms timer tick. The tick stops the timer, has the owner open that selection, then has the
 * owner drain mouse messages.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BCF_Manager
{
	public partial class DlgMain : UserControl
	{
		private sealed partial class RecentOpenContext
		{
			internal static bool ShouldStopTimer()
			{
				return false;
			}

			internal static void StopTimer(object timer)
			{
				((Timer)timer).Stop();
			}
		}

		private sealed class FileOpenContext
		{
			public DlgMain Owner;
			public int idx;
			public string fileName;

			/// <summary>
			/// The timer is stopped before the open, so a one-shot timer handles this selection
			/// only once.
			/// </summary>
			internal void OnTimerTick(object sender, EventArgs e)
			{
				StopTimerTick(sender);
				Owner.HandleOpenSplitSelection(idx, fileName);
				Owner.DrainMouseMessages();
			}

			internal static void StopTimerTick(object timer)
			{
				((Timer)timer).Stop();
			}
		}

		/// <summary>
		/// Sequential layout keeps the fields in their declared order, so reordering them changes
		/// how the struct maps onto native memory.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct NativeMessage
		{
			public IntPtr handle;
			public uint msg;
			public IntPtr wParam;
			public IntPtr lParam;
			public uint time;
			public Point Location;
		}

		internal delegate void SelectionChangedHandler(object sender, EventArgs e);

		internal delegate void IssuePanelClickedHandler(object sender, EventArgs e);

		internal delegate void DeleteIssueEnabledHandler(object sender, EnabledChangedArgs e);

		internal delegate void EditIssueEnabledChangedHandler(object sender, EnabledChangedArgs e);

		internal delegate void IssueEnabledChangedHandler(object sender, EnabledChangedArgs e);

		internal delegate void SplitterMovedHandler(object sender, CommandEventArgs e);

		internal delegate bool ActionCallback(CommentModel.Comment2 comment);

		internal enum ContextMenuStatus
		{
			NoCommand,
			ResolveNow,
			ResolveAndCloseNow,
			CloseNow,
			ReopenNow,
			ReactivateNow
		}

		internal enum ApprovalCommand
		{
			Approve,
			Disapprove
		}

		internal enum TileSize
		{
			Small,
			Medium,
			Large
		}

		internal enum FavoriteColor
		{
			SetRedFavorites,
			SetYellowFavorites,
			SetGreenFavorites
		}

		internal enum IssueSection
		{
			IssuesSection,
			CommentsSection
		}

		private enum MarkStyle
		{
			/// <summary>
			/// Unset is -1, so CheckMark and Hollow take the values 0 and 1.
			/// </summary>
			Unset = -1,
			CheckMark,
			Hollow
		}
	}
}
