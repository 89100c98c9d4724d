/*
 * Reads the current user's Navisworks display unit setting from the Windows registry and maps it
 * to a Navisworks Units value. GetDisplayUnits builds the profile key path with AutodeskVersion,
 * reads DisplayUnitType, and turns the digits after the last hyphen into a unit code. A missing
 * key, a missing value, no hyphen, or any exception leaves the default of meters.
 */
using System;
using Autodesk.Navisworks.Api;
using Microsoft.Win32;

namespace BCF_Manager.Navisworks.Utils;

public static class ApplicationSettingsHelper
{
    public static Units GetDisplayUnits()
    {
        var units = Units.Meters;
        try
        {
            // The key path includes the running application's version string, so each installed
            // release reads its own profile.
            var key = @"Software\Autodesk\Autodesk Navisworks Manage " + AutodeskVersion() + @"\Profile";
            using (var registryKey = Registry.CurrentUser.OpenSubKey(key))
            {
                if (registryKey != null)
                {
                    var obj = registryKey.GetValue(@"DisplayUnitType");
                    if (obj != null)
                    {
                        var value = obj.ToString();
                        var separator = @"-";
                        // Only the text after the last hyphen is used; if there is no hyphen, the
                        // value is ignored and meters stay.
                        var num = value.LastIndexOf(separator);
                        if (num > -1)
                        {
                            int num6;
                            // Tries up to two characters after the hyphen (so "-12" gives 12) and
                            // falls back to one character (so "-7x" gives 7); if both parses fail,
                            // TryParse leaves num6 at 0, which the switch maps to kilometers.
                            if (!int.TryParse(value.Substring(num + separator.Length, Math.Min(2, value.Length - num - separator.Length)), out num6))
                                int.TryParse(value.Substring(num + separator.Length, 1), out num6);

                            // Several codes share a unit (5 and 6 are miles, for example); codes
                            // not listed here, such as 16 or negatives, keep meters.
                            switch (num6)
                            {
                                case 3:
                                    units = Units.Millimeters;
                                    break;
                                case 1:
                                    units = Units.Meters;
                                    break;
                                case 5:
                                case 6:
                                    units = Units.Miles;
                                    break;
                                case 2:
                                    units = Units.Centimeters;
                                    break;
                                case 14:
                                    units = Units.Mils;
                                    break;
                                case 12:
                                case 13:
                                    units = Units.Inches;
                                    break;
                                case 7:
                                case 8:
                                    units = Units.Yards;
                                    break;
                                case 0:
                                    units = Units.Kilometers;
                                    break;
                                case 4:
                                    units = Units.Micrometers;
                                    break;
                                case 9:
                                case 10:
                                case 11:
                                    units = Units.Feet;
                                    break;
                                case 15:
                                    units = Units.Microinches;
                                    break;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
        }

        // Meters unless a recognised code was read above.
        return units;
    }

    private static string AutodeskVersion()
    {
        // Produces the form "<Runtime>.0.0 (<RuntimeMajor>.0)" that GetDisplayUnits inserts into
        // the registry key path.
        return Application.Version.Runtime + @".0.0 (" + Application.Version.RuntimeMajor + @".0)";
    }
}
