/*
 * Gives the rest of DlgMain a set of static pass-through helpers. Most take loosely typed object
 * arguments, cast them to a concrete control, drawing, framework or app type, and then read or
 * write one member or subscribe one handler; the rest forward to a static service and return its
 * result. No fields are declared here, so the helpers share no state of their own. A wrong
 * argument type fails with InvalidCastException at the cast, and a null reference argument passes
 * the cast and then throws NullReferenceException on member access.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using App.ComInterop;
using App.Configuration;
using Execution;
using IconResources;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        /// <summary>
        /// Disabling the user control also makes its child controls report Enabled as false,
        /// because WinForms derives a child's Enabled from its parent.
        /// </summary>
        internal static void SetQuickCommentEnabled(object control, bool value)
        {
            ((UcQuickComment)control).Enabled = value;
        }

        /// <summary>
        /// The issue argument must be an IssueModel.Issue or null; a null passes the cast and is
        /// assigned as is.
        /// </summary>
        internal static void SetQuickIssueInfoIssue(object control, object issue)
        {
            ((UcQuickIssueInfo)control).Issue = (IssueModel.Issue)issue;
        }

        internal static void SetControlEnabled2(object control, bool value)
        {
            ((Control)control).Enabled = value;
        }

        /// <summary>
        /// Typed as object so that callers can hand it straight to AddAssemblyResolveHandler.
        /// </summary>
        internal static object GetCurrentAppDomain()
        {
            return AppDomain.CurrentDomain;
        }

        /// <summary>
        /// AssemblyResolve is raised only after the runtime fails to locate an assembly on its own,
        /// so the handler must be subscribed before the first load that needs it. Each call adds
        /// another subscription, so subscribing twice makes the handler run twice per failed load.
        /// </summary>
        internal static void AddAssemblyResolveHandler(object domain, object handler)
        {
            ((AppDomain)domain).AssemblyResolve += (ResolveEventHandler)handler;
        }

        internal static void SetControlLeft(object control, int value)
        {
            ((Control)control).Left = value;
        }

        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        internal static void SetControlWidth(object control, int value)
        {
            ((Control)control).Width = value;
        }

        internal static void ResetState()
        {
            ClearState();
        }

        internal static void SetGridMultiSelect(object grid, bool value)
        {
            ((DataGridView)grid).MultiSelect = value;
        }

        internal static void SetListViewMultiSelect(object listView, bool value)
        {
            ((ListView)listView).MultiSelect = value;
        }

        /// <summary>
        /// Ordinal, case-sensitive comparison through string.Equals. A null first argument throws
        /// NullReferenceException, while a null second argument just yields false; StringNotEquals
        /// below treats nulls differently.
        /// </summary>
        internal static bool StringEquals(object first, object second)
        {
            return ((string)first).Equals((string)second);
        }

        /// <summary>
        /// All three arguments are cast to string before being passed on, and the bool result comes
        /// back unchanged.
        /// </summary>
        internal static bool LoadLanguageFile(object path, object language, object fileName)
        {
            return PRIVIVEX.Localization.LoadLanguageTextFile((string)path, (string)language, (string)fileName);
        }

        internal static void SetToolItemAccessibleName(object item, object name)
        {
            ((ToolStripItem)item).AccessibleName = (string)name;
        }

        internal static void SetToolItemAutoSize(object item, bool value)
        {
            ((ToolStripItem)item).AutoSize = value;
        }

        /// <summary>
        /// The display style decides whether the item draws its image, its text, both or neither,
        /// so an image set through SetToolItemImage shows only when the style includes the image.
        /// </summary>
        internal static void SetToolItemDisplayStyle(object item, ToolStripItemDisplayStyle style)
        {
            ((ToolStripItem)item).DisplayStyle = style;
        }

        internal static object GetPaletteButtonIcon()
        {
            return BcfManagerResources.Resources.IDS_Palette_Button_16;
        }

        internal static void SetToolItemImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (Image)image;
        }

        internal static void SetToolItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        /// <summary>
        /// While the item's AutoSize is true, layout recomputes its size from its content, so a
        /// size set here holds only after SetToolItemAutoSize(item, false).
        /// </summary>
        internal static void SetToolItemSize(object item, Size size)
        {
            ((ToolStripItem)item).Size = size;
        }

        /// <summary>
        /// Each call adds a further subscription, so registering the same handler twice makes it
        /// fire twice per click.
        /// </summary>
        internal static void AddToolItemClickHandler(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        /// <summary>
        /// Returns -1 when the item is not in the collection.
        /// </summary>
        internal static int IndexOfToolItem(object items, object item)
        {
            return ((ToolStripItemCollection)items).IndexOf((ToolStripItem)item);
        }

        /// <summary>
        /// Valid indexes run from 0 to Count, and Count appends. Passing the -1 that
        /// IndexOfToolItem returns for a missing item throws ArgumentOutOfRangeException.
        /// </summary>
        internal static void InsertToolItem(object items, int index, object item)
        {
            ((ToolStripItemCollection)items).Insert(index, (ToolStripItem)item);
        }

        internal static void InitializeHost()
        {
            AppConfiguration.ResolveOfflineUserEmail();
        }

        /// <summary>
        /// The three-argument overload fixes alpha at 255, so the colour is always opaque. Each
        /// component must lie in 0 to 255 or ArgumentException is thrown; for example (0, 120, 215)
        /// gives A=255, R=0, G=120, B=215.
        /// </summary>
        internal static Color MakeColorFromArgb(int red, int green, int blue)
        {
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Both arguments pass to ApplyObjectFlag without any cast here.
        /// </summary>
        internal static void SetObjectFlag(object target, bool value)
        {
            ApplyObjectFlag(target, value);
        }

        /// <summary>
        /// Only a SolidBrush has a single colour to read; any other Brush subclass fails the cast.
        /// </summary>
        internal static Color GetBrushColor(object brush)
        {
            return ((SolidBrush)brush).Color;
        }

        /// <summary>
        /// First of four setters for UcIssueDetails selection colours; the next three set the fore
        /// colour and the NonActive back and fore colours.
        /// </summary>
        internal static void SetDetailsSelectionBackColor(object details, Color value)
        {
            ((UcIssueDetails)details).SelectionBackColor = value;
        }

        internal static void SetDetailsSelectionForeColor(object details, Color value)
        {
            ((UcIssueDetails)details).SelectionForeColor = value;
        }

        internal static void SetDetailsInactiveBackColor(object details, Color value)
        {
            ((UcIssueDetails)details).SelectionBackColorNonActive = value;
        }

        internal static void SetDetailsInactiveForeColor(object details, Color value)
        {
            ((UcIssueDetails)details).SelectionForeColorNonActive = value;
        }

        /// <summary>
        /// RowTemplate only shapes rows added after it changes, so setting its height through
        /// SetGridRowHeight leaves existing rows as they were.
        /// </summary>
        internal static object GetGridRowTemplate(object grid)
        {
            return ((DataGridView)grid).RowTemplate;
        }

        /// <summary>
        /// Accepts any DataGridViewRow, including the template returned by GetGridRowTemplate.
        /// </summary>
        internal static int GetGridRowHeight(object row)
        {
            return ((DataGridViewRow)row).Height;
        }

        internal static void SetGridRowHeight(object row, int value)
        {
            ((DataGridViewRow)row).Height = value;
        }

        internal static int GetGridColumnHeadersHeight(object grid)
        {
            return ((DataGridView)grid).ColumnHeadersHeight;
        }

        /// <summary>
        /// DataGridView accepts header heights from 4 to 32768 and throws
        /// ArgumentOutOfRangeException outside that range.
        /// </summary>
        internal static void SetGridColumnHeadersHeight(object grid, int value)
        {
            ((DataGridView)grid).ColumnHeadersHeight = value;
        }

        internal static int GetLayoutHeight()
        {
            return IconHelper.GetStandardIconSize();
        }

        /// <summary>
        /// Items whose ImageScaling is SizeToFit are drawn scaled to this size; other items keep
        /// their image's own size.
        /// </summary>
        internal static void SetToolStripImageScalingSize(object toolStrip, Size size)
        {
            ((ToolStrip)toolStrip).ImageScalingSize = size;
        }

        /// <summary>
        /// This wrapper and the next two each pass the tool strip unchanged to a different
        /// IconHelper method: RefreshToolStripIcons here, then UpdateToolStripIcons and
        /// SetToolStripIcons.
        /// </summary>
        internal static void HideLayoutItem(object toolStrip)
        {
            IconHelper.RefreshToolStripIcons(toolStrip);
        }

        internal static void ResetLayoutItem(object toolStrip)
        {
            IconHelper.UpdateToolStripIcons(toolStrip);
        }

        internal static void RefreshLayoutItem(object toolStrip)
        {
            IconHelper.SetToolStripIcons(toolStrip);
        }

        internal static void SetToolItemEnabled(object item, bool value)
        {
            ((ToolStripItem)item).Enabled = value;
        }

        internal static void SetToolStripRenderer(object toolStrip, object renderer)
        {
            ((ToolStrip)toolStrip).Renderer = (ToolStripRenderer)renderer;
        }

        /// <summary>
        /// Reading DropDown creates a default drop-down when the item has none, so a valid item
        /// never yields null here.
        /// </summary>
        internal static object GetToolDropDown(object item)
        {
            return ((ToolStripDropDownItem)item).DropDown;
        }

        /// <summary>
        /// An ImageList stores every image at this one size.
        /// </summary>
        internal static Size GetImageListSize(object imageList)
        {
            return ((ImageList)imageList).ImageSize;
        }

        /// <summary>
        /// Items that pick an image through ImageIndex, as set by SetToolItemImageIndex, draw from
        /// this list.
        /// </summary>
        internal static void SetToolStripImageList(object toolStrip, object imageList)
        {
            ((ToolStrip)toolStrip).ImageList = (ImageList)imageList;
        }

        /// <summary>
        /// The handler must already be a ToolStripItemClickedEventHandler; both casts happen before
        /// ToolStripExtension is called.
        /// </summary>
        internal static void AddMenuItemCheckedHandler(object menuItem, object handler)
        {
            BCF_Manager.ControlExtension.ToolStripExtension.AddItemCheckedChangedEventHandler((ToolStripMenuItem)menuItem, (ToolStripItemClickedEventHandler)handler);
        }

        /// <summary>
        /// Available is the item's own flag for taking part in layout. Reading Visible, by
        /// contrast, also reflects whether the parent strip is shown.
        /// </summary>
        internal static void SetToolItemAvailable(object item, bool value)
        {
            ((ToolStripItem)item).Available = value;
        }

        internal static object GetAccessToken()
        {
            return App_Interface.GetToken();
        }

        internal static object GetHostValue()
        {
            return AppConfiguration.ReadSelectedText();
        }

        internal static object GetClientId()
        {
            return App_Interface.GetApplicationClientId();
        }

        /// <summary>
        /// All three arguments pass uncast to the static DataModel.InvokeCommand, and its result is
        /// returned as is.
        /// </summary>
        internal static object InvokeViewerCommand(object first, object second, object third)
        {
            return DataModels.DataModel.InvokeCommand(first, second, third);
        }

        internal static void CloseViewer(object viewer)
        {
            ((DataModels.DataModel)viewer).Close();
        }

        /// <summary>
        /// The handler is cast to App_Interface's own delegate type, so a delegate of another type
        /// fails the cast even if its signature matches; the same holds for the next setter.
        /// </summary>
        internal static void SetShowZoomMessageHandler(object handler)
        {
            App_Interface.SetShowZoomMessageDelegate((App_Interface.ShowZoomMessageDelegate)handler);
        }

        internal static void SetAddZoomMessageHandler(object handler)
        {
            App_Interface.SetAddZoomMessageDelegate((App_Interface.AddZoomMessageDelegate)handler);
        }

        /// <summary>
        /// The message number goes through as an unsigned int, alongside the text after it is cast
        /// to string.
        /// </summary>
        internal static void PostViewerMessage(object viewer, uint message, object text)
        {
            ((DataModels.DataModel)viewer).PostMessage(message, (string)text);
        }

        /// <summary>
        /// Each of the three grid event helpers adds a subscription with += and removes none, so
        /// repeated calls stack handlers.
        /// </summary>
        internal static void AddGridColumnDisplayIndexChangedHandler(object grid, object handler)
        {
            ((DataGridView)grid).ColumnDisplayIndexChanged += (DataGridViewColumnEventHandler)handler;
        }

        internal static void AddGridColumnWidthChangedHandler(object grid, object handler)
        {
            ((DataGridView)grid).ColumnWidthChanged += (DataGridViewColumnEventHandler)handler;
        }

        internal static void AddGridColumnStateChangedHandler(object grid, object handler)
        {
            ((DataGridView)grid).ColumnStateChanged += (DataGridViewColumnStateChangedEventHandler)handler;
        }

        /// <summary>
        /// Reads the Navisworks API's static ActiveDocument at call time, so each call reflects
        /// whichever document is active at that moment.
        /// </summary>
        internal static object GetActiveDocument()
        {
            return Autodesk.Navisworks.Api.Application.ActiveDocument;
        }

        /// <summary>
        /// In virtual mode the grid asks for cell values through its CellValueNeeded event instead
        /// of storing them itself.
        /// </summary>
        internal static void SetGridVirtualMode(object grid, bool value)
        {
            ((DataGridView)grid).VirtualMode = value;
        }

        /// <summary>
        /// Reads the same Width property as GetControlWidth; MeasureControlHeight likewise matches
        /// GetControlHeight.
        /// </summary>
        internal static int MeasureControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        internal static int MeasureControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        internal static void ApplyCommentsToolTip(object details, object toolTip, object text)
        {
            ((UcIssueDetails)details).SetCommentsToolTip((ToolTip)toolTip, (string)text);
        }

        /// <summary>
        /// A control set visible here still does not show while its parent is hidden.
        /// </summary>
        internal static void SetControlVisible(object control, bool value)
        {
            ((Control)control).Visible = value;
        }

        internal static void StartBootstrap()
        {
            ColoredItemFinder.SubscribeToModelCollectionChanges();
        }

        /// <summary>
        /// Panel minimum sizes are in pixels along the split direction: width for a vertical
        /// splitter, height for a horizontal one.
        /// </summary>
        internal static int GetSplitPanel2MinSize(object splitContainer)
        {
            return ((SplitContainer)splitContainer).Panel2MinSize;
        }

        internal static void SetSplitPanel2MinSize(object splitContainer, int value)
        {
            ((SplitContainer)splitContainer).Panel2MinSize = value;
        }

        internal static int GetSplitPanel1MinSize(object splitContainer)
        {
            return ((SplitContainer)splitContainer).Panel1MinSize;
        }

        internal static void SetSplitPanel1MinSize(object splitContainer, int value)
        {
            ((SplitContainer)splitContainer).Panel1MinSize = value;
        }

        internal static int GetControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        /// <summary>
        /// The distance is in pixels from the container's left or top edge to the splitter,
        /// depending on Orientation.
        /// </summary>
        internal static void SetSplitterDistance(object splitContainer, int value)
        {
            ((SplitContainer)splitContainer).SplitterDistance = value;
        }

        internal static object GetControlFont2(object control)
        {
            return ((Control)control).Font;
        }

        /// <summary>
        /// Font.Height is the font's line spacing in pixels, rounded up to a whole number.
        /// </summary>
        internal static int GetFontHeight(object font)
        {
            return ((Font)font).Height;
        }

        internal static void RefreshViewer(object viewer)
        {
            ((DataModels.DataModel)viewer).Refresh();
        }

        internal static void StopHostService()
        {
            AppConfiguration.ApplyProxySettings();
        }

        internal static void AddControlTextChangedHandler(object control, object handler)
        {
            ((Control)control).TextChanged += (EventHandler)handler;
        }

        internal static void AutoSizeGridColumnHeaders(object grid)
        {
            ((DataGridView)grid).AutoResizeColumnHeadersHeight();
        }

        internal static object GetSplitPanel1(object splitContainer)
        {
            return ((SplitContainer)splitContainer).Panel1;
        }

        /// <summary>
        /// Hands the dialog to the factory and returns the command it builds; UnmapDialog below
        /// does the same through CreatePendingCommand.
        /// </summary>
        internal static object MapDialog(object factory, object dialog)
        {
            return ((DlgMain.CommandFactory)factory).CreatePaletteCommand((DlgMain)dialog);
        }

        /// <summary>
        /// Runs the given IRunnable synchronously on the calling thread.
        /// </summary>
        internal static void RefreshView2(object runnable)
        {
            ((IRunnable)runnable).Run();
        }

        internal static object UnmapDialog(object factory, object dialog)
        {
            return ((DlgMain.CommandFactory)factory).CreatePendingCommand((DlgMain)dialog);
        }

        internal static void SetToolItemImageIndex(object item, int index)
        {
            ((ToolStripItem)item).ImageIndex = index;
        }

        internal static void SetNotifiedUsersEnabled(object control, bool value)
        {
            ((UcSelectNotifiedUsers)control).Enabled = value;
        }

        /// <summary>
        /// Layout suspension nests, so each call needs a matching ResumeControlLayout, and layout
        /// resumes only when the count returns to zero.
        /// </summary>
        internal static void SuspendControlLayout2(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// These four helpers read or set sizes directly on one SplitterPanel, such as the one
        /// GetSplitPanel1 returns.
        /// </summary>
        internal static Size GetSplitterPanelSize(object panel)
        {
            return ((SplitterPanel)panel).Size;
        }

        internal static void SetSplitterPanelMaximumSize(object panel, Size size)
        {
            ((SplitterPanel)panel).MaximumSize = size;
        }

        internal static void SetSplitterPanelMinimumSize(object panel, Size size)
        {
            ((SplitterPanel)panel).MinimumSize = size;
        }

        internal static void SetSplitterPanelSize(object panel, Size size)
        {
            ((SplitterPanel)panel).Size = size;
        }

        /// <summary>
        /// While panel 2 is collapsed, panel 1 fills the container and the splitter is hidden.
        /// </summary>
        internal static void SetSplitPanel2Collapsed(object splitContainer, bool value)
        {
            ((SplitContainer)splitContainer).Panel2Collapsed = value;
        }

        /// <summary>
        /// The parameterless ResumeLayout also carries out any layout requests that came in during
        /// suspension.
        /// </summary>
        internal static void ResumeControlLayout(object control)
        {
            ((Control)control).ResumeLayout();
        }

        internal static bool GetSplitPanel2Collapsed(object splitContainer)
        {
            return ((SplitContainer)splitContainer).Panel2Collapsed;
        }

        internal static void SetControlLocation(object control, Point location)
        {
            ((Control)control).Location = location;
        }

        internal static Size GetControlSize(object control)
        {
            return ((Control)control).Size;
        }

        /// <summary>
        /// Returns an array with one entry for each display attached to the system, the primary one
        /// included.
        /// </summary>
        internal static object GetAllScreens()
        {
            return Screen.AllScreens;
        }

        /// <summary>
        /// Left and Top are in the parent's client coordinates, or in screen coordinates for a
        /// top-level form. GetScreenWorkingArea below always returns screen coordinates.
        /// </summary>
        internal static int GetControlLeft(object control)
        {
            return ((Control)control).Left;
        }

        internal static int GetControlTop(object control)
        {
            return ((Control)control).Top;
        }

        /// <summary>
        /// WorkingArea excludes taskbars and docked tool windows, so it can be smaller than the
        /// screen's Bounds.
        /// </summary>
        internal static Rectangle GetScreenWorkingArea(object screen)
        {
            return ((Screen)screen).WorkingArea;
        }

        internal static Point GetControlLocation2(object control)
        {
            return ((Control)control).Location;
        }

        internal static uint GetViewerId(object viewer)
        {
            return ((DataModels.DataModel)viewer).GetId();
        }

        /// <summary>
        /// Blocks the calling thread for the given time, and on the UI thread no messages are
        /// processed meanwhile. Zero gives up the rest of the time slice, -1 waits forever, and
        /// other negative values throw ArgumentOutOfRangeException.
        /// </summary>
        internal static void SleepThread(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// The != operator compares by value and tolerates nulls: two nulls count as equal and give
        /// false, while exactly one null gives true.
        /// </summary>
        internal static bool StringNotEquals(object first, object second)
        {
            return (string)first != (string)second;
        }

        /// <summary>
        /// Any Exception subclass passes the cast, and its own Message, possibly overridden, is
        /// returned.
        /// </summary>
        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        /// <summary>
        /// Both arguments pass uncast to AppConfiguration, and its result is returned as object.
        /// </summary>
        internal static object ComputeHostResult(object first, object second)
        {
            return AppConfiguration.GetBimCollabConnectErrorMessage(first, second);
        }
    }
}
