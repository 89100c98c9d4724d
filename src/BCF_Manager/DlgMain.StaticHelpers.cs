/*
 * Gives DlgMain its shared static state and a set of static helpers that wrap calls to Windows
 * Forms, System.IO, reflection and the application's own services. The static constructor first
 * runs the startup warm-up through InitializeBcfService, and only then sets the issue-list flags,
 * selection indices and the brushes, pens and colours used for painting. Nearly every helper takes
 * its arguments as object, casts them to the concrete type it needs and forwards a single call, so
 * an argument of the wrong runtime type throws InvalidCastException at the cast. Some helpers are
 * meant to be called as a group: enumeration goes through GetToolStripItems,
 * GetArrangedEnumerator, MoveNextEnumerator and GetEnumeratorCurrent, and each redraw suspension
 * through ClearCachedData needs a later RefreshView.
 */
namespace BCF_Manager
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using App.Configuration;
    using App.Startup;
    using App.Metadata;
    using IconResources;

    public partial class DlgMain : System.Windows.Forms.UserControl
    {
        static DlgMain()
        {
            // Runs before any static field below is assigned, so the warm-up cannot see the values
            // set in the rest of this constructor.
            InitializeBcfService();
            bIssuesLoading = false;
            // Starts outside the range a zero-based position can take, as iSelectedProjectIndex
            // does with -1 below.
            _issueDataIssueIndex = UInt32.MaxValue;
            iSelectedProjectIndex = -1;
            IFCelemsZoomedTo = new List<string>();
            sMessageBoxCaption = string.Empty;
            iInitialDialogWidth = 0;
            iInitialDialogHeight = 0;
            bZoomMessageVisible = false;

            emptyItem = new System.Windows.Forms.ListViewItem();

            // White is shared by WhiteBrush, the starting colour of ColorBrush and the text colour
            // used for selected rows.
            col = Color.White;
            WhiteBrush = new SolidBrush(col);
            // ColorBrush is a separate SolidBrush from WhiteBrush, so changing its Color later
            // leaves WhiteBrush white.
            ColorBrush = new SolidBrush(col);
            // Selected rows are painted in pairs: ColorSelected with white text while active, and
            // the grey ColorSelectedNonActive with black text otherwise.
            ColorSelected = new SolidBrush(Color.FromArgb(51, 153, 255));
            ColorSelectedText = col;
            ColorSelectedNonActive = new SolidBrush(Color.FromArgb(168, 168, 168));
            ColorSelectedTextNonActive = Color.Black;
            BlackPen = new System.Drawing.Pen(Color.Black);
            // Set here rather than as a constant, so it is read as a static field at run time.
            MIN_ISSUE_COLUMN_WIDTH_PX = 54;
        }

        /// <summary>
        /// Returns whatever ReloadIssueList(false) returns. This is the only instance method in
        /// this part of the class.
        /// </summary>
        private int ResolveSelectionIndex()
        {
            return ReloadIssueList(false);
        }

        /// <summary>
        /// TrackEvent casts its arguments to string, so this value and the one from GetSaveBcfEvent
        /// must be strings when they are passed on.
        /// </summary>
        internal static object GetAnalyticsCategory()
        {
            return AnalyticsCategories.IssueManagement;
        }

        internal static object GetSaveBcfEvent()
        {
            return AnalyticsEvents.SaveBCF;
        }

        /// <summary>
        /// Both arguments are cast to string before forwarding, so a null passes through as null,
        /// while a non-string argument throws.
        /// </summary>
        internal static void TrackEvent(object category, object eventName)
        {
            SharedAnalytics.TrackEvent((string)category, (string)eventName);
        }

        internal static void LogMessage(object message)
        {
            // Forwards the argument to AppConfiguration.ResetState and does nothing else.
            AppConfiguration.ResetState(message);
        }

        /// <summary>
        /// Gives a constant result that does not depend on any state, and IsAlwaysDisabled below is
        /// its opposite.
        /// </summary>
        internal static bool IsAlwaysEnabled()
        {
            return true;
        }

        internal static bool IsAlwaysDisabled()
        {
            return false;
        }

        internal static System.Windows.Forms.DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        internal static bool HasActiveSession()
        {
            return AppConfiguration.IsActivated();
        }

        /// <summary>
        /// Casts whatever the string table returns for the index to string, so a non-string entry
        /// throws.
        /// </summary>
        internal static string GetRowValue(int index)
        {
            return (string)Resources2.StringTable.GetString(index);
        }

        internal static void ReleaseObject(object value)
        {
            // Forwards the value to AppConfiguration.ShowExportUnavailableMessage.
            AppConfiguration.ShowExportUnavailableMessage(value);
        }

        internal static object GetOpenProject(object model)
        {
            // The model must be a DataModels.DataModel. GetProjectIssueCount and GetProjectName
            // below cast to BcfModel.DataModel instead.
            return ((DataModels.DataModel)model).Gvqu5ImHot();
        }

        internal static uint GetProjectCount(object model)
        {
            return ((DataModels.DataModel)model).RKUuC8Rxpf();
        }

        internal static uint GetProjectIssueCount(object model)
        {
            return ((BcfModel.DataModel)model).BBf5JfYNJZ();
        }

        internal static string GetLocalizedText(object key)
        {
            return PRIVIVEX.Localization.GetText((string)key);
        }

        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static object GetControlCursor(object control)
        {
            return ((Control)control).Cursor;
        }

        internal static object GetDefaultCursor()
        {
            return System.Windows.Forms.Cursors.Default;
        }

        internal static void SetControlCursor(object control, object cursor)
        {
            ((System.Windows.Forms.Control)control).Cursor = (System.Windows.Forms.Cursor) cursor;
        }

        /// <summary>
        /// first and second are passed through to ShowYesNoMessageBox unchanged and in the same order.
        /// </summary>
        internal static DialogResult ShowConfirmDialog(bool first, bool second, object text)
        {
            return ShowYesNoMessageBox(first, second, text);
        }

        internal static bool DirectoryExists(object path)
        {
            return Directory.Exists((string)path);
        }

        /// <summary>
        /// With recursive false, Directory.Delete throws IOException if the directory is not empty.
        /// A missing directory throws DirectoryNotFoundException, which DirectoryExists can rule
        /// out first.
        /// </summary>
        internal static void DeleteDirectory(object path, bool recursive)
        {
            Directory.Delete((string)path, recursive);
        }

        internal static void ClearCache()
        {
            // Forwards to AppConfiguration.SaveSettingsToRegistry.
            AppConfiguration.SaveSettingsToRegistry();
        }

        internal static object GetProjectName(object model)
        {
            return ((BcfModel.DataModel)model).cy45C44IdK();
        }

        internal static void SetDialogFileName(object dialog, object fileName)
        {
            ((FileDialog)dialog).FileName = (string)fileName;
        }

        /// <summary>
        /// FileDialog.Filter throws ArgumentException if the text is not made of description and
        /// pattern pairs separated by '|'.
        /// </summary>
        internal static void SetDialogFilter(object dialog, object filter)
        {
            ((FileDialog)dialog).Filter = (string)filter;
        }

        internal static object GetDialogFileName(object dialog)
        {
            return ((FileDialog)dialog).FileName;
        }

        internal static bool IsNullOrEmptyString(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        internal static void ResetDataState()
        {
            // Forwards to AppConfiguration.LoadSettings.
            AppConfiguration.LoadSettings();
        }

        internal static void SetDialogInitialDirectory(object dialog, object directory)
        {
            ((FileDialog)dialog).InitialDirectory = (string)directory;
        }

        /// <summary>
        /// For "C:\a\b.bcf" this returns "C:\a", and GetFileNameOnly returns "b.bcf". For a root
        /// path such as "C:\" it returns null.
        /// </summary>
        internal static object GetDirectoryName(object path)
        {
            return Path.GetDirectoryName((string)path);
        }

        internal static object GetFileNameOnly(object path)
        {
            return Path.GetFileName((string)path);
        }

        /// <summary>
        /// Shows the dialog modally and returns only after the user closes it.
        /// </summary>
        internal static System.Windows.Forms.DialogResult ShowCommonDialog(object dialog)
        {
            return ((System.Windows.Forms.CommonDialog)dialog).ShowDialog();
        }

        internal static object GetWaitCursor()
        {
            return System.Windows.Forms.Cursors.WaitCursor;
        }

        /// <summary>
        /// Unlike SetControlCursor, this sets the cursor globally through Cursor.Current, and
        /// Windows Forms can reset it once messages are processed again.
        /// </summary>
        internal static void SetCurrentCursor(object cursor)
        {
            Cursor.Current = (Cursor)cursor;
        }

        /// <summary>
        /// FileDialog.FilterIndex is one-based, so the first filter pair gives 1.
        /// </summary>
        internal static int GetDialogFilterIndex(object dialog)
        {
            return ((FileDialog) dialog).FilterIndex;
        }
        
        internal static void SaveWithVersion(object model, object path, Versioning.BcfVersion sBcfVersion)
        {
            ((BcfModel.DataModel)model).Save((string)path, sBcfVersion);
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static void SetToolTipText(object toolTip, object control, object text)
        {
            ((System.Windows.Forms.ToolTip)toolTip).SetToolTip((Control)control, (string)text);
        }

        internal static float GetScaleFactor()
        {
            // Returns the result of IconHelper.GetDpiScale unchanged.
            return IconHelper.GetDpiScale();
        }

        /// <summary>
        /// Returns a ToolStripItemCollection, which derives from ArrangedElementCollection, so its
        /// result can be passed to GetArrangedEnumerator.
        /// </summary>
        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        internal static object GetArrangedEnumerator(object collection)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)collection).GetEnumerator();
        }

        /// <summary>
        /// Only valid after MoveNextEnumerator has returned true. Before the first move, or after
        /// it returns false, Current has no defined item.
        /// </summary>
        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }

        /// <summary>
        /// Padding is a struct, so the value returned is a copy. Changing it affects the item only
        /// after it is passed back through SetToolStripItemMargin, and the same holds for the
        /// padding pair below.
        /// </summary>
        internal static Padding GetToolStripItemMargin(object item)
        {
            return ((ToolStripItem)item).Margin;
        }

        internal static void SetToolStripItemMargin(object item, System.Windows.Forms.Padding margin)
        {
            ((System.Windows.Forms.ToolStripItem)item).Margin = margin;
        }

        internal static Padding GetToolStripItemPadding(object item)
        {
            return ((ToolStripItem)item).Padding;
        }

        internal static void SetToolStripItemPadding(object item, System.Windows.Forms.Padding padding)
        {
            ((System.Windows.Forms.ToolStripItem)item).Padding = padding;
        }

        internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
        {
            // Forwards the token to MetadataTokenResolver, and GetTypeFromHandle below turns the
            // handle into a Type.
            return MetadataTokenResolver.GetTypeHandle(token);
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        internal static bool AreTypesEqual(Type first, Type second)
        {
            // Compares references, which works here because the runtime keeps one Type object for
            // each loaded type.
            return first == second;
        }

        internal static int GetDropDownButtonWidth(object button)
        {
            return ((System.Windows.Forms.ToolStripSplitButton)button).DropDownButtonWidth;
        }

        internal static void SetDropDownButtonWidth(object button, int width)
        {
            ((System.Windows.Forms.ToolStripSplitButton)button).DropDownButtonWidth = width;
        }

        internal static bool MoveNextEnumerator(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        internal static void DisposeObject(object disposable)
        {
            ((System.IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Calls SuspendRedraw on the control. Each call should be matched by RefreshView on the
        /// same control, or the control stays unpainted.
        /// </summary>
        internal static void ClearCachedData(object control)
        {
            DlgMain.ControlHelper.SuspendRedraw(control);
        }

        internal static void RefreshView(object control)
        {
            DlgMain.ControlHelper.ResumeRedraw(control);
        }

        /// <summary>
        /// Reading Handle creates the window handle if it does not exist yet.
        /// </summary>
        internal static nint GetControlHandle(object control)
        {
            return ((Control)control).Handle;
        }

        internal static IntPtr IntToIntPtr(int value)
        {
            return (System.IntPtr) value;
        }

        /// <summary>
        /// Throws NullReferenceException if the handler is null, and InvalidCastException if args
        /// is not an EventArgs.
        /// </summary>
        internal static void InvokeEventHandler(object handler, object sender, object args)
        {
            ((System.EventHandler)handler).Invoke(sender, (System.EventArgs)args);
        }
        
        internal static void BringControlToFront(object control)
        {
            ((Control)control).BringToFront();
        }

        /// <summary>
        /// Delegate.Combine returns the other argument when one is null. Two non-null delegates of
        /// different types throw ArgumentException.
        /// </summary>
        internal static object CombineDelegates(object first, object second)
        {
            return Delegate.Combine((Delegate)first, (Delegate)second);
        }

        /// <summary>
        /// Delegate.Remove takes out the last matching entry, returns null once the list is empty,
        /// and returns source unchanged when there is no match.
        /// </summary>
        internal static object RemoveDelegate(object source, object value)
        {
            return Delegate.Remove((Delegate)source, (Delegate)value);
        }

        internal static bool IsToolStripItemVisible(object item)
        {
            return ((System.Windows.Forms.ToolStripItem)item).Visible;
        }

        internal static void SetToolStripItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        /// <summary>
        /// ToLower uses the current culture, so results can differ between machines with different
        /// locale settings.
        /// </summary>
        internal static object ToLowerText(object text)
        {
            return ((string)text).ToLower();
        }

        internal static bool StartsWithText(object text, object prefix)
        {
            return ((string)text).StartsWith((string)prefix);
        }

        /// <summary>
        /// For "abc" and 1 this returns "bc". An index equal to the length returns an empty string,
        /// and a larger one throws ArgumentOutOfRangeException.
        /// </summary>
        internal static object SubstringFrom(object text, int startIndex)
        {
            return ((string)text).Substring((int)startIndex);
        }

        /// <summary>
        /// For "//path" with trim chars { '/' } this returns "path". A null or empty array trims
        /// leading white space instead.
        /// </summary>
        internal static object TrimStartChars(object text, object trimChars)
        {
            return ((string)text).TrimStart((char[])trimChars);
        }

        /// <summary>
        /// Forwards to AppConfiguration.InsertZoomMessage with the message and its position.
        /// </summary>
        internal static void ApplyLayout(object message, int index)
        {
            AppConfiguration.InsertZoomMessage(message, index);
        }

        internal static int GetListCount(object list)
        {
            // Only a List<AppConfiguration.ZoomMessage> is accepted here. Any other list type
            // throws at the cast.
            return ((List<AppConfiguration.ZoomMessage>)list).Count;
        }

        internal static void SetToolStripItemVisible(object item, bool visible)
        {
            ((ToolStripItem)item).Visible = visible;
        }

        internal static object GetGridColumns(object grid)
        {
            return ((DataGridView)grid).Columns;
        }

        internal static object GetColumnByName(object columns, object name)
        {
            return ((System.Windows.Forms.DataGridViewColumnCollection) columns)[(string) name];
        }

        internal static void SetColumnHeaderText(object column, object text)
        {
            ((DataGridViewColumn)column).HeaderText = (string)text;
        }

        /// <summary>
        /// This and the five helpers below each cast to one concrete user control and call its
        /// Localize, so passing the wrong control throws.
        /// </summary>
        internal static void LocalizeIssueDetails(object control)
        {
            ((UcIssueDetails)control).Localize();
        }

        internal static void LocalizeQuickEditIssues(object control)
        {
            ((UcQuickEditIssues)control).Localize();
        }

        internal static void LocalizeQuickComment(object control)
        {
            ((UcQuickComment)control).Localize();
        }

        internal static void LocalizeQuickIssueInfo(object control)
        {
            ((UcQuickIssueInfo)control).Localize();
        }

        internal static void LocalizeEditComment(object control)
        {
            ((UcEditComment)control).Localize();
        }

        internal static void LocalizeSelectNotifiedUsers(object control)
        {
            ((UcSelectNotifiedUsers)control).Localize();
        }

        internal static void SetToolStripItemToolTipText(object item, object text)
        {
            ((ToolStripItem)item).ToolTipText = (string)text;
        }

        internal static object GetImportButtonCaption()
        {
            return App_Interface.GetImportButtonCaption();
        }

        /// <summary>
        /// Called first in the static constructor, which makes StartupHelper.WarmUp run before
        /// DlgMain's static fields are set.
        /// </summary>
        internal static void InitializeBcfService()
        {
            StartupHelper.WarmUp();
        }

        internal static object GetControlFont(object control)
        {
            return ((Control)control).Font;
        }

        /// <summary>
        /// Reads the static flag directly, so the result reflects its value at the moment of the
        /// call.
        /// </summary>
        internal static bool IsProjectLoaded()
        {
            return AppConfiguration.bProjectLoaded;
        }

        internal static void SetControlFont(object control, object font)
        {
            ((System.Windows.Forms.Control)control).Font = (System.Drawing.Font) font;
        }

        internal static object GetExecutingAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }

        internal static object GetAssemblyLocation(object assembly)
        {
            return ((Assembly)assembly).Location;
        }

        /// <summary>
        /// Assembly.LoadFrom returns the same loaded assembly when the same path is loaded again.
        /// </summary>
        internal static object LoadAssemblyFrom(object path)
        {
            return Assembly.LoadFrom((string)path);
        }

        internal static DialogResult ShowMessage(object text)
        {
            return MessageBox.Show((string)text);
        }

        /// <summary>
        /// The caller owns the returned Graphics and should dispose it, for example through
        /// DisposeObject.
        /// </summary>
        internal static object CreateControlGraphics(object control)
        {
            return ((Control)control).CreateGraphics(); 
        }

        /// <summary>
        /// With this comparer, "Issue" and "ISSUE" compare as equal whatever the current culture
        /// is.
        /// </summary>
        internal static object GetInvariantComparer()
        {
            return System.StringComparer.InvariantCultureIgnoreCase;
        }

        internal static bool IsAutoSyncEnabled()
        {
            return AppConfiguration.isAutoSyncEnabled;
        }

        /// <summary>
        /// The state must be a DlgMain.AutoSyncState. RunPendingSync below uses the same cast.
        /// </summary>
        internal static void SetAutoSyncPullSuspended(object state, bool suspended)
        {
            ((DlgMain.AutoSyncState)state).AutoSyncPullSuspended = suspended;
        }

        /// <summary>
        /// Calls ClearIssueGuids on the auto-sync state and nothing else.
        /// </summary>
        internal static void RunPendingSync(object state)
        {
            ((DlgMain.AutoSyncState)state).ClearIssueGuids();
        }
    }
}
