/*
 * Static helpers that take each argument as a plain object, cast it to the Windows Forms type the
 * member needs, and then set one property, read one value or call one layout method on it. A
 * form's setup code can configure the dialog entirely through these calls. NoInlining keeps each
 * helper as its own call. A wrong argument type throws InvalidCastException at the cast, while a
 * null form or control passes the cast and fails with NullReferenceException when the member is
 * used.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AI = Autodesk.Navisworks.Api.Interop.ComApi;

namespace BCF_Manager
{
    public partial class IssueFilterView : Form
    {
        /// <summary>
        /// AutoScaleDimensions is defined on ContainerControl, so a Form or UserControl passes this
        /// cast but a plain Control does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object control, SizeF value)
        {
            ((ContainerControl)control).AutoScaleDimensions = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object control, AutoScaleMode value)
        {
            ((ContainerControl)control).AutoScaleMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoSizeMode(object form, AutoSizeMode value)
        {
            ((Form)form).AutoSizeMode = value;
        }

        /// <summary>
        /// The argument must implement IButtonControl; once assigned, pressing Escape on the form
        /// clicks that button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancelButton(object form, object button)
        {
            ((Form)form).CancelButton = (IButtonControl)button;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object form, Size value)
        {
            ((Form)form).ClientSize = value;
        }

        /// <summary>
        /// Returns the live ControlCollection typed as object, so callers must cast it back before
        /// adding child controls to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object form, FormBorderStyle value)
        {
            ((Form)form).FormBorderStyle = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceIcon()
        {
            // Reads the icon from the resource class on every call; SetIcon casts this value back
            // to Icon when assigning it.
            return BcfManagerResources.Resources.Icon;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIcon(object form, object icon)
        {
            ((Form)form).Icon = (Icon)icon;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object form, bool value)
        {
            ((Form)form).MaximizeBox = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMinimizeBox(object form, bool value)
        {
            ((Form)form).MinimizeBox = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartPosition(object form, FormStartPosition value)
        {
            ((Form)form).StartPosition = value;
        }

        /// <summary>
        /// With performLayout false, pending layout requests stay deferred until
        /// PerformControlLayout runs the layout explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Same body as ResumeControlLayout, just as PerformChildLayout matches
        /// PerformControlLayout; these two are applied to child controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeChildLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformChildLayout(object control)
        {
            ((Control)control).PerformLayout();
        }
    }
}
