/*
 * Handles the project-picking part of a connect dialog, keeping a shared list of recent service
 * addresses in AppConfiguration and filling the service combo box from it. Whenever the typed
 * address differs from the connected space, the project list is cleared and locked. Picking a
 * project records its id, name and guid, enables OK and the filter button, then calls
 * OnProjectSelected. The filter button opens one shared filter dialog that edits this form's
 * filter fields by reference, and a summary of those fields is then shown in a label and its
 * tooltip.
 */
namespace Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using App.Configuration;

    /// <summary>
    /// Represents the ProjectConnectForm class.
    /// </summary>
    internal partial class ProjectConnectForm : Form
    {
        #region Private functions
        private void UpdateSelectedProject(object sender, System.EventArgs e)
        {
            // Only the first selected item counts, even if several are selected.
            if (lvProjects.SelectedItems.Count > 0)
            {
                // The tag holds a boxed uint, so it is unboxed as uint before narrowing to int;
                // unboxing straight to int would throw. A tag of 7u gives 7.
                mSelectedProject = (int)(uint)lvProjects.SelectedItems[0].Tag;
                btnOK.Enabled = true;
                sCurrentProjectName = AppConfiguration.mDataModel.GetProject((uint)(mSelectedProject)).Name;
                sCurrentProjectGuid = AppConfiguration.mDataModel.GetProject((uint)(mSelectedProject)).Guid;
                btnFilter.Enabled = true;
                lblFilterInfo.Visible = true;
            }
            else
            {
                // Only the guid is cleared here; mSelectedProject and the name keep their last
                // values.
                btnOK.Enabled = false;
                sCurrentProjectGuid = "";
                btnFilter.Enabled = false;
                lblFilterInfo.Visible = false;
            }
            // Runs on both branches, so a cleared selection is reported as well as a new one.
            OnProjectSelected();
        }

        private void FillMRU()
        {
            // Items follow the recent list's order, which puts the newest address first because
            // UpdateConnectionHistory inserts at index 0.
            serviceComboBox.Items.Clear();
            for (int i = 0; i < AppConfiguration.MRUs_Connect.Count; i++)
            {
                serviceComboBox.Items.Add(AppConfiguration.MRUs_Connect[i].sService);
            }
        }

        private void UpdateConnectionHistory()
        {
            AppConfiguration.ConnectMru entry = default(AppConfiguration.ConnectMru);

            // Stored trimmed and lowercase, so " Foo " is saved as "foo".
            entry.sService = serviceComboBox.Text.Trim().ToLower();

            if (AppConfiguration.MRUs_Connect.Count == 0)
            {
                AppConfiguration.MRUs_Connect.Add(entry);
            }
            else
            {
                // With list [b, a, c] and entry a, this gives [a, b, a, c]. The loop below then
                // removes the later a, leaving [a, b, c].
                AppConfiguration.MRUs_Connect.Insert(0, entry);

                // Starts at 1 so the new entry is never compared with itself. After RemoveAt the
                // next item shifts into i, so i only advances when nothing was removed.
                int i = 1;
                while (i < AppConfiguration.MRUs_Connect.Count)
                {
                    if (AppConfiguration.MRUs_Connect[i].sService.ToLower() == entry.sService.ToLower())
                    {
                        AppConfiguration.MRUs_Connect.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }

                // The oldest entries sit at the end and are dropped first. With a limit of 2, [a,
                // b, c] becomes [a, b].
                while (AppConfiguration.MRUs_Connect.Count > AppConfiguration.MAX_MRU_CONNECT)
                {
                    AppConfiguration.MRUs_Connect.RemoveAt(AppConfiguration.MRUs_Connect.Count - 1);
                }
            }

            // Saved on every call, so the reordering persists even if nothing was removed.
            AppConfiguration.SaveSettings();
        }

        private void LoadProjects(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when the text was typed rather than picked; any error in the
            // lookup below is shown as a warning instead of propagating.
            int index = serviceComboBox.SelectedIndex;
            try
            {
                string url = AppConfiguration.MRUs_Connect[index].sService.ToLower().Trim();

                for (int i = 0; i < AppConfiguration.MRUs_Project.Count; i++)
                {
                    string project = AppConfiguration.MRUs_Project[i].sService.ToLower().Trim();
                    if (url == project && eConnectingType == AppConfiguration.ConnectingType.NORVARIA_Port) break;
                }
            }
            catch (Exception ex)
            {
                BCF_Manager.UI.MessageBox.ShowWarningMessage(ex.Message);
            }

            // Runs whether or not the lookup failed.
            UpdateControlStates();
        }

        private void UpdateFilterInfo()
        {
            // If there is no project or the call below throws, this stays empty, which blanks both
            // the label and the tooltip.
            string text = "";
            if (mSelectedProject > -1)
            {
                try
                {
                    BcfModel.DataModel project = AppConfiguration.mDataModel.GetProject((uint)(mSelectedProject));
                   
                        text = NWShared.Data.AppHelper.GetFilterStatusText(
                         bShowActive,
                         bShowResolved,
                         bShowClosed,
                         bShowToApprove,
                         bHideInvisibleForAll,
                         project,
                         iFilterTypeIndex,
                         iFilterCustom1Index,
                         iFilterCustom2Index,
                         iFilterPriorityIdx,
                         filterPriorityOperator,
                         sFilterAssignedToEmail,
                         iFilterMilestoneIndex,
                         iFilterAreaIndex,
                         sFilterCreatedByEmail,
                         sFilterApprovalEmail,
                         iFilterLabelIndex,
                         iFilterDeadline,
                         filterDeadlineOperator
                        );

                }
                catch (Exception ex)
                {
                    BCF_Manager.UI.MessageBox.ShowWarningMessage(ex.Message);
                }
            }
            lblFilterInfo.Text = text;
            ToolTip1.SetToolTip(lblFilterInfo, text);
        }

        private void OpenFilterDialog(object sender, System.EventArgs e)
        {
            // Created once and kept in AppConfiguration, so every later open reuses the same
            // dialog instance.
            if (AppConfiguration.issueFilterView == null)
                AppConfiguration.issueFilterView = new BCF_Manager.IssueFilterView();

            IDictionary<uint, string> myStatusList = AppConfiguration.ToItemDictionary(AppConfiguration.mDataModel.GetProject((uint)(mSelectedProject)));

            // Every filter field is passed by ref for the dialog to update. The summary is rebuilt
            // only when the dialog returns OK.
            if (AppConfiguration.issueFilterView.ShowForm(mSelectedProject, true, myStatusList, ref bHideInvisibleForAll, ref bShowActive, ref bShowResolved, ref bShowClosed, ref bShowToApprove, ref iFilterMilestoneIndex, ref iFilterLabelIndex, ref iFilterAreaIndex, ref iFilterTypeIndex, ref iFilterCustom1Index, ref iFilterCustom2Index, ref sFilterAssignedToEmail, ref sFilterCreatedByEmail, ref sFilterApprovalEmail, ref iFilterPriorityIdx, ref filterPriorityOperator, ref iFilterDeadline, ref filterDeadlineOperator) == DialogResult.OK)
            {
                UpdateFilterInfo();
            }
        }

        private void serviceComboBox_TextChanged(object sender, System.EventArgs e)
        {
            UpdateControlStates();
        }

        private void UpdateControlStates()
        {
            // The comparison uses the same trim and lowercase rule as the recent list. Any other
            // address than the connected space clears and locks the project list, but nothing
            // here enables it again.
            if (!IsSpaceSelected())
            {
                lvProjects.Items.Clear();
                lvProjects.Enabled = false;
                btnFilter.Enabled = false;
                lblFilterInfo.Visible = false;
                btnOK.Enabled = false;
            }

            // Only null or empty text disables Connect, so text made only of spaces still enables
            // it.
            btnConnect.Enabled = !string.IsNullOrEmpty(serviceComboBox.Text);
        }

        private bool IsSpaceSelected()
        {
            // string.Equals is an exact, case-sensitive match. It can only succeed if _spaceName
            // is itself lowercase with no surrounding spaces.
            return string.Equals(serviceComboBox.Text.Trim().ToLower(), _spaceName);
        }

        private void lvProjects_Resize(object sender, System.EventArgs e)
        {
            ResizeProjectColumn();
        }

        private void DrawProjectItem(object sender, DrawListViewItemEventArgs e)
        {
            // Selected items use the system highlight colours, and others use their own colours.
            // Both brushes are disposed once drawing ends.
            using (Brush brush = new SolidBrush(e.Item.Selected ? SystemColors.Highlight : e.Item.BackColor))
            {
                using (Brush textBrush = new SolidBrush(e.Item.Selected ? SystemColors.HighlightText : e.Item.ForeColor))
                {
                    e.Graphics.FillRectangle(brush, e.Bounds);
                    // Only the item's main text is drawn, centred horizontally inside the item
                    // bounds.
                    e.Graphics.DrawString(e.Item.Text, lvProjects.Font, textBrush, e.Bounds,
                        new StringFormat() { Alignment = StringAlignment.Center });
                }
            }
        }

        private void ResizeProjectColumn()
        {
            var sizeParent = lvProjects.Size;
            // Keeps the single column as wide as the whole list view. It is called from the Resize
            // handler, so the width follows each resize.
            colHdrProject.Width = sizeParent.Width;
        }
        #endregion

        /// <summary>
        /// Represents the ProjectConnectForm override dispose method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
