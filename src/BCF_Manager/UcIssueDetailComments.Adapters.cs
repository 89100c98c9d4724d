using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BCF_Manager
{
  public sealed partial class UcIssueDetailComments : Control
  {
    private static class BCF_Toolbar
    {
      internal sealed class State { internal Color BackColor; }
      internal static readonly State Active = new State { BackColor = Color.FromArgb(51, 153, 255) }, NonActive = new State { BackColor = Color.FromArgb(168, 168, 168) };
    }

    private void InitializeComponent()
    {
      components = new Container();
      vScrollBar = new VScrollBar();
      hScrollBar = new HScrollBar();
      pnlCover = new Panel();
      toolTipController = new ToolTip(components);
      Controls.AddRange(new Control[] { vScrollBar, hScrollBar, pnlCover });
    }

    private void AttachEventHandlers()
    {
      vScrollBar.ValueChanged += OnHostScrolled;
      hScrollBar.ValueChanged += OnHostScrolled;
      Resize += OnHostResized;
    }

    private void LayoutCards() { Reflow(); }
    private void ReflowCommentCards() { Reflow(); }
    internal static object GetListItemAt(object source, int index) { return ((IList)source)[index]; }

    private sealed partial class CommentCard
    {
      public Rectangle Bounds { get => CardWholeRectangle; set => CardWholeRectangle = value; }
      public Rectangle CardBounds { get => CardRectangle; set => CardRectangle = value; }
      public Rectangle TitleBounds { get => CardTitleRectangle; set => CardTitleRectangle = value; }
      public Rectangle CreatorRectangle => CardTitleRectangle;
      public Rectangle TextBounds { get => CardTextRectangle; set => CardTextRectangle = value; }
      public Rectangle TextRectangle => CardTextRectangle;
      public Rectangle SnapshotBounds { get => CardSnapshotRectangle; set => CardSnapshotRectangle = value; }
      public Rectangle SnapshotRectangle => CardSnapshotRectangle;
      public bool IsTextTruncated { get => CardTextOverflows; set => CardTextOverflows = value; }
      public uint Index => CommentIndex;
      public uint CommentIdx => CommentIndex;
      public Color CreatorInitialsForeColor => AvatarForeColor;
      public Color CreatorInitialsBackColor => AvatarBackColor;
      public string CreatorInitials => Initials;
      public string CreatorName => Name;
      public string ConvertDateToString() { return Date; }
      public bool IsCompact { get; set; }
      public bool Selected { get; set; }
      internal static object DecodeText(object c, object e) { return DecodeBytes(c, e); }
      internal static object GetTextEncoding() { return GetUtf8Encoding(); }
      internal static object FindMatches(object c, object e) { return MatchText(c, e); }
      internal static bool IsMatchSuccess(object c) { return IsGroupSuccessful(c); }
      internal static object GetGroupValue(object c) { return GetCaptureValue(c); }
      internal static object GetMatchGroups(object c) { return GetGroups(c); }
      internal static Color ParseColor(object c) { return ParseHtmlColor(c); }
      internal static ulong ToSortKey(object c) { return GetCommentKey(c); }
      internal static object GetSortSource(object c) { return GetComment(c); }
    }
  }
}
