/*
 * Wraps single Windows Forms operations in static helpers that take their targets as object:
 * property setters, event subscriptions, layout and initialization calls, and a few color, culture
 * and resource getters. Each helper that works on a target casts it to the control, list or
 * delegate type it needs and then makes one member access. A target of the wrong type raises
 * InvalidCastException, and a null target passes the cast and then raises NullReferenceException.
 * Every helper is marked NoInlining, so each stays a separate call. The initialization and layout
 * helpers work in pairs around a setup sequence: begin and suspend first, set properties, then
 * end, resume and perform layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FieldIds;
using Convert = System.Convert;

namespace IssueEditor
{
    internal partial class IssueEditForm : Form
    {
        /// <summary>
        /// Calls Control.ResetText, which puts Text back to the control's default (an empty string
        /// for ordinary controls). It works on any Control, since the cast is to the base class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResetControlText(object c)
        {
            ((Control)c).ResetText();
        }
        /// <summary>
        /// Unsubscribes from SelectedIndexChanged. Removal matches delegates by target and method,
        /// so it only takes effect if an equal delegate was added earlier. If none was added, the
        /// event is left unchanged and nothing is thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RemoveSelectedIndexChanged(object c, object e)
        {
            ((ComboBox)c).SelectedIndexChanged -= (EventHandler)e;
        }
        /// <summary>
        /// Setting SelectedText replaces the currently highlighted text in the combo box's edit
        /// portion; it does not choose an item from the list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboSelectedText(object c, object e)
        {
            ((ComboBox)c).SelectedText = (string)e;
        }
        /// <summary>
        /// Sorts the list in place with the default string comparer, which compares using the
        /// current culture. The sort is not stable, and null entries come before any string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SortStringList(object c)
        {
            ((List<string>)c).Sort();
        }
        /// <summary>
        /// Returns the number of elements actually stored, not the list's capacity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int CountBoolList(object c)
        {
            return ((List<bool>)c).Count;
        }
        /// <summary>
        /// Returned as object, so callers must cast it back to CultureInfo or IFormatProvider
        /// before using it to format or parse.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetInvariantCulture()
        {
            return System.Globalization.CultureInfo.InvariantCulture;
        }
        private sealed partial class OptionState
        {
            /// <summary>
            /// Unsigned, so decrementing it from 0 in an unchecked context wraps to uint.MaxValue
            /// (4294967295) rather than going negative.
            /// </summary>
            public uint currentOptionIndex;

            /// <summary>
            /// The constructor runs RunTypeInitializer before InitializeInstance(this), so any
            /// type-level setup is done before the instance setup receives this object.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public OptionState()
            {
                RunTypeInitializer();
                InitializeInstance(this);
            }

        }
        /// <summary>
        /// The cast is to TextBoxBase, so this accepts both TextBox and RichTextBox. A read-only
        /// box still allows selecting and copying text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxReadOnly(object c, bool e)
        {
            ((TextBoxBase)c).ReadOnly = e;
        }
        /// <summary>
        /// Counts the stored uint entries, the same way CountBoolList counts bool entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int CountIds(object c)
        {
            return ((List<uint>)c).Count;
        }
        /// <summary>
        /// The Graphics object is only valid while the Paint handler is running. Use it
        /// immediately, for example in DrawControlBorder, and never keep it after the handler
        /// returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPaintGraphics(object c)
        {
            return ((PaintEventArgs)c).Graphics;
        }
        /// <summary>
        /// ClientRectangle covers the client area only, without borders or scroll bars, and its
        /// origin is (0,0). A 200×30 control with no border yields {0,0,200,30}.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Rectangle GetClientBounds(object c)
        {
            return ((Control)c).ClientRectangle;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DrawControlBorder(object c, System.Drawing.Rectangle e, System.Drawing.Color g, int o, ButtonBorderStyle p, System.Drawing.Color r, int s, ButtonBorderStyle v, System.Drawing.Color x, int y, ButtonBorderStyle @as, System.Drawing.Color by, int cb, ButtonBorderStyle @do)
        {
            ControlPaint.DrawBorder((System.Drawing.Graphics)c, e, g, o, p, r, s, v, x, y, @as, by, cb, @do);
        }
        /// <summary>
        /// Calls BeginInit on the ISupportInitialize component, which defers its internal
        /// validation. Each call must be matched by EndInitialize after the properties are set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BeginInitialize(object c)
        {
            ((System.ComponentModel.ISupportInitialize)c).BeginInit();
        }
        /// <summary>
        /// SuspendLayout calls nest. Layout only runs again once every suspend has been matched by
        /// a ResumeControlLayout or ResumeContainerLayout call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object c)
        {
            ((Control)c).SuspendLayout();
        }
        /// <summary>
        /// Has the same body as SuspendControlLayout; the two differ only in name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendContainerLayout(object c)
        {
            ((Control)c).SuspendLayout();
        }
        /// <summary>
        /// Sets the PictureBox border (None, FixedSingle or Fixed3D).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureBorderStyle(object c, BorderStyle e)
        {
            ((PictureBox)c).BorderStyle = e;
        }
        /// <summary>
        /// Controls how the image is fitted: Normal, StretchImage, AutoSize, CenterImage or Zoom.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureSizeMode(object c, PictureBoxSizeMode e)
        {
            ((PictureBox)c).SizeMode = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureTabIndex(object c, int e)
        {
            ((PictureBox)c).TabIndex = e;
        }
        /// <summary>
        /// PictureBox cannot normally receive focus, so TabStop only matters for its place in
        /// keyboard navigation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureTabStop(object c, bool e)
        {
            ((PictureBox)c).TabStop = e;
        }
        /// <summary>
        /// When true, loading an image by location happens synchronously, and the call blocks until
        /// the image has loaded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPictureWaitOnLoad(object c, bool e)
        {
            ((PictureBox)c).WaitOnLoad = e;
        }
        /// <summary>
        /// Aligns the label's text within its bounds, which is visible only when the label is
        /// larger than its text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelTextAlign(object c, System.Drawing.ContentAlignment e)
        {
            ((Label)c).TextAlign = e;
        }
        /// <summary>
        /// A negative value throws ArgumentOutOfRangeException. The limit applies to typed input,
        /// not to text assigned in code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxMaxLength(object c, int e)
        {
            ((TextBoxBase)c).MaxLength = e;
        }
        /// <summary>
        /// Only has an effect on a multiline box. When true, Enter inserts a new line instead of
        /// triggering the form's AcceptButton set through SetAcceptButton.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxAcceptsReturn(object c, bool e)
        {
            ((TextBox)c).AcceptsReturn = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxMultiline(object c, bool e)
        {
            ((TextBoxBase)c).Multiline = e;
        }
        /// <summary>
        /// Scroll bars only appear once SetTextBoxMultiline has turned Multiline on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxScrollBars(object c, ScrollBars e)
        {
            ((TextBox)c).ScrollBars = e;
        }
        /// <summary>
        /// Tag holds any object for the program's own use and does not change how the control looks
        /// or behaves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlTag(object c, object e)
        {
            ((Control)c).Tag = e;
        }
        /// <summary>
        /// When a modal form's button has a DialogResult other than None, clicking it sets that
        /// result on the form and closes the form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonDialogResult(object c, DialogResult e)
        {
            ((Button)c).DialogResult = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlPadding(object c, System.Windows.Forms.Padding e)
        {
            ((Control)c).Padding = e;
        }
        /// <summary>
        /// Adds a handler to the control's Paint event, where GetPaintGraphics and
        /// DrawControlBorder are usable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddPaintHandler(object c, object e)
        {
            ((Control)c).Paint += (PaintEventHandler)e;
        }
        /// <summary>
        /// Assigning this to BackColor raises ArgumentException on controls that do not support a
        /// transparent back colour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetTransparentColor()
        {
            return System.Drawing.Color.Transparent;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlBackColor(object c, System.Drawing.Color e)
        {
            ((Control)c).BackColor = e;
        }
        /// <summary>
        /// The cast requires a System.Drawing.Font. Child controls that do not set their own Font
        /// inherit the one set here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object c, object e)
        {
            ((Control)c).Font = (System.Drawing.Font)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBlueColor()
        {
            return System.Drawing.Color.Blue;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlForeColor(object c, System.Drawing.Color e)
        {
            ((Control)c).ForeColor = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextBoxBorderStyle(object c, BorderStyle e)
        {
            ((TextBoxBase)c).BorderStyle = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRichTextScrollBars(object c, RichTextBoxScrollBars e)
        {
            ((RichTextBox)c).ScrollBars = e;
        }
        /// <summary>
        /// SystemColors values follow the user's current Windows colour scheme instead of a fixed
        /// RGB value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetWindowColor()
        {
            return System.Drawing.SystemColors.Window;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelBorderStyle(object c, BorderStyle e)
        {
            ((Label)c).BorderStyle = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetInactiveCaptionColor()
        {
            return System.Drawing.SystemColors.InactiveCaption;
        }
        /// <summary>
        /// MaxDate must not be less than the picker's current MinDate, and MinDate must not be
        /// greater than MaxDate, otherwise ArgumentOutOfRangeException is thrown. The order of
        /// SetPickerMinDate and SetPickerMaxDate calls therefore matters when narrowing the range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPickerMaxDate(object c, System.DateTime e)
        {
            ((DateTimePicker)c).MaxDate = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPickerMinDate(object c, System.DateTime e)
        {
            ((DateTimePicker)c).MinDate = e;
        }
        /// <summary>
        /// ValueChanged fires whenever Value changes, whether the user changes it or code does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddPickerValueChangedHandler(object c, object e)
        {
            ((DateTimePicker)c).ValueChanged += (EventHandler)e;
        }
        /// <summary>
        /// Enter fires when the control becomes the active control of its form, and Leave fires
        /// when focus moves away from it, so handlers added here and in AddLeaveHandler run in that
        /// order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddEnterHandler(object c, object e)
        {
            ((Control)c).Enter += (EventHandler)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLeaveHandler(object c, object e)
        {
            ((Control)c).Leave += (EventHandler)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComboMaxLength(object c, int e)
        {
            ((ComboBox)c).MaxLength = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPanelBorderStyle(object c, BorderStyle e)
        {
            ((Panel)c).BorderStyle = e;
        }
        /// <summary>
        /// On a Label, AutoSize true makes the label grow to fit its text, so AutoEllipsis from
        /// SetLabelAutoEllipsis has no visible effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlAutoSize(object c, bool e)
        {
            ((Control)c).AutoSize = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelAutoEllipsis(object c, bool e)
        {
            ((Label)c).AutoEllipsis = e;
        }
        /// <summary>
        /// ListControl is the common base of ComboBox and ListBox, so this works for both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddSelectedValueChangedHandler(object c, object e)
        {
            ((ListControl)c).SelectedValueChanged += (EventHandler)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckAlign(object c, System.Drawing.ContentAlignment e)
        {
            ((CheckBox)c).CheckAlign = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetButtonTextAlign(object c, System.Drawing.ContentAlignment e)
        {
            ((ButtonBase)c).TextAlign = e;
        }
        /// <summary>
        /// The button must implement IButtonControl. Pressing Enter on the form clicks it, unless
        /// the focused control takes Enter itself, such as a multiline box with AcceptsReturn set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAcceptButton(object c, object e)
        {
            ((Form)c).AcceptButton = (IButtonControl)e;
        }
        /// <summary>
        /// Sets the name that accessibility tools report for the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAccessibleName2(object c, object e)
        {
            ((Control)c).AccessibleName = (string)e;
        }
        /// <summary>
        /// Records the dimensions the layout was designed against. At runtime the form scales by
        /// the ratio of current to recorded dimensions: a recorded 6×13 against a current 12×26
        /// doubles control sizes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object c, System.Drawing.SizeF e)
        {
            ((ContainerControl)c).AutoScaleDimensions = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object c, AutoScaleMode e)
        {
            ((ContainerControl)c).AutoScaleMode = e;
        }
        /// <summary>
        /// Pressing Escape on the form clicks this IButtonControl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCancelButton(object c, object e)
        {
            ((Form)c).CancelButton = (IButtonControl)e;
        }
        /// <summary>
        /// Sets the size of the client area only; the title bar and borders are added outside it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormClientSize(object c, System.Drawing.Size e)
        {
            ((Form)c).ClientSize = e;
        }
        /// <summary>
        /// Returns the ControlCollection as object; callers cast it back before adding children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlCollection(object c)
        {
            return ((Control)c).Controls;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object c, FormBorderStyle e)
        {
            ((Form)c).FormBorderStyle = e;
        }
        /// <summary>
        /// Reads the Icon property of the resource class and returns it as object for SetFormIcon,
        /// which casts it to System.Drawing.Icon.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAppIcon()
        {
            return BcfManagerResources.Resources.Icon;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object c, object e)
        {
            ((Form)c).Icon = (System.Drawing.Icon)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object c, bool e)
        {
            ((Form)c).MaximizeBox = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMinimizeBox(object c, bool e)
        {
            ((Form)c).MinimizeBox = e;
        }
        /// <summary>
        /// Sets the control's Name, the identifier used to look it up in its parent's control
        /// collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName2(object c, object e)
        {
            ((Control)c).Name = (string)e;
        }
        /// <summary>
        /// Only has an effect before the form is first shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormStartPosition(object c, FormStartPosition e)
        {
            ((Form)c).StartPosition = e;
        }
        /// <summary>
        /// Completes the BeginInitialize bracket, and the component applies the properties deferred
        /// since BeginInit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object c)
        {
            ((System.ComponentModel.ISupportInitialize)c).EndInit();
        }
        /// <summary>
        /// With e true, any layout that was deferred runs now; with false, the suspend count is
        /// only decreased and PerformControlLayout must be called to trigger layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object c, bool e)
        {
            ((Control)c).ResumeLayout(e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object c)
        {
            ((Control)c).PerformLayout();
        }
        /// <summary>
        /// Has the same body as ResumeControlLayout, paired with SuspendContainerLayout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeContainerLayout(object c, bool e)
        {
            ((Control)c).ResumeLayout(e);
        }
        /// <summary>
        /// Forces an immediate layout pass on the control and its children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformContainerLayout(object c)
        {
            ((Control)c).PerformLayout();
        }
    }
}
