/*
 * Shows a one-line header label that summarises the current issue selection as none, one or
 * several issues. Assigning Issues or calling SetIssues recomputes the label text, with redraw
 * suspended around the update. The constructor clears the selection, so the label starts with the
 * no-selection text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PRIVIVEX;
using App.Configuration;
using App.Startup;
using Layout;

namespace BCF_Manager
{
    public sealed partial class UcIssuesTitle : UserControl
    {
        private System.ComponentModel.IContainer components;
		private global::System.Windows.Forms.Panel pnlRoot;
		private System.Windows.Forms.Label lblIssueTitle;

        public UcIssuesTitle()
        {
            InitializeDependencies();
            DisableControlTooltips(this);
            InitializeComponent();
            // This must follow InitializeComponent, because clearing the selection writes to
            // lblIssueTitle, which only exists after that call.
            ResetIssues();
        }

		private void ResetIssues()
		{
			Issues = null;
		}

		internal IList<IssueModel.Issue> Issues
        {
			set 
			{
				SetIssues(value); 
			} 
        }

		internal void SetIssues(IList<IssueModel.Issue> iIssues)
		{
			NativeWindowMethods.SuspendRedraw(this);
			lblIssueTitle.Text = GetIssuesHeaderText(iIssues); 
			NativeWindowMethods.ResumeRedraw(this);
        }

        private string GetIssuesHeaderText(IList<IssueModel.Issue> iIssues)
        {
            // A null list counts as zero issues, so null and empty lists both give the
            // no-selection text. For example, three issues give the multi-issue format with 3.
            int sCount = iIssues == null ? 0 : iIssues.Count;
            switch (sCount)
            {
                case 0:
                    return Localization.GetText(AppConfiguration.GUI_LBL_NO_ISSUE_SELECTED);

                case 1:
                    int eNumberInProject = iIssues[0].GetNumberInProject();
                    // When the project number equals int.MaxValue, the format receives only the
                    // title. Any other number is passed before the title.
                    if (eNumberInProject == 2147483647)
                    {
                        return string.Format(Resources2.StringTable.GetString(41060), iIssues[0].GetTitle());
                    }
                    else
                    {
                        return string.Format(Resources2.StringTable.GetString(41070), eNumberInProject, iIssues[0].GetTitle());
                    }

                default:
                    return string.Format(Localization.GetText(AppConfiguration.GUI_LBL_QUICKED_MULTIISSUE_TITLE), iIssues.Count);
            }
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
        }
		
		// Required by the Windows Form Designer
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlRoot = new System.Windows.Forms.Panel();
			this.lblIssueTitle = new System.Windows.Forms.Label();
			this.pnlRoot.SuspendLayout();
			this.SuspendLayout();
			//
			//pnlRoot
			//
			this.pnlRoot.BackColor = System.Drawing.Color.Transparent;
			this.pnlRoot.Controls.Add(this.lblIssueTitle);
			this.pnlRoot.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRoot.Location = new System.Drawing.Point(0, 0);
			this.pnlRoot.Name = (string)GetResourceString(40626);
			this.pnlRoot.Size = new System.Drawing.Size(670, 22);
			this.pnlRoot.TabIndex = 0;
			//
			//lblIssueTitle
			//
            this.lblIssueTitle.AutoEllipsis = true;
            this.lblIssueTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblIssueTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblIssueTitle.Location = new System.Drawing.Point(0, 0);
			this.lblIssueTitle.Name = (string)GetResourceString(41090);
			this.lblIssueTitle.Padding = new System.Windows.Forms.Padding(6, 4, 6, 4);
			this.lblIssueTitle.Size = new System.Drawing.Size(670, 22);
			this.lblIssueTitle.TabIndex = 1;
            this.lblIssueTitle.Text = (string)GetResourceString(41120);
            this.lblIssueTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//UcIssuesTitle
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96.0F, 96.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.pnlRoot);
			this.Name = (string)GetResourceString(41154);
			this.Size = new System.Drawing.Size(670, 22);
			this.pnlRoot.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		internal static void InitializeDependencies()
		{
			StartupHelper.WarmUp();
		}

		/// <summary>
		/// Looks up the string table by ID and returns it as an object, so callers cast the result
		/// to string.
		/// </summary>
		internal static object GetResourceString(int iID)
		{
			return Resources2.StringTable.GetString(iID);
		}
    }
}
