/*
 * Holds the connection and proxy settings in AppConfiguration and runs a connection test. The
 * proxy and email members read or write these fields directly. ApplyProxySettings writes every
 * field and then calls AppConfiguration.SaveSettingsToRegistry. ConnectBimCollab shows a wait
 * cursor, reopens the shared data model with the given address and credentials, and checks the
 * address. It then maps the resulting number to one of three message boxes. The small internal
 * wrappers take object parameters and cast them at the point of use.
 */
using BCF_Manager;
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using App.Configuration;

namespace ConnectionHelpers {
    class ConnectionHelper {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUserEmail() => AppConfiguration.mWS_Params.User_email_OFFLINE;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetUserEmail(object email) => AppConfiguration.mWS_Params.User_email_OFFLINE = (string)email;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProxyServer() => AppConfiguration.sProxyServer;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetProxyPort() => AppConfiguration.iProxyPort;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProxyName() => AppConfiguration.sProxyName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProxyPassword() => AppConfiguration.sProxyPass;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsProxyEnabled() => AppConfiguration.bProxyEnabled;
        /// <summary>
        /// Casts whatever ReadSetting returns to string, so a result that is not a string throws an
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetStringSetting(object key) => (string)ReadSetting(key);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyProxySettings(object userEmail, object proxyServer, object proxyPort, object proxyName, object proxyPassword, bool proxyEnabled) {
            AppConfiguration.mWS_Params.User_email_OFFLINE = (string)userEmail;
            AppConfiguration.sProxyServer = (string)proxyServer;
            // TryParse sets the field to 0 when parsing fails, so a port of "abc" is saved as 0
            // without any error.
            int.TryParse((string)proxyPort, out AppConfiguration.iProxyPort);
            AppConfiguration.sProxyName = (string)proxyName;
            AppConfiguration.sProxyPass = (string)proxyPassword;
            AppConfiguration.bProxyEnabled = proxyEnabled;
            // Runs only after all six fields are assigned, so the save sees the complete new set
            // of values.
            ReloadProxySettings();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadSetting(object key) => AppConfiguration.GetTeamMemberRoleLabel(key);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReloadProxySettings() => AppConfiguration.SaveSettingsToRegistry();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWaitCursor() => Cursors.WaitCursor;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCursor(object cursor) => Cursor.Current = (Cursor)cursor;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseDataModel(object dataModel) => ((DataModels.DataModel)dataModel).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenConnection(object dataModel, object address, uint port, object userName, object password) => ((DataModels.DataModel)dataModel).OpenConnection((string)address, port, (string)userName, (string)password);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateConnection(object dataModel, object address, uint port, object userName, object password) => ((DataModels.DataModel)dataModel).UpdateConnection((string)address, port, (string)userName, (string)password);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ValidateAddress(object dataModel, object address) => ((DataModels.DataModel)dataModel).ValidateAddress((string)address);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogError(object error) => AppConfiguration.ResetState(error);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultCursor() => Cursors.Default;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLocalizedText(object key) => PRIVIVEX.Localization.GetText((string)key);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextById(int id) => Resources2.StringTable.GetString(id);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show((string)text, (string)caption, buttons, icon);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConnectBimCollab(object sender, object address, object port, object userName, object password) {
            SetCursor(GetWaitCursor());
            // Stays -1 if the port text does not parse or an exception is thrown before
            // ValidateAddress returns, and that leads to the default error message.
            int result = -1;
            try {
                int iPort = 0;
                if (int.TryParse((string)port, out iPort)) {
                    // Closes the shared model before opening it again, so the new address and
                    // credentials replace the previous connection.
                    CloseDataModel(AppConfiguration.mDataModel);
                    OpenConnection(AppConfiguration.mDataModel, address, (uint)iPort, userName, password);
                    // When the proxy flag is set, the connection is also updated with the same
                    // address, port and credentials.
                    if (AppConfiguration.bProxyUse) {
                        UpdateConnection(AppConfiguration.mDataModel, address, (uint)iPort, userName, password);
                    }
                    // Validates AppConfiguration.TEXT_EMPTY_BIMCOLLAB_ADDRESS rather than the
                    // address argument; the number it returns picks the message shown below.
                    result = ValidateAddress(AppConfiguration.mDataModel, AppConfiguration.TEXT_EMPTY_BIMCOLLAB_ADDRESS);
                }
            } catch (Exception ex) {
                // Caught exceptions are passed on and not rethrown, so the cursor is still
                // restored and a message is still shown.
                LogError(ex);
            }
            SetCursor(GetDefaultCursor());
            // A result of 0 shows the success text, 2 shows the authentication text, and any other
            // value, including -1, shows the connection error. All three use caption 16092 and the
            // Asterisk icon.
            switch (result) {
                case 0:
                    ShowMessage(GetLocalizedText(AppConfiguration.TEXT_CONNECT_TEXT_OK), GetTextById(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case 2:
                    ShowMessage(GetLocalizedText(AppConfiguration.TEXT_COULD_NOT_CONNECT_AUTH_1), GetTextById(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                default:
                    ShowMessage(GetLocalizedText(AppConfiguration.ERROR_BIMCOLLAB_CONNECT_JOIN), GetTextById(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
            }
        }
    }
}
