/*
 * Shows a modal dialog that tells the user about a new version, with buttons for more information,
 * installing, and closing. The constructor builds the controls, applies localized text, and
 * enables Install only when the data model supplies a non-empty target. Install first tries a
 * local installer file whose path is built from configuration. If that fails, it opens the data
 * model's target through OpenUrl, which swallows launch errors.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using App.Configuration;
using App.Startup;
using PRIVIVEX;

namespace BcfManagerUpdate
{

    /// <summary>
    /// Information, download, install
    /// </summary>
    internal partial class NewVersionForm : Form
    {

        #region UI
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lblExplanation;
        private System.Windows.Forms.Button btnMoreInfo;
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.Button btnClose;
        #endregion UI

        /// <summary>
        /// UI controls text
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyLocalizedText()
        {
            // The label lookup also passes a string-table entry as its second argument.
            lblExplanation.Text = Localization.GetText(AppConfiguration.TEXT_BCF_MANAGER_DOWNLOAD_NEW_VERSION, GetLocalizedText(16092));
            btnInstall.Text = Localization.GetText(AppConfiguration.GUI_INSTALL);
            btnClose.Text = Localization.GetText(AppConfiguration.GUI_CLOSE);
            btnMoreInfo.Text = Localization.GetText(AppConfiguration.GUI_MOREINFO);
        }



        /// <summary>
        /// Allow install of new version
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NewVersionForm()
        {
            StartupHelper.WarmUp();

            InitializeNewVersionFormInstance(this);

            InitializeComponent();

            // This must follow InitializeComponent, because the controls it writes to do not exist
            // before that call.
            ApplyLocalizedText();

            // Install stays disabled when the data model value is null or empty, since the web
            // fallback in btnInstall_Click opens that same value.
            btnInstall.Enabled = !string.IsNullOrEmpty(AppConfiguration.mDataModel.Po6uFN5nQO());
        }


        /// <summary>
        /// Show dialog with title
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowWithTitle(string ctext)
        {
            Text = ctext;

            // This blocks until the dialog closes; btnClose carries DialogResult.Cancel, so
            // clicking it ends the dialog.
            ShowDialog();
        }


        /// <summary>
        /// More info on new version of plugin
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnMoreInfo_Click(object sender, EventArgs e)
        {
            this.OpenUrl(AppConfiguration.TEXT_URL_NEWVERSION_INFO_BCFM);

        }

        /// <summary>
        /// Start local installer, else download installer from web
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnInstall_Click(object sender, EventArgs e)
        {
            string installerPath = "";
            string pth = "";
            bool b = false;

            // The path is concatenated directly from the read value, the installer name and a
            // string-table suffix, so any directory separator must already be present in the read
            // value.
            if (AppConfiguration.TryReadLanguage(AppConfiguration.BIMCOLLAB_INSTALLER, ref installerPath))
            {
                pth = string.Concat(installerPath, AppConfiguration.BIMCOLLAB_INSTALLER, GetLocalizedText(16138));
                if (File.Exists(pth))
                {
                    try
                    {
                        Process.Start(pth);

                        b = true;

                    }
                    catch (Exception)                                                        //Not a worry - start from web
                    {

                    }
                }
            }

            // Reached when the configuration lookup fails, the file is missing, or starting the
            // installer threw.
            if (false == b)
            {
                OpenUrl(AppConfiguration.mDataModel.Po6uFN5nQO());                        //Download from web
            }

        }

        /// <summary>
        /// Launch web page 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenUrl(string v)
        {

            try
            {
                // Any launch failure is ignored, so the dialog simply stays open without an error
                // message.
                Process.Start(v);


            }
            catch (System.Exception)            //SecurityException
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLocalizedText(int id)
        {
            return (string)Resources2.StringTable.GetString(id);
        }

        #region UI
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal and only if it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region WindowsFormDesigner generated
        /// <summary>
        /// Control names and initial texts come from the string table, and ApplyLocalizedText later
        /// overwrites the visible texts of the label and the three buttons.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.lblExplanation = new System.Windows.Forms.Label();
            this.btnMoreInfo = new System.Windows.Forms.Button();
            this.btnInstall = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            SuspendLayout();
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = GetLocalizedText(16150);
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.lblExplanation.Location = new System.Drawing.Point(18, 14);
            this.lblExplanation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblExplanation.Name = GetLocalizedText(16168);
            this.lblExplanation.Size = new System.Drawing.Size(588, 88);
            this.lblExplanation.TabIndex = 0;
            this.lblExplanation.Text = GetLocalizedText(16200);
            this.btnMoreInfo.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnMoreInfo.Location = new System.Drawing.Point(15, 116);
            this.btnMoreInfo.Margin = new System.Windows.Forms.Padding(4);
            this.btnMoreInfo.Name = GetLocalizedText(16544);
            this.btnMoreInfo.Size = new System.Drawing.Size(188, 34);
            this.btnMoreInfo.TabIndex = 2;
            this.btnMoreInfo.Text = GetLocalizedText(16570);
            this.btnMoreInfo.UseVisualStyleBackColor = true;
            this.btnMoreInfo.Click += new System.EventHandler(this.btnMoreInfo_Click);
            this.btnInstall.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnInstall.Location = new System.Drawing.Point(218, 116);
            this.btnInstall.Margin = new System.Windows.Forms.Padding(4);
            this.btnInstall.Name = GetLocalizedText(16592);
            this.btnInstall.Size = new System.Drawing.Size(188, 34);
            this.btnInstall.TabIndex = 1;
            this.btnInstall.Text = GetLocalizedText(16616);
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(420, 116);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = GetLocalizedText(16634);
            this.btnClose.Size = new System.Drawing.Size(188, 34);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = GetLocalizedText(16654);
            this.btnClose.UseVisualStyleBackColor = true;
            this.Icon = BcfManagerResources.Resources.Icon;
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(624, 159);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.btnMoreInfo);
            this.Controls.Add(this.lblExplanation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = GetLocalizedText(16668);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = GetLocalizedText(16698);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion UI
    }
}
