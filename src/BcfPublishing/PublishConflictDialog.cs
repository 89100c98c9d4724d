/*
 * Shows a modal prompt that asks how to resolve a publish conflict for one issue: keep the local
 * changes or discard them and reload. ShowForIssue stores the issue and the shared problem
 * dictionary, shows the dialog, and turns the bCanceled flag into its DialogResult. The OK handler
 * runs the chosen action and clears bCanceled only if that action succeeds. Both radio handlers go
 * through setupSaveReload, which relabels and enables OK.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using App.Configuration;
using IssueModel;
using PRIVIVEX;
using Resources2;

namespace BcfPublishing
{
    internal partial class PublishConflictDialog : Form
    {
        /// <summary>
        /// Reset to true before each showing, so closing by Cancel, the title bar or a failed
        /// action all yield DialogResult.Cancel.
        /// </summary>
        bool bCanceled = false;
        Issue issue;

        /// <summary>
        /// Same dictionary object the caller passed, so removing an entry here changes the caller's
        /// dictionary too.
        /// </summary>
        Dictionary<string, Issue> publishIssueProblems;

        public PublishConflictDialog()
        {
            InitializeComponent();

            // Aktualisiere Sprachtexte nach der Initialisierung
            ApplyLocalizedText();

            bCanceled = true;
        }

        public DialogResult ShowForIssue(ref Issue currentIssue, ref Dictionary<string, Issue> problems)
        {
            DialogResult result;
            issue = currentIssue;
            publishIssueProblems = problems;

            try
            {
                // OK stays disabled until setupSaveReload finds one option checked.
                btnOK.Enabled = false;
                bCanceled = true;
                ShowDialog();

                if (bCanceled)
                {
                    result = DialogResult.Cancel;
                }
                else
                {
                    result = DialogResult.OK;
                }
            }
            catch (Exception exc)
            {
                AppConfiguration.ResetState(exc);
                result = DialogResult.Cancel;
            }

            return result;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            bCanceled = true;
        }

        private void btnViewInBC_Click(object sender, EventArgs e)
        {
            try
            {
                string sLang = BCF_Manager.SettingsLanguage.GetUrlApplicationLanguageCode();
                // The URL joins the value of VMJslZ98CD, STRINGS.issue_url and the language code,
                // then opens it with Process.Start.
                Process.Start(issue.VMJslZ98CD() + STRINGS.issue_url + sLang);
            }
            catch (Exception exc)
            {
                AppConfiguration.ResetState(exc);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            bool failed = false;

            if (radioKeepChanges.Checked)
            {
                // btnOK has DialogResult.OK, so the dialog closes even on failure; only bCanceled
                // tells the caller it failed.
                failed = !AppConfiguration.SafeProcessEntry(issue, publishIssueProblems);
            }
            else if (radioDiscardChanges.Checked)
            {
                failed = !AppConfiguration.TryReloadSingleIssue(issue);

                if (!failed)
                {
                    try
                    {
                        // Uses the value of eEJ6UNStPr as the key, and removes it only after a
                        // successful reload.
                        if (publishIssueProblems.ContainsKey(issue.eEJ6UNStPr()))
                        {
                            publishIssueProblems.Remove(issue.eEJ6UNStPr());
                        }
                    }
                    catch (Exception exc)
                    {
                        AppConfiguration.ResetState(exc);
                    }
                }
            }

            bCanceled = failed;
        }

        private void radioKeepChanges_CheckedChanged(object sender, EventArgs e)
        {
            setupSaveReload();
        }

        private void radioDiscardChanges_CheckedChanged(object sender, EventArgs e)
        {
            setupSaveReload();
        }

        void setupSaveReload()
        {
            if (radioKeepChanges.Checked)
            {
                btnOK.Text = Localization.GetText(AppConfiguration.GUI_PUBLISH);
                btnOK.Enabled = true;
            }
            else if (radioDiscardChanges.Checked)
            {
                btnOK.Text = Localization.GetText(AppConfiguration.GUI_MENU_DISCARD);
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }

        static string GetStringById(int id)
        {
            return (string)StringTable.GetString(id);
        }
    }
}
