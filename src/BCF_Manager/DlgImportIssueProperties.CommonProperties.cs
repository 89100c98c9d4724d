using System;
using System.Windows.Forms;
using System.Drawing;
using BCF_Manager;
using App.Configuration;

namespace BCF_Manager
{
    /// <summary>
    /// Windows form used to set the common properties (labels, assignee, area, milestone, visibility,
    /// approvers and custom fields) of imported issues.
    /// </summary>
    public partial class DlgImportIssueProperties : System.Windows.Forms.Form
    {
        /// <summary>
        /// Common initialization of labels, comboboxes and custom fields
        /// </summary>
        /// <param name="selectedLabels">The selected labels.</param>
        public void InitializeCommonProperties(bool[] selectedLabels)
        {
            // Combobox with list of labels with custom draw mode
            this.cmbLabels.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLabels.DrawItem += new DrawItemEventHandler(this.DrawLabelItem);

            this.currentSelectedLabels = selectedLabels;

            // Combobox for assigned user
            if (AppConfiguration.mWS_Params.IsEnabled)
            {
                // With the web service enabled the assignee must be chosen from the list;
                // otherwise free text can be typed.
                this.cmbAssignedTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            }
            else
            {
                this.cmbAssignedTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            }

            try
            {
                // The data model is cast once and handed to every loader, so a failing cast or
                // loader skips all of the steps that follow it; the exception is only logged.
                BcfModel.DataModel oModel = (BcfModel.DataModel)AppConfiguration.mDataModel;

                this.LoadAssignedToItems(oModel);
                this.fillViewpointOptimizationCombobox(oModel);
                this.PopulatePriorityCombo(oModel);
                this.LoadVisibilityOptions(oModel);
                BcfModel.IssueDataModel oData = oModel;
                this.LoadCustomFields(AppConfiguration.mDataModel, ref oData);

                this.cmbLabels.Items.Clear();

                uint numberOfUsers = (uint)oModel.getUserCount();

                // Both label arrays are rebuilt here with one slot per label, replacing the array
                // set from the parameter above, so the selection passed in is not kept.
                this.originalSelectedLabels = new bool[oModel.LabelCount];
                this.currentSelectedLabels = new bool[oModel.LabelCount];

                // The select/deselect entry goes in first at index 0; the drawing and selection
                // handlers depend on that position.
                this.cmbLabels.Items.Add(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_SELECT_DESELECT, new object[]{ PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_LABELS)}));

                for (uint i = 0; i < numberOfUsers; i++)
                {
                    string sUserId = (string)oModel.getUser(i);
                    // Empty user ids get no combobox entry, but they still keep a slot in the
                    // selection arrays.
                    if (!string.IsNullOrEmpty(sUserId))
                    {
                        this.cmbLabels.Items.Add(sUserId);
                    }
                } // End of for( i)

                // Labels are loaded only after the combobox is filled.
                this.LoadLabels(oModel);

                // Combobox with list of labels
                AppConfiguration.LayoutItems(ref this.cmbLabels, 0);

                this.cmbArea.Enabled = true;
                this.cmbMilestone.Enabled = true;
                this.PopulateAreaCombo(oModel);
                this.PopulateMilestoneCombo(oModel);
                this.LoadApprovers(ref oModel);

