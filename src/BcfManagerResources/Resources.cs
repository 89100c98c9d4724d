// The plug-in's image resources. The art is not in the tree, so each image is a blank
// placeholder of the size its name gives (16 px when the name gives none), made in code.
// ResourceManager finds these same properties by name and gives null for any other name.
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace BcfManagerResources
{
    internal static class Resources
    {
        private sealed class PropertyResourceManager : ResourceManager
        {
            private readonly Type _owner;
            internal PropertyResourceManager(Type owner) { _owner = owner; }
            public override object GetObject(string name, CultureInfo culture) =>
                _owner.GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)?.GetValue(null);
            public override object GetObject(string name) => GetObject(name, null);
        }

        internal static ResourceManager ManagerFor(Type owner) => new PropertyResourceManager(owner);

        internal static Bitmap Blank(int size = 16) => new Bitmap(size, size);

        internal static ResourceManager ResourceManager { get; } = ManagerFor(typeof(Resources));
        internal static Icon Icon => SystemIcons.Application;
        internal static Bitmap BIMcollab_logo => Blank();
        internal static Bitmap Favorites_G_16 => Blank();
        internal static Bitmap Favorites_R_16 => Blank();
        internal static Bitmap Favorites_Y_16 => Blank();
        // a mark state's icon: its first set colour (bit 0 red, 1 yellow, 2 green), none when no bit is set
        internal static Bitmap FavoritesIcon(uint mark) => (mark & 1) != 0 ? Favorites_R_16 : (mark & 2) != 0 ? Favorites_Y_16 : (mark & 4) != 0 ? Favorites_G_16 : null;
        internal static Bitmap IDS_ModelSelection_Button_20 => Blank(20);
        internal static Bitmap IDS_ModelSelection_Button_Gray_20 => Blank(20);
        internal static Bitmap IDS_Palette_Button_16 => Blank();
        internal static Bitmap Icon_Add_16 => Blank();
        internal static Bitmap Icon_ArrowDown_16 => Blank();
        internal static Bitmap Icon_Boundingbox_16 => Blank();
        internal static Bitmap Icon_Camera_16 => Blank();
        internal static Bitmap Icon_Check_Sign => Blank();
        internal static Bitmap Icon_CloudOffline_16 => Blank();
        internal static Bitmap Icon_CloudOffline_24 => Blank(24);
        internal static Bitmap Icon_CloudOnline_24 => Blank(24);
        internal static Bitmap Icon_Delete_16 => Blank();
        internal static Bitmap Icon_Edit_16 => Blank();
        internal static Bitmap Icon_Error_16 => Blank();
        internal static Bitmap Icon_Filter_16 => Blank();
        internal static Bitmap Icon_Import_16 => Blank();
        internal static Bitmap Icon_InfoViewpoint_16 => Blank();
        internal static Bitmap Icon_LargeImage_16 => Blank();
        internal static Bitmap Icon_ListView_16 => Blank();
        internal static Bitmap Icon_Minus_Sign => Blank();
        internal static Bitmap Icon_OpenImage_16 => Blank();
        internal static Bitmap Icon_OverrideIssueVP_16 => Blank();
        internal static Bitmap Icon_Paste_16 => Blank();
        internal static Bitmap Icon_QuickCommentSend_16 => Blank();
        internal static Bitmap Icon_Remove_16 => Blank();
        internal static Bitmap Icon_TileView_Large_16 => Blank();
        internal static Bitmap Icon_TileView_Medium_16 => Blank();
        internal static Bitmap Icon_TileView_Small_16 => Blank();
        internal static Bitmap Icon_Uncheck_Sign => Blank();
        internal static Bitmap Icon_UpdateAvailable_16 => Blank();
        internal static Bitmap Icon_ZoomTo_16 => Blank();
        internal static Bitmap Image_CommentTileEmpty => Blank();
        internal static Bitmap Image_IssueTileEmpty => Blank();
    }
}

namespace BCF_Manager.Properties
{
    internal static class Resources
    {
        internal static ResourceManager ResourceManager { get; } = BcfManagerResources.Resources.ManagerFor(typeof(Resources));
        internal static Bitmap clear_date => BcfManagerResources.Resources.Blank();
    }
}
