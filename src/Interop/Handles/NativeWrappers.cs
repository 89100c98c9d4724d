// Base of the generated wrappers around native objects (GaugeProxy, MeterProxy,
// NativeObjectProxy), and the kind of object a native reference points to.
using System;

namespace Interop.Handles
{
    internal class NativeWrapper : IDisposable
    {
        /// <summary>
        /// True while this wrapper owns the native object and must delete it.
        /// </summary>
        protected bool swigCMemOwn;

        internal NativeWrapper(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
        }

        public virtual void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}

namespace BitmapConversion
{
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Media.Imaging;

    internal static class BitmapSourceConverter
    {
        /// <summary>
        /// A frozen WPF image of the bitmap (through PNG), or null for no bitmap.
        /// </summary>
        internal static BitmapSource ToImageSource(System.Drawing.Image image)
        {
            if (image == null)
                return null;
            BitmapImage result = new BitmapImage();
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                result.BeginInit();
                result.CacheOption = BitmapCacheOption.OnLoad;
                result.StreamSource = stream;
                result.EndInit();
            }
            result.Freeze();
            return result;
        }
    }
}
