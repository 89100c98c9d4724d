/*
 * Stacks an issue's comment cards vertically and drives the control's own scroll bars from the
 * resulting size. UpdateMetrics turns the window DPI and font into pixel sizes, and RefreshMetrics
 * also reads the system scroll bar sizes. Reflow picks a layout width from these and calls
 * LayoutCards, which places each card by computing its rectangles in PaintCard. Reflow then sets
 * the range and position of vScrollBar and hScrollBar. GetCardViewport turns those positions into
 * an offset and a visible rectangle in card coordinates, so metrics must be computed before any
 * layout.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
    /// <summary>
    /// Represents a control that can detail the comments of an issue.
    /// </summary>
    public sealed partial class UcIssueDetailComments : Control
    {
        /// <summary>
        /// Lays the cards out at least once and at most twice. It first uses the client width,
        /// raised to the scaled minimum card width. If the cards are then too tall, it lays them
        /// out again, narrower by the vertical bar's width, before configuring both scroll bars.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Reflow()
        {
            mReflowInProgress = true;
            int minimumWidth = (int)(mDpiScale * MinimumCardWidth);
            int width = Math.Max(minimumWidth, ClientSize.Width);
            int availableHeight = ClientSize.Height;
            bool horizontal = false;
            // A client area narrower than the minimum card width needs a horizontal bar, and that
            // bar takes its height from the space left for cards.
            if (ClientSize.Width < width)
            {
                availableHeight -= hScrollBar.Height;
                horizontal = true;
            }

            LayoutCards(width);
            int contentHeight = mCommentCards.Sum(card => card.Bounds.Height);
            if (horizontal)
                contentHeight += hScrollBar.Height;

            if (contentHeight > availableHeight)
            {
                // Making room for the vertical bar narrows the cards, which can make them taller,
                // so heights are summed again after the second layout.
                int narrowWidth = width - vScrollBar.Width;
                if (narrowWidth < minimumWidth)
                {
                    narrowWidth = minimumWidth;
                    availableHeight -= hScrollBar.Height;
                    horizontal = true;
                }

                if (narrowWidth != width || horizontal)
                {
                    width = narrowWidth;
                    LayoutCards(width);
                    contentHeight = mCommentCards.Sum(card => card.Bounds.Height);
                    if (horizontal)
                        contentHeight += hScrollBar.Height;
                }
            }

            // Scroll positions are saved before the ranges change, so the view keeps its place
            // across a reflow where it can.
            int verticalValue = vScrollBar.Value;
            int horizontalValue = hScrollBar.Value;

            if (contentHeight > availableHeight)
            {
                vScrollBar.Minimum = 0;
                // Value is zeroed before Maximum changes so it stays inside the old range while
                // the range is being replaced.
                vScrollBar.Value = 0;
                vScrollBar.Maximum = contentHeight;
                vScrollBar.LargeChange = ClientSize.Height;
                vScrollBar.SmallChange = Math.Max(mLineHeightPx * SystemInformation.MouseWheelScrollLines, 1);
                // The largest reachable position is Maximum minus LargeChange. With 1000 px of
                // cards in a 300 px view, a saved 900 is clamped to 700.
                if (verticalValue > vScrollBar.Maximum - vScrollBar.LargeChange)
                    verticalValue = vScrollBar.Maximum - vScrollBar.LargeChange;
                vScrollBar.Value = Math.Min(vScrollBar.Maximum, Math.Max(vScrollBar.Minimum, verticalValue));
                vScrollBar.Visible = true;
            }
            else
            {
                vScrollBar.Visible = false;
                vScrollBar.Value = 0;
            }

            if (width > ClientSize.Width)
            {
                // The horizontal range is widened by the vertical bar's width so the card edge
                // under that bar can be scrolled into view.
                if (vScrollBar.Visible)
                    width += vScrollBar.Width;
                hScrollBar.Minimum = 0;
                hScrollBar.Maximum = width;
                hScrollBar.LargeChange = ClientSize.Width;
                hScrollBar.SmallChange = Math.Max(mLineHeightPx * SystemInformation.MouseWheelScrollLines, 1);
                if (horizontalValue > hScrollBar.Maximum - hScrollBar.LargeChange)
                    horizontalValue = hScrollBar.Maximum - hScrollBar.LargeChange;
                hScrollBar.Value = Math.Min(hScrollBar.Maximum, Math.Max(hScrollBar.Minimum, horizontalValue));
                hScrollBar.Visible = true;
            }
            else
            {
                hScrollBar.Visible = false;
                hScrollBar.Value = 0;
            }

            mReflowInProgress = false;
        }

        /// <summary>
        /// Places cards top to bottom, each starting where the previous card's Bounds ends. Every
        /// card's Bounds begins with a top margin, so only the last card gets an extra margin below
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LayoutCards(int width)
        {
            int top = 0;
            for (int i = 0; i < mCommentCards.Count; i++)
            {
                CommentCard card = mCommentCards[i];
                PaintCard(card, top, width);
                if (i == mCommentCards.Count - 1)
                    card.Bounds = new Rectangle(card.Bounds.Location, card.Bounds.Size + new Size(0, mCardMarginPx));
                top += card.Bounds.Height;
            }
        }

        /// <summary>
        /// Only computes rectangles and draws nothing. The x array holds column edges: outer left,
        /// card left, text start after the avatar column, snapshot start, inner right, card right
        /// and outer right. The y array holds row edges from top through title, text and bottom
        /// padding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PaintCard(CommentCard card, int top, int width)
        {
            int[] x = new int[7];
            x[0] = 0;
            x[1] = mCardMarginPx;
            x[2] = x[1] + 2 * mCardPaddingPx + mCardAvatarSizePx;
            x[6] = width;
            x[5] = x[6] - mCardMarginPx;
            x[4] = x[5] - mCardPaddingPx;
            // Without a snapshot, x[3] equals x[4], so the text takes the snapshot's space and
            // SnapshotBounds has zero width.
            x[3] = x[4] - (card.HasSnapshotImage ? mSnapshotWidth : 0);

            int[] y = new int[7];
            y[0] = top;
            y[1] = y[0] + mCardMarginPx;
            y[2] = y[1] + mCardPaddingPx;
            y[3] = y[2] + mLineHeightPx;
            y[4] = y[3] + mCardTitleTextDistancePx;

            TextFormatFlags flags = TextFormatFlags.WordBreak;
            // A height of -1 lets MeasureText wrap to this width and report the full text height.
            Size proposedSize = new Size(x[3] - x[2] - 2 * mCardTextPaddingPx, -1);
            Size textSize = TextRenderer.MeasureText(card.Comment.Comment, Font, proposedSize, flags);

            if (card.HasSnapshotImage)
            {
                // With a snapshot, the text area is always three lines high to match the image,
                // however short the text is.
                int textHeight = (int)Math.Ceiling(3f * mLineHeight) + 2;
                card.IsTextTruncated = textSize.Height > textHeight;
                y[5] = y[4] + textHeight + 2 * mCardTextPaddingPx;
            }
            else
            {
                // Without a snapshot, the text area fits the text but stays between one and three
                // lines high. Longer text is flagged as truncated.
                int textHeight = (int)Math.Ceiling(Math.Max(mLineHeight, Math.Min(3f * mLineHeight, textSize.Height))) + 2;
                card.IsTextTruncated = textSize.Height > textHeight;
                y[5] = y[4] + textHeight + 2 * mCardTextPaddingPx;
            }

            // The card must fit the avatar. At 96 DPI with a 16 px line and one line of text,
            // y[5]-y[1] is 6+16+4+18+6=50. That is below 40+12=52, so y[5] is raised by 2.
            if (y[5] - y[1] < mCardAvatarSizePx + mCardPaddingPx * 2)
                y[5] = y[1] + mCardAvatarSizePx + mCardPaddingPx * 2;
            y[6] = y[5] + mCardPaddingPx;

            card.Bounds = new Rectangle(x[0], y[0], x[6] - x[0], y[6] - y[0]);
            card.CardBounds = new Rectangle(x[1], y[1], x[5] - x[1], y[6] - y[1]);
            card.TitleBounds = new Rectangle(x[2], y[2], x[3] - x[2], y[3] - y[2]);
            card.TextBounds = new Rectangle(x[2], y[4], x[3] - x[2], y[5] - y[4]);
            card.SnapshotBounds = new Rectangle(x[3], y[2], x[4] - x[3], y[5] - y[2]);
        }

        /// <summary>
        /// Reading Handle needs a window handle, so GetDpiForWindow reports that window's DPI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateMetrics()
        {
            uint dpi = GetDpiForWindow(Handle);
            // The scale is never below 1, so sizes never shrink under 96 DPI. At 144 DPI the scale
            // is 1.5, giving padding 9, margin 15 and avatar 60.
            mDpiScale = Math.Max(dpi / 96f, 1f);
            mCardPaddingPx = (int)Math.Ceiling(6f * mDpiScale);
            mCardMarginPx = (int)Math.Ceiling(10f * mDpiScale);
            mCardFilletRadPx = (int)Math.Ceiling(3f * mDpiScale);
            mCardAvatarSizePx = (int)Math.Ceiling(40f * mDpiScale);
            mCardTitleTextDistancePx = (int)Math.Ceiling(4f * mDpiScale);
            mCardTextPaddingPx = (int)Math.Ceiling(3f * mDpiScale);

            mLineHeight = Font.GetHeight(dpi);
            // The font's line height is stretched by a factor that depends on the running host
            // application, then rounded to whole pixels.
            if (string.Equals(AppConfiguration.runningApp, "") || string.Equals(AppConfiguration.runningApp, ""))
                mLineHeight *= 1.35f;
            else if (string.Equals(AppConfiguration.runningApp, "") || string.Equals(AppConfiguration.runningApp, ""))
                mLineHeight *= 1.1f;
            mLineHeight = (float)Math.Round(mLineHeight);
            mLineHeightPx = Math.Abs(Convert.ToInt32(Math.Ceiling(mLineHeight)));

            float fontSize = Font.Size;
            float maximumSize = 1f * mCardAvatarSizePx;
            float fittingSize = fontSize;
            bool done = false;
            // Grows a bold font in 0.2-point steps while its sample text fits inside the avatar
            // square, keeping the last size that fit. If even the starting size fails, the
            // control's font size is used.
            while (!done)
            {
                using (Font font = new Font(Font.Name, fontSize, FontStyle.Bold))
                {
                    Size size = TextRenderer.MeasureText("placeholder", font, Size.Empty,
                        TextFormatFlags.SingleLine);
                    if (size.Width < maximumSize && size.Height < maximumSize)
                    {
                        fittingSize = fontSize;
                        fontSize += 0.2f;
                    }
                    else
                    {
                        done = true;
                    }
                }
            }

            mCardAvatarFontSize = fittingSize;
            // The snapshot is as tall as the title line plus three text lines with their spacing,
            // and its width follows from the aspect ratio constant.
            mSnapshotHeight = (int)Math.Ceiling(mLineHeightPx + mCardTitleTextDistancePx + mCardTextPaddingPx + mLineHeight * 3f + mCardTextPaddingPx);
            mSnapshotWidth = (int)Math.Ceiling(mSnapshotHeight * UI_CARD_SNAPSHOT_RATIO);
        }

        /// <summary>
        /// Reflow reads the scroll bar sizes set here when it reserves space, so these must be
        /// current before a reflow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshMetrics()
        {
            UpdateMetrics();
            vScrollBar.Width = SystemInformation.VerticalScrollBarWidth;
            hScrollBar.Height = SystemInformation.HorizontalScrollBarHeight;
        }

        /// <summary>
        /// c is the offset that moves card coordinates into client coordinates. A hidden bar
        /// contributes no offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetCardViewport(out Point c, out Rectangle e)
        {
            int offsetY = vScrollBar.Visible ? -vScrollBar.Value : 0;
            int offsetX = hScrollBar.Visible ? -hScrollBar.Value : 0;
            c = new Point(offsetX, offsetY);

            int viewWidth = vScrollBar.Visible ? ClientSize.Width - vScrollBar.Width : ClientSize.Width;
            int viewHeight = hScrollBar.Visible ? ClientSize.Height - hScrollBar.Height : ClientSize.Height;
            // Both offsets are zero or negative, so their absolute values are the scroll
            // positions. e is the visible area in card coordinates, excluding any visible bar.
            e = new Rectangle(Math.Abs(offsetX), Math.Abs(offsetY), viewWidth, viewHeight);
        }
    }
}
