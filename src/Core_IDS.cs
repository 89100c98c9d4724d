/*
 * Constructing an instance runs the static startup warm-up and then passes the instance to
 * AttachInstance; two static checks return fixed answers.
 */
using Autodesk.Navisworks.Api.Plugins;
using System.Windows.Media.Effects;

public partial class Core_IDS
{

    public Core_IDS()
    {
        RunInitialization();
        AttachInstance(this);
    }

    internal static void RunInitialization()
    {
        App.Startup.StartupHelper.WarmUp();
    }

    internal static bool IsSupported()
    {
        // The answer is constant and checks nothing at run time.
        return true;
    }

    internal static bool IsUnsupported()
    {
        return false;
    }
}
