/*
 * Decides whether a stored issue passes the active list filters, syncs a project's login token
 * before locating it by GUID, and looks up saved credentials in the project history.
 * MatchesFilters reads its filter settings from static AppConfiguration fields and also writes to
 * them, because a failing filter is switched off as it is detected. SyncProjectToken disables the
 * main window, prepares the data model and connection, runs a login refresh with the project's
 * stored refresh token, and then searches the data model for the project. FindRefreshToken and
 * FindSessionId scan AppConfiguration.MRUs_Project and return the first usable credential, or an
 * empty string.
 */
using Autodesk.Navisworks.Api.DocumentParts;using Autodesk.Navisworks.Api.Interop.ComApi;
using System;                                                                        using System.Text.RegularExpressions;
using System.IO;                                                                             using System.Diagnostics;
using System.Text;                                                                          using System.Linq;
using System.Collections.Generic;                                                        using System.Windows.Forms;
using System.Windows.Input;                                                                using System.ComponentModel;
using System.Threading.Tasks;                                                                   using System.Threading;
using System.Xml;                                                                               using System.Xml.Serialization;
using App.Configuration;

namespace BCF_Manager
{
    public partial class DlgMain : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Returns false if any active filter rejects the issue at index, and true when no filter
        /// is active. Every filter is checked even after one fails, and each failing filter is
        /// reset to its off value (-1 or empty), so this call also changes the filter state that
        /// later calls see.
        /// </summary>
        private bool MatchesFilters(int index)
        {
            bool result = true;
            BcfModel.DataModel issue = (BcfModel.DataModel)GetSettingByIndex(AppConfiguration.mDataModel, (uint)index);
            BcfModel.DataModel editedIssue = null;
            BcfModel.DataModel current = null;

            try
            {
                // Any failure to read the open issue is swallowed, which leaves editedIssue null
                // so that the stored issue is used.
                editedIssue = (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);
            }
            catch (System.Exception)
            {
            }

            // When the open issue has the same GUID text, it is filtered in place of the stored
            // copy, so its current in-memory values are the ones tested.
            if (editedIssue != null && AreStringsEqual(GetGuidText(issue), GetGuidText(editedIssue)))
                current = editedIssue;
            else
                current = issue;

            // An index filter is active when its value is above -1. An exception inside the check
            // counts as a mismatch, and a mismatch both sets the filter back to -1 and makes the
            // result false.
            if (AppConfiguration.iFilterMilestoneIndex > -1)
            {
                bool mismatch = true;
                try
                {
                    if (HasObjectIdEntry(current, (uint)AppConfiguration.iFilterMilestoneIndex))
                        mismatch = false;
                }
                catch (System.Exception)
                {
                }
                if (mismatch)
                {
                    AppConfiguration.iFilterMilestoneIndex = -1;
                    result = false;
                }
            }

            if (AppConfiguration.iFilterLabelIndex > -1)
            {
                bool mismatch = true;
                try
                {
                    if (ContainsObjectFlag(current, (uint)AppConfiguration.iFilterLabelIndex))
                        mismatch = false;
                }
                catch (System.Exception)
                {
                }
                if (mismatch)
                {
                    AppConfiguration.iFilterLabelIndex = -1;
                    result = false;
                }
            }

            if (AppConfiguration.iFilterAreaIndex > -1)
            {
                bool mismatch = true;
                try
                {
                    if (IsObjectIdMarked(current, (uint)AppConfiguration.iFilterAreaIndex))
                        mismatch = false;
                }
                catch (System.Exception)
                {
                }
                if (mismatch)
                {
                    AppConfiguration.iFilterAreaIndex = -1;
                    result = false;
                }
            }

            if (AppConfiguration.iFilterTypeIndex > -1)
            {
                bool mismatch = true;
                try
                {
                    if (IsObjectIdVisible(current, (uint)AppConfiguration.iFilterTypeIndex))
                        mismatch = false;
                }
                catch (System.Exception)
                {
                }
                if (mismatch)
                {
                    AppConfiguration.iFilterTypeIndex = -1;
                    result = false;
                }
            }

            if (AppConfiguration.iFilterCustom1Index > -1)
            {
                bool mismatch = true;
                try
                {
                    // The cast and the lookups are inside the try, so a missing or differently
                    // typed field also counts as a mismatch.
                    FieldValues.CustomSelectField customField = (FieldValues.CustomSelectField)GetFieldValue(current, FieldIds.FieldId.fieldIdCustomSelect1);
                    uint rowCount = GetItemTableCount(customField);
                    uint selected = (uint)AppConfiguration.iFilterCustom1Index;
                    // The selected index must be inside the field's item table: with 3 rows, index
                    // 2 is checked, but index 3 fails this test and counts as a mismatch.
                    if (rowCount > selected)
                    {
                        // Index 0 passes whenever the table has at least one row, whatever
                        // IsStatusReady returns for that entry.
                        if (IsStatusReady(GetItemTableEntry(customField, selected)) || AppConfiguration.iFilterCustom1Index == 0)
                            mismatch = false;
                    }
                }
                catch (System.Exception)
                {
                }
                if (mismatch)
                {
                    AppConfiguration.iFilterCustom1Index = -1;
                    result = false;
                }
            }

            // Uses the same rules as the first custom select filter, applied to the second custom
            // select field.
            if (AppConfiguration.iFilterCustom2Index > -1)
            {
                bool mismatch = true;
                try
                {
                    FieldValues.CustomSelectField customField = (FieldValues.CustomSelectField)GetFieldValue(current, FieldIds.FieldId.fieldIdCustomSelect2);
                    uint rowCount = GetItemTableCount(customField);
                    uint selected = (uint)AppConfiguration.iFilterCustom2Index;
                    if (rowCount > selected)
                    {
                        if (IsStatusReady(GetItemTableEntry(customField, selected)) || AppConfiguration.iFilterCustom2Index == 0)
                            mismatch = false;
                    }
                }
                catch (System.Exception)
                {
                }
                if (mismatch)
                {
                    AppConfiguration.iFilterCustom2Index = -1;
                    result = false;
                }
            }

            // An email filter is active when its string is non-empty. The return value of
            // FindItemText is not used, so only an exception from it counts as a mismatch, and
            // that exception clears the filter string.
            if (!IsNullOrEmptyString(AppConfiguration.sFilterAssignedToEmail))
            {
                try
                {
                    // When the filter equals AppConfiguration.UNASSIGNED, no lookup runs, so this
                    // filter passes.
                    if (AreStringsDifferent(AppConfiguration.sFilterAssignedToEmail, AppConfiguration.UNASSIGNED))
                        AppConfiguration.FindItemText(current, AppConfiguration.sFilterAssignedToEmail, true);
                }
                catch (System.Exception)
                {
                    AppConfiguration.sFilterAssignedToEmail = string.Empty;
                    result = false;
                }
            }

            if (!IsNullOrEmptyString(AppConfiguration.sFilterCreatedByEmail))
            {
                try
                {
                    AppConfiguration.FindItemText(current, AppConfiguration.sFilterCreatedByEmail, true);
                }
                catch (System.Exception)
                {
                    AppConfiguration.sFilterCreatedByEmail = string.Empty;
                    result = false;
                }
            }

            if (!IsNullOrEmptyString(AppConfiguration.sFilterApprovalEmail))
            {
                try
                {
                    AppConfiguration.FindItemText(current, AppConfiguration.sFilterApprovalEmail, true);
                }
                catch (System.Exception)
                {
                    AppConfiguration.sFilterApprovalEmail = string.Empty;
                    result = false;
                }
            }

            if (AppConfiguration.iFilterPriorityIdx > -1)
            {
                bool mismatch = true;
                try
                {
                    // Unlike the other index filters, a failure here is logged before it is
                    // treated as a mismatch.
                    if (ContainsObjectIdTracked(current, (uint)AppConfiguration.iFilterPriorityIdx))
                        mismatch = false;
                }
                catch (System.Exception ex)
                {
                    LogMessage(ex);
                }
                if (mismatch)
                {
                    AppConfiguration.iFilterPriorityIdx = -1;
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the project's index in the data model, -1 when no project has a matching GUID,
        /// or -2 when any step throws. Because project is passed by ref, a refreshed token written
        /// to it is visible to the caller.
        /// </summary>
        private int SyncProjectToken(ref AppConfiguration.CurrentProjectEntry project)
        {
            int result = -1;
            // The cursor and the main window's enabled state are restored after the try/catch. The
            // catch does not rethrow, so both are restored on success and on failure.
            System.Windows.Forms.Cursor previousCursor = (System.Windows.Forms.Cursor)GetCurrentCursor();
            System.Windows.Forms.Control mainControl = (System.Windows.Forms.Control)GetControlFromHandle(GetWindowHandle(GetMainWindow(GetApplicationGui())));
            if (mainControl != null)
                SetControlEnabled(mainControl, false);

            try
            {
                DlgMain.LoginContext login = new DlgMain.LoginContext();
                PrepareDataModel(AppConfiguration.mDataModel);
                PrepareConnection();
                SetSettingWithCallback(AppConfiguration.mDataModel, "", ConnectModes.ConnectMode.connectModeBcfApiAuto);
                SetCurrentCursor(GetDefaultCursor());
                // A null refresh token is passed to the login as an empty string.
                login.currentToken = project.sRefreshToken ?? string.Empty;
                login.serverAddress = project.sService;
                ReleaseHelperResource(new System.Action(login.RefreshLogin));
                global::Layout.NativeWindowMethods.SetForegroundWindow(GetMainWindowHandle());

                // The stored token is only considered for update when the login context still
                // holds a non-blank token after RefreshLogin.
                if (!IsBlankString(login.currentToken))
                {
                    object snapshot = GetSettingsSnapshot(AppConfiguration.mDataModel);
                    // A null snapshot is replaced with an empty string, so the string cast below
                    // gives "" rather than null.
                    if (snapshot == null)
                        snapshot = string.Empty;
                    string newToken = (string)snapshot;
                    // The project entry is overwritten only when the new token differs from the
                    // one in the login context.
                    if (AreStringsDifferent(newToken, login.currentToken))
                        project.sRefreshToken = newToken;
                }

                // Linear search by GUID text in which the first match wins. If nothing matches,
                // result keeps its initial -1.
                uint projectCount = GetProjectCount(AppConfiguration.mDataModel);
                for (uint i = 0u; i < projectCount; i++)
                {
                    if (AreStringsEqual(GetGuidText(GetSettingByIndex(AppConfiguration.mDataModel, i)), project.sProjectGuid))
                    {
                        result = (int)i;
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage(ex);
                // Every error is logged and returns -2, but a root exception whose helper index is
                // 96 shows no message.
                if (GetHelperIndex(GetRootException(ex)) != 96L)
                {
                    string message = (string)FormatErrorMessage(GetRootException(ex), project.sService);
                    // In robot mode the message box is skipped, so no modal dialog blocks the run.
                    if (!_robotModeActive)
                    {
                        ShowMessageBox(message, GetRowValue(16092), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }
                result = -2;
            }

            if (mainControl != null)
                SetControlEnabled(mainControl, true);
            SetCurrentCursor(previousCursor);
            return result;
        }

        /// <summary>
        /// Returns the refresh token of the first history entry for this user and service that is
        /// not a BCF API service and has a non-empty token. The result is an empty string if no
        /// entry qualifies, and the list order decides which entry wins when several do.
        /// </summary>
        private string FindRefreshToken(string service, string userName)
        {
            string token = string.Empty;
            foreach (AppConfiguration.CurrentProjectEntry entry in AppConfiguration.MRUs_Project)
            {
                if (!AreStringsEqual(entry.sUsername, userName))
                    continue;
                if (!AreStringsEqual(entry.sService, service))
                    continue;
                if (entry.bIsBcfApiService)
                    continue;
                if (IsNullOrEmptyString(entry.sRefreshToken))
                    continue;
                token = entry.sRefreshToken;
                break;
            }
            return token;
        }

        /// <summary>
        /// Mirrors FindRefreshToken, but accepts only BCF API service entries and returns their
        /// non-empty session id. The result is an empty string if no entry qualifies.
        /// </summary>
        private string FindSessionId(string service, string userName)
        {
            string sessionId = string.Empty;
            foreach (AppConfiguration.CurrentProjectEntry entry in AppConfiguration.MRUs_Project)
            {
                if (!AreStringsEqual(entry.sUsername, userName))
                    continue;
                if (!AreStringsEqual(entry.sService, service))
                    continue;
                if (!entry.bIsBcfApiService)
                    continue;
                if (IsNullOrEmptyString(entry.sSessionId))
                    continue;
                sessionId = entry.sSessionId;
                break;
            }
            return sessionId;
        }
    }
}
