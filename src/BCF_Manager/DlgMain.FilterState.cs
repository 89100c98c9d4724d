/*
 * Switches the panel to a saved project entry. The entry is checked and pending work is saved. The
 * old project data is then cleared and the entry's token is synced. Its login and filter settings
 * are copied into the shared AppConfiguration state, and the project is opened online. On the
 * success path, filter values the check rejects and a changed refresh token are written back to
 * the recent-projects list. Every path, including the early exit, runs between
 * PrepareProjectSwitch(true) and FinishProjectSwitch.
 */
using System.Drawing;
using System.Security.Permissions;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Interop.ComApi;
using App.Configuration;
using Options = Autodesk.Navisworks.Api.Application;
using Autodesk.Navisworks.Api.Plugins;

namespace BCF_Manager
{
    public partial class DlgMain : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// When updateRecentList is false, the recent-projects list is neither searched, updated
        /// nor reordered, but the menu is still rebuilt.
        /// </summary>
        private void ApplyFilterState(AppConfiguration.CurrentProjectEntry project, bool updateRecentList = true)
        {
            PrepareProjectSwitch(true);

            // An entry missing its service, name or GUID is not opened, and neither is one where
            // SaveOnExit(true) returns false. The switch is then closed without touching the
            // current view.
            if (IsNullOrEmptyString(project.sService)
                || IsNullOrEmptyString(project.sProjectName)
                || IsNullOrEmptyString(project.sProjectGuid)
                || !SaveOnExit(true))
            {
                FinishProjectSwitch();
                return;
            }

            ResetProjectView(false, true);
            AppConfiguration.ClearProjectData(true);

            // The token is captured before SyncProjectToken, which gets the entry by ref, so a
            // token change can be detected further down; ?? keeps the comparison away from null.
            string previousToken = project.sRefreshToken ?? string.Empty;
            // An index above -1 means success. -2 fails without a message box, and any other
            // negative value fails with one.
            int projectIndex = SyncProjectToken(ref project);

            if (projectIndex > -1)
            {
                // This stays -1 when updateRecentList is false; each later use of it sits behind
                // that same flag.
                int recentIndex = -1;

                if (updateRecentList)
                {
                    // This is a linear search that stops at the first entry with an equal project
                    // GUID.
                    for (int i = 0; i < GetReportEntryCount(AppConfiguration.MRUs_Project); i++)
                    {
                        if (AreEqual(AppConfiguration.MRUs_Project[i].sProjectGuid, project.sProjectGuid))
                        {
                            recentIndex = i;
                            break;
                        }
                    }
                }

                // Settings for authentication
                AppConfiguration.mWS_Params.User_email = project.sUsername;
                // This token is the one left in the entry after SyncProjectToken, not
                // previousToken.
                AppConfiguration.mWS_Params.RefreshToken = project.sRefreshToken;
                AppConfiguration.mWS_Params.WS_URL = project.sService;

                AppConfiguration.bHideInvisibleForAll = project.bHideInvisibleForAll;
                AppConfiguration.bShowActive = project.bShowActive;
                AppConfiguration.bShowResolved = project.bShowResolved;
                AppConfiguration.bShowClosed = project.bShowClosed;
                AppConfiguration.bShowToApprove = project.bShowToApprove;

                // Settings for filtering
                AppConfiguration.iFilterMilestoneIndex = project.iMilestoneFilterIndex;
                AppConfiguration.iFilterLabelIndex = project.iLabelFilterIndex;
                AppConfiguration.iFilterAreaIndex = project.iAreaFilterIndex;
                AppConfiguration.iFilterTypeIndex = project.iTypeFilterIndex;
                AppConfiguration.iFilterCustom1Index = project.iCustom1FilterIndex;
                AppConfiguration.iFilterCustom2Index = project.iCustom2FilterIndex;
                AppConfiguration.sFilterAssignedToEmail = project.sAssignedToFilterEmail;
                AppConfiguration.sFilterCreatedByEmail = project.sCreatedByFilterEmail;
                AppConfiguration.sFilterApprovalEmail = project.sApprovalFilterEmail;
                AppConfiguration.iFilterPriorityIdx = project.iPriorityFilterIdx;
                AppConfiguration.filterPriorityOperator = project.priorityFilterOperator;
                AppConfiguration.iFilterFavoriteIdx = project.iFilterFavoriteIdx;
                AppConfiguration.iFilterDeadline = project.iDeadlineFilter;
                AppConfiguration.filterDeadlineOperator = project.deadlineFilterOperator;

                // When the check fails, the global filter values as they stand after it are copied
                // back into the entry, so the stored entry matches what is applied.
                if (!MatchesFilters(projectIndex))
                {
                    // Take over the filter values that are valid for this project
                    project.iMilestoneFilterIndex = AppConfiguration.iFilterMilestoneIndex;
                    project.iLabelFilterIndex = AppConfiguration.iFilterLabelIndex;
                    project.iAreaFilterIndex = AppConfiguration.iFilterAreaIndex;
                    project.iTypeFilterIndex = AppConfiguration.iFilterTypeIndex;
                    project.iCustom1FilterIndex = AppConfiguration.iFilterCustom1Index;
                    project.iCustom2FilterIndex = AppConfiguration.iFilterCustom2Index;
                    project.sAssignedToFilterEmail = AppConfiguration.sFilterAssignedToEmail;
                    project.sCreatedByFilterEmail = AppConfiguration.sFilterCreatedByEmail;
                    project.sApprovalFilterEmail = AppConfiguration.sFilterApprovalEmail;
                    project.iPriorityFilterIdx = AppConfiguration.iFilterPriorityIdx;
                    project.priorityFilterOperator = AppConfiguration.filterPriorityOperator;
                    project.iDeadlineFilter = AppConfiguration.iFilterDeadline;
                    project.deadlineFilterOperator = AppConfiguration.filterDeadlineOperator;

                    if (updateRecentList)
                        AppConfiguration.MRUs_Project[recentIndex] = project;
                }

                // If syncing changed the refresh token, the entry is stored again so the recent
                // list keeps the new token.
                if (updateRecentList && AreDifferent(previousToken, project.sRefreshToken))
                    AppConfiguration.MRUs_Project[recentIndex] = project;

                AppConfiguration.mWS_Params.IsEnabled = true;

                // The first flag is true only when the value combined from the project's
                // data-model setting and the user email equals the assigned-to filter email.
                ApplyHelperFlags(
                    AreEqual(CombineHelperValues(GetSettingByIndex(AppConfiguration.mDataModel, (uint)projectIndex), AppConfiguration.mWS_Params.User_email), AppConfiguration.sFilterAssignedToEmail),
                    AppConfiguration.bShowActive,
                    AppConfiguration.bShowResolved,
                    AppConfiguration.bShowClosed,
                    AppConfiguration.bShowToApprove);

                ClearCache();
                SetPublishColumnVisible(true);

                // The current GUID and space are set only after every filter setting has been
                // applied.
                AppConfiguration.sCurrentProjectGuid = project.sProjectGuid;
                AppConfiguration.sCurrentSpace = project.sService;

                // This reorders the recent list before the menu is rebuilt from it.
                if (updateRecentList)
                    PromoteRecentProject(recentIndex);

                RebuildRecentProjectsMenu();

                // The selected index is stored before OpenOnlineProject runs.
                iSelectedProjectIndex = projectIndex;
                OpenOnlineProject(projectIndex);
                UpdateFavoriteMenuItems(true);
                RunCommand(LookupDlgMain(commandFactory, this));
            }
            else
            {
                if (projectIndex != -2)
                {
                    // The cursor is swapped for the default one while the message box is shown,
                    // then the previous cursor is restored.
                    System.Windows.Forms.Cursor previousCursor = (System.Windows.Forms.Cursor)GetControlCursor(this);
                    SetControlCursor(this, GetDefaultCursor());

                    // In robot mode the failure is silent, but the view is still reset below.
                    if (!_robotModeActive)
                    {
                        ShowMessageBox(PRIVIVEX.Localization.GetText(AppConfiguration.ERROR_TEXT_COULD_NOT_OPEN_PROJECT, new object[] { project.sProjectName, project.sService }), GetRowValue(16092), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }

                    SetControlCursor(this, previousCursor);
                }

                // With no project open, the controls are disabled and the issue list and view are
                // refreshed. Viewpoint buttons are turned off and the issue workflow runs on the
                // current project.
                UpdateProjectControls(false);
                LoadFilteredIssues();
                RefreshIssueView(true);
                DisableViewpointButtons();
                RunIssueWorkflow(GetCurrentProject());
            }

            // This closes the switch opened at the start; the early exit calls it on its own path.
            FinishProjectSwitch();
        }
    }
}
