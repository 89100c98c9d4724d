using System.Linq;
using System.Windows.Forms;

namespace BCF_Manager
{
    public partial class DlgImportIssueProperties : Form
    {
    }

    /// <summary>
    /// Class for importing issue properties from navisworks
    /// </summary>
    public class ImportIssueProperties
    {
        // State of the issue: All, Only Resolved, Only Active
        public uint uiResolvedIssueState, //resolved issues
            uiApprovedIssueState;       //approved issues

        // Reactivate option for issues
        public bool allowIssueReactivate;

        //common issue properties
        public CommonIssueProperties cip;

        // Create comments option
        public bool createComments;

        // Create issues option
        public bool createIssues;

        // Create viewpoints option
        public bool createViewpoints;

        // Update issues option
        public bool updateIssues;

        // Use the clash link if present option
        public bool useClashLink;

        // Use the saved viewpoints option
        public bool useSavedViewpoints;

        //Map users
        public bool mapUsersCreate;
        /// <summary>
        /// mapUsersCreate here is separate from cip.mapUsersCreate. The label-count constructor
        /// leaves this one false while setting the cip one to true.
        /// </summary>
        public bool mapUsersUpdate;

        //camera and section planes only
        public bool saveCameraAndSectionPlaneOnly;

        //Create groups with viewpoints
        public bool createGroupViewpoints;

        //Append test name to issue's title
        public bool appendTestNameToTitle;

        //Save snapshot only for the group of viewpoints
        public bool saveSnapshotOnly; 

        //Check if user allowed to update task status
        public bool updateIssueStatus;

        /// <summary>
        /// Left at false by both constructors.
        /// </summary>
        public bool saveColored;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nrLabels">Nr. of labels</param>
        public ImportIssueProperties(uint nrLabels)
        {
            createComments = false;
            createIssues = false;
            createViewpoints = false;
            updateIssues = false;
            uiResolvedIssueState = 0;
            uiApprovedIssueState = 0;
            allowIssueReactivate = false;
            useSavedViewpoints = false;
            useClashLink = false;
            saveCameraAndSectionPlaneOnly = false;
            // The cip created here has every index at 0, an empty description prefix, empty custom
            // texts, no approvers and mapUsersCreate set to true. Its label array has nrLabels
            // entries, all false, so selectedLabels lines up index for index with the label list.
            cip = new CommonIssueProperties(0, 0, 0, 0, 0, 0, 0, new bool[nrLabels], "", true, 0, 0, "", "", new uint[0]);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="createComments">Create comments option</param>
        /// <param name="createViewpoints">Create viewpoints option</param>
        /// <param name="createIssues">Create issues option</param>
        /// <param name="updateIssues">Update issues option</param>
        /// <param name="uiResolvedIssueState">Issue state option</param>
        /// <param name="uiApprovedIssueState">Issue state option</param>
        /// <param name="useSavedViewpoints">Use saved viewpoints option</param>
        /// <param name="useClashLink">Use the clash link option</param>
        public ImportIssueProperties(bool createComments, bool createViewpoints, bool createIssues, bool updateIssues,
            uint uiResolvedIssueState, uint uiApprovedIssueState, bool allowIssueReactivate, bool useSavedViewpoints, bool useClashLink,
            bool optimizeVP, CommonIssueProperties cip)
        {
            // optimizeVP is accepted but never stored. mapUsersCreate, mapUsersUpdate,
            // saveCameraAndSectionPlaneOnly, createGroupViewpoints, appendTestNameToTitle,
            // saveSnapshotOnly, updateIssueStatus and saveColored keep their default false here,
            // so callers must set them afterwards.
            this.createComments = createComments;
            this.createViewpoints = createViewpoints;
            this.createIssues = createIssues;
            this.updateIssues = updateIssues;
            this.uiResolvedIssueState = uiResolvedIssueState;
            this.uiApprovedIssueState = uiApprovedIssueState;
            this.allowIssueReactivate = allowIssueReactivate;
            this.useSavedViewpoints = useSavedViewpoints;
            this.useClashLink = useClashLink;
            // The reference is kept, not copied, so later changes to the passed object show
            // through this instance.
            this.cip = cip;
        }
    }

    /// <summary>
    /// Common issue properties
    /// </summary>
    public class CommonIssueProperties
    {
        //issue details to update
        public uint type;
        public uint priority;
        public uint area;
        public uint milestone;
        /// <summary>
        /// An index into a list, like the other uint fields here, so 0 is a valid choice and not
        /// "unset".
        /// </summary>
        public uint ownerByIndex;
        public uint visibility;
        public uint deadline;
        /// <summary>
        /// One flag per label, by position. Its length is fixed by whoever builds the array.
        /// </summary>
        public bool[] selectedLabels;
        /// <summary>
        /// May be an empty string, which the label-count constructor uses.
        /// </summary>
        public string descriptionPrefix;

        //map users
        public bool mapUsersCreate;

        //custom selections
        public uint customselect1;
        public uint customselect2;
        public string customtext1;
        public string customtext2;

        //approvers indexes
        public uint[] approvers;

        /// <summary>
        /// Arrays are stored by reference, so the caller must not reuse them for other settings.
        /// </summary>
        public CommonIssueProperties(uint type, uint priority, uint area, uint milestone, uint ownerByIndex,
            uint visibility, uint deadline, bool[] selectedLabels, string descriptionPrefix, bool mapUsersCreate,
            uint customselect1, uint customselect2, string customtext1, string customtext2, uint[] approvers)
        {
            this.type = type;
            this.priority = priority;
            this.area = area;
            this.milestone = milestone;
            this.ownerByIndex = ownerByIndex;
            this.visibility = visibility;
            this.deadline = deadline;
            this.selectedLabels = selectedLabels;
            this.descriptionPrefix = descriptionPrefix;

            //map users
            this.mapUsersCreate = mapUsersCreate;

            //custom selections
            this.customselect1 = customselect1;
            this.customselect2 = customselect2;
            this.customtext1 = customtext1;
            this.customtext2 = customtext2;

            //approvers indexes
            this.approvers = approvers;
        }
    }

}
