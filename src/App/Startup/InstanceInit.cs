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
        internal static void InitializeBcLineNativeInstance(object instance) => App.Startup.StartupHelper.WarmUp();
        internal static void InitializeExceptionCallbacksInstance(object instance) => App.Startup.StartupHelper.WarmUp();
        internal static void InitializePendingExceptionInstance(object instance) => App.Startup.StartupHelper.WarmUp();
        internal static void InitializeStringCallbackHelperInstance(object instance) => App.Startup.StartupHelper.WarmUp();
    }
}
namespace BimCollabInterop
{
    partial class NativeModule
    {
        internal static void InitializeNativeModuleInstance(object instance) => App.Startup.StartupHelper.WarmUp();
        internal static void InitializeExceptionHelperInstance(object instance) => App.Startup.StartupHelper.WarmUp();
        internal static void InitializePendingExceptionStateInstance(object instance) => App.Startup.StartupHelper.WarmUp();
        internal static void InitializeStringHelperInstance(object instance) => App.Startup.StartupHelper.WarmUp();
    }
}
namespace AboutDialogs { partial class AboutForm { internal static void AttachForm(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace Licensing { partial class LicenseGuard { internal static void InitializeLicenseGuardInstance(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace InstalledAppLookup { partial class InstalledAppFinder { internal static void InitializeInstalledAppFinderInstance(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace BCF_Manager
{
    partial class RibbonCommandHandler_BCF_Manager { internal static void InitializeAnalytics(object instance) => App.Startup.StartupHelper.WarmUp(); }
    partial class UcIssuesTitle { internal static void DisableControlTooltips(object instance) => App.Startup.StartupHelper.WarmUp(); }
    partial class UcIssueDetailComments { internal static void InitializeCard(object instance) => App.Startup.StartupHelper.WarmUp(); }
}
namespace App.ComInterop { partial class ColoredItemFinder { internal static void InitializeObject(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace ImagePreview { partial class PreviewForm { internal static void PrepareForm(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace Codec { partial class HexCodec { internal static void InitializeHexCodecInstance(object instance) => App.Startup.StartupHelper.WarmUp(); } }
namespace BcfManagerUpdate { partial class NewVersionForm { internal static void InitializeNewVersionFormInstance(object instance) => App.Startup.StartupHelper.WarmUp(); } }
partial class Core_IDS { internal static void AttachInstance(object instance) => App.Startup.StartupHelper.WarmUp(); }
