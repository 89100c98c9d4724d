using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Configuration;
using ClashImport;
using Xunit;
using View = Autodesk.Navisworks.Api.View;

namespace BCF_Manager.Tests
{
    // What the host reaches without the panel: the About dialog as the ribbon's Info command opens
    // it, the overlay that hides the view during a clash import, and the new-version notice the
    // panel's button opens.
    public class HostJobsTests
    {
        [Fact]
        public void AboutDialogShowsTheBcfVersionOfTheLibrary()
        {
            var shown = Modal.Run(() => new AboutDialogs.AboutForm().ShowAbout(DataModels.DataModel.Create(AppConfiguration.sWSToken, AppConfiguration.ReadSelectedText(), App_Interface.GetApplicationClientId())));
            Assert.Contains(shown, s => s.StartsWith("AboutForm") && s.Contains(" 2.1 "));
        }

        [Fact]
        public void OverlayHidesTheViewOnlyWhileSwitchedOn()
        {
            var plugin = new ClashOverlayPlugin();
            using (var bmp = new Bitmap(40, 30))
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                g.Clear(System.Drawing.Color.White);
                var view = new View { Width = 40, Height = 30 };
                plugin.OverlayRender(view, new Autodesk.Navisworks.Api.Graphics(g));
                Assert.Equal(System.Drawing.Color.White.ToArgb(), bmp.GetPixel(20, 15).ToArgb());
                ClashOverlayPlugin.EnableOverlay();
                try { plugin.OverlayRender(view, new Autodesk.Navisworks.Api.Graphics(g)); }
                finally { ClashOverlayPlugin.DisableOverlay(); }
                Assert.Equal(System.Drawing.Color.Black.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
                Assert.Equal(System.Drawing.Color.Black.ToArgb(), bmp.GetPixel(39, 29).ToArgb());
            }
        }

        // The panel's update check (GetPendingUpdateCount, DlgMain.SplitterServerSync.cs:160; 3 shows the new-version
        // button) and the notice that button opens: the running version published is no update and
        // leaves Install off; a newer one is an update whose download address Install opens.
        [Fact]
        public void NewerPublishedVersionIsAnUpdateWithADownloadAddress()
        {
            using (var appData = new LocalStore.AppData())
            {
                AppConfiguration.mDataModel = (DataModels.DataModel)DlgMain.CreateDataModel(DlgMain.GetDataModelSource(), DlgMain.GetDataModelSettings(), DlgMain.GetDataModelOptions()); // as the panel builds it (DlgMain.MainLayout.cs:292)
                var running = new Version(AppConfiguration.ReadSelectedText());
                Assert.Equal((false, false), Check(appData, running));
                Assert.Equal((true, true), Check(appData, new Version(running.Major, running.Minor + 1, 0, 0)));
            }
        }

        // Publishes a version where the README says, then gives whether the update check finds an
        // update and whether the notice enables Install.
        static (bool, bool) Check(LocalStore.AppData appData, Version published)
        {
            string folder = Path.Combine(appData.Folder, "ICT", "BCF Manager");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "update.txt"), published + "\nhttps://example.org/BCF-Manager-setup.exe\n");
            bool install = false;
            var shown = Modal.Run(() => AppConfiguration.HandleError(null), f => install = Modal.Field<Button>(f, "btnInstall").Enabled);
            Assert.Single(shown, s => s.StartsWith("NewVersionForm"));
            return (DlgMain.GetUpdateStatus(AppConfiguration.mDataModel) == 3, install);
        }
    }
}
