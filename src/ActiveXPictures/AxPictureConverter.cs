/*
 * Turns COM picture objects into .NET images through AxHost's GetPictureFromIPicture, which is
 * reachable here because the class derives from AxHost. The conversion is offered both as an
 * instance method and as a static method.
 */
using System.Runtime.CompilerServices;

namespace ActiveXPictures
{
    internal partial class AxPictureConverter : System.Windows.Forms.AxHost
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertFromIPicture(object image)
        {
            return System.Windows.Forms.AxHost.GetPictureFromIPicture(image);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static AxPictureConverter()
        {
            // Runs once, before the type is first used, so Instance already exists when callers
            // reach it.
            Instance = new AxPictureConverter();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolvePicture(object picture)
        {
            return System.Windows.Forms.AxHost.GetPictureFromIPicture(picture);
        }
    }

}
