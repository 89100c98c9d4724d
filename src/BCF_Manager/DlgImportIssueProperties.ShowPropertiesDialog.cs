/*
 * Prepares the import dialog's controls for one of two modes (Privivex or the saved-viewpoint
 * mode), shows the form modally, and then hands the user's choices back through ref parameters and
 * into AppConfiguration. Before the form is shown, it loads settings, resolves the issue data
 * model and shows optional fields only when the model says they are enabled. If _isCanceled is set
 * when the form closes, the method returns at once. Otherwise it writes the flags, persists them
 * with SaveSettings and fills _issueProperties from the controls. GetDeadlineUnixSeconds turns the
 * deadline picker into whole seconds since 1970, or 0 when no explicit deadline applies.
 */
using App.Configuration;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using myc = App.Configuration.AppConfiguration;

namespace BCF_Manager
{
    public partial class DlgImportIssueProperties : Form
    {
        /// <summary>
        /// Returns Cancel when _isCanceled is set after the modal form closes, and OK otherwise. On
        /// Cancel none of the ref parameters is assigned, so callers keep their incoming values.
        /// automode only decides whether the group-viewpoint checkbox stays visible in Privivex
        /// mode.
        /// </summary>
        private DialogResult ShowPropertiesDialog(bool _isPrivivex, bool automode,
                                        ref CommonIssueProperties _issueProperties,
                                        ref bool _bCreateComments, ref bool _createViewpoints,
                                        ref bool _createIssues, ref bool _bUpdateIssues,
                                        ref uint numUpdated, ref uint numCreated,
                                        ref bool _allowReopen, ref bool _useSVP, ref bool _bAccepted,
                                        ref bool _bMapUsersCreate, ref bool _bMapUsersUpdate,
                                        ref bool _bSaveCameraAndSectionPlanesOnly, ref bool _createGroupViewpoints,
                                        ref bool _bAppendNameToTitle, ref bool _bSaveSnapshotOnly,
                                        ref bool _bUpdateIssueStatus, ref bool _saveComponentColorSV)
        {
            LoadSettings();
            // This is an explicit cast, so it throws if ResolveDataModel returns some other model
            // type.
            BcfModel.IssueDataModel data = (BcfModel.IssueDataModel)ResolveDataModel(myc.mDataModel);
            ApplyMandatoryStars(ref data);

            if (_isPrivivex)
            {
                CheckMapUsersCreate();
                cmbViewpointOptimization.Visible = false;
                // Privivex binds this checkbox to the test-name setting, and the other branch binds
                // it to the folder-name setting. The same split applies when saving at 151.
                chkAppendTestnameToTitle.Checked = AppConfiguration.appendTestnameToTitle;
                chckUseSVP.Enabled = true;
                chckUpdateIssues.Checked = true;
                chckUpdateIssues.Enabled = true;
                chckSaveColored.Enabled = false;
                pnlUpdateIssue.Enabled = true;
                // The group-viewpoint option is hidden only for interactive Privivex runs. In
                // automode it keeps its designer visibility.
                if (!automode)
                    chckCreateGroupViewpoints.Visible = false;
                // Privivex always starts in update mode, and this flag is returned through
                // _bUpdateIssues.
                _updateIssues = true;
            }
            else
            {
                toolTipHandler.SetToolTip(chkAppendTestnameToTitle, Localizer.getString(AppConfiguration.NW_CLSH_GUI_TTIP_ADD_TESTNAME_VP));
                toolTipHandler.SetToolTip(lblAssignedTo, string.Empty);
                toolTipHandler.SetToolTip(lblAssignedUpdateTo, string.Empty);
                toolTipHandler.SetToolTip(lblDescriptionPrefix, Localizer.getString(AppConfiguration.NW_IMPORT_TTIP_ISSUE_DESCRIPTION_PREFIX_VP));
                toolTipHandler.SetToolTip(chkCreateComments, Localizer.getString(AppConfiguration.NW_IMPORT_TTIP_CREATE_COMMENTS_VP));
                toolTipHandler.SetToolTip(chckCreateGroupViewpoints, Localizer.getString(AppConfiguration.NW_CLSH_GUI_TTIP_GRP_VIEWPOINTS_VP));
                lblSeparatorUpdate.Hide();
                chckUpdateIssues.Hide();
                pnlUpdateIssue.Hide();

                // Hidden controls keep their Location, so the height of the update section can
                // still be measured after Hide. Example: btnOk at Y=400 and the separator at Y=250
                // give max_y=162, so a 500 px tall form shrinks to 338 px.
                int max_y = btnOk.Location.Y - lblSeparatorUpdate.Location.Y + 12;
                Size = new Size(Size.Width, Size.Height - max_y);

                chckMapUsersCreate.Checked = false;
                chckMapUsersCreate.Enabled = false;
                cmbViewpointOptimization.Visible = true;
                chkAppendTestnameToTitle.Checked = AppConfiguration.appendFoldernameToTitle;
                chckSaveColored.Checked = AppConfiguration.saveComponentColorSV;
                // The colour option takes the place of the SVP checkbox, which stays disabled in
                // this mode.
                chckSaveColored.Top = chckUseSVP.Top;
                chckSaveColored.Enabled = true;
                chckUseSVP.Enabled = false;
                chckUpdateIssues.Checked = false;
                chckUpdateIssues.Enabled = false;
                pnlUpdateIssue.Enabled = false;
                _updateIssues = false;
                chckCreateIssues.Text = Localizer.getString(AppConfiguration.NW_GUI_SAVED_VIEWPOINTS);
                chkAppendTestnameToTitle.Text = Localizer.getString(AppConfiguration.NW_SVPT_GUI_LBL_ADD_FOLDERNAME);
            }

            // Both checkbox-and-separator pairs are laid out in either mode, including the update
            // pair that may already be hidden.
            LayoutCheckBoxAndLabel(chckCreateIssues, lblSeparatorCreate, pnlCreateIssue.Bounds);
            LayoutCheckBoxAndLabel(chckUpdateIssues, lblSeparatorUpdate, pnlUpdateIssue.Bounds);
            // Saved-viewpoint use is reset every time the dialog is prepared.
            _useSavedViewpoints = false;
            chkCreateComments.Checked = AppConfiguration.bClashCreateComments;
            PopulateAssignedToList();
            InitializeCommonProperties(_issueProperties.selectedLabels);
            chckCreateIssues.Visible = true;

            // With the web service on, a model with no assignable users hides and unchecks issue
            // creation, so _createIssues comes back false. The model is resolved again here rather
            // than reusing data.
            if (myc.mWS_Params.IsEnabled)
            {
                if (!HasAssignableUsers(ResolveDataModel(myc.mDataModel)))
                {
                    MessageBox.Show(Localizer.getString(AppConfiguration.TEXT_ERROR_NO_ASSIGNABLE_USERS), Localizer.getString(NW_GUI_CAPT_DLG_ERROR), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    chckCreateIssues.Visible = false;
                    chckCreateIssues.Checked = false;
                }
            }
            else
            {
                // Offline, the update panel gets a tooltip saying that updating needs an online
                // connection.
                SetPanelState(pnlUpdateIssue, true);
                toolTipHandler.SetToolTip(pnlUpdateIssue, Localizer.getString(AppConfiguration.NW_TLTP_UPDATE_ONLY_ONLINE));
            }

            // A field that is missing from the model counts as disabled, so its controls stay
            // hidden.
            bool isVisibilityEnabled = false;
            if (HasField(data, FieldIds.FieldId.fieldIdVisibility))
                isVisibilityEnabled = ToBoolean(GetFieldState(data, FieldIds.FieldId.fieldIdVisibility));
            bool bIsSpecialField = false;
            if (HasField(data, FieldIds.FieldId.fieldIdApprovers))
                bIsSpecialField = ToBoolean(GetFieldState(data, FieldIds.FieldId.fieldIdApprovers));

            cmbVisibility.Visible = isVisibilityEnabled;
            lblVisibility.Visible = isVisibilityEnabled;
            lblApprovers.Visible = bIsSpecialField;
            txtApprovers.Visible = bIsSpecialField;
            cmbApprovers.Visible = bIsSpecialField;
            // The OK state and field visibility are computed only after all visibility flags above
            // have been set.
            UpdateOkButtonState();
            UpdateFieldVisibility();

            // The result of ShowDialog is not used. The outcome is read only from _isCanceled.
            ShowDialog();

            if (_isCanceled)
                return DialogResult.Cancel;

            _bUpdateIssueStatus = chckUpdateIssueStatus.Checked;
            // Both counters are nonzero only when updating is checked or the dialog is not in
            // Privivex mode.
            numUpdated = chckUpdateIssues.Checked || !_isPrivivex ? 1u : 0u;
            // These are fixed values, not counts of issues. For example, Privivex with updating
            // unchecked gives 0 and 0, and any other case gives 1 and 2.
            numCreated = chckUpdateIssues.Checked || !_isPrivivex ? 2u : 0u;
            _createIssues = chckCreateIssues.Checked;
            _allowReopen = chckAllowReopen.Checked;
            _bUpdateIssues = _updateIssues;
            // SVP counts only while its checkbox is enabled, and the non-Privivex branch disables it.
            _useSVP = chckUseSVP.Enabled && chckUseSVP.Checked;
            _bMapUsersCreate = chckMapUsersCreate.Checked;
            _bMapUsersUpdate = chckMapUsersUpdate.Checked;
            // Reaching this point always means acceptance, because the cancel path returned
            // earlier.
            _bAccepted = true;
            _bCreateComments = chkCreateComments.Checked;

            // Privivex without SVP ignores the optimization combo and forces full viewpoints, with
            // neither camera-only nor snapshot-only.
            if (_isPrivivex && !_useSVP)
            {
                _createViewpoints = true;
                _bSaveCameraAndSectionPlanesOnly = false;
                _bSaveSnapshotOnly = false;
            }
            else
            {
                // The three flags come from separate checks on the optimization combo, one for
                // each flag.
                _createViewpoints = IsOptimizationOff();
                _bSaveCameraAndSectionPlanesOnly = IsOptimizationOn();
                _bSaveSnapshotOnly = IsOptimizationPartial();
            }

            _createGroupViewpoints = chckCreateGroupViewpoints.Checked;
            _bAppendNameToTitle = chkAppendTestnameToTitle.Checked;
            _saveComponentColorSV = chckSaveColored.Checked;
            // These two settings are stored in both modes.
            AppConfiguration.bClashCreateComments = _bCreateComments;
            AppConfiguration.saveComponentColorSV = _saveComponentColorSV;

            if (_isPrivivex)
            {
                AppConfiguration.appendTestnameToTitle = _bAppendNameToTitle;
                // Without SVP, the forced viewpoint values are not stored, so the user's saved
                // optimization choice survives a Privivex run.
                if (_useSVP)
                {
                    AppConfiguration.bClashCreateViewpoints = _createViewpoints;
                    AppConfiguration.bSaveCameraAndSectionPlanesOnly = _bSaveCameraAndSectionPlanesOnly;
                    AppConfiguration.bSaveSnapshotOnly = _bSaveSnapshotOnly;
                }
            }
            else
            {
                AppConfiguration.appendFoldernameToTitle = _bAppendNameToTitle;
                AppConfiguration.bClashCreateViewpoints = _createViewpoints;
                AppConfiguration.bSaveCameraAndSectionPlanesOnly = _bSaveCameraAndSectionPlanesOnly;
                AppConfiguration.bSaveSnapshotOnly = _bSaveSnapshotOnly;
            }
            // Settings are saved only after every AppConfiguration write on the OK path.
            SaveSettings();

            // Each index is copied only when an item is selected. Otherwise the incoming value is
            // kept. Types are the form's own fixed list; the other lists hold each entry's element index.
            if (cmbType.SelectedItem != null)
                _issueProperties.type = (uint)cmbType.SelectedIndex;
            // The selected LabeledEntry is converted to uint through its explicit conversion.
            if (cmbPriority.SelectedItem != null)
                _issueProperties.priority = (uint)(IssueLists.LabeledEntry)cmbPriority.SelectedItem;
            // Area and milestone are read only when the web service is enabled. Offline, the
            // caller's values stay unchanged.
            if (myc.mWS_Params.IsEnabled)
            {
                if (cmbArea.SelectedItem != null)
                    _issueProperties.area = (uint)(IssueLists.LabeledEntry)cmbArea.SelectedItem;
                if (cmbMilestone.SelectedItem != null)
                    _issueProperties.milestone = (uint)(IssueLists.LabeledEntry)cmbMilestone.SelectedItem;
            }
            // The deadline is always overwritten, and it becomes 0 when the picker is disabled or
            // a milestone deadline applies.
            _issueProperties.deadline = GetDeadlineUnixSeconds();
            if (cmbVisibility.SelectedItem != null)
                _issueProperties.visibility = (uint)(IssueLists.LabeledEntry)cmbVisibility.SelectedItem;
            if (customField1ComboBox.SelectedItem != null)
                _issueProperties.customselect1 = (uint)(IssueLists.LabeledEntry)customField1ComboBox.SelectedItem;
            if (customField2ComboBox.SelectedItem != null)
                _issueProperties.customselect2 = (uint)(IssueLists.LabeledEntry)customField2ComboBox.SelectedItem;
            // The text fields are always copied, even when they are empty.
            _issueProperties.customtext1 = (string)customField3TextBox.Text;
            _issueProperties.customtext2 = (string)customField4TextBox.Text;
            _issueProperties.selectedLabels = currentSelectedLabels;
            _issueProperties.descriptionPrefix = (string)txtDescriptionPrefix.Text;
            _issueProperties.ownerByIndex = GetOwnerIndex();
            _issueProperties.mapUsersCreate = _bMapUsersCreate;

            // Approvers are copied only when there is one selection flag per combo item. For
            // example, 3 flags against 4 items, or no flags at all, yield an empty array.
            if (currentSelectedApprovers != null
                && currentSelectedApprovers.Length != 0
                && currentSelectedApprovers.Length == cmbApprovers.Items.Count)
            {
                // Each index from 0 to Length-1 is kept if IsApproverSelectedAt accepts it, then
                // mapped to its id by ToApproverId, preserving combo order.
                _issueProperties.approvers = Enumerable.Range(0, currentSelectedApprovers.Length).Where(IsApproverSelectedAt).Select(ToApproverId).ToArray();
            }
            else
            {
                _issueProperties.approvers = new uint[0];
            }

            return DialogResult.OK;
        }

        /// <summary>
        /// Returns 0 to mean "no explicit deadline". Callers cannot tell this apart from a date
        /// exactly at 1970-01-01.
        /// </summary>
        private uint GetDeadlineUnixSeconds()
        {
            uint returnvalue = 0;

            // A disabled picker, or a deadline taken from the milestone, gives 0 without reading
            // the picker.
            if (!dtpDeadline.Enabled)
                return returnvalue;

            else if (IsMilestoneDeadline())
                return returnvalue;

            try
            {
                DateTime deadline = dtpDeadline.Value;
                // Only the date part counts, so the time of day is dropped. For example,
                // 1970-01-02 at 15:00 gives 86400 seconds. The DateTime kind plays no part in the
                // subtraction.
                TimeSpan t = deadline.Date - new DateTime(1970, 1, 1);
                // Any exception raised while reading or converting leaves the result at 0.
                returnvalue = (uint)t.TotalSeconds;
            }
            catch (Exception)
            { 
            }

            return returnvalue;
        }
    }
}
