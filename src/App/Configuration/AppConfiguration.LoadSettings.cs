/*
 * Restores the application's saved user settings from a per-user registry key into the class's
 * static fields. LoadSettings opens the key through OpenSettingsKey and reads each value with
 * ReadStringValue or ReadIntValue, which fall back to a given default when a value is missing. It
 * then checks the choice-type settings against their allowed values and fills the recent-file and
 * connection lists. A check of the last started version decides whether stored layout values are
 * replaced by defaults. ResolveOfflineUserEmail separately settles the offline e-mail field on its
 * stored value, the activation e-mail or a placeholder.
 */
using System;

using Microsoft.Win32;

using BCF_Manager;

namespace App.Configuration
{
    internal partial class AppConfiguration
    {
        /// <summary>
        /// Works on whatever value is currently in User_email_OFFLINE, such as the raw value
        /// LoadSettings reads from the registry, and writes the chosen result back to the same
        /// field.
        /// </summary>
        public static void ResolveOfflineUserEmail()
        {
            string sCurrent = mWS_Params.User_email_OFFLINE;
            sCurrent = sCurrent.Trim().ToLower();

            string sDefault = TEXT_SETTINGS_EMPTY_USERNAME;
            string sDefaultLower = sDefault.ToLower();

            // The stored value wins only if, after trimming and lowercasing, it is non-empty and
            // differs from the lowercased placeholder. For example "  ABC  " is kept as "abc".
            // Otherwise a non-empty activation e-mail is used, and failing that the placeholder in
            // its original casing.
            if (!String.IsNullOrEmpty(sCurrent) && sCurrent != sDefaultLower)
                mWS_Params.User_email_OFFLINE = sCurrent;
            else if (!String.IsNullOrEmpty(activationEmail))
                mWS_Params.User_email_OFFLINE = activationEmail;
            else
                mWS_Params.User_email_OFFLINE = sDefault;
        }

        //GET/PUT REGISTRY VALUES

        private static RegistryKey OpenSettingsKey()
        {
            // Opens the writable settings key under HKEY_CURRENT_USER and hands the REG_KEY1
            // subkey to PrepareSettingsKey. Returns null when that subkey cannot be opened, and
            // LoadSettings then skips all reads.
            RegistryKey appKey = null;

            RegistryKey masterKey = Registry.CurrentUser.OpenSubKey((string)GetLocalizedString(82662), true);
            RegistryKey pluginKey = masterKey.OpenSubKey(REG_KEY1, true);
            // A missing subkey is created and then reopened with write access, so the following
            // steps get a writable handle.
            if (pluginKey == null)
            {
                //First time executing the application
                masterKey.CreateSubKey(REG_KEY1);
                pluginKey = masterKey.OpenSubKey(REG_KEY1, true);
            }

            if (pluginKey != null)
                appKey = PrepareSettingsKey(pluginKey);

            return appKey;
        }

