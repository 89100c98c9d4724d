/*
 * Collects the options for importing issues, reads the "update assigned to" choice and decides
 * when the OK button may be used. ShowForm passes each field of an ImportIssueProperties by
 * reference to ShowPropertiesDialog, so the choices made in the dialog are written back into the
 * caller's iip. Field-change handlers recompute AllMandatoryFieldsSelected, and the checkbox
 * handlers copy checkbox state into _updateIssues and _useSavedViewpoints; both paths end in
 * UpdateOkButtonState. In the three update-owner getters, an entry whose Id equals
 * (uint)int.MaxValue means no owner.
 */
namespace BCF_Manager
{
    #region Using Directives

    using System;
    using System.Windows.Forms;

    using App.Configuration;
    using PRIVIVEX;

    //////////////////////////////////////////////////////////////////////////
    #endregion // Using Directives

    /// <summary>
    /// Dialog to ask user about which issue properties will be imported.
    /// </summary>
    public partial class DlgImportIssueProperties : Form
    {

        public System.Windows.Forms.DialogResult ShowForm(bool fromClash, bool useGroup, ref ImportIssueProperties iip)
        {
            // Every option goes by ref, so values that ShowPropertiesDialog assigns land directly
            // in the fields of the caller's iip.
            return ShowPropertiesDialog(
                fromClash,
                useGroup,
                ref iip.cip,
                ref iip.createComments,
                ref iip.createViewpoints,
                ref iip.createIssues,
                ref iip.updateIssues,
                ref iip.uiResolvedIssueState,
                ref iip.uiApprovedIssueState,
                ref iip.allowIssueReactivate,
                ref iip.useSavedViewpoints,
                ref iip.useClashLink,
                ref iip.mapUsersCreate,
                ref iip.mapUsersUpdate,
                ref iip.saveCameraAndSectionPlaneOnly,
                ref iip.createGroupViewpoints,
                ref iip.appendTestNameToTitle,
                ref iip.saveSnapshotOnly,
                ref iip.updateIssueStatus,
                ref iip.saveColored
            );
        }

        public int GetUpdateOwnerIndex()
        {
            // When the web service parameters are disabled, an authentication error is logged and
            // -1 is returned without reading the combo box.
            if (!AppConfiguration.mWS_Params.IsEnabled)
            {
                Logger.Log(new Exception(Localization.ERR_Auth_Result));
                return -1;
            }
            try
            {
                if (cmbUpdateAssignedTo.SelectedItem == null)
                {
                    return -1;
                }
                // If the selected item is not a LabeledEntry, the as-cast yields null and reading
                // Id throws; the catch below logs this and returns -1.
                IssueLists.LabeledEntry _selected = cmbUpdateAssignedTo.SelectedItem as IssueLists.LabeledEntry;
                // The sentinel is 2147483647 as a uint, so choosing that entry reports -1 just
                // like having no selection.
                if (_selected.Id == (uint)int.MaxValue)
                {
                    return -1;
                }
                else
                {
                    return (int)_selected.Id;
                }
            }
            catch (Exception p_Exc)
            {
                Logger.Log(p_Exc);
                return -1;
            }
        }

        public string GetUpdateOwnerText()
        {
            string result;
            // Unlike GetUpdateOwnerIndex, this getter has no try block and does not check whether
            // the web service is enabled; a null selection or the sentinel entry gives an empty
            // string.
            IssueLists.LabeledEntry _selected = (IssueLists.LabeledEntry)cmbUpdateAssignedTo.SelectedItem;
            if (_selected == null)
            {
                result = String.Empty;
            }
            else if (_selected.Id == (uint)int.MaxValue)
            {
                result = String.Empty;
            }
            else
            {
                result = _selected.Label;
            }
            return result;
        }

        /// <summary>
        /// Returns true only when the web service is enabled and a real owner, not the sentinel
        /// entry, is selected.
        /// </summary>
        public bool GetUpdateOwnerEnabled()
        {
            if (!AppConfiguration.mWS_Params.IsEnabled)
            {
                Logger.Log(new Exception(Localization.ERR_Auth_Result));
                return false;
            }
            IssueLists.LabeledEntry _selected = (IssueLists.LabeledEntry)cmbUpdateAssignedTo.SelectedItem;
            if (_selected == null)
            {
                return false;
            }
            else
            {
                return _selected.Id != (uint)int.MaxValue;
            }
        }

