/*
 * Holds the state, layout constants, properties, events and Win32 imports of a WinForms control
 * that shows issue comments as cards. Setting Issues stores the list and raises the issue change.
 * RefreshDetails rebuilds the cards, reflows them, updates the scroll layout and then repaints.
 * Comment selection is held as an unsigned index in which uint.MaxValue means nothing is selected.
 * Resize and scroll handlers skip repainting while a reflow is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BCF_Manager
{
  public sealed partial class UcIssueDetailComments : Control
  {
    /// <summary>
    /// These objects serve only as identity keys into the inherited Events list, so each custom
    /// event gets its own handler slot.
    /// </summary>
    static readonly object EVENT_ISSUECHANGED = new object();
    static readonly object EVENT_SELECTIONCHANGED = new object();
    static readonly object EVENT_COMMENTDOUBLECLICK = new object();


    #region ui constants
    const int UI_CARD_MARGIN_PX = 10;
    const int UI_CARD_PADDING_PX = 6;
    const int UI_CARD_FILLETRAD_PX = 3;
    const int UI_CARD_AVATAR_SIZE_PX = 40;
    const int UI_CARD_TITLE_TEXT_DIST_PX = 4;
    const int UI_CARD_TEXT_PADDING_PX = 3;
    /// <summary>
    /// This is 16:9, the same ratio as the default 80 by 45 snapshot size set in the constructor.
    /// </summary>
    const float UI_CARD_SNAPSHOT_RATIO = 1.7777778f;
    const int UI_CARD_MAX_LINES_WITH_SNAPSHOT = 3;
    const int UI_CARD_MAX_LINES_WITHOUT_SNAPSHOT = 3;
    #endregion

    static readonly StringFormat FmtInitials = new StringFormat
    {
      Alignment = StringAlignment.Center,
      LineAlignment = StringAlignment.Center
    };
    static readonly StringFormat FmtCreator = new StringFormat
    {
      Alignment = StringAlignment.Near,
      LineAlignment = StringAlignment.Near,
      FormatFlags = StringFormatFlags.NoClip & StringFormatFlags.NoWrap
    };
    static readonly StringFormat FmtDate = new StringFormat
    {
      Alignment = StringAlignment.Near,
      LineAlignment = StringAlignment.Far,
      FormatFlags = StringFormatFlags.NoClip & StringFormatFlags.NoWrap
    };

    IList<global::IssueModel.Issue> mIssues;
    bool mActive;

    Color mSelectionBackColor;
    Color mSelectionForeColor;
    Color mSelectionBackColorNonActive;
    Color mSelectionForeColorNonActive;

    readonly List<CommentCard> mCommentCards;

    #region Tooltip members
    private PropertyInfo mTTipHandleProp;
    #endregion

    #region MouseUp, MouseDown members
    Point mMouseDownAt;
    /// <summary>
    /// uint.MaxValue is the sentinel for no selected comment.
    /// </summary>
    uint mSelectedCommentIdx;
    #endregion

    #region ui pescriptors
    float mLineHeight;
    int mLineHeightPx;
    int mCardMarginPx;
    int mCardPaddingPx;
    int mCardFilletRadPx;
    int mCardAvatarSizePx;
    float mCardAvatarFontSize;
    int mCardTitleTextDistancePx;
    int mCardTextPaddingPx;
    int mSnapshotHeight;
    int mSnapshotWidth;
    #endregion

    /// <summary>
    /// While set, OnHostResized and OnHostScrolled return without invalidating.
    /// </summary>
    bool mReflowInProgress;

    /// <summary>
    /// Starts at 1.0, which is the scale at the 96 DPI baseline.
    /// </summary>
    float mDpiScale;

    /// <summary>
    /// Exposed read-only through MinimumCardWidth.
    /// </summary>
    readonly int minCardWidth = 480;
    bool commentsLoading;
    string defaultTooltipText;

    private IContainer components;
    private VScrollBar vScrollBar;
    private HScrollBar hScrollBar;
    private Panel pnlCover;
    private ToolTip toolTipController;

    //---------------------------------------------------------
    public UcIssueDetailComments()
    {
      // The default selection backgrounds come from the toolbar's active and non-active colors, so
      // selection matches that palette.
      mSelectionBackColor = BCF_Toolbar.Active.BackColor;
      mSelectionForeColor = SystemColors.HighlightText;
      mSelectionBackColorNonActive = BCF_Toolbar.NonActive.BackColor;
      mSelectionForeColorNonActive = SystemColors.HighlightText;
      mCommentCards = new List<CommentCard>();
      // Starts with no comment selected.
      mSelectedCommentIdx = uint.MaxValue;
      mLineHeight = 13.0F;
      mLineHeightPx = 13;
      mCardMarginPx = UI_CARD_MARGIN_PX;
      mCardPaddingPx = UI_CARD_PADDING_PX;
      mCardFilletRadPx = UI_CARD_FILLETRAD_PX;
      mCardAvatarSizePx = UI_CARD_AVATAR_SIZE_PX;
      mCardAvatarFontSize = 18F;
      mCardTitleTextDistancePx = UI_CARD_TITLE_TEXT_DIST_PX;
      mCardTextPaddingPx = UI_CARD_TEXT_PADDING_PX;
      mSnapshotHeight = 45;
      mSnapshotWidth = 80;
      mDpiScale = 1.0F;

      // Makes the control able to receive focus.
      SetStyle(ControlStyles.Selectable, true);

      InitializeComponent();

      InitializeChildControls();
    }

    void InitializeChildControls()
    {
      AttachEventHandlers();

      DoubleBuffered = true;

      vScrollBar.Visible = false;
      
      hScrollBar.Visible = false;

      pnlCover.Visible = false;

      // hack to get the tooltip handle, used to set the max width of the tooltip
      mTTipHandleProp = toolTipController.GetType().GetProperties(
                    BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == "Handle");

      BackColor = Color.FromArgb(232,232,232);
    }


    internal IList<global::IssueModel.Issue> Issues
    {
      get { return mIssues; }
      set
      {
        // One issue with a null Document drops the whole list. For three issues where one lacks a
        // Document, Issues becomes null and RowCount returns 0. The change is raised even when the
        // value is unchanged or has been nulled.
        mIssues = (value == null || value.Any(x => x.Document == null)) ? null : value;
        OnIssueChanged();
      }
    }

    public bool Active
    {
      get { return mActive; }
      set {
        // Repaints only on an actual change.
        if (mActive != value)
        {
          mActive = value;
          Invalidate();
        }
      }
    }

    public Color SelectionBackColor
    {
      get => mSelectionBackColor;
      set { mSelectionBackColor = value; Invalidate(); }
    }
    public Color SelectionForeColor
    {
      get => mSelectionForeColor;
      set { mSelectionForeColor = value; Invalidate(); }
    }
    public Color SelectionBackColorNonActive
    {
      get => mSelectionBackColorNonActive;
      set { mSelectionBackColorNonActive = value; Invalidate(); }
    }
    public Color SelectionForeColorNonActive
    {
      get => mSelectionForeColorNonActive;
      set { mSelectionForeColorNonActive = value; Invalidate(); }
    }


    //Index = -1 means no card is selected
    public int SelectedItemIndex
    {
      // Derived from each card's Selected flag, so it returns -1 when no card is flagged. It is
      // separate from SelectedCommentIndex.
      get => mCommentCards.FindIndex(x => x.Selected);
    }
    public uint SelectedCommentIndex
    {
      get => mSelectedCommentIdx;
      set
      { 
        if(mSelectedCommentIdx != value)
        {
          // Out-of-range values are ignored without raising an event. With 4 cards, 4 is rejected
          // but 3 is accepted, and uint.MaxValue is always accepted to clear the selection.
          if(value != uint.MaxValue && value >= mCommentCards.LongCount())
          {
            return;
          }
          mSelectedCommentIdx = value;
          OnSelectionChanged();
          Invalidate();
        }
      }
    }

    public int MinimumCardWidth => minCardWidth;

    /// <summary>
    /// Counts issues, or returns 0 when the list is null.
    /// </summary>
    public int RowCount => mIssues?.Count() ?? 0;

    public bool IsCommentsLoading
    {
      get => commentsLoading;
      private set => commentsLoading = value;
    }
    public string DefaultTooltip
    {
      get => defaultTooltipText;
      set => defaultTooltipText = value;
    }

    #region events
    public event EventHandler IssueChanged
    {
      add { Events.AddHandler(EVENT_ISSUECHANGED, value); }
      remove { Events.RemoveHandler(EVENT_ISSUECHANGED, value); }
    }

    public event EventHandler SelectionChanged
    {
      add { Events.AddHandler(EVENT_SELECTIONCHANGED, value); }
      remove { Events.RemoveHandler(EVENT_SELECTIONCHANGED, value); }
    }

    public event EventHandler CommentDoubleClick
    {
      add { Events.AddHandler(EVENT_COMMENTDOUBLECLICK, value); }
      remove { Events.RemoveHandler(EVENT_COMMENTDOUBLECLICK, value); }
    }

    #endregion


    //localize any text strings, if applicable
    public void Localize()
    {
      
    }

    /// <summary>
    /// The steps run in sequence: the cards are rebuilt, then reflowed, then the scroll layout is
    /// updated, and finally the control repaints.
    /// </summary>
    public void RefreshDetails()
    {
      RebuildCommentCards();
      ReflowCommentCards();
      UpdateScrollLayout();
      Invalidate();
    }

    #region UI events
    private void OnHostResized(object c, EventArgs e)
    {
      // Avoids repainting mid-reflow, while card positions are still changing.
      if (mReflowInProgress)
        return;
      Invalidate();
    }

    private void OnHostScrolled(object c, EventArgs e)
    {
      if (mReflowInProgress)
        return;
      Invalidate();
    }
    #endregion

    #region pinvokes
    [DllImport("User32.dll", CharSet = CharSet.Auto, EntryPoint = "SendMessage")]
    internal static extern IntPtr SendMessage(HandleRef hWnd, int Msg, int wParam, int lParam);
    private const int WM_USER = 0x0400;
    /// <summary>
    /// Evaluates to 0x418, the tooltip message that caps tip width so long text wraps. It is sent
    /// with SendMessage to the tooltip handle obtained through reflection.
    /// </summary>
    private const int TTM_SETMAXTIPWIDTH = WM_USER + 24;

    [DllImport("User32.dll", SetLastError = true)]
    internal static extern uint GetDpiForWindow(IntPtr hwnd);

    [DllImport("User32.dll")]
    internal static extern IntPtr MonitorFromWindow(IntPtr hwnd, uint dwFlags);
    /// <summary>
    /// Makes MonitorFromWindow return the nearest monitor rather than none when the window lies on
    /// no monitor.
    /// </summary>
    private const int MONITOR_DEFAULTTONEAREST = 2;

    /// <summary>
    /// The return value is marshalled as an HRESULT int, so a failure comes back as a code instead
    /// of throwing.
    /// </summary>
    [DllImport("Shcore.dll")]
    [return: MarshalAs(UnmanagedType.Error)]
    internal static extern int GetDpiForMonitor(IntPtr hmonitor, int dpiType, out uint dpiX, out uint dpiY);
    private const int MDT_EFFECTIVE_DPI = 0;
    /// <summary>
    /// Windows' baseline DPI. Scaling against it, a DPI of 144 gives a factor of 1.5.
    /// </summary>
    private const int DEFAULT_WIN_DPI = 96;

    #endregion
  }
}
