/*
 * Sets up the issue edit form. The constructor seeds the original-value and working fields, builds
 * the designer controls, then attaches handlers, captions, the load handler and the snapshot
 * button images. Dispose releases the designer components together with the current image, and
 * CreateParams adds an extended window style.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Configuration;
using Buttons;

namespace IssueEditor {
	internal partial class IssueEditForm : System.Windows.Forms.Form {
		public IssueEditForm()
		{
			mPicturePath = "";
			sEnumError = "";
			labelItems = new SelectionCollectors.LabelSelector();
			sCurrentDeadline = "";
			sViewpointGuid = "";
			bLoadingIssue = true;
			sOrgTitle = "";
			sOrgDescription = "";
			sOrgCustomField3 = "";
			sOrgCustomField4 = "";
			sOrgMilestone = "";
			sOrgUser = "";
			// The original deadline starts at the configured no-deadline value rather than an
			// empty string.
			sOrgDeadline = AppConfiguration.NO_DEADLINE;
			sOrgComment = "";
			sOrgLabels = "";
			sOrgNotifiedUsers = "";
			sOrgApprovers = "";
			sOrgViewpointGuid = "";
			newApprovalStatus = "";
			borderColor = Color.FromArgb(220, 220, 220);

			// Controls must exist before the handler wiring, captions and button images below
			// refer to them.
			InitializeComponent();
			WireOkAndApproverHandlers();
			ApplyLocalizedCaptions();
			Load += new EventHandler(OnFormLoad);

			IconResources.IconHelper.ApplyButtonImages(new ButtonItem[] {
				new ButtonItem(btnClearDeadline, ""),
				new ButtonItem(btnEditSnapshot, ""),
				new ButtonItem(btnChangeSnapshot, ""),
				new ButtonItem(btnPasteSnapshot, ""),
				new ButtonItem(btnTakeSnapshot, ""),
				new ButtonItem(btnDeleteSnapshot, "")
			});
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
				currentImage.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Bitwise OR keeps the base extended styles and adds this one flag.
				cp.ExStyle |= 0x02000000;
				return cp;
			}
		}
	}
}