        private void BuildLabelsText()
        {
            txtLabels.Text = string.Empty;
            // The loop starts at 1, so item 0 of cmbLabels is never added to the text. Each
            // label's text comes from the data model by Id, not from the combo box entry. For
            // example, if only ids 3 and 7 are flagged in currentSelectedLabels, the result is
            // label3, then Const.CHR_Comma_Char, then label7.
            for (int _i = 1; _i < cmbLabels.Items.Count; _i++)
            {
                uint _labelId = ((IssueLists.LabeledEntry)cmbLabels.Items[_i]).Id;
                if (currentSelectedLabels[(int)_labelId])
                {
                    string _label = (string)AppConfiguration.mDataModel.Entries.GetValue(_labelId);
                    if (string.IsNullOrEmpty(txtLabels.Text))
                    {
                        txtLabels.Text = txtLabels.Text + _label;
                    }
                    else
                    {
                        txtLabels.Text = txtLabels.Text + Const.CHR_Comma_Char + _label;
                    }
                }
            }
            // The labels text takes part in the mandatory check, so validation runs again after
            // each rebuild.
            ValidateMandatoryFields();
        }

        private void SelectAssignedTo(string name)
        {
            for (int _i = 0; _i < cmbAssignedTo.Items.Count; _i++)
            {
                // The match is on Name, not on Label; if no entry matches, the current selection
                // is left unchanged.
                if (name == ((IssueLists.LabeledEntry)cmbAssignedTo.Items[_i]).Name)
                {
                    cmbAssignedTo.SelectedIndex = _i;
                    return;
                }
            }
        }

        private void ValidateMandatoryFields()
        {
            // Type, area, milestone and priority are required whenever their combo box is enabled.
            // Labels and the custom fields are required only when their star label is also
            // visible.
            AllMandatoryFieldsSelected = true;
            if ((cmbType.Enabled && cmbType.SelectedIndex == -1) ||
                (cmbArea.Enabled && cmbArea.SelectedIndex == -1) ||
                (cmbMilestone.Enabled && cmbMilestone.SelectedIndex == -1) ||
                (cmbPriority.Enabled && cmbPriority.SelectedIndex == -1) ||
                (cmbLabels.Enabled && txtLabels.Text == string.Empty && lblLabelsStar.Visible) ||
                (customField1ComboBox.Enabled && customField1ComboBox.SelectedIndex == -1 && customField1Star.Visible) ||
                (customField2ComboBox.Enabled && customField2ComboBox.SelectedIndex == -1 && customField2Star.Visible) ||
                (customField3TextBox.Enabled && customField3TextBox.Text == string.Empty && customField3Star.Visible) ||
                (customField4TextBox.Enabled && customField4TextBox.Text == string.Empty && customField4Star.Visible))
            {
                AllMandatoryFieldsSelected = false;
            }
            UpdateOkButtonState();
        }

        private void CheckMapUsersCreate()
        {
            chckMapUsersCreate.Checked = true;
        }

        /// <summary>
        /// The later checks win: if bClashCreateViewpoints and bSaveSnapshotOnly are both true, the
        /// index ends at 2. If none of the three is true, Clear has removed any selection, so
        /// SelectedIndex stays -1.
        /// </summary>
        private void InitViewpointOptimization()
        {
            cmbViewpointOptimization.Items.Clear();
            cmbViewpointOptimization.Items.Add(AppConfiguration.NW_IMPORT_DROPDOWN_NO_OPTIMIZATION);
            cmbViewpointOptimization.Items.Add(AppConfiguration.NW_IMPORT_DROPDOWN_FAST_ZOOM_TO);
            cmbViewpointOptimization.Items.Add(AppConfiguration.NW_IMPORT_DROPDOWN_SNAPSHOT_ONLY);
            if (AppConfiguration.bClashCreateViewpoints == true)
            {
                cmbViewpointOptimization.SelectedIndex = 0;
            }
            if (AppConfiguration.bSaveCameraAndSectionPlanesOnly == true)
            {
                cmbViewpointOptimization.SelectedIndex = 1;
            }
            if (AppConfiguration.bSaveSnapshotOnly == true)
            {
                cmbViewpointOptimization.SelectedIndex = 2;
            }
        }