        public static void LoadSettings()
        {
            // Any exception thrown while opening the key or reading a value ends up in the catch
            // below. Fields already assigned keep their new values, and the fields after the
            // failing read keep their previous ones.
            try
            {
                RegistryKey appKey = OpenSettingsKey();

                if (appKey != null)
                {
                    sLastStartedVersion = ReadStringValue(appKey, REG_VALUE_LAST_STARTED_VERSION, "");

                    // When the stored version differs from the expected one, stored tile size,
                    // tile view, main window width and grid column widths are ignored in favor of
                    // their defaults. Window height is still read from the registry.
                    bool bResetLayout = sLastStartedVersion.ToLower() != sStartedVersionExpected;

                    sViewSetting = ReadStringValue(appKey, REG_VALUE2, (string)GetLocalizedString(82682));
                    // Any stored view string that is not one of the five accepted localized
                    // strings falls back to the same default that is used when the value is
                    // missing.
                    if (sViewSetting != (string)GetLocalizedString(82732) && sViewSetting != (string)GetLocalizedString(82754) && sViewSetting != (string)GetLocalizedString(82780) && sViewSetting != (string)GetLocalizedString(82796) && sViewSetting != (string)GetLocalizedString(82834))
                        sViewSetting = (string)GetLocalizedString(82682);

                    sMinimizedState = ReadStringValue(appKey, REG_VALUE3, (string)GetLocalizedString(18512));
                    // Only the two listed strings are accepted, and anything else reverts to the
                    // default state string.
                    if (sMinimizedState != (string)GetLocalizedString(36756) && sMinimizedState != (string)GetLocalizedString(36762))
                        sMinimizedState = (string)GetLocalizedString(18512);

                    iZoomScreenPosX = ReadIntValue(appKey, REG_VALUE4, 100);
                    iZoomScreenPosY = ReadIntValue(appKey, REG_VALUE5, 100);
                    iZoomScreenSizeX = ReadIntValue(appKey, REG_VALUE6, 300);
                    iZoomScreenSizeY = ReadIntValue(appKey, REG_VALUE7, 300);

                    iMainScreenPosX = ReadIntValue(appKey, REG_VALUE8, -1);
                    iMainScreenPosY = ReadIntValue(appKey, REG_VALUE9, -1);

                    sLinkObjects = ReadStringValue(appKey, REG_VALUE10, COMPONENT_OPTION_VISIBLE);

                    // Flags are stored as integers, and only exactly 1 means true. A stored 2
                    // therefore reads as false even where the default is 1.
                    bSaveSelected = ReadIntValue(appKey, REG_VALUE34, 1) == 1;
                    saveComponentColor = ReadIntValue(appKey, REG_VALUE35, 0) == 1;

                    sLastDirectoryUsed = ReadStringValue(appKey, REG_VALUE19, Environment.GetFolderPath(Environment.SpecialFolder.Desktop));

                    bClashCreateComments = ReadIntValue(appKey, REG_VALUE20, 1) == 1;
                    bClashCreateViewpoints = ReadIntValue(appKey, REG_VALUE21, 1) == 1;

                    // With bResetLayout set, the tile size is DEFAULT_TILESIZE and tile view is
                    // forced on, whatever the registry holds.
                    iTileSize = bResetLayout ? DEFAULT_TILESIZE : ReadIntValue(appKey, REG_VALUE24, DEFAULT_TILESIZE);
                    _isTileView = bResetLayout ? true : ReadIntValue(appKey, REG_VALUE25, 1) == 1;

                    sFirstName = ReadStringValue(appKey, REG_VALUE28, "");
                    sLastName = ReadStringValue(appKey, REG_VALUE29, "");
                    sRole = ReadStringValue(appKey, REG_VALUE30, "");

                    bSaveCameraAndSectionPlanesOnly = ReadIntValue(appKey, REG_VALUE31, 0) == 1;
                    bSaveSnapshotOnly = ReadIntValue(appKey, REG_VALUE32, 0) == 1;

                    showComponentColor = ReadIntValue(appKey, REG_VALUE_COLOR_ENABLED, 1) == 1;

                    // The auto-sync flag is passed into PluginSettings rather than kept in a field
                    // of this class.
                    PluginSettings.SetAutoSyncActive(ReadIntValue(appKey, REG_VALUE_AUTO_SYNC_ENABLED, 0) == 1);

                    bAllowStatisticsTracking = ReadIntValue(appKey, REG_VALUE33, 1) == 1;
                    bKeepProjectionMode = ReadIntValue(appKey, REG_VALUE22, 0) == 1;

                    // The validation runs after the read at REG_VALUE10. Any value other than the
                    // selected or none options becomes the visible option.
                    if (sLinkObjects != COMPONENT_OPTION_SELECTED && sLinkObjects != COMPONENT_OPTION_NONE)
                        sLinkObjects = COMPONENT_OPTION_VISIBLE;

                    zoomToMode = ZoomToMode.FullZoom;

                    ZoomToMode b;
                    // The default string is the enum's own name, so a missing value parses back to
                    // FullZoom. Text that fails to parse leaves FullZoom in place. Enum.TryParse
                    // also accepts numeric strings, even ones that match no defined member.
                    if (Enum.TryParse(ReadStringValue(appKey, REG_VALUE_ZOOM_TO_MODE, zoomToMode.ToString()), out b))

                        zoomToMode = b;

                    viewpointCaptureMode = ViewpointCaptureMode.OpenImage;

                    ViewpointCaptureMode d;
                    if (Enum.TryParse(
                        ReadStringValue(appKey, REG_VALUE_VPCAPTURE_MODE, viewpointCaptureMode.ToString())
                        , out d))

                        viewpointCaptureMode = d;

                    // These helpers read numbered list entries from the same key, so they must run
                    // while appKey is open.
                    LoadRecentFiles(appKey);
                    LoadConnectMrus(appKey);
                    LoadAdditionalSettings(appKey);

                    mWS_Params.User_email = ReadStringValue(appKey, REG_VALUE12, "");
                    mWS_Params.User_email_OFFLINE = ReadStringValue(appKey, REG_VALUE23, "");
                    mWS_Params.RefreshToken = ReadStringValue(appKey, REG_VALUE013, "");
                    mWS_Params.WS_URL = ReadStringValue(appKey, REG_VALUE14, "");

                    sProxyServer = ReadStringValue(appKey, REG_VALUE_PROXY_SERVER, "");
                    iProxyPort = ReadIntValue(appKey, REG_VALUE_PROXY_PORT, 8080);
                    sProxyName = ReadStringValue(appKey, REG_VALUE_PROXY_NAME, "");
                    // The stored proxy value is passed through DecodeProxyPassword before it is
                    // kept in sProxyPass.
                    sProxyPass = (string)(DecodeProxyPassword(ReadStringValue(appKey, REG_VALUE_PROXY_PASS, "")));

                    // -999 marks that no explicit enabled value was stored. In that case the proxy
                    // counts as enabled only when the server text is non-empty after trimming, so
                    // a server of "  " leaves it disabled.
                    int iProxyConfig = ReadIntValue(appKey, REG_VALUE_PROXY_ENABLED, -999);

                    if (iProxyConfig != -999)
                        bProxyEnabled = iProxyConfig == 1;

                    else
                        bProxyEnabled = !String.IsNullOrEmpty(sProxyServer.Trim());

                    iMainWindowWidth = bResetLayout ? DEFAULT_MAIN_WINDOW_WIDTH : ReadIntValue(appKey, REG_VALUE_WINDOW_WIDTH, DEFAULT_MAIN_WINDOW_WIDTH);
                    iMainWindowHeight = ReadIntValue(appKey, REG_VALUE_WINDOW_HEIGHT, DEFAULT_MAIN_WINDOW_HEIGHT);

                    // Each grid column width follows the same pattern: the default on a version
                    // change, otherwise the stored value or the default when none is stored.
                    iDgvIssues_HeaderWidth_IssueIndex = bResetLayout ? DEFAULT_HEADERWIDTH_ISSUEINDEX : ReadIntValue(appKey, REG_VALUE_HEADERWIDTH_ISSUEINDEX, DEFAULT_HEADERWIDTH_ISSUEINDEX);
                    iDgvIssues_HeaderWidth_Date = bResetLayout ? DEFAULT_HEADERWIDTH_DATE : ReadIntValue(appKey, REG_VALUE_HEADERWIDTH_DATE, DEFAULT_HEADERWIDTH_DATE);
                    iDgvIssues_HeaderWidth_Title = bResetLayout ? DEFAULT_HEADERWIDTH_TITLE : ReadIntValue(appKey, REG_VALUE_HEADERWIDTH_TITLE, DEFAULT_HEADERWIDTH_TITLE);
                    iDgvIssues_HeaderWidth_Assigned = bResetLayout ? DEFAULT_HEADERWIDTH_ASSIGNED : ReadIntValue(appKey, REG_VALUE_HEADERWIDTH_ASSIGNED, DEFAULT_HEADERWIDTH_ASSIGNED);
                    iDgvIssues_HeaderWidth_Status = bResetLayout ? DEFAULT_HEADERWIDTH_STATUS : ReadIntValue(appKey, REG_VALUE_HEADERWIDTH_STATUS, DEFAULT_HEADERWIDTH_STATUS);
                    iDgvIssues_HeaderWidth_Favorites = bResetLayout ? DEFAULT_HEADERWIDTH_FAVORITES : ReadIntValue(appKey, REG_VALUE_HEADERWIDTH_FAVORITES, DEFAULT_HEADERWIDTH_FAVORITES);
                    iDgvIssues_HeaderWidth_ToPublish = bResetLayout ? DEFAULT_HEADERWIDTH_TOPUBLISH : ReadIntValue(appKey, REG_VALUE_HEADERWIDTH_TOPUBLISH, DEFAULT_HEADERWIDTH_TOPUBLISH);
                    iDgvIssues_HeaderWidth_Author = bResetLayout ? DEFAULT_HEADERWIDTH_AUTHOR : ReadIntValue(appKey, REG_VALUE_HEADERWIDTH_AUTHOR, DEFAULT_HEADERWIDTH_AUTHOR);

                    iComments_HeaderWidth_CommentDate = bResetLayout ? DEFAULT_HEADERWIDTH_COMMENTDATE : ReadIntValue(appKey, REG_VALUE_HEADERWIDTH_COMMENT_DATE, DEFAULT_HEADERWIDTH_COMMENTDATE);
                    iComments_HeaderWidth_CommentText = bResetLayout ? DEFAULT_HEADERWIDTH_COMMENTTEXT : ReadIntValue(appKey, REG_VALUE_HEADERWIDTH_COMMENT_TEXT, DEFAULT_HEADERWIDTH_COMMENTTEXT);
                    iComments_HeaderWidth_CommentAuthor = bResetLayout ? DEFAULT_HEADERWIDTH_COMMENTAUTHOR : ReadIntValue(appKey, REG_VALUE_HEADERWIDTH_COMMENT_AUTHOR, DEFAULT_HEADERWIDTH_COMMENTAUTHOR);
                }
            }
            catch (Exception ex)
            {
                // Failures are shown to the user and not rethrown, so callers keep running with
                // whatever settings were loaded.
                Util.ShowError(ex);
            }
        }

