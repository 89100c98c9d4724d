/*
 * Supplies the dialog with static helpers that each take loosely typed object arguments, cast them
 * to one WinForms control, collection, model or string type with `as` or an explicit cast, and
 * forward to a single property, method or event on that object. Because the target type is fixed
 * inside each helper, an argument of the wrong type becomes null under `as` and the member access
 * then throws NullReferenceException, while a non-string given to a `(string)` cast throws
 * InvalidCastException. The helpers chain: the collection helpers expect the Items collection that
 * GetComboItems returns rather than the ComboBox, and the enumerator helpers expect
 * GetItemEnumerator's result. The two instance methods combine these helpers with the dialog's
 * currentSelectedApprovers and cmbApprovers fields. Every method carries
 * MethodImplOptions.NoInlining, so the JIT keeps each one as a separate call.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using BCF_Manager;
using PRIVIVEX;
using Markup;

namespace BCF_Manager
{
    public partial class DlgImportIssueProperties : Form
    {
        /// <summary>
        /// Reads the entry at position c of currentSelectedApprovers and reports its Selected flag
        /// through IsApproverSelected, which casts to SelectionModel.SelectableItem; an entry of
        /// another type casts to null and reading Selected then throws NullReferenceException. The
        /// position must be valid for that field's indexer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsApproverSelectedAt(int c)
        {
            return IsApproverSelected(currentSelectedApprovers[c]);
        }

        /// <summary>
        /// Walks cmbApprovers' Items collection to the item at position c and returns that
        /// LabeledEntry's own Index, so the result is the stored index and not c itself; for
        /// example, the item at position 0 whose Index is 7 yields 7. A position outside the Items
        /// range makes the collection indexer throw ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private uint GetSelectedApproverIndex(int c)
        {
            return GetApproverItemIndex(GetComboItemAt(GetComboItems(cmbApprovers), c));
        }

        /// <summary>
        /// Forwards the int position straight to Resources2.StringTable.GetValueByIndex and hands
        /// its result back as object, without casting it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetValueByIndex(int c)
        {
            return Resources2.StringTable.GetValueByIndex(c);
        }

        /// <summary>
        /// The key is cast to string before the lookup, so a non-string object throws
        /// InvalidCastException here, before Localization.GetText runs; a null key passes the cast
        /// as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLocalizedText(object c)
        {
            return Localization.GetText((string)c);
        }

        /// <summary>
        /// Both operands are cast to string, so non-strings throw InvalidCastException; the +
        /// operator treats a null operand as empty, so ConcatStrings("Name", null) gives "Name".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object c, object e)
        {
            return (string)c + (string)e;
        }

        /// <summary>
        /// Works on any Control, since Text is declared on Control; the value is cast, so it must
        /// be a string or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlText(object c, object e)
        {
            (c as Control).Text = (string)e;
        }

        /// <summary>
        /// Registers caption g for control e on tooltip c; calling it again for the same control
        /// replaces the earlier caption instead of adding a second one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolTipText(object c, object e, object g)
        {
            (c as ToolTip).SetToolTip(e as Control, (string)g);
        }

        /// <summary>
        /// Returns the constant true and has no side effects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {

            return true;
        }

        /// <summary>
        /// Returns the constant false and has no side effects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {

            return false;
        }

        /// <summary>
        /// Calls App.Startup.StartupHelper.WarmUp with no arguments; nothing is returned to the
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WarmUpStartup()
        {
            App.Startup.StartupHelper.WarmUp();
        }

        /// <summary>
        /// Format decides how the picker displays its value; the pattern from
        /// SetDateTimeCustomFormat is used only while Format is DateTimePickerFormat.Custom.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDateTimeFormat(object c, DateTimePickerFormat e)
        {
            (c as DateTimePicker).Format = e;
        }

        /// <summary>
        /// Stores the pattern on the picker, but it is shown only while Format is
        /// DateTimePickerFormat.Custom, so it goes together with SetDateTimeFormat.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDateTimeCustomFormat(object c, object e)
        {
            (c as DateTimePicker).CustomFormat = (string)e;
        }

        /// <summary>
        /// Passes the object unchanged to IconResources.IconHelper.ApplyButtonImages and does
        /// nothing else itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReleaseResource(object c)
        {
            IconResources.IconHelper.ApplyButtonImages(c);
        }

        /// <summary>
        /// Point is a struct, so the caller gets a copy; changing that copy does not move the
        /// control, which takes SetControlLocation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Point GetControlLocation(object c)
        {
            return (c as Control).Location;
        }

        /// <summary>
        /// PreferredWidth is the width the label's current text and font need, independent of its
        /// present Width, so it suits sizing a label to fit before placing its neighbours.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLabelPreferredWidth(object c)
        {
            return (c as Label).PreferredWidth;
        }

        /// <summary>
        /// Reads Height from any Control; non-controls cast to null and throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object c)
        {
            return (c as Control).Height;
        }

        /// <summary>
        /// Places the control at e in its parent's client coordinates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object c, Point e)
        {
            (c as Control).Location = e;
        }

        /// <summary>
        /// Returns Text typed as object; callers that test it, for example with IsStringBlank, cast
        /// it back to string there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlText(object c)
        {
            return (c as Control).Text;
        }

        /// <summary>
        /// Pairs with MeasureText: passing this Font measures text the way the control would draw
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlFont(object c)
        {
            return (c as Control).Font;
        }

        /// <summary>
        /// Measures the string in font e with GDI text rendering and returns its size in pixels;
        /// the text is cast, so it must be a string or null. GetControlText and GetControlFont of
        /// one control feed straight into this.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Size MeasureText(object c, object e)
        {
            return TextRenderer.MeasureText((string)c, e as Font);
        }

        /// <summary>
        /// Forwards to IconResources.IconHelper.GetDpiScale and returns the float unchanged;
        /// rounding any width scaled by it is left to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetDpiScale()
        {
            return IconResources.IconHelper.GetDpiScale();
        }

        /// <summary>
        /// Reads Width from any Control; together with SetControlWidth this lets a caller widen a
        /// control to a measured size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object c)
        {

            return (c as Control).Width;
        }

        /// <summary>
        /// Assigns Width alone; height and location stay as they were.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlWidth(object c, int e)
        {

            (c as Control).Width = e;
        }

        /// <summary>
        /// Sets the name that accessibility clients read for the control; the value is cast, so
        /// non-strings throw InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAccessibleName(object c, object e)
        {
            (c as Control).AccessibleName = (string)e;
        }

        /// <summary>
        /// The three ints become red, green and blue with alpha fixed at 255, so (0, 120, 215)
        /// gives an opaque colour; any component outside 0 to 255 makes Color.FromArgb throw
        /// ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Color CreateColorFromArgb(int c, int e, int g)
        {
            return Color.FromArgb(c, e, g);
        }

        /// <summary>
        /// The target must be a ComboBoxStyling.FlatComboBox; a plain ComboBox casts to null and
        /// the assignment throws NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBorderColor(object c, Color e)
        {
            (c as ComboBoxStyling.FlatComboBox).BorderColor = e;
        }

        /// <summary>
        /// DropDownList makes the box select-only while DropDown allows typing, so this choice
        /// decides whether Text can hold a value that is not among Items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboDropDownStyle(object c, ComboBoxStyle e)
        {
            (c as ComboBox).DropDownStyle = e;
        }

        /// <summary>
        /// DropDownWidth sizes only the opened list, independently of the box's own Width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboDropDownWidth(object c, int e)
        {
            (c as ComboBox).DropDownWidth = e;
        }

        /// <summary>
        /// Same cast rule as SetBorderColor: only FlatComboBox targets are accepted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFocusColor(object c, Color e)
        {
            (c as ComboBoxStyling.FlatComboBox).FocusColor = e;
        }

        /// <summary>
        /// FormattingEnabled decides whether each item's display text passes through the Format
        /// event and format string of the ListControl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormattingEnabled(object c, bool e)
        {
            (c as ListControl).FormattingEnabled = e;
        }

        /// <summary>
        /// Margin is the space kept outside the control, honoured by layout containers such as flow
        /// and table panels.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlMargin(object c, Padding e)
        {
            (c as Control).Margin = e;
        }

        /// <summary>
        /// Assigns Name, the key that ControlCollection lookups such as Controls[name] use, unlike
        /// Text, which is what the user sees.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName2(object c, object e)
        {
            (c as Control).Name = (string)e;
        }

        /// <summary>
        /// Size sets width and height in one assignment.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object c, Size e)
        {
            (c as Control).Size = e;
        }

        /// <summary>
        /// TabIndex fixes the control's place in the Tab order among its siblings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlTabIndex(object c, int e)
        {
            (c as Control).TabIndex = e;
        }

        /// <summary>
        /// With false, Tab skips the control, although it can still take focus by mouse or in code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlTabStop(object c, bool e)
        {
            (c as Control).TabStop = e;
        }

        /// <summary>
        /// The handler must be an EventHandler, since `as` turns any other delegate type into null.
        /// Each call adds another subscription, so calling twice with one handler makes it run
        /// twice per change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddComboSelectedIndexChangedHandler(object c, object e)
        {
            (c as ComboBox).SelectedIndexChanged += e as EventHandler;
        }

        /// <summary>
        /// Same subscription rule as the SelectedIndexChanged helper: repeated calls stack
        /// handlers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControlClickHandler(object c, object e)
        {
            (c as Control).Click += e as EventHandler;
        }

        /// <summary>
        /// Enter fires when the control gains focus, by keyboard or mouse; repeated calls stack
        /// handlers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControlEnterHandler(object c, object e)
        {
            (c as Control).Enter += e as EventHandler;
        }

        /// <summary>
        /// DrawItem only fires when DrawMode is OwnerDrawFixed or OwnerDrawVariable, so this must
        /// be set for the handler from AddComboDrawItemHandler to run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboDrawMode(object c, DrawMode e)
        {
            (c as ComboBox).DrawMode = e;
        }

        /// <summary>
        /// The handler must be a DrawItemEventHandler; it paints each item itself once owner
        /// drawing is on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddComboDrawItemHandler(object c, object e)
        {
            (c as ComboBox).DrawItem += e as DrawItemEventHandler;
        }

        /// <summary>
        /// Returns the live ControlCollection of c, which is the first argument
        /// AddControlToCollection expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object c)
        {
            return (c as Control).Controls;
        }

        /// <summary>
        /// Adding makes e a child of the collection's owner and takes it out of any earlier
        /// parent's collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControlToCollection(object c, object e)
        {
            (c as Control.ControlCollection).Add(e as Control);
        }

        /// <summary>
        /// Reads the label's TextAlign, a ContentAlignment value combining vertical and horizontal
        /// placement.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ContentAlignment GetLabelTextAlign(object c)
        {
            return (c as Label).TextAlign;
        }

        /// <summary>
        /// Forwards the field id to BcfModel.DataModel.GetFieldValue and returns the result as
        /// object, uncast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFieldValue(object c, FieldIds.FieldId e)
        {
            return (c as BcfModel.DataModel).GetFieldValue(e);
        }

        /// <summary>
        /// Forwards to FieldValues.CustomSelectField.HasCheckedState; c must be of that type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasCheckedState(object c)
        {
            return (c as FieldValues.CustomSelectField).HasCheckedState();
        }

        /// <summary>
        /// Hiding a container also hides every child it holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object c, bool e)
        {
            (c as Control).Visible = e;
        }

        /// <summary>
        /// Forwards to FieldValues.CustomSelectField.IsItemEnabled; a result suited to feeding
        /// SetControlEnabled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsItemEnabled(object c)
        {
            return (c as FieldValues.CustomSelectField).IsItemEnabled();
        }

        /// <summary>
        /// With false, the control greys out and ignores input, and child controls of a container
        /// appear disabled too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object c, bool e)
        {

            (c as Control).Enabled = e;
        }

        /// <summary>
        /// Returns the ComboBox's ObjectCollection; ClearComboItems, GetComboItemCount,
        /// GetComboItemAt and GetItemEnumerator all take this result, not the ComboBox.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetComboItems(object c)
        {

            return (c as ComboBox).Items;
        }

        /// <summary>
        /// Expects the collection from GetComboItems; while the combo has a DataSource, clearing
        /// Items throws ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearComboItems(object c)
        {
            (c as ComboBox.ObjectCollection).Clear();
        }

        /// <summary>
        /// Forwards to CustomSelectField.GetCurrentIndex; the index is unsigned, so no -1 style
        /// value can come back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetCurrentIndex(object c)
        {
            return (c as FieldValues.CustomSelectField).GetCurrentIndex();
        }

        /// <summary>
        /// Forwards to CustomSelectField.GetRowIndex and returns its unsigned result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetRowIndex(object c)
        {
            return (c as FieldValues.CustomSelectField).GetRowIndex();
        }

        /// <summary>
        /// Forwards the unsigned position e to CustomSelectField.GetItemAt and returns the item as
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemAt(object c, uint e)
        {
            return (c as FieldValues.CustomSelectField).GetItemAt(e);
        }

        /// <summary>
        /// Forwards to MarkupElement.GetCurrentItem; c must be a MarkupElement.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentItem(object c)
        {

            return (c as MarkupElement).GetCurrentItem();
        }

        /// <summary>
        /// Only null and "" count: "  " gives false here but true from IsStringBlank.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsStringNullOrEmpty(object c)
        {
            return string.IsNullOrEmpty((string)c);
        }

        /// <summary>
        /// Forwards to MarkupElement.IsItemEditable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsItemEditable(object c)
        {
            return (c as MarkupElement).IsItemEditable();
        }

        /// <summary>
        /// Once a DataSource is set, the combo fills its items from it and Items can no longer be
        /// edited directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboDataSource(object c, object e)
        {
            (c as ComboBox).DataSource = e;
        }

        /// <summary>
        /// DisplayMember names the property of each bound item that is shown as its text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboDisplayMember(object c, object e)
        {

            (c as ListControl).DisplayMember = (string)e;
        }

        /// <summary>
        /// ValueMember names the property of each bound item that SelectedValue returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboValueMember(object c, object e)
        {
            (c as ListControl).ValueMember = (string)e;
        }

        /// <summary>
        /// -1 clears the selection; any other value outside the item range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectedIndex(object c, int e)
        {
            (c as ListControl).SelectedIndex = e;
        }

        /// <summary>
        /// Forwards to CustomSelectField.GetSelectedItem and returns the item as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedItem(object c)
        {
            return (c as FieldValues.CustomSelectField).GetSelectedItem();
        }

        /// <summary>
        /// String == compares by value, ordinal and case-sensitive: "A" and "a" differ, and two
        /// nulls count as equal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object c, object e)
        {
            return (string)c == (string)e;
        }

        /// <summary>
        /// Forwards to BcfModel.DataModel.GetItemIndex; like the other DataModel helpers, it uses
        /// unsigned indices.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetItemIndex(object c)
        {
            return (c as BcfModel.DataModel).GetItemIndex();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemByIndex(object c, uint e)
        {
            // Forwards the unsigned index e to DataModel.GetItemByIndex.
            return (c as BcfModel.DataModel).GetItemByIndex(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ContainsIndex(object c, uint e)
        {

            // Forwards to DataModel.ContainsIndex, a test a caller can make before GetItemByIndex.
            return (c as BcfModel.DataModel).ContainsIndex(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToApproverArray(object c)
        {
            // List.ToArray returns a new array of the entries in list order, so later changes to
            // the list do not alter it.
            return (c as List<IssueLists.LabeledEntry>).ToArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetApproverCount(object c)
        {
            // Reads Count from the List of LabeledEntry.
            return (c as List<IssueLists.LabeledEntry>).Count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CopyToArray(object c, object e, int g)
        {
            (c as Array).CopyTo(e as Array, g);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetComboItemCount(object c)
        {

            // Counts items in the collection that GetComboItems returns.
            return (c as ComboBox.ObjectCollection).Count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetSortedIndex(object c)
        {

            // Forwards to DataModel.GetSortedIndex.
            return (c as BcfModel.DataModel).GetSortedIndex();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemByPosition(object c, uint e)
        {
            // Forwards the unsigned position e to DataModel.GetItemByPosition.
            return (c as BcfModel.DataModel).GetItemByPosition(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsStringBlank(object c)
        {
            // Also treats whitespace-only text as blank, so "  " gives true.
            return string.IsNullOrWhiteSpace((string)c);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsValidIndex(object c, uint e)
        {
            // Forwards the unsigned index to DataModel.IsValidIndex.
            return (c as BcfModel.DataModel).IsValidIndex(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetIndexByName(object c, object e)
        {
            // The name is passed with `as string`, so a non-string argument reaches GetIndexByName
            // as null rather than throwing here.
            return (c as BcfModel.DataModel).GetIndexByName(e as string);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetApproverItemIndex(object c)
        {
            // Returns the LabeledEntry's stored Index, the value GetSelectedApproverIndex relies
            // on.
            return (c as IssueLists.LabeledEntry).Index;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetIndexOfKey(object c, object e)
        {
            // As with GetIndexByName, a non-string key arrives as null.
            return (c as BcfModel.DataModel).GetIndexOfKey(e as string);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetDefaultIndex(object c)
        {
            // Forwards to DataModel.GetDefaultIndex.
            return (c as BcfModel.DataModel).GetDefaultIndex();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedValue(object c)
        {
            // Forwards to DataModel.GetSelectedValue and returns the value as object.
            return (c as BcfModel.DataModel).GetSelectedValue();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNextItem(object c)
        {
            // Forwards to MarkupModels.UserRecord.GetNextItem; c must be a UserRecord.
            return (c as MarkupModels.UserRecord).GetNextItem();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasSelection(object c)
        {
            // Forwards to DataModel.HasSelection.
            return (c as BcfModel.DataModel).HasSelection();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFirstItem(object c)
        {
            // Forwards to DataModel.GetFirstItem.
            return (c as BcfModel.DataModel).GetFirstItem();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsLastItem(object c)
        {
            // Forwards to UserRecord.IsLastItem, a test that pairs with GetNextItem.
            return (c as MarkupModels.UserRecord).IsLastItem();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemOrDefault(object c, uint e)
        {
            // Forwards the unsigned index to DataModel.GetItemOrDefault.
            return (c as BcfModel.DataModel).GetItemOrDefault(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddToList(object c, object e)
        {

            // ArrayList.Add returns the zero-based position where the item landed, so adding to a
            // list of 2 returns 2.
            return (c as System.Collections.ArrayList).Add(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemEnumerator(object c)
        {
            // The loop runs MoveToNextEnumItem until it returns false, reads GetCurrentEnumItem
            // after each true, then calls DisposeEnumerator; changing Items mid-loop invalidates
            // the enumerator.
            return (c as ComboBox.ObjectCollection).GetEnumerator();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentEnumItem(object c)
        {

            // Current is only defined after MoveNext has returned true.
            return (c as System.Collections.IEnumerator).Current;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetApproverGuid(object c)
        {
            // Returns the entry's GUID typed as object.
            return (c as IssueLists.LabeledEntry).GUID;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReleaseItem(object c)
        {
            // Forwards the object to App.Configuration.AppConfiguration.ResetState and does
            // nothing else itself.
            App.Configuration.AppConfiguration.ResetState(c);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveToNextEnumItem(object c)
        {
            // Returns false once the enumerator has passed the last item, which ends the loop.
            return (c as System.Collections.IEnumerator).MoveNext();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeEnumerator(object c)
        {
            (c as IDisposable).Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetTotalCount(object c)
        {

            // Forwards to DataModel.GetTotalCount and returns an unsigned count.
            return (c as BcfModel.DataModel).GetTotalCount();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemByHandle(object c, uint e)
        {
            // Forwards the unsigned handle e to DataModel.GetItemByHandle.
            return (c as BcfModel.DataModel).GetItemByHandle(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearText(object c)
        {
            (c as TextBoxBase).Clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsCheckedItem(object c)
        {
            // Forwards to UserRecord.IsCheckedItem.
            return (c as MarkupModels.UserRecord).IsCheckedItem();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsApproverSelected(object c)
        {
            // Reads Selected from a SelectionModel.SelectableItem; IsApproverSelectedAt goes
            // through here.
            return (c as SelectionModel.SelectableItem).Selected;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetComboItemAt(object c, int e)
        {
            // Zero-based indexer on the Items collection; a bad position throws
            // ArgumentOutOfRangeException.
            return (c as ComboBox.ObjectCollection)[e];
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetApproverLabel(object c)
        {
            // Returns the entry's Label as object, without casting it to string.
            return (c as IssueLists.LabeledEntry).Label;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsApproved(object c)
        {
            // Approved is a flag separate from Selected on the same item type.
            return (c as SelectionModel.SelectableItem).Approved;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsBlankText(object c)
        {
            // Passes the object uncast to AppConfiguration.IsBlankText, unlike IsStringBlank,
            // which casts to string first.
            return App.Configuration.AppConfiguration.IsBlankText(c);
        }
       
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetSelectedIndex(object c)
        {
            // Returns -1 when nothing is selected, so callers must check before using it as an
            // index.
            return (c as ListControl).SelectedIndex;
        }
    }
}
