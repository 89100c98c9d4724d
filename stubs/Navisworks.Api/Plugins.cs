// Stand-in for the host viewer's plug-in API: the plug-in base classes the host calls, the
// attributes that describe them, the records the host keeps of them, and the overlay graphics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Autodesk.Navisworks.Api.Plugins
{
    public abstract class Plugin { }

    public abstract class CommandHandlerPlugin : Plugin
    {
        public abstract int ExecuteCommand(string commandId, params string[] parameters);
        public virtual bool TryShowCommandHelp(string commandId) => false;
    }

    public abstract class DockPanePlugin : Plugin
    {
        bool visible;
        public abstract Control CreateControlPane();
        public abstract void DestroyControlPane(Control pane);
        /// <summary>Whether the host shows the pane; the host follows every change.</summary>
        public bool Visible { get => visible; set { if (visible == value) return; visible = value; VisibleChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler VisibleChanged;
    }

    public abstract class RenderPlugin : Plugin
    {
        public virtual void OverlayRender(View view, Graphics graphics) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginAttribute : Attribute
    {
        public PluginAttribute(string name, string developerId) { Name = name; DeveloperId = developerId; }
        public string Name { get; }
        public string DeveloperId { get; }
        public string DisplayName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DockPanePluginAttribute : Attribute
    {
        public DockPanePluginAttribute(int preferredWidth, int preferredHeight) { PreferredWidth = preferredWidth; PreferredHeight = preferredHeight; }
        public int PreferredWidth { get; }
        public int PreferredHeight { get; }
        public bool AutoScroll { get; set; }
        public bool FixedSize { get; set; }
        public int MinimumWidth { get; set; }
        public int MinimumHeight { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RibbonTabAttribute : Attribute
    {
        public RibbonTabAttribute(string id) { Id = id; }
        public string Id { get; }
        public string DisplayName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RibbonLayoutAttribute : Attribute
    {
        public RibbonLayoutAttribute(string resourceName) { ResourceName = resourceName; }
        public string ResourceName { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class CommandAttribute : Attribute
    {
        public CommandAttribute(string id) { Id = id; }
        public string Id { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class StringsAttribute : Attribute
    {
        public StringsAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>What the host knows of a plug-in class: its id (name.developer id) and, once loaded, its instance.</summary>
    public class PluginRecord
    {
        internal PluginRecord(Type type)
        {
            Type = type;
            var a = type.GetCustomAttribute<PluginAttribute>();
            Name = a.Name; DeveloperId = a.DeveloperId; DisplayName = a.DisplayName ?? a.Name;
        }
        public Type Type { get; }
        public string Id => Name + "." + DeveloperId;
        public string Name { get; }
        public string DeveloperId { get; }
        public string DisplayName { get; }
        public bool IsEnabled { get; set; } = true;
        public Plugin LoadedPlugin { get; private set; }
        public Plugin LoadPlugin()
        {
            if (LoadedPlugin == null) LoadedPlugin = (Plugin)Activator.CreateInstance(Type, true);
            return LoadedPlugin;
        }
    }

    public class CommandHandlerPluginRecord : PluginRecord { internal CommandHandlerPluginRecord(Type t) : base(t) { } }
    public class DockPanePluginRecord : PluginRecord { internal DockPanePluginRecord(Type t) : base(t) { } }
    public class RenderPluginRecord : PluginRecord { internal RenderPluginRecord(Type t) : base(t) { } }

    public class PluginRecords : List<PluginRecord>
    {
        /// <summary>Adds the record of a plug-in class carrying a PluginAttribute.</summary>
        public PluginRecord AddPlugin(Type type)
        {
            PluginRecord r = typeof(DockPanePlugin).IsAssignableFrom(type) ? new DockPanePluginRecord(type)
                : typeof(CommandHandlerPlugin).IsAssignableFrom(type) ? new CommandHandlerPluginRecord(type)
                : typeof(RenderPlugin).IsAssignableFrom(type) ? (PluginRecord)new RenderPluginRecord(type) : new PluginRecord(type);
            Add(r);
            return r;
        }
        public PluginRecord FindPlugin(string id) => this.FirstOrDefault(r => r.Id == id);
    }
}

namespace Autodesk.Navisworks.Api
{
    /// <summary>Draws an overlay onto the host's view.</summary>
    public class Graphics
    {
        readonly System.Drawing.Graphics g;
        System.Drawing.Color color = System.Drawing.Color.Black;
        public Graphics(System.Drawing.Graphics g) { this.g = g; }
        public void Color(Color c, double alpha) => color = c.ToDrawing(1 - alpha);
        public void Rectangle(Point2D a, Point2D b, bool filled)
        {
            var r = System.Drawing.RectangleF.FromLTRB((float)Math.Min(a.X, b.X), (float)Math.Min(a.Y, b.Y), (float)Math.Max(a.X, b.X), (float)Math.Max(a.Y, b.Y));
            if (filled) using (var br = new System.Drawing.SolidBrush(color)) g.FillRectangle(br, r);
            else using (var p = new System.Drawing.Pen(color)) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
        }
    }
}
