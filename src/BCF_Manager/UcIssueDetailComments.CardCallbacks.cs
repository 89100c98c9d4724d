/*
 * Gives CommentCard and its callback holder small static wrappers that take object arguments, cast
 * them to the real type and make one framework call: disposing, UTF-8 decoding, regex matching and
 * group access, HTML color parsing, and reading a card's comment, key and rectangle. A regex
 * result is walked through MatchText, GetMatchCount, GetMatchAt, GetGroups, GetGroupAt,
 * IsGroupSuccessful and GetCaptureValue in that order. CommentCardCallbacks holds a shared
 * Instance and static delegate fields; its instance methods test a property's name against a
 * looked-up string, test an issue for null, and read a card's height. Each wrapper is marked
 * NoInlining, so the JIT keeps it as a separate call.
 */
using App.Startup;
using CommentModel;
using IssueModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BCF_Manager
{
    public sealed partial class UcIssueDetailComments : Control
    {
        private sealed partial class CommentCard : IComparer<CommentCard>, IDisposable
        {
            /// <summary>
            /// Throws InvalidCastException when c does not implement IDisposable and
            /// NullReferenceException when c is null.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void DisposeObject(object c)
            {
                ((IDisposable)c).Dispose();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetUtf8Encoding()
            {
                // Encoding.UTF8 is a shared instance; decoding with it replaces invalid byte
                // sequences with U+FFFD instead of throwing.
                object obj = Encoding.UTF8;
                return obj;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object DecodeBytes(object c, object e)
            {
                // c must be an Encoding and e a byte array; a null array throws
                // ArgumentNullException.
                object obj = ((Encoding)c).GetString((byte[])e);
                return obj;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object MatchText(object c, object e)
            {
                // Matches is evaluated lazily, so the input is scanned only when the count or an
                // item is first read.
                object obj = ((Regex)c).Matches((string)e);
                return obj;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetMatchCount(object c)
            {
                // Reading Count forces the whole input to be scanned.
                int result = ((MatchCollection)c).Count;
                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetMatchAt(object c, int e)
            {
                // Valid indexes run from 0 to GetMatchCount minus one; any other index throws
                // ArgumentOutOfRangeException.
                object obj = ((MatchCollection)c)[e];
                return obj;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsGroupSuccessful(object c)
            {
                bool result = ((Group)c).Success;
                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetGroups(object c)
            {
                // Index 0 of the groups is the whole match, and numbered capture groups follow
                // from 1.
                object obj = ((Match)c).Groups;
                return obj;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetGroupAt(object c, int e)
            {
                // An index with no such group returns a failed Group instead of throwing, so
                // IsGroupSuccessful should be checked before its value is used.
                object obj = ((GroupCollection)c)[e];
                return obj;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetCaptureValue(object c)
            {
                // Works on a Match or a Group, since both derive from Capture, and returns the
                // matched substring.
                object result = ((Capture)c).Value;
                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Color ParseHtmlColor(object c)
            {
                // Accepts hex forms such as "#RRGGBB" and known color names; text it cannot parse
                // throws.
                Color result = ColorTranslator.FromHtml((string)c);
                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetComment(object c)
            {
                // c must be a CommentCard; its Comment is returned as a plain object.
                object comment = ((CommentCard)c).Comment;
                return comment;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static ulong GetCommentKey(object c)
            {
                // The argument is cast to Comment2, and the key comes back as the 64-bit unsigned
                // value from its GetKey.
                ulong result = ((Comment2)c).GetKey();
                return result;
            }

            /// <summary>
            /// Releases the image's GDI+ resources; the Image must not be drawn or read afterwards.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void DisposeImage(object c)
            {
                ((Image)c).Dispose();
            }
        }
        [Serializable]
        private sealed partial class CommentCardCallbacks
        {
            /// <summary>
            /// Built once by the static constructor, after the warm-up call.
            /// </summary>
            public static readonly CommentCardCallbacks Instance;

            /// <summary>
            /// Static delegate slots whose signatures match MatchesPropertyName, IsNull,
            /// GetCardHeight and ReadCardHeight.
            /// </summary>
            public static Func<PropertyInfo, bool> PropertyFilter;

            public static Func<Issue, bool> IssueNodeFilter;

            public static Func<CommentCard, int> CardHeightSelectorA;

            public static Func<CommentCard, int> CardHeightSelectorB;

            [MethodImpl(MethodImplOptions.NoInlining)]
            static CommentCardCallbacks()
            {
                // Warm-up runs before Instance is built, and the instance constructor calls it
                // again, so the first use of the type runs StartupHelper.WarmUp twice.
                EnsureInitialized();
                Instance = new CommentCardCallbacks();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CommentCardCallbacks()
            {
                EnsureInitialized();
                // Runs on the new object only after the warm-up call has returned.
                InitializeInstance(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesPropertyName(PropertyInfo c)
            {
                // Compares the member's Name with string-table entry 90634 using ordinal,
                // case-sensitive equality.
                bool result = AreStringsEqual(GetMemberName(c), LookupText(90634));
                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsNull(Issue c)
            {
                bool result = c == null;
                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int GetCardHeight(CommentCard c)
            {
                // Measures the card's whole rectangle, so the height covers the full card;
                // ReadCardHeight returns the same value.
                int height = GetCardRectangle(c).Height;
                return height;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int ReadCardHeight(CommentCard c)
            {
                int height = GetCardRectangle(c).Height;
                return height;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void EnsureInitialized()
            {
                StartupHelper.WarmUp();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool AlwaysTrue()
            {
                bool result = true;
                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool AlwaysFalse()
            {
                bool result = false;
                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetMemberName(object c)
            {
                object name = ((MemberInfo)c).Name;
                return name;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object LookupText(int c)
            {
                // Fetches text from Resources2.StringTable by numeric id.
                object result = Resources2.StringTable.GetString(c);
                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool AreStringsEqual(object c, object e)
            {
                // Casting to string makes == compare contents, not references; two nulls count as
                // equal, and a non-string argument throws InvalidCastException.
                bool result = (string)c == (string)e;
                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Rectangle GetCardRectangle(object c)
            {
                // Rectangle is a struct, so the caller gets a copy and changing it leaves the card
                // untouched.
                return ((CommentCard)c).CardWholeRectangle;
            }
        }
    }
}
