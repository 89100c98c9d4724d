namespace BCF_Manager
{
	partial class UcEditComment
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblCommentLabel = new System.Windows.Forms.Label();
			this.toolTipMgr = new System.Windows.Forms.ToolTip(this.components);
			this.edCommentText = new System.Windows.Forms.TextBox();
			this.pictSnapshot = new BCF_Manager.UcPictureBoxWithTools();
			this.SuspendLayout();
			// 
			// lblCommentLabel
			// 
			this.lblCommentLabel.AutoSize = true;
			this.lblCommentLabel.Location = new System.Drawing.Point(0, 0);
			this.lblCommentLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.lblCommentLabel.Name = "lblCommentLabel";
			this.lblCommentLabel.Size = new System.Drawing.Size(51, 13);
			this.lblCommentLabel.TabIndex = 0;
			this.lblCommentLabel.Text = "Comment";
			// 
			// edCommentText
			// 
			this.edCommentText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.edCommentText.AcceptsReturn = true;
			this.edCommentText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.edCommentText.Location = new System.Drawing.Point(0, 20);
			this.edCommentText.Margin = new System.Windows.Forms.Padding(4);
			this.edCommentText.Multiline = true;
			this.edCommentText.Name = "edCommentText";
			this.edCommentText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.edCommentText.Size = new System.Drawing.Size(386, 85);
			this.edCommentText.TabIndex = 4;
			this.edCommentText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edCommentText_KeyDown);
			this.edCommentText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.edCommentText_KeyUp);
			this.edCommentText.LostFocus += new System.EventHandler(this.edCommentText_LostFocus);
			this.edCommentText.TextChanged += new System.EventHandler(this.edCommentText_TextChanged);
			// 
			// pictSnapshot
			// 
			this.pictSnapshot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pictSnapshot.BackColor = System.Drawing.Color.White;
			this.pictSnapshot.Image = null;
			this.pictSnapshot.Location = new System.Drawing.Point(388, 0);
			this.pictSnapshot.Margin = new System.Windows.Forms.Padding(0);
			this.pictSnapshot.Name = "pictSnapshot";
			this.pictSnapshot.Size = new System.Drawing.Size(176, 105);
			this.pictSnapshot.SizeMode = UcPictureBoxWithTools.ImageSizeMode.Zoom;
			this.pictSnapshot.TabIndex = 5;
			this.pictSnapshot.Text = "pictSnapshot";
			this.pictSnapshot.Tooltip = null;
			this.pictSnapshot.DoubleClick += new System.EventHandler(this.EditCommentControl_DoubleClick);
			// 
			// UcEditComment
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.pictSnapshot);
			this.Controls.Add(this.edCommentText);
			this.Controls.Add(this.lblCommentLabel);
			this.Margin = new System.Windows.Forms.Padding(5);
			this.Name = "UcEditComment";
			this.Size = new System.Drawing.Size(564, 105);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.ToolTip toolTipMgr;
		private UcPictureBoxWithTools pictSnapshot;
		private System.Windows.Forms.TextBox edCommentText;
		private System.Windows.Forms.Label lblCommentLabel;
	}
}
