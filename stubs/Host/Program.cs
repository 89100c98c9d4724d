// The start program: plays the host viewer for the plug-in and no more. It opens the model file
// given as argument as the active document, loads BCF_Manager.dll from its own folder, finds the
// plug-in classes by their attributes, and shows a window with a ribbon strip (one button per
// command id, F1 for the command help), a dock area for the plug-in's pane, and a view panel that
// draws the document and lets every render plug-in draw its overlay on each redraw.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.ApplicationParts;
using Autodesk.Navisworks.Api.Plugins;
using Nw = Autodesk.Navisworks.Api.Application;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        if (args.Length != 1) { Console.Error.WriteLine("usage: NavisHost.exe <model file>"); Environment.Exit(2); }
        System.Windows.Forms.Application.EnableVisualStyles();
        Nw.ActiveDocument = ModelFile.Read(args[0]);
        var plugin = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BCF_Manager.dll"));
        Type[] types;
        try { types = plugin.GetTypes(); }
        catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
        foreach (var t in types.Where(IsPlugin))
            Nw.Plugins.AddPlugin(t);
        System.Windows.Forms.Application.Run(new HostWindow(Path.GetFileName(args[0])));
    }

    // Only types that carry a plug-in attribute are loaded: loading one whose fields need assemblies
    // Mono lacks (WPF) fails, and Mono then also fails every type loaded later with a field of it.
    static bool IsPlugin(Type t)
    {
        try { return t.IsDefined(typeof(PluginAttribute), false) && !t.IsAbstract && typeof(Plugin).IsAssignableFrom(t); }
        catch (TypeLoadException) { return false; }
    }
}

class HostWindow : Form
{
    readonly Panel view = new DoubleBufferedPanel { Dock = DockStyle.Fill };
    readonly Panel dock = new Panel { Dock = DockStyle.Right, Visible = false };
    readonly ToolStripStatusLabel status = new ToolStripStatusLabel();
    readonly Dictionary<DockPanePlugin, Control> panes = new Dictionary<DockPanePlugin, Control>();
    string lastCommand;

    public HostWindow(string file)
    {
        Text = "Host - " + file;
        Size = new Size(1280, 820);
        KeyPreview = true;
        ((ApplicationGui)Nw.Gui).MainWindow = this;
        var ribbon = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        foreach (var r in Nw.Plugins.OfType<CommandHandlerPluginRecord>())
            foreach (var c in r.Type.GetCustomAttributes<CommandAttribute>())
            {
                var handler = (CommandHandlerPlugin)r.LoadPlugin();
                ribbon.Items.Add(new ToolStripButton(c.Id, null, (s, e) => { lastCommand = c.Id; handler.ExecuteCommand(c.Id); }));
            }
        foreach (var r in Nw.Plugins.OfType<DockPanePluginRecord>())
        {
            var pane = (DockPanePlugin)r.LoadPlugin();
            dock.Width = r.Type.GetCustomAttribute<DockPanePluginAttribute>()?.PreferredWidth ?? 440;
            pane.VisibleChanged += (s, e) => ShowPane(pane);
        }
        var renderers = Nw.Plugins.OfType<RenderPluginRecord>().Select(r => (RenderPlugin)r.LoadPlugin()).ToList();
        view.Paint += (s, e) =>
        {
            var v = Nw.ActiveDocument.ActiveView;
            v.Width = view.ClientSize.Width; v.Height = view.ClientSize.Height;
            v.Draw(e.Graphics);
            foreach (var r in renderers) r.OverlayRender(v, new Autodesk.Navisworks.Api.Graphics(e.Graphics));
        };
        new Timer { Interval = 300, Enabled = true }.Tick += (s, e) => view.Invalidate();
        Progress progress = null;
        var cancel = new ToolStripButton("Cancel", null, (s, e) => progress?.Cancel()) { Visible = false };
        Nw.ProgressBeginning += (s, e) => { progress = e.Progress; status.Text = e.Progress.Title; cancel.Visible = true; };
        Nw.ProgressUpdating += (s, e) => status.Text = e.Progress.Title + " " + (int)(e.OverallFractionDone * 100) + "%";
        Nw.ProgressEnded += (s, e) => { progress = null; status.Text = ""; cancel.Visible = false; };
        var statusStrip = new StatusStrip();
        statusStrip.Items.AddRange(new ToolStripItem[] { status, cancel });
        Controls.AddRange(new Control[] { view, new Splitter { Dock = DockStyle.Right }, dock, ribbon, statusStrip });
        KeyDown += (s, e) =>
        {
            if (e.KeyCode != Keys.F1) return;
            foreach (var r in Nw.Plugins.OfType<CommandHandlerPluginRecord>())
                ((CommandHandlerPlugin)r.LoadedPlugin).TryShowCommandHelp(lastCommand ?? r.Type.GetCustomAttributes<CommandAttribute>().First().Id);
        };
        // Closing asks the panes' windows first (a pane may cancel it); they are destroyed once closed.
        FormClosed += (s, e) => { foreach (var p in panes) p.Key.DestroyControlPane(p.Value); };
    }

    /// <summary>Docks the pane when it becomes visible (creating its control the first time) and hides it otherwise.</summary>
    void ShowPane(DockPanePlugin pane)
    {
        if (pane.Visible && !panes.ContainsKey(pane))
        {
            var control = pane.CreateControlPane();
            panes[pane] = control;
            if (control != null) { control.Dock = DockStyle.Fill; dock.Controls.Add(control); }
        }
        dock.Visible = pane.Visible && panes.TryGetValue(pane, out var c) && c != null;
    }

    class DoubleBufferedPanel : Panel { public DoubleBufferedPanel() { DoubleBuffered = true; } }
}
