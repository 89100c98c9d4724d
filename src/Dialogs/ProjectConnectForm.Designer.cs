namespace Dialogs
{
    using System;
    using App.Configuration;
    using static App.Configuration.AppConfiguration;
    using Buttons;
    using System.Windows.Forms;
    using System.Linq;
    using Autodesk.Navisworks.Api;
    using System.Runtime.CompilerServices;

    internal partial class ProjectConnectForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private DataModels.DataModel projectManager = null;                          //BIMCollab WS classes

        private TableLayoutPanel connectTableLayout;
        private Button btnCancel;
        private Button btnConnect;
        private Label lblService;
        private Button btnOK;
        private ComboBox serviceComboBox;
        private int mSelectedProject = -1;                                                          //Index of project that is clicked

        private Button btnFilter;
        private Label lblFilterInfo;

        private ToolTip ToolTip1;
        private Label lblProject;
        private Label lblSeparator;
        private ListView lvProjects;
        private ColumnHeader colHdrProject;
        private Panel pnlProjectList;
        private Label lblCurrentUser;
        private Label linkSwitchUser;
        private bool bConnectWasCalled;
        public bool ConnectWasCalled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bConnectWasCalled; }
        }

        ProjectConnectForm.ClearAllCommand mClearAll;              //To allow for running "Clear all" in main form
        ProjectConnectForm.SaveOnExitHandler mSaveOnExit;        //Run function in main form
        ProjectConnectForm.OfflineProjectFactory offlineProject;       //Used by Main form to get OfflineProject

        string sCurrentProjectName;
        string sCurrentProjectGuid;

        string _spaceName = "";
        string _sessionId = "";
        bool _isBcfApiService = false;

        public ProjectConnectForm.OfflineProjectFactory CreateOfflineProject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return offlineProject; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { offlineProject = value; }
        }

        private bool bIsConnected = false;

        //Filter settings
        private bool bHideInvisibleForAll;
        private bool bShowActive;
        private bool bShowResolved;
        private bool bShowClosed;
        private bool bShowToApprove;
        private int iFilterMilestoneIndex;
        private int iFilterLabelIndex;
        private int iFilterAreaIndex;
        private int iFilterTypeIndex;
        private int iFilterCustom1Index;
        private int iFilterCustom2Index;
        private string sFilterAssignedToEmail;
        private string sFilterCreatedByEmail;
        private string sFilterApprovalEmail;
        private int iFilterPriorityIdx;
        private OperatorType filterPriorityOperator;
        private int iFilterDeadline;
        private OperatorType filterDeadlineOperator;
        private ConnectingType eConnectingType;
        private CurrentProjectEntry previouslyConnectedProject;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LocalizeControls()
        {
            //Button and link labels as they are in the current Language File
            lblService.Text     = Translator.GetTranslation(GUI_LBL_SERVICE);
            linkSwitchUser.Text = Translator.GetTranslation(GUI_LBL_SWITCH_USER);
            btnOK.Text          = Translator.GetTranslation(GUI_OK);
            btnCancel.Text      = Translator.GetTranslation(GUI_CANCEL);

            lblProject.Text     = Translator.GetTranslation(GUI_LBL_PROJECT);
            this.Text           = string.Concat("BCF Manager - ", Translator.GetTranslation(GUI_CONNECT2));

            btnConnect.Text = Translator.GetTranslation(GUI_CONNECT);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateConnectButtonText()
        {
            string sConnect                     = (string)Translator.GetTranslation(GUI_CONNECT);
            string sDisconnect                  = (string)Translator.GetTranslation(GUI_DISCONNECT);

            btnConnect.Text = sConnect.Length > sDisconnect.Length ? sConnect : sDisconnect;        //return longer word to size button, don't use hard-coded width (future-proofing further lang. changes)
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectConnectForm(bool hideSwitchUserLink = false)
        {
            mSelectedProject = -1;
            sCurrentProjectName = "";
            sCurrentProjectGuid = "";

            iFilterMilestoneIndex = -1;
            iFilterLabelIndex = -1;
            iFilterAreaIndex = -1;
            iFilterTypeIndex = -1;
            iFilterCustom1Index = -1;
            iFilterCustom2Index = -1;
            sFilterAssignedToEmail = "";
            sFilterCreatedByEmail = "";
            sFilterApprovalEmail = "";
            iFilterPriorityIdx = -1;
            filterPriorityOperator = OperatorType.Equals;
            iFilterDeadline = -1;
            filterDeadlineOperator = OperatorType.LessThanOrEquals;

            _spaceName = "";
            _sessionId = "";

            InitializeComponent();

            UpdateConnectButtonText();                                                      //Set size of Connect button to display longer variant
            LocalizeControls();                                                             //Display language-specific strings

            ButtonItem.SetToolTips(new[] {
                new ButtonItem(btnFilter, (string)Translator.GetTranslation(FILTER_TOOLTIP)),
            });

            lvProjects_SizeChanged(lvProjects, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DialogResult ShowConnectDialog(ref DataModels.DataModel pmWSWPIParam, ref int projectCount, ConnectingType connetingType, CurrentProjectEntry projInfoToSelect,
                                            ProjectConnectForm.ClearAllCommand clearAll = null,
                                            ProjectConnectForm.SaveOnExitHandler saveOnExit = null,
                                            ProjectConnectForm.OfflineProjectFactory createOfflineProject = null)
        {
            mClearAll = clearAll;
            mSaveOnExit = saveOnExit;
            CreateOfflineProject = createOfflineProject;
            eConnectingType = connetingType;
            previouslyConnectedProject = projInfoToSelect;

            btnFilter.Visible = false;
            lblFilterInfo.Enabled = false;

            projectManager = pmWSWPIParam;              //Set reference to WPManager class

            lvProjects.Items.Clear();
            lvProjects.Visible = false;
            btnOK.Visible = false;
            bConnectWasCalled = false;
            bIsConnected = false;
            lblCurrentUser.Visible = false;
            linkSwitchUser.Visible = false;

            System.Windows.Forms.Application.DoEvents();
            FillServiceList();

            if (eConnectingType == ConnectingType.MostRecentlyUsed)
            {
                var indexes = Enumerable.Range(1, serviceComboBox.Items.Count);
                int iIndexToSelect = indexes.FirstOrDefault(x => Equals(serviceComboBox.Items[x - 1], projInfoToSelect.sService)) - 1;

                if (iIndexToSelect >= 0)
                    serviceComboBox.SelectedIndex = iIndexToSelect;                                 //Highlight previously used location
                else
                    serviceComboBox.Text = projInfoToSelect.sService;
            }
            else
            {
                serviceComboBox.Text = MRUs_Connect.Count() > 0 ? MRUs_Connect[0].sService : TEXT_EMPTY_BIMCOLLAB_ADDRESS;

                if (MRUs_Connect.Count() > 0)                                                       //If we have MRU connections
                    serviceComboBox.SelectedIndex = 0;                                              //Current service at top, as a reminder
            }

            if (mWS_Params.IsEnabled && projectCount != -1)
            {
                bHideInvisibleForAll = AppConfiguration.bHideInvisibleForAll;
                bShowActive = AppConfiguration.bShowActive;
                bShowResolved = AppConfiguration.bShowResolved;
                bShowClosed = AppConfiguration.bShowClosed;
                bShowToApprove = AppConfiguration.bShowToApprove;
                iFilterMilestoneIndex = AppConfiguration.iFilterMilestoneIndex;
                iFilterLabelIndex = AppConfiguration.iFilterLabelIndex;
                iFilterAreaIndex = AppConfiguration.iFilterAreaIndex;
                iFilterTypeIndex = AppConfiguration.iFilterTypeIndex;
                iFilterCustom1Index = AppConfiguration.iFilterCustom1Index;
                iFilterCustom2Index = AppConfiguration.iFilterCustom2Index;
                sFilterAssignedToEmail = AppConfiguration.sFilterAssignedToEmail;
                sFilterCreatedByEmail = AppConfiguration.sFilterCreatedByEmail;
                sFilterApprovalEmail = AppConfiguration.sFilterApprovalEmail;
                iFilterPriorityIdx = AppConfiguration.iFilterPriorityIdx;
                filterPriorityOperator = AppConfiguration.filterPriorityOperator;
                iFilterDeadline = AppConfiguration.iFilterDeadline;
                filterDeadlineOperator = AppConfiguration.filterDeadlineOperator;
            }
            else
            {
                AppConfiguration.ResetFilterSettings(true);
            }

            UpdateConnectionControls(bIsConnected);
            UpdateFilterInfo();

            if (ShowDialog() == DialogResult.Cancel)
            {
                if (bConnectWasCalled)
                {
                    projectCount = -1;
                    DisconnectService();
                }
                return DialogResult.Cancel;
            }

            AppConfiguration.bHideInvisibleForAll = bHideInvisibleForAll;
            AppConfiguration.bShowActive = bShowActive;
            AppConfiguration.bShowResolved = bShowResolved;
            AppConfiguration.bShowClosed = bShowClosed;
            AppConfiguration.bShowToApprove = bShowToApprove;
            AppConfiguration.iFilterMilestoneIndex = iFilterMilestoneIndex;
            AppConfiguration.iFilterLabelIndex = iFilterLabelIndex;
            AppConfiguration.iFilterAreaIndex = iFilterAreaIndex;
            AppConfiguration.iFilterTypeIndex = iFilterTypeIndex;
            AppConfiguration.iFilterCustom1Index = iFilterCustom1Index;
            AppConfiguration.iFilterCustom2Index = iFilterCustom2Index;
            AppConfiguration.sFilterAssignedToEmail = sFilterAssignedToEmail;
            AppConfiguration.sFilterCreatedByEmail = sFilterCreatedByEmail;
            AppConfiguration.sFilterApprovalEmail = sFilterApprovalEmail;
            AppConfiguration.iFilterPriorityIdx = iFilterPriorityIdx;
            AppConfiguration.filterPriorityOperator = filterPriorityOperator;
            AppConfiguration.iFilterDeadline = iFilterDeadline;
            AppConfiguration.filterDeadlineOperator = filterDeadlineOperator;
            AppConfiguration.SaveSettings();

            projectCount = mSelectedProject;

            return DialogResult.OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisconnectService()
        {
            mDataModel.Disconnect();
            mWS_Params.IsEnabled = false;
            AppConfiguration.SaveSettings();
        }
    }
}
