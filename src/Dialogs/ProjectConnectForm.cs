/*
 * Lists the server projects in the project-connect dialog and manages the connect, disconnect and
 * switch-user flow. ConnectToServer resets the project manager, signs in and then calls
 * RefreshProjectList, which fills lvProjects from the manager's project table. RefreshProjectList
 * ends by calling GetCurrentProjectCategory, which reloads the saved filter settings for the
 * current project and service. Disconnect either hands the session to CreateOfflineProject or
 * closes the server connection, then puts the controls back into the not-connected state. Both
 * loading methods return 0 on success, 2 when the error message contains "Unauthorized", and 1 for
 * any other exception.
 */
using System;
using System.Collections.Generic; //list
using System.Drawing;
using System.Windows.Forms;
using App.Configuration;
using ConnectModes;

namespace Dialogs
{
    partial class ProjectConnectForm : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int ConnectToServer(bool switchUser)
        {
            ConnectState state = new ConnectState();
            state.owner = this;
            state.switchUser = switchUser;
            int ret = 0;

            lvProjects.Items.Clear();
            // Throws NullReferenceException if no service is selected; that happens before the try
            // block, so the caller gets the exception instead of a return code.
            _spaceName = serviceComboBox.SelectedItem.ToString().Trim();

            Cursor oldCursor = Cursor.Current;
            this.Enabled = false;

