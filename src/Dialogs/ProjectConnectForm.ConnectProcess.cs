/*
 * Connects the dialog to a project service and saves its filter settings. Any filter change runs
 * SaveFiltersToCurrentProject, which copies the form's filter fields into the static
 * AppConfiguration values, applies the status filters, stores the service parameters and
 * connection history, then mirrors everything into AppConfiguration.piCurrent and marks it for
 * saving to the recent-projects list. Connect works as a toggle: when already connected it
 * disconnects, otherwise it resets the selection, enables and stores the service parameters, then
 * logs in through ResolveConnectionState. The login's return code decides the next step: the form
 * either only re-enables user switching, stays open, or becomes connected and reselects the
 * previously used project.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.DocumentParts;

using App.Configuration;
using Layout;

using System.Timers;

namespace Dialogs
{
    partial class ProjectConnectForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFilterChanged(object c, EventArgs e)
        {
            // Every filter change saves the whole filter set, not only the field that changed.
            SaveFiltersToCurrentProject();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveFiltersToCurrentProject()
        {
            AppConfiguration.bHideInvisibleForAll = this.bHideInvisibleForAll;
            AppConfiguration.bShowActive = this.bShowActive;
            AppConfiguration.bShowResolved = this.bShowResolved;
            AppConfiguration.bShowClosed = this.bShowClosed;
            AppConfiguration.bShowToApprove = this.bShowToApprove;

            AppConfiguration.iFilterMilestoneIndex = this.iFilterMilestoneIndex;
            AppConfiguration.iFilterLabelIndex = this.iFilterLabelIndex;
            AppConfiguration.iFilterAreaIndex = this.iFilterAreaIndex;
            AppConfiguration.iFilterTypeIndex = this.iFilterTypeIndex;

            AppConfiguration.iFilterCustom1Index = this.iFilterCustom1Index;
            AppConfiguration.iFilterCustom2Index = this.iFilterCustom2Index;

            AppConfiguration.sFilterAssignedToEmail = this.sFilterAssignedToEmail;
            AppConfiguration.sFilterCreatedByEmail = this.sFilterCreatedByEmail;
            AppConfiguration.sFilterApprovalEmail = this.sFilterApprovalEmail;
            AppConfiguration.iFilterPriorityIdx = this.iFilterPriorityIdx;
            AppConfiguration.filterPriorityOperator = this.filterPriorityOperator;
            AppConfiguration.iFilterDeadline = this.iFilterDeadline;
            AppConfiguration.filterDeadlineOperator = this.filterDeadlineOperator;

            // The first argument is true only when the selected project's user email for the
            // signed-in account matches the assigned-to filter email exactly, including case. It
            // is read from AppConfiguration, which was just refreshed above.
            ApplyStatusFilters(string.Equals(AppConfiguration.mDataModel.GetProject((uint)mSelectedProject).GetUserEmail(projectManager.sEmail), AppConfiguration.sFilterAssignedToEmail), AppConfiguration.bShowActive, AppConfiguration.bShowResolved, AppConfiguration.bShowClosed, AppConfiguration.bShowToApprove);

            SaveWsParams();
            UpdateConnectionHistory();

            // Convert.ToString returns an empty string when no service is selected, so the stored
            // service name is "" rather than null.
            AppConfiguration.piCurrent.sService = Convert.ToString(serviceComboBox.SelectedItem).Trim();
            AppConfiguration.piCurrent.sUsername = projectManager.sEmail;
            AppConfiguration.piCurrent.sRefreshToken = projectManager.sRefreshToken;

            AppConfiguration.piCurrent.sProjectName = this.sCurrentProjectName;
            AppConfiguration.piCurrent.sProjectGuid = this.sCurrentProjectGuid;

            // These values come from AppConfiguration after it was refreshed from the form above,
            // so piCurrent and the static filter state agree.
            AppConfiguration.piCurrent.bShowActive = AppConfiguration.bShowActive;
            AppConfiguration.piCurrent.bShowResolved = AppConfiguration.bShowResolved;
            AppConfiguration.piCurrent.bShowClosed = AppConfiguration.bShowClosed;
            AppConfiguration.piCurrent.bShowToApprove = AppConfiguration.bShowToApprove;

            AppConfiguration.piCurrent.bHideInvisibleForAll = AppConfiguration.bHideInvisibleForAll;

            AppConfiguration.piCurrent.iMilestoneFilterIndex = AppConfiguration.iFilterMilestoneIndex;
            AppConfiguration.piCurrent.iLabelFilterIndex = AppConfiguration.iFilterLabelIndex;
            AppConfiguration.piCurrent.iAreaFilterIndex = AppConfiguration.iFilterAreaIndex;
            AppConfiguration.piCurrent.iTypeFilterIndex = AppConfiguration.iFilterTypeIndex;

            AppConfiguration.piCurrent.iCustom1FilterIndex = AppConfiguration.iFilterCustom1Index;
            AppConfiguration.piCurrent.iCustom2FilterIndex = AppConfiguration.iFilterCustom2Index;

            AppConfiguration.piCurrent.sAssignedToFilterEmail = AppConfiguration.sFilterAssignedToEmail;
            AppConfiguration.piCurrent.sCreatedByFilterEmail = AppConfiguration.sFilterCreatedByEmail;
            AppConfiguration.piCurrent.sApprovalFilterEmail = AppConfiguration.sFilterApprovalEmail;
            AppConfiguration.piCurrent.iPriorityFilterIdx = AppConfiguration.iFilterPriorityIdx;
            AppConfiguration.piCurrent.priorityFilterOperator = AppConfiguration.filterPriorityOperator;
            // The favorite index is not copied from the form in this method, so piCurrent receives
            // whatever AppConfiguration already holds.
            AppConfiguration.piCurrent.iFilterFavoriteIdx = AppConfiguration.iFilterFavoriteIdx;
            AppConfiguration.piCurrent.iDeadlineFilter = AppConfiguration.iFilterDeadline;
            AppConfiguration.piCurrent.deadlineFilterOperator = AppConfiguration.filterDeadlineOperator;

            AppConfiguration.piCurrent.sSessionId = _sessionId;
            AppConfiguration.piCurrent.bIsBcfApiService = _isBcfApiService;

            // Flags piCurrent to be stored in the recent-projects list.
            AppConfiguration.bSaveToProjectMRU = true;
        }

        #region Utility
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveWsParams()
        {
            AppConfiguration.mWS_Params.User_email = projectManager.sEmail;
            AppConfiguration.mWS_Params.RefreshToken = projectManager.sRefreshToken;

            // The service URL is the trimmed text of the selected combo-box item, so it matches
            // the value SaveFiltersToCurrentProject stores as sService.
            AppConfiguration.mWS_Params.WS_URL = Convert.ToString(serviceComboBox.SelectedItem).Trim();
        }

        #endregion

        #region Connection Process

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ResolveConnectionState(bool switchUser)
        {
            // When the service parameters are disabled, no login runs and 0 is returned. Connect
            // handles 0 the same way as a login that marks the form connected.
            int iConnectionState = 0;
            // The wait cursor stays up only while LoginToService runs, and it is reset before
            // returning.
            Cursor.Current = Cursors.WaitCursor;

            if (AppConfiguration.mWS_Params.IsEnabled)
                iConnectionState = LoginToService(switchUser);

            Cursor.Current = Cursors.Default;
            return iConnectionState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Connect(Boolean switchUser)
        {
            if (bIsConnected)
            {
                // The connect button doubles as disconnect, so a second click while connected goes
                // here.
                Disconnect();
            }
            else if (mSaveOnExit(true))
            {
                // Clearing the GUID and the selection first means a failed or partial login does
                // not leave an old project selected.
                sCurrentProjectGuid = "";
                ResetProjectSelection();
                AppConfiguration.mWS_Params.IsEnabled = true;
                // Stores the chosen URL and account in the service parameters before the login
                // reads them.
                SaveWsParams();
                // Processes queued window messages so the cleared state repaints before the login
                // call blocks the UI thread.
                System.Windows.Forms.Application.DoEvents();

                int iConnectionState = ResolveConnectionState(switchUser);
                // Return code 1 only re-enables the switch-user link, so the form stays
                // disconnected.
                if (iConnectionState == 1)
                {
                    linkSwitchUser.Enabled = true;
                }
                else if (iConnectionState == 0 || iConnectionState == 2)
                {
                    UpdateConnectionHistory();
                    LoadProjects(this, System.EventArgs.Empty);
                    System.Windows.Forms.Application.DoEvents();

                    // Code 2 loads the projects but keeps the dialog open by resetting
                    // DialogResult. Only code 0 continues into the connected state.
                    if (iConnectionState != 0)
                    {
                        this.DialogResult = DialogResult.None;
                        linkSwitchUser.Enabled = true;
                        ChangeStatusUI(true);
                    }
                    else
                    {
                        serviceComboBox.Enabled = false;

                        string sOfflineEmail = Convert.ToString(AppConfiguration.mWS_Params.User_email_OFFLINE).Trim();
                        // The offline email is filled from the current account only when it is
                        // empty or still holds the placeholder username, so an existing offline
                        // email is kept.
                        if (string.IsNullOrEmpty(sOfflineEmail) || string.Equals(sOfflineEmail, AppConfiguration.TEXT_SETTINGS_EMPTY_USERNAME.Trim()))
                        {
                            AppConfiguration.mWS_Params.User_email_OFFLINE = Convert.ToString(projectManager.sEmail).Trim();
                        }

                        btnConnect.Text = AppConfiguration.GUI_DISCONNECT.ToString();
                        this.AcceptButton = btnOK;
                        bIsConnected = true;
                        lblCurrentUser.Enabled = true;
                        linkSwitchUser.Enabled = true;

                        // Only these connecting types try to restore the last project. For the
                        // others, the project list loads with nothing preselected.
                        if (eConnectingType == AppConfiguration.ConnectingType.MostRecentlyUsed || eConnectingType == AppConfiguration.ConnectingType.Default)
                        {
                            bool bFound = false;
                            uint iProjectsCount = projectManager.ProjectCount;
                            if (iProjectsCount > 0)
                            {
                                uint iProjectToConnect = 0;
                                // This is a linear search by GUID. For example, if the projects
                                // have GUIDs A, B and C and the previous project was B, the loop
                                // stops at index 1, sets mSelectedProject to 1, and the row whose
                                // Tag is 1 is then selected.
                                while (iProjectToConnect < iProjectsCount)
                                {
                                    BcfModel.DataModel project = projectManager.GetProject(iProjectToConnect);

                                    if (!string.Equals(previouslyConnectedProject.sProjectGuid, project.sProjectGuid))
                                    {
                                        iProjectToConnect++;
                                        continue;
                                    }

                                    bFound = true;
                                    mSelectedProject = (int)iProjectToConnect;
                                    break;
                                }

                                if (bFound)
                                {
                                    foreach (ListViewItem row in lvProjects.Items)
                                    {
                                        // Row tags hold the project index as a boxed uint, and the
                                        // unboxing cast needs exactly that type.
                                        if ((uint)row.Tag != mSelectedProject)
                                            continue;
                                        row.Selected = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    // When no GUID matches, the first row's project index is used.
                                    // This relies on the list view holding at least one row, and
                                    // that row is not marked as selected.
                                    mSelectedProject = (int)(uint)lvProjects.Items[0].Tag;
                                }
                            }
                        }

                        // Refreshes the UI with bIsConnected, which is true at this point.
                        ChangeStatusUI(bIsConnected);
                    }
                }
            }

            // This runs on every path, including disconnect and failed login, so focus always
            // returns to the host window.
            NativeWindowMethods.SetForegroundWindow(GetHostWindowHandle());
        }

        #endregion
    }
}
