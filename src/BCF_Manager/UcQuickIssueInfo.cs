/*
 * Shows an issue's description text beside a snapshot preview in a tile. Assigning Issue refills
 * the text, adds a tooltip when the text is cut off, and loads the thumbnail or full snapshot
 * image, with an empty-tile image as the fallback. Changes to size, padding, SnapshotImageWidth or
 * SnapshotImageRight reflow the layout, but reflow is skipped while the constructor runs. A
 * double-click on the preview is re-raised as this control's DoubleClick, and two custom events
 * keep their handlers in the inherited Events list under static keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Configuration;
using Layout;

using BCF_Manager;

namespace BCF_Manager
{
	public partial class UcQuickIssueInfo : UserControl
	{
		#region EVENTS

		/// <summary>
		/// Event which is thrown on show large snapshot button click
		/// </summary>
		public event EventHandler ShowLargeSnapshotClick
        {
            // Handlers go into the component's Events list under the static key, so the control
            // needs no delegate field of its own.
            add { Events.AddHandler(EVENT_SHOW_LARGE_SNAPSHOT, value); }
            remove { Events.RemoveHandler(EVENT_SHOW_LARGE_SNAPSHOT, value); }
        }
        /// <summary>
        /// Only the identity of this object matters, as the lookup key in Events.
        /// </summary>
        private static readonly object EVENT_SHOW_LARGE_SNAPSHOT = new object();

        /// <summary>
        /// Event which is thrown on show viewpoint info button click
        /// </summary>
        public event EventHandler ShowViewpointInfoClick
        {
            add { Events.AddHandler(EVENT_SHOW_VIEWPOINT_INFO, value); }
            remove { Events.RemoveHandler(EVENT_SHOW_VIEWPOINT_INFO, value); }
        }
        private static readonly object EVENT_SHOW_VIEWPOINT_INFO = new object();

        #endregion

        #region MEMBERS

        /// <summary>
        /// Starts true so reflows triggered while the designer code sets sizes are ignored until
        /// Construct has recorded the snapshot geometry.
        /// </summary>
        bool mIsInitializing = true;

		/// <summary>
		/// Shared by all instances and used only for the overflow measurement in UpdateControls,
		/// laying text out from the top-left like the label.
		/// </summary>
		private static StringFormat smTooltipMesureStringFormat = new StringFormat(StringFormatFlags.LineLimit)
		{
			Alignment = StringAlignment.Near,
			LineAlignment = StringAlignment.Near
		};

		private int mSnapshotImageWidth;

		public int SnapshotImageWidth
		{
			set
			{
				// Zero, negative and unchanged widths are ignored and cause no reflow.
				if (value > 0 && value != mSnapshotImageWidth)
				{
					mSnapshotImageWidth = value;
					ReflowLayout();
				}
			}
			get
			{
				return mSnapshotImageWidth;
			}
		}

		private int mSnapshotImageRight;

		public int SnapshotImageRight
		{
			set
			{
				// Zero is accepted and places the snapshot flush with the right edge; negative and
				// unchanged values are ignored.
				if (value >= 0 && value != mSnapshotImageRight)
				{
					mSnapshotImageRight = value;
					ReflowLayout();
				}
			}
			get
			{
				return mSnapshotImageRight;
			}
		}

        private IssueModel.Issue mIssue;
        internal IssueModel.Issue Issue
        {
            get { return mIssue; }
            set
            {
                mIssue = value;
                // Every assignment, even of the same issue, reloads the text and image.
                UpdateControls();
            }
        }

		#endregion
		
		#region METHODS

        public UcQuickIssueInfo()
		{
			// Resize events raised inside InitializeComponent call ReflowLayout, which must not
			// run before Construct stores the snapshot geometry.
			mIsInitializing = true;
			InitializeComponent();
			Construct();
			mIsInitializing = false;
		}

		#region CONSTRUCT

		private void Construct()
		{
			// remember snapshot dimensions so that the control is displayed well when it is first displayed
			mSnapshotImageWidth = pictPreview.Width;
			// Kept as a distance from the right edge so the snapshot stays anchored right on
			// resize; with the designer values this is 344 - (167 + 176) = 1.
			mSnapshotImageRight = ClientSize.Width - pictPreview.Right;
			
			Localize();
		}

		#endregion
		
		#region RESOURCES

		public void Localize()
        {
            pictPreview.Tooltip = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_TLTP_DOUBLECLICK_TO_ZOOM_TO);
            lblDescriptionLabel.Text = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_LBL_ISSUE_DESCRIPTION);
		}

		#endregion

        #region GUI_EVENTS

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ReflowLayout();
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            ReflowLayout();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            lblDescriptionLabel.Enabled = Enabled;
        }

        /// <summary>
        /// Draw description border
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // With the text at left 2, the frame runs from x 0 to one pixel left of the preview,
            // and from two pixels above the text to one pixel above the preview's bottom.
            e.Graphics.DrawRectangle(
                SystemPens.ControlLight,
                lblDescriptionText.Left - 2,
                lblDescriptionText.Top - 2,
                pictPreview.Left - 1,
                (pictPreview.Height - lblDescriptionText.Top) + 1
            );
        }

        /// <summary>
        /// Pass the snapshot double click on to the control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPicturePreview_DoubleClick(object sender, EventArgs e)
        {
            // The owner can subscribe to the tile's own DoubleClick instead of reaching the inner
            // picture box.
            OnDoubleClick(e);
        }

        #endregion

        #region EVENHANDLERS

        /// <summary>
        /// Invoke SnapshotDoubleClick event
        /// </summary>
        private void OnShowLargeSnapshotClick()
        {
            // The lookup gives null when nothing is subscribed, so the invoke is null-conditional.
            var eventHandler = Events[EVENT_SHOW_LARGE_SNAPSHOT] as EventHandler;
            eventHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Invoke OnShowViewpointInfoClick event
        /// </summary>
        private void OnShowViewpointInfoClick()
        {
            var eventHandler = Events[EVENT_SHOW_VIEWPOINT_INFO] as EventHandler;
            eventHandler?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        
        protected void ReflowLayout()
		{
			if (mIsInitializing)
				return;

			// Redraw is suspended so the several bound changes below produce one repaint.
			NativeWindowMethods.SuspendRedraw(this);
            // Width of the snapshot
            pictPreview.Width = mSnapshotImageWidth;
            // Right edge of the snapshot image
			pictPreview.Left = this.ClientSize.Width - mSnapshotImageRight - mSnapshotImageWidth + 1;
			// The preview's left edge was just derived from the right anchor: for a width of 344,
			// a right gap of 1 and an image width of 176, it is 344 - 1 - 176 + 1 = 168.
			lblDescriptionText.Left = 2;
			// Move description below labels and snapshot
			var descriptionTop = lblDescriptionLabel.Bottom + 8;
			lblDescriptionText.Top = descriptionTop;
			// Description label width
			lblDescriptionText.Width = pictPreview.Left - 4;
			// Description max height (whole lines only)
			var lblHeightPerLine = lblDescriptionText.Font.Height;
			// Integer division keeps whole lines only, so no line shows half clipped; with a
			// caption bottom of 13, a top of 21 and a font height of 13, (105 - 21 - 4) / 13 = 6
			// lines, giving 78 pixels.
			var lblMaxHeight = lblHeightPerLine * ((pictPreview.Height - lblDescriptionText.Top - 4) / lblHeightPerLine);
			lblDescriptionText.Height = lblMaxHeight;
            NativeWindowMethods.ResumeRedraw(this);
		}

		/// <summary>
		/// Set properties based on issue
		/// </summary>
		private void UpdateControls()
		{
			// Stays false for a null issue, which already has the empty image from the reset
			// below.
			bool showEmptySnapshot = false;

			// The image and tooltip are reset first so nothing from the previous issue remains,
			// including when the new issue is null.
			pictPreview.Image = BcfManagerResources.Resources.Image_IssueTileEmpty;
			toolTipController.SetToolTip(lblDescriptionText, string.Empty);

			// Description
			if (mIssue == null)
			{
				lblDescriptionText.Text = string.Empty;
				return;
			}

			lblDescriptionText.Text = mIssue.GetDescription();

			// Display description tooltip when the text does not fit
			using (Graphics graphics = lblDescriptionText.CreateGraphics())
			{
				// Measured with the label's own width and no height limit; any taller result
				// means the ellipsis has cut text off.
				var measure = graphics.MeasureString(lblDescriptionText.Text, lblDescriptionText.Font, lblDescriptionText.Width, smTooltipMesureStringFormat);
				// A measured height above the label's height means the ellipsis hides text, so the
				// full text becomes the tooltip.
				if (measure.Height > lblDescriptionText.Height)
				{
					toolTipController.SetToolTip(lblDescriptionText, lblDescriptionText.Text);
				}
			}

			showEmptySnapshot = true;

			// Snapshot
			if (mIssue.HasSnapshot())
			{
				try
				{
					// If the cast or a read throws, the empty catch leaves showEmptySnapshot true
					// and the fallback image is used.
					var snapshot = (Media2.ByteBuffer)mIssue.GetSnapshot();

					if (snapshot != null)
					{
						// get binary image data into memory
						if (snapshot.hasThumbnail())
						{
							// The thumbnail is preferred over the full snapshot, and the buffer is
							// sized exactly to the reported byte count.
							uint thumbNailDataSize = snapshot.getThumbnailSize();
							byte[] thumbNailData = new byte[thumbNailDataSize];
							snapshot.readThumbnail(thumbNailData, thumbNailDataSize);
							pictPreview.Image = AppConfiguration.BytesToImage(thumbNailData);
							showEmptySnapshot = false;
						}
						else if (snapshot.hasSnapshot())
						{
							uint snapshotDataSize = snapshot.getSnapshotSize();
							byte[] snapshotData = new byte[snapshotDataSize];
							snapshot.readSnapshot(snapshotData, snapshotDataSize);
							pictPreview.Image = AppConfiguration.BytesToImage(snapshotData);
							showEmptySnapshot = false;
						}
					}
				}
				catch
				{
				}
			}

			// Reached when there is no snapshot, the buffer is null, it holds neither image, or
			// loading threw.
			if (showEmptySnapshot)
			{
				pictPreview.Image = BcfManagerResources.Resources.Image_IssueTileEmpty;
			}
		}

		#endregion
    }
}
