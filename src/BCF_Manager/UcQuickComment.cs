/*
 * A WinForms user control where the user types a short comment and sends it to subscribers, either
 * alone or flagged to go with a snapshot. Each text change runs updateButtonStates, so the buttons
 * work only while the trimmed text is non-empty. Plain Enter and the send button call
 * commit(false), the camera button calls commit(true), and commit raises AddQuickComment through
 * the inherited Events list. The drop-down button only raises CameraDropDownClick. The control
 * starts disabled, and placeCenter lays out the children at init and on every resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using BcfManagerResources;
using App.Configuration;
using IconResources;
using Layout;

namespace BCF_Manager
{
  /// <summary>
  /// This is the quick comment user control responsible for allowing the user to write a quick comment and save a snapshot.
  /// </summary>
  public partial class UcQuickComment : UserControl
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TextBox edComment;
    private System.Windows.Forms.Panel pnlRoot;
    private System.Windows.Forms.Panel pnlBackground;
    private System.Windows.Forms.Button btnCommitComment;
    private System.Windows.Forms.Button btnTakeSnapshot;
    private System.Windows.Forms.Button btnSnapshotDropDown;
    private System.Windows.Forms.Label lblQuickComment;

    // Quick comment adding event.
    static readonly object EVENT_ADD_COMMENT = new object();
    /// <summary>
    /// Keys into the inherited Events list; each event's add, remove and raiser must use the same
    /// key object, or handlers are never found.
    /// </summary>
    static readonly object EVENT_CAMERA_DD_CLICK = new object();
    public event AddQuickCommentEventHandler AddQuickComment
    {
      add
      {
        Events.AddHandler( EVENT_ADD_COMMENT, value);
      }
      remove
      {
        Events.RemoveHandler( EVENT_ADD_COMMENT, value);
      }
    }
    /// <summary>
    /// Is fired when the user clicks on the dropdown next to the snapshot button.
    /// </summary>
    public event EventHandler CameraDropDownClick
    {
      add
      {
        Events.AddHandler( EVENT_CAMERA_DD_CLICK, value);
      }
      remove
      {
        Events.RemoveHandler( EVENT_CAMERA_DD_CLICK, value);
      }
    }

    /// <summary>
    /// returns the comment.
    /// </summary>
    public string Comment { get { return edComment.Text.Trim(); } }

    /// <summary>
    /// Declared with new, so this setter runs only through a UcQuickComment reference; through a
    /// plain Control reference only base.Enabled changes.
    /// </summary>
    public new bool Enabled
    {
      get { return base.Enabled; }
      set
      {
        base.Enabled = value;
        // Must stay paired with ResumeRedraw below so the child changes are painted once, not one
        // at a time.
        NativeWindowMethods.SuspendRedraw(this);

        edComment.Enabled = value;
        btnTakeSnapshot.Enabled = value;
        btnCommitComment.Enabled = value;
        btnSnapshotDropDown.Enabled = value;
        edComment.BackColor = (value ? SystemColors.Window : SystemColors.ControlLight);
        pnlBackground.BackColor = edComment.BackColor;

        // Enabling first sets all buttons true, then this recomputes them, so an empty box keeps
        // them disabled; disabling leaves them all false.
        if (value)
          updateButtonStates();

        NativeWindowMethods.ResumeRedraw(this);
      }
    }

    /// <summary>
    /// ctor
    /// </summary>
    public UcQuickComment() 
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      // Must run after InitializeComponent, because it uses the controls created there.
      buttonInit();

      Localize();

      // Disable the control on startup.
      Enabled = false;
    }

    /// <summary>
    /// Helper function to set button images.
    /// </summary>
    private void buttonInit()
    {
      btnTakeSnapshot.Image = IconHelper.LoadBitmap("Icon_Camera_16");
      btnCommitComment.Image = IconHelper.LoadBitmap("Icon_QuickCommentSend_16");
      // Alpha 32 and 64 give a faint and a stronger highlight tint; the lines below copy them so
      // all three buttons share them.
      btnCommitComment.FlatAppearance.MouseOverBackColor = Color.FromArgb( 32, SystemColors.Highlight);
      btnCommitComment.FlatAppearance.MouseDownBackColor = Color.FromArgb( 64, SystemColors.Highlight);
      btnTakeSnapshot.FlatAppearance.MouseOverBackColor = btnCommitComment.FlatAppearance.MouseOverBackColor;
      btnTakeSnapshot.FlatAppearance.MouseDownBackColor = btnCommitComment.FlatAppearance.MouseDownBackColor;
      btnSnapshotDropDown.FlatAppearance.MouseOverBackColor = btnCommitComment.FlatAppearance.MouseOverBackColor;
      btnSnapshotDropDown.FlatAppearance.MouseDownBackColor = btnCommitComment.FlatAppearance.MouseDownBackColor;

      edComment.KeyDown += new KeyEventHandler( ctrl_KeyDown);

      // Add arrow to drop-down button.
      Bitmap btnImg = new Bitmap( 10, 5);
      // Draws a 10x5 downward triangle through (0,0), (5,5) and (9,0), replacing the designer's
      // arrow image.
      using (Graphics g = Graphics.FromImage(btnImg))
      {
        g.FillRectangle( Brushes.Transparent, 0, 0, btnImg.Width, btnImg.Height);
        Brush fore = Brushes.Black;
        Point[] p = { new Point( 0, 0), new Point( btnImg.Width / 2, btnImg.Height), new Point( btnImg.Width - 1, 0)};
        g.FillPolygon( fore, p);
      }
      btnSnapshotDropDown.Image = btnImg;

      placeCenter();
    }

    public void Localize()
    {
      lblQuickComment.Text = PRIVIVEX.Localization.GetText( AppConfiguration.GUI_LBL_QUICK_COMMENT);
    }

    public void ClearComment()
    {
      edComment.Text = string.Empty;
    }

    #region Click event handlers
    void btnCommitComment_Click(object sender, System.EventArgs e)
    {
      commit(false);
    }

    void btnTakeSnapshot_Click(object sender, System.EventArgs e)
    {
      commit(true);
    }

    private void btnSnapshotDropDown_Click( object sender, EventArgs e)
    {
      OnCameraDropDownClick();
    }

    #endregion

    void ctrl_KeyDown(object c, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        // Escape is consumed and nothing else happens.
        e.SuppressKeyPress = e.Handled = true;
        return;
      }
      // Press SHIFT+Enter to start new line, or just Enter to commit comment.
      if ((e.KeyCode == Keys.Return) && !(e.Alt || e.Control || e.Shift))
      {
        // Plain Enter is consumed so no newline is typed; Alt, Ctrl or Shift with Enter pass
        // through unhandled.
        e.SuppressKeyPress = e.Handled = true;
        commit();
      }
    }

    private void edComment_TextChanged(object c, EventArgs e)
    {
      updateButtonStates();
    }

    /// <summary>
    /// User pressed commit button.
    /// </summary>
    /// <param name="c">Image is committed (camera enabled button).</param>
    private void commit(bool c = false)
    {
      // Only commit when there has been text.
      string comment = Comment;
      // Comment is trimmed, so text of only spaces has length 0 and raises nothing; the text is
      // not cleared after a commit, which needs ClearComment.
      if (comment.Length <= 0)
        return;

      OnAddComment(comment, c);
    }

    /// <summary>
    /// Enables the buttons only when a comment has been entered.
    /// </summary>
    private void updateButtonStates()
    {
      // Runs on each text change and when the control is enabled.
      bool hasComment = (Comment.Length > 0);
      btnCommitComment.Enabled = hasComment;
      btnTakeSnapshot.Enabled = hasComment;
      btnSnapshotDropDown.Enabled = hasComment;
    }

    /// <summary>
    /// A quick comment has been entered.
    /// </summary>
    private void OnAddComment(string c, bool e = false)
    {
      // The lookup gives null when no handler was added, so no subscribers means no call.
      AddQuickCommentEventHandler h = Events[EVENT_ADD_COMMENT] as AddQuickCommentEventHandler;
      if (h != null)
        h(this, new AddQuickCommentEventArgs(c, e));
    }

    /// <summary>
    /// Camera drop down button has been clicked.
    /// </summary>
    private void OnCameraDropDownClick()
    {
      // The sender is the drop-down button, not this control.
      EventHandler h = Events[EVENT_CAMERA_DD_CLICK] as EventHandler;
      if (h != null)
        h(btnSnapshotDropDown, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    protected override void OnSizeChanged(System.EventArgs e)
    {
      base.OnSizeChanged(e);

      placeCenter();
    }

    private void placeCenter()
    {
      int row;
      int col;

      // Buttons.
      row = (pnlBackground.Height - btnTakeSnapshot.Height) / 2;
      // With the designer sizes (panel 1000x23, buttons 20 high), row = (23-20)/2 = 1 and col =
      // 1000-20-13-1 = 966, giving the camera at 966, send at 945 and drop-down at 986; the right
      // margin equals row.
      col = pnlBackground.Width - btnTakeSnapshot.Width - btnSnapshotDropDown.Width - row;
      btnTakeSnapshot.Location = new Point(col, row);
      btnCommitComment.Location = new Point(col - row - btnCommitComment.Width, row);
      btnSnapshotDropDown.Location = new Point(col + btnTakeSnapshot.Width, row);
      // TextBox.
      edComment.Height = (int)Math.Ceiling(TextRenderer.MeasureText("Ag", edComment.Font).Height * AppConfiguration.GetDpiScale());
      row = (pnlBackground.Height - edComment.Height) / 2;
      edComment.Location = new Point(edComment.Left, row);
    }

    /// <summary>
    /// Designer layout; buttonInit later replaces the button images and placeCenter replaces these
    /// locations.
    /// </summary>
    private void InitializeComponent()
    {
      this.edComment = new System.Windows.Forms.TextBox();
      this.pnlRoot = new System.Windows.Forms.Panel();
      this.pnlBackground = new System.Windows.Forms.Panel();
      this.btnCommitComment = new System.Windows.Forms.Button();
      this.btnTakeSnapshot = new System.Windows.Forms.Button();
      this.btnSnapshotDropDown = new System.Windows.Forms.Button();
      this.lblQuickComment = new System.Windows.Forms.Label();
      this.pnlRoot.SuspendLayout();
      this.pnlBackground.SuspendLayout();
      this.SuspendLayout();
      // 
      // edComment
      // 
      this.edComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
      this.edComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.edComment.Location = new System.Drawing.Point(6, 7);
      this.edComment.MaxLength = 1024;
      this.edComment.Multiline = true;
      this.edComment.Name = "edComment";
      this.edComment.Size = new System.Drawing.Size(933, 14);
      this.edComment.TabIndex = 0;
      this.edComment.TextChanged += new System.EventHandler(this.edComment_TextChanged);
      // 
      // pnlRoot
      // 
      this.pnlRoot.Controls.Add(this.pnlBackground);
      this.pnlRoot.Controls.Add(this.lblQuickComment);
      this.pnlRoot.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlRoot.Location = new System.Drawing.Point(0, 0);
      this.pnlRoot.Name = "pnlRoot";
      this.pnlRoot.Size = new System.Drawing.Size(1000, 40);
      this.pnlRoot.TabIndex = 1;
      // 
      // pnlBackground
      // 
      this.pnlBackground.BackColor = System.Drawing.SystemColors.Window;
      this.pnlBackground.Controls.Add(this.btnCommitComment);
      this.pnlBackground.Controls.Add(this.btnTakeSnapshot);
      this.pnlBackground.Controls.Add(this.btnSnapshotDropDown);
      this.pnlBackground.Controls.Add(this.edComment);
      this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBackground.Location = new System.Drawing.Point(0, 17);
      this.pnlBackground.Name = "pnlBackground";
      this.pnlBackground.Size = new System.Drawing.Size(1000, 23);
      this.pnlBackground.TabIndex = 2;
      // 
      // btnCommitComment
      // 
      this.btnCommitComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCommitComment.BackColor = System.Drawing.Color.Transparent;
      this.btnCommitComment.FlatAppearance.BorderColor = System.Drawing.SystemColors.Window;
      this.btnCommitComment.FlatAppearance.BorderSize = 0;
      this.btnCommitComment.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnCommitComment.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnCommitComment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnCommitComment.Image = global::BcfManagerResources.Resources.Icon_QuickCommentSend_16;
      this.btnCommitComment.Location = new System.Drawing.Point(937, 1);
      this.btnCommitComment.Name = "btnCommitComment";
      this.btnCommitComment.Size = new System.Drawing.Size(20, 20);
      this.btnCommitComment.TabIndex = 3;
      this.btnCommitComment.UseVisualStyleBackColor = false;
      this.btnCommitComment.Click += new System.EventHandler(this.btnCommitComment_Click);
      // 
      // btnTakeSnapshot
      // 
      this.btnTakeSnapshot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnTakeSnapshot.BackColor = System.Drawing.Color.Transparent;
      this.btnTakeSnapshot.FlatAppearance.BorderColor = System.Drawing.SystemColors.Window;
      this.btnTakeSnapshot.FlatAppearance.BorderSize = 0;
      this.btnTakeSnapshot.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnTakeSnapshot.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnTakeSnapshot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnTakeSnapshot.Image = global::BcfManagerResources.Resources.Icon_Camera_16;
      this.btnTakeSnapshot.Location = new System.Drawing.Point(962, 1);
      this.btnTakeSnapshot.Name = "btnTakeSnapshot";
      this.btnTakeSnapshot.Size = new System.Drawing.Size(20, 20);
      this.btnTakeSnapshot.TabIndex = 2;
      this.btnTakeSnapshot.UseVisualStyleBackColor = false;
      this.btnTakeSnapshot.Click += new System.EventHandler(this.btnTakeSnapshot_Click);
      // 
      // btnSnapshotDropDown
      // 
      this.btnSnapshotDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSnapshotDropDown.BackColor = System.Drawing.Color.Transparent;
      this.btnSnapshotDropDown.FlatAppearance.BorderColor = System.Drawing.SystemColors.Window;
      this.btnSnapshotDropDown.FlatAppearance.BorderSize = 0;
      this.btnSnapshotDropDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnSnapshotDropDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnSnapshotDropDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnSnapshotDropDown.Image = global::BcfManagerResources.Resources.Icon_ArrowDown_16;
      this.btnSnapshotDropDown.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.btnSnapshotDropDown.Location = new System.Drawing.Point(986, 1);
      this.btnSnapshotDropDown.Name = "btnSnapshotDropDown";
      this.btnSnapshotDropDown.Size = new System.Drawing.Size(13, 20);
      this.btnSnapshotDropDown.TabIndex = 2;
      this.btnSnapshotDropDown.UseVisualStyleBackColor = false;
      this.btnSnapshotDropDown.Click += new System.EventHandler(this.btnSnapshotDropDown_Click);
      // 
      // lblQuickComment
      // 
      this.lblQuickComment.AutoSize = true;
      this.lblQuickComment.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblQuickComment.Location = new System.Drawing.Point(0, 0);
      this.lblQuickComment.Name = "lblQuickComment";
      this.lblQuickComment.Padding = new System.Windows.Forms.Padding(0, 2, 2, 1);
      this.lblQuickComment.Size = new System.Drawing.Size(83, 13);
      this.lblQuickComment.TabIndex = 4;
      this.lblQuickComment.Text = "Quick comment:";
      // 
      // UcQuickComment
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.pnlRoot);
      this.Name = "UcQuickComment";
      this.Size = new System.Drawing.Size(1000, 40);
      this.pnlRoot.ResumeLayout(false);
      this.pnlRoot.PerformLayout();
      this.pnlBackground.ResumeLayout(false);
      this.pnlBackground.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