        private static string ReadStringValue(object appKey, object sKey, string defaultValue = "")
        {
            string sRet = defaultValue;

            // A missing value yields null, and the caller's default is returned unchanged. A
            // failure of the GetValue call itself is not caught here and propagates to the caller.
            object regKeyValue = ((RegistryKey)appKey).GetValue((string)sKey, null);

            if (regKeyValue != null)
            {
                try
                {
                    sRet = regKeyValue.ToString();
                }
                catch(Exception ex)
                {
                    Util.ShowError(ex);
                }
            }

            return sRet;
        }
        private static int ReadIntValue(object appKey, object sKey, int defaultValue = 0)
        {
            int iRet = defaultValue;

            object regKeyValue = ((RegistryKey)appKey).GetValue((string)sKey, null);

            if (regKeyValue != null)
            {
                try
                {
                    // The unboxing cast succeeds only for a value stored as a 32-bit integer. A
                    // value stored as text, such as "5", throws here, the error is shown and the
                    // default is returned.
                    iRet = (int)regKeyValue;
                }
                catch(Exception ex)
                {
                    Util.ShowError(ex);
                }
            }

            return iRet;
        }

        //MRU
        private static void LoadRecentFiles(object _settings)
        {
            bool bNoMore;
            int ind;
            string s;

            MruList.Clear();

            // Entries are named prefix plus localized name plus 1..MAX_MRU. Reading stops at the
            // first empty or missing entry. If entries 1 and 2 exist and 3 is missing, the list
            // holds two items and entry 4 is never read.
            for (bNoMore = false, ind = 0; ind < MAX_MRU && bNoMore == false; ++ind)
            {
                s = ReadStringValue(_settings, sApplicationPrefixSettings + (string)GetLocalizedString(82856) + (ind + 1).ToString(), "");
                if (s == "")
                    bNoMore = true;
                else
                    MruList.Add(s);
            }
        }

        //CONNECTIVITY
        private static void LoadConnectMrus(object _settings)
        {
            bool bNoMore;
            int ind;
            string s;

            MRUs_Connect.Clear();

            for (bNoMore = false, ind = 0; ind < MAX_MRU_CONNECT && bNoMore == false; ++ind)
            {
                // The same stop-at-first-gap rule applies, capped at MAX_MRU_CONNECT entries. Each
                // found value becomes a ConnectMru with only sService set.
                s = ReadStringValue(_settings, sApplicationPrefixSettings + (string)GetLocalizedString(82866) + (ind + 1).ToString(), "");
                if (s == "")
                {
                    bNoMore = true;
                }
                else
                {
                    ConnectMru r = new ConnectMru();
                    r.sService = s;

                    MRUs_Connect.Add(r);
                }
            }
        }
    }
}
