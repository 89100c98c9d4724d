/*
 * Shows the issues given to it in either a comments view or a summary view, switched by two
 * button-style radio buttons that take half the width each. The Issues setter hands the list to
 * both child views and raises IssueChanged. The ActivePage setter, driven by the radio buttons or
 * by code, shows one view, hides the other and raises ActivePageChanged. Selection, double-click
 * and key events from the comments view are re-raised through this control's Events list under
 * static keys, with the comments view as sender, while colour and selection properties are
 * forwarded to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
  public sealed partial class UcIssueDetails
    : UserControl
  {
    public enum DetailPage
    {
      CommentsPage,
      SummaryPage,
    }

    public UcIssueDetails()
    {
      // Lets the control itself take focus, which Focus falls back on when neither page applies.
      SetStyle(ControlStyles.Selectable, true);

      InitializeComponent();
      // Must follow InitializeComponent, because it hooks events on child controls that only exist
      // after that call.
      SetActiveDetailPage();
    }

    void SetActiveDetailPage()
    {
      // Assigned to the field rather than through ActivePage: the field already defaults to
      // CommentsPage, so the setter would return early and never show the page.
      mActivePage = DetailPage.CommentsPage;
      // All four children share one handler, so focus entering any of them is reported as GotFocus
      // on this control.
      radioComments.GotFocus += UcIssueComments_GotFocus;
      radioSummary.GotFocus += UcIssueComments_GotFocus;
      ucIssueSummary.GotFocus += UcIssueComments_GotFocus;
      ucIssueComments.GotFocus += UcIssueComments_GotFocus;
      radioComments.Text = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_COMMENTS);
      // Checked before the CheckedChanged handlers are attached below, so this start-up state is
      // neither tracked nor fed back into ActivePage.
      radioComments.Checked = true;
      ucIssueComments.SelectionChanged += UcIssueComments_SelectionChanged;
      ucIssueComments.CommentDoubleClick += UcIssueComments_CommentDoubleClick;
      ucIssueComments.KeyDown += UcIssueComments_KeyDown;
      ucIssueComments.KeyUp += UcIssueComments_KeyUp;
      radioSummary.Text = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_LBL_DETAILS);
      radioComments.CheckedChanged += RadioComments_CheckedChanged;
      radioSummary.CheckedChanged += RadioComments_CheckedChanged;

      // Both views start hidden from the designer; this shows the comments view before listeners
      // are notified.
      ChangeActivePage();
      OnActivePageChanged();
    }


    internal IList<IssueModel.Issue> Issues
    {
      get
      {
        return mIssues;
      }
      set
      {
        // A null list, or one holding any null issue, is stored as null, so the child views never
        // get a partly valid list; for example [a, null] becomes null, while an empty list is
        // kept.
        mIssues = (value != null && !value.Any(c => c == null)) ? value : null;
        // Runs on every assignment, even when the same list is assigned again.
        OnIssueChanged();
      }
    }

    public DetailPage ActivePage
    {
      get
      {
        return mActivePage;
      }
      set
      {
        // This guard ends the loop in which ChangeActivePage checks a radio button, whose handler
        // assigns ActivePage again; the nested call finds the same value and returns.
        if (mActivePage == value) return;
        mActivePage = value;

        ChangeActivePage();
        OnActivePageChanged();
      }
    }
    /// <summary>
    /// Write-only; the value goes straight to the comments view.
    /// </summary>
    public bool Active
    {
      set
      {
        ucIssueComments.Active = value;
      }
    }
    public Color SelectionBackColor
    {
      set
      {
        ucIssueComments.SelectionBackColor = value;
      }
    }
    public Color SelectionForeColor
    {
      set
      {
        ucIssueComments.SelectionForeColor = value;
      }
    }
    public Color SelectionBackColorNonActive
    {
      set
      {
        ucIssueComments.SelectionBackColorNonActive = value;
      }
    }
    public Color SelectionForeColorNonActive
    {
      set
      {
        ucIssueComments.SelectionForeColorNonActive = value;
      }
    }
    public int CommentsSelectedItemIndex
    {
      get
      {
        return ucIssueComments.SelectedItemIndex;
      }
    }
    public uint CommentsSelectedCommentIndex
    {
      get
      {
        return ucIssueComments.SelectedCommentIndex;
      }
      set
      {
        ucIssueComments.SelectedCommentIndex = value;
      }
    }
    public int CommentsRowCount
    {
      get
      {
        return ucIssueComments.RowCount;
      }
    }
    public bool IsCommentsLoading
    {
      get
      {
        return ucIssueComments.IsCommentsLoading;
      }
    }

    /// <summary>
    /// Handlers live in the inherited Events list under a static key, so the control holds no
    /// delegate field per event.
    /// </summary>
    public event EventHandler IssueChanged
    {
      add
      {
        Events.AddHandler(EVENT_ISSUECHANGED, value);
      }
      remove
      {
        Events.RemoveHandler(EVENT_ISSUECHANGED, value);
      }
    }
    public event EventHandler ActivePageChanged
    {
      add
      {
        Events.AddHandler(EVENT_ACTIVE_PAGE_CHANGED, value);
      }
      remove
      {
        Events.RemoveHandler(EVENT_ACTIVE_PAGE_CHANGED, value);
      }
    }
    public event EventHandler CommentsSelectionChanged
    {
      add
      {
        Events.AddHandler(EVENT_COMMENTSSELECTIONCHANGED, value);
      }
      remove
      {
        Events.RemoveHandler(EVENT_COMMENTSSELECTIONCHANGED, value);
      }
    }
    public event EventHandler CommentDoubleClick
    {
      add
      {
        Events.AddHandler(EVENT_COMMENTDOUBLECLICK, value);
      }
      remove
      {
        Events.RemoveHandler(EVENT_COMMENTDOUBLECLICK, value);
      }
    }
    public event KeyEventHandler CommentsKeyDown
    {
      add
      {
        Events.AddHandler(EVENT_COMMENTSKEYDOWN, value);
      }
      remove
      {
        Events.RemoveHandler(EVENT_COMMENTSKEYDOWN, value);
      }
    }
    public event KeyEventHandler CommentsKeyUp
    {
      add
      {
        Events.AddHandler(EVENT_COMMENTSKEYUP, value);
      }
      remove
      {
        Events.RemoveHandler(EVENT_COMMENTSKEYUP, value);
      }
    }

    /// <summary>
    /// Raised by OnCommentsQuickActionItemClick with this control as sender.
    /// </summary>
    public event ToolStripItemClickedEventHandler CommentsQuickActionsItemClick
    {
      add
      {
        Events.AddHandler(EVENT_COMMENTQUICKACTIONITEMCLICK, value);
      }
      remove
      {
        Events.RemoveHandler(EVENT_COMMENTQUICKACTIONITEMCLICK, value);
      }
    }

    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------

    public void Localize()
    {
      // Children are localized first; both captions are then read again so a language change after
      // construction reaches the radio buttons.
      ucIssueComments.Localize();
      ucIssueSummary.Localize();
      radioSummary.Text = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_LBL_DETAILS);
      radioComments.Text = PRIVIVEX.Localization.GetText(AppConfiguration.GUI_COMMENTS);
    }

    /// <summary>
    /// Hides Control.Focus with new, so callers holding a plain Control reference get the base
    /// behaviour. Focus goes to the visible page and that child's result is returned.
    /// </summary>
    public new bool Focus()
    {
      switch (mActivePage)
      {
        case DetailPage.CommentsPage:
          {
            return ucIssueComments.Focus();
          }
        case DetailPage.SummaryPage:
          {
            return ucIssueSummary.Focus();
          }
        default:
          {
            break;
          }
      }

      // Reached only for a page value outside the two enum members.
      return base.Focus();
    }

    public void ReloadIssueData()
    {
      // Hands the current list to both views again and raises IssueChanged without replacing the
      // list.
      OnIssueChanged();
    }

    public void RefreshDetails()
    {
      ucIssueComments.RefreshDetails();
      ucIssueSummary.RefreshDetails();
    }

    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------

    public void SetCommentsToolTip(ToolTip tipControl, string tipText)
    {
      // Only the text is used; it becomes the comments view's default tooltip.
      ucIssueComments.DefaultTooltip = tipText;
    }

    void ChangeActivePage()
    {
      switch (mActivePage)
      {
        case DetailPage.CommentsPage:
          {
            // Both views fill the same container, so exactly one is kept visible.
            ucIssueSummary.Visible = false;
            ucIssueComments.Visible = true;
            // The matching button is checked only when it isn't already, so a change made through
            // ActivePage from code keeps the selector in step without a needless CheckedChanged.
            if (!radioComments.Checked)
            {
              radioComments.Checked = true;
            }
            return;
          }
        case DetailPage.SummaryPage:
          {
            ucIssueComments.Visible = false;
            ucIssueSummary.Visible = true;
            if (!radioSummary.Checked)
            {
              radioSummary.Checked = true;
            }
            return;
          }
        default:
          {
            break;
          }
      }
    }

    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------

    void UcIssueComments_GotFocus(object sender, EventArgs e)
    {
      // Forwards the child's event args unchanged.
      OnGotFocus(e);
    }
    void RadioComments_CheckedChanged(object sender, EventArgs e)
    {
      // The comments button is tested first; if neither button is checked, nothing changes. A page
      // change made from code also reaches this point, because ChangeActivePage checks the
      // matching button.
      if (radioComments.Checked)
      {
        ActivePage = DetailPage.CommentsPage;
        SharedAnalytics.TrackEvent(AnalyticsCategories.IssueComments, AnalyticsEvents.CommentsTabHeader);
      }
      else if (radioSummary.Checked)
      {
        ActivePage = DetailPage.SummaryPage;
        SharedAnalytics.TrackEvent(AnalyticsCategories.IssueDetails, AnalyticsEvents.IssueDetailsTabHeader);
      }
    }
    void UcIssueComments_SelectionChanged(object sender, EventArgs e)
    {
      OnSelectionChanged();
    }
    void UcIssueComments_CommentDoubleClick(object sender, EventArgs e)
    {
      OnCommentDoubleClick();
    }

    void UcIssueComments_KeyDown(object sender, KeyEventArgs e)
    {
      OnCommentsKeyDown(e);
    }

    void UcIssueComments_KeyUp(object sender, KeyEventArgs e)
    {
      OnCommentsKeyUp(e);
    }

    void OnIssueChanged()
    {
      ucIssueComments.Issues = mIssues;
      ucIssueSummary.Issues = mIssues;

      // Tracks only a multi-issue list shown while the Details page is active; with three issues
      // this is tracked, with one it isn't.
      if (ActivePage == DetailPage.SummaryPage && mIssues != null && mIssues.Count > 1 /* multi-selection */)
      {
        SharedAnalytics.TrackEvent(AnalyticsCategories.IssueDetails, AnalyticsEvents.AutomaticSwitchToIssueDetailsTab);
      }

      // The list entry is null when no handler has been added.
      EventHandler e = Events[EVENT_ISSUECHANGED] as EventHandler;
      if (e == null)
      {
        return;
      }

      e(this, EventArgs.Empty);
    }

    void OnActivePageChanged()
    {
      EventHandler e = Events[EVENT_ACTIVE_PAGE_CHANGED] as EventHandler;
      if (e == null)
      {
        return;
      }

      e(this, EventArgs.Empty);
    }

    void OnSelectionChanged()
    {
      EventHandler e = Events[EVENT_COMMENTSSELECTIONCHANGED] as EventHandler;
      if (e == null)
      {
        return;
      }

      // The sender is the comments view, not this control, so handlers reading sender see the
      // child.
      e(ucIssueComments, EventArgs.Empty);
    }
    void OnCommentDoubleClick()
    {
      EventHandler h = Events[EVENT_COMMENTDOUBLECLICK] as EventHandler;
      if (h == null)
      {
        return;
      }

      // Also uses the comments view as sender, matching the selection event.
      h(ucIssueComments, EventArgs.Empty);
    }

    void OnCommentsKeyDown(KeyEventArgs e)
    {
      KeyEventHandler h = Events[EVENT_COMMENTSKEYDOWN] as KeyEventHandler;
      if (h == null)
      {
        return;
      }

      // The child's KeyEventArgs object is passed on, so a handler setting Handled changes it for
      // the comments view too.
      h(ucIssueComments, e);
    }

    void OnCommentsKeyUp(KeyEventArgs e)
    {
      KeyEventHandler h = Events[EVENT_COMMENTSKEYUP] as KeyEventHandler;
      if (h == null)
      {
        return;
      }

      h(ucIssueComments, e);
    }

    void OnCommentsQuickActionItemClick(ToolStripItem item)
    {
      ToolStripItemClickedEventHandler e = Events[EVENT_COMMENTQUICKACTIONITEMCLICK] as ToolStripItemClickedEventHandler;
      if (e == null)
      {
        return;
      }

      // Wraps the clicked item in new event args and sends this control as sender.
      e(this, new ToolStripItemClickedEventArgs(item));
    }

    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------

    protected override void Dispose(bool disposing)
    {
      // Only the components container is released here; child controls are disposed through the
      // base Dispose.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    // NOTE: The following procedure is required by the Windows Forms Designer
    // It can be modified using the Windows Forms Designer.  
    // Do not modify it using the code editor.
    void InitializeComponent()
    {
      this.panelDetailSelector = new System.Windows.Forms.Panel();
      this.panelDetailControlContainer = new System.Windows.Forms.Panel();
      this.radioComments = new System.Windows.Forms.RadioButton();
      this.radioSummary = new System.Windows.Forms.RadioButton();
      this.ucIssueComments = new BCF_Manager.UcIssueDetailComments();
      this.ucIssueSummary = new BCF_Manager.UcIssueDetailSummary();
      this.panelDetailSelector.SuspendLayout();
      this.panelDetailControlContainer.SuspendLayout();
      this.SuspendLayout();
      // panelDetailSelector
      this.panelDetailSelector.BackColor = System.Drawing.SystemColors.Control;
      this.panelDetailSelector.Controls.Add(this.radioSummary);
      this.panelDetailSelector.Controls.Add(this.radioComments);
      this.panelDetailSelector.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelDetailSelector.Location = new System.Drawing.Point(0, 0);
      this.panelDetailSelector.Name = "panelDetailSelector";
      this.panelDetailSelector.Size = new System.Drawing.Size(480, 28);
      this.panelDetailSelector.TabIndex = 0;
      this.panelDetailSelector.Resize += new System.EventHandler(this.PanelDetailSelector_Resize);
      // panelDetailControlContainer
      this.panelDetailControlContainer.BackColor = System.Drawing.SystemColors.Control;
      this.panelDetailControlContainer.Controls.Add(this.ucIssueComments);
      this.panelDetailControlContainer.Controls.Add(this.ucIssueSummary);
      this.panelDetailControlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelDetailControlContainer.Location = new System.Drawing.Point(0, 28);
      this.panelDetailControlContainer.Name = "panelDetailControlContainer";
      this.panelDetailControlContainer.Size = new System.Drawing.Size(480, 292);
      this.panelDetailControlContainer.TabIndex = 1;
      // radioComments
      this.radioComments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
      this.radioComments.Appearance = System.Windows.Forms.Appearance.Button;
      this.radioComments.Location = new System.Drawing.Point(0, 0);
      this.radioComments.Name = "radioComments";
      this.radioComments.Size = new System.Drawing.Size(160, 28);
      this.radioComments.TabIndex = 0;
      this.radioComments.TabStop = false;
      this.radioComments.Text = "Comments";
      this.radioComments.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioComments.UseVisualStyleBackColor = true;
      // radioSummary
      this.radioSummary.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
      this.radioSummary.Appearance = System.Windows.Forms.Appearance.Button;
      this.radioSummary.Location = new System.Drawing.Point(160, 0);
      this.radioSummary.Name = "radioSummary";
      this.radioSummary.Size = new System.Drawing.Size(160, 28);
      this.radioSummary.TabIndex = 1;
      this.radioSummary.TabStop = false;
      this.radioSummary.Text = "Details";
      this.radioSummary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioSummary.UseVisualStyleBackColor = true;
      // ucIssueComments
      this.ucIssueComments.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ucIssueComments.Location = new System.Drawing.Point(0, 0);
      this.ucIssueComments.Name = "ucIssueComments";
      this.ucIssueComments.Size = new System.Drawing.Size(480, 292);
      this.ucIssueComments.TabIndex = 0;
      this.ucIssueComments.Visible = false;
      // ucIssueSummary
      this.ucIssueSummary.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ucIssueSummary.Location = new System.Drawing.Point(0, 0);
      this.ucIssueSummary.Name = "ucIssueSummary";
      this.ucIssueSummary.Size = new System.Drawing.Size(480, 292);
      this.ucIssueSummary.TabIndex = 1;
      this.ucIssueSummary.Visible = false;
      // UcIssueDetails
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.panelDetailControlContainer);
      this.Controls.Add(this.panelDetailSelector);
      this.Name = "UcIssueDetails";
      this.Size = new System.Drawing.Size(480, 320);
      this.panelDetailSelector.ResumeLayout(false);
      this.panelDetailControlContainer.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    void PanelDetailSelector_Resize(object sender, EventArgs e)
    {
      // Half of this control's width is given to each button; at 480 pixels each gets 240 and
      // Details starts at 240, while at 481 one pixel stays empty on the right.
      int num = Width / 2;
      SuspendLayout();
      radioComments.Left = 0;
      radioComments.Width = num;
      radioSummary.Left = radioComments.Right;
      radioSummary.Width = num;
      // Passing true performs the layout held back by SuspendLayout at once.
      ResumeLayout(true);
    }

    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------

    IList<IssueModel.Issue> mIssues;
    /// <summary>
    /// Read by Focus and ChangeActivePage; changed only through the constructor path and the
    /// ActivePage setter.
    /// </summary>
    DetailPage mActivePage;

    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------

    static readonly object EVENT_ACTIVE_PAGE_CHANGED;
    /// <summary>
    /// Each key is compared by reference only, so its value carries no meaning.
    /// </summary>
    static readonly object EVENT_ISSUECHANGED;
    static readonly object EVENT_COMMENTSSELECTIONCHANGED;
    static readonly object EVENT_COMMENTDOUBLECLICK;
    static readonly object EVENT_COMMENTSKEYDOWN;
    static readonly object EVENT_COMMENTSKEYUP;

    static readonly object EVENT_COMMENTQUICKACTIONITEMCLICK;

    System.Windows.Forms.Panel panelDetailSelector;
    System.Windows.Forms.Panel panelDetailControlContainer;
    System.Windows.Forms.RadioButton radioComments;
    System.Windows.Forms.RadioButton radioSummary;
    UcIssueDetailSummary ucIssueSummary;
    UcIssueDetailComments ucIssueComments;

    System.ComponentModel.IContainer components;

    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------
    //--------------------------------------------------------------------------

    static UcIssueDetails()
    {
      // Every key is a distinct new object, so the order of creation doesn't matter.
      EVENT_ACTIVE_PAGE_CHANGED = new object();
      EVENT_COMMENTSKEYDOWN = new object();

      EVENT_COMMENTSSELECTIONCHANGED = new object();
      EVENT_COMMENTSKEYUP = new object();

      EVENT_COMMENTDOUBLECLICK = new object();

      EVENT_COMMENTQUICKACTIONITEMCLICK = new object();
      EVENT_ISSUECHANGED = new object();
    }
  }
}
