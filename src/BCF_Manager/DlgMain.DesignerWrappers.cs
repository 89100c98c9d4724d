/*
 * Static helpers on DlgMain that each apply one WinForms setting or return one resource or colour.
 * Setters cast an untyped target to a specific control, grid, cell-style or band type and assign a
 * typed value. Add methods cast the value to the matching delegate type and subscribe it to an
 * event. Get methods return an image from BcfManagerResources.Resources or a Color from Color or
 * SystemColors. The helpers keep no state of their own, and because targets arrive as object, a
 * wrong type shows up only at run time as InvalidCastException, and a null target as
 * NullReferenceException.
 */
namespace BCF_Manager
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class DlgMain : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Resource getters return object rather than Image, so a caller that needs the image type
		/// must cast the result itself.
		/// </summary>
		internal static object GetFilterIcon()
		{
			return BcfManagerResources.Resources.Icon_Filter_16;
		}

		/// <summary>
		/// A delegate of any type other than MouseEventHandler fails the cast with
		/// InvalidCastException; a null value passes the cast and the += then attaches no handler.
		/// </summary>
		internal static void AddToolStripItemMouseDownHandler(object target, object value)
		{
			((ToolStripItem)target).MouseDown += (MouseEventHandler)value;
		}

		/// <summary>
		/// The three Favorites getters differ only in the resource they read, giving red, yellow
		/// and green variants of the same 16-pixel icon.
		/// </summary>
		internal static object GetFavoritesRedIcon()
		{
			return BcfManagerResources.Resources.Favorites_R_16;
		}

		internal static object GetFavoritesYellowIcon()
		{
			return BcfManagerResources.Resources.Favorites_Y_16;
		}

		internal static object GetFavoritesGreenIcon()
		{
			return BcfManagerResources.Resources.Favorites_G_16;
		}

		/// <summary>
		/// One list icon plus three tile sizes (small, medium, large), all read from the same
		/// resource class as the other icons.
		/// </summary>
		internal static object GetListViewIcon()
		{
			return BcfManagerResources.Resources.Icon_ListView_16;
		}

		internal static object GetTileViewSmallIcon()
		{
			return BcfManagerResources.Resources.Icon_TileView_Small_16;
		}

		internal static object GetTileViewMediumIcon()
		{
			return BcfManagerResources.Resources.Icon_TileView_Medium_16;
		}

		internal static object GetTileViewLargeIcon()
		{
			return BcfManagerResources.Resources.Icon_TileView_Large_16;
		}

		internal static object GetUpdateAvailableIcon()
		{
			return BcfManagerResources.Resources.Icon_UpdateAvailable_16;
		}

		/// <summary>
		/// Casting to Control means any control type is accepted here, unlike the narrower
		/// SplitContainer, Label or ListView casts below.
		/// </summary>
		internal static void SetControlBackColor(object target, Color value)
		{
			((Control)target).BackColor = value;
		}

		/// <summary>
		/// The target must be a SplitContainer itself; a plain Control fails the cast even though
		/// Dock exists on Control.
		/// </summary>
		internal static void SetSplitContainerDock(object target, DockStyle value)
		{
			((SplitContainer)target).Dock = value;
		}

		internal static void SetControlMargin(object target, Padding value)
		{
			((Control)target).Margin = value;
		}

		internal static void SetSplitContainerOrientation(object target, Orientation value)
		{
			((SplitContainer)target).Orientation = value;
		}

		/// <summary>
		/// The target is a Control.ControlCollection, not a control, and the value must be a
		/// Control; adding a control that already has a parent moves it to this collection's owner.
		/// </summary>
		internal static void AddControlToCollection(object target, object value)
		{
			((Control.ControlCollection)target).Add((Control)value);
		}

		/// <summary>
		/// WinForms rejects a width below 1 with ArgumentOutOfRangeException, so a value of 0 fails
		/// here.
		/// </summary>
		internal static void SetSplitterWidth(object target, int value)
		{
			((SplitContainer)target).SplitterWidth = value;
		}

		/// <summary>
		/// SplitterMoving takes a SplitterCancelEventHandler, whose arguments can cancel the move;
		/// passing the SplitterEventHandler meant for the next helper throws InvalidCastException.
		/// </summary>
		internal static void AddSplitterMovingHandler(object target, object value)
		{
			((SplitContainer)target).SplitterMoving += (SplitterCancelEventHandler)value;
		}

		internal static void AddSplitterMovedHandler(object target, object value)
		{
			((SplitContainer)target).SplitterMoved += (SplitterEventHandler)value;
		}

		/// <summary>
		/// Casting to Panel also accepts the panels of a SplitContainer, since SplitterPanel
		/// derives from Panel.
		/// </summary>
		internal static void SetPanelAutoSizeMode(object target, AutoSizeMode value)
		{
			((Panel)target).AutoSizeMode = value;
		}

		internal static void AddControlResizeHandler(object target, object value)
		{
			((Control)target).Resize += (EventHandler)value;
		}

		/// <summary>
		/// With AutoEllipsis true, text that does not fit the label is cut off and ends in an
		/// ellipsis.
		/// </summary>
		internal static void SetLabelAutoEllipsis(object target, bool value)
		{
			((Label)target).AutoEllipsis = value;
		}

		internal static void SetLabelTextAlign(object target, ContentAlignment value)
		{
			((Label)target).TextAlign = value;
		}

		internal static void SetLabelBorderStyle(object target, BorderStyle value)
		{
			((Label)target).BorderStyle = value;
		}

		internal static object GetCloudOfflineIcon()
		{
			return BcfManagerResources.Resources.Icon_CloudOffline_16;
		}

		internal static void SetLabelImageAlign(object target, ContentAlignment value)
		{
			((Label)target).ImageAlign = value;
		}

		/// <summary>
		/// SystemColors getters return the colour of the current system theme at the time of the
		/// call, not a fixed value.
		/// </summary>
		internal static Color GetActiveBorderColor()
		{
			return SystemColors.ActiveBorder;
		}

		/// <summary>
		/// This ListView group covers border, drawing, tooltip and virtual-mode settings plus the
		/// events a virtual, owner-drawn list needs.
		/// </summary>
		internal static void SetListViewBorderStyle(object target, BorderStyle value)
		{
			((ListView)target).BorderStyle = value;
		}

		internal static void SetListViewOwnerDraw(object target, bool value)
		{
			((ListView)target).OwnerDraw = value;
		}

		internal static void SetListViewShowItemToolTips(object target, bool value)
		{
			((ListView)target).ShowItemToolTips = value;
		}

		internal static void SetListViewUseCompatibleStateImageBehavior(object target, bool value)
		{
			((ListView)target).UseCompatibleStateImageBehavior = value;
		}

		/// <summary>
		/// When VirtualMode is true the list obtains its rows from RetrieveVirtualItem, so a
		/// handler must be attached through the helper further down. Turning it on while Items
		/// already holds entries throws InvalidOperationException.
		/// </summary>
		internal static void SetListViewVirtualMode(object target, bool value)
		{
			((ListView)target).VirtualMode = value;
		}

		/// <summary>
		/// CacheVirtualItems gives a start and end index that a handler can use to prepare items
		/// before RetrieveVirtualItem asks for them.
		/// </summary>
		internal static void AddListViewCacheVirtualItemsHandler(object target, object value)
		{
			((ListView)target).CacheVirtualItems += (CacheVirtualItemsEventHandler)value;
		}

		internal static void AddListViewDrawItemHandler(object target, object value)
		{
			((ListView)target).DrawItem += (DrawListViewItemEventHandler)value;
		}

		internal static void AddListViewRetrieveVirtualItemHandler(object target, object value)
		{
			((ListView)target).RetrieveVirtualItem += (RetrieveVirtualItemEventHandler)value;
		}

		/// <summary>
		/// In virtual mode, selecting a range of rows raises this event instead of one event per
		/// item.
		/// </summary>
		internal static void AddListViewVirtualItemsSelectionRangeChangedHandler(object target, object value)
		{
			((ListView)target).VirtualItemsSelectionRangeChanged += (ListViewVirtualItemsSelectionRangeChangedEventHandler)value;
		}

		internal static void AddControlKeyDownHandler(object target, object value)
		{
			((Control)target).KeyDown += (KeyEventHandler)value;
		}

		internal static void AddControlKeyUpHandler(object target, object value)
		{
			((Control)target).KeyUp += (KeyEventHandler)value;
		}

		internal static void AddControlMouseClickHandler(object target, object value)
		{
			((Control)target).MouseClick += (MouseEventHandler)value;
		}

		internal static void AddControlMouseDoubleClickHandler(object target, object value)
		{
			((Control)target).MouseDoubleClick += (MouseEventHandler)value;
		}

		internal static void AddControlGotFocusHandler(object target, object value)
		{
			((Control)target).GotFocus += (EventHandler)value;
		}

		/// <summary>
		/// These four flags control what a user may change directly in the grid; each is a plain
		/// bool passed through.
		/// </summary>
		internal static void SetGridAllowUserToAddRows(object target, bool value)
		{
			((DataGridView)target).AllowUserToAddRows = value;
		}

		internal static void SetGridAllowUserToDeleteRows(object target, bool value)
		{
			((DataGridView)target).AllowUserToDeleteRows = value;
		}

		internal static void SetGridAllowUserToResizeRows(object target, bool value)
		{
			((DataGridView)target).AllowUserToResizeRows = value;
		}

		internal static void SetGridAllowUserToOrderColumns(object target, bool value)
		{
			((DataGridView)target).AllowUserToOrderColumns = value;
		}

		/// <summary>
		/// WhiteSmoke and White are fixed colours, unaffected by the system theme, unlike the
		/// SystemColors getters.
		/// </summary>
		internal static Color GetWhiteSmokeColor()
		{
			return Color.WhiteSmoke;
		}

		/// <summary>
		/// Cell-style setters change a DataGridViewCellStyle object; the style reaches a grid only
		/// when passed to one of the grid style setters such as the alternating-rows one below.
		/// </summary>
		internal static void SetCellStyleBackColor(object target, Color value)
		{
			((DataGridViewCellStyle)target).BackColor = value;
		}

		internal static void SetGridAlternatingRowsDefaultCellStyle(object target, object value)
		{
			((DataGridView)target).AlternatingRowsDefaultCellStyle = (DataGridViewCellStyle)value;
		}

		internal static Color GetControlLightLightColor()
		{
			return SystemColors.ControlLightLight;
		}

		internal static void SetGridBackgroundColor(object target, Color value)
		{
			((DataGridView)target).BackgroundColor = value;
		}

		internal static void SetGridBorderStyle(object target, BorderStyle value)
		{
			((DataGridView)target).BorderStyle = value;
		}

		internal static void SetControlCausesValidation(object target, bool value)
		{
			((Control)target).CausesValidation = value;
		}

		internal static void SetGridCellBorderStyle(object target, DataGridViewCellBorderStyle value)
		{
			((DataGridView)target).CellBorderStyle = value;
		}

		internal static void SetGridClipboardCopyMode(object target, DataGridViewClipboardCopyMode value)
		{
			((DataGridView)target).ClipboardCopyMode = value;
		}

		/// <summary>
		/// This sets the border around column headers only; the border between cells is set
		/// separately through CellBorderStyle.
		/// </summary>
		internal static void SetGridColumnHeadersBorderStyle(object target, DataGridViewHeaderBorderStyle value)
		{
			((DataGridView)target).ColumnHeadersBorderStyle = value;
		}

		internal static void SetCellStyleAlignment(object target, DataGridViewContentAlignment value)
		{
			((DataGridViewCellStyle)target).Alignment = value;
		}

		internal static Color GetControlColor()
		{
			return SystemColors.Control;
		}

		/// <summary>
		/// The value must be a Font or null; any other object throws InvalidCastException.
		/// </summary>
		internal static void SetCellStyleFont(object target, object value)
		{
			((DataGridViewCellStyle)target).Font = (System.Drawing.Font)value;
		}

		internal static Color GetWindowTextColor()
		{
			return SystemColors.WindowText;
		}

		internal static Color GetHighlightColor()
		{
			return SystemColors.Highlight;
		}

		internal static Color GetHighlightTextColor()
		{
			return SystemColors.HighlightText;
		}

		/// <summary>
		/// DataGridViewTriState.NotSet lets the cell inherit wrapping from the enclosing style
		/// instead of forcing it on or off.
		/// </summary>
		internal static void SetCellStyleWrapMode(object target, DataGridViewTriState value)
		{
			((DataGridViewCellStyle)target).WrapMode = value;
		}

		internal static void SetGridColumnHeadersDefaultCellStyle(object target, object value)
		{
			((DataGridView)target).ColumnHeadersDefaultCellStyle = (DataGridViewCellStyle)value;
		}

		internal static void SetGridColumnHeadersHeightSizeMode(object target, DataGridViewColumnHeadersHeightSizeMode value)
		{
			((DataGridView)target).ColumnHeadersHeightSizeMode = value;
		}

		/// <summary>
		/// The value must be an array typed as DataGridViewColumn[]; a List fails the cast. Through
		/// array covariance a DataGridViewTextBoxColumn[] is also accepted, so an array of text box
		/// columns passes.
		/// </summary>
		internal static void AddGridColumnsRange(object target, object value)
		{
			((DataGridViewColumnCollection)target).AddRange((DataGridViewColumn[])value);
		}

		internal static Color GetWindowColor()
		{
			return SystemColors.Window;
		}

		internal static Color GetControlTextColor()
		{
			return SystemColors.ControlText;
		}

		internal static void SetGridDefaultCellStyle(object target, object value)
		{
			((DataGridView)target).DefaultCellStyle = (DataGridViewCellStyle)value;
		}

		internal static Color GetControlLightColor()
		{
			return SystemColors.ControlLight;
		}

		internal static void SetGridLineColor(object target, Color value)
		{
			((DataGridView)target).GridColor = value;
		}

		internal static void SetGridRowHeadersDefaultCellStyle(object target, object value)
		{
			((DataGridView)target).RowHeadersDefaultCellStyle = (DataGridViewCellStyle)value;
		}

		internal static void SetGridRowHeadersVisible(object target, bool value)
		{
			((DataGridView)target).RowHeadersVisible = value;
		}

		internal static void SetGridSelectionMode(object target, DataGridViewSelectionMode value)
		{
			((DataGridView)target).SelectionMode = value;
		}

		internal static void SetGridShowCellErrors(object target, bool value)
		{
			((DataGridView)target).ShowCellErrors = value;
		}

		internal static void SetGridShowRowErrors(object target, bool value)
		{
			((DataGridView)target).ShowRowErrors = value;
		}

		internal static void AddGridCellClickHandler(object target, object value)
		{
			((DataGridView)target).CellClick += (DataGridViewCellEventHandler)value;
		}

		internal static void AddGridCellDoubleClickHandler(object target, object value)
		{
			((DataGridView)target).CellDoubleClick += (DataGridViewCellEventHandler)value;
		}

		internal static void AddGridCellMouseClickHandler(object target, object value)
		{
			((DataGridView)target).CellMouseClick += (DataGridViewCellMouseEventHandler)value;
		}

		internal static void AddGridCellMouseEnterHandler(object target, object value)
		{
			((DataGridView)target).CellMouseEnter += (DataGridViewCellEventHandler)value;
		}

		/// <summary>
		/// CellValueNeeded asks a handler for a cell's value instead of reading stored data, as in
		/// virtual mode or for unbound columns.
		/// </summary>
		internal static void AddGridCellValueNeededHandler(object target, object value)
		{
			((DataGridView)target).CellValueNeeded += (DataGridViewCellValueEventHandler)value;
		}

		internal static void AddGridColumnHeaderMouseClickHandler(object target, object value)
		{
			((DataGridView)target).ColumnHeaderMouseClick += (DataGridViewCellMouseEventHandler)value;
		}

		internal static void AddGridCurrentCellDirtyStateChangedHandler(object target, object value)
		{
			((DataGridView)target).CurrentCellDirtyStateChanged += (EventHandler)value;
		}

		internal static void AddGridDataBindingCompleteHandler(object target, object value)
		{
			((DataGridView)target).DataBindingComplete += (DataGridViewBindingCompleteEventHandler)value;
		}

		internal static void AddGridDataErrorHandler(object target, object value)
		{
			((DataGridView)target).DataError += (DataGridViewDataErrorEventHandler)value;
		}

		/// <summary>
		/// A SortCompare handler decides the order of two cell values when the grid sorts its rows
		/// itself.
		/// </summary>
		internal static void AddGridSortCompareHandler(object target, object value)
		{
			((DataGridView)target).SortCompare += (DataGridViewSortCompareEventHandler)value;
		}

		internal static void SetColumnAutoSizeMode(object target, DataGridViewAutoSizeColumnMode value)
		{
			((DataGridViewColumn)target).AutoSizeMode = value;
		}

		internal static void SetCellStyleFormat(object target, object value)
		{
			((DataGridViewCellStyle)target).Format = (string)value;
		}

		/// <summary>
		/// DataGridViewBand is the base of both DataGridViewRow and DataGridViewColumn, so this and
		/// the other band setters accept either.
		/// </summary>
		internal static void SetBandDefaultCellStyle(object target, object value)
		{
			((DataGridViewBand)target).DefaultCellStyle = (DataGridViewCellStyle)value;
		}

		/// <summary>
		/// FillWeight matters only for columns whose AutoSizeMode is Fill, and it is relative. Two
		/// fill columns with weights 100 and 300 share the free width 1:3, so 400 pixels split into
		/// 100 and 300. Values of zero or less are rejected by WinForms.
		/// </summary>
		internal static void SetColumnFillWeight(object target, float value)
		{
			((DataGridViewColumn)target).FillWeight = value;
		}

		internal static void SetBandFrozen(object target, bool value)
		{
			((DataGridViewBand)target).Frozen = value;
		}

		/// <summary>
		/// A null value passes the string cast and is assigned; any non-string throws
		/// InvalidCastException.
		/// </summary>
		internal static void SetColumnName(object target, object value)
		{
			((DataGridViewColumn)target).Name = (string)value;
		}

		internal static void SetBandResizable(object target, DataGridViewTriState value)
		{
			((DataGridViewBand)target).Resizable = value;
		}

		/// <summary>
		/// The logo is read from the same resource class as the icons and is also returned as
		/// object.
		/// </summary>
		internal static object GetLogoImage()
		{
			return BcfManagerResources.Resources.BIMcollab_logo;
		}

		/// <summary>
		/// The value must be an Image or null; InitialImage is what the picture box shows while an
		/// image is loading.
		/// </summary>
		internal static void SetPictureBoxInitialImage(object target, object value)
		{
			((PictureBox)target).InitialImage = (Image)value;
		}

		internal static void SetPictureBoxSizeMode(object target, PictureBoxSizeMode value)
		{
			((PictureBox)target).SizeMode = value;
		}

		/// <summary>
		/// TabIndex and TabStop are set through PictureBox-specific casts, so other controls are
		/// rejected here even though Control also has these properties.
		/// </summary>
		internal static void SetPictureBoxTabIndex(object target, int value)
		{
			((PictureBox)target).TabIndex = value;
		}

		internal static void SetPictureBoxTabStop(object target, bool value)
		{
			((PictureBox)target).TabStop = value;
		}

		/// <summary>
		/// Click on Control differs from MouseClick above: it takes a plain EventHandler and
		/// carries no mouse button or position.
		/// </summary>
		internal static void AddControlClickHandler(object target, object value)
		{
			((Control)target).Click += (EventHandler)value;
		}

		internal static object GetRemoveIcon()
		{
			return BcfManagerResources.Resources.Icon_Remove_16;
		}

		/// <summary>
		/// EnabledChanged fires when the item's Enabled value changes, letting a handler react when
		/// a toolbar item is switched on or off.
		/// </summary>
		internal static void AddToolStripItemEnabledChangedHandler(object target, object value)
		{
			((ToolStripItem)target).EnabledChanged += (EventHandler)value;
		}

		/// <summary>
		/// Add, Edit and Remove icons come from the same resource class as the other 16-pixel
		/// icons.
		/// </summary>
		internal static object GetAddIcon()
		{
			return BcfManagerResources.Resources.Icon_Add_16;
		}

		internal static object GetEditIcon()
		{
			return BcfManagerResources.Resources.Icon_Edit_16;
		}

		/// <summary>
		/// Returns the fixed colour White, independent of the system theme, like WhiteSmoke above.
		/// </summary>
		internal static Color GetWhiteColor()
		{
			return Color.White;
		}
	}
}
