/*
 * Wraps framework, host-API and application calls in small static methods on the partial
 * AppConfiguration class. Most of them take and return object and cast to the concrete type
 * inside. Passing the wrong type raises InvalidCastException at the wrapper, not at the caller.
 * The ForwardTo…, Run…, Write…, Open…Key, ShowExportBcfUnavailable, IsSettingsReady and CropImage
 * wrappers pass their argument to another member of the class unchanged. The isAutoSyncEnabled
 * static field is the one piece of state here: SetAutoSyncEnabled writes it and
 * IsAutoSyncEnabledValue reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using BCFLicenseManager;

namespace App.Configuration {
    internal partial class AppConfiguration {
        /// <summary>
        /// IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so this reports the bitness
        /// of the running process, not of the operating system.
        /// </summary>
        internal static int GetPointerSize() {
            return IntPtr.Size;
        }
        internal static object GetApplicationGui() {
            return Autodesk.Navisworks.Api.Application.Gui;
        }
        internal static object GetMainWindow(object gui) {
            return ((Autodesk.Navisworks.Api.ApplicationParts.IApplicationGui)gui).MainWindow;
        }
        internal static IntPtr GetWindowHandle(object window) {
            return ((IWin32Window)window).Handle;
        }
        /// <summary>
        /// Control.FromHandle returns null when the handle belongs to a native window that no
        /// Windows Forms control wraps, so callers must handle a null result.
        /// </summary>
        internal static object FindControlByHandle(IntPtr handle) {
            return Control.FromHandle(handle);
        }
        internal static void SetControlEnabled(object control, bool enabled) {
            ((Control)control).Enabled = enabled;
        }
        internal static void ForwardToDhpHandler(object value) {
            RunWithRetry(value);
        }
        internal static void ForwardToUfvHandler(object value) {
            ResetState(value);
        }
        internal static object GetUserEmail(object activation) {
            return ((ProductActivation)activation).UserEmail;
        }
        /// <summary>
        /// A null argument casts to a null string and yields true, while any non-string object
        /// throws instead of returning false.
        /// </summary>
        internal static bool IsNullOrEmptyText(object text) {
            return string.IsNullOrEmpty((string)text);
        }
        internal static void RunVlDAction() {
            SaveSettingsToRegistry();
        }
        internal static void InvokeWorkflowStep(object model) {
            ((DataModels.DataModel)model).RunWorkflowStep();
        }
        internal static ActivationExitCode GetActivationExitCode(object activation) {
            return ((ProductActivation)activation).ExitCode;
        }
        internal static bool IsBcfPaidUser(object activation) {
            return ((ProductActivation)activation).BCFMPaidUser;
        }
        internal static object GetLocalizedText(object key) {
            return PRIVIVEX.Localization.GetText((string)key);
        }
        /// <summary>
        /// This uses the WPF MessageBox from System.Windows, not the Windows Forms one, and it
        /// blocks until the user closes the dialog.
        /// </summary>
        internal static System.Windows.MessageBoxResult ShowMessageBox(object text, object caption, System.Windows.MessageBoxButton buttons, System.Windows.MessageBoxImage icon) {
            return System.Windows.MessageBox.Show((string)text, (string)caption, buttons, icon);
        }
        internal static bool IsSettingsReady() {
            return IsActivated();
        }
        internal static void ShowExportBcfUnavailable(object value) {
            ShowExportUnavailableMessage(value);
        }
        internal static void SetStatusText(object form, object title) {
            ((BcfManagerUpdate.NewVersionForm)form).ShowWithTitle((string)title);
        }
        /// <summary>
        /// Task.Start throws InvalidOperationException if the task was already started or was
        /// created in a running state, such as by Task.Run.
        /// </summary>
        internal static void StartTask(object task) {
            ((Task)task).Start();
        }
        /// <summary>
        /// DoEvents pumps the Windows Forms message queue on the calling thread, so event handlers
        /// can run re-entrantly before this returns.
        /// </summary>
        internal static void ProcessPendingEvents() {
            System.Windows.Forms.Application.DoEvents();
        }
        internal static void SleepThread(int milliseconds) {
            Thread.Sleep(milliseconds);
        }
        internal static bool IsTaskCompleted(object task) {
            return ((Task)task).IsCompleted;
        }
        internal static object GetResolveAssemblyName(object args) {
            return ((ResolveEventArgs)args).Name;
        }
        internal static object SplitText(object text, object separators) {
            return ((string)text).Split((char[])separators);
        }
        /// <summary>
        /// Assembly.LoadFrom loads into the load-from context and throws FileNotFoundException when
        /// the path does not exist.
        /// </summary>
        internal static object LoadAssemblyFrom(object path) {
            return Assembly.LoadFrom((string)path);
        }
        /// <summary>
        /// Process.Start can return null when no new process is started, for example when an
        /// existing process handles a shell-executed document.
        /// </summary>
        internal static object StartProcess(object fileName, object arguments) {
            return Process.Start((string)fileName, (string)arguments);
        }
        internal static object GetWaitCursor() {
            return Cursors.WaitCursor;
        }
        /// <summary>
        /// Cursor.Current stays in effect only until the message loop next processes input, so a
        /// wait cursor set here reverts once messages are pumped.
        /// </summary>
        internal static void SetCurrentCursor(object cursor) {
            Cursor.Current = (Cursor)cursor;
        }
        internal static bool HasProcessExited(object process) {
            return ((Process)process).HasExited;
        }
        internal static object GetDefaultCursor() {
            return Cursors.Default;
        }
        /// <summary>
        /// OpenSubKey returns null rather than throwing when the subkey is absent. Writing to the
        /// result requires writable to be true.
        /// </summary>
        internal static object OpenRegistrySubKey(object key, object name, bool writable) {
            return ((RegistryKey)key).OpenSubKey((string)name, writable);
        }
        /// <summary>
        /// When the named value is missing, GetValue returns defaultValue as given. For example, a
        /// missing name with default 0 yields a boxed 0.
        /// </summary>
        internal static object GetRegistryValue(object key, object name, object defaultValue) {
            return ((RegistryKey)key).GetValue((string)name, defaultValue);
        }
        /// <summary>
        /// CreateSubKey opens the subkey if it already exists and creates it otherwise, returning a
        /// writable key in both cases.
        /// </summary>
        internal static object CreateRegistrySubKey(object key, object name) {
            return ((RegistryKey)key).CreateSubKey((string)name);
        }
        internal static object GetLanguageCode(object language) {
            return PRIVIVEX.Localization.GetLanguageCode((string)language);
        }
        internal static bool IsValidLanguageCode(object code) {
            return BCF_Manager.SettingsLanguage.IsValidLanguageCode((string)code);
        }
        internal static object GetCurrentUiCulture() {
            return CultureInfo.CurrentUICulture;
        }
        internal static object GetTwoLetterIsoLanguageName(object culture) {
            return ((CultureInfo)culture).TwoLetterISOLanguageName;
        }
        internal static object TrimText(object text) {
            return ((string)text).Trim();
        }
        internal static object ToLowerText(object text) {
            // ToLower uses the current culture, so under Turkish culture "I" becomes a dotless "ı"
            // rather than "i".
            return ((string)text).ToLower();
        }
        /// <summary>
        /// The string != operator compares ordinally and accepts nulls on either side.
        /// </summary>
        internal static bool IsTextNotEqual(object first, object second) {
            return (string)first != (string)second;
        }
        internal static object OpenProductRegistryKey(object value) {
            return OpenRegistryKey(value);
        }
        internal static object OpenPluginSettingsKey() {
            return OpenSettingsKey();
        }
        /// <summary>
        /// Unlike IsTextIdentical, this calls Equals on first, so a null first argument throws
        /// NullReferenceException instead of returning false.
        /// </summary>
        internal static bool IsTextEqual(object first, object second) {
            return ((string)first).Equals((string)second);
        }
        internal static void SetAutoSyncEnabled(bool enabled) {
            isAutoSyncEnabled = enabled;
        }
        internal static void ForwardToDkhHandler(object value) {
            LoadRecentFiles(value);
        }
        internal static void ForwardToPsoHandler(object value) {
            LoadFilterState(value);
        }
        internal static void ForwardToDtlHandler(object value) {
            LoadConnectMrus(value);
        }
        internal static object UnsealHexPayload(object value) {
            return Codec.HexCodec.UnsealPayload(value);
        }
        internal static void ClearStringList(object list) {
            ((List<string>)list).Clear();
        }
        internal static void ClearEntryList(object list) {
            ((List<AppConfiguration.ConnectMru>)list).Clear();
        }
        internal static void ClearProgressList(object list) {
            ((List<AppConfiguration.CurrentProjectEntry>)list).Clear();
        }
        /// <summary>
        /// Math.Abs throws OverflowException for int.MinValue, because +2147483648 does not fit in
        /// an int.
        /// </summary>
        internal static int GetAbsoluteValue(int value) {
            return Math.Abs(value);
        }
        /// <summary>
        /// SetValue picks the registry kind from the runtime type: an int becomes REG_DWORD, a
        /// string REG_SZ and a string[] REG_MULTI_SZ. The key must have been opened writable.
        /// </summary>
        internal static void SetRegistryValue(object key, object name, object value) {
            ((RegistryKey)key).SetValue((string)name, value);
        }
        internal static bool IsAutoSyncEnabledValue() {
            return isAutoSyncEnabled;
        }
        internal static object GetDjwValue(object value) {
            return Codec.HexCodec.SealPayload(value);
        }
        internal static void WriteRecentProjects(object value) {
            SaveRecentProjects(value);
        }
        internal static void ForwardToPdhHandler(object value) {
            SaveRecentConnections(value);
        }
        internal static void ForwardToOzqHandler(object value) {
            SaveProjectFilters(value);
        }
        /// <summary>
        /// With throwOnMissingValue set to true, deleting an absent value throws ArgumentException.
        /// With false, the call does nothing.
        /// </summary>
        internal static void DeleteRegistryValue(object key, object name, bool throwOnMissingValue) {
            ((RegistryKey)key).DeleteValue((string)name, throwOnMissingValue);
        }
        internal static int GetStringListCount(object list) {
            return ((List<string>)list).Count;
        }
        internal static int GetEntryListCount(object list) {
            return ((List<AppConfiguration.ConnectMru>)list).Count;
        }
        internal static int GetProgressListCount(object list) {
            return ((List<AppConfiguration.CurrentProjectEntry>)list).Count;
        }
        internal static object GetComboBoxItems(object comboBox) {
            return ((ComboBox)comboBox).Items;
        }
        internal static object GetComboBoxItemsEnumerator(object items) {
            return ((ComboBox.ObjectCollection)items).GetEnumerator();
        }
        /// <summary>
        /// Current is undefined until MoveNext has returned true, so each read must follow a
        /// successful MoveNext.
        /// </summary>
        internal static object GetEnumeratorCurrent(object enumerator) {
            return ((IEnumerator)enumerator).Current;
        }
        internal static object GetLabelText(object entry) {
            return ((IssueLists.LabeledEntry)entry).Label;
        }
        internal static object GetControlFont(object control) {
            return ((Control)control).Font;
        }
        /// <summary>
        /// The size is measured in pixels with GDI text rendering for the given font, which suits
        /// sizing a control such as the drop-down width set below.
        /// </summary>
        internal static Size MeasureTextSize(object text, object font) {
            return TextRenderer.MeasureText((string)text, (Font)font);
        }
        internal static bool MoveEnumeratorNext(object enumerator) {
            return ((IEnumerator)enumerator).MoveNext();
        }
        internal static void DisposeObject(object disposable) {
            ((IDisposable)disposable).Dispose();
        }
        internal static void SetComboBoxDropDownWidth(object comboBox, int width) {
            ((ComboBox)comboBox).DropDownWidth = width;
        }
        internal static object MatchRegex(object regex, object input) {
            return ((Regex)regex).Match((string)input);
        }
        internal static bool IsGroupSuccess(object group) {
            return ((Group)group).Success;
        }
        internal static object GetMatchGroups(object match) {
            return ((Match)match).Groups;
        }
        /// <summary>
        /// Index 0 is the whole match and numbered groups start at 1. For the pattern (\d+)-(\d+)
        /// on "12-34", index 1 is "12" and index 2 is "34".
        /// </summary>
        internal static object GetGroupAt(object groups, int index) {
            return ((GroupCollection)groups)[index];
        }
        internal static object GetCaptureValue(object capture) {
            return ((Capture)capture).Value;
        }
        /// <summary>
        /// int.Parse uses the current culture and throws FormatException on non-numeric text and
        /// OverflowException outside the int range.
        /// </summary>
        internal static int ParseInt(object text) {
            return int.Parse((string)text);
        }
        /// <summary>
        /// StartsWith(string) is culture-sensitive, unlike the ordinal comparison in TextContains.
        /// </summary>
        internal static bool TextStartsWith(object text, object prefix) {
            return ((string)text).StartsWith((string)prefix);
        }
        /// <summary>
        /// The count caps the number of pieces, and the last piece keeps the remaining separators:
        /// "a=b=c" split on '=' with count 2 gives "a" and "b=c".
        /// </summary>
        internal static object SplitTextWithLimit(object text, object separators, int count) {
            return ((string)text).Split((char[])separators, count);
        }
        internal static uint ComputeStringHashValue(object text) {
            return StringHasher.ComputeStringHash((string)text);
        }
        internal static bool IsTextIdentical(object first, object second) {
            return (string)first == (string)second;
        }
        internal static void ForwardToIwlHandler(object issue) {
            ((IssueModel.Issue)issue).Apply();
        }
        internal static bool IsIssueModified(object issue) {
            return ((IssueModel.Issue)issue).CheckState();
        }
        internal static void ForwardToYcqHandler(object issue, bool value) {
            ((IssueModel.Issue)issue).SetFlag(value);
        }
        /// <summary>
        /// Message returns only the top-level exception's text. Inner exceptions are not included.
        /// </summary>
        internal static object GetExceptionMessage(object exception) {
            return ((Exception)exception).Message;
        }
        internal static bool TextContains(object text, object value) {
            return ((string)text).Contains((string)value);
        }
        internal static object GetFileVersionInfo(object path) {
            // FileVersionInfo.GetVersionInfo throws FileNotFoundException for a missing file.
            // GetFileVersion yields null when the file has no version resource.
            return FileVersionInfo.GetVersionInfo((string)path);
        }
        internal static object GetFileVersion(object versionInfo) {
            return ((FileVersionInfo)versionInfo).FileVersion;
        }
        internal static uint GetS2Count(object model) {
            return ((BcfModel.DataModel)model).GetCount();
        }
        internal static object GetS2Item(object model, uint index) {
            return ((BcfModel.DataModel)model).GetItem(index);
        }
        internal static bool IsQcbReady(object user) {
            return ((MarkupModels.UserRecord)user).IsReady();
        }
        internal static object GetQcbValue(object user) {
            return ((MarkupModels.UserRecord)user).GetValue();
        }
        internal static object GetQcbName(object user) {
            return ((MarkupModels.UserRecord)user).GetName();
        }
        internal static object GetWorkflowValue(object model) {
            return ((DataModels.DataModel)model).GetWorkflowValue();
        }
        internal static TeamRoles.TeamMemberRole GetQcbMode(object user) {
            return ((MarkupModels.UserRecord)user).GetRole();
        }
        /// <summary>
        /// GDI+ requires the stream to stay open for the lifetime of the returned Image. Disposing
        /// it early can make later drawing or saving fail.
        /// </summary>
        internal static object LoadImageFromStream(object stream) {
            return Image.FromStream((Stream)stream);
        }
        internal static Size GetClientSize(object control) {
            return ((Control)control).ClientSize;
        }
        internal static object GetPictureBoxImage(object pictureBox) {
            return ((PictureBox)pictureBox).Image;
        }
        internal static int GetImageWidth(object image) {
            return ((Image)image).Width;
        }
        internal static int GetImageHeight(object image) {
            return ((Image)image).Height;
        }
        internal static object CropImage(object image, Rectangle area) {
            return CropBitmap(image, area);
        }
        /// <summary>
        /// Assigning a new Image does not dispose the one the PictureBox held before.
        /// </summary>
        internal static void SetPictureBoxImage(object pictureBox, object image) {
            ((PictureBox)pictureBox).Image = (Image)image;
        }
        /// <summary>
        /// Graphics.FromImage throws for images with an indexed pixel format. The returned Graphics
        /// holds GDI+ resources and needs disposing, for example through DisposeObject.
        /// </summary>
        internal static object CreateGraphicsFromImage(object image) {
            return Graphics.FromImage((Image)image);
        }
        /// <summary>
        /// The source rectangle is scaled to fill the destination rectangle. A 100×50 source drawn
        /// into a 200×100 destination appears at double size.
        /// </summary>
        internal static void DrawImageRegion(object graphics, object image, Rectangle destination, Rectangle source, GraphicsUnit unit) {
            ((Graphics)graphics).DrawImage((Image)image, destination, source, unit);
        }
        internal static int GetControlWidth(object control) {
            return ((Control)control).Width;
        }
        internal static int GetControlHeight(object control) {
            return ((Control)control).Height;
        }
        /// <summary>
        /// Convert.ToInt16 rounds to the nearest integer with ties going to even, so 2.5 becomes 2
        /// and 3.5 becomes 4. Values outside -32768..32767 throw OverflowException.
        /// </summary>
        internal static short ConvertToInt16(float value) {
            return Convert.ToInt16(value);
        }
        /// <summary>
        /// The resolution is in dots per inch as stored in the image metadata, independent of its
        /// pixel width and height.
        /// </summary>
        internal static float GetHorizontalResolution(object image) {
            return ((Image)image).HorizontalResolution;
        }
        internal static float GetVerticalResolution(object image) {
            return ((Image)image).VerticalResolution;
        }
        /// <summary>
        /// SetResolution changes only the stored DPI metadata and does not resample pixels, so
        /// Width and Height stay the same.
        /// </summary>
        internal static void SetBitmapResolution(object bitmap, float horizontal, float vertical) {
            ((Bitmap)bitmap).SetResolution(horizontal, vertical);
        }
    }
}
