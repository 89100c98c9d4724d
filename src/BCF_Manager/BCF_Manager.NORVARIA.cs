/*
 * Gives the UcValidation control a flat set of static one-line helpers. Each helper casts its
 * object arguments to a Navisworks API, Navisworks COM interop, project model or Windows Forms
 * type, then reads a property, sets a property, attaches an event handler or calls one member. The
 * helpers fall into groups: selecting and hiding model items, reading and steering a viewpoint,
 * choosing a saved viewpoint, string and row lookups, and virtual-mode grid cell access. The last
 * group builds up the grid, combo box, check box and radio buttons, ending with the layout
 * suspend, resume and perform sequence. No helper keeps state, and a wrong argument type shows up
 * as an InvalidCastException at the cast rather than when the caller compiles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BCF_Manager
{
    public partial class UcValidation : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Empties the document's current selection in place; the argument must be a
        /// DocumentCurrentSelection. NoInlining keeps this helper, like every helper below, as its
        /// own call frame instead of being folded into the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearSelection(object c)
        {
            ((Autodesk.Navisworks.Api.DocumentParts.DocumentCurrentSelection)c).Clear();
        }

        /// <summary>
        /// Inverts the ModelItemCollection c with respect to Document e. Invert returns nothing, so
        /// the collection passed in is itself changed, and a caller that still needs the original
        /// items must copy them first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvertItems(object c, object e)
        {
            ((Autodesk.Navisworks.Api.ModelItemCollection)c).Invert((Autodesk.Navisworks.Api.Document)e);
        }

        /// <summary>
        /// Passes both arguments unchanged to ColoredItemFinder.HideModelItems. Nothing is cast
        /// here, so checking the type of c is left to that method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDisplayFlag(object c, bool e)
        {
            App.ComInterop.ColoredItemFinder.HideModelItems(c, e);
        }

        /// <summary>
        /// The three GetLocalPos helpers read the data1, data2 and data3 fields of a COM InwLPos3f
        /// as X, Y and Z. The GetVector helpers further down read the same three fields of an
        /// InwLVec3f in the same order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetLocalPosX(object c)
        {
            return ((Autodesk.Navisworks.Api.Interop.ComApi.InwLPos3f)c).data1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetLocalPosY(object c)
        {
            return ((Autodesk.Navisworks.Api.Interop.ComApi.InwLPos3f)c).data2;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetLocalPosZ(object c)
        {
            return ((Autodesk.Navisworks.Api.Interop.ComApi.InwLPos3f)c).data3;
        }

        /// <summary>
        /// Replaces the camera position of a Navisworks Viewpoint with Point3D e. PointAt aims from
        /// the position the viewpoint has at the moment it is called, so the position should be set
        /// before AimViewpointAt if the camera is to look at the target from the new place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetViewpointPosition(object c, object e)
        {
            ((Autodesk.Navisworks.Api.Viewpoint)c).Position = (Autodesk.Navisworks.Api.Point3D)e;
        }

        /// <summary>
        /// Returns the position boxed as object. Its coordinates are read with GetPointX, GetPointY
        /// and GetPointZ, which cast it back to Point3D.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetViewpointPosition(object c)
        {
            return ((Autodesk.Navisworks.Api.Viewpoint)c).Position;
        }

        /// <summary>
        /// GetPointX/Y/Z read a Navisworks Point3D, while the interleaved GetVectorX/Y/Z read the
        /// fields of a COM InwLVec3f. The two types are unrelated, so passing one where the other
        /// is expected throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetPointX(object c)
        {
            return ((Autodesk.Navisworks.Api.Point3D)c).X;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetVectorX(object c)
        {
            return ((Autodesk.Navisworks.Api.Interop.ComApi.InwLVec3f)c).data1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetPointY(object c)
        {
            return ((Autodesk.Navisworks.Api.Point3D)c).Y;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetVectorY(object c)
        {
            return ((Autodesk.Navisworks.Api.Interop.ComApi.InwLVec3f)c).data2;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetPointZ(object c)
        {
            return ((Autodesk.Navisworks.Api.Point3D)c).Z;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetVectorZ(object c)
        {
            return ((Autodesk.Navisworks.Api.Interop.ComApi.InwLVec3f)c).data3;
        }

        /// <summary>
        /// Turns the viewpoint so that it looks at point e.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AimViewpointAt(object c, object e)
        {
            ((Autodesk.Navisworks.Api.Viewpoint)c).PointAt((Autodesk.Navisworks.Api.Point3D)e);
        }

        /// <summary>
        /// Aligns the viewpoint's up direction with e. The argument must be a Navisworks Vector3D,
        /// not the COM InwLVec3f that GetVectorX/Y/Z read, so a COM vector has to be rebuilt as a
        /// Vector3D before it is passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AlignViewpointUp(object c, object e)
        {
            ((Autodesk.Navisworks.Api.Viewpoint)c).AlignUp((Autodesk.Navisworks.Api.Vector3D)e);
        }

        /// <summary>
        /// Returns the document's DocumentSavedViewpoints part as object. That object is the first
        /// argument SetCurrentSavedViewpoint expects, so the two are used as a pair: fetch the part
        /// from a Document, then set the current item on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSavedViewpoints(object c)
        {
            return ((Autodesk.Navisworks.Api.Document)c).SavedViewpoints;
        }

        /// <summary>
        /// Makes SavedItem e the current saved viewpoint of the DocumentSavedViewpoints c. The cast
        /// accepts any SavedItem, not only a viewpoint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCurrentSavedViewpoint(object c, object e)
        {
            ((Autodesk.Navisworks.Api.DocumentParts.DocumentSavedViewpoints)c).CurrentSavedViewpoint = (Autodesk.Navisworks.Api.SavedItem)e;
        }

        /// <summary>
        /// Finds the first occurrence of e in c at or after index g, using the culture-sensitive
        /// String.IndexOf(string, int), and returns -1 when there is none. For example, searching
        /// "a;b;c" for ";" from 2 returns 3. An empty e returns g, a null e throws
        /// ArgumentNullException, and a g below 0 or above c's length throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int FindTextIndex(object c, object e, int g)
        {
            return ((System.String)c).IndexOf((System.String)e, g);
        }

        /// <summary>
        /// Assigns the static Cursor.Current, so the cursor is not bound to this control. The
        /// argument must be a Cursor object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCursor(object c)
        {
            System.Windows.Forms.Cursor.Current = (System.Windows.Forms.Cursor)c;
        }

        /// <summary>
        /// Indexes a DataRowCollection by zero-based position. An index outside 0..Count-1 throws
        /// IndexOutOfRangeException, and the row is returned as object, so the caller must cast it
        /// to DataRow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object c, int e)
        {
            return ((System.Data.DataRowCollection)c)[e];
        }

        /// <summary>
        /// Marks the control as needing repaint; the painting itself happens later on the message
        /// loop, not during this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvalidateControl(object c)
        {
            ((System.Windows.Forms.Control)c).Invalidate();
        }

        /// <summary>
        /// DataGridView.RefreshEdit reloads the current cell's underlying value into the editing
        /// control, discarding what was typed, and returns whether it succeeded. It does not write
        /// the edit back to the data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CommitGridEdit(object c)
        {
            return ((System.Windows.Forms.DataGridView)c).RefreshEdit();
        }

        /// <summary>
        /// The three GetHandle helpers forward to the methods of the same name on an
        /// IssueModel.Issue. The id comes back as ulong, while the value and item come back as
        /// object, so their concrete types are whatever Issue returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ulong GetHandleId(object c)
        {
            return ((IssueModel.Issue)c).GetHandleId();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHandleValue(object c)
        {
            return ((IssueModel.Issue)c).GetHandleValue();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHandleItem(object c)
        {
            return ((IssueModel.Issue)c).GetHandleItem();
        }

        /// <summary>
        /// Both UserRecord helpers forward to the record's own methods and return object; the
        /// argument must be a MarkupModels.UserRecord.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProviderItem(object c)
        {
            return ((MarkupModels.UserRecord)c).GetProviderItem();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUserDetail(object c)
        {
            return ((MarkupModels.UserRecord)c).GetUserDetail();
        }

        /// <summary>
        /// The row and column indices come from DataGridViewCellValueEventArgs, the arguments of
        /// the grid's virtual-mode cell value events. The column index can feed GetColumnAt and
        /// then GetColumnName to learn which field a cell shows, and SetCellValue2 then supplies
        /// the value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCellRowIndex(object c)
        {
            return ((System.Windows.Forms.DataGridViewCellValueEventArgs)c).RowIndex;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCellColumnIndex(object c)
        {
            return ((System.Windows.Forms.DataGridViewCellValueEventArgs)c).ColumnIndex;
        }

        /// <summary>
        /// Indexes a DataGridViewColumnCollection by the column's Index, not its DisplayIndex; an
        /// index out of range throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumnAt(object c, int e)
        {
            return ((System.Windows.Forms.DataGridViewColumnCollection)c)[e];
        }

        /// <summary>
        /// Returns the column's Name, the identifier that SetColumnName assigns, not its header
        /// text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object c)
        {
            return ((System.Windows.Forms.DataGridViewColumn)c).Name;
        }

        /// <summary>
        /// Converts milliseconds since the Unix epoch into a DateTimeOffset with zero offset. For
        /// example, 1500 gives one and a half seconds after the epoch, and negative values give
        /// times before it. Values outside what DateTimeOffset can represent throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.DateTimeOffset ConvertFromUnixMilliseconds(long c)
        {
            return System.DateTimeOffset.FromUnixTimeMilliseconds(c);
        }

        /// <summary>
        /// Writes the value the grid is to show into the virtual-mode event arguments; the grid
        /// reads Value from these arguments once the handler returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellValue2(object c, object e)
        {
            ((System.Windows.Forms.DataGridViewCellValueEventArgs)c).Value = e;
        }

        /// <summary>
        /// Returns the exception carried by the grid's DataError event arguments as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataErrorException(object c)
        {
            return ((System.Windows.Forms.DataGridViewDataErrorEventArgs)c).Exception;
        }

        /// <summary>
        /// Calls the control's protected Dispose(bool), which is reachable here because the helper
        /// is a member of UcValidation. Passing true releases managed components as well as
        /// unmanaged resources; passing false releases only the unmanaged ones.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeContainer(object c, bool e)
        {
            ((UcValidation)c).Dispose(e);
        }

        /// <summary>
        /// BeginInitialize must be paired with EndInitialize on the same object. Between the two
        /// calls an ISupportInitialize component, such as a DataGridView, holds off acting on
        /// property changes until EndInit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BeginInitialize(object c)
        {
            ((System.ComponentModel.ISupportInitialize)c).BeginInit();
        }

        /// <summary>
        /// SuspendControlLayout, ResumeControlLayout and PerformControlLayout make up a sequence.
        /// First suspend before adding and sizing children, then resume with false so pending
        /// layout is not run at once, then force a single pass with PerformLayout. Without the
        /// resume, layout stays suspended and later size changes do not rearrange the children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object c)
        {
            ((System.Windows.Forms.Control)c).SuspendLayout();
        }

        /// <summary>
        /// The three Allow helpers switch user row adding, deleting and resizing on or off. With
        /// AllowUserToAddRows true, the grid shows an extra new-row line at the bottom that counts
        /// in Rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowAddRows(object c, bool e)
        {
            ((System.Windows.Forms.DataGridView)c).AllowUserToAddRows = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowDeleteRows(object c, bool e)
        {
            ((System.Windows.Forms.DataGridView)c).AllowUserToDeleteRows = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowResizeRows(object c, bool e)
        {
            ((System.Windows.Forms.DataGridView)c).AllowUserToResizeRows = e;
        }

        /// <summary>
        /// The color getters return either fixed named colors (WhiteSmoke, White) or SystemColors
        /// values. The SystemColors ones follow the user's Windows color scheme, while White and
        /// WhiteSmoke stay the same under any theme.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetWhiteSmokeColor()
        {
            return System.Drawing.Color.WhiteSmoke;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellBackColor(object c, System.Drawing.Color e)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)c).BackColor = e;
        }

        /// <summary>
        /// Rows at odd indices draw with this style layered over DefaultCellStyle; e must be a
        /// DataGridViewCellStyle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAlternatingRowStyle(object c, object e)
        {
            ((System.Windows.Forms.DataGridView)c).AlternatingRowsDefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)e;
        }

        /// <summary>
        /// Anchor sets which parent edges the control keeps a fixed distance to when the parent
        /// resizes; anchoring two opposite edges makes it stretch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlAnchor(object c, System.Windows.Forms.AnchorStyles e)
        {
            ((System.Windows.Forms.Control)c).Anchor = e;
        }

        /// <summary>
        /// Decides whether and by what content the grid grows row heights. Together with
        /// SetCellWrapMode, this lets wrapped text make rows taller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoSizeRowsMode(object c, System.Windows.Forms.DataGridViewAutoSizeRowsMode e)
        {
            ((System.Windows.Forms.DataGridView)c).AutoSizeRowsMode = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetWhiteColor()
        {
            return System.Drawing.Color.White;
        }

        /// <summary>
        /// BackgroundColor paints only the grid area not covered by cells; the cells take their
        /// colors from the cell styles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridBackgroundColor(object c, System.Drawing.Color e)
        {
            ((System.Windows.Forms.DataGridView)c).BackgroundColor = e;
        }

        /// <summary>
        /// CausesValidation decides whether focus moving onto this control raises Validating and
        /// Validated on the control being left.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCausesValidation(object c, bool e)
        {
            ((System.Windows.Forms.Control)c).CausesValidation = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellBorderStyle(object c, System.Windows.Forms.DataGridViewCellBorderStyle e)
        {
            ((System.Windows.Forms.DataGridView)c).CellBorderStyle = e;
        }

        /// <summary>
        /// ClipboardCopyMode decides whether copying from the grid is allowed and whether header
        /// text is copied along with cell values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetClipboardCopyMode(object c, System.Windows.Forms.DataGridViewClipboardCopyMode e)
        {
            ((System.Windows.Forms.DataGridView)c).ClipboardCopyMode = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnHeadersBorderStyle(object c, System.Windows.Forms.DataGridViewHeaderBorderStyle e)
        {
            ((System.Windows.Forms.DataGridView)c).ColumnHeadersBorderStyle = e;
        }

        /// <summary>
        /// With AutoSize the header height follows its content, and the user cannot drag it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnHeadersHeightMode(object c, System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode e)
        {
            ((System.Windows.Forms.DataGridView)c).ColumnHeadersHeightSizeMode = e;
        }

        /// <summary>
        /// Appends the columns in array order, so each column's Index is its position in e plus the
        /// number of columns already present. For example, with 2 existing columns, an array of 3
        /// gets indices 2, 3 and 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddColumnRange(object c, object e)
        {
            ((System.Windows.Forms.DataGridViewColumnCollection)c).AddRange((System.Windows.Forms.DataGridViewColumn[])e);
        }

        /// <summary>
        /// The SetCell and SetSelection helpers each set one property of a DataGridViewCellStyle.
        /// Selected cells draw with SelectionBackColor and SelectionForeColor in place of BackColor
        /// and ForeColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellAlignment(object c, System.Windows.Forms.DataGridViewContentAlignment e)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)c).Alignment = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetWindowColor()
        {
            return System.Drawing.SystemColors.Window;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellFont(object c, object e)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)c).Font = (System.Drawing.Font)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetControlTextColor()
        {
            return System.Drawing.SystemColors.ControlText;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellForeColor(object c, System.Drawing.Color e)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)c).ForeColor = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetHighlightColor()
        {
            return System.Drawing.SystemColors.Highlight;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectionBackColor(object c, System.Drawing.Color e)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)c).SelectionBackColor = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetHighlightTextColor()
        {
            return System.Drawing.SystemColors.HighlightText;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectionForeColor(object c, System.Drawing.Color e)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)c).SelectionForeColor = e;
        }

        /// <summary>
        /// WrapMode NotSet inherits from the parent style, True wraps text inside the cell, and
        /// False keeps it on one line.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellWrapMode(object c, System.Windows.Forms.DataGridViewTriState e)
        {
            ((System.Windows.Forms.DataGridViewCellStyle)c).WrapMode = e;
        }

        /// <summary>
        /// DefaultCellStyle is the base that every cell inherits unless a column, row or
        /// alternating-row style overrides it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDefaultCellStyle(object c, object e)
        {
            ((System.Windows.Forms.DataGridView)c).DefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)e;
        }

        /// <summary>
        /// SetControlMargin and SetChildControlMargin both set Control.Margin. Likewise,
        /// SetControlName and SetControlIdentifier both set Name, and SetControlSize and
        /// SetControlExtent both set Size. Margin only takes effect inside containers whose layout
        /// engine reads it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlMargin(object c, System.Windows.Forms.Padding e)
        {
            ((System.Windows.Forms.Control)c).Margin = e;
        }

        /// <summary>
        /// Name is the key used by keyed lookups in a Controls collection; it is not shown to the
        /// user.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlName(object c, object e)
        {
            ((System.Windows.Forms.Control)c).Name = (System.String)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowHeadersVisible(object c, bool e)
        {
            ((System.Windows.Forms.DataGridView)c).RowHeadersVisible = e;
        }

        /// <summary>
        /// SelectionMode decides whether a click selects single cells, whole rows or whole columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectionMode(object c, System.Windows.Forms.DataGridViewSelectionMode e)
        {
            ((System.Windows.Forms.DataGridView)c).SelectionMode = e;
        }

        /// <summary>
        /// The ShowCellErrors, ShowCellToolTips, ShowEditingIcon and ShowRowErrors flags only
        /// control display. Errors still come from each cell's or row's ErrorText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowCellErrors(object c, bool e)
        {
            ((System.Windows.Forms.DataGridView)c).ShowCellErrors = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowCellToolTips(object c, bool e)
        {
            ((System.Windows.Forms.DataGridView)c).ShowCellToolTips = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowEditingIcon(object c, bool e)
        {
            ((System.Windows.Forms.DataGridView)c).ShowEditingIcon = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowRowErrors(object c, bool e)
        {
            ((System.Windows.Forms.DataGridView)c).ShowRowErrors = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object c, System.Drawing.Size e)
        {
            ((System.Windows.Forms.Control)c).Size = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTabIndex(object c, int e)
        {
            ((System.Windows.Forms.Control)c).TabIndex = e;
        }

        /// <summary>
        /// CellMouseDown and CellMouseUp carry the row and column index of the cell clicked, unlike
        /// the plain MouseDown attached by AddMouseDownHandler. Subscribing the same handler twice
        /// makes it run twice per event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCellMouseDownHandler(object c, object e)
        {
            ((System.Windows.Forms.DataGridView)c).CellMouseDown += (System.Windows.Forms.DataGridViewCellMouseEventHandler)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCellMouseUpHandler(object c, object e)
        {
            ((System.Windows.Forms.DataGridView)c).CellMouseUp += (System.Windows.Forms.DataGridViewCellMouseEventHandler)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddMouseDownHandler(object c, object e)
        {
            ((System.Windows.Forms.Control)c).MouseDown += (System.Windows.Forms.MouseEventHandler)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnName(object c, object e)
        {
            ((System.Windows.Forms.DataGridViewColumn)c).Name = (System.String)e;
        }

        /// <summary>
        /// NotSortable stops a header click from sorting that column.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColumnSortMode(object c, System.Windows.Forms.DataGridViewColumnSortMode e)
        {
            ((System.Windows.Forms.DataGridViewColumn)c).SortMode = e;
        }

        /// <summary>
        /// The SetBand helpers take a DataGridViewBand, so they apply equally to columns and rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBandReadOnly(object c, bool e)
        {
            ((System.Windows.Forms.DataGridViewBand)c).ReadOnly = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBandVisible(object c, bool e)
        {
            ((System.Windows.Forms.DataGridViewBand)c).Visible = e;
        }

        /// <summary>
        /// DropDownList stops typed text, so only items already in the list can be chosen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDropDownStyle(object c, System.Windows.Forms.ComboBoxStyle e)
        {
            ((System.Windows.Forms.ComboBox)c).DropDownStyle = e;
        }

        /// <summary>
        /// FormattingEnabled lets the ListControl format each item's display text instead of
        /// showing its plain ToString value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormattingEnabled(object c, bool e)
        {
            ((System.Windows.Forms.ListControl)c).FormattingEnabled = e;
        }

        /// <summary>
        /// SelectedIndexChanged also fires when code changes the selection, not only when the user
        /// picks an item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddSelectedIndexChangedHandler(object c, object e)
        {
            ((System.Windows.Forms.ComboBox)c).SelectedIndexChanged += (System.EventHandler)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoSize(object c, bool e)
        {
            ((System.Windows.Forms.Control)c).AutoSize = e;
        }

        /// <summary>
        /// With UseVisualStyleBackColor true, the button background is drawn by the visual style
        /// and BackColor is ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object c, bool e)
        {
            ((System.Windows.Forms.ButtonBase)c).UseVisualStyleBackColor = e;
        }

        /// <summary>
        /// CheckedChanged fires on both checking and unchecking, so a handler must read Checked to
        /// know which happened.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCheckedChangedHandler(object c, object e)
        {
            ((System.Windows.Forms.CheckBox)c).CheckedChanged += (System.EventHandler)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddVisibleChangedHandler(object c, object e)
        {
            ((System.Windows.Forms.Control)c).VisibleChanged += (System.EventHandler)e;
        }

        /// <summary>
        /// Casts to RadioButton, so passing any other control throws InvalidCastException, even
        /// though TabStop exists on every Control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTabStop(object c, bool e)
        {
            ((System.Windows.Forms.RadioButton)c).TabStop = e;
        }

        /// <summary>
        /// Moving the check between radio buttons in one container raises CheckedChanged on both
        /// the button losing the check and the one gaining it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddRadioCheckedChangedHandler(object c, object e)
        {
            ((System.Windows.Forms.RadioButton)c).CheckedChanged += (System.EventHandler)e;
        }

        /// <summary>
        /// AutoScaleMode chooses whether the container rescales its children for font or DPI
        /// differences, or not at all.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object c, System.Windows.Forms.AutoScaleMode e)
        {
            ((System.Windows.Forms.ContainerControl)c).AutoScaleMode = e;
        }

        /// <summary>
        /// Returns the child collection as object; AddControl casts it back, so the two are used
        /// together to add a child.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object c)
        {
            return ((System.Windows.Forms.Control)c).Controls;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddControl(object c, object e)
        {
            ((System.Windows.Forms.Control.ControlCollection)c).Add((System.Windows.Forms.Control)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetChildControlMargin(object c, System.Windows.Forms.Padding e)
        {
            ((System.Windows.Forms.Control)c).Margin = e;
        }

        /// <summary>
        /// MinimumSize keeps layout and user resizing from shrinking the control below it; a
        /// smaller Size is raised to this minimum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlMinimumSize(object c, System.Drawing.Size e)
        {
            ((System.Windows.Forms.Control)c).MinimumSize = e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlIdentifier(object c, object e)
        {
            ((System.Windows.Forms.Control)c).Name = (System.String)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlExtent(object c, System.Drawing.Size e)
        {
            ((System.Windows.Forms.Control)c).Size = e;
        }

        /// <summary>
        /// Load fires once, before the control is first shown, so handlers attached after that
        /// point never run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object c, object e)
        {
            ((System.Windows.Forms.UserControl)c).Load += (System.EventHandler)e;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object c)
        {
            ((System.ComponentModel.ISupportInitialize)c).EndInit();
        }

        /// <summary>
        /// With false the pending layout is not run here; PerformControlLayout then runs it once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object c, bool e)
        {
            ((System.Windows.Forms.Control)c).ResumeLayout(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object c)
        {
            ((System.Windows.Forms.Control)c).PerformLayout();
        }
    }
}
