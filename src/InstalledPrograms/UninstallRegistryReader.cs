/*
 * Looks up a program's install folder among the machine-wide uninstall entries in the registry,
 * matching by display-name prefix. TryGetInstallLocation searches the native uninstall key first,
 * then the WOW6432Node key that holds 32-bit entries on 64-bit Windows. It succeeds when either
 * search yields a non-empty path.
 */
using Microsoft.Win32;
using System.Linq;
using System.Runtime.CompilerServices;

// ReSharper disable once CheckNamespace
namespace InstalledPrograms
{
    internal class UninstallRegistryReader
    {
        private const string DISPLAY_NAME = "DisplayName";
        private const string INSTALL_LOCATION = "InstallLocation";
        private const string REG_PATH = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";
        private const string REG_PATH_WOW64 = "SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryGetInstallLocation(string displayNamePrefix, ref string installLocation)
        {
            // Whatever value installLocation held on entry is overwritten.
            installLocation = FindInstallLocation(displayNamePrefix, REG_PATH);
            if (string.IsNullOrEmpty(installLocation))
            {
                installLocation = FindInstallLocation(displayNamePrefix, REG_PATH_WOW64);
            }
            // FindInstallLocation can return null, and a null result counts as failure just like
            // an empty one.
            return !string.IsNullOrEmpty(installLocation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FindInstallLocation(string displayNamePrefix, string registryPath)
        {
            var installedProgramsRootRegistryKey = Registry.LocalMachine.OpenSubKey(registryPath);

            if (installedProgramsRootRegistryKey == null)
                return "";

            var installedProgramsRegistryKeyNames = installedProgramsRootRegistryKey.GetSubKeyNames();

            if (installedProgramsRegistryKeyNames == null)
                return "";

            // Subkey names are relative, so each is appended to the root path, which ends in a
            // backslash, and the full path is reopened from LocalMachine.
            var installedProgramsRegistryKeys = installedProgramsRegistryKeyNames.Select(installedProgramsRegistryKeyName => registryPath + installedProgramsRegistryKeyName);

            foreach (var installedProgramRegistryKeyPath in installedProgramsRegistryKeys)
            {
                var installedProgramRegistryKey = Registry.LocalMachine.OpenSubKey(installedProgramRegistryKeyPath);
                if (installedProgramRegistryKey == null)
                    continue;

                var displayName = installedProgramRegistryKey.GetValue(DISPLAY_NAME)?.ToString();
                installedProgramRegistryKey.Dispose();

                // An entry without a DisplayName is skipped. The one-argument StartsWith compares
                // case-sensitively, using the current culture.
                if (displayName == null || !displayName.StartsWith(displayNamePrefix))
                    continue;

                var installLocationKey = Registry.LocalMachine.OpenSubKey(installedProgramRegistryKeyPath);
                if (installLocationKey == null)
                    return null;

                // The first prefix match ends the search. If that entry has no InstallLocation
                // value, the result is null and later entries are not checked.
                return installLocationKey.GetValue(INSTALL_LOCATION)?.ToString();
            }
            return "";
        }
    }
}
