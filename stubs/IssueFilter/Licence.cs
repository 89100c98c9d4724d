// Stands in for the licence client's native side (NativeInterop2.NativeClient, a checkout/activation
// interface): it always refuses, so no licence interface is ever opened and no check can pass.
using System;
using System.Runtime.InteropServices;

namespace NativeInterop2
{
    public enum OptionKey { }
    public enum ColumnType { }
    public enum Feature { }

    public class Row : SwigOpaque { internal Row(IntPtr cPtr, bool own) : base(cPtr, own) { } }
    public class FeatureInfo : SwigOpaque { internal FeatureInfo(IntPtr cPtr, bool own) : base(cPtr, own) { } }

    public class NativeMethods
    {
        public class SWIGPendingException : Interop2.NativeMethods.PendingException { }

        static Exception Refused() => new UnauthorizedAccessException("licence refused");

        public static void delete_LicenceInterface(HandleRef h) => throw Refused();
        public static IntPtr CreateInterface(string a0, string a1, string a2) => throw Refused();
        public static void LicenceInterface_Destroy(HandleRef h) => throw Refused();
        public static string LicenceInterface_Copyright(HandleRef h) => throw Refused();
        public static string LicenceInterface_Properties(HandleRef h) => throw Refused();
        public static string LicenceInterface_Version(HandleRef h) => throw Refused();
        public static void LicenceInterface_SetVersionInformation(HandleRef h, string a1, string a2, string a3, string a4, string a5) => throw Refused();
        public static void LicenceInterface_SetFlexlmParams(HandleRef h, string a1, string a2) => throw Refused();
        public static int LicenceInterface_GetAuthorizationType(HandleRef h) => throw Refused();
        public static void LicenceInterface_SetProduct(HandleRef h, string a1, int a2) => throw Refused();
        public static void LicenceInterface_SetProductAndFlags(HandleRef h, string a1, int a2, int a3, int a4) => throw Refused();
        public static void LicenceInterface_Connect(HandleRef h, string a1, string a2) => throw Refused();
        public static int LicenceInterface_Checkout(HandleRef h, string a1) => throw Refused();
        public static bool LicenceInterface_CheckoutOrExit(HandleRef h) => throw Refused();
        public static bool LicenceInterface_Refresh(HandleRef h) => throw Refused();
        public static void LicenceInterface_Heartbeat(HandleRef h) => throw Refused();
        public static void LicenceInterface_Exit(HandleRef h) => throw Refused();
        public static string LicenceInterface_Errors(HandleRef h) => throw Refused();
        public static uint LicenceInterface_ErrorCount(HandleRef h) => throw Refused();
        public static IntPtr LicenceInterface_ErrorInfo(HandleRef h, uint a1) => throw Refused();
        public static void LicenceInterface_ClearError(HandleRef h, uint a1) => throw Refused();
        public static void LicenceInterface_ClearAllErrors(HandleRef h, uint a1) => throw Refused();
        public static void LicenceInterface_SetErrorReporting(HandleRef h, bool a1, bool a2, bool a3, bool a4) => throw Refused();
        public static IntPtr LicenceInterface_ReportErrors(HandleRef h) => throw Refused();
        public static string LicenceInterface_ClientID(HandleRef h) => throw Refused();
        public static uint LicenceInterface_ActivationMaxCount(HandleRef h) => throw Refused();
        public static uint LicenceInterface_ActivationCurrentCount(HandleRef h) => throw Refused();
        public static uint LicenceInterface_ActivationAvailableCount(HandleRef h) => throw Refused();
        public static void LicenceInterface_ActivationRefresh(HandleRef h) => throw Refused();
        public static uint LicenceInterface_LicenseInfoCount(HandleRef h) => throw Refused();
        public static string LicenceInterface_LicenseInfoText(HandleRef h) => throw Refused();
        public static void LicenceInterface_BindParameter(HandleRef h, uint a1, string a2) => throw Refused();
        public static void LicenceInterface_ActivationBreakLock(HandleRef h, uint a1) => throw Refused();
        public static void LicenceInterface_ActivationAddUser(HandleRef h, string a1, uint a2, string a3, string a4) => throw Refused();
        public static void LicenceInterface_ActivationRemoveUser(HandleRef h, string a1, uint a2, string a3, string a4) => throw Refused();
        public static void LicenceInterface_DestroyLicenseResponse(HandleRef h) => throw Refused();
        public static int LicenceInterface_IsUsageBasedLicense(HandleRef h, string a1) => throw Refused();
        public static uint LicenceInterface_UsageLeft(HandleRef h) => throw Refused();
        public static string LicenceInterface_UsageServer(HandleRef h) => throw Refused();
        public static string LicenceInterface_UsageToken(HandleRef h) => throw Refused();
        public static bool LicenceInterface_CheckUsageExpiration(HandleRef h) => throw Refused();
        public static bool LicenceInterface_IsUsageExpired(HandleRef h) => throw Refused();
        public static uint LicenceInterface_UsageExpirationDay(HandleRef h) => throw Refused();
        public static uint LicenceInterface_UsageExpirationMonth(HandleRef h) => throw Refused();
        public static uint LicenceInterface_UsageExpirationYear(HandleRef h) => throw Refused();
        public static uint LicenceInterface_GetPrecision(HandleRef h) => throw Refused();
        public static uint LicenceInterface_GetScale(HandleRef h) => throw Refused();
        public static uint LicenceInterface_GetCapacity(HandleRef h) => throw Refused();
        public static bool LicenceInterface_IsNullable(HandleRef h) => throw Refused();
        public static void LicenceInterface_Flush(HandleRef h) => throw Refused();
        public static uint LicenceInterface_GetPageSize(HandleRef h) => throw Refused();
        public static string LicenceInterface_GetValue(HandleRef h, uint a1) => throw Refused();
        public static bool LicenceInterface_HasFeature(HandleRef h, int a1) => throw Refused();
        public static IntPtr LicenceInterface_GetFeature(HandleRef h, int a1) => throw Refused();
        public static string LicenceInterface_GetDriverName(HandleRef h) => throw Refused();
    }
}
