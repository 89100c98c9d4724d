/*
 * Keeps the issue form's deadline picker, deadline label and clear button in step with the
 * sCurrentDeadline string, lays out the header, the bottom button row and the required-field
 * stars, and reads the editor's field values. Deadlines are held as formatted strings and compared
 * as strings with GetMilestoneDeadline(). SetupDeadline, ApplyPickedDeadline and SetDeadline_Click
 * replace a deadline that equals the milestone's with an empty or no-deadline value.
 * LayoutControls places the status header first, then the buttons from right to left, then the
 * stars. The getters return 0, -1 or null instead of throwing when a combo is empty or its
 * selection can't be read.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;


namespace IssueEditor
{
    internal partial class IssueEditForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetupDeadline(List<IssueModel.Issue> copyToDoSubComments = null)
        {
            string date = sCurrentDeadline;

            // A stored deadline that only repeats the milestone's date is dropped, so the issue
            // carries no deadline of its own.
            if (date == GetMilestoneDeadline())
            {
                sCurrentDeadline = App.Configuration.AppConfiguration.NO_DEADLINE;
                date = sCurrentDeadline;
            }

            // Set a deadline
            if (IsMilestoneDeadline())
            {
                // When the milestone supplies the deadline, the picker shows that date and the
                // clear button is disabled, because there is no issue deadline to clear.
                date = GetMilestoneDeadline();
                ToggleDeadline(true);
                btnClearDeadline.Enabled = false;
            }
            else
            {
                ToggleDeadline(false);
                btnClearDeadline.Enabled = true;
            }

            // The label is emptied first, so a failed parse or a no-deadline value leaves it
            // blank.
            lblDeadlineValue.Text = "";
            DateTime result;
            // The parse needs the exact DMY layout under the invariant culture. Any other text,
            // including an empty string, goes to RefreshDeadline instead.
            if (DateTime.TryParseExact(date, App.Configuration.AppConfiguration.DATE_DMY_FORMAT,
                                        CultureInfo.InvariantCulture, DateTimeStyles.None,
                                        out result))
            {
                try
                {
                    // Assigning Value can throw when the date falls outside the picker's allowed
                    // range. That exception is swallowed, which leaves the label blank.
                    dtpDeadline.Value = result.Date;
                    // Even a no-deadline value that parses still moves the picker, but it writes
                    // no label text.
                    if (date != App.Configuration.AppConfiguration.NO_DEADLINE)
                    {
                        lblDeadlineValue.Text = string.Format(Resources2.StringTable.GetString(37130), result);
                    }
                }
                catch (Exception)
                {
                    // Don't care
                }
            }
            else
            {
                RefreshDeadline();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void dtpDeadline_ValueChanged(object sender, EventArgs e)
        {
            // The picker's date is formatted with the same string-table pattern used for the
            // label. This makes the string comparison with the milestone deadline meaningful.
            string text = string.Format(Resources2.StringTable.GetString(37130), dtpDeadline.Value);
            // The value is stored even when it equals the milestone deadline. Only the clear
            // button's state reflects the match.
            sCurrentDeadline = text;
            string text2 = GetMilestoneDeadline();
            btnClearDeadline.Enabled = text != text2;
            RefreshDeadline();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ApplyPickedDeadline(object sender, EventArgs e)
        {
            string text = string.Format(Resources2.StringTable.GetString(37130), dtpDeadline.Value);
            string text2 = GetMilestoneDeadline();
            // Choosing the milestone's own date stores an empty deadline instead of a duplicate.
            // SetupDeadline then rebuilds the picker, label and button from that value.
            if (text != text2)
            {
                sCurrentDeadline = text;
            }
            else
            {
                sCurrentDeadline = "";
            }
            SetupDeadline(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void dtpDeadline_Activate(object sender, EventArgs e)
        {
            if (dtpDeadline.Enabled)
            {
                // An empty label means no deadline is shown, so the picker is seeded with today
                // rather than opening on a stale date.
                if (string.IsNullOrEmpty(lblDeadlineValue.Text))
                {
                    dtpDeadline.Value = DateTime.Now;
                }
                ToggleDeadline(false);
                dtpDeadline.Focus();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void MarkDeadlineChanged(object sender, EventArgs e)
        {
            // Only sets the flag. Whatever acts on the change reads deadlineValueChanged later.
            deadlineValueChanged = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetDeadline_Click(object sender, EventArgs e)
        {
            // A new deadline is created only when the label is visible and empty. Otherwise the
            // existing deadline is kept, and the picker is just switched on and redrawn.
            if (lblDeadlineValue.Visible && lblDeadlineValue.Text == "")
            {
                dtpDeadline.Value = DateTime.Now;
                string text = string.Format(Resources2.StringTable.GetString(37130), dtpDeadline.Value);
                string text2 = GetMilestoneDeadline();
                // This follows the same rule as ApplyPickedDeadline: today's date becomes the
                // deadline unless it equals the milestone deadline.
                if (text != text2)
                {
                    sCurrentDeadline = text;
                }
                else
                {
                    sCurrentDeadline = "";
                }
            }
            ToggleDeadline(false);
            RefreshDeadline();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void LayoutControls()
        {
            // The order matters: the header depends only on the help button, while the stars are
            // placed after the buttons have settled.
            LayoutStatusHeader();
            LayoutButtons();
            PositionMandatoryStars();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void PositionMandatoryStars()
        {
            PositionMandatoryStar(lblTitleStar, lblTitle);
            PositionMandatoryStar(lblTypeStar, lblType);
            PositionMandatoryStar(lblAreaStar, lblArea);
            PositionMandatoryStar(lblMilestoneStar, lblMilestone);
            PositionMandatoryStar(lblLabelsStar, lblLabels);
            PositionMandatoryStar(lblPriorityStar, lblPriority);
            PositionMandatoryStar(lblAssignedToStar, lblAssignedTo);
            PositionMandatoryStar(lblDeadlineStar, lblDeadline);
            PositionMandatoryStar(customField1Star, customField1Label);
            PositionMandatoryStar(customField2Star, customField2Label);
            PositionMandatoryStar(customField3Star, customField3Label);
            PositionMandatoryStar(customField4Star, customField4Label);
        }

        /// <summary>
        /// Packs the visible buttons leftward from the comment snapshot group's right edge, with 8
        /// px gaps. Example: a group at X=10 with width 600 gives a start of 611. A visible 75-wide
        /// btnCancel at X=500 moves by 36 to X=536, so its right edge is at 611, and the next
        /// control ends at 528.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void LayoutButtons()
        {
            int lastVisibleRight;
            int labelRelocationOffset;
            Size headerSize;

            lastVisibleRight = 0;
            labelRelocationOffset = 0;
            GetRightEdge(grpCommentSnapshot, ref lastVisibleRight, ref labelRelocationOffset);
            // The one extra pixel puts the first button's right edge just past the group's edge.
            lastVisibleRight++;

            lastVisibleRight = AlignLeftOf(btnCancel, lastVisibleRight);
            lastVisibleRight = AlignLeftOf(btnSetDisapproved, lastVisibleRight);
            lastVisibleRight = AlignLeftOf(btnSetApproved, lastVisibleRight);
            lastVisibleRight = AlignLeftOf(btnSetReopen, lastVisibleRight);
            lastVisibleRight = AlignLeftOf(btnSetClosed, lastVisibleRight);
            lastVisibleRight = AlignLeftOf(btnSetActive, lastVisibleRight);
            lastVisibleRight = AlignLeftOf(btnResolveAndClose, lastVisibleRight);
            lastVisibleRight = AlignLeftOf(btnSetResolved, lastVisibleRight);
            lastVisibleRight = AlignLeftOf(btnOk, lastVisibleRight);
            // The mandatory-fields label is aligned before it may be hidden below. Hiding it later
            // does not give its space back to the row.
            lastVisibleRight = AlignLeftOf(lblMandatoryFields, lastVisibleRight);

            if (copyToDoStatus == App.Configuration.AppConfiguration.ActionNames.AddComment
                || copyToDoStatus == App.Configuration.AppConfiguration.ActionNames.EditComment)
            {
                lblMandatoryFields.Visible = false;
                lblMandatoryFieldsStar.Visible = false;
            }
            // The star is placed left of the label, shifted by its own measured text width plus 1
            // px. It is still repositioned when both are hidden.
            headerSize = TextRenderer.MeasureText(lblMandatoryFieldsStar.Text, lblMandatoryFieldsStar.Font);
            labelRelocationOffset = headerSize.Width;
            lblMandatoryFieldsStar.Location = new Point(lblMandatoryFields.Location.X - labelRelocationOffset - 1,
                lblMandatoryFields.Location.Y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void LayoutStatusHeader()
        {
            int sepW;

            // sepW is the horizontal gap between the help button, the favorites image and the
            // status label. Both are drawn 5 px below the help button's top.
            sepW = 5;

            //Layout status label and favorite image
            if (pbFavorites.Image != null)
            {
                pbFavorites.Visible = true;
                pbFavorites.Location = new Point(btnHelp.Location.X + btnHelp.Width + sepW, btnHelp.Location.Y + 5);
                lblIssueStatus.Location = new Point(pbFavorites.Location.X + pbFavorites.Width + sepW, pbFavorites.Location.Y);
            }
            else
            {
                // With no favorites image, the status label takes the image's place next to the
                // help button.
                pbFavorites.Visible = false;
                lblIssueStatus.Location = new Point(btnHelp.Location.X + btnHelp.Width + sepW, btnHelp.Location.Y + 5);
            }
        }

        /// <summary>
        /// Returns through ref both the control's right edge (X + Width) and its width, which
        /// AlignLeftOf uses as its next offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetRightEdge(Control c, ref int loc, ref int off)
        {
            loc = c.Location.X + c.Width;
            off = c.Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int AlignLeftOf(Control c, int maxright)
        {
            int right, labelRelocationOffset, labelLocation;

            right = maxright;
            // Hidden controls take no space, so the running right edge passes through unchanged.
            if (!c.Visible)
                return right;

            labelLocation = 0;
            labelRelocationOffset = 0;
            GetRightEdge(c, ref labelLocation, ref labelRelocationOffset);

            // Shifts the control horizontally so that its right edge lands exactly on maxright. Y
            // is untouched.
            c.Location = new Point(c.Location.X + (maxright - labelLocation), c.Location.Y);
            right -= labelRelocationOffset;
            // The return value is the control's new left edge minus an 8 px gap, which becomes the
            // next control's maxright.
            return right - 8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetSubject()
        {
            return txtSubjectTopic.Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetDescription()
        {
            // The text is normalized to NORMAL_LF line endings before it leaves the form.
            return txtDescription.Text.Replace(App.Configuration.AppConfiguration.WINDOWS_LF, App.Configuration.AppConfiguration.NORMAL_LF);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        uint GetVisibility()
        {
            uint result = 0u;
            if (cmbVisibility.Items.Count > 0)
            {
                try
                {
                    // Unboxing needs a boxed uint. A null selection falls back to a boxed int 0,
                    // and that failed cast is caught too, so every failure path returns 0.
                    result = (uint)(cmbVisibility.SelectedValue ?? (object)0);
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        uint GetTypeId()
        {
            uint result = 0u;
            if (cmbType.Items.Count > 0)
            {
                try
                {
                    // A null SelectedValue or one that is not a uint throws, and the catch leaves
                    // 0.
                    result = (uint)cmbType.SelectedValue;
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int GetComboEntryId(ComboBox c)
        {
            int result = -1;
            if (c.Items.Count > 0)
            {
                try
                {
                    // SelectedIndex -1 makes the indexer throw, and an item that is not a
                    // LabeledEntry fails the cast. Both are caught, and -1 is returned.
                    result = (int)((IssueLists.LabeledEntry)c.Items[c.SelectedIndex]).Id;
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int GetAreaId()
        {
            // Area uses -1 for "none", while milestone, type, priority and visibility use 0.
            int result = -1;
            if (cmbArea.Items.Count > 0)
            {
                try
                {
                    result = (int)((IssueLists.LabeledEntry)cmbArea.Items[cmbArea.SelectedIndex]).Id;
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        uint GetMilestoneId()
        {
            uint result = 0u;
            if (cmbMilestone.Items.Count > 0)
            {
                try
                {
                    // The item's Id is returned as is. With no selection or an item that is not a
                    // LabeledEntry, the exception is caught and 0 is returned.
                    result = ((IssueLists.LabeledEntry)cmbMilestone.Items[cmbMilestone.SelectedIndex]).Id;
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        uint GetPriorityId()
        {
            uint result = 0u;
            if (cmbPriority.Items.Count > 0)
            {
                try
                {
                    // This fails to 0 in the same way as GetTypeId.
                    result = (uint)cmbPriority.SelectedValue;
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IssueLists.LabeledEntry GetAssignedTo()
        {
            IssueLists.LabeledEntry value = null;
            // The explicit -1 check returns null for no selection without relying on an exception.
            // Any other failure is written to the trace output and also gives null.
            if (cmbAssignedTo.Items.Count > 0 && cmbAssignedTo.SelectedIndex != -1)
            {
                try
                {
                    value = (IssueLists.LabeledEntry)cmbAssignedTo.Items[cmbAssignedTo.SelectedIndex];
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }
            return value;
        }
    }
}
