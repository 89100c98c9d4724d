/*
 * Holds the plug-in's process-wide settings and user-interface text as static fields of one
 * internal partial class. The fields cover registry key and value names for stored preferences,
 * paths under the per-user application-data folder, numeric limits and defaults, the current
 * filter state, and a large set of display strings. All but a few fields get their value from an
 * initializer, so the values are computed once, in declaration order, the first time any member of
 * AppConfiguration is touched; const fields are compile-time values instead. Many initializers
 * call GetString, GetLocalizedString or BFGetLanguageString, so each such field keeps its first
 * result unless code assigns it again. If any initializer throws, the type stays unusable for the
 * rest of the process.
 */
using BCF_Manager;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataModels;

namespace App.Configuration
{
    internal partial class AppConfiguration
    {
        /// <summary>
        /// This is the first initializer in the declaration, so GetAppToken runs before any other
        /// field here has its value. If it throws, type initialization fails and every later access
        /// to AppConfiguration raises TypeInitializationException. If the call already returns
        /// string, the cast does nothing. Otherwise a non-string result throws
        /// InvalidCastException, while null passes through the cast unchanged.
        /// </summary>
        public static string sWSToken = (string)GetAppToken();

        /// <summary>
        /// These are registry subkey paths, relative to whatever hive the reading code opens. The
        /// first holds the same text as the private REG_KEY1 further down, so both address one key.
        /// The second adds one word, which makes it a different sibling key rather than a subkey of
        /// the first.
        /// </summary>
        public static string sApplicationPrefixApplication = @"Software\ICT\BCF Manager";
        public static string sApplicationPrefixSettings = @"Software\ICT\BCF Manager Client";
        /// <summary>
        /// Because the field is readonly, the path is fixed once type initialization has run.
        /// Environment.GetEnvironmentVariable returns null when APPDATA is unset, and string
        /// concatenation treats null as empty. The result is then a path that starts with a
        /// backslash and resolves against the current drive's root. The file name is part of the
        /// literal, so pointing at another settings file means editing this string.
        /// </summary>
        public static readonly string PersistentSettingsPath = Environment.GetEnvironmentVariable("APPDATA") + "\\ICT\\BCF Manager\\BCF_Manager_persistent_settings7.txt";

        /// <summary>
        /// Both values are copied from AppMetadata.VersionInfo during type initialization. Each
        /// field holds the string reference it had at that moment, so a later assignment to the
        /// source fields does not show up here.
        /// </summary>
        public static string sDisplayVersion = AppMetadata.VersionInfo.sDisplayVersion;
        public static string sDisplayCopyRight = AppMetadata.VersionInfo.sDisplayCopyRight;

        /// <summary>
        /// This is the Unix epoch, marked as UTC so that ToLocalTime converts it and
        /// ToUniversalTime leaves it unshifted. Adding seconds gives UTC instants; for example,
        /// Epoch.AddSeconds(86400) is exactly one day later. readonly stops callers from replacing
        /// the field, and since DateTime is a value type, callers only ever get copies.
        /// </summary>
        public static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static bool bMandatoryStarCloserToLabel = false;

        /// <summary>
        /// mDataModel has no initializer and so starts null, like issueFilterView just below. Any
        /// code that reads either before an assignment must handle null.
        /// </summary>
        public static DataModel mDataModel;

        public static BCF_Manager.IssueFilterView issueFilterView = null;

        /// <summary>
        /// sLastStartedVersion starts as an empty string, not null, so comparisons and string
        /// methods work on it before anything is stored. REG_VALUE_LAST_STARTED_VERSION is a
        /// registry value name and is private to AppConfiguration.
        /// </summary>
        static private string sLastStartedVersion = "";
        static private string REG_VALUE_LAST_STARTED_VERSION = "LastStartedVersion";

        /// <summary>
        /// The value is computed once through GetLocalizedString during type initialization. The
        /// number is an opaque argument; the field holds whatever the call returns, and a null
        /// result stays null because the cast does not convert it.
        /// </summary>
        static private string sStartedVersionExpected = (string)GetLocalizedString(42146);
        // BIMcollab : alterations in text need to take place in the WS too.
        public static string TEXT_EMPTY_BIMCOLLAB_ADDRESS = "Please fill in a valid server address with https or http";
        /// <summary>
        /// Public web addresses for help, licence and account pages, stored as ordinary mutable
        /// strings rather than const. Every reader fetches the current field value, so reassigning
        /// one at run time changes what all later readers get.
        /// </summary>
        public static string TEXT_WEBSITE_LIC1 = "www.bimcollab.com";
        public static string TEXT_WEBSITE_HELP = "https://support.bimcollab.com";
        public static string TEXT_WEBSITE_HELP_ONLINE_OFFLINE = "https://helpcenter.bimcollab.com/nl/hc/bimcollab-bcf-manager-advanced/streams/voor-ontwikkelaars/revit-plugin/aan-de-slag/wat-is-het-verschil-tussen-offline-en-online-mode";
        public static string TEXT_JOIN_BIMCOLLAB_CREATE_ACCOUNT = "Create account";
        public static string TEXT_URL_BIMCOLLAB_COM = "https://app0-eu.bimcollab.com";
        /// <summary>
        /// This is a path-and-query fragment with no scheme or host. It only forms a usable address
        /// when appended to a base such as BIMCOLLAB_URL, and the base must not end with a slash if
        /// a double slash is to be avoided.
        /// </summary>
        public static string TEXT_BIMCOLLAB_FORGOT_PASSWORD = "/auth?modalid=reset";

        public static string TEXT_NOT_CONNECTED_MESSAGE_FROM_DM = "Accessing server failed.";

        public static string TEXT_URL_NEWVERSION_INFO_ZOOM = "https://www.bimcollab.com/release/bcf-manager-relnotes";
        /// <summary>
        /// Both release-note fields hold the same text but are separate fields, so changing one at
        /// run time leaves the other unchanged.
        /// </summary>
        public static string TEXT_URL_NEWVERSION_INFO_BCFM = "https://www.bimcollab.com/release/bcf-manager-relnotes";
        public static string BIMCOLLAB_INSTALLER = "https://app0-eu.bimcollab.com/auth?modalid=downloadBCFManager";

        /// <summary>
        /// sViewSetting and sMinimizedState are filled through GetLocalizedString during type
        /// initialization, while sLinkObjects starts as an empty string.
        /// </summary>
        public static string sViewSetting = (string)GetLocalizedString(42742);
        public static string sMinimizedState = (string)GetLocalizedString(18512);
        public static string sLinkObjects = "";

        /// <summary>
        /// WINDOWS_LF is carriage return (13) followed by line feed (10), the same text as "\r\n".
        /// NORMAL_LF holds only the carriage return (13). Splitting or joining text with NORMAL_LF
        /// leaves any line feeds in place, so code must choose the field that fits the text it
        /// handles.
        /// </summary>
        public static string WINDOWS_LF = char.ConvertFromUtf32(13) + char.ConvertFromUtf32(10);
        public static string NORMAL_LF = char.ConvertFromUtf32(13);

        /// <summary>
        /// These toggles start with fixed values. Sorting starts descending (false) and saving only
        /// the selection starts off, while bAskSaveManyComponents starts on.
        /// </summary>
        public static bool bSortAscending = false;

        public static bool bSaveSelected = false;
        public static bool bAskSaveManyComponents = true;

        /// <summary>
        /// Every stored position and size starts at 0. A position of 0,0 is the top-left corner of
        /// the primary screen, and a 0 by 0 zoom-window size is what a restore sees before any size
        /// has been stored.
        /// </summary>
        public static int iMainScreenPosX = 0;
        public static int iMainScreenPosY = 0;

        public static int iZoomScreenPosX = 0;
        public static int iZoomScreenPosY = 0;
        public static int iZoomScreenSizeX = 0;
        public static int iZoomScreenSizeY = 0;

        /// <summary>
        /// iTileSize starts at 1, while the three presets rise as 125 &lt; 150 &lt; 234.
        /// DEFAULT_TILESIZE further down is 200 and equals none of the presets.
        /// </summary>
        public static int iTileSize = 1;
        public static int iTileSizeSmall = 125;
        public static int iTileSizeMedium = 150;
        public static int iTileSizeLarge = 234;

        /// <summary>
        /// These are count thresholds, all signed int. The warn limit (5000) is below the upper
        /// limit (25000), so a count such as 8000 falls between them.
        /// uiNrComponentsToZoomToAskQuestion also holds 25000 but is a separate field, so changing
        /// one leaves the other alone.
        /// </summary>
        public static int uiNrComponentsToSaveWarnLimit = 5000;
        public static int uiNrComponentsToSaveUpperLimit = 25000;
        public static int uiNrComponentsToZoomToAskQuestion = 25000;
        public static int uiNrMaxComponentsToShowInList = 10000;
        /// <summary>
        /// The existing note covers uiMaxNrComponentCount. It is ten times smaller than
        /// uiNrMaxComponentsToShowInList (1000 against 10000), so the two limits are independent
        /// and not derived from each other.
        /// </summary>
        public static int uiMaxNrComponentCount = 1000; //to limit amount of ids in gui-model lists

        /// <summary>
        /// These are const, so each is a compile-time value that can serve as a switch case label.
        /// favoritesSetNone is -1 and the three colours are 0, 1 and 2, so the colours work as
        /// zero-based indexes while -1 lies outside any valid index. iFilterFavoriteIdx near the
        /// end of the class starts at favoritesSetNone.
        /// </summary>
        public const int favoritesSetNone = -1;
        public const int favoritesSetRed = 0;
        public const int favoritesSetYellow = 1;
        public const int favoritesSetGreen = 2;

        /// <summary>
        /// The host API's progress object is null until something assigns it, so every reader has
        /// to check for null before calling into it.
        /// </summary>
        public static Autodesk.Navisworks.Api.Progress progress = null;
        public static bool optimizeViewpoint;                             // decides whether to generate snapshot of viewpoint to minimize the viewpoint
        /// <summary>
        /// optimizeViewpoint above has no initializer and so starts false, the default for bool.
        /// tooLargeViewpoints is a counter that starts at 0. iMaxTryElementCategoryCount is a long
        /// holding 350, so comparing it with an int count widens the int without overflow.
        /// </summary>
        public static int tooLargeViewpoints = 0;
        public static long iMaxTryElementCategoryCount = 350;

        public static bool saveComponentColorSV = false;                // zoom to colored components too
        /// <summary>
        /// Display toggles with fixed start values: appending the test name and the folder name to
        /// titles and showing component colour start on, while saving component colour and robot
        /// mode start off.
        /// </summary>
        public static bool appendTestnameToTitle = true;
        public static bool appendFoldernameToTitle = true;
        public static bool showComponentColor = true;
        public static bool saveComponentColor = false;
        public static bool robotModeActive = false;

        private static bool _isAutoSyncEnabled = false;              // Auto syncing enabled by default?

        public static bool _isTileView=false;

        /// <summary>
        /// These are the start values for the zoom and capture choices. A stored integer turned
        /// back into ZoomToMode or ViewpointCaptureMode by a cast is accepted even when no member
        /// has that number, so any code that restores these values has to check them with
        /// Enum.IsDefined or an equivalent.
        /// </summary>
        public static BCF_Manager.ZoomToMode zoomToMode = ZoomToMode.FullZoom;
        public static BCF_Manager.ViewpointCaptureMode viewpointCaptureMode = ViewpointCaptureMode.OpenImage;

        /// <summary>
        /// Both values are computed once during type initialization. A language chosen later does
        /// not change them unless code assigns them again, which is consistent with the restart
        /// notices further down.
        /// </summary>
        public static string sLanguage = (string)GetLocalizedString(12462);
        public static string sLanguagePath = (string)GetLanguageFilesFolder();

        public static bool bKeepProjectionMode = false;
        public static bool bAllowStatisticsTracking = true;

        /// <summary>
        /// The field starts as string.Empty rather than null, so string methods work on it until
        /// someone assigns null.
        /// </summary>
        public static string sLastDirectoryUsed = string.Empty;

        public static bool bClashCreateComments = true;
        /// <summary>
        /// Clash-based issue creation starts with both comments and viewpoints enabled.
        /// </summary>
        public static bool bClashCreateViewpoints = true;

        /// <summary>
        /// Neither field has an initializer, so both flags start false, the bool default.
        /// </summary>
        public static bool bSaveCameraAndSectionPlanesOnly;
        public static bool bSaveSnapshotOnly;

        /// <summary>
        /// User details start as empty strings, not null, so concatenating or measuring them is
        /// fine before they are filled.
        /// </summary>
        public static string sFirstName = "";
        public static string sLastName = "";
        public static string sRole = "";

        public static string runningApp = (string)GetApplicationName();     // RVT, NWD, NWC

