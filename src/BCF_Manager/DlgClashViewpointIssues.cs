/*
 * Offers two ways to create issues, one from clash results in the clash tab control and one from
 * saved viewpoints in the other tab control. The constructor builds one set of helpers (assignee
 * index, two report writers, a team member registry and a snapshot capturer) and hands them by ref
 * to the tab controls, so both draw on the same objects. Each control raises CreatingIssuesStart
 * and CreatingIssuesEnd; the form answers by disabling itself and storing a temporary saved
 * viewpoint of the current view, then deleting it and re-enabling itself. Under Simulate the clash
 * part is hidden and its control is never initialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Autodesk.Navisworks.Api.ComApi;

using BcfManagerResources;
using BCF_Manager.Navisworks.Utils;
using Autodesk.Navisworks.Api;
using System.Drawing;
using App.Configuration;

namespace BCF_Manager {
  /// <summary>
  /// This dialog is displayed to the user if one of the following actions is requested:
  /// - create issue from clash result
  /// - create issue from saved viewpoint
  ///</summary>
  public class DlgClashViewpointIssues : Form {
    public void TranslateCaptions() {
      this.btnCancel.Text = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_CLOSE);
      this.btnFetch.Text = PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_FETCH_INFO_FROM_BIMCOLLAB);

      this.tabClash.Text = PRIVIVEX.Localization.GetText(AppConfiguration.NW_GUI_TAB_CLASH_RESULTS);
      this.tabFromSavedVP.Text = PRIVIVEX.Localization.GetText(AppConfiguration.NW_GUI_TAB_SAVED_VIEWPOINTS);
      this.Text = "BCF Manager" + " " + PRIVIVEX.Localization.GetText(AppConfiguration.NW_GUI_SELECT_SOURCE);
      this.btnStart.Text = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_NEXT);

      this.lblClashInfo.Text = PRIVIVEX.Localization.GetText(AppConfiguration.NW_GUI_LBL_UNSUPPORTED_VERSION);

    }

  #region Private Fields

    /// <summary>
    /// Index of the temporary saved viewpoint in the document's collection; -1 means none, and
    /// RemoveSVP then skips removal.
    /// </summary>
    private int indexOfTempSVP = -1; // Indicates the temporary saved viewpoint.

    /// <summary>
    /// Set to true only in the Simulate branch of the constructor; refreshControls, btnNext_Click
    /// and tabControl1_Selected all check it before touching the clash control.
    /// </summary>
    bool bHideClash = false;

    private ClashAssignments.ClashAssigneeIndex _clashOwner = null;
    private ClashReport.ClashReportWriter _clashDescription = null;
    private ClashReport2.ClashReportWriter _clashComment = null;
    private TeamMembers.TeamMemberRegistry _teamMembers = null;
	private ClashSnapshots.ClashSnapshotCapturer _clashSnapshot = null;
	/// <summary>
	/// Last value the clash control reported through setFetchButtons; it decides btnFetch only
	/// while the clash tab is selected.
	/// </summary>
	private bool fetchEnabled = false;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabClash;
    private System.Windows.Forms.TabPage tabFromSavedVP;
    private UcValidation ucClashReport;
    private UcFromSavedViewpoint ucFromSavedViewpoint;
    private System.Windows.Forms.Button btnStart;
    private System.Windows.Forms.Button btnFetch;
    private System.Windows.Forms.Label lblTiming;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Panel pnlSimulateMessage;
    private System.Windows.Forms.Label lblClashInfo;
    #endregion

    /// <summary>
    /// The display units are stored statically on UcValidation and passed to both report writers
    /// before any control is initialized, so the writers and the clash control convert with the
    /// same pair. issueIndex is forwarded only to the clash control, and only outside Simulate.
    /// </summary>
    internal DlgClashViewpointIssues(Func<BcfModel.DataModel> GetActiveProject, Func<int> LoadIssueList, ref uint issueIndex) {
      InitializeComponent();

      this.ucClashReport.SetEnableFetchDelegate(setFetchButtons);

      // Keep the original unit and the display unit.
      Autodesk.Navisworks.Api.Units orignalUnit = Autodesk.Navisworks.Api.Application.ActiveDocument.Units;
      Autodesk.Navisworks.Api.Units newUnit = ApplicationSettingsHelper.GetDisplayUnits();
      UcValidation._originalUnit = orignalUnit;
      UcValidation._newUnit = newUnit;

      // Clear the list of existing clash issues before opening the form
      ClashIssueHelper.existingClashIssues.Clear();

      // Default selection of list when opening the form.
      AppConfiguration.iLastTestSelected = AppConfiguration.CLASH_TEST_SELECT_ALL_INDEX;

      TranslateCaptions();

      this._clashOwner = new ClashAssignments.ClashAssigneeIndex();
      this._clashDescription = new ClashReport.ClashReportWriter(ref orignalUnit, ref newUnit);
      this._clashComment = new ClashReport2.ClashReportWriter(ref orignalUnit, ref newUnit);
      this._teamMembers = new TeamMembers.TeamMemberRegistry(GetActiveProject.Invoke());
      this._clashSnapshot = new ClashSnapshots.ClashSnapshotCapturer();
      
      this.ucFromSavedViewpoint.Initialize(LoadIssueList, ref this._clashOwner, ref this._clashDescription, ref this._clashComment, ref this._teamMembers);

      this.ucFromSavedViewpoint.CreatingIssuesStart += new EventHandler(AddTemporalSavedViewpoint);
      this.ucFromSavedViewpoint.CreatingIssuesEnd += new EventHandler(RemoveTemporalSavedViewpoint);

      // The clash part of the dialog doesn't work in Simulate, so it is hidden
      // and only the saved viewpoints are offered.
      if (Autodesk.Navisworks.Api.Application.Version.Runtime.Contains(BCF_Manager.Navisworks.API.Interfaces.SIMULATE)) {

        // The Simulate message panel lies over the clash control on the same tab, so hiding the
        // control and showing the panel replaces the clash view with lblClashInfo.
        this.btnFetch.Visible = false;
        this.bHideClash = true;
       
        #region Hide Tabs

        this.tabControl1.SelectTab(this.tabFromSavedVP);

        this.ucFromSavedViewpoint.InitializeFolderOptions();
        
        this.ucClashReport.Visible = false;
        this.pnlSimulateMessage.Visible = true;

        #endregion
      }
      else if (bHideClash==false) { 

        this.btnFetch.Visible = true;
        
        // Only here does the clash control get its helpers and event wiring; in Simulate it stays
        // uninitialized.
        this.ucClashReport.Initialize(GetActiveProject, LoadIssueList, ref issueIndex, ref this._clashOwner, ref this._clashDescription, ref this._clashComment, ref this._teamMembers, ref this._clashSnapshot);

        this.ucClashReport.CreatingIssuesStart += new EventHandler(AddTemporalSavedViewpoint);
        this.ucClashReport.CreatingIssuesEnd += new EventHandler(RemoveTemporalSavedViewpoint);
      }
    }

    /// <summary>
    /// Handles CreatingIssuesEnd; a failure while removing is shown in a message box instead of
    /// reaching the control that raised the event.
    /// </summary>
    private void RemoveTemporalSavedViewpoint(object sender, EventArgs e) {
      try {
        RemoveSVP();
      }
      catch (Exception ex) {
        MessageBox.Show(ex.ToString());
      }
    }

   
    /// <summary>
    /// Handles CreatingIssuesStart: the form stays disabled with a wait cursor until RemoveSVP
    /// runs, and the index is -1 if the viewpoint could not be created.
    /// </summary>
    private void AddTemporalSavedViewpoint(object sender, EventArgs e) {
      this.Enabled = false;
      Cursor = Cursors.WaitCursor;
      this.indexOfTempSVP = this.CreateTemporalSVP();
    }

   
    /// <summary>
    /// Removes only if the stored index is still inside the collection, e.g. index 5 with 6
    /// viewpoints passes (Count - 1 = 5) but with 5 it does not. The form is re-enabled and the
    /// cursor reset in every case, even when nothing was removed.
    /// </summary>
    private void RemoveSVP() {
      if (this.indexOfTempSVP >= 0) {
        Autodesk.Navisworks.Api.DocumentParts.DocumentSavedViewpoints docSVPsRetrieved = Autodesk.Navisworks.Api.Application.ActiveDocument.SavedViewpoints;

        if (docSVPsRetrieved.Value != null && docSVPsRetrieved.Value.Count - 1 >= this.indexOfTempSVP) {
          #pragma warning disable 618
          // The viewpoint is made current before it is removed; the setter is obsolete, hence the
          // suppressed warning 618.
          Autodesk.Navisworks.Api.Application.ActiveDocument.SavedViewpoints.CurrentSavedViewpoint = docSVPsRetrieved.Value[this.indexOfTempSVP];
          #pragma warning restore 618
          docSVPsRetrieved.Remove(docSVPsRetrieved.Value[this.indexOfTempSVP]);
        }
      }

      this.Enabled = true;
      Cursor = Cursors.Default;
    }

   

    /// <summary>
    ///Creates a temp saved viewpoint called "BIMcollaboratorForNavisworks2015=7=IssueView".
    /// The naming convention here makes it possible to identify the originator of the temp saved viewpoint.
    ///</summary>
    private int CreateTemporalSVP() {
      // Builds the view through the COM API (object factory, hide and material attributes, a copy
      // of the current view as its anonymous view) and adds it to the saved views, then finds its
      // index through the .NET API. Any exception is shown and -1 is returned.
      Autodesk.Navisworks.Api.Interop.ComApi.InwOpView view=null;
      int indexTempView = -1;

      try {
        // Get a view object.
        Autodesk.Navisworks.Api.Interop.ComApi.InwOpState10 state = (Autodesk.Navisworks.Api.Interop.ComApi.InwOpState10)Autodesk.Navisworks.Api.ComApi.ComApiBridge.State;

        view = (InwOpView)state.ObjectFactory(nwEObjectType.eObjectType_nwOpView, Type.Missing, Type.Missing);
        
        view.ApplyHideAttribs = true;
        view.ApplyMaterialAttribs = true;

        // Supply a name.
        view.name = "BIMcollaboratorForNavisworks2015=7=IssueView";

        view.anonview = state.CurrentView;

        state.SavedViews().Add(view);

        // The COM add and this .NET lookup are linked only by the shared display name.
        indexTempView = Autodesk.Navisworks.Api.Application.ActiveDocument.SavedViewpoints.Value.IndexOfDisplayName("BIMcollaboratorForNavisworks2015=7=IssueView");

      }
      catch (System.Exception ex) {
        MessageBox.Show(ex.ToString());
      }

      return indexTempView;
    }
	
	/// <summary>
	/// Passed to the clash control as its delegate, so that control decides when fetching is
	/// possible.
	/// </summary>
	private void setFetchButtons(bool enable, bool doUpdate) {
      this.fetchEnabled = enable;
      refreshControls(doUpdate);
    }

    /// <summary>
    /// Returns at once under Simulate, leaving the hidden btnFetch alone. On the saved viewpoints
    /// tab fetching is always enabled; on the clash tab it follows fetchEnabled. The timing label
    /// is cleared on every refresh.
    /// </summary>
    private void refreshControls(bool doUpdate = false) {
      if (this.bHideClash)
      {
        return;
      }

      this.btnFetch.Text = PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_FETCH_INFO_FROM_BIMCOLLAB);

      if (this.tabControl1.SelectedTab.Equals(this.tabClash))
        this.btnFetch.Enabled = this.fetchEnabled;
      else
        this.btnFetch.Enabled = true;

      this.lblTiming.Text = "";
    }

    /// <summary>
    ///Starts the issue creation from the selected source, or asks the user to select one.
    ///</summary>
    private void btnNext_Click(object sender, EventArgs e) {
        // The clash path needs the clash tab, a non-Simulate run and a selected clash; when no
        // path applies, the prompt names only saved viewpoints under Simulate.
        if (this.tabControl1.SelectedTab.Equals(this.tabClash) && !this.bHideClash && this.ucClashReport.HasClashSelected())
          this.ucClashReport.StartIssueImport();

        else if (this.tabControl1.SelectedTab.Equals(this.tabFromSavedVP) && this.ucFromSavedViewpoint.HasCheckedForCreation())
          this.ucFromSavedViewpoint.StartIssueCreation();

        else {

          string msg;

          if(this.bHideClash)
          {
            msg = PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_SELECT_TO_START_CREATION_NO_CLASH);
          }
          else
          {
            msg = PRIVIVEX.Localization.GetText(AppConfiguration.NW_TEXT_SELECT_TO_START_CREATION);
          }

          MessageBox.Show(  msg, "BIMcollab", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }
    }

    // Clean up any resources being used.
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The Simulate panel overlays the clash control and starts hidden. btnStart is the
    /// AcceptButton and btnCancel the CancelButton, whose Cancel DialogResult closes the dialog.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgClashViewpointIssues));
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.tabClash = new System.Windows.Forms.TabPage();
        this.pnlSimulateMessage = new System.Windows.Forms.Panel();
        this.lblClashInfo = new System.Windows.Forms.Label();
        this.ucClashReport = new UcValidation();
        this.tabFromSavedVP = new System.Windows.Forms.TabPage();
        this.ucFromSavedViewpoint = new UcFromSavedViewpoint();
        this.btnStart = new System.Windows.Forms.Button();
        this.btnFetch = new System.Windows.Forms.Button();
        this.lblTiming = new System.Windows.Forms.Label();
        this.btnCancel = new System.Windows.Forms.Button();
        this.tabControl1.SuspendLayout();
        this.tabClash.SuspendLayout();
        this.pnlSimulateMessage.SuspendLayout();
        this.tabFromSavedVP.SuspendLayout();
        this.SuspendLayout();
        // 
        // tabControl1
        // 
        this.tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.tabControl1.Controls.Add(this.tabClash);
        this.tabControl1.Controls.Add(this.tabFromSavedVP);
        this.tabControl1.Location = new System.Drawing.Point(12, 12);
        this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(810, 410);
        this.tabControl1.TabIndex = 0;
        this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
        // 
        // tabClash
        // 
        this.tabClash.Controls.Add(this.pnlSimulateMessage);
        this.tabClash.Controls.Add(this.ucClashReport);
        this.tabClash.Location = new System.Drawing.Point(4, 22);
        this.tabClash.Name = "tabClash";
        this.tabClash.Size = new System.Drawing.Size(802, 384);
        this.tabClash.TabIndex = 0;
        this.tabClash.Text = "Clash Results";
        this.tabClash.UseVisualStyleBackColor = true;
        // 
        // pnlSimulateMessage
        // 
        this.pnlSimulateMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.pnlSimulateMessage.Controls.Add(this.lblClashInfo);
        this.pnlSimulateMessage.Location = new System.Drawing.Point(0, 0);
        this.pnlSimulateMessage.Name = "pnlSimulateMessage";
        this.pnlSimulateMessage.Size = new System.Drawing.Size(802, 384);
        this.pnlSimulateMessage.TabIndex = 1;
        this.pnlSimulateMessage.Visible = false;
        // 
        // lblClashInfo
        // 
        this.lblClashInfo.Anchor = AnchorStyles.None;
        this.lblClashInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblClashInfo.Location = new System.Drawing.Point(0, 186);
        this.lblClashInfo.Name = "lblClashInfo";
        this.lblClashInfo.Size = new System.Drawing.Size(799, 13);
        this.lblClashInfo.TabIndex = 13;
        this.lblClashInfo.Text = "Select a source to start the issue creation";
        this.lblClashInfo.TextAlign = ContentAlignment.TopCenter;
        // 
        // ucClashReport
        // 
        this.ucClashReport.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ucClashReport.Location = new System.Drawing.Point(0, 0);
        this.ucClashReport.Margin = new System.Windows.Forms.Padding(0);
        this.ucClashReport.MinimumSize = new System.Drawing.Size(700, 220);
        this.ucClashReport.Name = "ucClashReport";
        this.ucClashReport.Size = new System.Drawing.Size(802, 384);
        this.ucClashReport.TabIndex = 0;
        // 
        // tabFromSavedVP
        // 
        this.tabFromSavedVP.Controls.Add(this.ucFromSavedViewpoint);
        this.tabFromSavedVP.Location = new System.Drawing.Point(4, 22);
        this.tabFromSavedVP.Name = "tabFromSavedVP";
        this.tabFromSavedVP.Size = new System.Drawing.Size(802, 384);
        this.tabFromSavedVP.TabIndex = 10;
        this.tabFromSavedVP.Text = "Saved Viewpoints";
        this.tabFromSavedVP.UseVisualStyleBackColor = true;
        // 
        // ucFromSavedViewpoint
        // 
        this.ucFromSavedViewpoint.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ucFromSavedViewpoint.Location = new System.Drawing.Point(0, 0);
        this.ucFromSavedViewpoint.Margin = new System.Windows.Forms.Padding(0);
        this.ucFromSavedViewpoint.MinimumSize = new System.Drawing.Size(700, 220);
        this.ucFromSavedViewpoint.Name = "ucFromSavedViewpoint";
        this.ucFromSavedViewpoint.Size = new System.Drawing.Size(802, 384);
        this.ucFromSavedViewpoint.TabIndex = 0;
        // 
        // btnStart
        // 
        this.btnStart.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnStart.Location = new System.Drawing.Point(745, 428);
        this.btnStart.Margin = new System.Windows.Forms.Padding(0, 10, 10, 0);
        this.btnStart.Name = "btnStart";
        this.btnStart.Size = new System.Drawing.Size(75, 23);
        this.btnStart.TabIndex = 10;
        this.btnStart.Text = "Start";
        this.btnStart.UseVisualStyleBackColor = true;
        this.btnStart.Click += new System.EventHandler(this.btnNext_Click);
        // 
        // btnFetch
        // 
        this.btnFetch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.btnFetch.Location = new System.Drawing.Point(15, 428);
        this.btnFetch.Margin = new System.Windows.Forms.Padding(0, 10, 10, 0);
        this.btnFetch.Name = "btnFetch";
        this.btnFetch.Size = new System.Drawing.Size(250, 23);
        this.btnFetch.TabIndex = 12;
        this.btnFetch.Text = "Fetch";
        this.btnFetch.UseVisualStyleBackColor = true;
        this.btnFetch.Click += new System.EventHandler(this.btnFetch_Click);
        // 
        // lblTiming
        // 
        this.lblTiming.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.lblTiming.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblTiming.Location = new System.Drawing.Point(265, 433);
        this.lblTiming.Name = "lblTiming";
        this.lblTiming.Size = new System.Drawing.Size(150, 13);
        this.lblTiming.TabIndex = 15;
        this.lblTiming.Text = "";
        this.lblTiming.TextAlign = ContentAlignment.TopCenter;
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(660, 428);
        this.btnCancel.Margin = new System.Windows.Forms.Padding(0, 10, 10, 0);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 11;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // DlgClashViewpointIssues
        // 
        this.AcceptButton = this.btnStart;
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(834, 461);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnStart);
        this.Controls.Add(this.btnFetch);
        this.Controls.Add(this.lblTiming);
        this.Controls.Add(this.tabControl1);
        this.Icon = BcfManagerResources.Resources.Icon;
        this.MinimumSize = new System.Drawing.Size(850, 375);
        this.Name = "DlgClashViewpointIssues";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "BIMcollab ~ Issue Tracking - Select a source to start the issue creation";
        this.tabControl1.ResumeLayout(false);
        this.tabClash.ResumeLayout(false);
        this.pnlSimulateMessage.ResumeLayout(false);
        this.tabFromSavedVP.ResumeLayout(false);
        this.ResumeLayout(false);
      }
    /// <summary>
    /// Reloads the newly selected tab's content, with the clash tab skipped under Simulate, then
    /// updates btnFetch for that tab.
    /// </summary>
    private void tabControl1_Selected(object sender, TabControlEventArgs e) {
        if (this.tabClash.Name.Equals(e.TabPage.Name)) {
          if (!this.bHideClash)
            this.ucClashReport.LoadClashInfo();
        }
        else if (this.tabFromSavedVP.Name.Equals(e.TabPage.Name)) {
          this.ucFromSavedViewpoint.InitializeFolderOptions();
        }

        refreshControls();
    }

    private void btnFetch_Click(object sender, EventArgs e) {
      this.lblTiming.Text = "";
      // Repaints at once so the cleared label shows before the synchronous load below.
      this.Refresh();
      Cursor = Cursors.WaitCursor;
      // Fetches for whichever tab is selected; the clash tab only reaches this while btnFetch is
      // enabled by fetchEnabled.
      if (this.tabControl1.SelectedTab.Equals(this.tabClash))
        this.ucClashReport.LoadClashGuidsCurrentTest();
      else
        this.ucFromSavedViewpoint.LoadClashGuidsCurrentTest();
      this.Cursor = Cursors.Default;
    }
  }
}
