/*
 * Paints a scrollable list of comment cards for one issue, rebuilds that list from the issue's
 * comments, and raises the control's events. OnPaint walks mCommentCards in list order and offsets
 * each stored rectangle by the scroll offset from GetCardViewport. It skips cards before the
 * viewport and stops at the first card past it, so it assumes the visible cards form one
 * contiguous run in list order. RebuildCommentCards disposes the old cards and resets selection
 * and scrolling, then fills the list only when exactly one non-deleted issue is loaded.
 * OnIssueChanged refreshes the details before raising its event, while the other two raisers only
 * invoke their handlers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
    /// <summary>
    /// Modern comments panel with avatar, creator, date, and markup text.
    /// </summary>
    public sealed partial class UcIssueDetailComments : Control
    {
        /// <summary>
        /// Repaints the panel.
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            // Calling the base first runs any Paint handlers before the cards are drawn over their
            // output.
            base.OnPaint(e);

            var graphics = e.Graphics;

            // Anti-aliasing smooths the rounded card paths and avatar ellipses, and ClearType grid
            // fitting applies to every DrawString below.
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            // One background brush is shared by each card's margin fill and the scroll-bar corner,
            // and it is disposed once at the end.
            var backColorBrush = new SolidBrush(BackColor);
            Point scrollOffsetPt;
            Rectangle viewRect;

            // viewRect is compared with the unshifted card.Bounds, so it shares their content
            // space, and scrollOffsetPt moves each stored rectangle into client space before
            // drawing.
            GetCardViewport(out scrollOffsetPt, out viewRect);

            var anyDrawn = false;

            for (var idx = 0; idx < mCommentCards.Count; ++idx)
            {
                var card = mCommentCards[idx];

                // Skips the comment-cards outside of the viewport.
                if (!viewRect.IntersectsWith(card.Bounds))
                {
                    // Cards before the view are only skipped, but once one card has been drawn,
                    // the first card outside the view ends the loop.
                    if (anyDrawn)
                        break;

                    continue;
                }

                anyDrawn = true;

                // Selection is matched by the comment's original index, not by list position,
                // because the list is re-sorted after it is built.
                var isSelected = (SelectedCommentIndex == card.CommentIdx);
                Brush cardBrush = new SolidBrush(Color.FromArgb(245, 245, 245));
                Brush textBrush = new SolidBrush(Color.FromArgb(0, 0, 0));
                var borderPen = new Pen(BackColor);

                // Selection colors apply only while mActive is set, so an inactive control paints
                // the selected card like the rest.
                if (isSelected && mActive)
                {
                    // Uses the selection colors.
                    cardBrush.Dispose();
                    textBrush.Dispose();
                    cardBrush = new SolidBrush(mSelectionBackColor);
                    textBrush = new SolidBrush(mSelectionForeColor);
                }

                // Draws the background.
                var rect = card.Bounds;

                // Bounds includes the margin around the rounded card, and filling it with the
                // background clears whatever was painted there before.
                rect.Offset(scrollOffsetPt);
                graphics.FillRectangle(backColorBrush, rect);

                // Draws the card.
                var r = mCardFilletRadPx;
                // d is the diameter of each corner arc. For example, r = 6 gives 12-pixel squares,
                // and the arcs start at 180, 270, 0 and 90 degrees, going clockwise from the
                // top-left corner.
                var d = r * 2;

                rect = card.CardRectangle;
                rect.Offset(scrollOffsetPt);

                using (var roundRect = new GraphicsPath())
                {
                    roundRect.AddArc(rect.Left, rect.Top, d, d, 180, 90);
                    roundRect.AddLine(rect.Left + r, rect.Top, rect.Right - r, rect.Top);
                    roundRect.AddArc(rect.Right - d, rect.Top, d, d, 270, 90);
                    roundRect.AddLine(rect.Right, rect.Top + r, rect.Right, rect.Bottom - r);
                    roundRect.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
                    roundRect.AddLine(rect.Right - r, rect.Bottom, rect.Left + r, rect.Bottom);
                    roundRect.AddArc(rect.Left, rect.Bottom - d, d, d, 90, 90);
                    // CloseFigure joins the bottom-left arc back to the first arc, so the filled
                    // path has no gap.
                    roundRect.CloseFigure();
                    graphics.FillPath(cardBrush, roundRect);
                }

                // Draws the avatar.
                if (!card.IsCompact)
                {
                    // The avatar square sits at the card's top-left corner, inset by the padding
                    // on both axes.
                    rect = new Rectangle(card.CardRectangle.Location, new Size(mCardAvatarSizePx, mCardAvatarSizePx));
                    rect.Offset(mCardPaddingPx, mCardPaddingPx);
                    rect.Offset(scrollOffsetPt);

                    // Only a PNG avatar with a loaded image is drawn as a picture, and every other
                    // case falls back to the initials circle.
                    if ((card.AvatarType == AvatarType.PNG) && (card.AvatarImage != null))
                    {
                        // The circular image is two pixels smaller than the square and is drawn at
                        // a one-pixel offset, which leaves a thin white ring from the disk beneath
                        // it.
                        var avatarImage = DrawingEx.CreateCircularImage(card.AvatarImage, mCardAvatarSizePx - 2);

                        try
                        {
                            // Saving and restoring the state keeps the compositing and
                            // interpolation settings from carrying into later drawing.
                            GraphicsState gs = graphics.Save();

                            graphics.CompositingQuality = CompositingQuality.HighQuality;
                            graphics.InterpolationMode = InterpolationMode.Bicubic;
                            graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            graphics.FillEllipse(Brushes.White, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                            graphics.DrawImage(avatarImage, rect.X + 1, rect.Y + 1);
                            graphics.Restore(gs);
                        }
                        finally
                        {
                            avatarImage?.Dispose();
                        }
                    }
                    else
                    {
                        // Draws initials.
                        var font = new Font(Font.Name, mCardAvatarFontSize, FontStyle.Bold);

                        try
                        {
                            var pen1 = new Pen(card.CreatorInitialsForeColor);

                            try
                            {
                                var brush3 = new SolidBrush(card.CreatorInitialsForeColor);

                                try
                                {
                                    var brush4 = new SolidBrush(card.CreatorInitialsBackColor);

                                    try
                                    {
                                        // Fill, outline and initials all use the same rectangle,
                                        // and FmtInitials positions the text within it.
                                        graphics.FillEllipse(brush4, rect);

                                        graphics.DrawEllipse(pen1, rect);

                                        graphics.DrawString(card.CreatorInitials, font, brush3, rect, FmtInitials);
                                    }
                                    finally
                                    {
                                        brush4.Dispose();
                                    }
                                }
                                finally
                                {
                                    brush3.Dispose();
                                }
                            }
                            finally
                            {
                                pen1.Dispose();
                            }
                        }
                        finally
                        {
                            font.Dispose();
                        }
                    }
                }

                // Draws creator.
                rect = card.CreatorRectangle;

                // When a snapshot is shown, the creator area is narrowed by one padding width.
                if (card.HasSnapshotImage)
                    rect.Width -= mCardPaddingPx;

                rect.Offset(scrollOffsetPt);
                graphics.DrawString(card.CreatorName, Font, textBrush, rect, FmtCreator);

                // Draws date.
                graphics.DrawString(card.ConvertDateToString(), Font, textBrush, rect, FmtDate);

                // Draws the comment text.
                rect = card.TextRectangle;
                rect.Offset(scrollOffsetPt);

                // An unselected card, or any card while inactive, gets a background-colored
                // outline around its text, and a compact one also gets a white fill.
                if (!isSelected || !mActive)
                {
                    if (card.IsCompact)
                        graphics.FillRectangle(Brushes.White, rect);

                    graphics.DrawRectangle(borderPen, rect);
                }

                // Shrinks the text box by the padding on each side. For example, 100x40 with
                // padding 4 becomes 92x32.
                rect.Inflate(-mCardTextPaddingPx, -mCardTextPaddingPx);

                // LineLimit draws only whole lines, and EllipsisWord ends cut-off text with an
                // ellipsis at a word boundary.
                var sp = new StringFormat(StringFormatFlags.LineLimit) { Trimming = StringTrimming.EllipsisWord };

                graphics.DrawString(card.Comment.Text, Font, textBrush, rect, sp);

                // Draws the snapshot.
                if (card.HasSnapshotImage)
                {
                    rect = card.SnapshotRectangle;
                    rect.Offset(scrollOffsetPt);
                    graphics.DrawRectangle(borderPen, rect);
                    rect.Inflate(-1, -1);

                    var size = card.SnapshotImage.Size;
                    // The smaller ratio keeps the whole snapshot inside the box. For example, a
                    // 400x400 image in a 200x100 box gives min(0.5, 0.25) = 0.25, so it is drawn
                    // at 100x100.
                    var scale = Math.Min((float)rect.Width / size.Width, (float)rect.Height / size.Height);

                    size = new Size((int)Math.Round(scale * size.Width), (int)Math.Round(scale * size.Height));

                    // The bitmap matches the box, is filled black and has the scaled snapshot
                    // centered on it, which gives black bars on the unused sides. Because the
                    // sizes match, the final centering offset is zero.
                    using (var image = new Bitmap(rect.Width, rect.Height))
                    {
                        using (var tempGraphics = Graphics.FromImage(image))
                        {
                            tempGraphics.FillRectangle(Brushes.Black, 0, 0, image.Width, image.Height);
                            tempGraphics.DrawImage(card.SnapshotImage, (image.Width - size.Width) / 2, (image.Height - size.Height) / 2, size.Width, size.Height);

                            graphics.DrawImage(image, rect.Left + (rect.Width - image.Width) / 2, rect.Top + (rect.Height - image.Height) / 2, image.Width, image.Height);
                        }
                    }
                }

                // The per-card brushes are created after the viewport check, so cards that are
                // skipped or end the loop never allocate them.
                cardBrush.Dispose();
                textBrush.Dispose();
            }

            // Fills the corner between the scroll-bars.
            if (vScrollBar.Visible && hScrollBar.Visible)
            {
                // When both bars are shown, neither covers the bottom-right square between them,
                // so it is painted with the background.
                var bkRectangle
                    = new Rectangle(
                        ClientSize.Width - vScrollBar.Width,
                        ClientSize.Height - hScrollBar.Height,
                        vScrollBar.Width,
                        hScrollBar.Height);

                graphics.FillRectangle(backColorBrush, bkRectangle);
            }

            backColorBrush.Dispose();
        }

        /// <summary>
        /// Triggers the issue changed event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnIssueChanged()
        {
            // The details are refreshed before the handlers run, so subscribers see the updated
            // state.
            RefreshDetails();

            // The handler is looked up in the control's Events list by key. With no subscribers
            // the cast yields null, and ?.Invoke then does nothing.
            var handler = Events[EVENT_ISSUECHANGED] as EventHandler;

            handler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds the comment cards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RebuildCommentCards()
        {
            // The old cards are disposed before the list is cleared, so their resources are
            // released even when no new cards follow.
            foreach (var card in mCommentCards)
                card.Dispose();

            mCommentCards.Clear();
            // uint.MaxValue marks that no comment is selected.
            mSelectedCommentIdx = uint.MaxValue;

            // The scroll position is reset so the new list starts at the top-left.
            vScrollBar.Value = vScrollBar.Minimum;
            hScrollBar.Value = hScrollBar.Minimum;

            // Cards are built only for exactly one issue, and a null, empty or multi-issue
            // selection leaves the list empty.
            if ((mIssues == null) || (mIssues.Count != 1))
                return;

            var item = mIssues[0];

            if (item.IsDeleted)
                return;

            try
            {
                // The loop index becomes the card's comment index, which survives the sort and is
                // used for selection matching.
                for (uint idx = 0; idx < item.CommentCount; ++idx)
                {
                    var comment = item.GetComment(idx);

                    mCommentCards.Add(new CommentCard(comment, idx));
                }

                // Sorting happens only after every comment has loaded. If loading throws, the
                // cards added so far stay in the list unsorted.
                mCommentCards.Sort(CommentCard.Comparer);
            }
            catch (Exception)
            {
                // Exceptions are swallowed here, and a message appears only if the issue is found
                // deleted after the failure.
                if (item.IsDeleted)
                {
                    MessageBox.Show(
                        AppConfiguration.ERROR_BIMCOLLAB_ISSUE_COULD_NOT_BE_FOUND,
                        BCFManagerPlugin.TITLE_APP_NAME,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Triggers the selection changed event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSelectionChanged()
        {
            // Raises the selection-changed event by the same Events lookup, which does nothing
            // when there are no subscribers.
            var handler = Events[EVENT_SELECTIONCHANGED] as EventHandler;

            handler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Triggers the comment-mouse-dbl-clicked event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCommentDoubleClick()
        {
            // Raises the comment double-click event, which likewise does nothing without
            // subscribers.
            var handler = Events[EVENT_COMMENTDOUBLECLICK] as EventHandler;

            handler?.Invoke(this, EventArgs.Empty);
        }
    }
}
