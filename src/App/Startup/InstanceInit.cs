// The obfuscator replaced the base-object constructor call in these classes' constructors (and
// those of their nested classes) by a call InitializeInstance(this); nothing is left to do there.
namespace Avatar.Interop { partial class AvatarNativeMethods { internal static void InitializeInstance(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace BCF_Manager
{
    partial class UcIssueDetailComments { internal static void InitializeInstance(object instance) => App.Startup.StartupHelper.WarmUp(); }
    partial class DlgMain { internal static void InitializeInstance(object instance) => App.Startup.StartupHelper.WarmUp(); }
}
namespace Checksums { partial class Checksum16 { internal static void InitializeInstance(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace FeatureInterop { partial class FeatureInteropModule { internal static void InitializeInstance(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace BimcollabAnalytics { partial class AnalyticsInterop { internal static void InitializeInstance(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace NativeInterop
{
    partial class FeatureNativeMethods { internal static void InitializeInstance(object instance) => App.Startup.StartupHelper.WarmUp(); }
    partial class PointNativeMethods { internal static void InitializeInstance(object instance) => App.Startup.StartupHelper.WarmUp(); }
}
namespace App.Configuration { partial class AppConfiguration { internal static void InitializeInstance(object instance) => App.Startup.StartupHelper.WarmUp(); } }
// The same base-constructor stand-in under the other names the pieces give it.
namespace NativeLineInterop
{
    partial class BcLineNative
    {
        internal static void gxuWtDdwg40yAR4IjHM(object instance) => App.Startup.StartupHelper.WarmUp();
        internal static void MrFJvUbKgNYXqrN7fm6v(object instance) => App.Startup.StartupHelper.WarmUp();
        internal static void AlUVURbKGNohLLQAR3Wc(object instance) => App.Startup.StartupHelper.WarmUp();
        internal static void AIRf0ybKeMxpi6fZ6G5U(object instance) => App.Startup.StartupHelper.WarmUp();
    }
}
namespace BimCollabInterop
{
    partial class NativeModule
    {
        internal static void gmppXguUO80Fb1OGIPv(object instance) => App.Startup.StartupHelper.WarmUp();
        internal static void WcwAbrbBf4vD4YOonI8c(object instance) => App.Startup.StartupHelper.WarmUp();
        internal static void Q3XYGrbBTgfMhEAkUbNZ(object instance) => App.Startup.StartupHelper.WarmUp();
        internal static void vBK9b9bBtmcxksvPOLoE(object instance) => App.Startup.StartupHelper.WarmUp();
    }
}
namespace AboutDialogs { partial class AboutForm { internal static void AttachForm(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace Licensing { partial class LicenseGuard { internal static void CEA179SFQxM8AsQsOEU(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace InstalledAppLookup { partial class InstalledAppFinder { internal static void FIBTT5ZgNBcJCDdw5mbd(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace BCF_Manager
{
    partial class RibbonCommandHandler_BCF_Manager { internal static void InitializeAnalytics(object instance) => App.Startup.StartupHelper.WarmUp(); }
    partial class UcIssuesTitle { internal static void DisableControlTooltips(object instance) => App.Startup.StartupHelper.WarmUp(); }
    partial class UcIssueDetailComments { internal static void InitializeCard(object instance) => App.Startup.StartupHelper.WarmUp(); }
}
namespace App.ComInterop { partial class ColoredItemFinder { internal static void InitializeObject(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace ImagePreview { partial class PreviewForm { internal static void PrepareForm(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace Codec { partial class HexCodec { internal static void RHPMpHblmnQGdEGaflx7(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace BcfManagerUpdate { partial class NewVersionForm { internal static void yQYFyxNjSpiM1GfKihb(object instance) => App.Startup.StartupHelper.WarmUp(); } }
partial class Core_IDS { internal static void AttachInstance(object instance) => App.Startup.StartupHelper.WarmUp(); }
