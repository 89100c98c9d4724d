/*
 * Chooses images sized to the system's small-icon height and loads them from the application's
 * resource manager. The images are assigned to WinForms buttons, tool strip items, split buttons,
 * drop-down buttons and menu entries. The static constructor warms up startup helpers and caches
 * the small-icon height once. Every lookup then maps that height to one of four buckets (32, 24,
 * 20, 16). The image's resource key is a base name followed by a bucket-specific suffix from the
 * string table. A key that resolves to nothing, or to the wrong image type, yields null, and the
 * item is left unchanged.
 */
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Startup;
using BcfManagerResources;
using Buttons;
using DropDownButtons;
using MenuItems;
using Resources2;
using SplitButtons;
using ToolStripButtons;

namespace IconResources
{
	internal class IconHelper
	{
		/// <summary>
		/// Height in pixels of the system small icon, set once by the static constructor and never
		/// refreshed afterwards, so a later system setting change is not seen by this class.
		/// </summary>
		private static int smallIconSize;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float GetDpiScale()
		{
			// Scale is relative to 16 pixels and uses the bucketed size, not the raw height: a raw
			// height of 28 buckets to 24, giving 1.5, and a raw height of 18 buckets to 16, giving
			// 1.0.
			return (float)((double)IconHelper.GetIconSize() / (double)16);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetStandardIconSize()
		{
			// Rounds the cached height down to the nearest supported size; any value below 20,
			// including 0, falls through to 16.
			if (smallIconSize >= 32)
			{
				return 32;
			}
			if (smallIconSize >= 24)
			{
				return 24;
			}
			if (smallIconSize >= 20)
			{
				return 20;
			}
			return 16;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static System.Drawing.Size GetSmallIconSize()
		{
			int num = IconHelper.GetIconSize();
			return new System.Drawing.Size(num, num);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetIconFileName(string name = "")
		{
			// The first lookup is the 16-pixel suffix, used unless a larger bucket matches below;
			// the thresholds must stay in step with GetStandardIconSize so the suffix matches the
			// reported size.
			string str = (string)IconHelper.GetStringResource(42066);
			if (IconHelper.smallIconSize >= 32)
			{
				str = (string)IconHelper.GetStringResource(42076);
			}
			else if (IconHelper.smallIconSize >= 24)
			{
				str = (string)IconHelper.GetStringResource(42086);
			}
			else if (IconHelper.smallIconSize >= 20)
			{
				str = (string)IconHelper.GetStringResource(42096);
			}
			// Appending to an empty name returns just the suffix, which is how the Apply and
			// Update methods obtain it.
			return (string)IconHelper.ConcatStrings(name, str);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Bitmap LoadBitmap(string name = "")
		{
			object obj = IconHelper.GetResourceManager();
			// Repeats the bucket-to-suffix choice of GetIconFileName inline rather than calling
			// it.
			string suffix = (string)IconHelper.GetStringResource(42066);
			if (IconHelper.smallIconSize >= 32)
			{
				suffix = (string)IconHelper.GetStringResource(42076);
			}
			else if (IconHelper.smallIconSize >= 24)
			{
				suffix = (string)IconHelper.GetStringResource(42086);
			}
			else if (IconHelper.smallIconSize >= 20)
			{
				suffix = (string)IconHelper.GetStringResource(42096);
			}
			// Returns null when the key is absent from the resources or the stored object is not a
			// Bitmap.
			return IconHelper.GetResourceObject(obj, IconHelper.ConcatStrings(name, suffix)) as Bitmap;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Icon LoadIcon(string name = "")
		{
			object obj = IconHelper.GetResourceManager();
			string suffix = (string)IconHelper.GetStringResource(42066);
			if (IconHelper.smallIconSize >= 32)
			{
				suffix = (string)IconHelper.GetStringResource(42076);
			}
			else if (IconHelper.smallIconSize >= 24)
			{
				suffix = (string)IconHelper.GetStringResource(42086);
			}
			else if (IconHelper.smallIconSize >= 20)
			{
				suffix = (string)IconHelper.GetStringResource(42096);
			}
			// Same key scheme as LoadBitmap, but returns null unless the resource is an Icon.
			return IconHelper.GetResourceObject(obj, IconHelper.ConcatStrings(name, suffix)) as Icon;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ApplyButtonImages(object items)
		{
			ResourceManager resourceManager = (ResourceManager)IconHelper.GetResourceManager();
			// The suffix is computed once per call and appended to each item's iconName.
			string iconSizeSuffix = IconHelper.GetIconFileName("");
			// The object parameter must actually be a ButtonItem array; any other runtime type
			// throws InvalidCastException here.
			ButtonItem[] array = (ButtonItem[])items;
			for (int i = 0; i < array.Length; i++)
			{
				ButtonItem item = array[i];
				Bitmap bitmap = IconHelper.GetResourceObject(resourceManager, IconHelper.ConcatStrings(item.iconName, iconSizeSuffix)) as Bitmap;
				// Items with no matching image keep their current image and AutoSize setting.
				if (bitmap != null)
				{
					// AutoSize is turned on so the control can resize to fit the new image.
					IconHelper.SetControlAutoSize(item.control, true);
					IconHelper.SetButtonImage(item.control, bitmap);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ApplyToolStripButtonImages(object items)
		{
			ResourceManager resourceManager = (ResourceManager)IconHelper.GetResourceManager();
			string iconSizeSuffix = IconHelper.GetIconFileName("");
			ToolStripButtonItem[] array = (ToolStripButtonItem[])items;
			for (int i = 0; i < array.Length; i++)
			{
				ToolStripButtonItem item = array[i];
				Bitmap bitmap = IconHelper.GetResourceObject(resourceManager, IconHelper.ConcatStrings(item.iconName, iconSizeSuffix)) as Bitmap;
				if (bitmap != null)
				{
					// Same flow as ApplyButtonImages, but it targets ToolStripItem, so AutoSize
					// and Image are set through that base type.
					IconHelper.SetToolStripItemAutoSize(item.control, true);
					IconHelper.SetToolStripItemImage(item.control, bitmap);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RefreshToolStripIcons(object items)
		{
			ResourceManager resourceManager = (ResourceManager)IconHelper.GetResourceManager();
			string iconSizeSuffix = IconHelper.GetIconFileName("");
			// Expects a SplitButtonItem array; the body matches the other tool strip variants.
			SplitButtonItem[] array = (SplitButtonItem[])items;
			for (int i = 0; i < array.Length; i++)
			{
				SplitButtonItem item = array[i];
				Bitmap bitmap = IconHelper.GetResourceObject(resourceManager, IconHelper.ConcatStrings(item.iconName, iconSizeSuffix)) as Bitmap;
				if (bitmap != null)
				{
					IconHelper.SetToolStripItemAutoSize(item.control, true);
					IconHelper.SetToolStripItemImage(item.control, bitmap);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateToolStripIcons(object items)
		{
			ResourceManager resourceManager = (ResourceManager)IconHelper.GetResourceManager();
			string iconSizeSuffix = IconHelper.GetIconFileName("");
			DropDownButtonItem[] array = (DropDownButtonItem[])items;
			for (int i = 0; i < array.Length; i++)
			{
				DropDownButtonItem item = array[i];
				Bitmap bitmap = IconHelper.GetResourceObject(resourceManager, IconHelper.ConcatStrings(item.iconName, iconSizeSuffix)) as Bitmap;
				if (bitmap != null)
				{
					IconHelper.SetToolStripItemAutoSize(item.control, true);
					IconHelper.SetToolStripItemImage(item.control, bitmap);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetToolStripIcons(object items)
		{
			ResourceManager resourceManager = (ResourceManager)IconHelper.GetResourceManager();
			string iconSizeSuffix = IconHelper.GetIconFileName("");
			MenuItemEntry[] array = (MenuItemEntry[])items;
			for (int i = 0; i < array.Length; i++)
			{
				MenuItemEntry item = array[i];
				Bitmap bitmap = IconHelper.GetResourceObject(resourceManager, IconHelper.ConcatStrings(item.iconName, iconSizeSuffix)) as Bitmap;
				if (bitmap != null)
				{
					IconHelper.SetToolStripItemAutoSize(item.control, true);
					IconHelper.SetToolStripItemImage(item.control, bitmap);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetIconSize()
		{
			// Returns the bucketed size, not the raw system height, so callers always get 16, 20,
			// 24 or 32.
			return IconHelper.GetStandardIconSize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStringResource(int id)
		{
			return StringTable.GetString(id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second)
		{
			// A null first argument is treated as empty by string concatenation, so a null
			// iconName produces a key that is just the suffix.
			return (string)first + (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceManager()
		{
			return Resources.ResourceManager;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceObject(object resourceManager, object name)
		{
			// ResourceManager.GetObject returns null for a name it cannot find, which the callers'
			// `as` casts and null checks rely on.
			return ((ResourceManager)resourceManager).GetObject((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlAutoSize(object control, bool autoSize)
		{
			((Control)control).AutoSize = autoSize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetButtonImage(object button, object image)
		{
			((ButtonBase)button).Image = (Image)image;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemAutoSize(object item, bool autoSize)
		{
			((ToolStripItem)item).AutoSize = autoSize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemImage(object item, object image)
		{
			((ToolStripItem)item).Image = (Image)image;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeHelpers()
		{
			// Called from both constructors, so the warm-up runs when the type is first
			// initialized and again for every instance created.
			StartupHelper.WarmUp();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Drawing.Size GetSystemSmallIconSize()
		{
			return SystemInformation.SmallIconSize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IconHelper()
		{
			IconHelper.InitializeHelpers();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static IconHelper()
		{
			IconHelper.InitializeHelpers();
			System.Drawing.Size size = IconHelper.GetSystemSmallIconSize();
			// Only the height is kept; the width of the system small-icon size is discarded and
			// square sizes are assumed elsewhere.
			IconHelper.smallIconSize = size.Height;
		}
	}
}
