using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Configuration;
using App.Startup;
using DataModels;
using PRIVIVEX;
using Resources2;

namespace AboutDialogs
{
    internal partial class AboutForm : Form
    {
        private IContainer components;
        private PictureBox picLogoBCFManagerPrivivex;
        private GroupBox grpManagerFor;
        private Label lblCopyrightPrivivex;
        private Label lblVersion;
        private Button btnOk;
        /// <summary>
        /// Created hidden in InitializeComponent and given only a caption here; no click handler is
        /// attached.
        /// </summary>
        private Button btnActivateLicense;
        private Label lblDBversion;
        private Label lblWSversion;
        private Label lblAPIversion;
        private Label lblDBversion1;
        private Label lblWSversion1;
        private Label lblAPIversion1;

        public void LoadLocalizedTexts()
        {
            this.Text = GetResourceString(29796) + Localization.GetText(AppConfiguration.GUI_INFO);
            this.grpManagerFor.Text = GetResourceString(16092);
            this.btnActivateLicense.Text = Localization.GetText(AppConfiguration.LA_OK_ACTIVATE_BTN);
            this.btnOk.Text = Localization.GetText(AppConfiguration.GUI_OK);
            this.lblAPIversion1.Text = Localization.GetText(AppConfiguration.INFO_LBL_API);
            this.lblWSversion1.Text = Localization.GetText(AppConfiguration.INFO_LBL_WS);
            this.lblDBversion1.Text = Localization.GetText(AppConfiguration.INFO_LBL_DB);
            this.lblCopyrightPrivivex.Text = AppConfiguration.sDisplayCopyRight;
        }

        /// <summary>
        /// Order matters: LoadLocalizedTexts writes to controls that exist only after
        /// InitializeComponent has run.
        /// </summary>
        public AboutForm()
        {
            StartupHelper.WarmUp();
            AttachForm(this);
            this.InitializeComponent();
            this.LoadLocalizedTexts();
        }

