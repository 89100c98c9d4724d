/*
 * Registers an Autodesk Navisworks dock pane that loads settings, runs a configuration check, and
 * on success builds a DlgMain that fills the pane and has its handle created before it is
 * returned. When the pane closes, a DlgMain is saved, disposed, and shared analytics are torn
 * down; exceptions there go to AppConfiguration.ResetState rather than propagating. A small nested
 * UcValidation item class pairs a display name with an index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
    public partial class UcValidation : UserControl
    {
        public delegate void EnableFetchDelegate(bool allTests, bool alreadyFetched);
        /// <summary>
        /// Holds a display name and an index; ToString returns Name, so list controls that render
        /// items through ToString show the name while Index remains available to the code that
        /// reads the selection.
        /// </summary>
        internal class ProjectComboItem
        {
            public string Name;
            public int Index;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ProjectComboItem(string name, int index)
            {
                Name = name;
                Index = index;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                return Name;
            }
        }
    }
    /// <summary>
    /// The pane's default and minimum sizes here are the same 440x690 and 440x505 that
    /// CreateControlPane applies to the control itself.
    /// </summary>
    [Autodesk.Navisworks.Api.Plugins.Plugin("BCF_Manager.DockPane_BCF_Manager", "NORVARIA", DisplayName = "JaltaTra BCF Manager")]
    [Autodesk.Navisworks.Api.Plugins.DockPanePlugin(440, 690, AutoScroll = true, FixedSize = false, MinimumWidth = 440, MinimumHeight = 505)]
    public class DockPane_BCF_Manager : Autodesk.Navisworks.Api.Plugins.DockPanePlugin
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override System.Windows.Forms.Control CreateControlPane()
        {
            // Settings are reloaded on every pane creation, before the check below runs.
            InitializePlugin();
            // When AppConfiguration.ValidateLanguage returns false, no control is built and the
            // pane receives null.
            if (IsLicensed())
            {
                DlgMain dlgMain = new DlgMain();
                SetAutoSize(dlgMain, true);
                SetDock(dlgMain, System.Windows.Forms.DockStyle.Fill);
                SetSize(dlgMain, new System.Drawing.Size(440, 690));
                SetMinimumSize(dlgMain, new System.Drawing.Size(440, 505));
                // CreateControl forces the window handle and visible children to exist before the
                // pane is handed back to Navisworks.
                CreateControlHandle(dlgMain);
                return dlgMain;
            }
            return null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DestroyControlPane(System.Windows.Forms.Control pane)
        {
            try
            {
                // The as-cast yields null for a null pane or a non-DlgMain control, in which case
                // nothing is saved, disposed or torn down.
                DlgMain dlgMain = pane as DlgMain;
                if (dlgMain != null)
                {
                    // Saving runs before Dispose so the dialog's state is still intact when it is
                    // written.
                    dlgMain.SaveOnExit(false);
                    DisposeComponent(dlgMain);
                    // Analytics are torn down only when a DlgMain was actually closed.
                    TeardownAnalytics();
                }
            }
            catch (System.Exception ex)
            {
                // The exception is passed to AppConfiguration.ResetState and then swallowed, so
                // closing the pane never throws to the host.
                ReportError(ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DockPane_BCF_Manager()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializePlugin()
        {
            AppConfiguration.LoadSettings();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsLicensed()
        {
            return AppConfiguration.ValidateLanguage();
        }
        /// <summary>
        /// These setters take object and cast to Control, so a non-Control argument throws
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoSize(object c, bool g)
        {
            ((Control)c).AutoSize = g;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDock(object c, DockStyle g)
        {
            ((Control)c).Dock = g;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSize(object c, System.Drawing.Size g)
        {
            ((Control)c).Size = g;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMinimumSize(object c, System.Drawing.Size g)
        {
            ((Control)c).MinimumSize = g;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CreateControlHandle(object c)
        {
            ((Control)c).CreateControl();
        }
        /// <summary>
        /// Casts to Component, so it accepts any component, not only controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object c)
        {
            ((System.ComponentModel.Component)c).Dispose();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void TeardownAnalytics()
        {
            SharedAnalytics.TeardownAnalytics();
        }
        /// <summary>
        /// Forwards the caught error to AppConfiguration.ResetState; nothing else is logged here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReportError(object error)
        {
            AppConfiguration.ResetState(error);
        }
    }
}
