/*
 * Mouse, keyboard and resize handling for a control that draws comment cards in a scrollable area.
 * Mouse down records a point; the click and double-click handlers then compare it with the release
 * point to decide which card becomes selected. Resizing lays out the cards again and then places
 * both scroll bars and the corner cover panel. Mouse moves show the full text of a truncated card
 * in a tooltip, and Escape clears the selection.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BCF_Manager;

public sealed partial class UcIssueDetailComments : Control
{
    #region Private Functions
    /// <summary>
    /// Selects a card only when press and release land on the same card. uint.MaxValue stands for
    /// "no card", so a release elsewhere, a miss, or a click on the card already selected leaves
    /// the selection unchanged.
    /// </summary>
    void HandleCardClick(Point downAt, Point upAt)
    {
        GetCardViewport(out Point offset, out Rectangle viewport);
        uint downIndex = uint.MaxValue, upIndex = uint.MaxValue;
        for (int i = 0; i < mCommentCards.Count; i++)
        {
            CommentCard card = mCommentCards[i];
            // The viewport test uses the card's unshifted bounds; only the hit test below shifts
            // them by the offset.
            if (!viewport.IntersectsWith(card.Bounds))
                continue;
            Rectangle bounds = card.Bounds;
            bounds.Offset(offset);
            // Only the first matching card in list order is taken for each point.
            if (downIndex == uint.MaxValue && bounds.Contains(downAt))
                downIndex = card.Index;
            if (upIndex == uint.MaxValue && bounds.Contains(upAt))
                upIndex = card.Index;
        }
        if (downIndex != upIndex || downIndex == uint.MaxValue || downIndex == SelectedCommentIndex)
            return;
        SelectedCommentIndex = downIndex;
    }

    void UpdateScrollLayout()
    {
        // The vertical bar stops above the horizontal bar when that bar is shown, and the reverse
        // happens below.
        int n = hScrollBar.Visible ? hScrollBar.Height : 0;
        vScrollBar.Left = Width - vScrollBar.Width;
        vScrollBar.Top = 0;
        vScrollBar.Height = Height - n;

        n = vScrollBar.Visible ? vScrollBar.Width : 0;
        hScrollBar.Left = 0;
        hScrollBar.Width = Width - n;
        hScrollBar.Top = Height - hScrollBar.Height;

        // When both bars show, the panel fills the square corner between them.
        if (vScrollBar.Visible && hScrollBar.Visible)
        {
            pnlCover.Width = vScrollBar.Width;
            pnlCover.Height = hScrollBar.Height;
            pnlCover.Left = Width - pnlCover.Width;
            pnlCover.Top = Height - pnlCover.Height;
            pnlCover.Visible = true;
        }
        else
        {
            pnlCover.Visible = false;
        }
    }
    #endregion

    #region Protected Functions

    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);
        LayoutCards();
        UpdateScrollLayout();
        Invalidate();
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
        base.OnMouseDoubleClick(e);
        Focus();
        HandleCardClick(mMouseDownAt, e.Location);
        // Raised even when the click hit no card or the selection did not change.
        OnCommentDoubleClick();
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);
        Focus();
        HandleCardClick(mMouseDownAt, e.Location);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Kept for HandleCardClick, which needs the press point at release time.
        mMouseDownAt = e.Location;
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);
        if (!vScrollBar.Visible)
            return;

        int min = vScrollBar.Minimum;
        // The highest value a user can scroll to is Maximum minus LargeChange; the floor at min
        // covers content shorter than one page.
        int max = vScrollBar.Maximum - vScrollBar.LargeChange;
        if (max < min)
            max = min;

        // Only the sign of Delta counts. With 3 wheel lines and SmallChange 10, a wheel-up notch
        // (Delta 120) lowers Value by 30, and the result is clamped.
        int value = vScrollBar.Value - Math.Sign(e.Delta) * SystemInformation.MouseWheelScrollLines * vScrollBar.SmallChange;
        if (value < min)
            value = min;
        else if (value > max)
            value = max;

        vScrollBar.Value = value;
        Invalidate();
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        toolTipController.SetToolTip(this, string.Empty);
        toolTipController.ToolTipTitle = null;
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        toolTipController.SetToolTip(this, string.Empty);
        toolTipController.ToolTipTitle = null;
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        GetCardViewport(out Point offset, out Rectangle viewport);
        bool hovering = false;
        for (int i = 0; i < mCommentCards.Count; i++)
        {
            CommentCard card = mCommentCards[i];
            if (!card.IsTextTruncated || !viewport.IntersectsWith(card.Bounds))
                continue;
            Rectangle textBounds = card.TextBounds;
            textBounds.Offset(offset);
            if (!textBounds.Contains(e.Location))
                continue;
            // The tooltip is only reset when the author differs from the current title, so moving
            // within one card does not reset it each time.
            if (!card.Comment.Author.Equals(toolTipController.ToolTipTitle))
            {
                toolTipController.SetToolTip(this, card.Comment.Text);
                toolTipController.ToolTipTitle = card.Comment.Author;
                // Sets the native tooltip's maximum width so long text wraps; any failure getting
                // the handle or sending the message is ignored.
                try { SendMessage(new HandleRef(this, (IntPtr)mTTipHandleProp.GetValue(toolTipController, null)), TTM_SETMAXTIPWIDTH, 0, 0x200); } catch { }
            }
            hovering = true;
            break;
        }
        if (!hovering)
        {
            toolTipController.SetToolTip(this, string.Empty);
            toolTipController.ToolTipTitle = null;
        }
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
        // Only a plain Escape clears the selection, and only when the control is active and a
        // comment is selected; the key is then not passed to the base handler.
        if (e.KeyCode == Keys.Escape && !e.Control && !e.Alt && !e.Shift
            && Active && SelectedCommentIndex != uint.MaxValue)
        {
            e.Handled = true;
            e.SuppressKeyPress = true;
            SelectedCommentIndex = uint.MaxValue;
            return;
        }
        base.OnKeyUp(e);
    }
    #endregion
}
