/*
 * Builds the display state for one comment card: whether the comment carries a usable snapshot
 * image, whether its author is the current user, a two-letter initials string, and an avatar drawn
 * either from a PNG image or from initials and colours pulled out of SVG text. The instance
 * constructor runs the snapshot check, then ApplyAuthorInfo, then LoadAvatar, so initials found in
 * an SVG avatar replace the ones taken from the author's names. Compare orders cards
 * newest-key-first using a shared static Comparer, and Dispose releases the images a card holds.
 * The static members below the constructors are thin cast-and-call wrappers over the comment,
 * user, viewpoint, buffer and avatar types.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Runtime.CompilerServices;

namespace BCF_Manager
{
  public sealed partial class UcIssueDetailComments : Control
  {

    #region [Nested classes.]

    private sealed partial class CommentCard : IComparer<UcIssueDetailComments.CommentCard>, IDisposable
    {
      /// <summary>
      /// Sets defaults first (white background, opaque dark grey 48,48,48 foreground, the
      /// string-table default initials, no snapshot, not the current user), so a null comment or a
      /// failure while reading the author still leaves a card that can be drawn.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public CommentCard(
          CommentModel.Comment2 comment,
          uint id
          )
      {
        // RefreshState runs StartupHelper.WarmUp before any other member is touched; the static
        // constructor makes the same call.
        RefreshState();

        avatarBackColor = GetDefaultBackColor();
        avatarForeColor = MakeColor(
            48,
            48,
            48);

        source = comment;
        commentId = id;
        HasSnapshotImage = false;
        IsCreatedByCurrentUser = false;
        Initials = ((string)(GetResourceString(
            90420)));

        // A null comment returns here with only the defaults set and commentId recorded.
        if (comment == null)
        {
          return;
        }

        // HasSnapshotImage becomes true only when all of these hold: the comment reports a
        // snapshot, its viewpoint exists and is valid, and the payload buffer exists and either
        // has data or reports itself complete.
        if (HasSnapshot(comment))
        {
          AttachmentLibrary.Viewpoint2 viewpoint = ((AttachmentLibrary.Viewpoint2)(GetCommentEntry(
              comment)));

          if (viewpoint != null
              && IsEntryValid(viewpoint))
          {
            Media2.ByteBuffer snapshot = ((Media2.ByteBuffer)(GetEntryPayload(
                viewpoint)));

            if (snapshot != null
                && (HasImageData(snapshot) || IsImageComplete(snapshot)))
            {
              HasSnapshotImage = true;
            }
          }
        }

        // Every exception while reading the author or the avatar is swallowed, so the card keeps
        // whatever initials and colours were set before the failure.
        try
        {
          MarkupModels.UserRecord author = ((MarkupModels.UserRecord)(GetCommentData(
              comment)));

          if (author != null)
          {
            // ApplyAuthorInfo must run before LoadAvatar: an SVG avatar with exactly one initials
            // match overwrites the initials computed here.
            ApplyAuthorInfo(
                author);
            LoadAvatar(
                author);
          }
        }
        catch
        {
        }
      }

      /// <summary>
      /// Marks the card as the current user's when the author id equals the data model's current
      /// user id, then derives at most two characters of initials.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void ApplyAuthorInfo(
          MarkupModels.UserRecord user
          )
      {
        if (user == null)
        {
          return;
        }

        // The == on strings is an ordinal comparison, and two null ids count as equal, so an
        // author with no id matches a data model with no current user id.
        IsCreatedByCurrentUser = AreStringsEqual(
            GetAuthorId(
                user),
            GetCurrentUserId(
                App.Configuration.AppConfiguration.mDataModel));

        // A non-blank display name is used as it is and only shortened further down, so "abc"
        // becomes "ab" and is not upper-cased.
        string initials = ((string)(GetDisplayName(
            user)));

        if (IsBlank(initials))
        {
          string name = ((string)(GetAuthorName(
              user)));

          if (IsBlank(name))
          {
            name = string.Empty;
          }

          // RemoveEmptyEntries drops empty pieces between repeated separators, so every remaining
          // part has at least one character and Substring(0, 1) below cannot go out of range.
          string[] parts = ((string[])(SplitString(
              name,
              new string[] { ((string)(GetResourceString(17854))) },
              StringSplitOptions.RemoveEmptyEntries)));

          // A name that is blank or made only of separators yields no parts and falls back to the
          // same string-table default as the constructor.
          if (parts.Length == 0)
          {
            initials = ((string)(GetResourceString(
                90420)));
          }
          else
          {
            // Takes the first letter of the first and the last part, so parts "ab" and "cd" give
            // "AC", while a single part "ab" gives "AA" because it is both first and last.
            initials = ((string)(ConcatStrings(
                ToUpperCase(SubstringOf(parts[0], 0, 1)),
                ToUpperCase(SubstringOf(parts[parts.Length - 1], 0, 1)))));
          }
        }

        // Caps the result at two characters; shorter strings, including a one-character display
        // name, pass through unchanged.
        if (GetLength(initials) > 2)
        {
          initials = ((string)(SubstringOf(
              initials,
              0,
              2)));
        }

        Initials = initials;
      }

      /// <summary>
      /// Resets the avatar to Unknown with default colours, then tries to load the user's avatar.
      /// The type ends up as PNG only if the image actually decodes. SVG leaves the type Unknown
      /// and changes only the initials and colours.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void LoadAvatar(
          MarkupModels.UserRecord user
          )
      {
        if (user == null)
        {
          return;
        }

        this.AvatarType = global::AvatarType.Unknown;
        AvatarBackColor = GetDefaultBackColor();
        AvatarForeColor = MakeColor(
            48,
            48,
            48);

        Interop.Wrappers.Avatars.AvatarProxy avatar = ((Interop.Wrappers.Avatars.AvatarProxy)(GetAvatarData(
            user)));

        // A missing avatar or one that reports Unknown keeps the defaults that were just set.
        if (avatar == null
            || GetAvatarType(avatar) == global::AvatarType.Unknown)
        {
          return;
        }

        try
        {
          // The buffer is sized from the reported length and filled by the proxy. The uint-to-int
          // cast is unchecked by default, so it relies on lengths staying under int.MaxValue.
          uint length = GetAvatarLength(
              avatar);
          byte[] data = new byte[((int)(length))];
          ReadAvatarBytes(
              avatar,
              data,
              length);

          if (GetAvatarType(avatar) == global::AvatarType.PNG)
          {
            MemoryStream stream = new MemoryStream(
                data);
            // The stream is disposed only when decoding fails, since a loaded image needs it open for
            // its lifetime; the type becomes PNG only after the image loads.
            try
            {
              mAvatarImage = ((Image)(LoadImageFromStream(
                  stream)));
              this.AvatarType = global::AvatarType.PNG;
            }
            finally
            {
              if (stream != null
                  && this.AvatarType != global::AvatarType.PNG)
              {
                DisposeObject(
                    stream);
              }
            }
          }
          else if (GetAvatarType(avatar) == global::AvatarType.SVG)
          {
            // The SVG bytes are decoded with the encoding from GetTextEncoding, and three shared
            // regexes run over the whole text. Only capture group 1 of a match is read.
            string svg = ((string)(DecodeText(
                GetTextEncoding(),
                data)));
            MatchCollection initialsMatches = ((MatchCollection)(FindMatches(
                sRegexUserInitials,
                svg)));
            MatchCollection backMatches = ((MatchCollection)(FindMatches(
                sRegexAvatarBackgroundColor,
                svg)));
            MatchCollection foreMatches = ((MatchCollection)(FindMatches(
                sRegexAvatarForegroundColor,
                svg)));

            // The initials are replaced only when the initials pattern matches exactly once; zero
            // or several matches keep the earlier initials.
            if (GetMatchCount(initialsMatches) == 1
                && IsMatchSuccess(GetMatchAt(initialsMatches, 0)))
            {
              Initials = ((string)(GetGroupValue(
                  GetGroupAt(
                      GetMatchGroups(GetMatchAt(initialsMatches, 0)),
                      1))));
            }

            // The two colours change together or not at all: each pattern must match exactly once,
            // so a lone background match keeps both default colours.
            if (GetMatchCount(backMatches) == 1
                && IsMatchSuccess(GetMatchAt(backMatches, 0))
                && GetMatchCount(foreMatches) == 1
                && IsMatchSuccess(GetMatchAt(foreMatches, 0)))
            {
              AvatarBackColor = ParseColor(
                  GetGroupValue(
                      GetGroupAt(
                          GetMatchGroups(GetMatchAt(backMatches, 0)),
                          1)));
              AvatarForeColor = ParseColor(
                  GetGroupValue(
                      GetGroupAt(
                          GetMatchGroups(GetMatchAt(foreMatches, 0)),
                          1)));
            }
          }
        }
        catch
        {
        }
      }

      /// <summary>
      /// Sorts cards by descending key: y's key is compared against x's, so a card with a larger
      /// ToSortKey value sorts first. Null cards sort after all non-null cards, and two nulls are
      /// equal.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public int Compare(
          UcIssueDetailComments.CommentCard x,
          UcIssueDetailComments.CommentCard y
          )
      {
        if (x == null)
        {
          return y == null ? 0 : 1;
        }

        if (y == null)
        {
          return -1;
        }

        ulong key = ToSortKey(
            GetSortSource(
                y));

        return key.CompareTo(
            ToSortKey(
                GetSortSource(
                    x)));
      }

      /// <summary>
      /// Releases the snapshot and avatar images and nulls the fields, so a second Dispose does
      /// nothing and later drawing sees no image.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Dispose()
      {
        if (mSnapshotImage != null)
        {
          DisposeImage(
              mSnapshotImage);
          mSnapshotImage = null;
        }

        if (mAvatarImage != null)
        {
          DisposeImage(
              mAvatarImage);
          mAvatarImage = null;
        }
      }

      /// <summary>
      /// Builds the shared Comparer instance, the 1970-01-01 midnight Epoch (DateTimeKind
      /// unspecified), and three compiled regexes whose patterns come from the string table. They
      /// are created once and shared by every card.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      static CommentCard()
      {
        RefreshState();

        Comparer = new UcIssueDetailComments.CommentCard();

        Epoch = new DateTime(
            1970,
            1,
            1,
            0,
            0,
            0);

        sRegexUserInitials = new Regex(
            ((string)(GetResourceString(
                90426))),
            RegexOptions.Compiled);

        sRegexAvatarBackgroundColor = new Regex(
            ((string)(GetResourceString(
                90482))),
            RegexOptions.Compiled);

        sRegexAvatarForegroundColor = new Regex(
            ((string)(GetResourceString(
                90556))),
            RegexOptions.Compiled);
      }

      #region [Operations.]

      /// <summary>
      /// The helpers below cast their object argument to the concrete type and forward one call. A
      /// wrong type throws InvalidCastException, and a null argument to an instance call throws
      /// NullReferenceException, except for IsBlank and AreStringsEqual, which accept null.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object GetCommentData(
          object c
          )
      {
        return ((CommentModel.Comment2)(c))
            .GetAuthor(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object GetAuthorName(
          object c
          )
      {
        return ((MarkupModels.UserRecord)(c)).GetName();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool IsBlank(
          object c
          )
      {
        // Treats null, empty and whitespace-only strings alike as blank.
        return string.IsNullOrWhiteSpace(((string)(c)));
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object GetAuthorId(
          object c
          )
      {
        return ((MarkupModels.UserRecord)(c))
            .GetId(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void ReleaseHandle(
          object c
          )
      {
        App.Configuration.AppConfiguration
            .ResetState(
                c);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static uint GetCommentId(
          object c
          )
      {
        return ((CommentModel.Comment2)(c))
            .GetId(
                );
      }

      /// <summary>
      /// Looks up text by numeric id in the shared string table; the defaults, the name separator
      /// and all three regex patterns come from here.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object GetResourceString(
          int c
          )
      {
        return Resources2
            .StringTable
            .GetString(
                c);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object FormatString(
          object c,
          object e
          )
      {
        // Fills the placeholders of the format string with the single argument e.
        return string.Format(
            ((string)(c)),
            e);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool HasSnapshot(
          object c
          )
      {
        return ((CommentModel.Comment2)(c))
            .HasSnapshot(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object GetCommentEntry(
          object c
          )
      {
        return ((CommentModel.Comment2)(c))
            .GetViewpoint(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool IsEntryValid(
          object c
          )
      {
        return ((AttachmentLibrary.Viewpoint2)(c))
            .IsValid(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object GetEntryPayload(
          object c
          )
      {
        return ((AttachmentLibrary.Viewpoint2)(c))
            .GetSnapshot(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool HasImageData(
          object c
          )
      {
        return ((Media2.ByteBuffer)(c))
            .HasData(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static uint GetImageSize(
          object c
          )
      {
        return ((Media2.ByteBuffer)(c))
            .GetSize(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void WriteImageData(
          object c,
          object e,
          uint g
          )
      {
        ((Media2.ByteBuffer)(c))
            .Write(
                ((byte[])(e)),
                g);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool IsImageComplete(
          object c
          )
      {
        return ((Media2.ByteBuffer)(c))
            .IsComplete(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static uint GetImageCapacity(
          object c
          )
      {
        return ((Media2.ByteBuffer)(c))
            .GetCapacity(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void WriteImageBlock(
          object c,
          object e,
          uint g
          )
      {
        ((Media2.ByteBuffer)(c))
            .WriteBlock(
                ((byte[])(e)),
                g);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object GetUserRecord(
          object c
          )
      {
        return App.Configuration.AppConfiguration
            .BytesToImage(
                c);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void RefreshState()
      {
        App.Startup.StartupHelper
            .WarmUp(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static Color GetDefaultBackColor()
      {
        return Color
            .White;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static Color MakeColor(
          int c,
          int e,
          int g
          )
      {
        // FromArgb with three components yields a fully opaque colour (alpha 255).
        return Color
            .FromArgb(
                c,
                e,
                g);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object GetCurrentUserId(
          object c
          )
      {
        return ((DataModels.DataModel)(c))
            .GetCurrentUserId(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool AreStringsEqual(
          object c,
          object e
          )
      {
        return ((string)(c)) == ((string)(e));
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object GetDisplayName(
          object c
          )
      {
        return ((MarkupModels.UserRecord)(c))
            .GetDisplayName(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object SplitString(
          object c,
          object e,
          StringSplitOptions g
          )
      {
        // Splits on any of the given separator strings, using the options passed in by the caller.
        return ((string)(c))
            .Split(
                ((string[])(e)),
                g);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object SubstringOf(
          object c,
          int e,
          int g
          )
      {
        return ((string)(c))
            .Substring(
                e,
                g);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object ToUpperCase(
          object c
          )
      {
        return ((string)(c)).ToUpper();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object ConcatStrings(
          object c,
          object e
          )
      {
        return string.Concat(
            ((string)(c)),
            ((string)(e)));
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static int GetLength(
          object c
          )
      {
        return ((string)(c)).Length;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object GetAvatarData(
          object c
          )
      {
        return ((MarkupModels.UserRecord)(c))
            .GetAvatar(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static AvatarType GetAvatarType(
          object c
          )
      {
        return ((Interop.Wrappers.Avatars.AvatarProxy)(c))
            .GetAvatarType(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static uint GetAvatarLength(
          object c
          )
      {
        return ((Interop.Wrappers.Avatars.AvatarProxy)(c))
            .ReadLength(
                );
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void ReadAvatarBytes(
          object c,
          object e,
          uint g
          )
      {
        ((Interop.Wrappers.Avatars.AvatarProxy)(c))
            .WriteData(
                ((byte[])(e)),
                g);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object LoadImageFromStream(
          object c
          )
      {
        // An Image loaded from a stream needs that stream to stay readable for as long as the
        // image is used, which is why LoadAvatar keeps the MemoryStream open after a successful
        // load.
        return Image
            .FromStream(
                ((Stream)(c)));
      }

      #endregion [Operations.]
    };

    #endregion [Nested classes.]
  }
}
