using System;

namespace ProjectSettingsUi
{
    partial class SettingsForm
    {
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
            this.components = new System.ComponentModel.Container();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.lblAssignedToExplanation = new System.Windows.Forms.Label();
            this.tb_Email = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.chckProxy = new System.Windows.Forms.CheckBox();
            this.chkKeepScale = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnTestConnect = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.lblZoomExplanation = new System.Windows.Forms.Label();
            this.lbl_Stay_Orthographic = new System.Windows.Forms.CheckBox();
            this.grpProxy = new System.Windows.Forms.GroupBox();
            this.chkProxyEnabled = new System.Windows.Forms.CheckBox();
            this.lblProxy = new System.Windows.Forms.Label();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.lblProxyPort = new System.Windows.Forms.Label();
            this.txtProxyPassword = new System.Windows.Forms.TextBox();
            this.txtProxyName = new System.Windows.Forms.TextBox();
            this.txtProxyServer = new System.Windows.Forms.TextBox();
            this.lblProxyPassword = new System.Windows.Forms.Label();
            this.lblProxyName = new System.Windows.Forms.Label();
            this.lblProxyHost = new System.Windows.Forms.Label();
            this.grpViewName = new System.Windows.Forms.GroupBox();
            this.lblViewExplanation = new System.Windows.Forms.Label();
            this.txtViewName = new System.Windows.Forms.TextBox();
            this.lblViewName = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkStatisticsTracking = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.openFileImportLanguage = new System.Windows.Forms.OpenFileDialog();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbCoordinateBase = new System.Windows.Forms.ComboBox();
            this.grpSettings.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.grpProxy.SuspendLayout();
            this.grpViewName.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleName = "btnOK";
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(301, 594);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 50;
            this.btnOK.Text = GetStringByKey(13044);
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleName = "btnCancel";
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(387, 594);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 60;
            this.btnCancel.Text = GetStringByKey(13074);
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // grpSettings
            // 
            this.grpSettings.AccessibleName = "grpSettings";
            this.grpSettings.Controls.Add(this.lblAssignedToExplanation);
            this.grpSettings.Controls.Add(this.tb_Email);
            this.grpSettings.Controls.Add(this.lblEmail);
            this.grpSettings.Location = new System.Drawing.Point(12, 6);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new System.Drawing.Size(454, 70);
            this.grpSettings.TabIndex = 0;
            this.grpSettings.TabStop = false;
            // 
            // lblAssignedToExplanation
            // 
            this.lblAssignedToExplanation.AccessibleName = "lblAssignedToExplanation";
            this.lblAssignedToExplanation.BackColor = System.Drawing.Color.Transparent;
            this.lblAssignedToExplanation.Font = new System.Drawing.Font(GetStringByKey(18560), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAssignedToExplanation.Location = new System.Drawing.Point(10, 45);
            this.lblAssignedToExplanation.Name = "lblAssignedToExplanation";
            this.lblAssignedToExplanation.Size = new System.Drawing.Size(434, 28);
            this.lblAssignedToExplanation.TabIndex = 11;
            this.lblAssignedToExplanation.Text = GetStringByKey(34504);
            // 
            // tb_Email
            // 
            this.tb_Email.AccessibleName = "tb_Email";
            this.tb_Email.Location = new System.Drawing.Point(136, 19);
            this.tb_Email.Margin = new System.Windows.Forms.Padding(12);
            this.tb_Email.Name = "tb_Email";
            this.tb_Email.Size = new System.Drawing.Size(305, 20);
            this.tb_Email.TabIndex = 10;
            this.tb_Email.TextChanged += new System.EventHandler(this.tb_Email_TextChanged);
            // 
            // lblEmail
            // 
            this.lblEmail.AccessibleName = "lblEmail";
            this.lblEmail.Location = new System.Drawing.Point(9, 21);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(120, 13);
            this.lblEmail.TabIndex = 0;
            this.lblEmail.Text = GetStringByKey(34678);
            // 
            // chckProxy
            // 
            this.chckProxy.AccessibleName = "chckProxy";
            this.chckProxy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chckProxy.AutoSize = true;
            this.chckProxy.Location = new System.Drawing.Point(182, 598);
            this.chckProxy.Name = "chckProxy";
            this.chckProxy.Size = new System.Drawing.Size(101, 17);
            this.chckProxy.TabIndex = 30;
            this.chckProxy.Text = GetStringByKey(34714);
            this.chckProxy.UseVisualStyleBackColor = true;
            this.chckProxy.Visible = false;
            // 
            // chkKeepScale
            // 
            this.chkKeepScale.AccessibleName = "chkKeepScale";
            this.chkKeepScale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkKeepScale.Location = new System.Drawing.Point(12, 598);
            this.chkKeepScale.Name = "chkKeepScale";
            this.chkKeepScale.Size = new System.Drawing.Size(237, 17);
            this.chkKeepScale.TabIndex = 25;
            this.chkKeepScale.Text = GetStringByKey(34786);
            this.chkKeepScale.UseVisualStyleBackColor = true;
            this.chkKeepScale.Visible = false;
            // 
            // btnTestConnect
            // 
            this.btnTestConnect.AccessibleName = "btnTestConnect";
            this.btnTestConnect.Location = new System.Drawing.Point(386, 178);
            this.btnTestConnect.Name = "btnTestConnect";
            this.btnTestConnect.Size = new System.Drawing.Size(55, 23);
            this.btnTestConnect.TabIndex = 10;
            this.btnTestConnect.Text = GetStringByKey(34862);
            this.btnTestConnect.UseVisualStyleBackColor = true;
            this.btnTestConnect.Click += new System.EventHandler(this.btnTestConnect_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.AccessibleName = "groupBox6";
            this.groupBox6.Controls.Add(this.cmbCoordinateBase);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.lblZoomExplanation);
            this.groupBox6.Controls.Add(this.lbl_Stay_Orthographic);
            this.groupBox6.Location = new System.Drawing.Point(12, 82);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(454, 99);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = GetStringByKey(34896);
            // 
            // lblZoomExplanation
            // 
            this.lblZoomExplanation.AccessibleName = "lblZoomExplanation";
            this.lblZoomExplanation.Font = new System.Drawing.Font(GetStringByKey(18560), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZoomExplanation.Location = new System.Drawing.Point(10, 66);
            this.lblZoomExplanation.Name = "lblZoomExplanation";
            this.lblZoomExplanation.Size = new System.Drawing.Size(434, 28);
            this.lblZoomExplanation.TabIndex = 2;
            this.lblZoomExplanation.Text = GetStringByKey(34958);
            this.lblZoomExplanation.Visible = false;
            // 
            // lbl_Stay_Orthographic
            // 
            this.lbl_Stay_Orthographic.AccessibleName = "lbl_Stay_Orthographic";
            this.lbl_Stay_Orthographic.Location = new System.Drawing.Point(12, 48);
            this.lbl_Stay_Orthographic.Name = "lbl_Stay_Orthographic";
            this.lbl_Stay_Orthographic.Size = new System.Drawing.Size(429, 17);
            this.lbl_Stay_Orthographic.TabIndex = 1;
            this.lbl_Stay_Orthographic.Text = GetStringByKey(35136);
            this.lbl_Stay_Orthographic.UseVisualStyleBackColor = true;
            this.lbl_Stay_Orthographic.Click += new System.EventHandler(this.chkStayInOrtho_Clicked);
            // 
            // grpProxy
            // 
            this.grpProxy.AccessibleName = "grpProxy";
            this.grpProxy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpProxy.Controls.Add(this.chkProxyEnabled);
            this.grpProxy.Controls.Add(this.lblProxy);
            this.grpProxy.Controls.Add(this.btnTestConnect);
            this.grpProxy.Controls.Add(this.txtProxyPort);
            this.grpProxy.Controls.Add(this.lblProxyPort);
            this.grpProxy.Controls.Add(this.txtProxyPassword);
            this.grpProxy.Controls.Add(this.txtProxyName);
            this.grpProxy.Controls.Add(this.txtProxyServer);
            this.grpProxy.Controls.Add(this.lblProxyPassword);
            this.grpProxy.Controls.Add(this.lblProxyName);
            this.grpProxy.Controls.Add(this.lblProxyHost);
            this.grpProxy.Location = new System.Drawing.Point(12, 271);
            this.grpProxy.Name = "grpProxy";
            this.grpProxy.Size = new System.Drawing.Size(454, 215);
            this.grpProxy.TabIndex = 3;
            this.grpProxy.TabStop = false;
            this.grpProxy.Text = GetStringByKey(35216);
            // 
            // chkProxyEnabled
            // 
            this.chkProxyEnabled.AccessibleName = "chkProxyEnabled";
            this.chkProxyEnabled.Location = new System.Drawing.Point(12, 22);
            this.chkProxyEnabled.Name = "chkProxyEnabled";
            this.chkProxyEnabled.Size = new System.Drawing.Size(429, 17);
            this.chkProxyEnabled.TabIndex = 0;
            this.chkProxyEnabled.Text = GetStringByKey(35278);
            this.chkProxyEnabled.UseVisualStyleBackColor = true;
            this.chkProxyEnabled.CheckedChanged += new System.EventHandler(this.chkProxyEnabled_Clicked);
            // 
            // lblProxy
            // 
            this.lblProxy.AccessibleName = "lblProxy";
            this.lblProxy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProxy.Font = new System.Drawing.Font(GetStringByKey(18560), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProxy.Location = new System.Drawing.Point(12, 48);
            this.lblProxy.Name = "lblProxy";
            this.lblProxy.Size = new System.Drawing.Size(429, 49);
            this.lblProxy.TabIndex = 1;
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Location = new System.Drawing.Point(386, 100);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(55, 20);
            this.txtProxyPort.TabIndex = 5;
            // 
            // lblProxyPort
            // 
            this.lblProxyPort.AccessibleName = "lblProxyPort";
            this.lblProxyPort.Location = new System.Drawing.Point(289, 103);
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.Size = new System.Drawing.Size(91, 13);
            this.lblProxyPort.TabIndex = 4;
            this.lblProxyPort.Text = GetStringByKey(35396);
            this.lblProxyPort.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtProxyPassword
            // 
            this.txtProxyPassword.AccessibleName = "txtProxyPassword";
            this.txtProxyPassword.Location = new System.Drawing.Point(136, 152);
            this.txtProxyPassword.Name = "txtProxyPassword";
            this.txtProxyPassword.PasswordChar = '•';
            this.txtProxyPassword.Size = new System.Drawing.Size(305, 20);
            this.txtProxyPassword.TabIndex = 9;
            // 
            // txtProxyName
            // 
            this.txtProxyName.AccessibleName = "txtProxyName";
            this.txtProxyName.Location = new System.Drawing.Point(136, 126);
            this.txtProxyName.Name = "txtProxyName";
            this.txtProxyName.Size = new System.Drawing.Size(305, 20);
            this.txtProxyName.TabIndex = 7;
            // 
            // txtProxyServer
            // 
            this.txtProxyServer.AccessibleName = "txtProxyServer";
            this.txtProxyServer.Location = new System.Drawing.Point(136, 100);
            this.txtProxyServer.Name = "txtProxyServer";
            this.txtProxyServer.Size = new System.Drawing.Size(140, 20);
            this.txtProxyServer.TabIndex = 3;
            // 
            // lblProxyPassword
            // 
            this.lblProxyPassword.AccessibleName = "lblProxyPassword";
            this.lblProxyPassword.Location = new System.Drawing.Point(9, 155);
            this.lblProxyPassword.Name = "lblProxyPassword";
            this.lblProxyPassword.Size = new System.Drawing.Size(120, 13);
            this.lblProxyPassword.TabIndex = 8;
            this.lblProxyPassword.Text = GetStringByKey(35540);
            // 
            // lblProxyName
            // 
            this.lblProxyName.AccessibleName = "lblProxyName";
            this.lblProxyName.Location = new System.Drawing.Point(9, 129);
            this.lblProxyName.Name = "lblProxyName";
            this.lblProxyName.Size = new System.Drawing.Size(120, 13);
            this.lblProxyName.TabIndex = 6;
            this.lblProxyName.Text = GetStringByKey(35588);
            // 
            // lblProxyHost
            // 
            this.lblProxyHost.AccessibleName = "lblProxyHost";
            this.lblProxyHost.Location = new System.Drawing.Point(9, 103);
            this.lblProxyHost.Name = "lblProxyHost";
            this.lblProxyHost.Size = new System.Drawing.Size(120, 13);
            this.lblProxyHost.TabIndex = 2;
            this.lblProxyHost.Text = GetStringByKey(35636);
            // 
            // grpViewName
            // 
            this.grpViewName.AccessibleName = "grpViewName";
            this.grpViewName.Controls.Add(this.lblViewExplanation);
            this.grpViewName.Controls.Add(this.txtViewName);
            this.grpViewName.Controls.Add(this.lblViewName);
            this.grpViewName.Location = new System.Drawing.Point(12, 186);
            this.grpViewName.Name = "grpViewName";
            this.grpViewName.Size = new System.Drawing.Size(454, 81);
            this.grpViewName.TabIndex = 2;
            this.grpViewName.TabStop = false;
            this.grpViewName.Text = GetStringByKey(35680);
            // 
            // lblViewExplanation
            // 
            this.lblViewExplanation.AccessibleName = "lblViewExplanation";
            this.lblViewExplanation.Font = new System.Drawing.Font(GetStringByKey(18560), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblViewExplanation.Location = new System.Drawing.Point(10, 49);
            this.lblViewExplanation.Name = "lblViewExplanation";
            this.lblViewExplanation.Size = new System.Drawing.Size(434, 29);
            this.lblViewExplanation.TabIndex = 3;
            this.lblViewExplanation.Text = GetStringByKey(35756);
            // 
            // txtViewName
            // 
            this.txtViewName.AccessibleName = "txtViewName";
            this.txtViewName.Location = new System.Drawing.Point(280, 24);
            this.txtViewName.MaxLength = 50;
            this.txtViewName.Name = "txtViewName";
            this.txtViewName.Size = new System.Drawing.Size(164, 20);
            this.txtViewName.TabIndex = 1;
            // 
            // lblViewName
            // 
            this.lblViewName.AccessibleName = "lblViewName";
            this.lblViewName.Location = new System.Drawing.Point(9, 27);
            this.lblViewName.Name = "lblViewName";
            this.lblViewName.Size = new System.Drawing.Size(267, 13);
            this.lblViewName.TabIndex = 0;
            this.lblViewName.Text = GetStringByKey(35958);
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleName = GetStringByKey(36000);
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox5.Controls.Add(this.chkStatisticsTracking);
            this.groupBox5.Controls.Add(this.comboBox1);
            this.groupBox5.Controls.Add(this.lblLanguage);
            this.groupBox5.Location = new System.Drawing.Point(12, 494);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(453, 85);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = GetStringByKey(36048);
            // 
            // chkStatisticsTracking
            // 
            this.chkStatisticsTracking.AccessibleName = "chkStatisticsTracking";
            this.chkStatisticsTracking.Location = new System.Drawing.Point(12, 53);
            this.chkStatisticsTracking.Name = "chkStatisticsTracking";
            this.chkStatisticsTracking.Size = new System.Drawing.Size(429, 17);
            this.chkStatisticsTracking.TabIndex = 11;
            this.chkStatisticsTracking.Text = GetStringByKey(36120);
            this.chkStatisticsTracking.UseVisualStyleBackColor = true;
            this.chkStatisticsTracking.Click += new System.EventHandler(this.chkStatisticsTracking_Clicked);
            // 
            // comboBox1
            // 
            this.comboBox1.AccessibleName = "comboBox1";
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(280, 22);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(164, 21);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.LanguageCombo_SelectedIndexChanged);
            // 
            // lblLanguage
            // 
            this.lblLanguage.AccessibleName = "lblLanguage";
            this.lblLanguage.Location = new System.Drawing.Point(9, 25);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(262, 13);
            this.lblLanguage.TabIndex = 0;
            this.lblLanguage.Text = GetStringByKey(36228);
            // 
            // openFileImportLanguage
            // 
            this.openFileImportLanguage.Filter = GetStringByKey(36266);
            this.openFileImportLanguage.ReadOnlyChecked = true;
            this.openFileImportLanguage.ShowReadOnly = true;
            this.openFileImportLanguage.Title = GetStringByKey(36336);
            // 
            // label3
            // 
            this.label3.AccessibleName = "label3";
            this.label3.Location = new System.Drawing.Point(9, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(267, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = GetStringByKey(36408);
            this.label3.Visible = false;
            // 
            // cmbCoordinateBase
            // 
            this.cmbCoordinateBase.AccessibleName = "cmbCoordinateBase";
            this.cmbCoordinateBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCoordinateBase.FormattingEnabled = true;
            this.cmbCoordinateBase.Location = new System.Drawing.Point(280, 19);
            this.cmbCoordinateBase.Name = "cmbCoordinateBase";
            this.cmbCoordinateBase.Size = new System.Drawing.Size(164, 21);
            this.cmbCoordinateBase.Sorted = false;
            this.cmbCoordinateBase.TabIndex = 4;
            this.cmbCoordinateBase.Visible = false;
            // 
            // SettingsForm
            // 
            this.AccessibleName = "SettingsForm";
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(478, 628);
            this.Controls.Add(this.chckProxy);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.grpViewName);
            this.Controls.Add(this.grpProxy);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.chkKeepScale);
            this.Controls.Add(this.grpSettings);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::BcfManagerResources.Resources.Icon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.grpProxy.ResumeLayout(false);
            this.grpProxy.PerformLayout();
            this.grpViewName.ResumeLayout(false);
            this.grpViewName.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpSettings;
        private System.Windows.Forms.TextBox tb_Email;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.CheckBox chckProxy;
        private System.Windows.Forms.CheckBox chkKeepScale;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox lbl_Stay_Orthographic;
        private System.Windows.Forms.Label lblZoomExplanation;
        private System.Windows.Forms.GroupBox grpProxy;
        private System.Windows.Forms.Button btnTestConnect;
        private System.Windows.Forms.TextBox txtProxyPort;
        private System.Windows.Forms.Label lblProxyPort;
        private System.Windows.Forms.TextBox txtProxyPassword;
        private System.Windows.Forms.TextBox txtProxyName;
        private System.Windows.Forms.TextBox txtProxyServer;
        private System.Windows.Forms.Label lblProxyPassword;
        private System.Windows.Forms.Label lblProxyName;
        private System.Windows.Forms.Label lblProxyHost;
        private System.Windows.Forms.GroupBox grpViewName;
        private System.Windows.Forms.Label lblViewName;
        private System.Windows.Forms.TextBox txtViewName;
        private System.Windows.Forms.Label lblViewExplanation;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.OpenFileDialog openFileImportLanguage;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label lblProxy;
        private System.Windows.Forms.Label lblAssignedToExplanation;
        private System.Windows.Forms.CheckBox chkProxyEnabled;
        private System.Windows.Forms.CheckBox chkStatisticsTracking;
        private System.Windows.Forms.ComboBox cmbCoordinateBase;
        private System.Windows.Forms.Label label3;
    }
}