        public DialogResult ShowAbout(DataModel model)
        {
            this.lblVersion.Text = Localization.GetText(AppConfiguration.INFO_VERSION_BUILD, new object[]
            {
                AppConfiguration.sDisplayVersion,
                AppConfiguration.ReadSelectedText()
            });
            // Each value is cast to string. A null or empty value shows the localized
            // not-connected text instead. For the web service and database, so does a value whose
            // lowercase form equals the model's not-connected message. The API version gets only
            // the empty check.
            string apiVersion = (string)model.GetApiVersion();
            string webServiceVersion = (string)model.GetWebServiceVersion();
            string databaseVersion = (string)model.GetDatabaseVersion();
            this.lblAPIversion.Text = (string.IsNullOrEmpty(apiVersion) ? Localization.GetText(AppConfiguration.TEXT_NOT_CONNECTED) : apiVersion);
            this.lblWSversion.Text = ((string.IsNullOrEmpty(webServiceVersion) || webServiceVersion.ToLower() == AppConfiguration.TEXT_NOT_CONNECTED_MESSAGE_FROM_DM) ? Localization.GetText(AppConfiguration.TEXT_NOT_CONNECTED) : webServiceVersion);
            this.lblDBversion.Text = ((string.IsNullOrEmpty(databaseVersion) || databaseVersion.ToLower() == AppConfiguration.TEXT_NOT_CONNECTED_MESSAGE_FROM_DM) ? Localization.GetText(AppConfiguration.TEXT_NOT_CONNECTED) : databaseVersion);
            // Blocks until the form closes; the result of ShowDialog is discarded, so callers
            // always receive OK.
            this.ShowDialog();
            return DialogResult.OK;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Looks up a string by numeric id in StringTable; used for captions, control names and the
        /// logo's resource key.
        /// </summary>
        internal static string GetResourceString(int id)
        {
            return (string)StringTable.GetString(id);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
            this.grpManagerFor = new GroupBox();
            this.lblDBversion1 = new Label();
            this.lblWSversion1 = new Label();
            this.lblAPIversion1 = new Label();
            this.lblDBversion = new Label();
            this.lblWSversion = new Label();
            this.lblAPIversion = new Label();
            this.lblCopyrightPrivivex = new Label();
            this.lblVersion = new Label();
            this.btnOk = new Button();
            this.btnActivateLicense = new Button();
            this.picLogoBCFManagerPrivivex = new PictureBox();
            this.grpManagerFor.SuspendLayout();
            ((ISupportInitialize)this.picLogoBCFManagerPrivivex).BeginInit();
            this.SuspendLayout();
            // 
            // grpManagerFor
            // 
            this.grpManagerFor.Controls.Add(this.lblDBversion1);
            this.grpManagerFor.Controls.Add(this.lblWSversion1);
            this.grpManagerFor.Controls.Add(this.lblAPIversion1);
            this.grpManagerFor.Controls.Add(this.lblDBversion);
            this.grpManagerFor.Controls.Add(this.lblWSversion);
            this.grpManagerFor.Controls.Add(this.lblAPIversion);
            this.grpManagerFor.Controls.Add(this.lblCopyrightPrivivex);
            this.grpManagerFor.Controls.Add(this.lblVersion);
            this.grpManagerFor.Location = new Point(12, 91);
            this.grpManagerFor.Name = GetResourceString(33136);
            this.grpManagerFor.Size = new Size(330, 138);
            this.grpManagerFor.TabIndex = 0;
            this.grpManagerFor.TabStop = false;
            this.grpManagerFor.Text = GetResourceString(16092);
            // 
            // lblDBversion1
            // 
            this.lblDBversion1.Location = new Point(6, 90);
            this.lblDBversion1.Name = GetResourceString(33166);
            this.lblDBversion1.Size = new Size(179, 13);
            this.lblDBversion1.TabIndex = 8;
            this.lblDBversion1.Text = GetResourceString(33196);
            // 
            // lblWSversion1
            // 
            this.lblWSversion1.Location = new Point(6, 77);
            this.lblWSversion1.Name = GetResourceString(33218);
            this.lblWSversion1.Size = new Size(179, 13);
            this.lblWSversion1.TabIndex = 6;
            this.lblWSversion1.Text = GetResourceString(33248);
            // 
            // lblAPIversion1
            // 
            this.lblAPIversion1.Location = new Point(6, 64);
            this.lblAPIversion1.Name = GetResourceString(33274);
            this.lblAPIversion1.Size = new Size(179, 13);
            this.lblAPIversion1.TabIndex = 4;
            this.lblAPIversion1.Text = GetResourceString(33306);
            // 
            // lblDBversion
            // 
            this.lblDBversion.Location = new Point(191, 88);
            this.lblDBversion.Name = GetResourceString(33318);
            this.lblDBversion.Size = new Size(133, 13);
            this.lblDBversion.TabIndex = 9;
            this.lblDBversion.Text = GetResourceString(33346);
            // 
            // lblWSversion
            // 
            this.lblWSversion.Location = new Point(191, 75);
            this.lblWSversion.Name = GetResourceString(33382);
            this.lblWSversion.Size = new Size(133, 13);
            this.lblWSversion.TabIndex = 7;
            this.lblWSversion.Text = GetResourceString(33410);
            // 
            // lblAPIversion
            // 
            this.lblAPIversion.Location = new Point(191, 62);
            this.lblAPIversion.Name = GetResourceString(33446);
            this.lblAPIversion.Size = new Size(133, 13);
            this.lblAPIversion.TabIndex = 5;
            this.lblAPIversion.Text = GetResourceString(33476);
            // 
            // lblCopyrightPrivivex
            // 
            this.lblCopyrightPrivivex.AutoSize = true;
            this.lblCopyrightPrivivex.Location = new Point(6, 113);
            this.lblCopyrightPrivivex.Name = GetResourceString(33514);
            this.lblCopyrightPrivivex.Size = new Size(0, 13);
            this.lblCopyrightPrivivex.TabIndex = 10;
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new Point(6, 15);
            this.lblVersion.Name = GetResourceString(33552);
            this.lblVersion.Size = new Size(318, 13);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = GetResourceString(33576);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.Cancel;
            this.btnOk.Location = new Point(275, 240);
            this.btnOk.Name = GetResourceString(30440);
            this.btnOk.Size = new Size(68, 22);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = GetResourceString(33606);
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnActivateLicense
            // 
            this.btnActivateLicense.DialogResult = DialogResult.Cancel;
            this.btnActivateLicense.Location = new Point(142, 240);
            this.btnActivateLicense.Name = GetResourceString(33616);
            this.btnActivateLicense.Size = new Size(72, 22);
            this.btnActivateLicense.TabIndex = 2;
            this.btnActivateLicense.Text = GetResourceString(33656);
            this.btnActivateLicense.UseVisualStyleBackColor = true;
            this.btnActivateLicense.Visible = false;
            // 
            // picLogoBCFManagerPrivivex
            // 
            this.picLogoBCFManagerPrivivex.Image = (Image)resources.GetObject(GetResourceString(33678));
            this.picLogoBCFManagerPrivivex.Location = new Point(142, 12);
            this.picLogoBCFManagerPrivivex.Name = GetResourceString(29848);
            this.picLogoBCFManagerPrivivex.Size = new Size(70, 69);
            this.picLogoBCFManagerPrivivex.SizeMode = PictureBoxSizeMode.Zoom;
            this.picLogoBCFManagerPrivivex.TabIndex = 0;
            this.picLogoBCFManagerPrivivex.TabStop = false;
            // 
            // AboutForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btnOk;
            this.ClientSize = new Size(354, 273);
            this.Controls.Add(this.grpManagerFor);
            this.Controls.Add(this.btnActivateLicense);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.picLogoBCFManagerPrivivex);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = BcfManagerResources.Resources.Icon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = GetResourceString(33716);
            this.StartPosition = FormStartPosition.CenterParent;
            this.grpManagerFor.ResumeLayout(false);
            this.grpManagerFor.PerformLayout();
            ((ISupportInitialize)this.picLogoBCFManagerPrivivex).EndInit();
            this.ResumeLayout(false);
        }
    }
}
