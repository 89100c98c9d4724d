using System.Windows.Forms;

namespace BCF_Manager
{
  public partial class DlgMain
  {
    /// <summary>
    /// <para/> Custom <see cref="ToolStrip"/> renderer that removes the outer ToolStrip's border.
    /// </summary>
    internal class BorderlessRenderer : DlgMain.ArrowRenderer
    {
      /// <summary>
      /// The empty override skips the base border drawing while the arrow rendering is still
      /// inherited from ArrowRenderer.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      protected override void OnRenderToolStripBorder( ToolStripRenderEventArgs e )
      {
        // This will remove the border for the ToolStrip.
      }
    } // BorderlessRenderer
  }
}