        private uint GetAssignedToId()
        {
            uint _assignedToId = 0;
            if (AppConfiguration.mWS_Params.IsEnabled)
            {
                // With the web service on, the selected item is used directly.
                _assignedToId = (cmbAssignedTo.SelectedItem as IssueLists.LabeledEntry).Id;
            }
            else
            {
                uint _id;
                IssueLists.LabeledEntry _account = cmbAssignedTo.SelectedItem as IssueLists.LabeledEntry;
                // Without the web service, a name typed into the combo box that matches no entry
                // is added to the data model under a fresh GUID key. The typed text fills the name
                // fields, and the new entry's id is returned. Each call made without a selection
                // adds another entry.
                if (_account == null)
                {
                    var _entries = AppConfiguration.mDataModel.Entries;
                    string _key = Guid.NewGuid().ToString();
                    _entries.Add(_key, cmbAssignedTo.Text, string.Empty, cmbAssignedTo.Text, cmbAssignedTo.Text);
                    _id = _entries.GetId(_key);
                }
                else
                {
                    _id = _account.Id;
                }
                _assignedToId = _id;
            }
            return _assignedToId;
        }

        private string GetAssignedToText()
        {
            string _assignedToText;
            if (cmbAssignedTo.SelectedItem == null)
            {
                // With no selected entry, the text typed into the combo box is used as the
                // assignee.
                _assignedToText = cmbAssignedTo.Text;
            }
            else
            {
                _assignedToText = ((IssueLists.LabeledEntry)cmbAssignedTo.SelectedItem).Label;
            }
            return _assignedToText;
        }

        private void OnFieldsChanged(object p_Sender, System.EventArgs p_ES)
        {
            // The star labels are realigned first, because ValidateMandatoryFields checks their
            // Visible state.
            AlignStarLabels();
            ValidateMandatoryFields();
        }

        private void OnUpdateIssueStatusChanged(object sender, System.EventArgs e)
        {
            UpdateIssuesState();
        }

        private void OnOkClick(object sender, System.EventArgs e)
        {
            // Records that the dialog was confirmed with OK.
            _isCanceled = false;
        }

        private void OnUseSavedViewpointsChanged(object sender, System.EventArgs e)
        {
            _useSavedViewpoints = chckUseSVP.Checked;

            // The viewpoint optimization choice can only be edited while saved viewpoints are in
            // use.
            cmbViewpointOptimization.Enabled = _useSavedViewpoints;
        }

        private void UpdateIssuesState()
        {
            // Issue updates follow the main chckUpdateIssues checkbox.
            _updateIssues = chckUpdateIssues.Checked;

            UpdateOkButtonState();
        }

        private void OnUpdateIssuesCheckedChanged(object p_Sender, System.EventArgs p_ES)
        {
            _updateIssues = chckUpdateIssues.Checked;
            // The update panel's controls can be edited only while issue updates are checked.
            // UpdateIssuesState then stores the flag again and refreshes the OK button.
            pnlUpdateIssue.Enabled = _updateIssues;

            UpdateIssuesState();
        }

        private void OnCreateIssuesCheckedChanged(object sender, System.EventArgs e)
        {
            if (chckCreateIssues.Checked)
            {
                pnlCreateIssue.Visible = true;

                // When the create panel is shown again, the optimization combo box is re-enabled
                // or disabled to match the current saved-viewpoints checkbox.
                cmbViewpointOptimization.Enabled = chckUseSVP.Checked;
            }
            else
            {
                pnlCreateIssue.Visible = false;

                // The create-issues checkbox stays enabled after it is unchecked, so it can be
                // checked again.
                chckCreateIssues.Enabled = true;
            }
            UpdateOkButtonState();
        }
    }
}
