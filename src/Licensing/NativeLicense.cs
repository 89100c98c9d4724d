/*
 * Wraps two functions exported by a native add-on library that read a license file, and exposes
 * them as managed methods that turn any thrown exception into a fixed result instead of passing it
 * on. CheckLicense passes three 1024-character buffers for the native side to fill, then copies
 * them into the caller's strings. The LicenseGuard constructor runs InitializeRuntime before
 * InitializeLicenseGuardInstance. Every non-extern method here is marked so the JIT never inlines
 * it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Licensing
{
	internal partial class LicenseGuard
	{
		internal static class NativeLicense
		{
			[DllImport("BCF_Manager_AddOn.dll", EntryPoint = "ICheckLicenseFromLicenseFile", CharSet = CharSet.Unicode)]
			private static extern int CheckLicenseFromLicenseFile([MarshalAs(UnmanagedType.LPWStr)] string licenseFile, [MarshalAs(UnmanagedType.LPWStr)] string productCode, int mode, StringBuilder info1, StringBuilder info2, StringBuilder info3, ref int status, ref bool valid);

			[DllImport("BCF_Manager_AddOn.dll", EntryPoint = "IGetTokenDateFromLicenseFile", CharSet = CharSet.Unicode)]
			private static extern int GetTokenDateFromLicenseFile([MarshalAs(UnmanagedType.LPWStr)] string licenseFile, [MarshalAs(UnmanagedType.LPWStr)] string productCode, [MarshalAs(UnmanagedType.LPWStr)] string token, ref int date);

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static int CheckLicense(object licenseFile, object productCode, int mode, ref string info1, ref string info2, ref string info3, ref int status, ref bool valid)
			{
				int i;
				StringBuilder sb = new StringBuilder(1024);
				StringBuilder sb2 = new StringBuilder(1024);
				StringBuilder sb3 = new StringBuilder(1024);
				try
				{
					i = NativeLicense.CheckLicenseFromLicenseFile((string)licenseFile, (string)productCode, mode, sb, sb2, sb3, ref status, ref valid);
				}
				catch (Exception)
				{
					// Failure result: -1, not valid, and status 0.
					i = -1; valid = false; status = 0;
				}
				info1 = sb.ToString();
				info2 = sb2.ToString();
				info3 = sb3.ToString();
				return i;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static int GetTokenDate(object licenseFile, object productCode, object token, ref int date)
			{
				int i = 0;
				try
				{
					i = NativeLicense.GetTokenDateFromLicenseFile((string)licenseFile, (string)productCode, (string)token, ref date);
				}
				catch (Exception)
				{
				}
				return i;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool IsAlwaysTrue()
			{
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool IsAlwaysFalse()
			{
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseGuard()
		{
			LicenseGuard.InitializeRuntime();
			InitializeLicenseGuardInstance(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			App.Startup.StartupHelper.WarmUp();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAlwaysFalse()
		{
			return false;
		}
	}
}
