using System;
using System.Windows.Forms;
using System.Windows;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace Layout
{
	/// <summary>
	/// Thin wrappers over User32 calls for Windows Forms controls; every helper that takes an
	/// Object casts it to Control, so any other type throws InvalidCastException.
	/// </summary>
	internal static class NativeWindowMethods
	{
		/// <summary>
		/// The default DPI value used by Microsoft in most operations.
		/// </summary>
		public const Int32 DEFAULT_DPI = 96;

		/// <summary>
		/// The default DPI value used by Microsoft in most operations (precise representation).
		/// </summary>
		public const Single DEFAULT_DPI_FLOAT = DEFAULT_DPI;

		/// <summary>
		/// Windows WM_SETREDRAW message.
		/// Determines whether updates to the window may occur.
		/// If enabled, the window may change its display while the message is processed.
		/// </summary>
		private const Int32 WM_SETREDRAW = 0xB;

		/// <summary>
		/// See https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-getwindowlongw
		/// </summary>
		public const Int32 GWLP_HWNDPARENT = -8;

		/// <summary>
		/// Win32 constant for <see href="https://learn.microsoft.com/en-us/windows/win32/controls/em-replacesel"/>.
		/// Windows Control Library constant.
		/// For use with <see cref="SendMessage(IntPtr, Int32, IntPtr, String)"/>.
		/// </summary>
		public const Int32 EM_REPLACESEL = 0xC2;

		// https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-sendmessage
		[DllImport( "User32.dll", EntryPoint = "SendMessage" )]
		public static extern IntPtr SendMessage( IntPtr hWnd, Int32 Msg, IntPtr wParam, IntPtr lPram );

		// https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-sendmessage
		[DllImport( "User32.dll", EntryPoint = "SendMessage" )]
		public static extern IntPtr SendMessage( IntPtr hWnd, Int32 Msg, IntPtr wParam, String lPram );

		// https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-setforegroundwindow
		[DllImport( "User32.dll", EntryPoint = "SetForegroundWindow" )]
		public static extern Boolean SetForegroundWindow( IntPtr hWnd );

		/// <summary>
		/// Returns the <see cref="UInt32"/> DPI value for a given window handle.
		/// </summary>
		/// <param name="hWnd"></param>
		/// <returns><see cref="UInt32"/></returns>
		[DllImport( "User32.dll", SetLastError = true )]
		public static extern UInt32 GetDpiForWindow( IntPtr hWnd );
		/// <summary>
		/// See <see href="https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-setwindowlongw"/>.
		/// Win32 API.
		/// </summary>
		/// <param name="hWnd"></param>
		/// <param name="nIndex"></param>
		/// <param name="newLongValue"></param>
		/// <returns><see cref="Int32"/></returns>
		[DllImport( "User32.dll", SetLastError = false )]
		public static extern Int32 SetWindowLong( IntPtr hWnd, Int32 nIndex, IntPtr newLongValue );

		/// <summary>
		/// Extension method for use with <see cref="System.Windows.Forms.Control"/> objects.
		/// Sends the control the command to suspend redrawing.
		/// </summary>
		/// <param name="c"></param>
		public static void SuspendRedraw( this Object c )
		{
			// A zero wParam stops the control from repainting until ResumeRedraw is called; calls
			// are not counted, so one resume undoes any number of suspends.
			SendMessage( GetControlHandle( c ), WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero );
		}
		/// <summary>
		/// Must pair with SuspendRedraw on the same control, otherwise it stays blank.
		/// </summary>
		public static void ResumeRedraw( this Object c )
		{
			// A nonzero wParam re-enables drawing, but the window does not repaint on its own, so
			// the refresh that follows is needed to show changes made while suspended.
			SendMessage( GetControlHandle( c ), WM_SETREDRAW, new IntPtr( 1 ), IntPtr.Zero );
			RefreshControl( c );
		}

		internal static IntPtr GetControlHandle( Object c )
		{
			// Reading Handle creates the native window if it does not exist yet, so suspending an
			// unshown control forces its handle to be created.
			return ( (Control)c ).Handle;
		}

		internal static void RefreshControl( Object c )
		{
			( (Control)c ).Refresh();
		}
	}
}
