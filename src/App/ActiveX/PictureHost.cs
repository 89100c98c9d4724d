using System.Runtime.CompilerServices;

namespace App.ActiveX;

internal partial class PictureHost : System.Windows.Forms.AxHost
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public object ConvertFromIPicture(object image)
    {
        // The result comes from ConvertToPicture, which wraps AxHost.GetPictureFromIPicture.
        return (object)ConvertToPicture((object)image);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static PictureHost()
    {
        // The host is initialised before the shared instance is built.
        InitializeHost();
        Instance = new PictureHost();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeHost()
    {
        Bootstrap.Bootstrap.xR7mHd3zJQNOX();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsSupported()
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsDisabled()
    {
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConvertToPicture(object c)
    {
        // GetPictureFromIPicture is a protected static member of AxHost, which is why this class
        // derives from AxHost.
        object obj = (object)System.Windows.Forms.AxHost.GetPictureFromIPicture(c);

        return obj;
    }
}
