using System;
using System.Windows.Forms;

namespace Dialogs
{
    internal partial class ProjectConnectForm : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            connectTableLayout = new System.Windows.Forms.TableLayoutPanel();
            serviceComboBox = new System.Windows.Forms.ComboBox();
            btnConnect = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            lblService = new System.Windows.Forms.Label();
            lblProject = new System.Windows.Forms.Label();
            lblSeparator = new System.Windows.Forms.Label();
            btnOK = new System.Windows.Forms.Button();
            btnFilter = new System.Windows.Forms.Button();
            lblFilterInfo = new System.Windows.Forms.Label();
            ToolTip1 = new System.Windows.Forms.ToolTip(components);
            lvProjects = new System.Windows.Forms.ListView();
            colHdrProject = new System.Windows.Forms.ColumnHeader();
            pnlProjectList = new System.Windows.Forms.Panel();
            lblCurrentUser = new System.Windows.Forms.Label();
            linkSwitchUser = new System.Windows.Forms.Label();
            connectTableLayout.SuspendLayout();
            pnlProjectList.SuspendLayout();
            SuspendLayout();

            connectTableLayout.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            connectTableLayout.AutoSize = true;
            connectTableLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            connectTableLayout.ColumnCount = 2;
            connectTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            connectTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            connectTableLayout.Controls.Add(serviceComboBox, 0, 0);
            connectTableLayout.Controls.Add(btnConnect, 1, 0);
            connectTableLayout.Location = new System.Drawing.Point(12, 29);
            connectTableLayout.Name = DecodeString(29928);
            connectTableLayout.RowCount = 1;
            connectTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            connectTableLayout.Size = new System.Drawing.Size(380, 29);
            connectTableLayout.TabIndex = 31;

            serviceComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            serviceComboBox.FormattingEnabled = true;
            serviceComboBox.Location = new System.Drawing.Point(3, 4);
            serviceComboBox.Name = DecodeString(29968);
            serviceComboBox.Size = new System.Drawing.Size(272, 21);
            serviceComboBox.TabIndex = 1;
            serviceComboBox.SelectedIndexChanged += new System.EventHandler(LoadProjects);
            serviceComboBox.TextChanged += new System.EventHandler(OnServiceTextChanged);

            btnConnect.Anchor = System.Windows.Forms.AnchorStyles.Right;
            btnConnect.AutoSize = true;
            btnConnect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            btnConnect.Location = new System.Drawing.Point(281, 3);
            btnConnect.MinimumSize = new System.Drawing.Size(96, 22);
            btnConnect.Name = DecodeString(29984);
            btnConnect.Size = new System.Drawing.Size(96, 23);
            btnConnect.TabIndex = 2;
            btnConnect.Text = DecodeString(30008);
            btnConnect.UseVisualStyleBackColor = true;
            btnConnect.Click += new System.EventHandler(ConnectToService);

            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(312, 334);
            btnCancel.Name = DecodeString(13052);
            btnCancel.Size = new System.Drawing.Size(80, 23);
            btnCancel.TabIndex = 7;
            btnCancel.Text = DecodeString(13074);
            btnCancel.UseVisualStyleBackColor = true;

            lblService.Location = new System.Drawing.Point(9, 12);
            lblService.Name = DecodeString(30026);
            lblService.Size = new System.Drawing.Size(95, 13);
            lblService.TabIndex = 21;
            lblService.Text = DecodeString(30050);

            lblProject.Location = new System.Drawing.Point(9, 117);
            lblProject.Name = DecodeString(30088);
            lblProject.Size = new System.Drawing.Size(361, 13);
            lblProject.TabIndex = 22;
            lblProject.Text = DecodeString(30112);
            lblProject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblSeparator.Location = new System.Drawing.Point(12, 107);
            lblSeparator.Name = DecodeString(30132);
            lblSeparator.Size = new System.Drawing.Size(378, 2);
            lblSeparator.TabIndex = 23;

            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(224, 334);
            btnOK.Name = DecodeString(13030);
            btnOK.Size = new System.Drawing.Size(80, 23);
            btnOK.TabIndex = 6;
            btnOK.Text = DecodeString(13044);
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(OnFilterChanged);