                // The approver controls are enabled only when at least one approver was loaded;
                // UpdateFieldVisibility reads this Enabled state.
                this.txtApprovers.Enabled = this.cmbApprovers.Items.Count > 0;
                this.cmbApprovers.Enabled = this.txtApprovers.Enabled;
            } // End of try
            catch (System.Exception excep)
            {
                PRIVIVEX.ExceptionLogger.Log(excep);
            } // End of catch
        }

        /// <summary>
        /// Hides the optional fields if none of them is enabled and moves the remaining elements up.
        /// </summary>
        private void UpdateFieldVisibility()
        {
            // If any optional field is enabled, the whole optional block stays visible; the fields
            // are hidden only as a group, never one by one.
            if (this.customField1ComboBox.Enabled || this.customField2ComboBox.Enabled ||
                this.customField3TextBox.Enabled || this.customField4TextBox.Enabled ||
                this.cmbVisibility.Enabled || this.cmbApprovers.Enabled)
            {
                return;
            }

            this.customField1Label.Visible = false;
            this.customField1Star.Visible = false;
            this.customField1ComboBox.Visible = false;
            this.customField2Label.Visible = false;
            this.customField2Star.Visible = false;
            this.customField2ComboBox.Visible = false;
            this.customField3Label.Visible = false;
            this.customField3Star.Visible = false;
            this.customField3TextBox.Visible = false;
            this.customField4Label.Visible = false;
            this.customField4Star.Visible = false;
            this.customField4TextBox.Visible = false;
            this.lblVisibility.Visible = false;
            this.cmbVisibility.Visible = false;
            this.lblApprovers.Visible = false;
            this.txtApprovers.Visible = false;
            this.cmbApprovers.Visible = false;

            // The shift equals the vertical gap between the visibility combobox and the viewpoint
            // optimization combobox, which is the height freed by the hidden block. For example, Y
            // values of 300 and 200 move every control below up by 100 and shrink the form by 100.
            int yDiff = this.cmbViewpointOptimization.Location.Y - this.cmbVisibility.Location.Y;
            this.chkCreateComments.Location = new System.Drawing.Point(this.chkCreateComments.Location.X, this.chkCreateComments.Location.Y - yDiff);
            this.chckCreateGroupViewpoints.Location = new System.Drawing.Point(this.chckCreateGroupViewpoints.Location.X, this.chckCreateGroupViewpoints.Location.Y - yDiff);
            this.chckUseSVP.Location = new System.Drawing.Point(this.chckUseSVP.Location.X, this.chckUseSVP.Location.Y - yDiff);
            this.chckSaveColored.Location = new System.Drawing.Point(this.chckSaveColored.Location.X, this.chckSaveColored.Location.Y - yDiff);
            this.lblViewpointOptimization.Location = new System.Drawing.Point(this.lblViewpointOptimization.Location.X, this.lblViewpointOptimization.Location.Y - yDiff);
            this.cmbViewpointOptimization.Location = new System.Drawing.Point(this.cmbViewpointOptimization.Location.X, this.cmbViewpointOptimization.Location.Y - yDiff);
            // The create panel shrinks by the same amount so the update section directly below it
            // lines up with the moved controls.
            this.pnlCreateIssue.Height = this.pnlCreateIssue.Height - yDiff;
            this.lblSeparatorUpdate.Location = new System.Drawing.Point(this.lblSeparatorUpdate.Location.X, this.lblSeparatorUpdate.Location.Y - yDiff);
            this.chckUpdateIssues.Location = new System.Drawing.Point(this.chckUpdateIssues.Location.X, this.chckUpdateIssues.Location.Y - yDiff);
            this.pnlUpdateIssue.Location = new System.Drawing.Point(this.pnlUpdateIssue.Location.X, this.pnlUpdateIssue.Location.Y - yDiff);
            this.Height = this.Height - yDiff;
        }

        /// <summary>
        /// Gets the name belonging to the selected area
        /// </summary>
        /// <param name="aSelectedArea">The selected Area.</param>
        private string GetLabelName(uint aSelectedArea)
        {
            string sDesc = string.Empty;

            BcfModel.DataModel oModel = (BcfModel.DataModel)AppConfiguration.mDataModel;
            // An unknown area gives an empty string, and the caller then leaves the assignee
            // unchanged.
            if (oModel.hasArea(aSelectedArea))
            {
                sDesc = (string)oModel.getAreaDescription(aSelectedArea);
            } // End of if( i)

            return sDesc;
        }

        /// <summary>
        /// Draws the item.
        /// </summary>
        /// <param name="aSender">The sender (combobox).</param>
        /// <param name="aEvent">The event.</param>
        private void DrawLabelItem(object aSender, DrawItemEventArgs aEvent)
        {
            try
            {
                System.Windows.Forms.ComboBox oCombobox = (ComboBox)aSender;
                // The brush is created once per drawn item and disposed in the finally block
                // below; a bold font created above is not disposed there.
                System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(aEvent.ForeColor);

                try
                {
                    System.Drawing.Font font = aEvent.Font;

                    // A selected label is drawn in bold type font.
                    if (aEvent.Index > 0)
                    {
                        // Index 0 is the select/deselect entry, which has no slot in the selection
                        // arrays; every other item converts to its label index, which must lie
                        // below the label count used to size the arrays.
                        uint labelIndex = (uint)(IssueLists.LabeledEntry)oCombobox.Items[aEvent.Index];
                        if (this.currentSelectedLabels[labelIndex])
                        {
                            font = new System.Drawing.Font(font, System.Drawing.FontStyle.Bold);
                        }
                    }

                    // The background is drawn after the font is chosen and before the text, so the
                    // text lands on top of the highlight.
                    aEvent.DrawBackground();

                    IssueLists.LabeledEntry oEntry = (IssueLists.LabeledEntry)oCombobox.Items[aEvent.Index];
                    aEvent.Graphics.DrawString(oEntry.ToString(), font, drawBrush, aEvent.Bounds);

                    aEvent.DrawFocusRectangle();
                } // End of try
                finally
                {
                    if (drawBrush != null)
                    {
                        drawBrush.Dispose();
                    } // End  of if ( drawBrush)
                } // End of finally
            } // End of try
            catch (System.Exception)
            {
            } // End of catch
        } //End of DrawLabelItem

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbLabels control.
        /// </summary>
        /// <param name="aSender">The sender.</param>
        /// <param name="aEvent">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmbLabels_SelectedIndexChanged(object aSender, System.EventArgs aEvent)
        {
            uint labelIndex;

            try
            {
                // The first item is the select/deselect entry and no label.
                if (this.cmbLabels.SelectedIndex > 0)
                {
                    labelIndex = (uint)(IssueLists.LabeledEntry)this.cmbLabels.SelectedItem;
                    this.currentSelectedLabels[labelIndex] = !this.currentSelectedLabels[labelIndex];
                    // The labels text is rebuilt after every toggle so that it always matches the
                    // selection array.
                    this.BuildLabelsText();
                } // End of if ( SelectedIndex)
            } // End of try
            catch (System.Exception excep)
            {
                PRIVIVEX.ExceptionLogger.Log(excep);
            } // End of catch
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbArea control.
        /// </summary>
        /// <param name="aSender">The sender.</param>
        /// <param name="aEvent">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnAreaChanged(object aSender, System.EventArgs aEvent)
        {
            if (this.cmbArea.SelectedIndex > -1)
            {
                uint selectedLabelArea = (uint)(IssueLists.LabeledEntry)this.cmbArea.SelectedItem;
                string sNewLabel = this.GetLabelName(selectedLabelArea);

                // The assignee is changed only when the area has a non-empty description.
                if (!string.IsNullOrEmpty(sNewLabel))
                {
                    this.SelectAssignedTo(sNewLabel);
                } // End of if ( sNewLabel)

                // Mandatory fields are checked again after every area change, even when the
                // assignee was left as it was.
                this.ValidateMandatoryFields();
            } // End of if ( SelectedIndex)
        }

        private void OnFieldRefresh1(object aSender, System.EventArgs aEvent)
        {
            this.ValidateMandatoryFields();
        }

        private void OnFieldRefresh2(object aSender, System.EventArgs aEvent)
        {
            this.ValidateMandatoryFields();
        }

        /// <summary>
        /// Handles the change of the deadline.
        /// </summary>
        /// <param name="aSender">The sender.</param>
        /// <param name="aEvent">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnDeadlineChanged(object aSender, System.EventArgs aEvent)
        {
            if (AppConfiguration.mWS_Params.IsEnabled)
            {
                // With the web service enabled, the deadline is reset to the deadline of the
                // selected milestone before the checks below.
                this.sCurrentDeadline = this.getExistingSessionDeadline();
            }

            // The change flag is only ever set here and never cleared in this method.
            if (WS_UserInterface_Utils.isProjectEnabled(this) && this.sCurrentDeadline == AppConfiguration.NO_DEADLINE)
            {
                this.deadlineValueChanged = true;
            }

            this.UpdateDeadlineControls(null);
            this.ValidateMandatoryFields();
        }

        private void OnFieldRefresh3(object aSender, System.EventArgs aEvent)
        {
            this.ValidateMandatoryFields();
        }

        private void OnFieldRefresh4(object aSender, System.EventArgs aEvent)
        {
            this.ValidateMandatoryFields();
        }

        private void OnFieldRefresh5(object aSender, System.EventArgs aEvent)
        {
            this.ValidateMandatoryFields();
        }

        private void OnFieldRefresh6(object aSender, System.EventArgs aEvent)
        {
            this.ValidateMandatoryFields();
        }

        private void OnOptionChanged(object aSender, System.EventArgs aEvent)
        {
            this.UpdateOkButtonState();
        }

        /// <summary>
        /// Checks whether the deadline is left to the milestone.
        /// </summary>
        /// <returns>True, if no deadline of its own is set or it equals the deadline of the selected milestone</returns>
        private bool IsMilestoneDeadline()
        {
            string sSessionDeadline = this.getExistingSessionDeadline();

            // A deadline equal to the milestone's is not the issue's own.
            if (this.sCurrentDeadline == sSessionDeadline)
            {
                return true;
            } // End of if()

            return !WS_UserInterface_Utils.IsDeadlineSet(this.sCurrentDeadline);
        }

        /// <summary>
        /// Gets the deadline of the selected milestone
        /// </summary>
        /// <returns>Returns the date part of the deadline, but defaultvalue if not set</returns>
        private string getExistingSessionDeadline()
        {
            string ret;

            // With no milestone selected, or without the web service, there is no milestone
            // deadline to compare against.
            if (this.cmbMilestone.SelectedIndex == -1)
            {
                return AppConfiguration.NO_DEADLINE;
            }

            if (!AppConfiguration.mWS_Params.IsEnabled)
            {
                return AppConfiguration.NO_DEADLINE;
            }

            uint selectedMilestone = (uint)(IssueLists.LabeledEntry)this.cmbMilestone.Items[this.cmbMilestone.SelectedIndex];

            try
            {
                // Only the first 10 characters of the due date are kept. A missing or shorter
                // value throws, and the catch then falls back to no deadline.
                ret = ((string)((BcfModel.DataModel)AppConfiguration.mDataModel).getDueDateByMilestone(selectedMilestone)).Substring(0, 10);
            } // End of try
            catch (System.Exception)
            {
                ret = AppConfiguration.NO_DEADLINE;
            } // End of catch
            return ret;
        }
    }
}
