using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using App.Win32;

namespace BCF_Manager;

public partial class DlgMain
{
  /// <summary>
  /// Static helpers for Win32 calls on native controls; every method casts its object argument to
  /// Control, so any other type throws InvalidCastException.
  /// </summary>
  internal static class ControlHelper
  {
    /// <summary>
    /// Constants for manipulating <see cref="ListView"/>s.
    /// </summary>
    private const int LVM_FIRST = 0x1000;

    /// <summary>
    /// <para/> Constants for manipulating <see cref="ListView"/>s.
    /// </summary>
    private const int LVM_SETITEMSTATE = LVM_FIRST + 43;
    /// <summary>
    /// <para/> LVS_SELECTED setting for ListView item state (LVM_SETITEMSTATE).
    /// </summary>
    public const int LVIS_SELECTED = 0x0002;

    /// <summary>
    /// <para/> Sends a message to a window.
    /// </summary>
    /// <param name="hWnd"> The handle to the control. </param>
    /// <param name="Msg"> The message. </param>
    /// <param name="wParam"> Message specific data. </param>
    /// <param name="lParam"> Message specific data. </param>
    /// <returns> Message specific return value. </returns>
    [DllImport("User32.dll")]
    public static extern IntPtr SendMessage
    (
      IntPtr hWnd, int Msg,
      IntPtr wParam, IntPtr lParam
    );

    /// <summary>
    /// Passing a window handle blocks drawing in that window; passing IntPtr.Zero unlocks it. Only
    /// one window can be locked at a time.
    /// </summary>
    [DllImport("User32.dll")]
    public static extern bool LockWindowUpdate(IntPtr hWndLock);

    /// <summary>
    /// Returns the previous mode, so a caller can restore it later.
    /// </summary>
    [DllImport("kernel32.dll")]
    internal static extern ErrorModes SetErrorMode(ErrorModes mode);

    /// <summary>
    /// Reads the current process error mode without changing it.
    /// </summary>
    [DllImport("kernel32.dll")]
    internal static extern ErrorModes GetErrorMode();


    /// <summary>
    /// <para/> Changes the state of an item in a <see cref="ListView"/> control managed by 
    /// a common control.
    /// </summary>
    /// <param name="hWnd"> Control's window handle. </param>
    /// <param name="Msg"> Message to send. </param>
    /// <param name="wParam"> Specifies the zero-based index of the item to change. </param>
    /// <param name="lvItem"> Item data holding the state and state mask to apply. </param>
    /// <returns> Message specific return value. </returns>
    [DllImport("User32.dll", CharSet = CharSet.Auto)]
    public static extern IntPtr SendMessage
    (
      HandleRef hWnd,
      int Msg,
      int wParam,
      ref ListViewItemData lvItem
    );



    /// <summary>
    /// <para/> Defines list view item attributes for LVM_SETITEMSTATE message.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct ListViewItemData
    {
      /// <summary>
      /// <para/> Array of flags that indicate which members of this structure contain
      /// valid data or must be filled with data.
      /// </summary>
      public int mask;
      /// <summary>
      /// Index of the item.
      /// </summary>
      public int iItem;
      /// <summary>
      /// One-based index of the subitem, or zero if the item itself is specified.
      /// </summary>
      public int iSubItem;
      /// <summary>
      /// Virtual state flags.
      /// </summary>
      public int state;
      /// <summary>
      /// Mask of valid state flags in the state member.
      /// </summary>
      public int stateMask;
      /// <summary>
      /// Pointer to the null-terminated string for the item, or the subitem if this is not -1,
      /// if the structure specifies item attributes.
      /// </summary>
      [MarshalAs(UnmanagedType.LPTStr)]
      public string pszText;
      /// <summary>
      /// Size of the buffer pointed to by pszText.
      /// </summary>
      public int cchTextMax;
      /// <summary>
      /// Index of the item's icon.
      /// </summary>
      public int iImage;
      /// <summary>
      /// Application-defined value associated with the item.
      /// </summary>
      public IntPtr lParam;

      /// <summary>
      /// These trailing fields are set by the struct layout, so they must stay in this order for
      /// the marshaled size to match what the control expects.
      /// </summary>
      public int iIndent;

      public int iGroupId;
      public int cColumns;
      public IntPtr puColumns;
    } // ListViewItemData

    /// <summary>
    /// <para/> Sets the item state of an item in a <see cref="ListView"/> control.
    /// </summary>
    /// <param name="listView"> <see cref="ListView"/> control. </param>
    /// <param name="index"> The index of the item. </param>
    /// <param name="stateMask"> The state mask to affect. </param>
    /// <param name="state"> The item state to set. </param>
    public static void SetItemState
    (
      object listView,
      int index,
      int stateMask,
      int state
    )
    {
      // All other fields stay zero, so only state and stateMask matter to LVM_SETITEMSTATE.
      // Example: stateMask = LVIS_SELECTED with state = 0 clears the selection, and state =
      // LVIS_SELECTED sets it.
      ListViewItemData lvItem = new ListViewItemData();
      lvItem.stateMask = stateMask;
      lvItem.state = state;
      // An index of -1 applies the state to every item. The HandleRef keeps the control alive
      // until the call returns.
      SendMessage
      (
        new HandleRef(listView, ((Control)listView).Handle),
        LVM_SETITEMSTATE,
        index,
        ref lvItem
      );
    } // SetItemState


    /// <summary>
    /// <para/> Stops a control from redrawing itself.
    /// </summary>
    /// <param name="listView"> Control to stop redrawing. </param>
    public static void SuspendRedraw( object listView )
    {
      // Value 11 is WM_SETREDRAW. A wParam of zero turns drawing off until ResumeRedraw is called,
      // so every call must be paired with one.
      int WM_SETREDRAW = 11;

      SendMessage
      (
        ((Control)listView).Handle,
        WM_SETREDRAW,
        IntPtr.Zero,
        IntPtr.Zero
      );
    } // SuspendRedraw


    /// <summary>
    /// <para/> Lets a control redraw itself again and refreshes it.
    /// </summary>
    /// <param name="listView"> Control to redraw. </param>
    public static void ResumeRedraw( object listView )
    {
      // A wParam of 1 turns drawing back on. The explicit Refresh is needed because re-enabling
      // does not repaint the changes made while drawing was off.
      int WM_SETREDRAW = 11;

      SendMessage
      (
        ((Control)listView).Handle,
        WM_SETREDRAW,
        new IntPtr(1),
        IntPtr.Zero
      );
      ((Control)listView).Refresh();
    } // ResumeRedraw
  } // ControlHelper
} // DlgMain
