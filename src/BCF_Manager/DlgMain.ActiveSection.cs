using App.Configuration;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using UserControl = System.Windows.Forms.UserControl;


namespace BCF_Manager {

	public partial class DlgMain:UserControl {

		/// <summary>
		/// Returns the id held by the given value, or 0 when it is empty or cannot
		/// be read.
		/// </summary>
		/// <param name="value"> The value holding the id. </param>
		/// <param name="showErrors">
		/// Message boxes are displayed when true in error conditions.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint GetIssueId(object value, bool showErrors = true) {
			// Returns 0 for a DBNull value or when the conversion throws, so callers can treat 0
			// as "no issue".
			uint result;
			try {
				if (IsDBNullValue(value)) {
					result = 0u;
				} else {
					result = ToUInt32Value(value);
				}
			} catch (Exception) {
				// The non-short-circuit & evaluates both sides. The message only shows for DBNull
				// values, which never reach the conversion, so a failed conversion of any other
				// value returns 0 silently.
				if (IsDBNullValue(value) & showErrors) ShowMessageBox(GetLocalizedText(AppConfiguration.ERROR_BIMCOLLAB_ISSUE_COULD_NOT_BE_FOUND), GetRowValue(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return 0u;
			}
			return result;
		}

		#region ...Event Handlers

		/// <summary>
		/// Changes to the Issues Section. 
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DataGridView1_MouseEnter(object sender, EventArgs e) {
			SetActiveSection(IssueSection.IssuesSection, false);
		}

		/// <summary>
		/// Changes to the Issues Section. 
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void invIssueTiles_MouseEnter(object sender,EventArgs e) {
			SetActiveSection(IssueSection.IssuesSection, false);
		}

		/// <summary>
		/// Changes to the Comments Section. 
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UcIssueDetails1_MouseEnter(object sender,EventArgs e) {
			// Only switches to comments when the details control is in mode 0 and a comment is
			// selected; otherwise the current section stays active.
			if ((int)GetIssueDetailsMode(ucIssueDetails) == 0 && GetSelectedCommentIndex(ucIssueDetails) > -1) {
				SetActiveSection(IssueSection.CommentsSection, false);
			}
		}

		#endregion


		/// <summary>
		/// Makes the specified section the active one. Only the active section gets
		/// the active selection colours, and the bottom panel shows the quick issue
		/// info for the issues section or the comment editor otherwise. Set force to
		/// true to apply this even when the section is already active.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetActiveSection(IssueSection section,bool force = false) {
			// Skips the restyling and layout pass when nothing changes, since this runs on every
			// mouse enter.
			if (section == mActiveSection && !force) return;

			mActiveSection = section;
			// Layout is suspended while both bottom controls change visibility and resumed once,
			// so the panel lays out a single time.
			SuspendControlLayout(panelBottomHalf);

			if (mActiveSection == IssueSection.IssuesSection) {
				if (GetControlVisible(dgvIssues)) {
					SetSelectionBackColor(GetDefaultCellStyle(dgvIssues), GetBrushColor(ColorSelected));
					SetSelectionForeColor(GetDefaultCellStyle(dgvIssues), ColorSelectedText);
				} else if (GetControlVisible(lvIssueTiles)) {
					// The tiles have no cell style to change, so they are redrawn to pick up the
					// new selection colours.
					InvalidateControl(lvIssueTiles);
				}

				SetCommentsActive(ucIssueDetails, false);
				var issues = GetSelectedIssues(true);
				// Quick info shows only when exactly one issue is selected. Zero or several
				// selections clear it.
				SetQuickInfoIssue(ucQuickIssueInfo, GetEntryListCount(issues) == 1 ? issues[0] : null);
				SetControlVisible(ucEditComment, false);
				SetControlVisible(ucQuickIssueInfo, true);
			} else {
				if (GetControlVisible(dgvIssues)) {
					SetSelectionBackColor(GetDefaultCellStyle(dgvIssues), GetBrushColor(ColorSelectedNonActive));
					SetSelectionForeColor(GetDefaultCellStyle(dgvIssues), ColorSelectedTextNonActive);
				} else if (GetControlVisible(lvIssueTiles)) {
					InvalidateControl(lvIssueTiles);
				}

				SetCommentsActive(ucIssueDetails, true);
				SetControlVisible(ucQuickIssueInfo, false);
				SetControlVisible(ucEditComment, true);
			}

			ResumeControlLayout(panelBottomHalf, true);
			PerformControlLayout(panelBottomHalf);
			// Called after the switch because the viewpoint commands depend on the new active
			// section.
			UpdateViewpointCommandState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				DisposeObject(components);
			}
			DisposeBase(this, disposing);
		}
	}
}
