namespace BCF_Manager {
    partial class UcQuickIssueInfo {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipController = new System.Windows.Forms.ToolTip(this.components);
            this.lblDescriptionLabel = new System.Windows.Forms.Label();
            this.lblDescriptionText = new System.Windows.Forms.Label();
            this.pictPreview = new UcPictureBoxWithTools();
            this.SuspendLayout();
            // 
            // lblDescriptionLabel
            // 
            this.lblDescriptionLabel.AutoSize = true;
            this.lblDescriptionLabel.Location = new System.Drawing.Point(0, 0);
            this.lblDescriptionLabel.Margin = new System.Windows.Forms.Padding(0);
            this.lblDescriptionLabel.Name = "lblDescriptionLabel";
            this.lblDescriptionLabel.Size = new System.Drawing.Size(60, 13);
            this.lblDescriptionLabel.TabIndex = 0;
            this.lblDescriptionLabel.Text = "Description";
            // 
            // lblDescriptionText
            // 
            this.lblDescriptionText.AutoSize = false;
            this.lblDescriptionText.AutoEllipsis = true;
            this.lblDescriptionText.BackColor = System.Drawing.Color.Transparent;
            this.lblDescriptionText.Dock = System.Windows.Forms.DockStyle.None;
            this.lblDescriptionText.Location = new System.Drawing.Point(1, 20);
            this.lblDescriptionText.Margin = new System.Windows.Forms.Padding(0);
            this.lblDescriptionText.Name = "lblDescriptionText";
            this.lblDescriptionText.Size = new System.Drawing.Size(161, 83);
            this.lblDescriptionText.TabIndex = 2;
            // 
            // pictPreview
            // 
            this.pictPreview.BackColor = System.Drawing.Color.White;
            this.pictPreview.Location = new System.Drawing.Point(167, 0);
            this.pictPreview.Margin = new System.Windows.Forms.Padding(0);
            this.pictPreview.Name = "pictPreview";
            this.pictPreview.Size = new System.Drawing.Size(176, 105);
            this.pictPreview.SizeMode = UcPictureBoxWithTools.ImageSizeMode.Zoom;
            this.pictPreview.TabIndex = 13;
            this.pictPreview.TabStop = false;
            this.pictPreview.DoubleClick += new System.EventHandler(this.OnPicturePreview_DoubleClick);
            // 
            // UC_QuickIssueInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblDescriptionText);
            this.Controls.Add(this.pictPreview);
            this.Controls.Add(this.lblDescriptionLabel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcQuickIssueInfo";
            this.Size = new System.Drawing.Size(344, 106);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

        private UcPictureBoxWithTools pictPreview;
        private System.Windows.Forms.Label lblDescriptionLabel;
        private System.Windows.Forms.Label lblDescriptionText;
        private System.Windows.Forms.ToolTip toolTipController;
    }
}
