/*
 * Draws a one-pixel frame and a vertical divider over a standard ComboBox after each native paint,
 * in FocusColor while focused and BorderColor otherwise. Focus changes invalidate the control so
 * the frame is redrawn in the new color. Mouse enter and leave toggle ShowBorder, which is read
 * only by ShowFocusCues.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;

namespace ComboBoxStyling
{
    internal class FlatComboBox : ComboBox
    {
        #region Public Properties

        public Color BorderColor { get; set; }

        public Color FocusColor { get; set; }

        // Designer names for BorderColor and FocusColor.
        public Color DisplayMemberColor { get => BorderColor; set => BorderColor = value; }

        /// <summary>
        /// Shares storage with FocusColor, so setting either one changes the color drawn while the
        /// control is focused.
        /// </summary>
        public Color SelectionColor { get => FocusColor; set => FocusColor = value; }

        #endregion

        #region Private Properties

        private bool ShowBorder { get; set; } = false;

        #endregion

        #region Public Constructors

        public FlatComboBox()
        {
            BorderColor = Color.FromArgb(122, 122, 122);
            FocusColor = Color.FromArgb(0, 120, 215);
        }

        #endregion

        #region Protected Methods

        protected override void WndProc(ref Message m)
        {
            var g = default(Graphics);

            // The base call runs first so the native painting is finished before the frame is
            // drawn on top of it.
            base.WndProc(ref m);

            if ((m.Msg != WM_PAINT))
            {
                return;
            }

            g = Graphics.FromHwnd(this.Handle);

            try
            {
                var pen = new Pen((this.Focused ? FocusColor : BorderColor), 1);

                try
                {
                    // Width - 1 and Height - 1 keep the one-pixel pen inside the control: for
                    // Width 120 and Height 23 the frame runs from (0,0) to (119,22).
                    g.DrawRectangle(pen, 0, 0, (this.Width - 1), (this.Height - 1));

                    var o = 0;

                    if ((this.FlatStyle == FlatStyle.Popup))
                    {
                        o = 1;
                    }

                    // The line sits buttonWidth pixels in from the right edge, and one pixel
                    // further left in Popup style: with Width 120 and buttonWidth 17 it is at x =
                    // 103, or x = 102 in Popup.
                    g.DrawLine(pen, ((this.Width - buttonWidth) 
                                    - o), 0, ((this.Width - buttonWidth) 
                                    - o), this.Height);
                    return;
                }
                finally
                {
                    if (pen != null)
                    {
                        pen.Dispose();
                    }
                }
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }
            }
        }
        #endregion

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Forces a new WM_PAINT so the frame switches color.
            Invalidate();
        }

        #region Protected Methods

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        #endregion

        #region Protected Properties

        protected override bool ShowFocusCues
        {
            get
            {
                return !ShowBorder;
            }
        }

        #endregion

        #region Protected Methods

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.ShowBorder = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ShowBorder = false;
        }
        #endregion

        #region Private Fields

        private const int WM_PAINT = 0xF;
        private int buttonWidth = SystemInformation.HorizontalScrollBarArrowWidth;
        #endregion
    }
}
