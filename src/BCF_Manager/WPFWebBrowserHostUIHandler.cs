// The IDS palette's helper for the WPF WebBrowser: it gives each loaded page a document host UI
// handler (host flags, context menu on or off) and silences the browser's script error dialogs.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace BCF_Manager
{
    [ComVisible(true)]
    public class WPFWebBrowserHostUIHandler : WPFWebBrowserHostUIHandler.IDocHostUIHandler
    {
        private const int S_OK = 0, S_FALSE = 1, E_NOTIMPL = unchecked((int)0x80004001);

        private readonly WebBrowser _browser;

        public HostUIFlags Flags { get; set; }
        public bool IsWebBrowserContextMenuEnabled { get; set; }
        public bool ScriptErrorsSuppressed { get; set; }

        public WPFWebBrowserHostUIHandler(WebBrowser browser)
        {
            _browser = browser;
            // The ActiveX browser's Silent property turns off the script error dialogs.
            browser.Navigating += (s, e) =>
            {
                object ax = typeof(WebBrowser).GetProperty("AxIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(_browser);
                ax?.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, ax, new object[] { ScriptErrorsSuppressed });
            };
            browser.LoadCompleted += (s, e) => (_browser.Document as ICustomDoc)?.SetUIHandler(this);
        }

        // DOCHOSTUIINFO: cbSize, then dwFlags.
        int IDocHostUIHandler.GetHostInfo(IntPtr info) { Marshal.WriteInt32(info, 4, (int)Flags); return S_OK; }
        int IDocHostUIHandler.ShowContextMenu(int id, IntPtr pt, IntPtr target, IntPtr obj) => IsWebBrowserContextMenuEnabled ? S_FALSE : S_OK;
        int IDocHostUIHandler.ShowUI(int id, IntPtr active, IntPtr target, IntPtr frame, IntPtr doc) => S_FALSE;
        int IDocHostUIHandler.HideUI() => S_OK;
        int IDocHostUIHandler.UpdateUI() => S_OK;
        int IDocHostUIHandler.EnableModeless(int enable) => S_OK;
        int IDocHostUIHandler.OnDocWindowActivate(int activate) => S_OK;
        int IDocHostUIHandler.OnFrameWindowActivate(int activate) => S_OK;
        int IDocHostUIHandler.ResizeBorder(IntPtr border, IntPtr window, int frameWindow) => S_OK;
        int IDocHostUIHandler.TranslateAccelerator(IntPtr msg, IntPtr group, int cmd) => S_FALSE;
        int IDocHostUIHandler.GetOptionKeyPath(IntPtr key, int reserved) => S_FALSE;
        int IDocHostUIHandler.GetDropTarget(IntPtr target, IntPtr result) => E_NOTIMPL;
        int IDocHostUIHandler.GetExternal(IntPtr dispatch) => E_NOTIMPL;
        int IDocHostUIHandler.TranslateUrl(int translate, IntPtr url, IntPtr result) => S_FALSE;
        int IDocHostUIHandler.FilterDataObject(IntPtr data, IntPtr result) => S_FALSE;

        [ComImport, Guid("bd3f23c0-d43e-11cf-893b-00aa00bdce1a"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IDocHostUIHandler
        {
            [PreserveSig] int ShowContextMenu(int id, IntPtr pt, IntPtr target, IntPtr obj);
            [PreserveSig] int GetHostInfo(IntPtr info);
            [PreserveSig] int ShowUI(int id, IntPtr active, IntPtr target, IntPtr frame, IntPtr doc);
            [PreserveSig] int HideUI();
            [PreserveSig] int UpdateUI();
            [PreserveSig] int EnableModeless(int enable);
            [PreserveSig] int OnDocWindowActivate(int activate);
            [PreserveSig] int OnFrameWindowActivate(int activate);
            [PreserveSig] int ResizeBorder(IntPtr border, IntPtr window, int frameWindow);
            [PreserveSig] int TranslateAccelerator(IntPtr msg, IntPtr group, int cmd);
            [PreserveSig] int GetOptionKeyPath(IntPtr key, int reserved);
            [PreserveSig] int GetDropTarget(IntPtr target, IntPtr result);
            [PreserveSig] int GetExternal(IntPtr dispatch);
            [PreserveSig] int TranslateUrl(int translate, IntPtr url, IntPtr result);
            [PreserveSig] int FilterDataObject(IntPtr data, IntPtr result);
        }

        [ComImport, Guid("3050f3f0-98b5-11cf-bb82-00aa00bdce0b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface ICustomDoc
        {
            [PreserveSig] int SetUIHandler(IDocHostUIHandler handler);
        }
    }
}
