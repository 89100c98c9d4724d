/*
 * Drives part of the issue-import dialog: it decides when OK may be pressed, slides the deadline
 * picker aside to make room for a value label, fills the update-owner combo box from the data
 * model's users, and lays out check box and label pairs. The owner list gives each entry the
 * user's position in the data model as its Id. With the web service enabled, it adds a "don't
 * change" entry whose Id is int.MaxValue. UpdateOkButtonState treats that Id as "no owner chosen",
 * so the owner-text check is skipped for it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Navisworks.Api.Plugins;
using App.Configuration;


namespace BCF_Manager
{
    public partial class DlgImportIssueProperties : Form
    {
        /// <summary>
        /// OK starts enabled if either mode is checked, and each later step can only turn it off.
        /// </summary>
        void UpdateOkButtonState()
        {
            btnOk.Enabled = chckCreateIssues.Checked || chckUpdateIssues.Checked;

            if (chckCreateIssues.Checked)
            {
                btnOk.Enabled &= !string.IsNullOrEmpty(GetAssignedToText());
                btnOk.Enabled &= AllMandatoryFieldsSelected;
            }

            // The int.MaxValue Id is the "don't change user" entry, so choosing it needs no owner
            // text.
            bool bValid = cmbUpdateAssignedTo.SelectedIndex >= 0;
            if (bValid)
            {
                bValid &= ((IssueLists.LabeledEntry)cmbUpdateAssignedTo.SelectedItem).Id != int.MaxValue;
            }

            if (chckUpdateIssues.Checked && bValid)
            {
                btnOk.Enabled &= !string.IsNullOrEmpty(GetUpdateOwnerText());
            }
            // Passes if the picker is disabled, a deadline has been set, or the star marking the
            // deadline as mandatory is hidden.
            btnOk.Enabled &= !dtpDeadline.Enabled || sCurrentDeadline != AppConfiguration.NO_DEADLINE || !lblDeadlineStar.Visible;
        }

        /// <summary>
        /// bLabelDeadlineShown keeps repeated calls from shifting or resizing the picker more than
        /// once. The picker shrinks by the label's width and moves right by the same amount, and
        /// hiding the label undoes both.
        /// </summary>
        void AnimateDeadlinePicker(bool bShow)
        {
            if (bShow)
            {
                if (!bLabelDeadlineShown)
                {
                    dtpDeadline.Width = dtpDeadline.Width - lblDeadlineValue.Width;
                    dtpDeadline.Location = new Point(dtpDeadline.Location.X + lblDeadlineValue.Width, dtpDeadline.Location.Y);
                    bLabelDeadlineShown = true;
                }
                lblDeadlineValue.Visible = true;
            }
            else
            {
                if (bLabelDeadlineShown)
                {
                    dtpDeadline.Location = new Point(dtpDeadline.Location.X - lblDeadlineValue.Width, dtpDeadline.Location.Y);
                    dtpDeadline.Width = dtpDeadline.Width + lblDeadlineValue.Width;
                    bLabelDeadlineShown = false;
                }
                lblDeadlineValue.Visible = false;
            }
        }

        void PopulateAssignedToList()
        {
            // With the web service on, users can only pick from the list. Otherwise they may also
            // type a name.
            if (AppConfiguration.mWS_Params.IsEnabled)
            {
                cmbUpdateAssignedTo.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            else
            {
                cmbUpdateAssignedTo.DropDownStyle = ComboBoxStyle.DropDown;
            }

            try
            {

                cmbUpdateAssignedTo.Items.Clear();
                BcfModel.DataModel dataModel = AppConfiguration.mDataModel;
                uint userCount = dataModel.UserCount;
                int selectedItemIndex = -1;
                int c = 0;
                List<IssueLists.LabeledEntry> nameTolist = new List<IssueLists.LabeledEntry>();
                for (uint i = 0; i < userCount; i++)
                {
                    // Entries that are not UserRecord are skipped.
                    if ((dataModel.GetUser(i)) is MarkupModels.UserRecord user)
                    {
                        string login_name = String.Empty;
                        try
                        {
                            login_name = login_name + user.Name;
                        }
                        catch (Exception e0)
                        {
                            AppConfiguration.LogException(e0);
                        }
                        // The Id is the user's position in the data model, so it still finds the
                        // user after the list is sorted.
                        nameTolist.Add(new IssueLists.LabeledEntry(login_name, i, ""));
                        if (user.Email == AppConfiguration.mWS_Params.User_email)
                        {
                           // select index
                           selectedItemIndex = c;
                        }

                        // Makes the first user the default when no email matches, so an entry is
                        // always selected.
                        if (selectedItemIndex < 0)
                        {
                          selectedItemIndex = 0;
                        }
                    c++;
                    }
                }
             nameTolist.Sort(ComparisonCache.Instance.CompareLabels);

             if (AppConfiguration.mWS_Params.IsEnabled)
			 {
				// Put first and selected instead of any matched user, so imports keep existing
				// owners unless changed.
				nameTolist.Insert(0, new IssueLists.LabeledEntry(AppConfiguration.NW_IMPORT_ISSUE_DONT_CHANGE_USER, (uint)int.MaxValue, ""));
				selectedItemIndex = int.MaxValue;
			 }
             cmbUpdateAssignedTo.DataSource = nameTolist;
             cmbUpdateAssignedTo.DisplayMember = nameof(IssueLists.LabeledEntry.Label);
             cmbUpdateAssignedTo.ValueMember = nameof(IssueLists.LabeledEntry.Id);

			// Set selected index to user name
			c = 0;
                // Finds the sorted entry whose Id matches. For example, users Bob (0) and Ann (1),
                // where Ann's email matches, give selectedItemIndex 1. Sorted as Ann, Bob, the
                // match is found at position 0, so that row is selected.
                foreach (var item in cmbUpdateAssignedTo.Items)
                {
                    if (((IssueLists.LabeledEntry)item).Id == (uint)selectedItemIndex)
                    {
                        try
                        {
                            cmbUpdateAssignedTo.SelectedIndex = c;
                            break;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    c++;
                }
            }
            catch (Exception e)
            {
                AppConfiguration.LogException(e);
            }
        }
        
        bool IsOptimizationOff()
        {
            // The combo items are ordered off, on, partial at indexes 0, 1, 2.
            return cmbViewpointOptimization.SelectedIndex == 0;
        }

        bool IsOptimizationOn()
        {
            return cmbViewpointOptimization.SelectedIndex == 1;
        }

        bool IsOptimizationPartial()
        {
            return cmbViewpointOptimization.SelectedIndex == 2;
        }

        void LayoutCheckBoxAndLabel(CheckBox chck, Label lbl, Rectangle bounds)
        {
            chck.Left = bounds.Left;
            // The check box's vertical middle lines up with the label's top edge. The label starts
            // 6 pixels to its right and stretches to the right edge of bounds.
            chck.Top = lbl.Top - chck.Height / 2;
            lbl.Left = chck.Right + 6;
            lbl.Width = bounds.Right - lbl.Left;
        }
    }
}
