/*
 * Implements the host's ribbon command handler. The constructor prepares startup state and
 * analytics. Every command first reloads the shared AppConfiguration settings and the language
 * text file, then is dispatched by its ribbon id. The main button shows or hides the companion
 * dock pane and clears the snapshot temp folder. The settings, info and help buttons record an
 * analytics event and then open the settings dialog, the about dialog or the online help.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Plugins;
using App.Configuration;
using App.Startup;
using AboutDialogs;
using ProjectSettingsUi;
using PRIVIVEX;

namespace BCF_Manager
{
    [PluginAttribute("BCF_Manager", "NORVARIA", DisplayName = "BIMcollab BCF Manager")]
    [RibbonTabAttribute("ID_Tab_BCF_Manager", DisplayName = "BIMcollab BCF Manager")]
    [RibbonLayoutAttribute("Ribbon_BCF_Manager.xaml")]
    [CommandAttribute("ID_Button_Main")]
    [CommandAttribute("ID_Button_Settings")]
    [CommandAttribute("ID_Button_Help")]
    [CommandAttribute("ID_Button_Info")]
    [StringsAttribute("Ribbon_BCF_Manager.name")]
    public partial class RibbonCommandHandler_BCF_Manager : CommandHandlerPlugin
    {
        #region Internal Ribbon Menu Handler
        /// <summary>
        /// Warm-up runs before analytics is set up. Both happen once per handler instance, before
        /// any command can execute.
        /// </summary>
        public RibbonCommandHandler_BCF_Manager()
        {
            StartupHelper.WarmUp();

            InitializeAnalytics(this);
        }

        /// <summary>
        /// Returns 0 on every path, including an early exit on an invalid language, so the host
        /// cannot tell whether a command actually ran.
        /// </summary>
        public override int ExecuteCommand(string commandId, params string[] parameters)
        {
            AppConfiguration.LoadSettings();

            // If the configured language does not validate, no command runs at all, not even help.
            if (!AppConfiguration.ValidateLanguage())
            {
                return 0;
            }

            // Starts false so that an exception while loading still leads to the notice below.
            bool LoadNewLanguage = false;

            try
            {
                string DefaultLanguageFilePath = SettingsLanguage.DEFAULT_LANGUAGE_PATH;

                // When the configured language equals the localized custom-language entry, the
                // custom file path is read. Otherwise the default path is read. The default path
                // is also passed as the third argument.
                LoadNewLanguage = Localization.LoadLanguageTextFile((AppConfiguration.sLanguage.Equals(GetLocalizedString(12648))) ? SettingsLanguage.CUSTOM_LANGUAGE_PATH : DefaultLanguageFilePath, AppConfiguration.sLanguage, DefaultLanguageFilePath);
            }
            catch (Exception exc)
            {
                // To catch exception, if the language file does not exist.
                AppConfiguration.ResetState(exc);
            }

            // This is only a notice. The requested command still runs afterwards.
            if (LoadNewLanguage == false)
            {
                MessageBox.Show(GetLocalizedString(19656) + SettingsLanguage.GetLanguageName(AppConfiguration.sLanguage) + GetLocalizedString(19710), GetLocalizedString(16092), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Ids other than the four listed fall into default and do nothing.
            switch (commandId)
            {
                case "ID_Button_Main":
                    {
                        try
                        {
                            // This catch shows the raw exception text for anything thrown outside
                            // the inner handler's own catch.
                            OpenDockpanePluginPanel();
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(exc.Message);
                        }
                        break;
                    }

                case "ID_Button_Settings":
                    {
                        // Track the settings dialog click event
                        SharedAnalytics.TrackEvent(AnalyticsCategories.Settings, AnalyticsEvents.ShowSettingsDialog);
                        
                        // Show the settings dialog
                        new SettingsForm().SaveSettings();
                        break;
                    }

                case "ID_Button_Info":
                    {
                        // Track the info dialog click event
                        SharedAnalytics.TrackEvent(AnalyticsCategories.Miscellaneous, AnalyticsEvents.Info);

                        new AboutForm().ShowAbout(DataModels.DataModel.Create(AppConfiguration.sWSToken, AppConfiguration.ReadSelectedText(), App_Interface.GetApplicationClientId()));
                        break;
                    }

                case "ID_Button_Help":
                    {
                        SharedAnalytics.TrackEvent(AnalyticsCategories.Miscellaneous, AnalyticsEvents.Help);
                        OpenHelp();
                        break;
                    }

                default:
                    {
                        break;
                    }
            }

            return 0;
        }

        private void OpenDockpanePluginPanel()
        {
            try
            {
                // Windows Forms throws if this is called after a window has been created in the
                // process. The failure is ignored so the pane can still be toggled.
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            }
            catch (Exception)
            {
            }
            try
            {
                // The id is the dock pane's plugin name joined with its developer id from its
                // PluginAttribute (DockPane_BCF_Manager); renaming either breaks this lookup.
                PluginRecord prRECORD = Autodesk.Navisworks.Api.Application.Plugins.FindPlugin("BCF_Manager.DockPane_BCF_Manager.NORVARIA");

                // A missing record, a record that is not a dock pane, or a disabled one all lead
                // to the not-found message.
                if (prRECORD != null && prRECORD is DockPanePluginRecord && prRECORD.IsEnabled == true)
                {
                    if (prRECORD.LoadedPlugin == null)
                    {
                        prRECORD.LoadPlugin();   // Load the Plugin if it has not been loaded yet.
                    }

                    DockPanePlugin prPLUGIN = prRECORD.LoadedPlugin as DockPanePlugin;

                    if (prPLUGIN != null)
                    {
                        // Each click flips visibility: a hidden pane is shown and a shown pane is
                        // hidden.
                        prPLUGIN.Visible = !prPLUGIN.Visible;   // Switch to the opposite
                    }
                }
                else
                {
                    MessageBox.Show(Localization.GetText(AppConfiguration.NW_TEXT_ERROR_CANT_FIND_DOCKPANE_PLUGIN));
                }
                // The snapshot temp folder is deleted with its contents on every main-button
                // click, whether the pane opened, closed or was not found. A deletion failure goes
                // to the catch below.
                if (Directory.Exists(AppConfiguration.sSnapshotTempPath))
                {
                    Directory.Delete(AppConfiguration.sSnapshotTempPath, true);
                }
            }
            catch (Exception exc)
            {
                AppConfiguration.ResetState(exc);
                MessageBox.Show(Localization.GetText(AppConfiguration.TEXT_ERROR_FATAL_UNKNOWN), GetLocalizedString(16092), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Always reports help as handled, because OpenHelp swallows its own failures.
        /// </summary>
        public override bool TryShowCommandHelp(string commandId)
        {
            // Show the help
            OpenHelp();
            return true;
        }

        private void OpenHelp()
        {
            // The help address is the configured base, then the language value inserted unchanged,
            // then the help suffix.
            string sURL = AppConfiguration.TEXT_URL_BIMCOLLAB_COM + AppConfiguration.sLanguage + AppConfiguration.TEXT_WEBSITE_HELP;
            try
            {
                // Starting a URL opens it with the system's default handler. Any failure is
                // ignored without a message.
                System.Diagnostics.Process.Start(sURL);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Looks up a text by numeric id in the resource string table. It supplies dialog captions
        /// and the entry that marks the custom language.
        /// </summary>
        private static string GetLocalizedString(int id)
        {
            return Resources2.StringTable.GetString(id);
        }
        #endregion
    }
}
