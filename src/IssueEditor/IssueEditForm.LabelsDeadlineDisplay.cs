/*
 * Drives three parts of the issue editor: which viewpoint and snapshot controls are enabled, a
 * label picker, and the deadline field. For labels, LoadLabelItems builds one SelectableLabel per
 * named model label and records the issues that carry it. FillLabelCombo then rebuilds the combo
 * and the summary text. ApplyLabelSelection, run on Enter or on leaving the combo, moves one label
 * to its next state and refills. For deadlines, ShowDeadlineValue makes room for a value label
 * beside the picker, and GetMilestoneDeadline reads the selected milestone's due date.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using App.Configuration;
using BCF_Manager;
using BcfModel;
using IssueLists;
using IssueModel;
using LabelSelection;
using SelectionItems;

namespace IssueEditor
{
  internal partial class IssueEditForm : Form
  {
    /// <summary>
    /// Snapshot buttons follow the edit permission. The link-object controls are enabled only when
    /// a viewpoint exists, editing is allowed and sViewpointGuid is null or empty.
    /// </summary>
    private void UpdateViewpointControls()
    {
      bool enabled = false;
      this.btnTakeSnapshot.Enabled = this.bEditViewpointAllowed;
      this.btnChangeSnapshot.Enabled = this.bEditViewpointAllowed;
      this.btnPasteSnapshot.Enabled = this.bEditViewpointAllowed;
      this.btnEditSnapshot.Enabled = this.bSnapshotPresent && this.bEditViewpointAllowed;
      this.btnDeleteSnapshot.Enabled = (this.bViewpointPresent || this.bSnapshotPresent) && this.bEditViewpointAllowed;
      // For example, with a viewpoint present and editing allowed but a non-empty sViewpointGuid,
      // enabled stays false and the link controls are disabled.
      if (this.bViewpointPresent && this.bEditViewpointAllowed)
        enabled = string.IsNullOrEmpty(this.sViewpointGuid);
      this.cmbLinkObjects.Enabled = enabled;
      this.chckSaveSelection.Enabled = enabled;
      this.chckSaveColored.Enabled = enabled;
      this.lblLinkObjects.Enabled = enabled;
      this.UpdateButtonStates();
    }

    /// <summary>
    /// Model label indexes whose names are null or empty are skipped. Each remaining label is told
    /// how many issues are being edited and which of them carry it.
    /// </summary>
    private void LoadLabelItems(ref DataModel dataModel, ref List<Issue> issues)
    {
      uint labelCount = dataModel.GetLabelCount();
      List<SelectableLabel> labels = new List<SelectableLabel>((int) labelCount);
      for (uint index = 0U; index < labelCount; ++index)
      {
        string labelName = (string) dataModel.GetLabelName(index);
        if (string.IsNullOrEmpty(labelName))
          continue;
        SelectableLabel label = new SelectableLabel(labelName, (int) index, dataModel.GetLabelColor(index), issues.Count);
        foreach (Issue issue in issues)
        {
          // A null issue counts as having no labels, so it adds nothing.
          uint issueLabelCount = issue != null ? issue.GetLabelCount() : 0U;
          for (uint position = 0U; position < issueLabelCount; ++position)
          {
            if (issue.GetLabelIndex(position) == index)
            {
              label.AddIssue(issue.Guid);
              // Stopping at the first match adds an issue only once, even if it lists this label
              // at several positions.
              break;
            }
          }
        }
        labels.Add(label);
      }
      // Captions set the order, so the combo order can differ from the model indexes.
      this.labelItems.items = labels.OrderBy(item => item.Caption).ToList();
      this.FillLabelCombo();
    }

    private void FillLabelCombo()
    {
      this.cmbLabels.Items.Clear();
      this.BuildLabelSummary();
      foreach (SelectableLabel label in this.labelItems.items)
      {
        // A label is offered only if it is active or at least one issue originally carried it.
        if (label.LabelActive || label.OriginalState != SelectionState.SelectedNone)
          this.cmbLabels.Items.Add(new ComboBoxItem(label.Caption, label.LabelIndex, (Image) label.Image));
      }
      ImagedComboBox comboBox = this.cmbLabels;
      comboBox.DropDownWidth = comboBox.DropDownWidth + 15;
    }

    private void BuildLabelSummary()
    {
      this.richTextLabels.Clear();
      StringBuilder summary = new StringBuilder("");
      bool first = true;
      foreach (SelectableLabel label in this.labelItems.items)
      {
        // Entries with a negative LabelIndex stay out of the summary.
        if (label.LabelIndex <= -1)
          continue;
        string caption = label.Caption;
        if (label.CurrentState == SelectionState.SelectedNone)
          continue;
        if (!first)
          summary.Append("");
        if (label.CurrentState == SelectionState.SelectedMixed)
          summary.Append("" + caption + "");
        else
          summary.Append(caption);
        first = false;
      }
      summary.Append("");
      this.richTextLabels.Text = summary.ToString();
      this.UpdateButtonStates();
    }

    /// <summary>
    /// Selecting the first entry on mouse down gives ApplyLabelSelection an item to act on.
    /// </summary>
    private void OnLabelsMouseDown(object sender, MouseEventArgs e)
    {
      if (this.cmbLabels.Items.Count > 0)
        this.cmbLabels.SelectedIndex = 0;
    }

    private void OnLabelsLeave(object sender, EventArgs e)
    {
      // While the list is dropped down, leaving the combo applies nothing.
      if (!this.cmbLabels.DroppedDown)
        this.ApplyLabelSelection();
    }

    /// <summary>
    /// States cycle as None to All, Mixed to None, and All back to Mixed if the label started
    /// mixed, otherwise to None. For example, a label on 2 of 5 issues goes Mixed, None, All,
    /// Mixed.
    /// </summary>
    private void ApplyLabelSelection()
    {
      ComboBoxItem selectedItem = this.cmbLabels.SelectedItem as ComboBoxItem;
      if (selectedItem == null)
        return;
      int selectedIndex = selectedItem.Index;
      foreach (SelectableLabel label in this.labelItems.items)
      {
        if (label.LabelIndex != selectedIndex)
          continue;
        switch (label.CurrentState)
        {
          case SelectionState.SelectedNone:
            label.SelectAll();
            break;
          case SelectionState.SelectedMixed:
            label.SelectNone();
            break;
          case SelectionState.SelectedAll:
            if (label.OriginalState == SelectionState.SelectedMixed)
              label.SelectMixed();
            else
              label.SelectNone();
            break;
        }
        // Only the first label whose index matches is changed.
        break;
      }
      // Refilling rebuilds both the combo and the summary, so they show the new state.
      this.FillLabelCombo();
    }

    private void OnLabelsKeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
        this.ApplyLabelSelection();
    }

    private void PositionAboveLabel(Control control)
    {
      // Shifts the control up by iHideIssueHeight and leaves X unchanged.
      control.Location = new Point(control.Location.X, control.Location.Y - this.iHideIssueHeight);
    }

    /// <summary>
    /// Showing the label narrows the picker by the label's width and moves it right by the same
    /// amount. Hiding reverses this. bLabelDeadlineShown keeps repeated calls from shifting twice.
    /// For example, with a 60-wide label, a picker at X 100 and width 200 becomes X 160 and width
    /// 140.
    /// </summary>
    private void ShowDeadlineValue(bool bShowValue)
    {
      if (bShowValue)
      {
        if (!this.bLabelDeadlineShown)
        {
          DateTimePicker picker = this.dtpDeadline;
          picker.Width = picker.Width - this.lblDeadlineValue.Width;
          this.dtpDeadline.Location = new Point(this.dtpDeadline.Location.X + this.lblDeadlineValue.Width, this.dtpDeadline.Location.Y);
        }
        this.lblDeadlineValue.Visible = true;
        this.bLabelDeadlineShown = true;
      }
      else
      {
        if (this.bLabelDeadlineShown)
        {
          this.dtpDeadline.Location = new Point(this.dtpDeadline.Location.X - this.lblDeadlineValue.Width, this.dtpDeadline.Location.Y);
          DateTimePicker picker = this.dtpDeadline;
          picker.Width = picker.Width + this.lblDeadlineValue.Width;
        }
        this.lblDeadlineValue.Visible = false;
        this.bLabelDeadlineShown = false;
      }
    }

    private void OnDeadlineValueChanged(object sender, EventArgs e)
    {
      // When the web service is enabled, the current deadline is reset to the milestone's
      // deadline.
      if (AppConfiguration.mWS_Params.IsEnabled)
        this.sCurrentDeadline = this.GetMilestoneDeadline();
      if (this.Visible && this.sCurrentDeadline == AppConfiguration.NO_DEADLINE)
        this.deadlineValueChanged = true;
      this.OnValueChanged((EventArgs) null);
      this.UpdateButtonStates();
    }

    private void OnDeadlinePickerClosed(object sender, EventArgs e)
    {
      if (!this.IsDeadlineCleared(this.dtpDeadline))
        return;
      // A cleared picker is stored as NO_DEADLINE.
      this.sCurrentDeadline = AppConfiguration.NO_DEADLINE;
      this.OnValueChanged((EventArgs) null);
    }

    /// <summary>
    /// True when the current deadline equals the milestone's deadline, is null or empty, or is
    /// NO_DEADLINE.
    /// </summary>
    private bool IsMilestoneDeadline()
    {
      string deadlineString = this.GetMilestoneDeadline();
      if (this.sCurrentDeadline == deadlineString || string.IsNullOrEmpty(this.sCurrentDeadline))
        return true;
      return this.sCurrentDeadline == AppConfiguration.NO_DEADLINE;
    }

    /// <summary>
    /// Returns an empty string when no milestone is selected and NO_DEADLINE when the web service
    /// is disabled. Otherwise it returns the first ten characters of the milestone's due date.
    /// </summary>
    private string GetMilestoneDeadline()
    {
      if (this.cmbMilestone.SelectedIndex == -1)
        return string.Empty;
      if (!AppConfiguration.mWS_Params.IsEnabled)
        return AppConfiguration.NO_DEADLINE;
      uint uid = (uint) ((LabeledEntry) this.cmbMilestone.Items[this.cmbMilestone.SelectedIndex]).Uid;
      string deadline;
      try
      {
        // Any failure here falls back to NO_DEADLINE, including a due date shorter than ten
        // characters, for which Substring throws.
        deadline = AppConfiguration.mDataModel.Milestones.GetDueDate(uid).Substring(0, 10);
      }
      catch (Exception)
      {
        deadline = AppConfiguration.NO_DEADLINE;
      }
      return deadline;
    }
  }
}
