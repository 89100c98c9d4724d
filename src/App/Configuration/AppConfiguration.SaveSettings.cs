/*
 * Keeps user settings under the current-user registry hive. SaveSettingsToRegistry opens a nested
 * writable key, writes window, layout, proxy, account and view preferences into it, then hands the
 * same key to three history savers. LoadFilterState rebuilds the MRUs_Project list from numbered
 * values. The two list savers rewrite numbered values under one key. Every per-entry value name is
 * the settings prefix, a localized name and a 1-based entry number, so readers and writers must
 * build names the same way to meet.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace App.Configuration
{
    internal partial class AppConfiguration
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadFilterState(object c)
        {
            // Joins the prefix, the looked-up name and the entry number; for the first entry (i =
            // 0) the number part is "1", not "0".
            object ValueName(int nameId, int entry) => ConcatThreeStrings(sApplicationPrefixSettings, GetLocalizedString(nameId), entry.ToString());

            // Clearing first makes the registry contents replace the in-memory list instead of
            // adding to it.
            MRUs_Project.Clear();
            for (int i = 0; i < MAX_MRU_PROJECT; i++)
            {
                int entry = i + 1;
                string text = ReadStringValue(c, ValueName(82892, entry), "");
                // An empty service value ends the list, so a gap at entry N drops entries N and
                // above even if they exist; at most MAX_MRU_PROJECT entries are read.
                if (text == "")
                {
                    break;
                }

                CurrentProjectEntry prm = default(CurrentProjectEntry);
                prm.sService = text;
                prm.sUsername = ReadStringValue(c, ValueName(82934, entry), "");
                prm.sRefreshToken = ReadStringValue(c, ValueName(82978, entry), "");
                prm.sProjectName = ReadStringValue(c, ValueName(83030, entry), "");
                prm.sProjectGuid = ReadStringValue(c, ValueName(83080, entry), "");
                // Flags are stored as integers and only an exact 1 counts as true, so a missing
                // value (default 0) or a stored 2 both give false.
                prm.bShowActive = ReadIntValue(c, ValueName(83130, entry), 0) == 1;
                prm.bShowResolved = ReadIntValue(c, ValueName(83180, entry), 0) == 1;
                prm.bShowClosed = ReadIntValue(c, ValueName(83234, entry), 0) == 1;
                prm.bShowToApprove = ReadIntValue(c, ValueName(83284, entry), 0) == 1;
                prm.bHideInvisibleForAll = ReadIntValue(c, ValueName(83342, entry), 0) == 1;
                // Filter indexes default to -1 when the value is absent.
                prm.iAreaFilterIndex = ReadIntValue(c, ValueName(83414, entry), -1);
                prm.iMilestoneFilterIndex = ReadIntValue(c, ValueName(83462, entry), -1);
                prm.iLabelFilterIndex = ReadIntValue(c, ValueName(83520, entry), -1);
                prm.iTypeFilterIndex = ReadIntValue(c, ValueName(83570, entry), -1);
                prm.iCustom1FilterIndex = ReadIntValue(c, ValueName(83618, entry), -1);
                prm.iCustom2FilterIndex = ReadIntValue(c, ValueName(83672, entry), -1);
                prm.sAssignedToFilterEmail = ReadStringValue(c, ValueName(83726, entry), "");
                prm.sCreatedByFilterEmail = ReadStringValue(c, ValueName(83776, entry), "");
                prm.sApprovalFilterEmail = ReadStringValue(c, ValueName(83824, entry), "");
                prm.iPriorityFilterIdx = ReadIntValue(c, ValueName(83868, entry), -1);
                // The operator is stored by enum name; an empty or unknown string fails TryParse
                // and falls back to Equals.
                prm.priorityFilterOperator = Enum.TryParse(ReadStringValue(c, ValueName(83924, entry), ""), out OperatorType priorityOperator)
                    ? priorityOperator
                    : OperatorType.Equals;

                int favoriteIndex = ReadIntValue(c, ValueName(83986, entry), -1);
                // Only 0, 1 and 2 are kept; any other stored number, e.g. 5, becomes -1, the same
                // as a missing value.
                if (favoriteIndex != 0 && favoriteIndex != 1 && favoriteIndex != 2)
                {
                    favoriteIndex = -1;
                }
                prm.iFilterFavoriteIdx = favoriteIndex;

                prm.iDeadlineFilter = ConvertDeadlineFilter(ReadIntValue(c, ValueName(84042, entry), 0));
                // Unlike the priority operator, an unparsable deadline operator falls back to
                // LessThanOrEquals.
                prm.deadlineFilterOperator = Enum.TryParse(ReadStringValue(c, ValueName(84086, entry), ""), out OperatorType result)
                    ? result
                    : OperatorType.LessThanOrEquals;
                prm.sSessionId = ReadStringValue(c, ValueName(84148, entry), "");
                // This flag uses > 0 rather than == 1, so any positive stored value, e.g. 2, reads
                // as true.
                prm.bIsBcfApiService = ReadIntValue(c, ValueName(84196, entry), 0) > 0;
                MRUs_Project.Add(prm);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveSettingsToRegistry()
        {
            // Any exception in the try is logged and swallowed. Values written before the failure
            // stay written, and the later values and the three history saves are skipped.
            try
            {
                // Opened writable because every later write goes through this handle.
                object keyCU = OpenRegistryKey(Registry.CurrentUser, GetLocalizedString(82662), true);
                // Each level is created and then opened, and keyCU is reassigned to the deeper
                // key, so all values below land two levels beneath the first key.
                CreateRegistryKey(keyCU, REG_KEY1);
                keyCU = OpenRegistryKey(keyCU, REG_KEY1, true);
                CreateRegistryKey(keyCU, REG_KEY_BIMCOLLAB);
                keyCU = OpenRegistryKey(keyCU, REG_KEY_BIMCOLLAB, true);

                WriteRegistryValue(keyCU, REG_VALUE_LAST_STARTED_VERSION, sStartedVersionExpected);
                WriteRegistryValue(keyCU, REG_VALUE2, sViewSetting);
                WriteRegistryValue(keyCU, REG_VALUE3, sMinimizedState);
                WriteRegistryValue(keyCU, REG_VALUE4, iZoomScreenPosX);
                WriteRegistryValue(keyCU, REG_VALUE5, iZoomScreenPosY);
                WriteRegistryValue(keyCU, REG_VALUE6, iZoomScreenSizeX);
                WriteRegistryValue(keyCU, REG_VALUE7, iZoomScreenSizeY);
                WriteRegistryValue(keyCU, REG_VALUE8, iMainScreenPosX);
                WriteRegistryValue(keyCU, REG_VALUE9, iMainScreenPosY);
                WriteRegistryValue(keyCU, REG_VALUE10, sLinkObjects);
                WriteRegistryValue(keyCU, REG_VALUE12, mWS_Params.User_email);
                WriteRegistryValue(keyCU, REG_VALUE23, mWS_Params.User_email_OFFLINE);
                WriteRegistryValue(keyCU, REG_VALUE013, mWS_Params.RefreshToken);
                WriteRegistryValue(keyCU, REG_VALUE14, mWS_Params.WS_URL);
                WriteRegistryValue(keyCU, REG_VALUE19, sLastDirectoryUsed);
                // Booleans are written as 1 or 0, matching readers that test for 1.
                WriteRegistryValue(keyCU, REG_VALUE20, bClashCreateComments ? 1 : 0);
                WriteRegistryValue(keyCU, REG_VALUE21, bClashCreateViewpoints ? 1 : 0);
                WriteRegistryValue(keyCU, REG_VALUE24, iTileSize);
                WriteRegistryValue(keyCU, REG_VALUE25, _isTileView ? 1 : 0);
                WriteRegistryValue(keyCU, REG_VALUE26, sLanguage);
                WriteRegistryValue(keyCU, REG_VALUE28, sFirstName);
                WriteRegistryValue(keyCU, REG_VALUE29, sLastName);
                WriteRegistryValue(keyCU, REG_VALUE30, sRole);
                WriteRegistryValue(keyCU, REG_VALUE31, bSaveCameraAndSectionPlanesOnly ? 1 : 0);
                WriteRegistryValue(keyCU, REG_VALUE32, bSaveSnapshotOnly ? 1 : 0);
                WriteRegistryValue(keyCU, REG_VALUE34, bSaveSelected ? 1 : 0);
                WriteRegistryValue(keyCU, REG_VALUE_COLOR_ENABLED, showComponentColor ? 1 : 0);
                // Stores the result of IsAutoSyncEnabled() at save time rather than a field.
                WriteRegistryValue(keyCU, REG_VALUE_AUTO_SYNC_ENABLED, IsAutoSyncEnabled() ? 1 : 0);
                WriteRegistryValue(keyCU, REG_VALUE35, saveComponentColor ? 1 : 0);
                WriteRegistryValue(keyCU, REG_VALUE33, bAllowStatisticsTracking ? 1 : 0);
                WriteRegistryValue(keyCU, REG_VALUE22, bKeepProjectionMode ? 1 : 0);
                WriteRegistryValue(keyCU, REG_VALUE_PROXY_SERVER, sProxyServer);
                WriteRegistryValue(keyCU, REG_VALUE_PROXY_PORT, iProxyPort);
                WriteRegistryValue(keyCU, REG_VALUE_PROXY_NAME, sProxyName);
                // The proxy password goes through ProtectPassword before being written, not as
                // sProxyPass itself.
                WriteRegistryValue(keyCU, REG_VALUE_PROXY_PASS,
                    ProtectPassword(sProxyPass));
                WriteRegistryValue(keyCU, REG_VALUE_PROXY_ENABLED, bProxyEnabled ? 1 : 0);

                WriteRegistryValue(keyCU, REG_VALUE_WINDOW_WIDTH, iMainWindowWidth);
                WriteRegistryValue(keyCU, REG_VALUE_WINDOW_HEIGHT, iMainWindowHeight);
                WriteRegistryValue(keyCU, REG_VALUE_HEADERWIDTH_ISSUEINDEX, iDgvIssues_HeaderWidth_IssueIndex);
                WriteRegistryValue(keyCU, REG_VALUE_HEADERWIDTH_DATE, iDgvIssues_HeaderWidth_Date);
                WriteRegistryValue(keyCU, REG_VALUE_HEADERWIDTH_TITLE, iDgvIssues_HeaderWidth_Title);
                WriteRegistryValue(keyCU, REG_VALUE_HEADERWIDTH_STATUS, iDgvIssues_HeaderWidth_Status);
                WriteRegistryValue(keyCU, REG_VALUE_HEADERWIDTH_ASSIGNED, iDgvIssues_HeaderWidth_Assigned);
                WriteRegistryValue(keyCU, REG_VALUE_HEADERWIDTH_FAVORITES, iDgvIssues_HeaderWidth_Favorites);
                WriteRegistryValue(keyCU, REG_VALUE_HEADERWIDTH_TOPUBLISH, iDgvIssues_HeaderWidth_ToPublish);
                WriteRegistryValue(keyCU, REG_VALUE_HEADERWIDTH_AUTHOR, iDgvIssues_HeaderWidth_Author);
                WriteRegistryValue(keyCU, REG_VALUE_HEADERWIDTH_COMMENT_DATE, iComments_HeaderWidth_CommentDate);
                WriteRegistryValue(keyCU, REG_VALUE_HEADERWIDTH_COMMENT_TEXT, iComments_HeaderWidth_CommentText);
                WriteRegistryValue(keyCU, REG_VALUE_HEADERWIDTH_COMMENT_AUTHOR, iComments_HeaderWidth_CommentAuthor);
                // Enums are saved by name via ToString so they can be read back with
                // Enum.TryParse, as the operators in LoadFilterState are.
                WriteRegistryValue(keyCU, REG_VALUE_ZOOM_TO_MODE, zoomToMode.ToString());
                WriteRegistryValue(keyCU, REG_VALUE_VPCAPTURE_MODE, viewpointCaptureMode.ToString());

                // These run only if every write above succeeded, and they share the same open key.
                SaveProjectHistory(keyCU);
                SaveConnectionHistory(keyCU);
                SaveFileHistory(keyCU);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SaveRecentProjects(object c)
        {
            // Deletes every slot from 1 to MAX_MRU first, so when the list has shrunk the old
            // higher-numbered values do not linger. With MAX_MRU 10 and three entries, names 1–10
            // are removed and 1–3 rewritten.
            for (int i = 0; i < MAX_MRU; i++)
            {
                DeleteRegistryValue(c, ConcatThreeStrings(sApplicationPrefixSettings, GetLocalizedString(82856), (i + 1).ToString()), false);
            }
            // Writes entries at 1-based positions in list order; Count() is the LINQ extension,
            // evaluated on each pass of the loop.
            for (int j = 0; j < MruList.Count(); j++)
            {
                WriteRegistryValue(c, ConcatThreeStrings(sApplicationPrefixSettings, GetLocalizedString(82856), (j + 1).ToString()), MruList[j]);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SaveRecentConnections(object c)
        {
            // The same clear-then-rewrite pattern, bounded by MAX_MRU_CONNECT.
            for (int i = 0; i < MAX_MRU_CONNECT; i++)
            {
                DeleteRegistryValue(c, ConcatThreeStrings(sApplicationPrefixSettings, GetLocalizedString(82866), (i + 1).ToString()), false);
            }
            for (int j = 0; j < MRUs_Connect.Count(); j++)
            {
                // Only the service string of each connection entry is stored.
                WriteRegistryValue(c, ConcatThreeStrings(sApplicationPrefixSettings, GetLocalizedString(82866), (j + 1).ToString()),
                    MRUs_Connect[j].sService);
            }
        }
    }
}
