using System;
using App.Configuration;
using PRIVIVEX;

namespace BcfPublishing
{
    partial class PublishConflictDialog
    {
        /// <summary>
        /// Aktualisiert die UI-Texte basierend auf der aktuellen Sprache
        /// </summary>
        public void ApplyLocalizedText()
        {
            Text = GetStringById(29796) + Localization.GetText(AppConfiguration.GUI_CONFLICT);
            radioDiscardChanges.Text = Localization.GetText(AppConfiguration.GUI_DISCARD_RELOAD_CHANGES);
            radioKeepChanges.Text = Localization.GetText(AppConfiguration.GUI_SAVE_CHANGES);
            btnOK.Text = Localization.GetText(AppConfiguration.GUI_OK);
            grpResolveOptions.Text = Localization.GetText(AppConfiguration.GUI_CHOOSE_ACTION);
            btnCancel.Text = Localization.GetText(AppConfiguration.GUI_CANCEL);
            btnViewInBC.Text = Localization.GetText(AppConfiguration.GUI_VIEW_IN_BC);
            lblResolveDescription.Text = Localization.GetText(AppConfiguration.GUI_ISSUE_CHANGED);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnViewInBC = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.radioKeepChanges = new System.Windows.Forms.RadioButton();
            this.radioDiscardChanges = new System.Windows.Forms.RadioButton();
            this.lblResolveDescription = new System.Windows.Forms.Label();
            this.grpResolveOptions = new System.Windows.Forms.GroupBox();
            this.grpResolveOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(272, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 23);
            this.btnCancel.TabIndex = 40;
            this.btnCancel.Text = STRINGS.gui_cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnViewInBC
            // 
            this.btnViewInBC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnViewInBC.Location = new System.Drawing.Point(11, 110);
            this.btnViewInBC.Name = "btnViewInBC";
            this.btnViewInBC.Size = new System.Drawing.Size(149, 23);
            this.btnViewInBC.TabIndex = 20;
            this.btnViewInBC.Text = STRINGS.gui_view_in_bc;
            this.btnViewInBC.UseVisualStyleBackColor = true;
            this.btnViewInBC.Click += new System.EventHandler(this.btnViewInBC_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(166, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 23);
            this.btnOK.TabIndex = 30;
            this.btnOK.Text = STRINGS.gui_ok;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // radioKeepChanges
            // 
            this.radioKeepChanges.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioKeepChanges.Location = new System.Drawing.Point(6, 19);
            this.radioKeepChanges.Name = "radioKeepChanges";
            this.radioKeepChanges.Size = new System.Drawing.Size(348, 17);
            this.radioKeepChanges.TabIndex = 0;
            this.radioKeepChanges.TabStop = true;
            this.radioKeepChanges.Text = STRINGS.gui_save_changes;
            this.radioKeepChanges.UseVisualStyleBackColor = true;
            this.radioKeepChanges.CheckedChanged += new System.EventHandler(this.radioKeepChanges_CheckedChanged);
            // 
            // radioDiscardChanges
            // 
            this.radioDiscardChanges.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioDiscardChanges.Location = new System.Drawing.Point(6, 42);
            this.radioDiscardChanges.Name = "radioDiscardChanges";
            this.radioDiscardChanges.Size = new System.Drawing.Size(348, 17);
            this.radioDiscardChanges.TabIndex = 10;
            this.radioDiscardChanges.TabStop = true;
            this.radioDiscardChanges.Text = STRINGS.gui_discard_reload_changes;
            this.radioDiscardChanges.UseVisualStyleBackColor = true;
            this.radioDiscardChanges.CheckedChanged += new System.EventHandler(this.radioDiscardChanges_CheckedChanged);
            // 
            // lblResolveDescription
            // 
            this.lblResolveDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblResolveDescription.Location = new System.Drawing.Point(13, 13);
            this.lblResolveDescription.Name = "lblResolveDescription";
            this.lblResolveDescription.Size = new System.Drawing.Size(359, 13);
            this.lblResolveDescription.TabIndex = 0;
            this.lblResolveDescription.Text = STRINGS.issue_changed;
            // 
            // grpResolveOptions
            // 
            this.grpResolveOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpResolveOptions.Controls.Add(this.radioDiscardChanges);
            this.grpResolveOptions.Controls.Add(this.radioKeepChanges);
            this.grpResolveOptions.Location = new System.Drawing.Point(12, 33);
            this.grpResolveOptions.Name = "grpResolveOptions";
            this.grpResolveOptions.Size = new System.Drawing.Size(360, 66);
            this.grpResolveOptions.TabIndex = 10;
            this.grpResolveOptions.TabStop = false;
            this.grpResolveOptions.Text = STRINGS.gui_choose_action;
            // 
            // PublishConflictDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 144);
            this.Controls.Add(this.grpResolveOptions);
            this.Controls.Add(this.lblResolveDescription);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnViewInBC);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::BcfManagerResources.Resources.Icon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "resolveProblem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.grpResolveOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnViewInBC;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton radioKeepChanges;
        private System.Windows.Forms.RadioButton radioDiscardChanges;
        private System.Windows.Forms.Label lblResolveDescription;
        private System.Windows.Forms.GroupBox grpResolveOptions;
    }
}