            btnFilter.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnFilter.Image = FilterButtonImage();
            btnFilter.Location = new System.Drawing.Point(12, 276);
            btnFilter.Name = DecodeString(30160);
            btnFilter.Size = new System.Drawing.Size(24, 24);
            btnFilter.TabIndex = 4;
            btnFilter.UseVisualStyleBackColor = true;
            btnFilter.Click += new System.EventHandler(OpenFilterDialog);

            lblFilterInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblFilterInfo.AutoEllipsis = true;
            lblFilterInfo.Location = new System.Drawing.Point(40, 281);
            lblFilterInfo.Margin = new System.Windows.Forms.Padding(0);
            lblFilterInfo.Name = DecodeString(24430);
            lblFilterInfo.Size = new System.Drawing.Size(348, 42);
            lblFilterInfo.TabIndex = 25;
            lblFilterInfo.Text = DecodeString(24460);

            lvProjects.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lvProjects.BackColor = ProjectListBackColor();
            lvProjects.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lvProjects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { colHdrProject });
            lvProjects.FullRowSelect = true;
            lvProjects.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            lvProjects.HideSelection = false;
            lvProjects.LabelWrap = false;
            lvProjects.Location = new System.Drawing.Point(1, 1);
            lvProjects.Margin = new System.Windows.Forms.Padding(0);
            lvProjects.MultiSelect = false;
            lvProjects.Name = DecodeString(30182);
            lvProjects.OwnerDraw = true;
            lvProjects.Size = new System.Drawing.Size(376, 134);
            lvProjects.Sorting = System.Windows.Forms.SortOrder.Ascending;
            lvProjects.TabIndex = 3;
            lvProjects.UseCompatibleStateImageBehavior = false;
            lvProjects.View = System.Windows.Forms.View.Details;
            lvProjects.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(DrawProjectItem);
            lvProjects.SelectedIndexChanged += new System.EventHandler(UpdateSelectedProject);

            colHdrProject.Text = DecodeString(30206);

            pnlProjectList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlProjectList.BackColor = ProjectPanelBackColor();
            pnlProjectList.Controls.Add(lvProjects);
            pnlProjectList.Location = new System.Drawing.Point(12, 133);
            pnlProjectList.Name = DecodeString(30224);
            pnlProjectList.Size = new System.Drawing.Size(378, 136);
            pnlProjectList.TabIndex = 27;

            lblCurrentUser.Location = new System.Drawing.Point(12, 63);
            lblCurrentUser.Name = DecodeString(30256);
            lblCurrentUser.Size = new System.Drawing.Size(292, 13);
            lblCurrentUser.TabIndex = 28;
            lblCurrentUser.Text = DecodeString(30288);
            lblCurrentUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            linkSwitchUser.AutoSize = true;
            linkSwitchUser.ForeColor = LinkForeColor();
            linkSwitchUser.Location = new System.Drawing.Point(12, 84);
            linkSwitchUser.Name = DecodeString(30318);
            linkSwitchUser.Size = new System.Drawing.Size(71, 13);
            linkSwitchUser.TabIndex = 30;
            linkSwitchUser.TabStop = true;
            linkSwitchUser.Text = DecodeString(30350);
            linkSwitchUser.Click += new System.EventHandler(linkSwitchUser_Click);

            AcceptButton = btnConnect;
            AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(402, 365);
            Controls.Add(linkSwitchUser);
            Controls.Add(lblCurrentUser);
            Controls.Add(pnlProjectList);
            Controls.Add(connectTableLayout);
            Controls.Add(lblService);
            Controls.Add(lblProject);
            Controls.Add(lblSeparator);
            Controls.Add(btnFilter);
            Controls.Add(lblFilterInfo);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = FormIcon();
            MaximizeBox = false;
            MinimizeBox = false;
            Name = DecodeString(30382);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            connectTableLayout.ResumeLayout(false);
            connectTableLayout.PerformLayout();
            pnlProjectList.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
