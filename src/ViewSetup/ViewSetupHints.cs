/*
 * Visibility hints; spaces visible is 0, the default.
 */
namespace ViewSetup
{
    internal enum ViewSetupHints
    {
        viewSetupHintOpeningsVisible = 2,
        viewSetupHintSpacesVisible = 0,
        viewSetupHintSpaceBoundariesVisible = 1
    }
}
