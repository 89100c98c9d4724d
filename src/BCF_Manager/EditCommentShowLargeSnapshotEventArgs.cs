using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Interop;
using System.Drawing;

namespace BCF_Manager
{
	/// <summary>
	/// Event arguments for showing a comment's snapshot enlarged.
	/// </summary>
	public sealed class EditCommentShowLargeSnapshotEventArgs
	{
		/// <summary>
		/// The snapshot image to show.
		/// </summary>
		public System.Drawing.Image SnapshotImage { get; }

		/// <summary>
		/// Constructs a new instance of the <see cref="EditCommentShowLargeSnapshotEventArgs"/> class.
		/// </summary>
		/// <param name="image">The snapshot image to show.</param>
		public EditCommentShowLargeSnapshotEventArgs(System.Drawing.Image image)
		{
			// The reference is stored as given, so the caller keeps ownership of the image and a
			// null image passes through unchanged.
			SnapshotImage = image;
		}
	}
}
