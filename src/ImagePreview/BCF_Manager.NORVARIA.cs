/*
 * Shows a saved snapshot or a supplied image in a resizable modal window whose position and size
 * come from ViewerSettings and are saved back when it closes. The constructor runs
 * Bootstrapper.Initialize and PrepareForm before building the controls, then restores the stored
 * bounds, sets the localized title and tooltip, and sizes the picture box. LoadSnapshot and
 * SetPreviewImage each set the image and then block in ShowDialog. Clicking the picture or
 * pressing Escape closes the window, and FormClosing stores the bounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using AppGlobals;
using InitializerHost;
using ResourceIcons;

namespace ImagePreview
{
    internal partial class PreviewForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictPreview;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnCancel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PreviewForm()
        {
            Bootstrapper.Initialize();
            PrepareForm(this);

            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            // Applied after InitializeComponent so the stored values replace the designer
            // defaults; StartPosition is Manual, so the window is not recentered.
            _ = this.Location = new Point(ViewerSettings.iZoomScreenPosX, ViewerSettings.iZoomScreenPosY);
            _ = this.Size = new System.Drawing.Size(ViewerSettings.iZoomScreenSizeX, ViewerSettings.iZoomScreenSizeY);
            ApplyLocalizedText();
            FitPreviewToClient();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyLocalizedText()
        {
            // The title is the resource text for 25930 followed by the localized snapshot caption.
            this.Text = string.Concat((string)LookupResource(25930), PRIVIVEX.Localization.GetText((string)ViewerSettings.GUI_BIG_SNAPSHOT));
            toolTip1.SetToolTip(this.pictPreview, PRIVIVEX.Localization.GetText((string)ViewerSettings.GUI_TLTP_RESIZE_CLICK));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FitPreviewToClient()
        {
            pictPreview.Width = ClientSize.Width;
            pictPreview.Height = ClientSize.Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadSnapshot(string c)
        {
            try
            {
                // FILE_SNAPSHOT is appended directly to c, so c must already end with any
                // separator the path needs.
                using (System.IO.FileStream fs = new System.IO.FileStream(string.Concat(c, (string)ViewerSettings.FILE_SNAPSHOT), System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // Image.FromStream needs its stream for the image's lifetime, so a detached
                    // copy is kept because the stream is disposed when the using block ends.
                    using (Image loaded = Image.FromStream(fs))
                    {
                        pictPreview.Image = new Bitmap(loaded);
                    }
                    pictPreview.Invalidate();
                }
            }
            catch (Exception ex) { ViewerSettings.ReportError(ex); }
            // This runs even when loading failed, so the dialog still opens, showing whatever
            // image the box already held.
            _ = this.ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPreviewImage(System.Drawing.Image c)
        {
            pictPreview.Image = c;
            pictPreview.Invalidate();
            // This blocks until the picture is clicked or Escape triggers the hidden cancel
            // button.
            _ = this.ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form_FormClosing(object c, FormClosingEventArgs e)
        {
            // The bounds are copied into the settings and saved, so the next constructor call
            // reopens the window at this position and size.
            Point g = this.Location;
            ViewerSettings.iZoomScreenPosX = g.X;
            ViewerSettings.iZoomScreenPosY = g.Y;
            Size o = this.Size;
            ViewerSettings.iZoomScreenSizeX = o.Width;
            ViewerSettings.iZoomScreenSizeY = o.Height;
            ViewerSettings.SaveSettings();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form_Resize(object c, System.EventArgs e)
        {
            FitPreviewToClient();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pictPreview_Click(object c, EventArgs e)
        {
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form_Shown(object c, EventArgs e)
        {
            ViewerSettings.RegisterForm(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictPreview = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // pictPreview
            // 
            this.pictPreview.Location = new System.Drawing.Point(0, 0);
            this.pictPreview.Name = "pictPreview";
            this.pictPreview.Size = new System.Drawing.Size(648, 708);
            this.pictPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictPreview.TabIndex = 20;
            this.pictPreview.TabStop = false;
            this.pictPreview.WaitOnLoad = true;
            this.pictPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictPreview.Click += new System.EventHandler(this.pictPreview_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(-100, -50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 32);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // GalleryBigSnapshot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(648, 708);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pictPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = AppIconHolder.Icon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(200, 150);
            this.Name = "GalleryBigSnapshot";
            this.StartPosition = FormStartPosition.Manual;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.Resize += new System.EventHandler(this.Form_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictPreview)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns object, so callers cast the result, as ApplyLocalizedText does for the title.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LookupResource(int c)
        {
            return global::ResourceLookup.ResourceLookup.Lookup(c);
        }
    }
}
