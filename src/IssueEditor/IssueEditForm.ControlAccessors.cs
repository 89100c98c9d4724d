/*
 * Static pass-through helpers for IssueEditForm. Each one takes its target as object, casts it to
 * a WinForms type, an issue, comment or buffer model, or a string, and makes one member access or
 * call. Because the cast happens inside the helper, a mismatched argument throws
 * InvalidCastException at the call site, and a null target passes the cast and then fails on
 * member access with NullReferenceException. No helper keeps state, so call order matters only
 * where the wrapped members need it, such as encoding an image into a stream before reading its
 * bytes. Every helper carries NoInlining, so the JIT keeps each one as its own call frame.
 */
namespace IssueEditor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class IssueEditForm : Form
    {
        /// <summary>
        /// SelectedIndex comes from ListControl, so ComboBox and ListBox both fit. It is -1 when
        /// nothing is selected, so check it before using it as an index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static int GetSelectedIndex(object c)
{
    return ((System.Windows.Forms.ListControl)c).SelectedIndex;
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static uint GetItemCount(object c)
{
    return ((BcfModel.DataModel)c).GetItemCount();
}


        /// <summary>
        /// The index is unsigned, so a caller that converts -1 to uint unchecked passes 4294967295
        /// to the model.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object ReadItemAt(object c, uint e)
{
    return ((BcfModel.DataModel)c).ReadItemAt(e);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static uint GetViewTotal(object c)
{
    return ((IssueModel.Issue)c).GetViewTotal();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool HasItemAt(object c, uint e)
{
    return ((BcfModel.DataModel)c).HasItemAt(e);
}


        /// <summary>
        /// Setting Visible to true shows the control only if its parent is also shown. Hiding it
        /// also hides its child controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetControlVisible(object c, bool e)
{
    ((System.Windows.Forms.Control)c).Visible = e;
}


        /// <summary>
        /// Width and Height are the control's outer bounds in pixels, borders included, not its
        /// client area.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static int GetControlWidth2(object c)
{
    return ((System.Windows.Forms.Control)c).Width;
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static int GetControlHeight2(object c)
{
    return ((System.Windows.Forms.Control)c).Height;
}


        /// <summary>
        /// Form.Size is the outer window size including title bar and borders, so an 800x600 Size
        /// leaves less than 800x600 of client area.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetFormSize(object c, System.Drawing.Size e)
{
    ((System.Windows.Forms.Form)c).Size = e;
}


        /// <summary>
        /// Clear sets the text to empty, which can raise TextChanged on the box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void ClearTextBox(object c)
{
    ((System.Windows.Forms.TextBoxBase)c).Clear();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool HasSourceValue(object c)
{
    return ((FieldValues.CustomSelectField)c).HasSourceValue();
}


        /// <summary>
        /// The second argument is an IssueOperation, unlike the FieldId used by the key helpers
        /// below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool CanEditField(object c, IssueOperationCatalog.IssueOperation e)
{
    return ((IssueModel.Issue)c).CanEditField(e);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetControlEnabled(object c, bool e)
{
    ((System.Windows.Forms.Control)c).Enabled = e;
}


        /// <summary>
        /// ContainsKey, GetKeyIndex, HasKeyEntry and GetKeyValue all forward a FieldId to the same
        /// Issue object unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool ContainsKey(object c, FieldIds.FieldId e)
{
    return ((IssueModel.Issue)c).ContainsKey(e);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static uint GetKeyIndex(object c, FieldIds.FieldId e)
{
    return ((IssueModel.Issue)c).GetKeyIndex(e);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetSourceValue(object c)
{
    return ((FieldValues.CustomSelectField)c).GetSourceValue();
}


        /// <summary>
        /// String == compares contents ordinally and accepts null: two nulls are equal, while null
        /// and "" are not. A non-string argument throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool AreStringsEqual2(object c, object e)
{
    return (string)c == (string)e;
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool HasKeyEntry(object c, FieldIds.FieldId e)
{
    return ((IssueModel.Issue)c).HasKeyEntry(e);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetKeyValue(object c, FieldIds.FieldId e)
{
    return ((IssueModel.Issue)c).GetKeyValue(e);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static uint GetItemTotal(object c)
{
    return ((BcfModel.DataModel)c).GetItemTotal();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetEntryAt(object c, uint e)
{
    return ((BcfModel.DataModel)c).GetEntryAt(e);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsIndexValid(object c, uint e)
{
    return ((BcfModel.DataModel)c).IsIndexValid(e);
}


        /// <summary>
        /// Takes a ComboBox's Items collection, not the ComboBox itself; Count is the number of
        /// entries in it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static int GetComboItemCount(object c)
{
    return ((System.Windows.Forms.ComboBox.ObjectCollection)c).Count;
}


        /// <summary>
        /// The indexer throws ArgumentOutOfRangeException when e is below 0 or not below Count, so
        /// bound e with GetComboItemCount first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetComboItem(object c, int e)
{
    return ((System.Windows.Forms.ComboBox.ObjectCollection)c)[e];
}


        /// <summary>
        /// Returns the Label member of a LabeledEntry, typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetLabelText(object c)
{
    return ((IssueLists.LabeledEntry)c).Label;
}


        /// <summary>
        /// Yields a comparer-style sign from StringHelpersW.CompareUnderscoreAwareCI. Given labels
        /// "A" and "C" and a new label "B", scanning for the first item that compares greater gives
        /// index 1, which is where InsertComboItem would place it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static int CompareLabels(object c, object e)
{
    return StringHelpersW.CompareUnderscoreAwareCI((string)c, (string)e);
}


        /// <summary>
        /// Insert puts g at index e and shifts later items up by one. An e equal to Count appends
        /// at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void InsertComboItem(object c, int e, object g)
{
    ((System.Windows.Forms.ComboBox.ObjectCollection)c).Insert(e, g);
}


        /// <summary>
        /// Setting SelectedItem also moves SelectedIndex, and raises SelectedIndexChanged when the
        /// selection changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetSelectedComboItem(object c, object e)
{
    ((System.Windows.Forms.ComboBox)c).SelectedItem = e;
}


        /// <summary>
        /// DrawItem is raised only when the ComboBox's DrawMode is OwnerDrawFixed or
        /// OwnerDrawVariable. Each call adds the handler again, so calling this twice makes the
        /// handler run twice per item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void AddComboDrawHandler(object c, object e)
{
    ((System.Windows.Forms.ComboBox)c).DrawItem += (System.Windows.Forms.DrawItemEventHandler)e;
}


        /// <summary>
        /// Changing Checked raises CheckedChanged, so those handlers run when this is called from
        /// code, not only on user clicks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetCheckedState(object c, bool e)
{
    ((System.Windows.Forms.CheckBox)c).Checked = e;
}


        /// <summary>
        /// Forwards both arguments to AppConfiguration.LoadIcon and returns its result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object ConvertCheckState(object c, bool e)
{
    return App.Configuration.AppConfiguration.LoadIcon(c, e);
}


        /// <summary>
        /// Replaces the PictureBox image reference; the previous image is not disposed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetPictureImage(object c, object e)
{
    ((System.Windows.Forms.PictureBox)c).Image = (System.Drawing.Image)e;
}


        /// <summary>
        /// Invalidate only marks the control for repaint. Drawing happens when the UI thread next
        /// processes paint messages.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void RedrawControl(object c)
{
    ((System.Windows.Forms.Control)c).Invalidate();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetSourceRecord(object c)
{
    return ((DataModels.DataModel)c).GetSourceRecord();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool HasPendingChanges(object c)
{
    return ((IssueModel.Issue)c).HasPendingChanges();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetCurrentSelection(object c)
{
    return ((IssueModel.Issue)c).GetCurrentSelection();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetFieldCollection(object c)
{
    return ((MarkupModels.UserRecord)c).GetFieldCollection();
}


        /// <summary>
        /// CustomFormat takes effect only while Format is DateTimePickerFormat.Custom, so the two
        /// setters are used together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetDateFormat(object c, System.Windows.Forms.DateTimePickerFormat e)
{
    ((System.Windows.Forms.DateTimePicker)c).Format = e;
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetCustomDateFormat(object c, object e)
{
    ((System.Windows.Forms.DateTimePicker)c).CustomFormat = (string)e;
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetDefaultValue(object c)
{
    return ((IssueModel.Issue)c).GetDefaultValue();
}


        /// <summary>
        /// Substring takes a start and a length, not an end index: ("abcdef", 1, 3) gives "bcd". It
        /// throws ArgumentOutOfRangeException when e plus g runs past the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object ExtractSubstring(object c, int e, int g)
{
    return ((string)c).Substring(e, g);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetDisplayText(object c)
{
    return ((IssueModel.Issue)c).GetDisplayText();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetRawText(object c)
{
    return ((IssueModel.Issue)c).GetRawText();
}


        /// <summary>
        /// Replace swaps every occurrence using ordinal matching, so ("a-b-c", "-", "_") gives
        /// "a_b_c". An empty search string throws ArgumentException, and a null replacement removes
        /// the matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object ReplaceText(object c, object e, object g)
{
    return ((string)c).Replace((string)e, (string)g);
}


        /// <summary>
        /// Select takes a start and a length: on "hello", (1, 3) highlights "ell".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SelectTextRange(object c, int e, int g)
{
    ((System.Windows.Forms.TextBoxBase)c).Select(e, g);
}


        /// <summary>
        /// Returns AppConfiguration.GetApprovalMessage applied to c.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object FormatForDisplay(object c)
{
    return App.Configuration.AppConfiguration.GetApprovalMessage(c);
}


        /// <summary>
        /// string.Concat treats null parts as empty, so ("a", null, "c") gives "ac".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object JoinThreeStrings(object c, object e, object g)
{
    return string.Concat((string)c, (string)e, (string)g);
}


        /// <summary>
        /// Control.Select activates the control, giving it focus when it can be selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void ActivateControl(object c)
{
    ((System.Windows.Forms.Control)c).Select();
}


        /// <summary>
        /// DeselectAll sets the selection length to zero and leaves the caret where the selection
        /// began.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void ClearTextSelection(object c)
{
    ((System.Windows.Forms.TextBoxBase)c).DeselectAll();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetFieldAt(object c, uint e)
{
    return ((IssueModel.Issue)c).GetFieldAt(e);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetDraftContent(object c)
{
    return ((CommentModel.Comment2)c).GetContent();
}


        /// <summary>
        /// Set SelectionStart before SelectionLength, because the length counts from the start:
        /// start 4 then length 2 on "abcdefgh" selects "ef".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetTextCaretStart(object c, int e)
{
    ((System.Windows.Forms.TextBoxBase)c).SelectionStart = e;
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetTextSelectionLength(object c, int e)
{
    ((System.Windows.Forms.TextBoxBase)c).SelectionLength = e;
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static uint GetFieldCount(object c)
{
    return ((IssueModel.Issue)c).GetFieldCount();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsDraftSaved(object c)
{
    return ((CommentModel.Comment2)c).IsSaved();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetDraftDetails(object c)
{
    return ((CommentModel.Comment2)c).GetDetails();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool HasResultSet(object c)
{
    return ((AttachmentLibrary.Viewpoint2)c).HasResultSet();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetResultSet(object c)
{
    return ((AttachmentLibrary.Viewpoint2)c).GetResultSet();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetIssueSource(object c)
{
    return ((AttachmentLibrary.Viewpoint2)c).GetIssueSource();
}


        /// <summary>
        /// The ByteBuffer helpers cast any byte argument to byte[], so another type throws
        /// InvalidCastException before the buffer is touched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsBufferEmpty(object c)
{
    return ((Media2.ByteBuffer)c).IsEmpty();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static uint GetBufferLength(object c)
{
    return ((Media2.ByteBuffer)c).GetLength();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void WriteBuffer(object c, object e, uint g)
{
    ((Media2.ByteBuffer)c).Write((byte[])e, g);
}


        /// <summary>
        /// Returns AppConfiguration.BytesToImage applied to c.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object CopyFormValue(object c)
{
    return App.Configuration.AppConfiguration.BytesToImage(c);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsBufferFull(object c)
{
    return ((Media2.ByteBuffer)c).IsFull();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static uint GetBufferPosition(object c)
{
    return ((Media2.ByteBuffer)c).GetPosition();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void AppendBytes(object c, object e, uint g)
{
    ((Media2.ByteBuffer)c).Append((byte[])e, g);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetSelectedItem(object c)
{
    return ((BcfModel.DataModel)c).GetSelectedItem();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool ContainsItem(object c, FieldIds.FieldId e)
{
    return ((BcfModel.DataModel)c).ContainsItem(e);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsFieldEnabled(object c, IssueOperationCatalog.IssueOperation e)
{
    return ((MarkupModels.UserRecord)c).IsFieldEnabled(e);
}


        /// <summary>
        /// Sets Control.Height exactly as ApplyControlHeight does; neither does anything else.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetControlHeight(object c, int e)
{
    ((System.Windows.Forms.Control)c).Height = e;
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void ApplyControlHeight(object c, int e)
{
    ((System.Windows.Forms.Control)c).Height = e;
}


        /// <summary>
        /// Because e is typed object, the Format(string, object) overload binds, so an object[]
        /// passed as e fills {0} as one value instead of spreading. ("Issue {0}", 5) gives "Issue
        /// 5". A {1} placeholder throws FormatException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object FormatText(object c, object e)
{
    return string.Format((string)c, e);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsTextReadOnly(object c)
{
    return ((System.Windows.Forms.TextBoxBase)c).ReadOnly;
}


        /// <summary>
        /// ShowDialog blocks until the form closes and returns its DialogResult. A form shown
        /// modally is not disposed when closed, so disposing it stays with the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static System.Windows.Forms.DialogResult RunDialog(object c)
{
    return ((System.Windows.Forms.Form)c).ShowDialog();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsChecked(object c)
{
    return ((System.Windows.Forms.CheckBox)c).Checked;
}


        /// <summary>
        /// Calls AppConfiguration.SaveSettingsToRegistry and nothing else.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void ResetFormHelpers()
{
    App.Configuration.AppConfiguration.SaveSettingsToRegistry();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetIssueCategory()
{
    return AnalyticsCategories.IssueManagement;
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetCreateIssueEvent()
{
    return AnalyticsEvents.CreateIssue;
}


        /// <summary>
        /// Casts both arguments to string and passes them in the same order to
        /// SharedAnalytics.TrackEvent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void TrackAnalyticsEvent(object c, object e)
{
    BCF_Manager.SharedAnalytics.TrackEvent((string)c, (string)e);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetItemsSnapshot(object c)
{
    return ((BcfModel.DataModel)c).GetItemsSnapshot();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetDraftStatus(object c)
{
    return ((CommentModel.Comment2)c).GetStatus();
}


        /// <summary>
        /// Clipboard access needs an STA thread, otherwise it throws ThreadStateException. GetImage
        /// returns null when there is no image, which is why ContainsImage is checked separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool ClipboardHasImage()
{
    return System.Windows.Forms.Clipboard.ContainsImage();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetClipboardImage()
{
    return System.Windows.Forms.Clipboard.GetImage();
}


        /// <summary>
        /// Returns whatever image the PictureBox currently holds, or null if it holds none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetPictureImage(object c)
{
    return ((System.Windows.Forms.PictureBox)c).Image;
}


        /// <summary>
        /// Trim strips leading and trailing whitespace: "  a b " gives "a b".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object TrimText(object c)
{
    return ((string)c).Trim();
}


        /// <summary>
        /// Length counts UTF-16 code units, so a character outside the basic plane counts as 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static int GetTextLength(object c)
{
    return ((string)c).Length;
}




        /// <summary>
        /// The Comment2 setters and getters below cast text arguments to string and forward them
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetDraftTitle(object c, object e)
{
    ((CommentModel.Comment2)c).SetTitle((string)e);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetDraftContent(object c, object e)
{
    ((CommentModel.Comment2)c).SetContent((string)e);
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetDraftTitle(object c)
{
    return ((CommentModel.Comment2)c).GetTitle();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetDraftAuthor(object c)
{
    return ((CommentModel.Comment2)c).GetAuthor();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void ResetDraft(object c)
{
    ((CommentModel.Comment2)c).Reset();
}


        /// <summary>
        /// The PNG path is: SaveImageTo(image, memoryStream, GetPngFormat()), then ToByteArray on
        /// that same stream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetPngFormat()
{
    return System.Drawing.Imaging.ImageFormat.Png;
}


        /// <summary>
        /// Image.Save writes the encoded image at the stream's current position, so the stream must
        /// be writable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SaveImageTo(object c, object e, object g)
{
    ((System.Drawing.Image)c).Save((System.IO.Stream)e, (System.Drawing.Imaging.ImageFormat)g);
}


        /// <summary>
        /// ToArray returns every byte written to the MemoryStream no matter where Position is, so
        /// no rewind is needed after SaveImageTo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object ToByteArray(object c)
{
    return ((System.IO.MemoryStream)c).ToArray();
}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void WriteBufferChunk(object c, object e, uint g)
{
    ((Media2.ByteBuffer)c).WriteChunk((byte[])e, g);
}


        /// <summary>
        /// File.Exists returns false, and does not throw, for a null, empty or invalid path, and
        /// also when the caller lacks permission.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool FileExists(object c)
{
    return System.IO.File.Exists((string)c);
}


        /// <summary>
        /// File.Delete does not throw when the file is missing. It throws
        /// DirectoryNotFoundException if the folder is missing, and IOException if the file is in
        /// use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void DeleteFile(object c)
{
    System.IO.File.Delete((string)c);
}

    }
}