            try
            {
                // The manager is reset and the cache cleared before connecting, so no project data
                // from an earlier session carries into the new one.
                bConnectWasCalled = true;
                projectManager.Reset();
                CleanCache();
                projectManager.Connect(string.Empty, ConnectMode.connectModeBcfApiAuto);
                Cursor.Current = Cursors.WaitCursor;
                // The sign-in runs synchronously on the UI thread through a delegate bound to the
                // ConnectState, which carries this form and the switchUser flag.
                Action signIn = state.SignIn;
                signIn();
                // -1 means no row is preselected, and false lets the refresh clear all existing
                // data.
                RefreshProjectList(-1, false);
            }//try
            catch (Exception e)
            {
                HandleException(e);
                // Errors whose message mentions "HTTP protocol" are passed only to
                // HandleException, with no message box.
                if (!e.Message.Contains("HTTP protocol"))
                {
                    MessageBox.Show(e.Message + Environment.NewLine + Environment.NewLine + AppConfiguration.mWS_Params.WS_URL, "Server Connection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                if (e.Message.Contains("Unauthorized"))
                {
                    ret = 2;
                }
                else
                {
                    ret = 1;
                }
            }

            this.Enabled = true;
            Cursor.Current = oldCursor;

            return ret;
        } //Connect

        /// <param name="bEditBCF">BCF is about to be edited > skip clear all</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int RefreshProjectList(int saveGuid, bool bEditBCF)
        {
            int result = 0;

            lvProjects.BeginUpdate();
            lvProjects.Items.Clear();
            _spaceName = serviceComboBox.SelectedItem.ToString().Trim();

            try
            {
                if (bEditBCF == false)
                {
                    // Skipped when bEditBCF is true, so an edit in progress keeps its loaded data.
                    this.mClearAll(true, true);
                }

                uint projectsNo = projectManager.GetProjectTableSize();
                if (projectsNo > 0)
                {
                    btnOK.Enabled = true;
                    lvProjects.Enabled = true;

                    for (uint i = 0; i < projectsNo; i++)
                    {
                        var po = projectManager.GetProjectGuiByIndex(i);
                        string sCurrProject = (string)po.projectName;
                        // A trailing "*" marks each project where the user is allowed the edit
                        // action.
                        if (po.IsOperationAllowed(IssueOperationCatalog.IssueOperation.operationIssueActionEdit))
                        {
                            sCurrProject += "*";
                        }
                        // The Tag boxes the table index as a uint. Later code unboxes it as
                        // exactly that type.
                        lvProjects.Items.Add(sCurrProject).Tag = (object)i;
                    }

                    for (int i = 0; i < lvProjects.Items.Count; ++i)
                    {
                        // Shades every other row: rows 0, 2 and 4 get ButtonFace, and odd rows
                        // keep the default background.
                        if (i % 2 == 0)
                        {
                            lvProjects.Items[i].BackColor = SystemColors.ButtonFace;
                        }
                    }

                    //select item, which is just edited
                    if (saveGuid != -1)
                    {
                        int iIndex = -1;
                        foreach (ListViewItem item in lvProjects.Items)
                        {
                            iIndex++;
                            // The unbox must be to uint because that is the boxed type; it is then
                            // widened to long to compare with the int saveGuid. For example,
                            // saveGuid 3 matches the row tagged 3u.
                            if ((long)(uint)item.Tag != saveGuid)
                                continue;

                            item.Selected = true;
                            break;
                        }
                    }
                    // If no row is selected, either because saveGuid was -1 or because nothing
                    // matched, the first row is selected.
                    if ((lvProjects.Items.Count > 0) && (lvProjects.SelectedItems.Count == 0))
                    {
                        lvProjects.Items[0].Selected = true;
                    }
                    lvProjects.Focus();

                }
                else //project list empty
                {
                    // When the table is empty, btnOK is left in whatever state it already had.
                    lvProjects.Enabled = false;
                    MessageBox.Show(AppConfiguration.GetText(AppConfiguration.TEXT_NO_ASSIGNED_PROJECTS), "Server Connection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception e)
            {
                HandleException(e);
                string sMessage = e.Message + Environment.NewLine + Environment.NewLine + AppConfiguration.mWS_Params.WS_URL;
                // On failure the list is emptied and disabled, so no partly loaded rows stay on
                // screen.
                lvProjects.Items.Clear();
                lvProjects.Enabled = false;
                MessageBox.Show(sMessage, "Server Connection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                if (e.Message.Contains("Unauthorized"))
                {
                    result = 2;
                }//if
                else
                {
                    result = 1;
                }
            }//catch

            lvProjects.EndUpdate();

            // These run after EndUpdate on both the success and the failure path, so the filter
            // state is reloaded even when loading failed.
            ResizeProjectColumn();
            GetCurrentProjectCategory();

            return result;
        } //Refresh

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetCurrentProjectCategory()           //find last used project in BCFapp
        {
            foreach (AppConfiguration.CurrentProjectEntry project in AppConfiguration.MRUs_Project)
            {
                if (project.sProjectGuid == sCurrentProjectGuid && project.sService == _spaceName)   //prepare filtration
                {
                    iFilterMilestoneIndex = project.iMilestoneFilterIndex;
                    iFilterLabelIndex = project.iLabelFilterIndex;
                    iFilterAreaIndex = project.iAreaFilterIndex;
                    iFilterTypeIndex = project.iTypeFilterIndex;
                    iFilterCustom1Index = project.iCustom1FilterIndex;
                    iFilterCustom2Index = project.iCustom2FilterIndex;
                    sFilterAssignedToEmail = project.sAssignedToFilterEmail;
                    sFilterCreatedByEmail = project.sCreatedByFilterEmail;
                    sFilterApprovalEmail = project.sApprovalFilterEmail;
                    iFilterPriorityIdx = project.iPriorityFilterIdx;
                    filterPriorityOperator = project.priorityFilterOperator;

                    iFilterDeadline = project.iDeadlineFilter;
                    filterDeadlineOperator = project.deadlineFilterOperator;

                    bHideInvisibleForAll = project.bHideInvisibleForAll;
                    bShowActive = project.bShowActive;
                    bShowResolved = project.bShowResolved;
                    bShowClosed = project.bShowClosed;
                    bShowToApprove = project.bShowToApprove;

                    UpdateFilterInfo();
                    return;
                }//if
            }//foreach

            // When there is no match, the filters are reset to defaults. Index filters are set to
            // -1, email filters are cleared, the deadline filter becomes 0 with the
            // less-than-or-equal operator, and the priority filter becomes -1 with the equals
            // operator.
            iFilterMilestoneIndex = iFilterLabelIndex = iFilterAreaIndex = iFilterTypeIndex = iFilterCustom1Index = iFilterCustom2Index = -1;
            sFilterAssignedToEmail = sFilterCreatedByEmail = sFilterApprovalEmail = String.Empty;
            iFilterDeadline = 0; filterDeadlineOperator = OperatorType.LessThanOrEquals;
            iFilterPriorityIdx = -1; filterPriorityOperator = OperatorType.Equals;

            bHideInvisibleForAll = false;
            // By default only active and resolved issues are shown.
            bShowActive = true;
            bShowResolved = true;
            bShowClosed = false;
            bShowToApprove = false;

            UpdateFilterInfo();
        } //GetCurrentProjectCategory

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateCurrentUserLabel(bool bIsConnected)
        {
            string sLblUserCaption = (string)AppConfiguration.GetText(AppConfiguration.GUI_LBL_CURRENT_USER);
            string sProjectLabelWithUser = String.Empty;
            if (bIsConnected)
            {
                // The user name is requested from the manager only while connected; otherwise the
                // label shows only its fixed text.
                sProjectLabelWithUser = (string)projectManager.GetBCF2UserName();
            }
            lblCurrentUser.Text = sLblUserCaption + "Current BCF user:" + sProjectLabelWithUser;
        } //UpdateCurrentUserLabel

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void linkSwitchUser_Click(object sender, EventArgs e)
        {
            SwitchUser();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // false means this is a normal connect rather than a user switch.
            Connect(false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SwitchUser()
        {
            // The current session is closed first, and then the connect runs with the switch-user
            // flag set.
            Disconnect();
            Connect(true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Disconnect()
        {
            #region disconnect
            // Does nothing while not connected, but the user label is still refreshed below.
            if (bIsConnected)
            {
                if (CreateOfflineProject != null)
                {
                    // When a CreateOfflineProject handler is attached, it receives the result of
                    // mSaveOnExit(true), and CloseServerConnection is not called.
                    CreateOfflineProject(mSaveOnExit(true));
                }
                else
                {
                    CloseServerConnection();
                }
                btnConnect.Text = AppConfiguration.GetText(AppConfiguration.GUI_CONNECT);
                // The Enter key is routed back to the Connect button, and the service choice is
                // unlocked so the user can pick another server.
                this.AcceptButton = btnConnect;
                bIsConnected = false;
                lblCurrentUser.Enabled = false;
                linkSwitchUser.Enabled = false;
                serviceComboBox.Enabled = true;
                // Clearing _spaceName means the next GetCurrentProjectCategory call matches no MRU
                // entry until a service is read again.
                _spaceName = string.Empty;
                UpdateControlStates();
            }
            #endregion disconnect

            UpdateCurrentUserLabel(bIsConnected);
        }
    }
}
