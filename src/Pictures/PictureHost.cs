/*
 * Wraps AxHost's picture conversion so an OLE IPicture object can be turned into a .NET image. The
 * static constructor runs InitializeSupport before it creates the shared Instance, so that setup
 * call always comes before any instance exists.
 */
using System.Windows.Forms;

namespace Pictures
{
    internal partial class PictureHost : AxHost
    {
        static PictureHost()
        {
            InitializeSupport();

            Instance = new PictureHost();
        }

        public object ConvertFromIPicture(object image)
        {
            return ConvertToPicture(image);
        }

        internal static void InitializeSupport()
        {
            Tracking.NativeRuntime.henM2lWz5Cqan();
        }

        internal static bool IsSupported()
        {
            return true;
        }

        internal static bool IsUnsupported()
        {
            return false;
        }

        internal static object ConvertToPicture(object e)
        {
            return AxHost.GetPictureFromIPicture(e);
        }
    }
}
