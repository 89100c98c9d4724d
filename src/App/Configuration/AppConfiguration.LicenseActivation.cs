/*
 * Holds static application settings and license activation logic: derived flags, filter reset and
 * refresh, ordered zoom messages, license checks, activation setup, a blocking task runner, an
 * assembly resolver and registry key selection. InitializeActivation fills _activation, the
 * activation email fields and bLicenseCheckedAndValid. IsLicenseValid then reads that state first
 * and only runs RunLicenseCheck when neither cached source reports a valid license. RunWithRetry
 * and StartProcess loop with sleeps on the calling thread, so they block their caller until the
 * work finishes.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Configuration
{
    internal partial class AppConfiguration
    {
        public static bool isAutoSyncEnabled
        {
            get
            {
                return _isAutoSyncEnabled;
            }
            set
            {
                _isAutoSyncEnabled = value;
            }
        }

        public static bool useQuickZoom
        {
            get
            {
                // Read-only and derived: true only while zoomToMode is QuickZoom, so it cannot be
                // set separately.
                return zoomToMode == BCF_Manager.ZoomToMode.QuickZoom;
            }
        }

        /// <summary>
        /// Makes text end with the suffix from GetLocalizedString(21750), appending it only when
        /// absent, so a second call leaves the value unchanged.
        /// </summary>
        private static string ReadNonEmptyString(object value)
        {
            string text = (string)value;

            if (!EndsWithText(text, GetLocalizedString(21750)))
            {
                text = (string)ConcatStrings(text, GetLocalizedString(21750));
            }

            return text;
        }

        /// <summary>
        /// When text ends with the suffix ReadNonEmptyString appends, one trailing character is
        /// dropped; otherwise the text is returned as is.
        /// </summary>
        private static string TrimTrailingSeparator(object value)
        {
            string text = (string)value;

            if (EndsWithText(text, GetLocalizedString(21750)))
            {
                text = (string)GetSubstring(text, 0, GetStringLength(text) - 1);
            }

            return text;
        }

        /// <summary>
        /// An empty choice among issues, clash_results and cb_Closed turns all three on, and
        /// cb_ToApprove is OR-ed into the third argument. Example: (false, false, false, false,
        /// true) becomes ConfigureDataModel(mDataModel, false, true, true, true).
        /// </summary>
        public static void RefreshFilteredView(bool clash_tests, bool issues, bool clash_results, bool cb_Closed, bool cb_ToApprove)
        {
            if (!issues && !clash_results && !cb_Closed)
            {
                issues = true;
                clash_results = true;
                cb_Closed = true;
            }

            ConfigureDataModel(mDataModel, clash_tests, issues, clash_results | cb_ToApprove, cb_Closed);
        }

        public static void InsertZoomMessage(object message, int order)
        {
            ZoomMessage zoomMessage = default;
            zoomMessage.sMessage = (string)message;
            zoomMessage.iOrder = order;

            int index = 0;

            // Walks past every entry whose iOrder is less than or equal to order, so lZoomMessages
            // stays sorted and equal orders keep arrival order. Example: orders [1, 3, 3, 5] with
            // order 3 insert at index 3.
            while (index < GetListCount(lZoomMessages) && lZoomMessages[index].iOrder <= order)
            {
                index++;
            }

            lZoomMessages.Insert(index, zoomMessage);
        }

        public static void SanitizeInput(ref string text)
        {
            // The second replacement runs on the result of the first, and the ref parameter writes
            // the result back to the caller's variable.
            text = (string)ReplaceText(text, GetLocalizedString(21732), GetLocalizedString(15878));

            text = (string)ReplaceText(text, GetLocalizedString(82636), GetLocalizedString(82644));
        }

        public static void ResetFilters(bool close = true)
        {
            sCurrentProjectGuid = "";
            sCurrentSpace = "";

            // close=true turns every show flag off, and close=false turns every one on.
            bHideInvisibleForAll = !close;
            bShowActive = !close;
            bShowResolved = !close;
            bShowClosed = !close;
            bShowToApprove = !close;

            // Every index filter goes to -1, the deadline to 0 with a less-than-or-equal operator,
            // and priority to an equals operator.
            iFilterAreaIndex = -1;
            iFilterMilestoneIndex = -1;
            iFilterLabelIndex = -1;
            iFilterTypeIndex = -1;
            iFilterCustom1Index = -1;
            iFilterCustom2Index = -1;
            iFilterPriorityIdx = -1;
            filterPriorityOperator = OperatorType.Equals;
            iFilterDeadline = 0;
            filterDeadlineOperator = OperatorType.LessThanOrEquals;
            sFilterAssignedToEmail = "";
            sFilterCreatedByEmail = "";
            sFilterApprovalEmail = "";
            iFilterFavoriteIdx = -1;
        }

        /// <summary>
        /// Checks run cheapest first: an activation that reports activated, then the cached flag
        /// from InitializeActivation, and only then the external check.
        /// </summary>
        public static bool IsLicenseValid()
        {
            if (_activation != null && IsProductActivated(_activation))
            {
                return true;
            }

            if (bLicenseCheckedAndValid)
            {
                return true;
            }

            // Without the license manager file a message is shown and false is returned, and
            // RunLicenseCheck is not called.
            if (!FileExists(sLicenseManagerPath))
            {
                ShowMessage(PRIVIVEX.Localization.GetText(LICENSE_CHECKER_MISSING_MESSAGE, new object[] { FILENAME_LICENSE_CHECKER, GetLocalizedString(16092) }), GetLocalizedString(16092), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }

            RunLicenseCheck();

            // _activation is read again after RunLicenseCheck, and a null activation counts as
            // unlicensed.
            BCFLicenseManager.ProductActivation activation = _activation;

            if (activation == null)
            {
                return false;
            }

            return IsLicenseActivated(activation);
        }

        public static void InitializeActivation()
        {
            LicenseContext context = new LicenseContext();

            // TLS 1.2 is selected before the activation is built.
            SetSecurityProtocol(System.Net.SecurityProtocolType.Tls12);

            // A pointer size of 4 bytes means a 32-bit process.
            context.is32bit = GetPointerSize() == 4;
            context.activation = null;

            Control hostControl = (Control)GetTopLevelControl(GetControlFromHandle(GetMainWindowHandle(GetCurrentProcess())));

            if (hostControl != null)
            {
                // The main window's top-level control is disabled while the activation is built.
                // The exception is caught and logged, so the re-enable below still runs when
                // building fails.
                SetControlEnabled(hostControl, false);
            }

            try
            {
                InvokeOnDispatcher(new Action(context.BuildActivation));
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            if (hostControl != null)
            {
                SetControlEnabled(hostControl, true);
            }

            _activation = context.activation;

            object email;

            // An empty activation email is replaced by GetLocalizedString(45122), and the same
            // value goes to both the online and offline web-service email fields.
            if (IsNullOrEmptyText(GetActivationEmail(context.activation)))
            {
                email = GetLocalizedString(45122);
            }
            else
            {
                email = GetActivationEmail(context.activation);
            }

            string userEmail = (string)email;

            activationEmail = userEmail;
            mWS_Params.User_email = userEmail;
            mWS_Params.User_email_OFFLINE = userEmail;

            ApplyActivationSettings();

            if (mDataModel != null)
            {
                RefreshDataModel(mDataModel);
            }

            // Set last, after settings and the data model have been refreshed. It becomes the
            // cached flag that IsLicenseValid checks.
            bLicenseCheckedAndValid = IsProductActivated(context.activation);
        }

        public static bool HasValidActivation()
        {
            return GetActivationExitCode(_activation) == BCFLicenseManager.ActivationExitCode.OK;
        }

        /// <summary>
        /// Returns false when mWS_Params.IsEnabled is false, when mDataModel or its checker is
        /// null, or when the lookup throws. Otherwise it returns the checker's IsAvailable result.
        /// </summary>
        public static bool IsEditorFeatureEnabled()
        {
            bool result = mWS_Params.IsEnabled;

            if (!result)
            {
                return result;
            }

            try
            {
                var checker = mDataModel?.GetFeatureChecker(FeatureCatalog.FeatureName.featureIDSEditor);

                result &= checker?.IsAvailable() ?? false;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        public static bool IsActivated()
        {
            return IsActivationValid(_activation);
        }

        public static void ShowExportUnavailableMessage(object caption)
        {
            ShowWpfMessage(TranslateText(GUI_EXPORT_BCF_UNAVAILABLE), caption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
        }

        public static void SendWhenEnabled(object message)
        {
            // Sends only when mWS_Params.IsEnabled is false and IsSendingBlocked returns false.
            if (!mWS_Params.IsEnabled && !IsSendingBlocked())
            {
                SendMessage(message);
            }
        }

        public static void HandleError(object error)
        {
            ShowForm(new BcfManagerUpdate.NewVersionForm(), error);
        }

        /// <summary>
        /// Runs the action once on a task while this thread processes pending events every 250 ms,
        /// which keeps a UI thread responsive. Any exception recorded in context.innerException is
        /// thrown again here, after the task completes.
        /// </summary>
        internal static void RunWithRetry(object action)
        {
            DispatchContext context = new DispatchContext();
            context.action = (Action)action;
            context.innerException = null;

            Task task = new Task(new Action(context.InvokeSafely));

            StartTask(task);

            while (!IsTaskCompleted(task))
            {
                ProcessPendingEvents();
                Sleep(250);
            }

            if (context.innerException != null)
            {
                throw context.innerException;
            }
        }

        public static Assembly ResolveAssembly(object sender, object args)
        {
            Assembly result;

            try
            {
                string assemblyName = Enumerable.FirstOrDefault<string>((IEnumerable<string>)SplitText(GetRequestedName(args), new char[] { ',' }));

                // The path is built from this assembly's directory, the string from
                // GetLocalizedString(16964), the simple name and the string from
                // GetLocalizedString(82650).
                string filename = (string)ConcatFourStrings(GetDirectoryName(GetAssemblyLocation(GetCurrentAssembly())), GetLocalizedString(16964), assemblyName, GetLocalizedString(82650));

                if (FileExists(filename))
                {
                    result = (Assembly)LoadAssemblyFile(filename);
                }
                else
                {
                    result = null;
                }
            }
            catch (Exception)
            {
                // Any failure returns null, so the runtime carries on with its normal handling for
                // an unresolved assembly.
                result = null;
            }

            return result;
        }

        public static void StartProcess(object fileName, string arguments = "")
        {
            try
            {
                // Shows a busy cursor and polls every 500 ms until IsProcessReady returns true.
                // Exceptions are swallowed, and the default cursor is restored on both paths.
                Process process = (Process)LaunchProcess(fileName, arguments);

                SetCurrentCursor(GetBusyCursor());

                while (!IsProcessReady(process))
                {
                    Sleep(500);
                }
            }
            catch (Exception)
            {
            }

            SetCurrentCursor(GetDefaultCursor());
        }

        private static RegistryKey OpenRegistryKey(object application)
        {
            RegistryKey registryKey = (RegistryKey)OpenSubKey(application, REG_KEY_BIMCOLLAB, true);

            // The REG_KEY_BIMCOLLAB key is used directly only if it exists and has a
            // last-started-version value.
            bool hasLastStartedVersion = registryKey != null && GetRegistryValue(registryKey, REG_VALUE_LAST_STARTED_VERSION, null) != null;

            if (!hasLastStartedVersion)
            {
                // Otherwise REG_KEY_BIMCOLLAB is created and REG_KEY_BCF is tried. A missing
                // REG_KEY_BCF falls back to the created key, one lacking the value leads to
                // reopening REG_KEY_BIMCOLLAB, and one holding the value is kept.
                RegistryKey createdKey = (RegistryKey)CreateSubKey(application, REG_KEY_BIMCOLLAB);

                registryKey = (RegistryKey)OpenSubKey(application, REG_KEY_BCF, true);

                if (registryKey == null)
                {
                    registryKey = createdKey;
                }
                else if (GetRegistryValue(registryKey, REG_VALUE_LAST_STARTED_VERSION, null) == null)
                {
                    registryKey = (RegistryKey)OpenSubKey(application, REG_KEY_BIMCOLLAB, true);
                }
            }

            // Sets sLanguage as a side effect. The stored language is used if supported, then the
            // current culture's code, then the normalized GetLocalizedString(12720).
            string language = ReadStringValue(registryKey, REG_VALUE26, (string)NormalizeLanguage(""));

            if (IsSupportedLanguage(language))
            {
                sLanguage = language;

                return registryKey;
            }

            string fallbackLanguage = (string)GetLanguageCode(GetCurrentCulture());

            if (!IsSupportedLanguage(fallbackLanguage))
            {
                fallbackLanguage = (string)NormalizeLanguage(GetLocalizedString(12720));
            }

            sLanguage = fallbackLanguage;

            return registryKey;
        }
    }
}
