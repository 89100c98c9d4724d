/*
 * Forwards an image object to a shared converter instance and returns the converted result.
 */
using System.Drawing.Imaging;

namespace BCF_Manager
{
    public static class ImageUtilities
    {
        public static object ConvertFromIPicture(object image)
        {
            return gd0S5wK1ZOrOdOBw85c.PictureConverter.Instance.ConvertFromIPicture(image);
        }
    }
}
