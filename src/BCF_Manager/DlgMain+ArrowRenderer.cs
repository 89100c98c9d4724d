/*
 * Draws ToolStrip drop-down arrows. Items whose exact type is ToolStripButton get a filled black
 * triangle scaled by the DPI factor; other item types, including subclasses, keep the professional
 * renderer's arrow.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using IconResources;

namespace BCF_Manager;

public partial class DlgMain
{
  /// <summary>
  /// <para/> Custom renderer for <see cref="ToolStrip"/>s.
  /// </summary>
  internal class ArrowRenderer : ToolStripProfessionalRenderer
  {
    protected override void OnRenderArrow( ToolStripArrowRenderEventArgs e )
    {
      if ( e.Item.GetType() != typeof( ToolStripButton ) )
      {
        base.OnRenderArrow( e );
      }
      else
      {
        var r = e.ArrowRectangle;
        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
        var b = Brushes.Black;
        var t = (int)IconHelper.GetDpiScale();
        var c = new List<Point>();
        // With t = 1, r.Right = 100 and r.Height = 20, the points are (89,7), (97,7) and (93,12):
        // a downward triangle 8 px wide, ending 3 px from the right edge.
        c.Add( new Point( r.Right - (11 * t), (r.Height / 2) - (3 * t) ) );
        c.Add( new Point( r.Right - (3 * t), (r.Height / 2) - (3 * t) ) );
        c.Add( new Point( r.Right - (7 * t), (r.Height / 2) + (2 * t) ) );
        e.Graphics.FillPolygon( b, c.ToArray() );
      }
    } // OnRenderArrow
  } // ArrowRenderer
} // DlgMain
