/*
 * Covers the Navisworks view with a filled black rectangle while a static flag is set, so the
 * model behind it is hidden from screen painting. Callers switch the flag with EnableOverlay and
 * DisableOverlay. The plugin checks the flag on each overlay render pass and draws only while it
 * is on.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Plugins;

namespace ClashImport
{
    [Plugin("ClashImportOverlayRender", "ADSK")]
    internal class ClashOverlayPlugin : RenderPlugin
    {
        /// <summary>
        /// Static, so one switch governs every instance of the plugin; it is read on each render
        /// pass rather than cached.
        /// </summary>
        private static bool _overlayActive;
        private readonly Color _black;
        private readonly double _alpha;
        private readonly int _offset;

        /// <summary>
        /// Enable freeze screen overlay
        /// </summary>
        public static void EnableOverlay()
        {
            _overlayActive = true;
        }

        /// <summary>
        /// Disable freeze screen overlay
        /// </summary>
        public static void DisableOverlay()
        {
            _overlayActive = false;
        }

        /// <summary>
        /// Freeze Navisworks screen painting with overlay
        /// </summary>
        /// <param name="view"></param>
        /// <param name="graphics"></param>
        public override void OverlayRender(View view, Graphics graphics)
        {
            DrawOverlay(view, graphics);
        }

        private void DrawOverlay(View view, Graphics graphics)
        {
            if (_overlayActive)
            {
                graphics.Color(_black, _alpha);

                // Corners are inset by _offset from each edge. _offset is never assigned here, so
                // it keeps 0 and an 800x600 view gets a rectangle from (0,0) to (800,600).
                Point2D point2D = new Point2D(_offset, _offset);
                Point2D point2D1 = new Point2D(view.Width - _offset, view.Height - _offset);
            
                graphics.Rectangle(point2D, point2D1, true);
            }
        }

        ///<summary>
        /// Constructor
        ///</summary>
        public ClashOverlayPlugin()
            : base()
        {
            _black = Color.FromByteRGB(0, 0, 0);
            _alpha = 1.0;
        }
    }
}
