/*
 * A modal settings dialog that edits values held in the static AppConfiguration and persists them
 * with SaveSettingsToRegistry. Callers construct it, which builds the controls and applies
 * localized texts, then call SaveSettings, which loads the stored settings into the controls,
 * shows the form and writes the results back when the user confirms. Proxy fields are pushed
 * through ConnectionHelper when OK or the test button is clicked, and the test button then tries a
 * web request with the stored proxy values. Choosing the import entry in the language list opens a
 * file picker, compares the chosen file's keys with the default language file, copies it into the
 * custom language folder and reports key differences.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using App.Configuration;
using BCF_Manager;
using PRIVIVEX;

namespace ProjectSettingsUi
{
    /// <summary>
    /// Form to change settings within BCF-Manager
    /// </summary>
    internal partial class SettingsForm : Form
    {
        /// <summary>
        /// Runs after InitializeComponent, so these Localization texts replace the captions the
        /// designer set from the string table. The window title is a string-table prefix joined to
        /// the localized settings caption.
        /// </summary>
        public void ApplyLocalizedTexts()
        {
            this.Text = GetStringByKey(29796) + Localization.GetText(AppConfiguration.GUI_SETTINGS);
            lblViewName.Text = Localization.GetText(AppConfiguration.GUI_LBL_VIEW_EXTENSION);
            groupBox6.Text = Localization.GetText(AppConfiguration.GUI_STNG_GROUP_ZOOMTO);
            btnOK.Text = Localization.GetText(AppConfiguration.GUI_OK);
            lblProxyPassword.Text = Localization.GetText(AppConfiguration.STNG_PASSWORD);
            grpViewName.Text = Localization.GetText(AppConfiguration.GUI_STNG_VIEW);
            btnCancel.Text = Localization.GetText(AppConfiguration.GUI_CANCEL);
            grpProxy.Text = Localization.GetText(AppConfiguration.STNG_PROXY_SERVER);
            lblProxy.Text = Localization.GetText(AppConfiguration.STNG_PROXY_NOTE);
            label3.Text = Localization.GetText(AppConfiguration.GUI_LBL_COORDINATE_BASE);
            chkStatisticsTracking.Text = Localization.GetText(AppConfiguration.GUI_LBL_ALLOWSTATISTICSTRACKING);
            chkProxyEnabled.Text = Localization.GetText(AppConfiguration.STNG_ENABLE_PROXY_SERVER);
            toolTip1.SetToolTip(btnTestConnect, Localization.GetText(AppConfiguration.GUI_TLTP_TEST_CONNECTION, AppConfiguration.TEXT_EMPTY_BIMCOLLAB_ADDRESS));
            
            chkKeepScale.Text = Localization.GetText(AppConfiguration.GUI_LBL_PROJECTION_MODE);
            lblProxyName.Text = Localization.GetText(AppConfiguration.STNG_USERNAME);
            lblAssignedToExplanation.Text = Localization.GetText(AppConfiguration.STNG_EMAIL_NOTE);
            lblZoomExplanation.Text = Localization.GetText(AppConfiguration.GUI_LBL_ZOOM_PROJECTION_MODE_EXPLANATION);
            lblViewExplanation.Text = Localization.GetText(AppConfiguration.GUI_LBL_VIEW_EXPLANATION);
            groupBox5.Text = Localization.GetText(AppConfiguration.GUI_GRP_SYSTEM);
            lblLanguage.Text = Localization.GetText(AppConfiguration.GUI_LBL_LANGUAGE);
            lblProxyHost.Text = Localization.GetText(AppConfiguration.STNG_ADDRESS);
            
            lblEmail.Text = Localization.GetText(AppConfiguration.STNG_EMAIL);
            lblProxyPort.Text = Localization.GetText(AppConfiguration.STNG_PORT);
            lbl_Stay_Orthographic.Text = Localization.GetText(AppConfiguration.GUI_LBL_STAY_ORTHO);
            btnTestConnect.Text = Localization.GetText(AppConfiguration.STNG_TEST);
        }

        /// <summary>
        /// The order matters: ApplyLocalizedTexts writes into controls that only exist after
        /// InitializeComponent has created them.
        /// </summary>
        public SettingsForm()
        {
            InitializeComponent();
            ApplyLocalizedTexts();
        }

        /// <summary>
        /// Static lookup into the string table by numeric key; InitializeComponent uses it for many
        /// captions, so changing it affects the designer layout texts too.
        /// </summary>
        private static string GetStringByKey(int key)
        {
            return Resources2.StringTable.GetString(key);
        }

        /// <summary>
        /// Also fires when SaveSettings assigns SelectedIndex while filling the list and when this
        /// handler resets comboBox1.Text, so every path through it must tolerate running with no
        /// real user change.
        /// </summary>
        private void LanguageCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string oldLanguageCode = AppConfiguration.sLanguage;
                string oldLanguageName = SettingsLanguage.GetLanguageName(oldLanguageCode);
                string usedLanguageCode = SettingsLanguage.GetLanguageCode(comboBox1.Text);

                // The file picker only opens when switching onto the special import code from a
                // different language; reselecting it while it is already the current language
                // skips the import.
                if (!string.IsNullOrEmpty(usedLanguageCode)
                    && !oldLanguageCode.Equals(GetStringByKey(12648))
                    && usedLanguageCode.Equals(GetStringByKey(12648)))
                {
                    if (this.openFileImportLanguage.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = this.openFileImportLanguage.FileName;

                        // HandleLanguageSelectionNewFile sets sLanguage itself on success; on
                        // failure the combo text and usedLanguageCode are put back so the message
                        // and assignment below are skipped.
                        if (!this.HandleLanguageSelectionNewFile(filePath))
                        {
                            comboBox1.Text = oldLanguageName;
                            usedLanguageCode = oldLanguageCode;
                        }
                    }
                    else
                    {
                        comboBox1.Text = oldLanguageName;
                        usedLanguageCode = oldLanguageCode;
                    }
                }

                // Only a real change shows the restart notice and updates sLanguage; an empty code
                // or the unchanged code falls through to the save alone.
                if (!string.IsNullOrEmpty(usedLanguageCode) && !usedLanguageCode.Equals(oldLanguageCode))
                {
                    MessageBox.Show(Localization.GetText(AppConfiguration.TEXT_LANGUAGE_HAS_CHANGED_HOST),
                        GetStringByKey(16092),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

                    AppConfiguration.sLanguage = usedLanguageCode;
                }

                // Settings are written on every pass without an exception, even when the language
                // did not change.
                AppConfiguration.SaveSettingsToRegistry();
            }
            catch (Exception ex)
            {
                // Any exception is handed to ResetState and nothing is saved in that pass.
                AppConfiguration.ResetState(ex);
            }
        }

        /// <summary>
        /// Returns Cancel when the dialog is cancelled, leaving stored settings untouched;
        /// otherwise writes the keep-projection and statistics values and returns OK.
        /// </summary>
        public DialogResult SaveSettings()
        {
            DialogResult result = DialogResult.OK;
            List<string> languageNames;
            int importLanguageIndex;

            AppConfiguration.LoadSettings();
            // Fills the proxy and email controls from the freshly loaded settings before the email
            // check below reads tb_Email.
            this.InitializeLicenseDependentUIElements();

            // Mirrors tb_Email_TextChanged so OK starts disabled when the loaded email is empty or
            // only whitespace.
            if (string.IsNullOrEmpty(this.tb_Email.Text.Trim()))
            {
                this.btnOK.Enabled = false;
            }
            else
            {
                this.btnOK.Enabled = true;
            }

            this.chkKeepScale.Checked = false;
            this.lbl_Stay_Orthographic.Checked = false;
            this.groupBox6.Visible = false;
            this.grpViewName.Visible = false;
            // The two hidden groups sit between groupBox6 and grpProxy, so the form shrinks by
            // that gap: 271 minus 82 gives 189 pixels. grpProxy, groupBox5 and the buttons are
            // anchored to the bottom, so they move up with the shrinking edge.
            this.Height = this.Height - (this.grpProxy.Location.Y - this.groupBox6.Location.Y);

            this.chkStatisticsTracking.Visible = true;
            this.chkStatisticsTracking.Checked = AppConfiguration.bAllowStatisticsTracking;

            languageNames = new List<string>();
            importLanguageIndex = 0;
            try
            {
                languageNames = SettingsLanguage.GetSortedApplicationLanguageNames();
                comboBox1.Items.Clear();
                comboBox1.Enabled = true;
                // Stays -1 when the current language's name is not in the list, in which case the
                // import entry's index is selected instead; that index is 0 if no import entry is
                // found.
                int selectedLanguageIndex = -1;
                //Add all languages to the combobox
                for (int i = 0; i < languageNames.Count; i++)
                {
                    comboBox1.Items.Add(languageNames[i]);
                    if (languageNames[i].Equals(GetStringByKey(12720)))
                    {
                        importLanguageIndex = i;
                    }

                    if (languageNames[i].Equals(SettingsLanguage.GetLanguageName(AppConfiguration.sLanguage)))
                    {
                        selectedLanguageIndex = i;
                    }
                }

                if (selectedLanguageIndex > -1)
                {
                    // Assigning SelectedIndex raises LanguageCombo_SelectedIndexChanged, which
                    // compares against sLanguage and saves settings.
                    comboBox1.SelectedIndex = selectedLanguageIndex;
                }
                else
                {
                    comboBox1.SelectedIndex = importLanguageIndex;
                }
            }
            catch (Exception)
            {
            }

            if (languageNames == null || languageNames.Count <= 0)
            {
                MessageBox.Show(GetStringByKey(34292), GetStringByKey(16092), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Blocks until the form closes; btnOK carries DialogResult.OK and btnCancel is the
            // CancelButton, so Esc also returns Cancel here.
            if (ShowDialog() == DialogResult.Cancel)
            {
                result = DialogResult.Cancel;
                return result;
            }

            // An analytics event is sent only when the checkbox differs from the stored value,
            // choosing the enabled or disabled event by the new state.
            if (AppConfiguration.bKeepProjectionMode != this.chkKeepScale.Checked)
            {
                if (this.chkKeepScale.Checked)
                {
                    SharedAnalytics.TrackEvent(AnalyticsCategories.TeklaSpecific, AnalyticsEvents.KeepProjectionModeEnabled);
                }
                else
                {
                    SharedAnalytics.TrackEvent(AnalyticsCategories.TeklaSpecific, AnalyticsEvents.KeepProjectionModeDisabled);
                }
            }

            AppConfiguration.bKeepProjectionMode = this.chkKeepScale.Checked;
            AppConfiguration.bAllowStatisticsTracking = this.chkStatisticsTracking.Checked;
            AppConfiguration.SaveSettingsToRegistry();

            return result;
        }

        /// <summary>
        /// Returns true only when the chosen file exists, both it and the default language file
        /// parse, and the copy succeeds; any exception yields false so the caller restores the
        /// previous language.
        /// </summary>
        private bool HandleLanguageSelectionNewFile(string filepath)
        {
            string[] defaultLanguageFile;
            string[] customLanguageFile;

            bool defaultLanguageLoaded;
            List<string> notFoundKeys;
            List<string> missingKeys;

            if (!File.Exists(filepath))
            {
                MessageBox.Show(Localization.GetText(AppConfiguration.SETTINGS_IMPORT_LANGUAGE_FILE_DOESNT_EXIST), GetStringByKey(16092), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                Dictionary<string, string> defaultLanguageTexts = new Dictionary<string, string>();
                Dictionary<string, string> customLanguageTexts = new Dictionary<string, string>();

                //load applications default language file
                defaultLanguageFile = File.ReadAllLines(SettingsLanguage.DEFAULT_LANGUAGE_PATH + GetStringByKey(12446));
                defaultLanguageLoaded = Localization.LoadText(ref defaultLanguageFile, ref defaultLanguageTexts);

                customLanguageFile = File.ReadAllLines(filepath);//file we want to load

                // The non-short-circuit & makes the custom file parse even when the default file
                // failed; either failure rejects the import.
                if (!(Localization.LoadText(ref customLanguageFile, ref customLanguageTexts) & defaultLanguageLoaded))
                {
                    MessageBox.Show(Localization.GetText(AppConfiguration.SETTINGS_IMPORT_LANGUAGE_INVALID_FILE), GetStringByKey(16092), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // missingKeys holds default keys absent from the custom file; notFoundKeys holds
                // custom keys the default file does not define.
                missingKeys = GetMissingKeys(defaultLanguageTexts, customLanguageTexts);
                notFoundKeys = GetMissingKeys(customLanguageTexts, defaultLanguageTexts);

                if (!Directory.Exists(SettingsLanguage.CUSTOM_LANGUAGE_PATH))
                {
                    Directory.CreateDirectory(SettingsLanguage.CUSTOM_LANGUAGE_PATH);
                }

                //if the file can’t be loaded an exception will be thrown
                //before the existing file is overwritten
                File.Copy(filepath, SettingsLanguage.CUSTOM_LANGUAGE_PATH + GetStringByKey(34362), true);

                // Reports at most five keys per list; nothing is shown when both lists are empty.
                ShowKeyComparisonMessage(missingKeys, notFoundKeys, 5);

                //language has been updated for next startup
                AppConfiguration.sLanguage = GetStringByKey(12648);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Builds one warning message with a count, a localized heading and a bullet list for each
        /// non-empty list, followed by a localized footnote.
        /// </summary>
        private void ShowKeyComparisonMessage(List<string> missingKeys, List<string> notFoundKeys, uint maxKeys = 5)
        {
            if (missingKeys.Count > 0 || notFoundKeys.Count > 0)
            {
                string summaryMessage = Localization.GetText(AppConfiguration.SETTINGS_IMPORT_LANGUAGE_REVIEW_KEYS_TITLE) + "\n\n";
                if (missingKeys.Count > 0)
                {
                    summaryMessage += missingKeys.Count.ToString() + ":\n";
                    summaryMessage += Localization.GetText(AppConfiguration.SETTINGS_IMPORT_LANGUAGE_REVIEW_KEYS_MISSING) + ":\n";
                    summaryMessage += ConstructMessageString(missingKeys, maxKeys);

                }
                if (notFoundKeys.Count > 0)
                {
                    summaryMessage += notFoundKeys.Count.ToString() + ":\n";
                    summaryMessage += Localization.GetText(AppConfiguration.SETTINGS_IMPORT_LANGUAGE_REVIEW_KEYS_NOT_FOUND) + ":\n";
                    summaryMessage += ConstructMessageString(notFoundKeys, maxKeys);
                }
                summaryMessage += Localization.GetText(AppConfiguration.SETTINGS_IMPORT_LANGUAGE_REVIEW_KEYS_FOOT_NOTE) + GetStringByKey(34386);
                MessageBox.Show(summaryMessage, GetStringByKey(16092), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Lists at most maxKeys entries, one bullet per line, then notes any remainder. With seven
        /// keys and maxKeys 5, five bullets are written followed by "and some others"; with three
        /// keys, all three are listed and no suffix is added. A trailing blank line separates
        /// sections.
        /// </summary>
        private string ConstructMessageString(List<string> keys, uint maxKeys)
        {
            string message = "";
            // Picks the smaller of the list size and maxKeys so indexing never runs past the list.
            uint maxCounter = keys.Count < maxKeys ? (uint)keys.Count : maxKeys;
            for (int i = 0; i < maxCounter; i++)
            {
                message += "•" + keys[i] + "\n";
            }
            if (keys.Count > maxCounter)
            {
                message += "and some others";
            }
            message += "\n";
            return message;
        }


        /// <summary>
        /// Returns keys of collection that collectionToCompare lacks, in the dictionary's
        /// enumeration order; values are ignored, so a key with a different text counts as present.
        /// </summary>
        private List<string> GetMissingKeys(Dictionary<string, string> collection, Dictionary<string, string> collectionToCompare)
        {
            List<string> missingKeys = new List<string>();
            foreach (KeyValuePair<string, string> item in collection)
            {
                if (!collectionToCompare.ContainsKey(item.Key))
                {
                    missingKeys.Add(item.Key);
                }
            }
            return missingKeys;
        }

        /// <summary>
        /// Runs before the form closes with DialogResult.OK, so proxy and email values are applied
        /// before SaveSettings continues.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ApplyProxySettings();
        }

        private void ApplyProxySettings()
        {
            // The email is trimmed and lower-cased; proxy fields are passed as typed, including
            // the port as raw text.
            ConnectionHelpers.ConnectionHelper.ApplyProxySettings(this.tb_Email.Text.Trim().ToLower(), this.txtProxyServer.Text, this.txtProxyPort.Text, this.txtProxyName.Text, this.txtProxyPassword.Text, this.chkProxyEnabled.Checked);
        }

        /// <summary>
        /// Only allow ports to be entered
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtProxyPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts digits and character code 8, the backspace key; every other key is marked
            // handled so it does not reach the text box.
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void btnTestConnect_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Starts at -1 so an exception before the request leads to the generic connection
            // error message below.
            int iSucces = -1;

            try
            {
                // Pushes the form's current values first, so the test uses what is typed rather
                // than what was last saved; the later calls read the proxy values back from
                // AppConfiguration.
                ApplyProxySettings();
                AppConfiguration.mDataModel.UpdateBIMCollabWebApiLocation();

                AppConfiguration.mDataModel.SetWebRequestProxy(AppConfiguration.sProxyServer, (uint)AppConfiguration.iProxyPort, AppConfiguration.sProxyName, AppConfiguration.sProxyPass);

                bool activateProxy = AppConfiguration.bProxyUse;

                // The proxy configuration is updated only when bProxyUse is set; the web request
                // proxy is set either way.
                if (activateProxy)
                {
                    AppConfiguration.mDataModel.UpdateProxyConfig(AppConfiguration.sProxyServer, (uint)AppConfiguration.iProxyPort, AppConfiguration.sProxyName, AppConfiguration.sProxyPass);
                }

                iSucces = AppConfiguration.mDataModel.webGetProjectNames(AppConfiguration.TEXT_EMPTY_BIMCOLLAB_ADDRESS);
            }
            catch (Exception ex)
            {
                AppConfiguration.ResetState(ex);
            }

            // Restored after the try/catch so the wait cursor ends on both success and failure.
            Cursor.Current = Cursors.Default;

            // Result 0 shows the success text, 2 the authentication text, and any other value,
            // including the initial -1, the general connection error.
            if (iSucces == 0)
            {
                MessageBox.Show(Localization.GetText(AppConfiguration.TEXT_CONNECT_TEXT_OK), GetStringByKey(16092), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (iSucces == 2)
            {
                MessageBox.Show(Localization.GetText(AppConfiguration.TEXT_COULD_NOT_CONNECT_AUTH_1), GetStringByKey(16092), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(Localization.GetText(AppConfiguration.ERROR_BIMCOLLAB_CONNECT_JOIN), GetStringByKey(16092), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shows the zoom explanation while staying orthographic
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkStayInOrtho_Clicked(object sender, EventArgs e)
        {
            // The explanation label follows the checkbox state; groupBox6, which holds both, is
            // hidden by SaveSettings.
            lblZoomExplanation.Visible = lbl_Stay_Orthographic.Checked;
        }

        /// <summary>
        /// USage statistics enabled is set
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkStatisticsTracking_Clicked(object sender, EventArgs e)
        {
            // Writes the value as soon as the box is clicked; SaveSettings assigns it again from
            // the checkbox after the dialog closes with OK.
            AppConfiguration.bAllowStatisticsTracking = this.chkStatisticsTracking.Checked;
        }

        /// <summary>
        /// Enables or disables proxy controls as required
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkProxyEnabled_Clicked(object sender, EventArgs e)
        {
            // Wired to CheckedChanged, so it runs for code changes to Checked as well as for user
            // clicks.
            DetermineNewProxyDimensions();
        }

        /// <summary>
        /// Called by the proxy enabled checkbox and when the form is first loaded
        /// </summary>
        private void DetermineNewProxyDimensions()
        {
            // The checkbox itself and lblProxy are not touched, so the user can always re-enable
            // the proxy fields.
            bool enabled = this.chkProxyEnabled.Checked;

            this.txtProxyServer.Enabled = enabled;
            this.lblProxyHost.Enabled = enabled;

            this.txtProxyPassword.Enabled = enabled;
            this.lblProxyPassword.Enabled = enabled;

            this.txtProxyPort.Enabled = enabled;
            this.lblProxyPort.Enabled = enabled;

            this.txtProxyName.Enabled = enabled;
            this.lblProxyName.Enabled = enabled;

            this.btnTestConnect.Enabled = enabled;
        }

        /// <summary>
        /// Sets visual elements to reflect settings
        /// </summary>
        private void InitializeLicenseDependentUIElements()
        {
            // Setting Checked raises CheckedChanged only when the value changes, which is why
            // DetermineNewProxyDimensions is also called explicitly below.
            this.chkProxyEnabled.Checked = AppConfiguration.bProxyEnabled;
            this.txtProxyServer.Text = AppConfiguration.sProxyServer;

            // The port is shown as its integer text; it is passed back as text by
            // ApplyProxySettings.
            this.txtProxyPort.Text = AppConfiguration.iProxyPort.ToString();

            this.txtProxyName.Text = AppConfiguration.sProxyName;
            this.txtProxyPassword.Text = AppConfiguration.sProxyPass;

            // Assigning the text raises tb_Email_TextChanged, which sets the OK button's enabled
            // state.
            this.tb_Email.Text = AppConfiguration.mWS_Params.User_email_OFFLINE;
            this.DetermineNewProxyDimensions();

            this.chckProxy.Checked = AppConfiguration.bProxyUse;
        }

        private void tb_Email_TextChanged(object sender, EventArgs e)
        {
            // OK is enabled only when the trimmed email is non-empty, so whitespace alone keeps it
            // disabled.
            if (string.IsNullOrEmpty(this.tb_Email.Text.Trim()))
            {
                this.btnOK.Enabled = false;
            }
            else
            {
                this.btnOK.Enabled = true;
            }
        }
    }
}
