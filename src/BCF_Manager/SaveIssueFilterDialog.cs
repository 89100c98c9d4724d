using System;
using System.Drawing;
using System.Windows.Forms;
using App.Configuration;
using PRIVIVEX;

namespace BCF_Manager
{
    /// <summary>
    /// Asks for the name under which the current issue filter is saved. OK is enabled once a
    /// name is typed.
    /// </summary>
    internal class SaveIssueFilterDialog : Form
    {
        private readonly TextBox txtName = new TextBox { Location = new Point(12, 32), Width = 280 };

        public string FilterName => txtName.Text.Trim();

        public SaveIssueFilterDialog()
        {
            Text = Localization.GetText(AppConfiguration.GUI_LBL_SAVE_ISSUE_FILTER);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(304, 96);
            Icon = BcfManagerResources.Resources.Icon;
            Button btnOk = new Button { Text = Localization.GetText(AppConfiguration.GUI_OK), DialogResult = DialogResult.OK, Location = new Point(136, 62), Enabled = false };
            Button btnCancel = new Button { Text = Localization.GetText(AppConfiguration.GUI_CANCEL), DialogResult = DialogResult.Cancel, Location = new Point(217, 62) };
            txtName.TextChanged += (s, e) => btnOk.Enabled = FilterName.Length > 0;
            Controls.Add(new Label { Text = Localization.GetText(AppConfiguration.GUI_LBL_SAVE_FILTER), Location = new Point(12, 12), AutoSize = true });
            Controls.AddRange(new Control[] { txtName, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}
