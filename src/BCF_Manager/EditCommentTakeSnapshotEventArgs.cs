using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Interop;
using System.Drawing;

namespace BCF_Manager
{
	/// <summary>
	/// Event arguments for taking a snapshot while editing a comment.
	/// </summary>
	public sealed class EditCommentTakeSnapshotEventArgs
	{
		/// <summary>
		/// Whether or not the event has been handled.
		/// </summary>
		public bool IsHandled { get; set; } = false;

		/// <summary>
		/// The snapshot image that was taken.
		/// </summary>
		public System.Drawing.Image SnapshotImage { get; set; } = null;
	}
}
