/*
 * Builds the issue filter dialog. The constructor localizes its captions, then creates a presenter
 * seeded with the localized "all" and "unassigned" texts. It also creates a controller given that
 * presenter plus the auth token, session info and client id. A callback object pairing
 * RefreshFilterPanel and TrackAnalytics is attached to the presenter, so the presenter reaches the
 * form through it. Deadline picks from the date picker are forwarded to the presenter as a day
 * count, and analytics ids reported by the presenter are mapped to save or selection events.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using App.Configuration;
using BCFMCore.IssueFilter;

namespace BCF_Manager
{
    using System.Windows.Forms;

    public partial class IssueFilterView : Form
    {
        /// <summary>
        /// Ids of the "all", "unassigned" and "no selection" dropdown entries. They are readonly,
        /// so they stay fixed once the constructor reads them, which it does only after the
        /// presenter callback is attached.
        /// </summary>
        private readonly uint ITEM_ALL_INDEX;
        private readonly uint ITEM_UNASSIGNED;
        private readonly uint ITEM_NO_SELECTION;

        /// <summary>
        /// Localized "all" caption. It is fetched with the same key as the copy later handed to the
        /// presenter, so both hold the same text.
        /// </summary>
        private string sAllValue;

        /// <summary>
        /// Holding the callback in a field keeps it reachable for as long as the form exists, not
        /// just while the constructor runs.
        /// </summary>
        private readonly DNETIssueFilterCallback _callback;
        private readonly IssueFilterPresenter _presenter;
        private readonly IssueFilterController _controller;

        private IContainer components;
        private Button btnCancel;
        private Button btnOk;
        private GroupBox grpFilter;
        private ComboBox cmbLabel;
        private ComboBox cmbMilestone;
        private CheckBox chkShowClosed;
        private CheckBox chkHideInvisibleForAll;
        private ComboBox cmbArea;
        private ToolTip toolTip1;
        private ComboBox cmbType;
        private CheckBox chkShowResolved;
        private CheckBox chkShowActive;
        private ComboBox cmbPriorities;
        private ComboBox cmbCreatedBy;
        private ComboBox cmbAssignedTo;
        private Label lblAreaFilter;
        private Label lblPriorityFilter;
        private Label lblCreatedByFilter;
        private Label lblAssignedToFilter;
        private Label lblTypeFilter;
        private Label lblLabelsFilter;
        private Label lblMilestoneFilter;
        private Label lblDeadlineFilter;
        private Button btnReset;
        private Button btnSave;
        private CheckBox chkShowToApprove;
        private Label lblCustom2Filter;
        private Label lblCustom1Filter;
        private ComboBox cmbCustom2;
        private ComboBox cmbCustom1;
        private UcDateTimePicker dateTimePicker;
        private TableLayoutPanel filterIssuesTableLayout;
        private TableLayoutPanel actionButtonsTableLayout;
        private TableLayoutPanel mainTableLayout;
        private TableLayoutPanel savedFiltersTableLayout;
        private ComboBox cmbSavedFilters;
        private Button btnDelete;
        private Label lblSavedFilters;
        private Label lblApproval;
        private ComboBox cmbApproval;
        private TableLayoutPanel priorityTableLayout;
        private ComboBox cmbPriorityOperator;
        private TableLayoutPanel deadlineTableLayout;
        private ComboBox cmbDeadlineOperator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IssueFilterView()
        {
            sAllValue = (string)GetLocalizedText(AppConfiguration.GUI_ALL);

            // Runs before TranslateCaptions and the DateUpdated subscription below, both of which
            // dereference the control fields.
            InitializeFilterControls();

            TranslateCaptions();

            // The presenter gets the localized "all" and "unassigned" texts, and the controller is
            // then built on that same presenter instance with the current auth token, session info
            // and client id.
            _presenter = new IssueFilterPresenter((string)GetLocalizedText(AppConfiguration.GUI_ALL), (string)GetLocalizedText(AppConfiguration.GUI_UNASSIGNED));
            _controller = new IssueFilterController(_presenter, (string)GetAuthToken(), (string)GetSessionInfo(), (string)GetApplicationClientId());
            // The presenter must already exist here, because the callback is attached to it on the
            // next line. RefreshFilterPanel and TrackAnalytics are then reached through this
            // callback rather than called directly.
            _callback = new DNETIssueFilterCallback(RefreshFilterPanel, TrackAnalytics);
            AttachPresenterCallback(_presenter, _callback);

            ITEM_ALL_INDEX = GetDropdownAllItemId();
            ITEM_UNASSIGNED = GetDropdownUnassignedItemId();
            ITEM_NO_SELECTION = GetDropdownNoSelectionItemId();

            // Subscribing dereferences dateTimePicker, so it must be non-null by this point.
            dateTimePicker.DateUpdated += OnDateTimePickerDateUpdated;

            // The saved-filters combo's display member comes from a config value.
            SetListDisplayMember(cmbSavedFilters, FetchConfigValue(30406));
        }

        /// <summary>
        /// Sets only the Text of labels, buttons, check boxes, the group box and the form itself,
        /// while combo box contents are left untouched. The form title joins a config value with
        /// the localized filter caption via ConcatStrings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TranslateCaptions()
        {
            SetControlText(lblAreaFilter, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_AREA));
            SetControlText(lblPriorityFilter, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_PRIORITY));
            SetControlText(lblDeadlineFilter, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_DEADLINE));

            SetControlText(btnReset, GetLocalizedText(AppConfiguration.GUI_RESET));
            SetControlText(btnDelete, GetLocalizedText(AppConfiguration.GUI_DELETE));
            SetControlText(btnSave, GetLocalizedText(AppConfiguration.GUI_SAVE));

            SetControlText(lblAssignedToFilter, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_ASSIGNED));

            SetControlText(this, ConcatStrings(FetchConfigValue(29796), GetLocalizedText(AppConfiguration.GUI_ISSUE_FILTER)));

            SetControlText(lblTypeFilter, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_TYPE));
            SetControlText(chkHideInvisibleForAll, GetLocalizedText(AppConfiguration.GUI_FILTER_NOT_VISIBLE_FOR_ALL));
            SetControlText(chkShowActive, GetLocalizedText(AppConfiguration.GUI_FILTER_ACTIVE));
            SetControlText(lblMilestoneFilter, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_MILESTONE));
            SetControlText(lblLabelsFilter, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_LABEL));

            SetControlText(btnOk, GetLocalizedText(AppConfiguration.GUI_OK));

            SetControlText(lblApproval, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_APPROVAL));

            SetControlText(lblCreatedByFilter, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_CREATOR));
            SetControlText(chkShowClosed, GetLocalizedText(AppConfiguration.GUI_FILTER_CLOSED));

            SetControlText(chkShowToApprove, GetLocalizedText(AppConfiguration.GUI_FILTER_TO_APPROVE));

            SetControlText(btnCancel, GetLocalizedText(AppConfiguration.GUI_CANCEL));

            SetControlText(grpFilter, GetLocalizedText(AppConfiguration.GUI_FILTER_SHOW_IN_LIST));

            SetControlText(chkShowResolved, GetLocalizedText(AppConfiguration.GUI_FILTER_RESOLVED));

            SetControlText(lblSavedFilters, GetLocalizedText(AppConfiguration.GUI_LBL_SAVED_FILTERS));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDateTimePickerDateUpdated(object sender, EventArgs e)
        {
            // The hard cast assumes DateUpdated is always raised with DateUpdatedEventArgs, and
            // any other EventArgs type throws InvalidCastException. The day count is handed to the
            // presenter as uint.
            var daysSinceEpoch = ((UcDateTimePicker.DateUpdatedEventArgs)(object)e).DaysSinceEpoch;
            SetDeadlineDays(_presenter, (uint) daysSinceEpoch);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TrackAnalytics(TrackIssueFilterAnalyticsEventArgs args)
        {
            // Id 0 records a filter save and id 1 records a saved filter being selected, both
            // under the same filter category. Any other id is ignored and nothing is tracked.
            uint eventId = GetAnalyticEventId(args);
            if (eventId == 0)
            {
                TrackAnalyticsEvent(GetFilterAnalyticsCategory(), GetSaveFilterEvent());
            }
            else if (eventId == 1)
            {
                TrackAnalyticsEvent(GetFilterAnalyticsCategory(), GetSavedFilterSelectedEvent());
            }
        }
    }
}
