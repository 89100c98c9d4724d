/*
 * Keeps the dialog's deadline string, sCurrentDeadline, in step with the date picker, its value
 * label and the clear button. Picker events format the picked date with resource string 37130 and
 * store it, turning text equal to GetDisabledDateText into AppConfiguration.NO_DEADLINE. UpdateUI
 * reads that string back, switches the picker's look through AnimateDeadlinePicker depending on
 * IsMilestoneDeadline, and refreshes the picker and label. Every handler that changes the deadline
 * ends in UpdateOkButtonState, either directly or through UpdateUI.
 */
using App.Configuration;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

namespace BCF_Manager
{
    public partial class DlgImportIssueProperties : Form
    {
        void UpdateUI(List<IssueModel.Issue> issueList = null)
        {
            string sDeadline = sCurrentDeadline;
            // OnDeadlineCloseUp can store the disabled-date text as it is, so it is turned into
            // NO_DEADLINE here before anything else reads it.
            if (sDeadline == GetDisabledDateText())
            {
                sCurrentDeadline = AppConfiguration.NO_DEADLINE;
                sDeadline = sCurrentDeadline;
            }

            if (IsMilestoneDeadline())
            {
                // For milestone deadlines the disabled text is shown instead of the stored
                // deadline, and the clear button is switched off.
                sDeadline = GetDisabledDateText();
                AnimateDeadlinePicker(true);
                btnClearDeadline.Enabled = false;
            }
            else
            {
                AnimateDeadlinePicker(false);
                btnClearDeadline.Enabled = true;
            }

            // The label is cleared before parsing, so a deadline that does not parse leaves it
            // empty. OnDeadlineDropDown and OnDeadlineClick read an empty label as no deadline
            // shown.
            lblDeadlineValue.Text = string.Empty;

            DateTime dtDeadline;
            // Parsing is exact against DATE_DMY_FORMAT with the invariant culture. Any other text
            // skips the picker and label update.
            if (DateTime.TryParseExact(sDeadline,
                AppConfiguration.DATE_DMY_FORMAT, CultureInfo.InvariantCulture,
                DateTimeStyles.None, out dtDeadline))
            {
                try
                {
                    // Setting Value throws if the date is outside the picker's MinDate to MaxDate
                    // range. The catch swallows that, and the label stays empty.
                    dtpDeadline.Value = dtDeadline.Date;

                    if (sDeadline != AppConfiguration.NO_DEADLINE)
                        lblDeadlineValue.Text = string.Format(Resources2.StringTable.GetString(37130), dtDeadline);
                }
                catch (Exception)
                {
                    // no need for action
                }
            }

            UpdateOkButtonState();
        }


        private void OnDeadlineDropDown(object sender, EventArgs e)
        {
            // no deadline shown yet => offer today's date
            if (lblDeadlineValue.Visible && (lblDeadlineValue.Text == string.Empty))
            {
                dtpDeadline.Value = DateTime.Today;
                string sDate = string.Format(Resources2.StringTable.GetString(37130), dtpDeadline.Value);

                // This uses the same mapping as OnValueChanged: text equal to the disabled text is
                // stored as NO_DEADLINE.
                string sNoDeadline = GetDisabledDateText();
                if (!sDate.Equals(sNoDeadline))
                    sCurrentDeadline = sDate;
                else
                    sCurrentDeadline = AppConfiguration.NO_DEADLINE;
            }

            AnimateDeadlinePicker(false);
            UpdateOkButtonState();
        }


        private void OnValueChanged(object sender, EventArgs e)
        {
            string sDate = string.Format(Resources2.StringTable.GetString(37130), dtpDeadline.Value);

            string sNoDeadline = GetDisabledDateText();
            if (!sDate.Equals(sNoDeadline))
                sCurrentDeadline = sDate;
            else
                sCurrentDeadline = AppConfiguration.NO_DEADLINE;

            UpdateUI();
        }


        private void OnDeadlineCloseUp(object sender, EventArgs e)
        {
            string sDtpDeadlineText = string.Format(Resources2.StringTable.GetString(37130), dtpDeadline.Value);
            // Unlike OnValueChanged, the text is stored without mapping and UpdateUI is not
            // called. Only the clear button and the OK state are refreshed here.
            sCurrentDeadline = sDtpDeadlineText;

            string sDtpDeadlineDisabled = GetDisabledDateText();
            btnClearDeadline.Enabled = ((sDtpDeadlineText.Equals(sDtpDeadlineDisabled))
                ? false
                : true);

            UpdateOkButtonState();
        }

        private void OnDeadlineClick(object sender, EventArgs e)
        {
            // if deadline dtp is currently disabled, do not proceed
            if (!dtpDeadline.Enabled)
                return;

            // An empty label means no deadline is shown, so the picker starts from today.
            if (string.IsNullOrEmpty(lblDeadlineValue.Text))
                dtpDeadline.Value = DateTime.Today;

            AnimateDeadlinePicker(false);
            dtpDeadline.Focus();
        }

        private void btnClearDeadline_Click(object sender, EventArgs e)
        {
            // Clearing is ignored while the picker is disabled.
            if (!dtpDeadline.Enabled)
                return;

            sCurrentDeadline = AppConfiguration.NO_DEADLINE;
            UpdateUI();
        }


        private void GoToCommonInformationOnline(object sender, EventArgs e)
        {
            try
            {
                string sLanguage = GetHelpLanguage();
                // The link is built from resource 37060, a configured site constant, the help
                // language and a help path, with resource 37060 added again at the end. Any
                // failure to start it is swallowed.
                Process.Start(string.Concat(new string[]
                {
                    Resources2.StringTable.GetString(37060),
                    AppConfiguration.TEXT_URL_BIMCOLLAB_COM,
                    sLanguage,
                    AppConfiguration.TEXT_WEBSITE_HELP_ONLINE_OFFLINE,
                    Resources2.StringTable.GetString(37060)
                }));
            }
            catch (Exception)
            {
                // not critical for further work
            }
        }


        protected override void Dispose(bool disposing)
        {
            // Designer components are freed only on an explicit Dispose call, not on the finalizer
            // path.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
