// Image helpers of the main panel: images become a comment's viewpoint snapshot (PNG bytes).
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using CommentModel;

namespace ImageTools
{
    internal static class ImageConverter
    {
        /// <summary>
        /// Stores the bytes as the snapshot of the comment's viewpoint; without a viewpoint a new
        /// one is made when create is set. False when there are no bytes or no viewpoint.
        /// </summary>
        internal static bool StoreSnapshotBytes(Comment2 comment, byte[] data, bool create)
        {
            if (data == null || data.Length == 0)
                return false;
            AttachmentLibrary.Viewpoint2 viewpoint = comment.GetViewpoint() ?? (create ? comment.CreateViewpoint() : null);
            if (viewpoint == null)
                return false;
            viewpoint.SetSnapshot(data);
            return true;
        }

        internal static bool StoreSnapshotFromFile(Comment2 comment, string fileName, bool create) => StoreSnapshotBytes(comment, ImageFile2ByteArray(fileName, true), create);

        internal static bool StoreSnapshotFromImage(Comment2 comment, Image image, bool create) => image != null && StoreSnapshotBytes(comment, ToBytes(image, ImageFormat.Png), create);

        /// <summary>
        /// The snapshot bytes of the comment's viewpoint; false when it has none.
        /// </summary>
        internal static bool TryGetImageData(Comment2 comment, out byte[] data)
        {
            Media2.ByteBuffer buffer = comment?.GetViewpoint()?.GetSnapshot();
            data = new byte[buffer?.GetSize() ?? 0];
            if (data.Length > 0)
                buffer.GetBytes(data, (uint)data.Length);
            return data.Length > 0;
        }

        /// <summary>
        /// The file's bytes; with asPng the image is read and written again as PNG.
        /// </summary>
        internal static byte[] ImageFile2ByteArray(string fileName, bool asPng)
        {
            if (!asPng)
                return File.ReadAllBytes(fileName);
            using (Stream stream = File.OpenRead(fileName))
            using (Image image = Image.FromStream(stream))
                return ToBytes(image, ImageFormat.Png);
        }

        internal static void SaveImageAsFormat(Image image, Stream stream, ImageFormat format) => image.Save(stream, format);

        /// <summary>
        /// Adds a comment with the text to each issue; true when one was added.
        /// </summary>
        internal static bool AddCommentToIssues(List<IssueModel.Issue> issues, string text)
        {
            bool added = false;
            foreach (IssueModel.Issue issue in issues)
            {
                issue.CreateComment().SetText(text);
                added = true;
            }
            return added;
        }

        private static byte[] ToBytes(Image image, ImageFormat format)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, format);
                return stream.ToArray();
            }
        }
    }
}