        /// <summary>
        /// This initializer reads runningApp, so it must stay below that field's declaration.
        /// Initializers in one declaration run top to bottom, and placed above it this call would
        /// receive null. Environment.SpecialFolder.ApplicationData is the per-user roaming folder,
        /// so each Windows user gets a separate location.
        /// </summary>
        public static string sUnzipPath = (string)ConcatThreeStrings(GetSpecialFolderPath(Environment.SpecialFolder.ApplicationData), GetLocalizedString(42770), runningApp);
        /// <summary>
        /// It uses the same roaming base folder as sUnzipPath but joins only two parts and does not
        /// include runningApp.
        /// </summary>
        public static string sSnapshotTempPath = (string)ConcatStrings(GetSpecialFolderPath(Environment.SpecialFolder.ApplicationData), GetLocalizedString(42812));
        /// <summary>
        /// Swaps the executing assembly's file name in Location for the XML name, giving a sibling
        /// path. For example, "...\Plugins\Addin.dll" becomes
        /// "...\Plugins\Cyrovel.Navisworks.Licensing.xml". This requires the assembly to be loaded
        /// from a file. With an empty Location, Replace receives an empty search string and throws
        /// ArgumentException, which fails type initialization.
        /// </summary>
        public static string sLicensefilePath = System.Reflection.Assembly.GetExecutingAssembly().Location.Replace(System.IO.Path.GetFileName(System.Reflection.Assembly.GetExecutingAssembly().Location), @"Cyrovel.Navisworks.Licensing.xml");
        /// <summary>
        /// This is built the same way as sLicensefilePath, giving a sibling executable path in the
        /// folder the assembly was loaded from. String.Replace rewrites every occurrence of the
        /// file name, so a folder whose name contains that exact text is rewritten as well.
        /// </summary>
        public static string sLicenseManagerPath = System.Reflection.Assembly.GetExecutingAssembly().Location.Replace(System.IO.Path.GetFileName(System.Reflection.Assembly.GetExecutingAssembly().Location), @"Cyrovel.Navisworks.LicenseManager.exe");
        /// <summary>
        /// Unlike the two sibling paths, this one points into the Windows system folder returned by
        /// Environment.GetFolderPath(SpecialFolder.System). Path.Combine adds the separator between
        /// the folder and the name.
        /// </summary>
        public static string sLicenseModulePathSys32 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), @"Cyrovel.Navisworks.LicenseModule.exe");

        /// <summary>
        /// This is a four-part location under the roaming application-data folder. The third part
        /// comes from RelayValue(GetRegistryPrefix()), so the resulting folder changes whenever
        /// that prefix changes.
        /// </summary>
        public static string customLanguagePath = (string)ConcatFourStrings(GetSpecialFolderPath(Environment.SpecialFolder.ApplicationData), GetLocalizedString(43006), RelayValue(GetRegistryPrefix()), GetLocalizedString(16964));

        /// <summary>
        /// Settings for the recent-files list: MAX_MRU holds 8 and MRU_TEXT_WIDTH holds 48. MruList
        /// starts as an empty list, not null, so callers can add entries straight away.
        /// </summary>
        public static int MAX_MRU = 8;
        public static int MRU_TEXT_WIDTH = 48;
        /// <summary>
        /// unchecked allows the constant conversion of uint.MaxValue (4294967295, all 32 bits set)
        /// to int, which would otherwise be a compile error. Read as int, those bits are -1. The
        /// select-all marker therefore equals iLastTestSelected's start value and favoritesSetNone,
        /// and code that compares indexes must tell these cases apart by context.
        /// </summary>
        public static int CLASH_TEST_SELECT_ALL_INDEX = unchecked((int)uint.MaxValue);
        public static List<string> MruList = new List<string>();

        /// <summary>
        /// lastAssignedToId is unsigned and starts at 0. iLastTestSelected starts at -1, outside
        /// any zero-based index.
        /// </summary>
        public static uint lastAssignedToId = 0;
        public static int iLastTestSelected = -1;

        public static string activationEmail = string.Empty;

        // Zoom alert
        public static List<ZoomMessage> lZoomMessages = new List<ZoomMessage>();
        /// <summary>
        /// Recent projects are capped by MAX_MRU_PROJECT (5) and recent connections by
        /// MAX_MRU_CONNECT (3), and both lists start empty. piCurrent is set to default, which is
        /// null if CurrentProjectEntry is a class or an all-default value if it is a struct.
        /// </summary>
        public static int MAX_MRU_PROJECT = 5;
        public static List<CurrentProjectEntry> MRUs_Project = new List<CurrentProjectEntry>();
        public static CurrentProjectEntry piCurrent = default;
        public static bool bSaveToProjectMRU = false;

        public static int MAX_MRU_CONNECT = 3;
        public static List<ConnectMru> MRUs_Connect = new List<ConnectMru>();

        /// <summary>
        /// The open project and space identifiers start as empty strings. An empty string differs
        /// from null, so a check against string.Empty alone will not catch a null that is assigned
        /// later.
        /// </summary>
        public static string sCurrentProjectGuid = "";
        public static string sCurrentSpace = "";

        /// <summary>
        /// This uses the same APPDATA-based folder as PersistentSettingsPath and behaves the same
        /// way when the variable is unset. It is not readonly, so code can redirect it at run time.
        /// </summary>
        public static string FILE_SNAPSHOT = Environment.GetEnvironmentVariable("APPDATA") + "\\ICT\\BCF Manager\\snapshot_temp.png";

        /// <summary>
        /// These are private registry key paths. REG_KEY_BCF and REG_KEY_BIMCOLLAB sit one level
        /// below REG_KEY1. Because they are private, only code inside AppConfiguration can reach
        /// them.
        /// </summary>
        private static string REG_KEY1 = @"Software\ICT\BCF Manager";
        private static string REG_KEY_BCF = @"Software\ICT\BCF Manager\BCF_Open";
        private static string REG_KEY_BIMCOLLAB = @"Software\ICT\BCF Manager\Bimcollab_Connect";
        /// <summary>
        /// These are registry value names. Each is only a name under a key; the stored type
        /// (string, DWORD, multi-string) depends on the code that writes it. Renaming one means a
        /// value saved under the old name is no longer found.
        /// </summary>
        private static string REG_VALUE1 = "MRU";
        private static string REG_VALUE2 = "MRU_PROJECT";
        private static string REG_VALUE3 = "MRU_CONNECT";
        private static string REG_VALUE4 = "TEXT_WIDTH";
        private static string REG_VALUE5 = "LAST_ASSIGN_TO_ID";
        private static string REG_VALUE6 = "LAST_TEST_SELECTED";
        private static string REG_VALUE7 = "UserEmail";
        private static string REG_VALUE8 = "UserFirstName";
        private static string REG_VALUE9 = "UserLastName";
        private static string REG_VALUE10 = "UserRole";

        private static string REG_VALUE11 = "TILE_SIZE";

        private static string REG_VALUE12 = "ZOOM_MODE";
        private static string REG_VALUE013 = "VP_CAPTURE_MODE";
        private static string REG_VALUE14 = "WS_SYNC";
        private static string REG_VALUE15 = "LANGUAGE";
        private static string REG_VALUE16 = "VIEW_SETTING";
        private static string REG_VALUE17 = "MINIMIZED_STATE";
        private static string REG_VALUE18 = "LINK_OBJECTS";
        private static string REG_VALUE19 = "SORT_ASCENDING";
        private static string REG_VALUE20 = "SAVE_SELECTED";
        private static string REG_VALUE21 = "ASK_SAVE_MANY";
        private static string REG_VALUE22 = "KEEP_PROJECTION_MODE";
        private static string REG_VALUE23 = "ALLOW_STAT_TRACKING";
        private static string REG_VALUE24 = "MRU_LAST_DIR";
        private static string REG_VALUE25 = "MAIN_WINDOW_POS_X";
        private static string REG_VALUE26 = "MAIN_WINDOW_POS_Y";

        private static string REG_VALUE28 = "ZOOM_WINDOW_POS_X";
        private static string REG_VALUE29 = "ZOOM_WINDOW_POS_Y";
        private static string REG_VALUE30 = "ZOOM_WINDOW_SIZE_X";
        private static string REG_VALUE31 = "ZOOM_WINDOW_SIZE_Y";

        private static string REG_VALUE32 = "SNAPSHOT_ONLY";
        private static string REG_VALUE33 = "CAM_SECTPLANE_ONLY";
        private static string REG_VALUE34 = "ISSUE_CREATION_COMMENT";
        private static string REG_VALUE35 = "ISSUE_CREATION_VIEWPOINT";

        /// <summary>
        /// These names are spelled out instead of numbered. They are used like the REG_VALUE fields
        /// above, and changing the text leaves data stored under the old name behind.
        /// </summary>
        private static string REG_VALUE_COLOR_ENABLED = "COLOR_OVERRIDE_ENABLED";
        private static string REG_VALUE_AUTO_SYNC_ENABLED = "AUTO_SYNC_ENABLED";

        /// <summary>
        /// The proxy server, name and password start null, not empty, so code has to test for null
        /// before using them. The port starts at 80, the default HTTP port, and both enable flags
        /// start false.
        /// </summary>
        public static string sProxyServer = null;
        public static int iProxyPort = 80;

        public static string sProxyName = null;
        public static string sProxyPass = null;

        public static bool bProxyEnabled = false;
        public static bool bProxyUse = false;

        // Proxy registry
        private static string REG_VALUE_PROXY_SERVER = "PROXY_URL";
        private static string REG_VALUE_PROXY_PORT = "PROXY_PORT";
        private static string REG_VALUE_PROXY_NAME = "PROXY_NAME";
        private static string REG_VALUE_PROXY_PASS = "PROXY_PASS";
        private static string REG_VALUE_PROXY_ENABLED = "PROXY_ENABLED";

        private static string REG_VALUE_ZOOM_TO_MODE = "ZOOM_TO_MODE";
        /// <summary>
        /// REG_VALUE_VPCAPTURE_MODE holds the same text as REG_VALUE013 above, so under one key
        /// both read and write a single registry entry. REG_VALUE12 ("ZOOM_MODE") and
        /// REG_VALUE_ZOOM_TO_MODE ("ZOOM_TO_MODE") are different names and address different
        /// entries.
        /// </summary>
        private static string REG_VALUE_VPCAPTURE_MODE = "VP_CAPTURE_MODE";

        /// <summary>
        /// The reference main-window size is 900 by 600, the same numbers that the live fields
        /// iMainWindowWidth and iMainWindowHeight start with.
        /// </summary>
        public static int DEFAULT_MAIN_WINDOW_WIDTH = 900;
        public static int DEFAULT_MAIN_WINDOW_HEIGHT = 600;

        /// <summary>
        /// These are the default column widths for the issue and comment grids. They differ from
        /// the start values of the live width fields further down; for example, the issue index is
        /// 48 here and 60 there, and the date is 84 here and 110 there. The two sets are therefore
        /// not interchangeable.
        /// </summary>
        public static int DEFAULT_HEADERWIDTH_ISSUEINDEX = 48;
        public static int DEFAULT_HEADERWIDTH_DATE = 84;
        public static int DEFAULT_HEADERWIDTH_TITLE = 109;
        public static int DEFAULT_HEADERWIDTH_ASSIGNED = 88;
        public static int DEFAULT_HEADERWIDTH_STATUS = 52;
        public static int DEFAULT_HEADERWIDTH_FAVORITES = 41;
        public static int DEFAULT_HEADERWIDTH_TOPUBLISH = 44;
        public static int DEFAULT_HEADERWIDTH_AUTHOR = 88;
        public static int DEFAULT_HEADERWIDTH_COMMENTDATE = 84;
        public static int DEFAULT_HEADERWIDTH_COMMENTTEXT = 128;
        public static int DEFAULT_HEADERWIDTH_COMMENTAUTHOR = 88;

        /// <summary>
        /// This copies the value of TEXT_URL_BIMCOLLAB_COM during initialization, which only works
        /// because that field is declared earlier. Afterwards the two are separate fields, and
        /// assigning one does not change the other.
        /// </summary>
        public static string BIMCOLLAB_URL = TEXT_URL_BIMCOLLAB_COM;

        // Issues
        public static readonly string ISSUE_COLUMNNAME_NR = "_TEXT2Chars";
        /// <summary>
        /// These are internal column keys. They are readonly, so they cannot be reassigned, and
        /// they never pass through a language lookup. Several look nothing like their display text:
        /// the number column is _TEXT2Chars, the title _TEXT1Chars, approval _User and to-publish
        /// _Changed. Anything keyed by these strings stops matching if one is edited.
        /// </summary>
        public static readonly string ISSUE_COLUMNNAME_MODIFIEDON = "_Date_modified";
        public static readonly string ISSUE_COLUMNNAME_TITLE = "_TEXT1Chars";
        public static readonly string ISSUE_COLUMNNAME_ASSIGNEDTO = "_Assigned_to";
        public static readonly string ISSUE_COLUMNNAME_STATUS = "_Status";
        public static readonly string ISSUE_COLUMNNAME_AUTHOR = "_Author";
        public static readonly string ISSUE_COLUMNNAME_AREA = "_Area_name";
        public static readonly string ISSUE_COLUMNNAME_TYPE = "_Type";
        public static readonly string ISSUE_COLUMNNAME_LABELS = "_Label_list";
        public static readonly string ISSUE_COLUMNNAME_MILESTONE = "_Milestone";
        public static readonly string ISSUE_COLUMNNAME_DEADLINE = "_Deadline";
        public static readonly string ISSUE_COLUMNNAME_PRIORITY = "_Priority";
        public static readonly string ISSUE_COLUMNNAME_VISIBLEFOR = "_Visibility";
        public static readonly string ISSUE_COLUMNNAME_APPROVAL = "_User";
        public static readonly string ISSUE_COLUMNNAME_CUSTOMSELECT1 = "_Custom_select_1";
        public static readonly string ISSUE_COLUMNNAME_CUSTOMSELECT2 = "_Custom_select_2";
        public static readonly string ISSUE_COLUMNNAME_FAVORITES = "_Favorites";
        public static readonly string ISSUE_COLUMNNAME_TOPUBLISH = "_Changed";
        public static readonly string ISSUE_COLUMNNAME_INDEX = "_BIMcollab_index";
        /// <summary>
        /// This key is different from ISSUE_COLUMNNAME_DEADLINE. Keeping the two strings different
        /// keeps them apart wherever both are looked up.
        /// </summary>
        public static readonly string ISSUE_SORT_COLUMNNAME_DEADLINE = "_Deadline_Incl_Inclusive";

        // License
        public static string FILENAME_LICENSE_CHECKER = PCProtect.PCProtection.sLicenseFilename;
        /// <summary>
        /// The path depends on FILENAME_LICENSE_CHECKER just above, which is copied from
        /// PCProtect.PCProtection, so declaration order matters here just as it does for
        /// sUnzipPath. It uses the same APPDATA-based folder as PersistentSettingsPath and behaves
        /// the same way when APPDATA is unset.
        /// </summary>
        public static string LICENSE_KEY = Environment.GetEnvironmentVariable("APPDATA") + "\\ICT\\BCF Manager\\" + FILENAME_LICENSE_CHECKER;
        public static int LICENSE_VERSION_MINIMUM = 50000;
        public static DateTime LICENSE_END_DATE = new DateTime(2021, 3, 26);

        /// <summary>
        /// "d" is a one-character standard format. DateTime.ToString("d") uses the current
        /// culture's short date pattern, so the text differs between machines with different
        /// regional settings.
        /// </summary>
        public static string DATE_CURRENT_CULTURE_FORMAT = "d";

        /// <summary>
        /// In these custom patterns, MM means month and mm means minutes, and HH gives a 24-hour
        /// clock. T is not a custom specifier, so it is copied literally between date and time,
        /// while a lowercase t would insert the first letter of the AM/PM designator.
        /// DATETIME_DMY_FORMAT writes year, month, day, T and then the time; DATETIME_YMD_FORMAT
        /// does the same with a space instead of T.
        /// </summary>
        public static string DATE_DMY_FORMAT = "dd-MM-yyyy";
        public static string DATETIME_DMY_FORMAT = "yyyy-MM-ddTHH:mm:ss";
        public static string DATETIME_YMD_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public static string NO_DEADLINE = "N/A";

        /// <summary>
        /// The string is 22 characters long, the same length as an IFC compressed GlobalId.
        /// </summary>
        public static string EMPTY_IFC_GUID = "0000000000000000000000";

        /// <summary>
        /// These values come from GetLocalizedString. The TEXT_COMPONENT_OPTION fields further down
        /// hold the same option words through GetString, so the two sets can differ if the two
        /// calls return different text.
        /// </summary>
        public static string COMPONENT_OPTION_VISIBLE = (string)GetLocalizedString(32932);
        public static string COMPONENT_OPTION_HIDDEN = (string)GetLocalizedString(44566);
        public static string COMPONENT_OPTION_AUTO = (string)GetLocalizedString(44582);
        public static string COMPONENT_OPTION_SELECTED = (string)GetLocalizedString(32950);
        public static string COMPONENT_OPTION_NONE = (string)GetLocalizedString(38970);

        /// <summary>
        /// These are const strings fixed at compile time. Unlike the GetString fields, they are the
        /// same in every language and cannot be reassigned at run time.
        /// </summary>
        public const string TEXT_BCF_PERSPECTIVE = "Perspective";
        public const string TEXT_BCF_ORTHOGONAL = "Orthogonal";

        // Used in tile
        public const string TEXT_BCF_DRAWING = "Drawing";

        public const string GUI_BIMCOLLAB = "BIMcollab";

        /// <summary>
        /// These are fixed const messages about language loading and need no call to produce text.
        /// The two SELECTED_LANGUAGE pieces go around a language name: piece 1 ends with an opening
        /// quote and piece 2 starts with the closing quote. For example, piece1 + "de" + piece2
        /// gives the name in quotes, a newline and the switch notice.
        /// </summary>
        public const string TEXT_NO_LANGUAGES_INSTALLED = "There are no languages installed.";
        public const string TEXT_COULD_NOT_LOAD_LANGUAGE = "Could not load language";
        public const string TEXT_SELECTED_LANGUAGE_NOT_INSTALLED1 = "Could not load language file for '";
        public const string TEXT_SELECTED_LANGUAGE_NOT_INSTALLED2 = "'.\nSwitching to English.";
        public const string TEXT_LANGUAGES_NOT_INSTALLED = "Could not load language files.\nPlease reinstall the BCF Manager";
        public const string TEXT_LANGUAGES_NOT_INSTALLED_UC = "Could not load BCF Manager language files.\nPlease reinstall the application";

        public static string UNASSIGNED = "Unassigned";

        public static int DEFAULT_TILESIZE = 200;

        public const string GUI_BIMCOLLAB_BCF_MANAGER = "BIMcollab BCF Manager";
        public const string GUI_BIMCOLLAB_IDS_PALETTE = "BIMcollab IDS specifications palette";

        public static string TEXT_UNZIP_FOLDER_CANNOT_BE_REMOVED = "Failed to delete BCF unzip folder";

        public const string GUI_BCF_MANAGER = "BCF Manager";

        // ====================================================================
        public static int iMainWindowWidth = 900;
        /// <summary>
        /// The live main-window size starts at the same 900 by 600 as the DEFAULT_ fields above.
        /// </summary>
        public static int iMainWindowHeight = 600;

        /// <summary>
        /// These registry value names are descriptive rather than numbered. Each is looked up by
        /// its exact text, so the order of the declarations does not matter, but the spelling does.
        /// </summary>
        static private string REG_VALUE_WINDOW_WIDTH = "Mainwindow_width";
        static private string REG_VALUE_WINDOW_HEIGHT = "Mainwindow_height";

        // Headers
        public static int iDgvIssues_HeaderWidth_IssueIndex = 60;
        public static int iDgvIssues_HeaderWidth_Date = 110;
        public static int iDgvIssues_HeaderWidth_Title = 120;
        public static int iDgvIssues_HeaderWidth_Assigned = 90;
        public static int iDgvIssues_HeaderWidth_Status = 65;
        public static int iDgvIssues_HeaderWidth_Favorites = 40;
        public static int iDgvIssues_HeaderWidth_ToPublish = 65;
        public static int iDgvIssues_HeaderWidth_Author = 90;

        /// <summary>
        /// There is one value name for each issue-grid width field above. The order of the
        /// declarations (Status before Assigned) has no effect, because each value is addressed by
        /// its name.
        /// </summary>
        static private string REG_VALUE_HEADERWIDTH_ISSUEINDEX = "Issue_header_width_Issue_Index";
        static private string REG_VALUE_HEADERWIDTH_DATE = "Issue_header_width_Date";
        static private string REG_VALUE_HEADERWIDTH_TITLE = "Issue_header_width_Title";
        static private string REG_VALUE_HEADERWIDTH_STATUS = "Issue_header_width_Status";
        static private string REG_VALUE_HEADERWIDTH_ASSIGNED = "Issue_header_width_Assigned";
        static private string REG_VALUE_HEADERWIDTH_FAVORITES = "Issue_header_width_Favorites";
        static private string REG_VALUE_HEADERWIDTH_TOPUBLISH = "Issue_header_width_Topublish";
        static private string REG_VALUE_HEADERWIDTH_AUTHOR = "Issue_header_width_Author";

        public static int iComments_HeaderWidth_CommentDate = 110;
        public static int iComments_HeaderWidth_CommentText = 120;
        public static int iComments_HeaderWidth_CommentAuthor = 90;

        static private string REG_VALUE_HEADERWIDTH_COMMENT_DATE = "Comment_header_width_CommentDate";
        static private string REG_VALUE_HEADERWIDTH_COMMENT_TEXT = "Comment_header_width_CommentText";
        static private string REG_VALUE_HEADERWIDTH_COMMENT_AUTHOR = "Comment_header_width_CommentAuthor";

        /// <summary>
        /// This is a format string. string.Format with one argument puts the reason in place of
        /// {0}, after a blank line formed by two \r\n pairs. It is a plain literal and does not
        /// pass through GetString.
        /// </summary>
        public static string TEXT_SETTINGS_EMPTY_USERNAME = "Retrieving user information failed\r\n\r\nReason: {0}";
        public static string TEXT_QUOTE = "'";

        public static string TEXT_NO_3D_CAMERA = "3D camera not found.";
        public static string TEXT_2D_CANT_ZOOM = "Can't zoom to components in a 2D view.";
        public static string TEXT_SELECT_PROJECT = "Select a project.";

        /// <summary>
        /// GUI_EDIT is a parenthesized literal rather than a GetString call, so it holds "Edit" in
        /// every language; the next four fields do go through GetString.
        /// </summary>
        public static string GUI_EDIT = ("Edit");
        public static string GUI_EDIT_COMMENT = GetString("Edit comment");
        public static string GUI_VIEW_COMMENT = GetString("View comment");
        public static string GUI_ADD_COMMENT = GetString("Add comment");
        public static string TEXT_NO_COMMENT = GetString("No comment selected.");

        public static string GUI_VIEW_IDS = GetString("View IDS specifications");

        /// <summary>
        /// The status words are plain literals. ST_ACTIVE and its siblings start as string.Empty
        /// and hold nothing until code assigns them.
        /// </summary>
        public static string STATUS_ACTIVE = "Active";
        public static string STATUS_RESOLVED = "Resolved";
        public static string STATUS_CLOSED = "Closed";

        public static string ST_ACTIVE = String.Empty;
        public static string ST_CLOSED = String.Empty;
        public static string ST_RESOLVED = String.Empty;
        public static string ST_APPROVED = String.Empty;

        // Filter info texts

        public static string TEXT_FILTERINFO_OR = GetString("or");

        /// <summary>
        /// These are literal filter words that do not pass through GetString, unlike
        /// TEXT_FILTERINFO_OR just above.
        /// </summary>
        public static string TEXT_FILTERINFO_ACTIVE = ("active");
        public static string TEXT_FILTERINFO_RESOLVED = ("resolved");
        public static string TEXT_FILTERINFO_CLOSED = ("closed");

        // filter strings
        public static string ISSUE_FILTER_OF_TYPE = GetString("of type");
        /// <summary>
        /// Phrases used in filter summaries. ISSUE_FILTER_AND_AREA and ISSUE_FILTER_IN_AREA pass
        /// identical text to GetString, so they hold the same result unless one is reassigned.
        /// </summary>
        public static string ISSUE_FILTER_WITH_PRIORITY = GetString("with priority");
        public static string ISSUE_FILTER_ASSIGNED_TO = GetString("assigned to");
        public static string ISSUE_FILTER_IN_MILESTONE = GetString("in milestone");
        public static string ISSUE_FILTER_AND_AREA = GetString("in area");
        public static string ISSUE_FILTER_IN_AREA = GetString("in area");
        public static string ISSUE_FILTER_CREATED_BY = GetString("created by");
        public static string ISSUE_FILTER_WITH_LABEL = GetString("with labels");
        public static string ISSUE_FILTER_BEFORE_DEADLINE = GetString("before deadline");

        public static string GUI_MENU_OVERWRITE_PUBLISH = GetString("Overwrite and publish");
        public static string GUI_MENU_PUT_ON_HOLD = GetString("Put on hold");
        public static string GUI_MENU_ALLOW_PUBLISH = GetString("Allow publish");
        public static string GUI_MENU_PUBLISH_NOW = GetString("Publish now");
        public static string GUI_MENU_DISCARD_RELOAD = GetString("Discard and reload");
        public static string GUI_MENU_RELOAD = GetString("Reload");
        public static string GUI_MENU_NO_OPTIONS = GetString("No options...");

        public static string ISSUE_FILTER_OR_STATUS = GetString("Or status");
        public static string ISSUE_FILTER_STATUS_ISSUES = GetString("All statuses");
        public static string ISSUE_FILTER_STATUS_ISSUES_VISIBLE_FOR_TM = GetString("All statuses visible for all");
        public static string TEXT_FILTERINFO_ALL_ISSUES = GetString("all issues");
        public static string TEXT_FILTERINFO_HIDE = GetString("hide");

        public static string TEXT_VISIBLE_FOR_ALL = GetString("Visible for all");
        public static string TEXT_VISIBLE_FOR_YOU = GetString("Visible for you");

        // ====================================================================
        // Strings
        // ====================================================================

        // -----------------------------------
        // EMAIL
        // -----------------------------------
        public static string STNG_EMAIL = GetString("Email");
        /// <summary>
        /// Each GetString call in this section runs once, during type initialization, and its
        /// result is kept. The English sentence is the only input the call receives.
        /// </summary>
        public static string STNG_EMAIL_NOTE = GetString("Email notifications are sent using BIMcollab. Please make sure that emails to info@bimcollab.com do not get filtered out.");
        public static string STNG_PASSWORD = GetString("Password");
        public static string STNG_ADDRESS = GetString("Address");
        public static string STNG_PORT = GetString("Port");
        public static string STNG_USERNAME = GetString("User name");
        public static string STNG_TEST = GetString("Send test email");

        // -----------------------------------
        // PROXY SERVER
        // -----------------------------------
        public static string STNG_PROXY_NOTE = GetString("Normally, the proxy server is configured by your IT department. The below settings are used to connect to BIMcollab. It is recommended to select \"Use default browslers settings\". If needed, you can configure the server settings manually");
        public static string STNG_PROXY_SERVER = GetString("Proxy server");
        public static string STNG_ENABLE_PROXY_SERVER = GetString("Use BIMcollab's proxy server setting");

        public static string GUI_LBL_PROJECTION_MODE = GetString("Projection mode");
        public static string GUI_LBL_COORDINATE_BASE = GetString("Coordinate base for viewpoints");

        public static string GUI_STNG_GROUP_ZOOMTO = GetString("Zoom-to");
        public static string GUI_STNG_GROUP_ZOOMTO_VIEWPOINT = GetString("Viewpoint");
        public static string GUI_VIEWPOINT_SURVERYPOINT = GetString("Survey point");

        public static string GUI_VIEWPOINT_PROJECTBASEPOINT = GetString("Project base point");
        public static string GUI_VIEWPOINT_SHAREDCOORDS = GetString("Shared coordinates");

        public static string GUI_LBL_STAY_ORTHO = GetString("Stay in original projection mode when zooming to issues without viewpoint");
        public static string GUI_LBL_ZOOM_PROJECTION_MODE_EXPLANATION = GetString("Switching from orthogonal mode to perspective mode results in a different view in the model.");

        public static string GUI_STNG_VIEW = GetString("General");
        public static string GUI_LBL_VIEW_EXTENSION = GetString("Enable old plugin");
        public static string GUI_LBL_VIEW_EXPLANATION = GetString("Requires restart");

        public static string GUI_TLTP_TEST_CONNECTION = GetString("Test connection and current user");

        /// <summary>
        /// Both are literals, not GetString results. The tooltip repeats the label and adds its
        /// shortcut hint, so editing one without the other puts them out of step.
        /// </summary>
        public static string GUI_DISCARD_AND_RELOAD_PROJECT = ("Discard any unpublished changes and reload the project from the server");
        public static string GUI_TLTP_DISCARD_AND_RELOAD_PROJECT = ("Discard any unpublished changes and reload the project from the server (CTRL+SHIFT+F5)");

        /// <summary>
        /// Both auto-sync texts go through GetString. The shortcut hint is part of the tooltip
        /// text, so whatever GetString returns decides how the keys are shown.
        /// </summary>
        public static string GUI_MENU_TOGGLE_AUTO_SYNC = GetString("Automatically sync project after publishing");
        public static string GUI_TLTP_MENU_TOGGLE_AUTO_SYNC = GetString("Automatically sync project after publishing (CTRL+SHIFT+S)");

        public static string GUI_GRP_LANGUAGE = GetString("Language");
        public static string GUI_LBL_LANGUAGE = GetString("BCF Manager language");
        public static string GUI_GRP_SYSTEM = GetString("System");
        public static string GUI_LBL_ALLOWSTATISTICSTRACKING = GetString("Allow tracking (of anonymous statistics)");
        public static string GUI_LBL_PROJECT = GetString("Project");
        public static string GUI_LBL_PROJECTS = GetString("Projects");
        /// <summary>
        /// GUI_FORGOT_PASSWORD is a plain literal, while the labels around it are GetString
        /// results.
        /// </summary>
        public static string GUI_FORGOT_PASSWORD = ("Forgot password?");
        /// <summary>
        /// The captions differ from their field names: GUI_CONNECT holds "Connect offline" and
        /// GUI_DISCONNECT holds "Try to connect". Go by the value, not the name, when picking a
        /// caption.
        /// </summary>
        public static string GUI_CONNECT = GetString("Connect offline");
        public static string GUI_DISCONNECT = GetString("Try to connect");
        public static string GUI_CONNECT2 = GetString("Connect");
        public static string GUI_LBL_REMEMBER_ME = GetString("Remember me");
        public static string GUI_LOG_IN = GetString("Log in");
        public static string GUI_LBL_SAVE_CONNECTION_TO_BCP_FILE = GetString("Save BIMcollab project connection to BCP file");
        public static string GUI_LBL_CREATE_ACCOUNT = GetString("Need a free BIMcollab account?");
        public static string GUI_LBL_CURRENT_USER = GetString("Current user");
        public static string GUI_LBL_SWITCH_USER = GetString("Not you? Click on the button the right");
        public static string GUI_INFO = GetString("Info");

        /// <summary>
        /// The licence-related texts start as string.Empty and carry no wording until code assigns
        /// them.
        /// </summary>
        public static string LA_OK_ACTIVATE_BTN = String.Empty;

        public static string LA_MESSAGE_TOKEN_BLOCKED = String.Empty;
        public static string TEXT_LICENSE_INFO1 = String.Empty;
        public static string TEXT_LICENSE_INFO2 = String.Empty;
        public static string TEXT_LICENSE_INFO4 = String.Empty;

        public static string INFO_LBL_API = GetString("API"); // label in info tab
        public static string INFO_LBL_WS = GetString("Server"); // label in info tab
        public static string INFO_LBL_DB = GetString("Database"); // label in info tab

        public static string TEXT_NOT_CONNECTED = GetString("Not connected");
        public static string INFO_VERSION_BUILD = ("Version / Build");

        public static string GUI_SETTINGS = GetString("Settings");

        // License

        public static string TEXT_LICENSE_WARNING_WILL_EXPIRE = BFGetLanguageString(strings._INVALID_LICENSE);  //  License expires in "
        /// <summary>
        /// These six fields get their text from BFGetLanguageString with members of strings rather
        /// than English literals. Each is resolved once during type initialization, like the
        /// GetString fields.
        /// </summary>
        public static string TEXT_LICENSE_WARNING_EXPIRED = BFGetLanguageString(strings._LICENSE_MANAGER_LICENSE_EXPIRED); // license has expired.
        public static string TEXT_LICENSE_INVALID_VERSION = BFGetLanguageString(strings._INVALID_PLUGIN_VERSION);
        public static string TEXT_LICENSE_INVALID_PC = BFGetLanguageString(strings._LICENSE_MANAGER_NOT_VALID_PC);
        public static string TEXT_LICENSE_CANT_VALIDATE = BFGetLanguageString(strings._LA_CANT_VALIDATE_MESSAGE);
        public static string TEXT_LICENSE_CANT_VALIDATE_USER = BFGetLanguageString(strings._LICENSE_MANAGER_USER_NAME_NOT_VALID);

        /// <summary>
        /// TEXT_NO_LICENSE_BUTTON1 and BUTTON2 both pass "Connect", so they show the same caption
        /// unless one is reassigned.
        /// </summary>
        public static string TEXT_NO_LICENSE_MESSAGE = GetString("No valid license found. Click on the Connect button to connect to a BIMcollab environment and start using the plugin.");
        public static string TEXT_NO_LICENSE_BUTTON1 = GetString("Connect");
        public static string TEXT_NO_LICENSE_BUTTON2 = GetString("Connect");
        public static string TEXT_NO_LICENSE_BUTTON2A = GetString("Activate trial");

        public static string GUI_UPDATE_ISSUE = GetString("Update issue");
        public static string GUI_CONFLICT = GetString("Conflict");
        public static string GUI_VIEW_IN_BC = GetString("View in BC");

        public static string GUI_ISSUE_CHANGED = GetString("Issue has changed");
        public static string GUI_CHOOSE_ACTION = GetString("Choose an action below");

        public static string GUI_SAVE_CHANGES = GetString("Save changes");
        public static string GUI_DISCARD_RELOAD_CHANGES = GetString("Discard and reload changes");
        public static string GUI_MENU_DISCARD = GetString("Discard");

        public static string GUI_PUBLISH = GetString("Publish");
        public static string GUI_HELP = GetString("Help");
        public static string GUI_SAVE = GetString("Save");

        /// <summary>
        /// These approval captions are plain literals and are not passed through GetString.
        /// </summary>
        public static string GUI_APPROVE = ("Approve");
        public static string GUI_REJECT = ("Reject");


        public static string GUI_LBL_ISSUE_TITLE = GetString("Title");
        public static string GUI_LBL_ISSUE_TITLE_PREFIX = GetString("Content of the title");
        public static string GUI_LBL_ISSUE_TITLE_PREFIX_TOOLTIP = GetString("F9 key = first 8 characters of cliens issue id");
        public static string GUI_LBL_ISSUE_DEADLINE = GetString("Deadline");
        public static string GUI_LBL_ISSUE_DEADLINE_ON = GetString("On");
        public static string GUI_LBL_ISSUE_DEADLINE_ON_AND_AFTER = GetString("On and after");
        public static string GUI_LBL_ISSUE_DEADLINE_ON_AND_BEFORE = GetString("On and before");
        public static string GUI_LBL_ISSUE_APPROVAL = GetString("Request approval");
        public static string GUI_LBL_ISSUE_VISIBILITY = GetString("Visibility");
        public static string GUI_LBL_ISSUE_DESCRIPTION = GetString("Description");
        public static string GUI_LBL_ISSUE_ASSIGN = GetString("Submit for");
        public static string GUI_LBL_ISSUE_VIEWPOINT = GetString("Viewpoint");

        /// <summary>
        /// GUI_RESOLVE holds "Submit" and GUI_RESOLVE_CLOSE holds "Close". The user sees the value,
        /// not the name.
        /// </summary>
        public static string GUI_REACTIVATE = GetString("Reactivate");
        public static string GUI_REOPEN = GetString("Reopen");
        public static string GUI_RESOLVE = GetString("Submit");
        public static string GUI_RESOLVE_CLOSE = GetString("Close");
        public static string GUI_LBL_INDICATE_REQUIRED = GetString("Indicates required field");
        public static string GUI_LBL_NO_ISSUE_SELECTED = GetString("You haven't selected an existing issue to edit");

        public static string GUI_LBL_QUICKED_ISSUE_TITLE = GetString("Edit issue to update");
        public static string GUI_LBL_QUICKED_MULTIISSUE_TITLE = GetString("Edit issues to update");

        public static string GUI_ACTIVATE_ISSUE = GetString("Activate");

        public static string GUI_LBL_QUICK_COMMENT = GetString("Comment");

        public static string GUI_LBL_COMMENT = GetString("General comment");
        public static string GUI_LBL_NOTIFIERS = GetString("Notifiers");
        public static string GUI_LBL_SELECT_USERS_TO_NOTIFY = GetString("Select notifiers");
        public static string GUI_LBL_VARIOUS_USERS_TO_NOTIFY = GetString("Various");
        public static string GUI_LBL_COMPONENT_CHOOSE = GetString("Select components to be saved:");

        /// <summary>
        /// In WinForms the ampersand marks the next letter as the keyboard mnemonic, so both save
        /// labels claim Alt+S. A translation returned by GetString decides where the mnemonic ends
        /// up, and a literal ampersand would have to be written as &amp;&amp;.
        /// </summary>
        public static string GUI_LBL_SAVE_SELECTED = GetString("&Save selected");

        public static string GUI_LBL_SAVE_COLORED = GetString("&Save colored");

        public static string TEXT_SELECT_DESELECT = GetString("Select/deselect");

        public static string TEXT_RECIPIENTS = GetString("recipients");
        public static string TEXT_LABELS = GetString("label(s)");
        public static string TEXT_APPROVERS = GetString("approver(s)");


        /// <summary>
        /// The shortcut hints are only text inside the tooltips; these strings bind no keys
        /// themselves.
        /// </summary>
        public static string GUI_TLTP_TAKE_SCREENSHOT = GetString("Take a screenshot (CTRL-C)");
        public static string GUI_TLTP_OPEN_IMAGE = GetString("Open image (CTRL-O)");
        public static string GUI_TLTP_PASTE_IMAGE = GetString("Paste image (Ctrl-V)");
        public static string GUI_TLTP_EDIT_IMAGE = GetString("Edit image (Ctrl-E)");
        public static string GUI_TLTP_DELETE_VIEWPOINT = GetString("Delete viewpoint (SHIFT-DEL)");
        public static string GUI_TLTP_OVERRIDE_DEFAULT_VP = GetString("Override default visible issue");

        public static string GUI_ISSUE_FILTER = GetString("Issue Filter");


        public static string GUI_RESET = GetString("Reset");
        public static string GUI_DELETE = GetString("Delete");

        public static string GUI_LBL_SAVE_ISSUE_FILTER = GetString("Save issue filter");
        public static string GUI_LBL_SAVED_FILTERS = GetString("Saved filters");
        public static string GUI_LBL_SAVE_FILTER = GetString("Save filter");

        /// <summary>
        /// These filter captions repeat the STATUS_ words but go through GetString, so they can
        /// change with language while STATUS_ACTIVE and its siblings stay fixed.
        /// </summary>
        public static string GUI_FILTER_ACTIVE = GetString("Active");
        public static string GUI_FILTER_RESOLVED = GetString("Resolved");
        public static string GUI_FILTER_CLOSED = GetString("Closed");
        public static string GUI_FILTER_NOT_VISIBLE_FOR_ALL = GetString("Not visible for all");
        public static string GUI_FILTER_SHOW_IN_LIST = GetString("Show in list");

        public static string GUI_FILTER_TO_APPROVE = GetString("To approve");

        public static string GUI_LBL_ISSUE_TYPE = GetString("Type");

        public static string GUI_LBL_ISSUE_PRIORITY = GetString("Priority");
        public static string GUI_LBL_ISSUE_PRIORITY_EQUAL_AND_HIGHER = GetString("and equal and higher");
        public static string GUI_LBL_ISSUE_PRIORITY_EQUAL_AND_LOWER = GetString("and equal and lower");
        public static string GUI_LBL_ISSUE_AREA = GetString("Area");
        public static string GUI_LBL_ISSUE_ASSIGNED = GetString("Assigned to");

        public static string GUI_LBL_ISSUE_MILESTONE = GetString("Milestone");
        public static string GUI_LBL_ISSUE_BEFORE_DEADLINE = GetString("Before deadline");
        public static string GUI_LBL_ISSUE_LABEL = GetString("Label");

        public static string ISSUE_LBL_LABELS_TITLE = GetString("Labels");

        public static string GUI_LBL_ISSUE_CREATOR = GetString("Created by");

        public static string GUI_VIEWPOINT_INFO = GetString("Viewpoint information");


        public static string GUI_COLUMN_IFC_GUID = GetString("IFC GUID");
        public static string GUI_COLUMN_VISIBLE = GetString("Visible");
        public static string GUI_COLUMN_SELECTED = GetString("Selected");
        public static string GUI_COLUMN_COLOR = GetString("Color");
        public static string GUI_COLUMN_IFC_TYPE = GetString("Revit category");
        public static string GUI_CHECK_COMPONENTS = GetString("Check components");
        public static string GUI_LBL_IFC_GUID_COPY = GetString("Copy IFC GUIDs to clipboard");
        public static string GUI_LBL_REVIT_ID_COPY = GetString("Copy IDs to clipboard");

        /// <summary>
        /// Column header texts. They are separate fields from the ISSUE_COLUMNNAME_ keys, so
        /// translating a header leaves those keys unchanged.
        /// </summary>
        public static string GUI_COLUMN_NR = GetString("Number");
        public static string GUI_COLUMN_MODIFIED = GetString("Modified");
        public static string GUI_COLUMN_TITLE = GetString("Title");
        public static string GUI_COLUMN_ASSIGNED = GetString("Assigned");
        public static string GUI_COLUMN_STATUS = GetString("Status");
        public static string GUI_COLUMN_ACTION = GetString("Action");
        public static string GUI_COLUMN_FAVORITES = GetString("Favorite");
        public static string GUI_COLUMN_CREATED = GetString("Created");
        public static string GUI_COLUMN_COMMENT = GetString("Description");
        public static string GUI_COLUMN_AUTHOR = GetString("Author");

        public static string GUI_COLUMN_SNAPSHOT = GetString("Snapshot");


        public static string GUI_MENU_SHOW_RED_FAVORITES = GetString("Show all red favorites");
        public static string GUI_MENU_SHOW_YELLOW_FAVORITES = GetString("Show all yellow favorites");

        public static string GUI_MENU_SHOW_GREEN_FAVORITES = GetString("Show all green favorites");
        public static string GUI_MENU_SET_RED_FAVORITE = GetString("Set red to favorite");
        public static string GUI_MENU_SET_YELLOW_FAVORITE = GetString("Set yellow to favorite");
        public static string GUI_MENU_SET_GREEN_FAVORITE = GetString("Set green to favorite");
        public static string GUI_MENU_RESET_RED_FAVORITE = GetString("Reset red to normal");
        public static string GUI_MENU_RESET_YELLOW_FAVORITE = GetString("Reset yellow to normal");

        public static string GUI_MENU_RESET_GREEN_FAVORITE = GetString("Reset green to normal");

        /// <summary>
        /// These three colour words match favoritesSetRed, Yellow and Green (0, 1, 2) in name only;
        /// no mapping between them is defined in AppConfiguration.
        /// </summary>
        public static string GUI_FILTER_RED_FAVORITES = GetString("Red");
        public static string GUI_FILTER_YELLOW_FAVORITES = GetString("Yellow");
        public static string GUI_FILTER_GREEN_FAVORITES = GetString("Green");

        public static string TEXT_NOT_CHECKED = GetString("Not checked");

        public static string TEXT_COMPONENT_NOT_FOUND = GetString("Component not found");

        /// <summary>
        /// Each pair holds two forms of one word; for example, TEXT_COMPONENT_LC_S is
        /// "component(s)" and TEXT_COMPONENT_LC_P is "components". Nothing in AppConfiguration
        /// chooses between them.
        /// </summary>
        public static string TEXT_COMPONENT_LC_S = GetString("component(s)");
        public static string TEXT_COMPONENT_LC_P = GetString("components");

        public static string TEXT_CLIPPING_PLANE_LC_S = GetString("clipping plane");
        public static string TEXT_CLIPPING_PLANE_LC_P = GetString("clipping planes");

        public static string TEXT_ANNOTATION_LC_S = GetString("annotation");
        public static string TEXT_ANNOTATION_LC_P = GetString("annotations");

        public static string TEXT_LINE_LC_S = GetString("line");
        public static string TEXT_LINE_LC_P = GetString("lines");

        public static string TEXT_VISIBLE_LC = GetString("visible");
        public static string TEXT_SELECTED_LC = GetString("selected");
        public static string TEXT_COLORED_LC = GetString("colored");

        public static string GUI_BIG_SNAPSHOT = GetString("Show full size screenshot");

        public static string GUI_EDIT_ISSUE = GetString("Edit issue");
        public static string GUI_EDIT_N_ISSUES = GetString("Edit selected issues");
        public static string GUI_VIEW_ISSUE = GetString("View issue");
        public static string GUI_RESOLVE_ISSUE = GetString("Resolve issue");

        public static string GUI_CLOSE_ISSUE = GetString("Close issue");

        public static string GUI_REACTIVATE_ISSUE = GetString("Reactivate issue");

        public static string GUI_REOPEN_ISSUE = GetString("Reopen issue");

        /// <summary>
        /// The text ends with "to" and has no placeholder, so any status shown after it has to be
        /// appended by concatenation.
        /// </summary>
        public static string TEXT_STATUS_CHANGED_NOT_PUBLISHED = GetString("issue status changed to");

        public static string GUI_LBL_OFFLINE_PROJECT = GetString("No project");

        public static string GUI_ADD_ISSUE = GetString("Add issue");
        public static string TEXT_NEW_ISSUE_ERROR = GetString("There's already a new issue");

        public static string GUI_LIST = GetString("List");
        public static string GUI_SMALL = GetString("Small");

        public static string GUI_MEDIUM = GetString("Medium");
        public static string GUI_LARGE = GetString("Large");

        public static string TEXT_BCF_MANAGER_NOT_UP_TO_DATE = GetString("BCF Manager isn't up-to-date anymore and needs to be updated");
        /// <summary>
        /// This needs three format arguments for {0}, {1} and {2}. string.Format throws
        /// FormatException when fewer are passed, so giving only the two versions fails at {2}. The
        /// \n escapes store real newline characters.
        /// </summary>
        public static string TEXT_BCF_MANAGER_DOWNLOAD_NEW_VERSION = GetString("Your current version is {0}\nThe new version is {1}\nPlease download it at {2}");

        public static string TEXT_SAVE_ISSUES_ERROR = GetString("Saving issue(s) failed.\nCheck Internet connection.");

        public static string GUI_OK = GetString("OK");
        public static string GUI_IMPORT = GetString("Import");
        public static string GUI_ALL = GetString("All");

        public static string GUI_YES = GetString("Yes");
        public static string GUI_NO = GetString("No");
        public static string GUI_CANCEL = GetString("Cancel");
        public static string GUI_CLOSE = GetString("Close");
        public static string GUI_MOREINFO = GetString("More info");
        public static string GUI_INSTALL = GetString("Auto install");
        public static string GUI_NEXT = GetString("Next");

        // -----------------------------------
        // UNASSIGNED
        // -----------------------------------

        public static string GUI_UNASSIGNED = GetString("-Unassigned-");
        public static string GUI_OFFLINE = GetString("Offline");

        public static string TEXT_ERROR_CREATING_SNAPSHOT = GetString("Can't create snapshot");
        public static string ERROR_TEXT_COULD_NOT_OPEN_PROJECT = GetString("Could not open the project");
        public static string TEXT_DELETE_ISSUE_QUESTION = GetString("Delete issue?");
        public static string TEXT_DELETE_ISSUES_QUESTION = GetString("Delete issues?");

        public static string ERROR_TEXT_COULD_NOT_DELETE_ISSUE = GetString("Could not delete issue");
        public static string TEXT_DELETE_COMMENT_QUESTION = GetString("Delete comment?");

        public static string ERROR_TEXT_COULD_NOT_DELETE_COMMENT = GetString("Could not delete the comment");
        public static string TEXT_CONNECT_TEXT_OK = GetString("Connection and login successful!");
        public static string TEXT_CONNECT_PROXY_TEXT_OK = GetString("Connection to proxy server successful.");
        public static string TEXT_COULD_NOT_CONNECT_AUTH_1 = GetString("Couldn't connect to BIMcollab");
        /// <summary>
        /// TEXT_PUBLISH_ERROR_ASSIGN and TEXT_PUBLISH_ERROR_ASSIGN_UNKNOWN differ only in plural
        /// and singular wording.
        /// </summary>
        public static string TEXT_PROJECT_PUBLISH_ERROR_CONN = GetString("Synchronization failed, please try again");
        public static string TEXT_PROJECT_PUBLISH_ERROR_MODIFIED = GetString("Synchronization failed due to modifications of the project"); // there are modified issues in the project
        public static string TEXT_PROJECT_PUBLISH_ERROR_INACTIVE = GetString("Synchronization failed because project is not active anymore");
        public static string TEXT_PROJECT_PUBLISH_ERROR_ACCESS_DENIED = GetString("Synchronization failed because project can't be accessed anymore");
        public static string TEXT_PROJECT_PUBLISH_ERROR_EDIT_RIGHTS_REVOKED = GetString("Synchronization failed because project edit rights have been revoked");
        public static string TEXT_PUBLISH_ERROR_ASSIGN = GetString("Synchronization failed, issues will be assigned to the project leader");
        public static string TEXT_PUBLISH_ERROR_ASSIGN_UNKNOWN = GetString("Synchronization failed, issue will be assigned to the project leader");

        public static string TEXT_AREA = GetString("Areas");
        public static string TEXT_MILESTONE = GetString("Milestones");
        public static string TEXT_ISSUE_TYPE = GetString("Issue types");
        public static string TEXT_VISIBILITY_TYPE = GetString("Visibility types");

        public static string TEXT_CUSTOM_FIELD = GetString("Custom field");

        public static string GUI_LBL_CUSTOM_ONE = GetString("Custom field 1");
        public static string GUI_LBL_CUSTOM_TWO = GetString("Custom field 2");
        public static string GUI_LBL_CUSTOM_THREE = GetString("Custom field 3");
        public static string GUI_LBL_CUSTOM_FOUR = GetString("Custom field 4");

        public static string GUI_COMMENTS = GetString("Comments");

        public static string GUI_LBL_DETAILS = GetString("Details"); // special tab for issue details

        public static string GUI_FIELD_VALUE_VARIES = GetString("<Various>");

        public static string GUI_ISSUE_COLUMN_MENU_HEADER = GetString("Issue column(s)");
        public static string GUI_ISSUE_COLUMN_MENU_RESETITEM = GetString("Reset");
        public static string GUI_ISSUE_COLUMN_MENU_RESIZECOLUMNS = GetString("Resize column(s) to optimal width");

        public static string TEXT_PUBLISH_ERROR_NOT_VALID_ANYMORE = GetString("Publishing failed, issue has been modified on the server...");
        public static string TEXT_PUBLISH_ERROR_ISSUE_LABELS = GetString("Please fix and retry, issue can't be updated with label(s)..."); // to be used in combination with the adding of labels

        public static string TEXT_PUBLISH_ERROR_ISSUE_CLOSE_RIGHTS = GetString("Please fix and retry, issue can't be updated because you don't have have the rights to close issues...");

        public static string TEXT_PUBLISH_ERROR_SINGLE_ISSUE = GetString("Updating issue failed"); // sentence continues in generic code
        public static string TEXT_PUBLISH_ERROR_SINGLE_ISSUE_CONN = GetString("Publishing issues has failed");

        public static string TEXT_REFRESH_ERROR = GetString("Error refreshing project"); // sentence continues in generic code
        public static string TEXT_REFRESH_ERROR_CONN = GetString("Communication issue.");

        public static string TEXT_RECENT_BIMCOLLAB_PROJECTS = GetString("Recent BIMcollab projects");

        public static string TEXT_RECENT_BCF_FILES = GetString("Recent BCF files");

        public static string TEXT_RELOAD_ERROR_SINGLE_ISSUE = GetString("Loading issue failed"); // sentence continues in generic code
        public static string TEXT_RELOAD_ERROR_SINGLE_ISSUE_CONN = GetString("Communication issue.");

        public static string TEXT_PUBLISH_ERROR_SINGLE_ISSUE_MODIFIED = GetString("Please verify your changes before updating..."); // sentence continues in generic code

        public static string TEXT_MULTI_EDIT_ONLINE = GetString("multi edit only available in online mode");

        public static string GUI_EMPTY_TEXT = GetString("");

        public static string TEXT_LICENSE_MANAGER_START_ERROR = GetString("Error starting license manager");

        public static string TEXT_NEW_VIEWPOINT_ERROR = GetString("Failed to add new viewpoint");

        public static string TEXT_SAVE_CHANGES_LOST = GetString("You have unsaved changes, material will be lost...");
        public static string TEXT_QUESTION_CONTINUE = GetString("Continue?");
        public static string TEXT_SAVE_CHANGES_ONLINE = GetString("Please save manually first, because BIMcollab is online");
        public static string TEXT_SAVE_CHANGES_OFFLINE = GetString("Offline mode");

        public static string TEXT_ALL_ELEMENTS_TO_VIEWPOINT = GetString("Saving all selected elements.");
        public static string TEXT_TOO_MANY_ELEMENTS_TO_VIEWPOINT = GetString("Too many elements, saving elements that are visible.");

        /// <summary>
        /// The two notices share their opening sentence and differ only after it, so a wording
        /// change to the shared part has to be made in both.
        /// </summary>
        public static string TEXT_DOWNLOAD_ALL_COMPONENTS = GetString("Due to the number of elements, it will likely take a long time to download and verify the components. Verify the components?");

        public static string TEXT_DOWNLOAD_ALL_COMPONENTS_CHOOSE_NO = GetString("Due to the number of elements, it will likely take a long time to download and verify the components. You can directly discard and reload the project again to change this choice.");

        public static string TEXT_WRONG_VIEW_DATA = GetString("Failed reading view data");
        public static string TEXT_2D_EMPTY_VIEWNAME = GetString("2D view without name in document");

        public static string TEXT_NO_VIEWPOINT = GetString("No viewpoint data available.");
        public static string TEXT_NO_DEFAULT_VIEWPOINT = GetString("No default viewpoint available.");

        public static string GUI_IMPORT_BCF_FILE = GetString("Import BCF file");
        public static string GUI_EXPORT_BCF_FILE = GetString("Export BCF file");

        public static string GUI_EXPORT_BCF_UNAVAILABLE = GetString("Export to BCF file is under development");

        public static string GUI_TLTP_ADD_NEW_ISSUE = GetString("Add new issue");
        public static string GUI_TLTP_DELETE_SELECTED_ISSUE = GetString("Delete selected issue");
        public static string GUI_TLTP_DELETE_SELECTED_COMMENT = GetString("Delete selected comment");

        public static string GUI_TLTP_CONNECT = GetString("Connection configuration");

        /// <summary>
        /// GUI_SYNC_PROJECT is a plain literal with its shortcut hint built in, not a GetString
        /// result.
        /// </summary>
        public static string GUI_SYNC_PROJECT = ("Sync with server (CTRL+F5)");

        public static string GUI_TLTP_SHOW_FILTER_DIALOG = GetString("Open advanced issue filter window");
        public static string GUI_TLTP_OPEN_INFO = GetString("Open info");
        public static string GUI_TLTP_OPEN_SETTINGS = GetString("Open settings");
        public static string GUI_TLTP_OPEN_HELP = GetString("Open help");
        public static string GUI_TLTP_SHOW_BCF_OPTIONS = GetString("BCF file options");
        public static string GUI_TLTP_SEARCH_ISSUE = GetString("Search issues");
        public static string GUI_TLTP_FILTER_INFO = GetString("Click to change filter");
        public static string GUI_TLTP_ZOOM_INFO = GetString("Click to change zoom");
        public static string GUI_TLTP_QUICK_ZOOM = GetString("Zoom to selected items (CTRL+D)");

        public static string GUI_TLTP_FILTER_MILESTONE = GetString("Filter on milestone");
        public static string GUI_TLTP_FILTER_AREA = GetString("Filter on area");
        public static string GUI_TLTP_FILTER_LABEL = GetString("Filter on label");
        public static string GUI_TLTP_FILTER_TYPE = GetString("Filter on type");
        public static string GUI_TLTP_FILTER_ASSIGNED = GetString("Filter on assigned to");
        public static string GUI_TLTP_FILTER_CREATOR = GetString("Filter on creator");
        public static string GUI_TLTP_FILTER_PRIORITY = GetString("Filter on priority");

        public static string GUI_TLTP_NO_CHANGES = GetString("No changes to publish");

        public static string TEXT_ERROR_INTERNAL = GetString("Internal problem...");
        public static string TEXT_NO_ASSIGNED_PROJECTS = GetString("No projects assigned to this user...");
        public static string TEXT_ERROR_OPENING_ONLINE_PROJECT = GetString("Error getting the online project...");

        public static string TEXT_ERROR_CREATING_OFFLINE_PROJECT = GetString("Error creating the BCF offline project...");

        public static string TEXT_PROJECT_READONLY = GetString("This project is read-only");

        public static string TEXT_ERROR_NO_ASSIGNABLE_USERS = GetString("No assignable users");

        public static string TEXT_OPEN_FILE_INVALID = GetString("Invalid project file.");
        public static string TEXT_OPEN_FILE_MOVED_OR_DELETED = GetString("It's possible that the file has been deleted or moved.");
        public static string TEXT_CREATE_UNZIP_FOLDER_FAILED = GetString("Failed to create a temporary folder");

        public static string TEXT_OPEN_FILE_ISSUE_FAILED = GetString("Issue could not be added to the project.");
        public static string TEXT_OPEN_FILE_ISSUES_FAILED = GetString("Issues could not be added to the project.");



        public static string GUI_TLTP_DOUBLECLICK_TO_EDIT = GetString("Doubleclick to edit");
        public static string GUI_TLTP_DOUBLECLICK_TO_ZOOM_TO = GetString("Doubleclick to zoom to issue");
        public static string GUI_TLTP_RESIZE_CLICK = GetString("Click on header borders to resize columns");
        public static string GUI_TLTP_ZOOM_SNAPSHOT = GetString("Click to zoom to snapshot");
        public static string GUI_TLTP_ADD_NEW_COMMENT = GetString("Add new comment");

        public static string TEXT_ERROR_CREATING_SNAPSHOT2 = GetString("Could not create snapshot of the model");
        public static string TEXT_ERROR_EDITING_SNAPSHOT = GetString("Could not edit snapshot image");
        public static string TEXT_ERROR_LOADING_SNAPSHOT = GetString("Could not load snapshot image");
        public static string TEXT_ERROR_READING_SNAPSHOT = GetString("Could not read snapshot of the model from the clipboard");
        public static string TEXT_ERROR_PASTING_SNAPSHOT = GetString("Could not read image from the clipboard");

        public static string TEXT_FILTER_IMAGE_FILES = GetString("Images files");
        /// <summary>
        /// The text is shaped as a WinForms file-dialog filter: the part before | is the
        /// description and the part after it is a semicolon-separated list of patterns. Because it
        /// goes through GetString, a translation must keep the | and the patterns. A Filter value
        /// with an odd number of |-separated parts makes the dialog's Filter setter throw
        /// ArgumentException.
        /// </summary>
        public static string FILTER_IMAGE_FILES = GetString("Image files|*.bmp;*.jpg;*.gif;*.png;*jpeg;*bcfzip;*bcf;*.bcfzip;*.bcf;*.zip");

        /// <summary>
        /// {0} takes the address to try, and the \r\n pairs around it put that address on its own
        /// line.
        /// </summary>
        public static string ERROR_BIMCOLLAB_CONNECT_JOIN = GetString("Authentication error; user not verified.\r\n\r\nPlease try to login on BIMcollab website:\r\n{0}\r\nBefore trying again on plugin.");
        public static string ERROR_BIMCOLLAB_CONNECT = GetString("Authentication error; current user is not a member of the BIMcollab project...");

        /// <summary>
        /// {0} receives the server address, placed inside single quotes in the message.
        /// </summary>
        public static string ERROR_BIMCOLLAB_CONNECT_GENERIC = GetString("Invalid BIMcollab url '{0}', remove trailing slash if needed...");
        public static string ERROR_BIMCOLLAB_ISSUE_COULD_NOT_BE_FOUND = GetString("Issue could not be found for open project with current user credentials.\r\n\r\nPlease make sure the issue exists and the current user may have view access.");
        /// <summary>
        /// These texts are private, so only code inside AppConfiguration can read them.
        /// </summary>
        private static string ERROR_BIMCOLLAB_AUTHENTICATION = GetString("Authentication error....");
        private static string ERROR_BIMCOLLAB_AUTHENTICATION_JOIN = GetString("Authentication error. User was not verified...");

        private static string ERROR_BIMCOLLAB_CONNECT_INTERFACE = GetString("Connection error. The server interface version has changed...\r\n\r\nPlease contact IT admin.");
        private static string ERROR_BIMCOLLAB_INVALID_TOKEN = GetString("API license expired.\r\n\r\nPlease contact IT admin.");
        private static string ERROR_BIMCOLLAB_NO_SERVER = GetString("Could not find a BIMcollab server, currently updating...\r\n\r\nPlease try again later.");
        private static string ERROR_BIMCOLLAB_INVALID_SERVER = GetString("Invalid BIMcollab server.");
        /// <summary>
        /// {0} sits inside the parentheses, so the argument appears as "(value)" after formatting.
        /// </summary>
        private static string ERROR_BIMCOLLAB_UNRECOGNIZED = GetString("Unrecognized BIMcollab error ({0}).");
        private static string ERROR_BIMCOLLAB_CLIENT_CONFIG = GetString("Configuration error.");

        private static string ERROR_DATAMODEL_UNKNOWN = GetString("Unknown BIMcollab error.");
        private static string ERROR_UNKNOWN = GetString("Unknown error.");

        public static string TEXT_COMPONENT_OPTION_VISIBLE = GetString("Visible");
        public static string TEXT_COMPONENT_OPTION_HIDDEN = GetString("Hidden");
        public static string TEXT_COMPONENT_OPTION_AUTO = GetString("Auto");
        public static string TEXT_COMPONENT_OPTION_SELECTED = GetString("Selected");
        public static string TEXT_COMPONENT_OPTION_NONE = GetString("None");

        public static string GUI_ADDVP_TTIP_TEXT = GetString("Add viewpoint with various settings.");
        public static string GUI_ZOOMTO_TTIP_TEXT = GetString("Zoom-to options.");

        public static string GUI_ADDVP_LBL_PASTEIMAGE = GetString("from clipboard (CTRL+V)");
        public static string GUI_ADDVP_LBL_OPENIMAGE = GetString("from file (CTRL+O)");

        public static string GUI_ADDVP_LBL_CAMERAONLY = GetString("Only save camera and clipping planes");
        public static string GUI_ADDVP_LBL_AUTOVISIBLEHIDDEN = GetString("Save visible and hidden");
        public static string GUI_ADDVP_LBL_VISIBLECOMPS = GetString("Save visible");
        public static string GUI_ADDVP_LBL_HIDDENCOMPS = GetString("Save hidden");

        public static string GUI_ADDVP_LBL_SELECTEDCOMPS = GetString("Save selected");
        public static string GUI_ADDVP_LBL_SAVESELECTION = GetString("Zoom to selection");
        public static string GUI_ADDVP_LBL_SAVECOLOROVERRIDE = GetString("Zoom to color override");

        /// <summary>
        /// GUI_ZOOMTO_LBL_FULL holds "Complex", and its tooltip below begins with "Complex zoom".
        /// The label text, not the field name, is what the user sees.
        /// </summary>
        public static string GUI_ZOOMTO_LBL_SMART = GetString("Smart (ask)");
        public static string GUI_ZOOMTO_LBL_FULL = GetString("Complex");
        public static string GUI_ZOOMTO_LBL_QUICK = GetString("Quick");

        public static string GUI_ADDVP_TTIP_CAMERAONLY = GetString("Issue should be visualized using the current camera and only the clipping planes.");
        public static string GUI_ADDVP_TTIP_AUTOVISIBLEHIDDEN = GetString("Issue should be visualized using current camera position and a visibility override of all visible and all hidden elements.");
        public static string GUI_ADDVP_TTIP_VISIBLECOMPS = GetString("Issue should be visualized using the current camera and a visibility override of the visible elements.");
        public static string GUI_ADDVP_TTIP_HIDDENCOMPS = GetString("Issue should be visualized using the current camera and a visibility override of the hidden elements.");

        public static string GUI_ADDVP_TTIP_SELECTEDCOMPS = GetString("Issue should be visualized using the current camera and a visibility override of the selected elements.");
        public static string GUI_ADDVP_TTIP_SAVESELECTION = GetString("Issue should be zoomed to the selected elements.");
        public static string GUI_ADDVP_TTIP_SAVECOLOROVERRIDE = GetString("Issue should be zoomed to the colored elements.");

        public static string GUI_ZOOMTO_TTIP_SMART = GetString("Smart zoom: Zoom-in with viewpoints with a predefined view and camera but which might take some time to calculate and download.");
        public static string GUI_ZOOMTO_TTIP_FULL = GetString("Complex zoom: Zoom - in with viewpoints with a predefined view and camera but which might take some time to calculate and download.");
        public static string GUI_ZOOMTO_TTIP_QUICK = GetString("Quick zoom: Zoom-in with viewpoints without a predefined camera setting.");

        public static string TEXT_STATUS = GetString("Status:");
        public static string TEXT_LIST_MESSAGE_TO_APPROVE = GetString("To approve");
        public static string TEXT_LIST_MESSAGE_APPROVED = GetString("Approved by");
        public static string TEXT_LIST_MESSAGE_DISAPPROVED = GetString("Rejected by");

        public static string COMPONENTS_NOT_ALL_FOUND = GetString("Some checked components are not found: check list and report to operator");

        public static string COMPONENTS_NONE_FOUND = GetString("None of the checked components found. Check the list and report to operator");

        public static string GUI_TLTP_COMPONENT_COLOR = GetString("Change component color");
        public static string GUI_TLTP_SHOW_VIEWPOINT_INFO = GetString("Click to show viewpoint details");

        public static string TEXT_ONLY_3D = GetString("Only works for 3D");

        public static string GUI_TLTP_SWITCH_BETWEEN_LIST_TILE_VIEW = GetString("Switch between list view and tile view");

        public static string TEXT_VIEWPOINT_INFO_NO_VIEWPOINT = GetString("No viewpoint");
        public static string TEXT_VIEWPOINT_INFO_NO_CAMERA = GetString("No camera, snapshot only");
        public static string TEXT_VIEWPOINT_INFO_ORTHO_CAM = GetString("Orthogonal camera");
        public static string TEXT_VIEWPOINT_INFO_PERSP_CAM = GetString("Perspective camera");
        public static string TEXT_VIEWPOINT_INFO_2D = GetString("2D camera");

        public static string TEXT_SWITCH_ORTHO_TO_PERS = GetString("Switch orthogonal camera to perspective camera");
        public static string TEXT_SWITCH_PERS_TO_ORTHO = GetString("Switch perspective camera to orthogonal camera");

        public static string TEXT_COLORED_COMPONENTS_AS_SELECTED = GetString("Colored components are stored as selection");
        public static string TEXT_COMPONENTS_NOT_FOUND = GetString("Component(s) not found");

        public static string GUI_LBL_ISSUE_DESCRIPTION_PREFIX = GetString("Description in issue title");
        public static string GUI_LBL_CREATE_COMMENTS = GetString("Create comments");
        public static string GUI_LBL_CREATE_VIEWPOINTS = GetString("Create viewpoints");

        /// <summary>
        /// The two restart notices are worded for two situations and both ask for a restart. This
        /// is consistent with these fields being resolved only once, during type initialization.
        /// </summary>
        public static string TEXT_LANGUAGE_HAS_CHANGED = GetString("Language has changed. Please restart BCF Manager");

        public static string TEXT_LANGUAGE_HAS_CHANGED_HOST = GetString("Language has changed. Please restart the host application hosting the BCF Manager");

        public static string SETTINGS_IMPORT_LANGUAGE_FILE_DOESNT_EXIST = GetString("Please enter a valid file location.");
        public static string SETTINGS_IMPORT_LANGUAGE_INVALID_FILE = GetString("The file used to import is invalid for the selected language. Please check it again.");

        public static string SETTINGS_IMPORT_LANGUAGE_REVIEW_KEYS_TITLE = GetString("Here you can review the added and changed language text:");
        /// <summary>
        /// These are HTML fragments. {0} and {1} fill in two values, and &lt;br&gt;, &lt;li&gt; and
        /// &lt;b&gt; render only in a control that displays HTML; a plain WinForms label would show
        /// the tags as text.
        /// </summary>
        public static string SETTINGS_IMPORT_LANGUAGE_REVIEW_KEYS_MISSING = GetString("Missing language texts of {0}:<br><li>[missing] {1}</li><br>");
        public static string SETTINGS_IMPORT_LANGUAGE_REVIEW_KEYS_NOT_FOUND = GetString("Found additional language texts of {0} that are of no use:<br><li>[not found] {1}</li><br>");
        public static string SETTINGS_IMPORT_LANGUAGE_REVIEW_KEYS_FOOT_NOTE = GetString("<br><b>Restart is required after the import is completed.</b>");

        public static string GUI_CLEAR_MENU = GetString("Clear menu");

        public static string GUI_CLASH = GetString("clash");
        public static string GUI_CLASHES = GetString("clashes");

        public static string GUI_CLASH_IMPORT_TITLE_ISSUE = GetString("Create issue from clash");
        public static string GUI_CLASH_IMPORT_TITLE_N_ISSUES = GetString("Create issues from clashes");
        public static string GUI_CLASH_IMPORT_NOTE = GetString("*item names and creator will be mapped to corresponding BIMcollab attributes");

        public static string GUI_CONFLICT_IMPORT_CONFLICT_RESULT_NAME = GetString("Conflict result name");
        public static string GUI_CONFLICT_IMPORT_CONFLICT_RESULT_NAME_TOOLTIP = GetString("To what issue title a conflict result will be mapped using the Conflict dector tests. Only the open, not resolved type, items are mapped");
        public static string GUI_CONFLICT_IMPORT_RULE_NAME = GetString("Validation Rule name");
        public static string GUI_CONFLICT_IMPORT_RULE_NAME_TOOLTIP = GetString("To what issue title a validation rule name will be mapped: type of conflict\r\n\r\nSpecs are not currently supported, only conflict tests");

        public static string GUI_CLASH_IMPORT_COMPONENTS_NAMES = GetString("Components names as title");
        public static string GUI_CLASH_IMPORT_STOREY = GetString("Storey as tag");
        public static string GUI_CLASH_IMPORT_NEAREST_GRID = GetString("Nearest grids as tag");
        public static string GUI_CLASH_IMPORT_NEAREST_SPACE = GetString("Nearest space as tag");
        public static string GUI_CLASH_IMPORT_GENERATE = GetString("Generate");

        public static string GUI_ISSUES = GetString("Issues");

        public static string GUI_IDS_PALETTE_DISCONNECTED = GetString("BIMcollab IDS specifications palette is currenlty disconnected from BCF Manager");
        public static string GUI_IDS_PALETTE_HEADER = GetString("IDS Specifications");
        public static string GUI_LBL_IDS_PALETTE_SPECIFICATIONSET_SELECT = GetString("Select BIMcollab IDS specifications set");
        public static string GUI_TLTP_IDS_FILTER_BY_ELEMENT_SELECTION = GetString("filter specifications by element selection");
        public static string GUI_TLTP_SHOW_IDS_SPECIFICATIONS_PALETTE = GetString("Show IDS specifications of the selected specifications set");

        /// <summary>
        /// Count formats: string.Format with 4 and 20 gives "Showing 4 of 20 specifications related
        /// to selected elements." The BY_TEXT_AND_CLASS variant also needs {2}, and UNFILTERED
        /// needs only {0}.
        /// </summary>
        public static string GUI_LBL_IDS_TEXT_IS_FILTERED = GetString("Showing {0} of {1} specifications related to selected elements.");
        public static string GUI_LBL_IDS_TEXT_IS_FILTERED_BY_TEXT = GetString("Showing {0} of {1} specifications related to selected element types.");
        public static string GUI_LBL_IDS_TEXT_IS_FILTERED_BY_TEXT_AND_CLASS = GetString("Showing {0} of {1} specifications of type {2} related to selected element types.");
        public static string GUI_LBL_IDS_TEXT_IS_UNFILTERED = GetString("Showing all {0} specifications, select elements to filter.");


        // -------------------------------------------------
        // Templates for IDS specifications HTML generation.
        // -------------------------------------------------

        public static string TEMPLATE_IDS_LABEL_DESCRIPTION = GetString("Description");
        /// <summary>
        /// The IDS template entries take one to three numbered placeholders each. Every call must
        /// pass at least as many arguments as the highest index plus one, or string.Format throws
        /// FormatException.
        /// </summary>
        public static string TEMPLATE_IDS_LABEL_APPLICABILITY = GetString("Applies if");
        public static string TEMPLATE_IDS_LABEL_REQUIREMENTS = GetString("Are required properties");

        public static string TEMPLATE_IDS_APPLICABILITY_ALL_ELEMENTS = GetString("all elements");
        public static string TEMPLATE_IDS_APPLICABILITY_ENTITY = GetString("element is of type '{0}'");
        public static string TEMPLATE_IDS_APPLICABILITY_ENTITY_PREDEFINED_TYPE = GetString("and predefineded type '{0}'");
        public static string TEMPLATE_IDS_APPLICABILITY_OPERATOR = GetString("{0} of following are true");
        public static string TEMPLATE_IDS_APPLICABILITY_ATTRIBUTE = GetString("Element Attribute: {0}");
        public static string TEMPLATE_IDS_APPLICABILITY_ATTRIBUTE_VALUE = GetString("value '{0}'");
        public static string TEMPLATE_IDS_APPLICABILITY_ATTRIBUTE_OPERATOR_VALUE = GetString("{operator} value '{0}'");
        public static string TEMPLATE_IDS_APPLICABILITY_PROPERTY_SET = GetString("Property Set '{0}'");
        public static string TEMPLATE_IDS_APPLICABILITY_PROPERTY = GetString("Property '{0}'");
        public static string TEMPLATE_IDS_APPLICABILITY_PROPERTY_VALUE = GetString("value '{0}'");
        /// <summary>
        /// Three-placeholder template: passing "is", "A" and "7" gives "is value 'A' with sectionid
        /// '7'". The CLASSIFICATION variant further down has the same shape.
        /// </summary>
        public static string TEMPLATE_IDS_APPLICABILITY_PROPERTY_OPERATOR_VALUE = GetString("{0} value '{1}' with sectionid '{2}'");
        public static string TEMPLATE_IDS_APPLICABILITY_CLASSIFICATION = GetString("Classification");
        public static string TEMPLATE_IDS_APPLICABILITY_CLASSIFICATION_SYSTEM = GetString("System '{0}'");
        public static string TEMPLATE_IDS_APPLICABILITY_CLASSIFICATION_VALUE = GetString("value '{0}'");
        public static string TEMPLATE_IDS_APPLICABILITY_CLASSIFICATION_OPERATOR_VALUE = GetString("{0} value '{1}' with sectionid '{2}'");
        public static string TEMPLATE_IDS_APPLICABILITY_MATERIAL = GetString("Material");
        public static string TEMPLATE_IDS_APPLICABILITY_MATERIAL_OPERATOR_VALUE = GetString("{0} Material '{1}'");
        public static string TEMPLATE_IDS_APPLICABILITY_PARTOF_AGGREGATES = GetString("Aggregated in {0}");
        public static string TEMPLATE_IDS_APPLICABILITY_PARTOF_GROUP = GetString("Grouped in {0}");
        public static string TEMPLATE_IDS_APPLICABILITY_PARTOF_SPATIAL = GetString("Contained in {0}");
        public static string TEMPLATE_IDS_APPLICABILITY_PARTOF_NESTS = GetString("Nested in {0}");

        public static string TEMPLATE_IDS_REQUIREMENTS_OPERATOR = GetString("{0} of following is true for element applied:");
        public static string TEMPLATE_IDS_REQUIREMENTS_START = GetString("If Applicable:");
        public static string TEMPLATE_IDS_REQUIREMENTS_ENTITY = GetString("Element is of type '{0}'");
        public static string TEMPLATE_IDS_REQUIREMENTS_ENTITY_PREDEFINED_TYPE = GetString("and predefineded type '{0}'");
        public static string TEMPLATE_IDS_REQUIREMENTS_ATTRIBUTE = GetString("Element Attribute: {0}");
        public static string TEMPLATE_IDS_REQUIREMENTS_ATTRIBUTE_VALUE = GetString("value '{0}'");
        public static string TEMPLATE_IDS_REQUIREMENTS_ATTRIBUTE_OPERATOR_VALUE = GetString("{0} value '{1}'");
        public static string TEMPLATE_IDS_REQUIREMENTS_PROPERTY = GetString("Property '{0}'");
        public static string TEMPLATE_IDS_REQUIREMENTS_PROPERTY_SET = GetString("in Property Set '{0}'");
        public static string TEMPLATE_IDS_REQUIREMENTS_PROPERTY_VALUE = GetString("value '{0}'");
        public static string TEMPLATE_IDS_REQUIREMENTS_PROPERTY_OPERATOR_VALUE = GetString("{0} value '{1}' with sectionid '{2}'");
        public static string TEMPLATE_IDS_REQUIREMENTS_CLASSIFICATION_SYSTEM = GetString("Classification System '{0}'");
        public static string TEMPLATE_IDS_REQUIREMENTS_CLASSIFICATION_VALUE = GetString("Classification value '{0}'");
        public static string TEMPLATE_IDS_REQUIREMENTS_CLASSIFICATION_OPERATOR_VALUE = GetString("{0} Classification value '{1}'");
        public static string TEMPLATE_IDS_REQUIREMENTS_CLASSIFICATION = GetString("Classification");
        public static string TEMPLATE_IDS_REQUIREMENTS_MATERIAL = GetString("Material");
        public static string TEMPLATE_IDS_REQUIREMENTS_MATERIAL_OPERATOR_VALUE = GetString("{0} Material '{1}'");
        /// <summary>
        /// The requirement entries put "Needs to be" in front of wording that matches the
        /// applicability PARTOF entries. They are separate fields, so changing one set leaves the
        /// other unchanged.
        /// </summary>
        public static string TEMPLATE_IDS_REQUIREMENTS_PARTOF_AGGREGATES = GetString("Needs to be Aggregated in {0}");
        public static string TEMPLATE_IDS_REQUIREMENTS_PARTOF_GROUP = GetString("Needs to be Grouped in {0}");
        public static string TEMPLATE_IDS_REQUIREMENTS_PARTOF_SPATIAL = GetString("Needs to be Contained in {0}");
        public static string TEMPLATE_IDS_REQUIREMENTS_PARTOF_NESTS = GetString("Needs to be Nested in {0}");

        /// <summary>
        /// Operator words for the templates. The ONE_OF text contains square brackets and no
        /// braces, so string.Format treats it as plain text even when it is used as the format
        /// string.
        /// </summary>
        public static string TEMPLATE_IDS_OPERATOR_IS = GetString("is");
        public static string TEMPLATE_IDS_OPERATOR_IS_DEFINED = GetString("is defined");
        public static string TEMPLATE_IDS_OPERATOR_ONE_OF = GetString("one([string, string, integer ])");

        public static string TEMPLATE_IDS_UNSUPPORTED_FACET = GetString("Unsupported facet {0}");

        public static string UI_UPDATE_ISSUES = GetString("Select issues to update...");

        public static string UI_SELECTED_ISSUES_ONLY = GetString("&Selected issues only");
        public static string UI_CLOSE_ISSUES_WHERE_ALL_CLASHES_ARE_SOLVED = GetString("Close issues, where all clashes are solved");
        public static string UI_REOPEN_PREVIOUSLY_CLOSED_ISSUES = GetString("Reopen previously closed issues, where one or more clashes are still open");

        public static string GUI_UPDATE = GetString("Update");

        public static string TEXT_DLL_LOAD_FAILURE = GetString("DLL load failure");


        public static string GUI_VERIFY_EMAIL = GetString("Verify e-mail address");
        public static string GUI_VERIFY_EMAIL_EXPLANATION = GetString("The email address can't be verified using the BIMcoalb service....\nPlease fill in first and last name");
        public static string GUI_FIRSTNAME = GetString("First name");
        public static string GUI_LASTNAME = GetString("Last name");
        public static string GUI_ROLE = GetString("Role");

        public static string USERINFO_SELECT_ROLE = GetString("Please choose a role...");
        public static string USERINFO_ROLE_DIRECTOR = GetString("Director");
        public static string USERINFO_ROLE_PROJECT_LEADER = GetString("Project leader");
        public static string USERINFO_ROLE_BIM_MANAGER = GetString("BIM manager");
        public static string USERINFO_ROLE_BIM_MODELER = GetString("BIM modeler");
        public static string USERINFO_ROLE_DESIGNER = GetString("Designer");
        public static string USERINFO_ROLE_ENGINEER = GetString("Engineer");
        public static string USERINFO_ROLE_STUDENT = GetString("Student");
        public static string USERINFO_ROLE_OTHER = GetString("Other");

        public static string USERINFO_INVALID_EMAIL = GetString("Invalid email address...");

        /// <summary>
        /// The field is private and empty, and stays empty until code in AppConfiguration assigns
        /// it.
        /// </summary>
        private static string LICENSE_CHECKER_MISSING_MESSAGE = String.Empty;

        public static string TEXT_ERROR_FATAL_UNKNOWN = GetString("Unknown error");

        public static string UC_CIP_IMPORT_LBL_ASSIGN_NEW_TO = GetString("Submit for");
        public static string UC_CIP_IMPORT_TTIP_ASSIGN_NEW_TO = GetString("The new issues will be assigned to...");

        public static string lastSelectedTopFolder = string.Empty;

        /// <summary>
        /// These are const keys. They never change with language, so they can serve as fixed
        /// identifiers and as switch case labels.
        /// </summary>
        public const string NAVISWORKS_PARAMETER_CLIENT = "NW";
        public const string NAVISWORKS_PARAMETER_CLASHID = "ClashID";

        public static string NW_GUI_SELECT_SOURCE = GetString("Select from which Navisworks clash test the issues should be imported");
        public static string NW_GUI_LBL_UNSUPPORTED_VERSION = GetString("(unsupported version)");
        public static string NW_GUI_TAB_CLASH_RESULTS = GetString("Clashes");
        public static string NW_GUI_TAB_SAVED_VIEWPOINTS = GetString("Saved viewpoints");

        public static string NW_GUI_IMPORT_ISSUES = GetString("Import issues");
        public static string NW_IMPORT_NEW_CLASHES = GetString("Import new clashes");

        public static string NW_IMPORT_BOX_BC_STATUS = GetString("Assign to project leader if status is Closed");

        public static string NW_IMPORT_BOX_UPDATED = GetString("Updated");


        public static string GUI_CREATE_ISSUES = GetString("Create issues");
        public static string NW_IMPORT_OPTIMIZE = GetString("Optimize viewpoints");

        public static string NW_IMPORT_USE_SVP = GetString("Use Navisworks viewpoints...");

        public static string NW_IMPORT_LBL_DIMMED = GetString("Dimmed colors");

        public static string NW_IMPORT_LBL_VIEWPOINT_OPTIMIZATION = GetString("Optimize viewpoints");

        /// <summary>
        /// NW_IMPORT_LBL_SET_RESOLVED shows "Set status to Submit", the same word that GUI_RESOLVE
        /// holds.
        /// </summary>
        public static string NW_IMPORT_LBL_SET_RESOLVED = GetString("Set status to Submit");
        public static string NW_IMPORT_LBL_SET_APPROVED = GetString("Set status to Approved");

        public static string NW_IMPORT_LBL_ASSIGN_UPDATE_TO = GetString("Assign updated issue(s) to");

        public static string NW_IMPORT_LBL_REACTIVATE_ACTIVE = GetString("Reactivate if status is Closed, Approved or Submit");
        public static string NW_IMPORT_LBL_UPDATE_STATUS = GetString("Update status");
        public static string NW_IMPORT_MAP_USERS = GetString("Map users");

        public static string NW_IMPORT_DROPDOWN_NO_OPTIMIZATION = GetString("No viewpoint optimization");
        public static string NW_IMPORT_DROPDOWN_FAST_ZOOM_TO = GetString("Fast Zoom-to viewpoint (no snapshot)");
        public static string NW_IMPORT_DROPDOWN_SNAPSHOT_ONLY = GetString("Snapshot");

        public static string NW_IMPORT_LBL_CREATE_COMMENTS = GetString("Create and update comments");

        public static string GUI_LBL_SAVE_CAMERA = GetString("Camera and clippingplanes only");

        public static string NW_META_DATA_CLASH_STATUS = GetString("Status");
        public static string NW_META_DATA_FOUND = GetString("Found");
        public static string NW_META_DATA_CLASH_POINT = GetString("Clash point");
        public static string NW_META_DATA_DISTANCE = GetString("Distance");
        public static string NW_META_DATA_ASSIGNED_TO = GetString("Assigned to");
        public static string NW_META_DATA_APPROVED_BY = GetString("Approved by");
        public static string NW_META_DATA_CLASH_NAME = GetString("Clash name");
        public static string NW_META_DATA_FIRST_ITEM = GetString("First item");
        public static string NW_META_DATA_SECOND_ITEM = GetString("Second item");
        public static string NW_META_DATA_ELEMENT_ID = GetString("Element ID");
        public static string NW_META_DATA_LAYER = GetString("Layer");
        public static string NW_META_DATA_QUICK_PROPERTIES = GetString("Quick properties");
        public static string NW_META_DATA_ITEM_NAME = GetString("Item name");
        public static string NW_META_DATA_ITEM_TYPE = GetString("Item type");

        public static string NW_CLSH_GUI_LBL_TESTS = GetString("Clash test");
        public static string NW_CLSH_GUI_LBL_FROM_GROUP = GetString("from group");
        public static string NW_CLSH_GUI_LBL_FROM_INDIVIDUAL = GetString("from individual clashes");
        public static string NW_CLSH_GUI_LBL_SHOW_BC_CLOSED = GetString("Show closed or approved issues");
        public static string NW_CLSH_GUI_LBL_SHOW_INDIVIDUAL = GetString("Show individual clashes");
        public static string NW_CLSH_GUI_LBL_ADD_TESTNAME = GetString("Add testname to issue title");
        public static string NW_CLSH_GUI_LBL_GRP_VIEWPOINTS = GetString("Create group viewpoints");

        public static string NW_CLSH_COLUMN_NW_TITLE = GetString("Clash name");
        public static string NW_CLSH_COLUMN_NW_ASSIGNED = GetString("Assigned");
        public static string NW_CLSH_COLUMN_NW_STATUS = GetString("Status");
        public static string NW_CLSH_COLUMN_OBJECTS = GetString("Objects");
        public static string NW_CLSH_COLUMN_CREATED = GetString("Created");
        public static string NW_CLSH_COLUMN_TITLE = GetString("Title");
        public static string NW_CLSH_COLUMN_ASSIGNED = GetString("Assigned");
        public static string NW_CLSH_COLUMN_STATUS = GetString("Status");
        public static string NW_CLSH_COLUMN_CLASH_TITLE = GetString("Clash title");
        public static string NW_CLSH_COLUMN_NR_GROUP = GetString("No group");
        public static string NW_CLSH_COLUMN_NR_INDIVIDUAL = GetString("No individual");

        public static string NW_CLSH_NO_ACCESS = GetString("Access denied...");

        public static string NW_SVPT_GUI_LBL_TOP_FOLDER = GetString("Saved viewpoints folder");
        public static string NW_SVPT_COLUMN_TOP_GROUP = GetString("Top folder");
        public static string NW_SVPT_COLUMN_GROUP = GetString("Folder");
        public static string NW_SVPT_COLUMN_NAME = GetString("Name");
        public static string NW_SVPT_COLUMN_NR_COMMENTS = GetString("No comments");
        public static string NW_SVPT_COLUMN_IN_BC = GetString("In BC");
        public static string NW_SVPT_COLUMN_LINKED = GetString("Linked");
        public static string NW_SVPT_GUI_LBL_SHOW_IN_BC = GetString("Show not linked viewpoints");
        public static string NW_SVPT_GUI_LBL_ADD_FOLDERNAME = GetString("Add foldername to issue title");

        public static string NW_LEVEL_GRID = GetString("Level / Grid");

        // Issue title when only one issue of type is updated
        public static string NW_CLSH_ISSUE_UPDATED_S = GetString("{0} issue updated");

        // Issue title when one issue of type is updated and one created
        public static string NW_CLSH_ISSUE_CREATED_S_UPDATED_S = GetString("{0} issue created and {1} issue updated");
        /// <summary>
        /// The counts are filled into placeholders, and nothing in AppConfiguration chooses between
        /// the singular and plural variants. For example, NW_CLSH_ISSUE_CREATED_S_UPDATED_P
        /// formatted with 1 and 3 gives "1 issue created and 3 issues(s) updated".
        /// </summary>
        public static string NW_CLSH_ISSUE_CREATED_S_UPDATED_P = GetString("{0} issue created and {1} issues(s) updated");

        // Issue title when multiple issues of type are updated
        public static string NW_CLSH_ISSUE_UPDATED_P = GetString("{0} issues updated");

        // Issue title when multiple issues of type are updated
        public static string NW_CLSH_ISSUE_CREATED_P_UPDATED_S = GetString("{0} issues created and {1} issue updated");
        // Issue title when multiple issues of type are updated
        public static string NW_CLSH_ISSUE_CREATED_P_UPDATED_P = GetString("{0} issues created and {1} issue(s) updated");

        public static string NW_IMPORT_ISSUE_CREATED_S = GetString("{0} issue created");

        public static string NW_SVPT_ISSUE_CREATED_S_SKIPPED_S = GetString("{0} issue created and {1} issue already imported");
        public static string NW_SVPT_ISSUE_CREATED_S_SKIPPED_P = GetString("{0} issue created and {1} issue(s) already imported");

        public static string NW_IMPORT_ISSUE_CREATED_P = GetString("{0} issues created");

        public static string NW_SVPT_ISSUE_CREATED_P_SKIPPED_S = GetString("{0} issues created and {1} issue already imported");
        /// <summary>
        /// The _S and _P forms here follow the same pattern as the clash messages above: {0} is the
        /// created count and {1} is the already-imported count.
        /// </summary>
        public static string NW_SVPT_ISSUE_CREATED_P_SKIPPED_P = GetString("{0} issues created and {1} already imported");

        public static string NW_SVPT_ISSUE_VP_TOO_MANY_COMPONENTS = GetString("with too many elements");


        public static string NW_TEXT_ERROR_CANT_FIND_DOCKPANE_PLUGIN = GetString("Couldn't find the Navisworks DockPane Plugin");


        public static string NW_GUI_SAVED_VIEWPOINTS = GetString("Saved viewpoints");
        public static string NW_SVPT_GUI_LBL_CREATE_COMMENTS = GetString("Create comments");

        public static string NW_TEXT_CLIPPINGPLANES_AS_BOX = GetString("Clipping planes will be constructed into box...");
        public static string NW_TEXT_SET_CLIPPINGPLANES = GetString("Activating saved clipping planes...");

        public static string NW_GUI_TLTP_IMPORT_ISSUES = GetString("Create/update issues (CTRL+I)");

        // ===================================================================
        // Errors
        public static string NW_ERROR_ZOOM_PREPARE_VIEW = GetString("Error preparing view - zoom to components");

        public static string NW_ISSUE_TITLE_UNTITLED = GetString("Untitled");

        public static string NW_TEXT_BOX_NO_SELECTED = GetString("No box selected");

        // Select all
        public static string NW_CLASH_TEST_SELECT_ALL = GetString("Select all clashes (CTRL-A)");

        // Individual clashes
        public static string NW_CLASH_GROUP_TEXT_INDIVIDUAL_SHOW = GetString("Show individual clashes (CTRL-G)");

        // Select all for saved viewpoints
        public static string NW_SAVED_VIEWPOINT_FOLDER_SELECT_ALL = GetString("Select all folders (CTRL-A)");

        /// <summary>
        /// These const strings hold their own names as values. Being const, they cannot be
        /// reassigned and do not change with language.
        /// </summary>
        public const string NW_STATUS_APPROVED_LC = "NW_STATUS_APPROVED_LC";
        public const string NW_STATUS_RESOLVED_LC = "NW_STATUS_RESOLVED_LC";
        public const string NW_DESCRIPTION_CLASH = "NW_DESCRIPTION_CLASH";

        // Notification if not online
        public static string NW_UPDATE_CLASH_NOT_ONLINE = GetString("Update not possible, online mode disabled due to no matching clashes");

        // Issue text  for saved viewpoint
        public static string NW_ISSUE_SAVEDVIEWPOINT_DESCRIPTION = GetString("Saved viewpoint");

        public static string NW_MATCHING_GROUP_POST_NAME = GetString("No matching clash found...");

        /// <summary>
        /// NW_TLTP_CLASH_ONLY_ONLINE and NW_TLTP_UPDATE_ONLY_ONLINE pass identical text to
        /// GetString, so both hold the same result.
        /// </summary>
        public static string NW_TLTP_NO_MATCHING_CLASH = GetString("No matching clashes or issues");
        public static string NW_TLTP_MATCHING_CLASH = GetString("Matching clash or issue found");
        public static string NW_TLTP_MATCHING_CLASH_DUPLICATE = GetString("Multiple matching clashes or issues found");
        public static string NW_TLTP_CLASH_ONLY_ONLINE = GetString("Only enabled in online mode");
        public static string NW_TLTP_UPDATE_ONLY_ONLINE = GetString("Only enabled in online mode");

        public static string NW_TEXT_SELECT_TO_START_CREATION = GetString("Select testname and clash(es) to create issues");
        public static string NW_TEXT_SELECT_TO_START_CREATION_NO_CLASH = GetString("Select testname to create these issues");

        // Progress reporting texts
        public static string NW_TEXT_PROGRESS_UPDATE_VISIBLE = GetString("Determine if elements are visible");
        public static string NW_TEXT_PROGRESS_UPDATE_MODELS = GetString("Determine models in use");

        public static string NW_TEXT_PROGRESS_BEGIN_VISIBLE_MAIN = GetString("Set the view - adjust camera and visibility");
        public static string NW_TEXT_PROGRESS_BEGIN_VISIBLE_MESSAGE = GetString("Set the view - adjust visibility");

        public static string NW_TEXT_PROGRESS_BEGIN_VISIBLE_COLORED_MESSAGE = GetString("Set the view - adjust visibility and colors");
        public static string NW_TEXT_PROGRESS_BEGIN_VISIBLE_SUB_MESSAGE = GetString("Set the view - override visibility");
        public static string NW_TEXT_PROGRESS_BEGIN_VISIBLE_COLORED_SUB_MESSAGE = GetString("Set the view - override visibility and color");
        public static string NW_TEXT_PROGRESS_BEGIN_SYNC_ONLINE = GetString("Syncing online project");
        public static string NW_TEXT_PROGRESS_BEGIN_SYNC_CLASH_ISSUE = GetString("Finding clashes and issues to sync");

        public static string NW_TEXT_PROGRESS_BEGIN_SAVE_CURRENT_VIEW = GetString("Get current camera");
        public static string NW_TEXT_PROGRESS_BEGIN_SYNC_CLIENTISSUEIDS = GetString("Synchronize client issue identifications");
        public static string NW_TEXT_PROGRESS_BEGIN_UPDATE_CLASH_ISSUES = GetString("Start updating issues ");
        public static string NW_TEXT_PROGRESS_BEGIN_CREATE_CLASH_ISSUES = GetString("Create issues");
        public static string NW_TEXT_PROGRESS_BEGIN_PUBLISH = GetString("Publishing changes");
        public static string NW_TEXT_PROGRESS_BEGIN_CREATE_ISSUES_TITLE = GetString("Use cached models to obtain components");
        public static string NW_TEXT_PROGRESS_BEGIN_CREATE_ISSUES_MESSAGE = GetString("Obtain components");
        public static string NW_TEXT_PROGRESS_BEGIN_CACHE_MODELS = GetString("Cache models");
        public static string NW_TEXT_PROGRESS_BEGIN_VIEW_PREPARE = GetString("Prepare view to zoom to components");
        public static string NW_TEXT_PROGRESS_BEGIN_ANALYZE_SELECTED = GetString("Analyzing selected items");
        public static string NW_TEXT_PROGRESS_BEGIN_ADD_ITEMS_TITLE = GetString("Checking if cached models are still valid");
        public static string NW_TEXT_PROGRESS_BEGIN_ADD_ITEMS_MESSAGE = GetString("Identifying specific model items");

        public static string NW_TEXT_FETCH_INFO_FROM_BIMCOLLAB = GetString("Fetching issue information from online project");
        public static string NW_TEXT_REFRESH_INFO_FROM_BIMCOLLAB = GetString("Refreshing issue information from online project");


        // -----------------
        // Tooltips
        public static string NW_IMPORT_ISSUE_DESCRIPTION_PREFIX = GetString("Description in issue title");

        public static string NW_IMPORT_ISSUE_DONT_CHANGE_USER = GetString("- Don't change user - ");
        public static string NW_CLSH_GUI_TTIP_GRP_VIEWPOINTS = GetString("Create issues for group viewpoints instead of individual (CTRL-G)");
        public static string NW_IMPORT_TTIP_ASSIGN_UPDATE_TO = GetString("All updated issues will be assigned to...");
        public static string NW_IMPORT_TTIP_CREATE_COMMENTS = GetString("Create a comment with the latest clash information and update title");
        public static string NW_IMPORT_TTIP_REACTIVATE_ACTIVE = GetString("Reactivate issue if it is closed or approved...");
        public static string NW_IMPORT_TTIP_UPDATE_STATUS = GetString("Update issuestatus by clash status...");
        public static string NW_IMPORT_TTIP_VIEWPOINT_OPTIMIZATION = GetString("Performance optimizer for workstations with low video memory. Note: fast zoom-to viewpoints do not include snapshots.");
        public static string NW_IMPORT_TTIP_MAP_USERS = GetString("Map Navisworks users to BIMcollab users");
        public static string NW_IMPORT_TTIP_USE_SVP = GetString("Use the Navisworks native viewpoints, resulting in issues that are zoom-to only");

        public static string NW_IMPORT_TTIP_ISSUE_DESCRIPTION_PREFIX = GetString("Add the issue description to the issue title and add prefix as default");
        public static string NW_CLSH_GUI_TTIP_ADD_TESTNAME_VP = GetString("Add testname to issue title and use a prefix for defaults (CTRL-T)");

        public static string NW_IMPORT_TTIP_ISSUE_DESCRIPTION_PREFIX_VP = GetString("Add the issue description to the issue title and add prefix as default");
        public static string NW_IMPORT_TTIP_CREATE_COMMENTS_VP = GetString("Create one comment on issue created from a group viewpoint");
        public static string NW_CLSH_GUI_TTIP_GRP_VIEWPOINTS_VP = GetString("Create issue for group viewpoints and not one for each viewpoint (CTRL-G)");

        // TEXT
        public static string TEXT_NO_CLASH_ISSUE_MESSAGE = GetString("No clashes or issues available...");

        public static string UI_TMR_PROJECT_LEADER = GetString("Project leader");
        public static string UI_TMR_EDITOR = GetString("Editor");
        public static string UI_TMR_VIEWER = GetString("Viewer");
        public static string UI_TMR_REVIEWER = GetString("Reviewer");

        public static string GUI_TLTP_BOX = GetString("Create clipping box around highlighted viewpoint (SHIFT-CTRL-B)");

        /// <summary>
        /// Ranks from 1 to 6 for zoom messages. Sorting lZoomMessages by these numbers puts the
        /// 2D-view notice first and the projection switch last. They are not const, so assigning
        /// one at run time changes that order.
        /// </summary>
        public static int ZOOMMESSAGE_ORDER_2D_VIEW = 1;

        public static int ZOOMMESSAGE_ORDER_COMPONENTS_NOT_FOUND = 2;

        public static int ZOOMMESSAGE_ORDER_COMPONENTS_NOT_FOUND_LINKED_FILES = 3;

        public static int ZOOMMESSAGE_ORDER_CLIPPINGPLANES = 4;

        public static int ZOOMMESSAGE_ORDER_COLORED_COMPONENTS = 5;

        public static int ZOOMMESSAGE_ORDER_PROJECTION_SWITCH = 6;

        /// <summary>
        /// These are const uint values. PI_RADIANS is 180 because pi radians equal 180 degrees, so
        /// DEFAULT_FIELD_OF_VIEW in radians is 60 * Math.PI / 180, about 1.047. Because the
        /// operands are uint, 60 / 180 on its own is 0 in integer arithmetic, so a double such as
        /// Math.PI has to enter before the division.
        /// </summary>
        public const uint DEFAULT_VIEW_TO_WORLD_SCALE = 10;
        public const uint DEFAULT_FIELD_OF_VIEW = 60;
        public const uint PI_RADIANS = 180;

        /// <summary>
        /// 3600 * 24 is 86400 seconds, one day; iSecondsInADay further down computes the same
        /// number as an int. Because the field is uint, subtracting a larger value wraps around to
        /// a large positive number instead of going negative, unless the subtraction is done in a
        /// checked context.
        /// </summary>
        public static uint BC_DEADLINE_PASSED = 3600 * 24;
        public static uint BC_TIMESTAMP_FORMAT_USER_LOCAL = 1;

        // Dockpane
        public const int DOCKPANE_PREFERRED_WIDTH = 440;
        /// <summary>
        /// The preferred width equals the minimum width, 440, so there is no slack between the two.
        /// Only the height, 690, has no matching minimum here.
        /// </summary>
        public const int DOCKPANE_PREFERRED_HEIGHT = 690;
        public const int DOCKPANE_MIN_WIDTH = 440;

        // Statuses
        public const uint BC_ISSUE_STATUS_ACTIVE = 0;
        /// <summary>
        /// The issue status codes 0, 1 and 2 are const uint, so they work as switch case labels and
        /// cannot be reassigned.
        /// </summary>
        public const uint BC_ISSUE_STATUS_RESOLVED = 1;
        public const uint BC_ISSUE_STATUS_CLOSED = 2;

        // Errors
        public const uint BC_ERROR_INTERFACE_VERSION = 1;
        /// <summary>
        /// The error codes are const uint and are not consecutive, so they cannot serve as array
        /// indexes. Code has to compare against each value, for example in a switch statement.
        /// </summary>
        public const uint BC_ERROR_CONNECTION = 2;
        public const uint BC_ERROR_AUTHENTICATION = 3;
        public const uint BC_ERROR_INVALID_TOKEN = 29;
        public const uint BC_ERROR_NO_SERVER = 60;
        public const uint BC_ERROR_INVALID_SERVER = 61;
        public const uint BC_ERROR_UNRECOGNIZED = 62;
        public const uint BC_ERROR_SERVER_CONFIGURATION = 73;
        public const uint BC_ERROR_WEBVIEW_CANCELED = 96;

        //---------------------------------------------------------------
        // Defaults
        //---------------------------------------------------------------
        // default new imported issue is next highest unique id
        public static uint iIssueIdx = 1;
        /// <summary>
        /// Both counters start at 1 rather than 0. As uint they cannot go negative, but
        /// incrementing past uint.MaxValue wraps to 0 outside a checked context.
        /// </summary>
        public static uint iCommentIdx = 1;

        /// <summary>
        /// This is the same 86400 as BC_DEADLINE_PASSED, computed as 24 * 60 * 60 in int
        /// arithmetic.
        /// </summary>
        public static int iSecondsInADay = 24 * 60 * 60;

        // License
        public static bool bLicenseMessageShown;

        // Filters
        public static bool bHideInvisibleForAll = false;
        /// <summary>
        /// The filter state starts with only active and to-approve issues shown and
        /// invisible-for-all issues not hidden. Every index filter starts at 0.
        /// </summary>
        public static bool bShowActive = true;
        public static bool bShowResolved = false;
        public static bool bShowClosed = false;
        public static bool bShowToApprove = true;
        public static int iFilterAreaIndex = 0;
        public static int iFilterMilestoneIndex = 0;
        public static int iFilterLabelIndex = 0;
        public static int iFilterTypeIndex = 0;
        public static int iFilterCustom1Index = 0;
        public static int iFilterCustom2Index = 0;
        /// <summary>
        /// The start value is the number of an enum member declared outside AppConfiguration. If
        /// that member has no explicit number, reordering the enum changes this start value.
        /// </summary>
        public static int iFilterPriorityIdx = (int)ZeroOrHighestPriority.WWLC_NULL_PRIORITY;
        public static OperatorType filterPriorityOperator = OperatorType.GreaterThanOrEquals;
        public static int iFilterFavoriteIdx = favoritesSetNone; // -1 is no selection
        /// <summary>
        /// BC_DEADLINE_PASSED (86400) is cast explicitly from uint to int; it fits, so nothing is
        /// lost. BC_DEADLINE_PASSED is a static field rather than a const, so it must stay declared
        /// above this line, or this initializer would read 0.
        /// </summary>
        public static int iFilterDeadline = (int)BC_DEADLINE_PASSED;
        public static OperatorType filterDeadlineOperator = OperatorType.LessThanOrEquals;

        /// <summary>
        /// The email filters start null. Null and an empty string are different values, so if both
        /// are to mean "no filter", checks have to use string.IsNullOrEmpty.
        /// </summary>
        public static string sFilterAssignedToEmail = null;

        public static string sFilterCreatedByEmail = null;
        public static string sFilterApprovalEmail = null;

        public const bool MULTI_EDIT_CONST = true;

        /// <summary>
        /// The licence check starts as not done (false) and there is no activation object yet
        /// (null) until code inside AppConfiguration sets them.
        /// </summary>
        private static bool bLicenseCheckedAndValid = false;
        private static BCFLicenseManager.ProductActivation _activation=null;
        /// <summary>
        /// The object is created eagerly during type initialization, so the WebServiceParams
        /// constructor runs the first time any AppConfiguration member is touched. If that
        /// constructor throws, the whole type fails to initialize.
        /// </summary>
        public static WebServiceParams mWS_Params = new AppConfiguration.WebServiceParams();
        /// <summary>
        /// The lookbehind requires the text "Exception Code: 0x" without including it in the match.
        /// Optional whitespace may follow, and then the hexadecimal digits are captured in the
        /// group ExceptionCode. With IgnoreCase, both the label and the digits match in any letter
        /// case; for example, "exception code: 0x 1a2B" captures "1a2B". The compiled Regex object
        /// is shared by all callers, and matching on one Regex instance from several threads is
        /// allowed.
        /// </summary>
        private static Regex srxExceptionCode = new Regex(@"(?<=Exception Code: 0x)\s*(?<ExceptionCode>[0-9A-F]+)", RegexOptions.IgnoreCase);
    }
}
