/*
 * Searches the machine-wide registry uninstall entries for the first application whose display
 * name starts with a given prefix, and returns its install location. TryFindInstallLocation tries
 * one uninstall path and falls back to a second only when the first yields nothing usable.
 * FindInstallLocation lists each subkey under the path, reads its display name, and stops at the
 * first prefix match. Both "" (no match) and null (matched but no location) count as not found.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace InstalledAppLookup
{
    internal partial class InstalledAppFinder
    {
        private const string DISPLAY_NAME = "DisplayName";

        private const string INSTALL_LOCATION = "InstallLocation";

        private const string REG_PATH = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";

        private const string REG_PATH_WOW64 = "SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryFindInstallLocation(string displayNamePrefix, ref string installLocation)
        {
            // Clears the caller's value first, so it holds "" or null after a failed lookup rather
            // than its earlier contents.
            installLocation = FindInstallLocation(displayNamePrefix, (string)GetString(76240));
            if (IsNullOrEmptyString(installLocation))
            {
                // Reached on both "" and null, so a match without a location still triggers the
                // second search.
                installLocation = FindInstallLocation(displayNamePrefix, (string)GetString(76372));
            }
            // Gives true only for a non-empty location. Example: a match whose location value is
            // "" leaves installLocation as "" and returns false.
            return !IsNullOrEmptyString(installLocation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FindInstallLocation(string displayNamePrefix, string uninstallPath)
        {
            object uninstallKey = OpenRegistryKey(Registry.LocalMachine, uninstallPath);
            // A missing uninstall key gives null here, and the method then returns "" instead of
            // throwing.
            string[] subKeyNames = uninstallKey != null ? (string[])ListSubKeyNames(uninstallKey) : null;
            if (subKeyNames == null)
            {
                return "";
            }

            for (int i = 0; i < subKeyNames.Length; i++)
            {
                string subKeyName = subKeyNames[i];

                string displayName = null;
                // JoinPath adds no separator, so uninstallPath must already end with a backslash
                // for this to reach the child key.
                object appKey = OpenRegistryKey(Registry.LocalMachine, JoinPath(uninstallPath, subKeyName));
                if (appKey != null)
                {
                    // Entries without a display-name value give null and are skipped below.
                    object nameValue = ReadRegistryValue(appKey, GetString(76480));
                    if (nameValue != null)
                    {
                        displayName = nameValue.ToString();
                    }
                    ((RegistryKey)appKey).Dispose();
                }

                // StartsWith(string) is case-sensitive and culture-sensitive. Example: prefix
                // "Foo" matches "Foo Tools" but not "foo Tools".
                if (displayName == null || !StartsWithText(displayName, displayNamePrefix))
                {
                    continue;
                }

                // The matching key is opened a second time to read its location.
                object matchKey = OpenRegistryKey(Registry.LocalMachine, JoinPath(uninstallPath, subKeyName));
                if (matchKey == null)
                {
                    // The search ends at the first match, so any later matching entries are never
                    // looked at, even if this one fails.
                    return null;
                }

                object locationValue = ReadRegistryValue(matchKey, GetString(76506));
                if (locationValue != null)
                {
                    return locationValue.ToString();
                }
                return null;
            }

            // No subkey matched, or the key had no subkeys.
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstalledAppFinder()
        {
            InitializeInstalledAppFinderInstance(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString(int id)
        {
            return global::ResourceLookup.ResourceLookup.Lookup(id);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyString(object value)
        {
            // A non-string argument throws InvalidCastException rather than being treated as
            // empty.
            return string.IsNullOrEmpty((string)value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenRegistryKey(object parentKey, object subKeyPath)
        {
            // OpenSubKey gives null when the subkey does not exist, and callers check for that.
            return ((RegistryKey)parentKey).OpenSubKey((string)subKeyPath);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ListSubKeyNames(object key)
        {
            return ((RegistryKey)key).GetSubKeyNames();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinPath(object first, object second)
        {
            return (string)first + (string)second;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadRegistryValue(object key, object valueName)
        {
            return ((RegistryKey)key).GetValue((string)valueName);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartsWithText(object text, object prefix)
        {
            return ((string)text).StartsWith((string)prefix);
        }
    }

}
