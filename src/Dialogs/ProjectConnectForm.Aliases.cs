using System;
using System.Drawing;
using System.Windows.Forms;
using App.Configuration;

namespace Dialogs
{
    internal partial class ProjectConnectForm : Form
    {
        private sealed partial class ConnectState
        {
            public ProjectConnectForm owner { get => Owner; set => Owner = value; }
            internal void SignIn() { ConnectToProject(); }
        }

        private const string GUI_LBL_SERVICE = nameof(GUI_LBL_SERVICE), FILTER_TOOLTIP = nameof(FILTER_TOOLTIP);

        private void OnServiceTextChanged(object sender, EventArgs e) { serviceComboBox_TextChanged(sender, e); }
        private void ConnectToService(object sender, EventArgs e) { btnConnect_Click(sender, e); }
        private void lvProjects_SizeChanged(object sender, EventArgs e) { lvProjects_Resize(sender, e); }
        private int LoginToService(bool switchUser) => ConnectToServer(switchUser);
        private void FillServiceList() { FillMRU(); }
        private void OnProjectSelected() { UpdateFilterInfo(); }
        private void CloseServerConnection() { DisconnectService(); }
        private void ChangeStatusUI(bool connected) { UpdateConnectionControls(connected); }

        // Shows the project list and the user line once connected, hides them otherwise.
        private void UpdateConnectionControls(bool connected)
        {
            lvProjects.Visible = lvProjects.Enabled = btnOK.Visible = btnFilter.Visible = lblCurrentUser.Visible = linkSwitchUser.Visible = connected;
            UpdateCurrentUserLabel(connected);
        }

        // Forgets the chosen project and the listed ones before a new connection.
        private void ResetProjectSelection()
        {
            mSelectedProject = -1;
            sCurrentProjectName = string.Empty;
            lvProjects.Items.Clear();
            btnOK.Enabled = false;
        }

        private void CleanCache() { ResetProjectSelection(); }
        internal static IntPtr GetHostWindowHandle() => GetMainWindowHandle();
        internal static void ApplyStatusFilters(bool c, bool e, bool g, bool o, bool q) => ApplyFilterFlags(c, e, g, o, q);
        internal static Image FilterButtonImage() => (Image)GetFilterIcon();
        internal static Color ProjectListBackColor() => GetControlLightColor();
        internal static Color ProjectPanelBackColor() => GetActiveBorderColor();
        internal static Color LinkForeColor() => GetHotTrackColor();
        internal static Icon FormIcon() => (Icon)GetAppIcon();
    }
}
