using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace BCF_Manager
{
    /// <summary>
    /// A boxed picture uc with just basic controls
    /// </summary>
    public sealed class UcPictureBoxWithTools : Control
    {
        #region Enums

        /// <summary>
        /// The enum defines how a picture should be scaled to automatically fit the boundaries.
        /// </summary>
        public enum ImageSizeMode : int
        {
            /// <summary>
            /// Scale the image with the smaller of both scaling factors so the whole
            /// image fits into the UC. No aspect ratio distortion.
            /// </summary>
            MinScale,

            /// <summary>
            /// Scale the image with the larger of both scaling factors so it fills
            /// the whole UC; parts of the image may be cut off. No aspect ratio distortion.
            /// </summary>
            Zoom
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// The data of the entries that are displayed in the tools UC.
        /// </summary>
        private class ToolItem
        {
            /// <summary>
            /// Create a new entry and initializes all properties to default data type states.
            /// </summary>
            /// <param name="image">The to be displayed image. May not be null.</param>
            /// <param name="tooltip">The to be displayed icon.</param>
            public ToolItem(Image image, string tooltip)
            {
                IconImage = image;
                Tooltip = tooltip;

                Visible = true;
                Enabled = true;

                // The image hash fills the upper 16 bits and the low 16 bits of this entry's own
                // hash fill the lower bits; the image hash's top 16 bits are shifted out, so two
                // entries can still end up with the same value.
                UniqueId = (image.GetHashCode() << 16) | (GetHashCode() & 0xFFFF);
            }

            /// <summary>
            /// The unique identifier of the tool bar icon. Makes sure that the event argument
            /// instances of the button can be identified as specific toolbar buttons.
            /// </summary>
            public int UniqueId { get; }

            /// <summary>
            /// The image that serves as icon.
            /// </summary>
            public Image IconImage { get; set; }

            /// <summary>
            /// The direct descriptive help text for the buttons.
            /// </summary>
            public string Tooltip { get; set; }

            /// <summary>
            /// Can be clicked.
            /// </summary>
            public bool Enabled { get; set; }

            /// <summary>
            /// The image is shown.
            /// </summary>
            public bool Visible { get; set; }

            /// <summary>
            /// The calculated boundaries of the icon image on the UC.
            /// </summary>
            public Rectangle Bounds { get; set; }
        }

        #endregion

        /// <summary>
        /// Underlying field for the <see cref="Image"/> property.
        /// </summary>
        private Image mImage = null;

        /// <summary>
        /// Specifies how the image is scaled to fit into the UC.
        /// </summary>
        private ImageSizeMode mSizeMode = ImageSizeMode.Zoom;

        /// <summary>
        /// Direct tooltip for the whole UC. Can be overwritten in child entries.
        /// </summary>
        private string mTooltip = null;

        /// <summary>
        /// Container of the components used by the UC.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The tooltip provider of the UC.
        /// </summary>
        private ToolTip toolTipController;

        #region Construction

        /// <summary>
        /// Initializes the UC and enables double buffering behavior.
        /// </summary>
        public UcPictureBoxWithTools()
        {
            InitializeComponent();

            // Double buffering avoids flicker from the full background fill followed by the image
            // draw on every repaint.
            DoubleBuffered = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Access the currently assigned image.
        /// </summary>
        public Image Image 
        { 
            get { return mImage; } 
            set 
            { 
                // The control only holds a reference to the image and never disposes it, so the
                // caller keeps ownership.
                mImage = value;

                // refresh
                Invalidate();
            }
        }

        /// <summary>
        /// The property that determines how to autoscale images within the boundaries.
        /// </summary>
        public ImageSizeMode SizeMode
        {
            get { return mSizeMode; }
            set
            {
                // Repainting happens only on a real change; the Image setter, by contrast, always
                // invalidates, even when the same image is assigned again.
                if (mSizeMode != value)
                {
                    mSizeMode = value;

                    // auto refresh
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The direct tooltip text of the uc. Only displayed if the uc is actually a picture box 
        /// without tools.
        /// </summary>
        public string Tooltip
        {
            get { return mTooltip; }
            set
            {
                mTooltip = value;
                // Passing true forces the tooltip to be registered on the control even when no
                // marker Tag is set.
                OverrideToolTip(true);
            }
        }

        #endregion

        #region Painting

        /// <summary>
        /// Called repeatedly when the uc needs to paint its canvas.
        /// </summary>
        /// <param name="pe">The event args with the graphics handle.</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            var g = pe.Graphics;

            // The whole client area is cleared first because a scaled image may not cover it, and
            // double buffering needs every pixel painted each time.
            g.FillRectangle(new SolidBrush(BackColor), ClientRectangle);

            // no image to paint
            if (Image == null)
                return;

            // evaluate
            var factorW = (float)Width / (float)Image.Width;
            // Float division keeps fractional factors; integer division would truncate them to
            // zero for images larger than the control. A control of zero width or height gives a
            // factor of zero and so a zero-sized draw.
            var factorH = (float)Height / (float)Image.Height;

            float positionX;
            float positionY;
            float factor;
            float imgW;
            float imgH;

            switch (SizeMode)
            {
                case ImageSizeMode.MinScale:
                    // MinScale picks the smaller factor so the whole image fits and bands of
                    // BackColor stay visible. Example: a 100x50 control and a 200x200 image give
                    // factors 0.5 and 0.25, so 0.25 and a 50x50 drawn size.
                    factor = Math.Min(factorW, factorH);
                    break;

                // Any value other than MinScale, including casts of undefined integers, falls back
                // to the Zoom behaviour of the larger factor.
                default:
                    factor = Math.Max(factorW, factorH);
                    break;
            }

            // picture dims and offsets
            imgW = Image.Width * factor;
            imgH = Image.Height * factor;
            // Centring offsets go negative in Zoom mode when the scaled image is larger than the
            // control, which crops equal amounts from both sides. Example: a 100x50 control and a
            // 200x200 image give factor 0.5 in Zoom, a 100x100 drawn size and a Y offset of -25.
            positionX = (Width - imgW) / 2;
            positionY = (Height - imgH) / 2;

            g.DrawImage(Image, positionX, positionY, imgW, imgH);
        }

        /// <summary>
        /// Called repeatedly when the uc is resized.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // auto refresh
            Invalidate();
        }

        #endregion

        #region Override ToolTip Behaviors

        /// <summary>
        /// If the current setup has only a uc with picture box functionality, the tooltip can
        /// directly be associated with the uc. If the uc contains multiple elements, the tooltip
        /// will be split in individual tooltips that change for entries on mouse over.
        /// </summary>
        /// <param name="isSimple">Just a bool alibi to get rid of the annoying constant expression warning</param>
        private void OverrideToolTip(bool isSimple = false)
        {
            // if a tooltip is wanted or one is still registered
            if (isSimple || toolTipController.Tag != null)
            {
                // register uc tool tip
                toolTipController.SetToolTip(this, Tooltip);

                // remove the direct tooltip marker of this uc
                toolTipController.Tag = null;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates the components of the UC and sets up the layout.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            toolTipController = new ToolTip(components);
            SuspendLayout();
            Padding = new Padding(5); // internal offset to the boundaries
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposing the container also disposes the ToolTip created with it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
