/*
 * Shows the issue filter dialog, pre-filled from the caller's current filter, and copies the
 * user's choice back into the caller's variables. ShowForm first stores the incoming ref values in
 * an IssueFilterValues snapshot and has the controller load them into the view. After the modal
 * dialog closes, it reads the selection back through the controller and writes each field into the
 * ref parameters. ReconcileFilterValues then compares the old and new snapshots to decide which
 * analytics events to send. The controller must be initialized before the values are selected, and
 * the view updated, before ShowDialog runs.
 */
using BCF_Manager.Properties;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using PRIVIVEX;
using static App.Configuration.AppConfiguration;

namespace BCF_Manager
{
    public partial class IssueFilterView : Form
    {
        #region Public Functions
        /// <summary>
        /// The ref parameters carry values in and out. The return is OK only when the selection
        /// differs from the incoming values. It is Cancel both for a cancelled dialog and for an
        /// unchanged one, even when the ref values were rewritten because iFilterFavoriteIdx is not
        /// -1.
        /// </summary>
        public DialogResult ShowForm(
            int iSelectedProjectIndex,
            bool bOnline,
            IDictionary<uint, string> userEmailsById,
            ref bool bHideInvisibleForAll,
            ref bool bShowActive,
            ref bool bShowResolved,
            ref bool bShowClosed,
            ref bool bShowToApprove,
            ref Int32 iFilterMilestoneIndex,
            ref Int32 iFilterLabelIndex,
            ref int iFilterAreaIndex,
            ref Int32 iFilterTypeIndex,
            ref Int32 iFilterCustom1Index,
            ref Int32 iFilterCustom2Index,
            ref string sFilterAssignedToEmail,
            ref string sFilterCreatedByEmail,
            ref string sFilterApprovalEmail,
            ref Int32 iFilterPriorityIdx,
            ref OperatorType filterPriorityOperator,
            ref Int32 iFilterDeadline,
            ref OperatorType filterDeadlineOperator
          )
        {
            // Runs before the initial values are selected into the view, so the view is set up for
            // the chosen project first.
            _controller.InitializeView(iSelectedProjectIndex);
            // This snapshot is never changed afterwards. It is the baseline that IsDifferentThan
            // and ReconcileFilterValues compare against.
            IssueFilterValues oInitialFilterValues =
                new IssueFilterValues();
            oInitialFilterValues.SetShowActive(bShowActive);
            oInitialFilterValues.SetShowResolved(bShowResolved);
            oInitialFilterValues.SetShowClosed(bShowClosed);
            oInitialFilterValues.SetShowToApprove(bShowToApprove);
            oInitialFilterValues.SetHideInvisibleForAll(bHideInvisibleForAll);
            oInitialFilterValues.SetAreaIndex(iFilterAreaIndex);
            oInitialFilterValues.SetMilestoneIndex(iFilterMilestoneIndex);
            oInitialFilterValues.SetLabelIndex(iFilterLabelIndex);
            oInitialFilterValues.SetTypeIndex(iFilterTypeIndex);
            oInitialFilterValues.SetCustom1Index(iFilterCustom1Index);
            oInitialFilterValues.SetCustom2Index(iFilterCustom2Index);
            oInitialFilterValues.SetPriorityIndex(iFilterPriorityIdx);
            oInitialFilterValues.SetPriorityOperator(filterPriorityOperator);
            // The deadline is stored as uint. In the default unchecked context a negative int
            // wraps here, and the (int) cast on the way back restores the same bits, so -1 comes
            // back as -1.
            oInitialFilterValues.SetDeadline((uint)iFilterDeadline);
            oInitialFilterValues.SetDeadlineOperator(filterDeadlineOperator);
            oInitialFilterValues.SetAssignedToEmail(sFilterAssignedToEmail);
            oInitialFilterValues.SetCreatedByEmail(sFilterCreatedByEmail);
            oInitialFilterValues.SetApprovalEmail(sFilterApprovalEmail);

            SharedAnalytics.TrackEvent(
                AnalyticsCategories.IssueFilter, 
                AnalyticsEvents.ShowIssueFilterDialog
            );

            toolTip1.SetToolTip(cmbArea, Localization.GetText(GUI_TLTP_FILTER_AREA));
            toolTip1.SetToolTip(cmbMilestone, Localization.GetText(GUI_TLTP_FILTER_MILESTONE));
            toolTip1.SetToolTip(cmbLabel, Localization.GetText(GUI_TLTP_FILTER_LABEL));
            toolTip1.SetToolTip(cmbType, Localization.GetText(GUI_TLTP_FILTER_TYPE));
            toolTip1.SetToolTip(cmbAssignedTo, Localization.GetText(GUI_TLTP_FILTER_ASSIGNED));
            toolTip1.SetToolTip(cmbCreatedBy, Localization.GetText(GUI_TLTP_FILTER_CREATOR));
            toolTip1.SetToolTip(cmbPriorities, Localization.GetText(GUI_TLTP_FILTER_PRIORITY));

            var sCustom1Label = _presenter.GetDropdownLabel(10u);
            var sCustom2Label = _presenter.GetDropdownLabel(11u);

            // An empty label from the presenter falls back to the localized default text; any
            // other value, including one that is only whitespace, is shown as is.
            lblCustom1Filter.Text = sCustom1Label == string.Empty ? Localization.GetText(GUI_LBL_CUSTOM_ONE) : sCustom1Label;
            lblCustom2Filter.Text = sCustom2Label == string.Empty ? Localization.GetText(GUI_LBL_CUSTOM_TWO) : sCustom2Label;

            // Loads the incoming values into the controller's selection, and UpdateView then
            // pushes that selection into the controls before the dialog becomes visible.
            _controller.SelectFilterForFilterValues(oInitialFilterValues);

            _controller.UpdateView();

            // Closing the window without a button also gives Cancel. In that case the ref
            // parameters keep their incoming values.
            if (ShowDialog() == DialogResult.Cancel)
            {
                return DialogResult.Cancel;
            }

            IssueFilterValues oSelectedFilterValues = _controller.GetSelectedIssueFilterValues();
            bool bHasChanged = oSelectedFilterValues.IsDifferentThan(oInitialFilterValues);
            // A favorite index other than -1 forces the copy-back even when nothing changed. The
            // return value below still depends only on bHasChanged.
            if (bHasChanged|| iFilterFavoriteIdx != -1)
            {
                bShowActive = oSelectedFilterValues.IsShowActive();
                bShowResolved = oSelectedFilterValues.IsShowResolved();
                bShowClosed = oSelectedFilterValues.IsShowClosed();
                bShowToApprove = oSelectedFilterValues.IsShowToApprove();
                bHideInvisibleForAll = oSelectedFilterValues.IsHideInvisibleForAll();
                iFilterAreaIndex = oSelectedFilterValues.GetAreaIndex();
                iFilterMilestoneIndex = oSelectedFilterValues.GetMilestoneIndex();
                iFilterLabelIndex = oSelectedFilterValues.GetLabelIndex();
                iFilterTypeIndex = oSelectedFilterValues.GetTypeIndex();
                iFilterCustom1Index = oSelectedFilterValues.GetCustom1Index();
                iFilterCustom2Index = oSelectedFilterValues.GetCustom2Index();
                iFilterPriorityIdx = oSelectedFilterValues.GetPriorityIndex();
                filterPriorityOperator = oSelectedFilterValues.GetPriorityOperator();
                iFilterDeadline = (int)oSelectedFilterValues.GetDeadline();
                filterDeadlineOperator = oSelectedFilterValues.GetDeadlineOperator();
                sFilterAssignedToEmail = oSelectedFilterValues.GetAssignedToEmail();
                sFilterCreatedByEmail = oSelectedFilterValues.GetCreatedByEmail();
                sFilterApprovalEmail = oSelectedFilterValues.GetApprovalEmail();

                // Called only on this copy-back path, so analytics are never sent for a cancelled
                // dialog.
                ReconcileFilterValues(oInitialFilterValues, oSelectedFilterValues);
            }

            return bHasChanged
                ? DialogResult.OK
                : DialogResult.Cancel;
        }
        #endregion
        /// <summary>
        /// Sends up to three events, one per condition. The priority and deadline checks send the
        /// same operators event, so if both operators change to a non-Equals value, that event is
        /// sent twice.
        /// </summary>
        void ReconcileFilterValues(IssueFilterValues oFilterOld, IssueFilterValues oFilterNew) {
            // An approval filter is tracked only when it changed to a specific value. Changing it
            // back to sAllValue sends nothing.
            if (oFilterNew.GetApprovalEmail() != sAllValue && oFilterOld.GetApprovalEmail() != oFilterNew.GetApprovalEmail()) {
                TrackAnalyticsEvent(GetFilterAnalyticsCategory(), GetFilterApprovalEvent());
            }

            // Switching back to Equals is not tracked, only a change to one of the other
            // operators.
            if (oFilterOld.GetPriorityOperator() != oFilterNew.GetPriorityOperator() && oFilterNew.GetPriorityOperator() != OperatorType.Equals) {
                TrackAnalyticsEvent(GetFilterAnalyticsCategory(), GetFilterOperatorsEvent());
            }

            if (oFilterOld.GetDeadlineOperator() != oFilterNew.GetDeadlineOperator() && oFilterNew.GetDeadlineOperator() != OperatorType.Equals) {
                TrackAnalyticsEvent(GetFilterAnalyticsCategory(), GetFilterOperatorsEvent());
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose call,
            // not from the finalizer path where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
