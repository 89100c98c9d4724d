/*
 * Configures, feeds and stops the static Analytics service for a BCF manager. SetupAnalytics
 * creates a per-manager config folder, picks the analytics project from whether a config file
 * already exists there, and applies an optional opt-out. It then sets product data and starts the
 * service only while Analytics reports it is enabled. TrackEvent and TeardownAnalytics work on the
 * same static Analytics state.
 */
using System;

using System.Runtime.CompilerServices;
using App.Configuration;

namespace BCF_Manager
{
    public class SharedAnalytics
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TrackEvent(string category, string eventName)
        {
            // Events are sent only while Analytics reports it is enabled.
            if (Analytics.IsEnabled())
                Analytics.TrackEvent(category, eventName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetupAnalytics(string managerName, string edition, bool optOut = false)
        {
            // Builds ApplicationData\Autodesk\<managerName>\BCFManager.
            string configDirectory = System.IO.Path.Combine(
                System.IO.Path.Combine(
                    System.IO.Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        "Autodesk"),
                    managerName),
                "BCFManager"
            );
            string configPath = System.IO.Path.Combine(configDirectory, "ADN-analytics-config.xml");

            // Creates any missing folders and leaves an existing folder unchanged.
            System.IO.Directory.CreateDirectory(configDirectory);

            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            AnalyticsProject project = AnalyticsProject.BIMcollab_BCFM;
            // An existing config file switches to the test project; otherwise the default project
            // stays.
            if (System.IO.File.Exists(configPath))
            {
                project = AnalyticsProject.BC_DEV_TEST;
            }

            Analytics.CreateConfig(project, configDirectory);

            if (optOut)
            {
                Analytics.OptOut();
            }

            if (!Analytics.IsEnabled())
                return;

            Analytics.SetProductData(AppConfiguration.sLanguage, managerName,
                $"{version.Major}.{version.Minor}", version.ToString());
            Analytics.SetProductEdition(edition);

            Analytics.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TeardownAnalytics()
        {
            // Stop is called without the enabled check used elsewhere.
            Analytics.Stop();
        }
    }
}
