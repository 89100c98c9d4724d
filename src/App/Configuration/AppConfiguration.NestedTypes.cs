/*
 * Gathers thin static wrappers that cast an object argument to a concrete type and make one call
 * on it: GDI+ drawing, string handling, WinForms window placement, and queries on the data, issue
 * and markup models. Each wrapper is marked NoInlining and does no checks of its own, so a wrongly
 * typed argument surfaces as an InvalidCastException from the cast. The four nested classes share
 * one construction order: EnsureInitialized runs StartupHelper.WarmUp first, field defaults are
 * set next, and InitializeInstance receives the new object last. The structs and enums carry
 * per-project connection and filter settings, ordered messages, edit actions and connection modes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Configuration
{
    internal partial class AppConfiguration
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetWhiteColor()
        {
            return System.Drawing.Color.White;
        }
        /// <summary>
        /// Graphics.Clear repaints the whole drawing surface with the color, so anything drawn
        /// before the call is lost; callers clear first and draw afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearGraphics(object c, System.Drawing.Color e)
        {
            ((Graphics)c).Clear(e);
        }
        /// <summary>
        /// InterpolationMode only affects images scaled by later DrawImage calls, so it must be set
        /// before drawing, not after.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInterpolationMode(object c, System.Drawing.Drawing2D.InterpolationMode e)
        {
            ((Graphics)c).InterpolationMode = e;
        }
        /// <summary>
        /// After this call the Graphics object is unusable, so ClearGraphics and
        /// SetInterpolationMode must not be called on it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeGraphics(object c)
        {
            ((Graphics)c).Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallWithArguments(System.Boolean c,System.Boolean e,System.Boolean g,System.Boolean o,System.Boolean p,object r,System.Int32 s,System.Int32 v,System.Int32 x,System.Int32 y,OperatorType @as,object by,System.Int32 cb,System.Int32 @do,object dw,object ex,System.Int32 id,System.Int32 @if,OperatorType @in)
        {
            // All nineteen arguments go to BuildFilterInfo unchanged and in the same order. Many
            // share a type, so swapping two ints or bools still compiles; keep the order matched
            // to BuildFilterInfo.
            return BuildFilterInfo(c,e,g,o,p,r,s,v,x,y,@as,by,cb,@do,dw,ex,id,@if,@in);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object c)
        {
            // String.Concat treats null elements as empty, so {"a", null, "b"} gives "ab"; a null
            // array throws ArgumentNullException.
            return System.String.Concat((System.String[])c);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetValueByIndex(object c,System.UInt32 e)
        {
            // The index getters here and below cast to BcfModel.DataModel and return the model's
            // result boxed as object; a null model passes the cast and then fails with
            // NullReferenceException on the call.
            return ((BcfModel.DataModel)c).GetValue(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNameByIndex(object c,System.UInt32 e)
        {
            return ((BcfModel.DataModel)c).GetName(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object c,object e,object g)
        {
            // Fills {0} and {1}: "{0} of {1}" with 3 and 7 gives "3 of 7"; a format item above {1}
            // throws FormatException.
            return System.String.Format((System.String)c,e,g);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Boolean IsBlankValue(object c)
        {
            // Returns IsBlankText's answer unchanged; IsBlank further down uses
            // String.IsNullOrWhiteSpace directly instead.
            return IsBlankText(c);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTypeByIndex(object c,System.UInt32 e)
        {
            return ((BcfModel.DataModel)c).GetItemType(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusByIndex(object c,System.UInt32 e)
        {
            return ((BcfModel.DataModel)c).GetStatus(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFlagByIndex(object c,System.UInt32 e)
        {
            return ((BcfModel.DataModel)c).GetFlag(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatMessage(object c,object e)
        {
            // Only {0} can be filled here; a format string containing {1} throws FormatException.
            return System.String.Format((System.String)c,e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveRecord(object c,FieldIds.FieldId e)
        {
            // Looks the record up by a typed FieldIds.FieldId rather than by the uint index the
            // neighbouring getters use.
            return ((BcfModel.DataModel)c).GetRecord(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryCount(object c)
        {
            // The count comes back boxed as object, so callers must unbox it to the type
            // GetEntryCount returns.
            return ((FieldValues.CustomSelectField)c).GetEntryCount();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryAt(object c,System.UInt32 e)
        {
            return ((FieldValues.CustomSelectField)c).GetEntry(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollection(object c)
        {
            return ((Markup.MarkupElement)c).GetCollection();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSnapshot(object c)
        {
            return ((MarkupModels.UserRecord)c).GetSnapshot();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.UInt32 GetNextId(object c)
        {
            return ((IssueModel.Issue)c).GetNextId();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Boolean ContainsItem(object c,IssueOperationCatalog.IssueOperation e)
        {
            // Returns true or false from the issue itself; the operation value is passed through
            // without checks.
            return ((IssueModel.Issue)c).ContainsOperation(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Approvals.ApprovalStatus GetCurrentState(object c)
        {
            return ((IssueModel.Issue)c).GetApprovalStatus();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BCF_Manager.languageStatus GetLanguageStatus()
        {
            return ResolveLanguageStatus();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLanguageName(object c)
        {
            // The argument is cast to string before the lookup, so a non-string value throws
            // InvalidCastException here rather than inside Localization.
            return PRIVIVEX.Localization.GetLanguageName((System.String)c);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Boolean HasFlag(object c,System.UInt32 e)
        {
            // Forwards both arguments unchanged to ContainsValue and returns its result.
            return ContainsValue(c,e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.UInt32 GetCurrentIndex(object c)
        {
            return ReadCurrentIndex(c);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.UInt32 GetNextValue(object c,System.UInt32 e)
        {
            return ((IssueModel.Issue)c).GetNextValue(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.UInt32 GetTotalCount(object c)
        {
            return ((IssueModel.Issue)c).GetTotalCount();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Boolean IsBlank(object c)
        {
            // True for null, "" and "  \t"; false for " x ". A non-string argument throws
            // InvalidCastException.
            return System.String.IsNullOrWhiteSpace((System.String)c);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeArrayData(object c,System.RuntimeFieldHandle e)
        {
            // RuntimeHelpers.InitializeArray copies the static data behind the field handle into
            // the array; the array's element type and length must match that data's layout or the
            // runtime throws.
            RuntimeHelpers.InitializeArray((System.Array)c,e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinValues(object c,object e)
        {
            // Returns whatever SplitQuotedList produces from the two arguments, without further
            // processing.
            return SplitQuotedList(c,e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewLine()
        {
            // Environment.NewLine is "\r\n" on Windows.
            return System.Environment.NewLine;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendText(object c,object e)
        {
            // StringBuilder.Append returns the same builder, so calls can be chained; appending a
            // null string adds nothing.
            return ((System.Text.StringBuilder)c).Append((System.String)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSubstring(object c,System.Int32 e)
        {
            // "report.txt".Substring(7) gives "txt"; a start equal to the length gives an empty
            // string, a larger one throws ArgumentOutOfRangeException.
            return ((System.String)c).Substring(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimLeadingChars(object c,object e)
        {
            // If the char array is null or empty, TrimStart removes leading whitespace instead of
            // specific characters.
            return ((System.String)c).TrimStart((System.Char[])e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Int32 FindFirstOf(object c,object e,System.Int32 g)
        {
            // Searching "a,b;c" for {',', ';'} from index 2 returns 3; a miss returns -1 and a
            // start past the length throws ArgumentOutOfRangeException.
            return ((System.String)c).IndexOfAny((System.Char[])e,g);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToStringArray(object c)
        {
            // ToArray copies the list, so later changes to the list do not show in the returned
            // array.
            return ((System.Collections.Generic.List<System.String>)c).ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Char GetCharAt(object c,System.Int32 e)
        {
            // The index must lie in 0..Length-1, otherwise IndexOutOfRangeException is thrown.
            return ((System.String)c)[e];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Boolean IsWhitespaceChar(System.Char c)
        {
            // Char.IsWhiteSpace also counts tabs, line breaks and other Unicode separators, not
            // just the space character.
            return System.Char.IsWhiteSpace(c);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Boolean IsUnset(object c)
        {
            // Returns IsWindowOnScreen's result as is.
            return IsWindowOnScreen(c);
        }
        /// <summary>
        /// For a top-level form, Location is in screen coordinates, so a point taken from a
        /// screen's working area can be used directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormLocation(object c,System.Drawing.Point e)
        {
            ((System.Windows.Forms.Form)c).Location = e;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAllScreens()
        {
            // Screen.AllScreens has one entry per attached display.
            return Screen.AllScreens;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Int32 GetControlLeft(object c)
        {
            // Left and Top are relative to the parent's client area, or to the screen for a
            // top-level form.
            return ((System.Windows.Forms.Control)c).Left;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Int32 GetControlTop(object c)
        {
            return ((System.Windows.Forms.Control)c).Top;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Rectangle GetWorkingArea(object c)
        {
            // WorkingArea excludes taskbars and docked toolbars; a form at Left 50, Top 40 lies
            // inside a working area spanning 0..1920 by 0..1040.
            return ((Screen)c).WorkingArea;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Reload(object c)
        {
            ((DataModels.DataModel)c).Reload();
        }
        /// <summary>
        /// The two object arguments and the last one are cast to string; the uint is passed through
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SubmitRequest(object c,object e,System.UInt32 g,object o,object p)
        {
            ((DataModels.DataModel)c).SubmitRequest((System.String)e,g,(System.String)o,(System.String)p);
        }
        internal partial class LengthUnits
        {
            /// <summary>
            /// The factors give units per one meter, because METER is 1.0. Multiply a length in
            /// meters to convert: 5 meters times FEET is about 16.404 feet. Divide to go back to
            /// meters.
            /// </summary>
            public static System.Double MILES;
            public static System.Double KILOMETERS;
            public static System.Double YARDS;
            public static System.Double FEET;
            public static System.Double INCHES;
            public static System.Double CENTIMETERS;
            public static System.Double MILLIMETERS;
            public static System.Double MILS;
            public static System.Double MICROMETERS;
            public static System.Double MICROINCHES;
            public static System.Double METER;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LengthUnits()
            {
                // WarmUp runs on every construction, not only once in the static constructor.
                EnsureInitialized();
                InitializeInstance(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static LengthUnits()
            {
                // The static constructor runs once, before the first use of the class, and runs
                // WarmUp before assigning the factors.
                EnsureInitialized();
                MILES = 0.00062137;
                KILOMETERS = 0.001;
                YARDS = 1.0936;
                FEET = 3.280839895;
                INCHES = 39.37;
                CENTIMETERS = 100.0;
                MILLIMETERS = 1000.0;
                MILS = 39370.1;
                MICROMETERS = 1000000.0;
                MICROINCHES = 39370000.0;
                METER = 1.0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void EnsureInitialized()
            {
                // Each nested class routes to the same StartupHelper.WarmUp call.
                App.Startup.StartupHelper.WarmUp();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static System.Boolean IsAlwaysTrue()
            {
                // Always true; IsAlwaysFalse below always returns false.
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static System.Boolean IsAlwaysFalse()
            {
                return false;
            }
        }
        internal partial class WebServiceParams
        {
            /// <summary>
            /// IsEnabled is not set in the constructor, so it starts false.
            /// </summary>
            public System.Boolean IsEnabled;
            public System.String WS_URL;
            public System.String RefreshToken;
            public System.String User_email;
            public System.String User_email_OFFLINE;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public WebServiceParams()
            {
                EnsureInitialized();
                // The strings start empty rather than null, so string members can be called on
                // them before real values are assigned.
                WS_URL = "";
                RefreshToken = "";
                User_email = "";
                User_email_OFFLINE = "";
                InitializeInstance(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void EnsureInitialized()
            {
                App.Startup.StartupHelper.WarmUp();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static System.Boolean IsAlwaysTrue()
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static System.Boolean IsAlwaysFalse()
            {
                return false;
            }
        }
        private sealed partial class LicenseContext
        {
            /// <summary>
            /// Stays null until BuildActivation runs.
            /// </summary>
            public BCFLicenseManager.ProductActivation activation;
            public System.Boolean is32bit;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LicenseContext()
            {
                EnsureInitialized();
                InitializeInstance(this);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void BuildActivation()
            {
                // Set is32bit before calling, because it picks the middle resource string. The
                // first argument concatenates three resource strings with
                // AppConfiguration.sWSToken; the second is ReadSelectedText's result; the third is
                // sLanguage. Each call replaces activation with a new instance.
                activation = new BCFLicenseManager.ProductActivation((System.String)ConcatParts(GetResourceString(90650),is32bit ? GetResourceString(90668) : GetResourceString(90660),GetResourceString(21750),AppConfiguration.sWSToken),(System.String)GetHostInfo(),AppConfiguration.sLanguage);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void EnsureInitialized()
            {
                App.Startup.StartupHelper.WarmUp();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static System.Boolean IsAlwaysTrue()
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static System.Boolean IsAlwaysFalse()
            {
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetResourceString(System.Int32 c)
            {
                // Looks up a resource string by its numeric id in Resources2.StringTable.
                return Resources2.StringTable.GetString(c);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatParts(object c,object e,object g,object o)
            {
                // Null parts are treated as empty by String.Concat, so a missing token shortens
                // the result instead of throwing.
                return System.String.Concat((System.String)c,(System.String)e,(System.String)g,(System.String)o);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetHostInfo()
            {
                return AppConfiguration.ReadSelectedText();
            }
        }
        private sealed partial class DispatchContext
        {
            public System.Action action;
            /// <summary>
            /// Holds the exception thrown by the last failing InvokeSafely call; it stays null if
            /// the action never threw.
            /// </summary>
            public System.Exception innerException;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DispatchContext()
            {
                EnsureInitialized();
                InitializeInstance(this);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void InvokeSafely()
            {
                // Any exception from the action is caught and stored instead of propagating, so
                // the caller must read innerException after the call. A null action fails inside
                // InvokeAction and is stored the same way.
                try
                {
                    InvokeAction(action);
                }
                catch (System.Exception c)
                {
                    innerException = c;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void EnsureInitialized()
            {
                App.Startup.StartupHelper.WarmUp();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static System.Boolean IsAlwaysTrue()
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static System.Boolean IsAlwaysFalse()
            {
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InvokeAction(object c)
            {
                ((System.Action)c).Invoke();
            }
        }
        /// <summary>
        /// In a default value the strings are null, the flags false, the indexes zero and both
        /// operators at their zero value.
        /// </summary>
        internal struct CurrentProjectEntry
        {
            public System.String sService;
            public System.String sUsername;
            public System.String sRefreshToken;
            public System.String sProjectName;
            public System.String sProjectGuid;
            public System.Boolean bShowActive;
            public System.Boolean bShowResolved;
            public System.Boolean bShowClosed;
            public System.Boolean bShowToApprove;
            public System.Boolean bHideInvisibleForAll;
            public System.Int32 iAreaFilterIndex;
            public System.Int32 iMilestoneFilterIndex;
            public System.Int32 iLabelFilterIndex;
            public System.Int32 iTypeFilterIndex;
            public System.Int32 iCustom1FilterIndex;
            public System.Int32 iCustom2FilterIndex;
            public System.String sAssignedToFilterEmail;
            public System.String sCreatedByFilterEmail;
            public System.String sApprovalFilterEmail;
            /// <summary>
            /// The priority index works with priorityFilterOperator, and iDeadlineFilter works with
            /// deadlineFilterOperator.
            /// </summary>
            public System.Int32 iPriorityFilterIdx;
            public OperatorType priorityFilterOperator;
            public System.Int32 iFilterFavoriteIdx;
            public System.Int32 iDeadlineFilter;
            public OperatorType deadlineFilterOperator;
            public System.String sSessionId;
            public System.Boolean bIsBcfApiService;
        }
        internal struct ZoomMessage
        {
            public System.String sMessage;
            /// <summary>
            /// Gives the message's position in the ordering.
            /// </summary>
            public System.Int32 iOrder;
        }
        /// <summary>
        /// The values start at 1, so a default or zero value matches no named action.
        /// </summary>
        internal enum ActionNames
        {
            EditComment = 1,
            AddComment = 2,
            EditIssue = 3,
            AddIssue = 4
        }
        internal struct ConnectMru
        {
            public System.String sService;
        }
        /// <summary>
        /// Manual is 0, so it is the value of an unset ConnectingType.
        /// </summary>
        public enum ConnectingType
        {
            Manual = 0,
            Default = 1,
            MostRecentlyUsed = 2,
            NORVARIA_Port = 3
        }
    }
}
