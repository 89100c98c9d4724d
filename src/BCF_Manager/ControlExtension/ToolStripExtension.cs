using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using IconResources;

namespace BCF_Manager.ControlExtension
{
    /// <summary>
    /// ToolStripExtension - A collection of extensions to manage a ToolStripSplitButton.
    /// </summary>
    public static class ToolStripExtension
    {
        #region Constants

        /// <summary>
        /// Check mark off State
        /// </summary>
        private const int MARK_OFF_INDEX = 0;

        /// <summary>
        /// Radio Check On
        /// </summary>
        private const int RADIO_ON_INDEX = 1;

        /// <summary>
        /// Check mark on
        /// </summary>
        private const int CHECK_ON_INDEX = 2;

        #endregion

        #region Properties

        /// <summary>
        /// List of available image icons
        /// </summary>
        private static readonly ImageList sMenuItemImages;

        /// <summary>
        /// Dictionary of radio groups mapped from each key
        /// </summary>
        private static Dictionary<string, ICollection<ToolStripMenuItem>> sRadioGroupsMap;

        /// <summary>
        /// Dictionary of ToolStripMenuItems mapped to each radio group
        /// </summary>
        private static Dictionary<ToolStripMenuItem, string> sRadioGroupsMapReverse;

        /// <summary>
        /// List of event handles for ToolStripMenuItems
        /// </summary>
        private static EventHandlerList sEventHandlerList;

        /// <summary>
        /// Lock flag to ignore nested ToolStripMenuItem changes while one change is being processed
        /// </summary>
        private static bool bToolStripMenuItem_CheckedChangedInProgress;

        /// <summary>
        /// Skip flag to ensure the event handler is not called after the state is programmatically changed
        /// </summary>
        private static bool bToolStripMenuItem_CheckedChangedSkipHandlers;

        #endregion


        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Class constructor for the Toolstrip Extension - Initialises the dictionaries required to hold states.
        /// </summary>
        static ToolStripExtension()
        {
            // Build a blank transparent image of the standard icon size
            int iMenuItemImageSize = IconHelper.GetStandardIconSize();

            // Build the list of images
            sMenuItemImages = new ImageList();
            // ImageList scales every added image to this size, so the resource icons are shown at
            // the standard icon size.
            sMenuItemImages.ImageSize = new Size(iMenuItemImageSize, iMenuItemImageSize);

            Bitmap image = new Bitmap(iMenuItemImageSize, iMenuItemImageSize);

            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.FillRectangle(Brushes.Transparent, 0, 0, iMenuItemImageSize, iMenuItemImageSize);
            }

            // The order of Add calls fixes the indexes: 0 is the blank image, 1 the radio mark, 2
            // the check mark. The constants above depend on this order.
            sMenuItemImages.Images.Add(image);
            sMenuItemImages.Images.Add(BcfManagerResources.Resources.Icon_Uncheck_Sign);
            sMenuItemImages.Images.Add(BcfManagerResources.Resources.Icon_Check_Sign);

            // Initiate the dictionaries
            sRadioGroupsMap = new Dictionary<string, ICollection<ToolStripMenuItem>>(StringComparer.CurrentCultureIgnoreCase);
            sRadioGroupsMapReverse = new Dictionary<ToolStripMenuItem, string>();

            sEventHandlerList = new EventHandlerList();

            // Initiate the flags
            bToolStripMenuItem_CheckedChangedInProgress = false;
            bToolStripMenuItem_CheckedChangedSkipHandlers = false;
        }
        #endregion

        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Releases all resources used by the tool strip extension
        /// </summary>
        public static void Destroy()
        {
            // The list is not recreated, so later drop-downs cannot use it after this call.
            sMenuItemImages.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Configures a Radio Group set of ToolStripMenuItems to one parent dropdown button. Radio Group
        /// menu items are mutually exclusive
        /// </summary>
        /// <param name="parent">Parent ToolStripSplitButton</param>
        /// <param name="key">Key to map the group to the dropdown button</param>
        /// <param name="menuItems">List of ToolStripMenuItems that represent one choice at a time</param>
        public static void InitializeRadioGroup(this ToolStripSplitButton parent, string key, params ToolStripMenuItem[] menuItems)
        {
            if (menuItems != null && menuItems.Length > 0)
            {
                // Initiate the array of menu items
                ToolStripMenuItem[] aList = menuItems;

                // Initiate the parent drop-down images
                parent.ApplyDropDownImages();

                // Set default programmatic mark issue
                foreach (ToolStripMenuItem a in aList)
                {
                    a.CheckOnClick = true;
                    a.Checked = false;
                    a.ImageIndex = MARK_OFF_INDEX; // Blank
                    // The handler is subscribed on every call, so initialising the same items
                    // twice attaches it twice. The in-progress flag then drops the second
                    // invocation.
                    a.CheckedChanged += new EventHandler(ToolStripExtension.ToolStripMenuItem_CheckedChanged);
                    // The reverse map lets the change handler find an item's group in one lookup.
                    // Reusing an item under a second key moves it to that key but leaves it in the
                    // first key's collection.
                    sRadioGroupsMapReverse[a] = key;
                }

                // Add the radio group for the given key
                sRadioGroupsMap[key] = menuItems;
            }
        }

        /// <summary>
        /// Configures a set of ToolStripMenuItems that can be toggled to represent a Checked or Blank state
        /// </summary>
        /// <param name="parent">Parent ToolStripSplitButton</param>
        /// <param name="menuItems">List of ToolStripMenuItems that represent a Checked or Blank state</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeCheckItems(this ToolStripSplitButton parent, params ToolStripMenuItem[] menuItems)
        {
            if (menuItems != null && menuItems.Length > 0)
            {
                // Initiate the array of menu items
                ToolStripMenuItem[] aList = menuItems;

                // Initiate the parent drop-down images
                parent.ApplyDropDownImages();

                // Set default programmatic mark issue
                foreach (ToolStripMenuItem a in aList)
                {
                    a.CheckOnClick = true;
                    a.Checked = false;
                    a.ImageIndex = MARK_OFF_INDEX;
                    a.CheckedChanged += new EventHandler(ToolStripExtension.ToolStripMenuItem_CheckedChanged);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyDropDownImages(this ToolStripDropDownItem parent)
        {
            // Images are shown at the list's own size instead of the default scaling size.
            parent.DropDown.ImageScalingSize = sMenuItemImages.ImageSize;
            parent.DropDown.ImageList = sMenuItemImages;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Clones the drop down list of a ToolStripSplitButton to a ContextMenuStrip
        /// </summary>
        /// <param name="menuStrip">Parent ContextMenuStrip (outer menu strip)</param>
        /// <param name="source">Source ToolStripSplitButton (with drop down list)</param>
        public static void InitializeCloneMenu(this ContextMenuStrip menuStrip, ToolStripSplitButton source)
        {
            // Only fill an empty context menu
            if (menuStrip.Items.Count != 0)
            {
                return;
            }

            // Set the parent image lists
            menuStrip.ImageList = source.DropDown.ImageList;
            
            ToolStripSeparator sep = null;

            // Copy the menu items
            foreach (ToolStripItem item in source.DropDownItems)
            {
                ToolStripMenuItem source_item = item as ToolStripMenuItem;
                if (source_item != null)
                {
                    ToolStripMenuItem temp = new ToolStripMenuItem();
                    temp.Available = source_item.Available;
                    temp.CheckOnClick = source_item.CheckOnClick;
                    temp.ImageIndex = source_item.ImageIndex;
                    temp.Name = source_item.Name + "_Clone";
                    temp.Size = source_item.Size;
                    temp.Text = source_item.Text;
                    temp.ToolTipText = source_item.ToolTipText;
                    // Checked itself is not copied; the copied ImageIndex carries the mark.
                    temp.CheckedChanged += new EventHandler(ToolStripExtension.ToolStripMenuItem_CheckedChanged);

                    // Link the clone and its source through their tags to keep both states in sync
                    temp.Tag = source_item;
                    // The Tag of each source item is overwritten. Cloning into a second context
                    // menu relinks the source to the newest clone only.
                    source_item.Tag = temp;
                    menuStrip.Items.Add(temp);
                }
                else if (item is ToolStripSeparator)
                {
                    sep = new ToolStripSeparator();
                    sep.Available = ((ToolStripSeparator)item).Available;
                    menuStrip.Items.Add(sep);
                }
            }
        }

        /// <summary>
        /// Checks the target item as well as unchecks all others in a built-in radio group (if applicable)
        /// </summary>
        /// <param name="menuItem">ToolStripMenuItem chosen</param>
        /// <param name="check">Check or clear the mark for the chosen item</param>
        /// <param name="skipHandlers">Extra precaution to skip the change event from triggering other radio options</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckMenuItem(this ToolStripMenuItem menuItem, bool check = true, bool skipHandlers = true)
        {
            // Programmatically change the state with no event handlers
            bToolStripMenuItem_CheckedChangedSkipHandlers = skipHandlers;

            // Set the state
            string radioGroupKey;
            // Radio items only respond to check == true. Setting Checked raises the change event,
            // which marks this item and clears the rest of the group. Passing false does nothing
            // because a radio group has no "none selected" step here.
            if (sRadioGroupsMapReverse.TryGetValue(menuItem, out radioGroupKey))
            {
                // Radio items are selected through the change event
                if (check)
                {
                    menuItem.Checked = true;
                }
            }
            else
            {
                // Checked is set to false, not to the requested value, and the mark is written
                // straight into ImageIndex. This keeps the same rule as the event handler, where
                // the icon is the state. If the item was already unchecked no event fires, so no
                // handler is called.
                menuItem.Checked = false;
                menuItem.ImageIndex = check ? CHECK_ON_INDEX : MARK_OFF_INDEX;
                ToolStripMenuItem linkedItem = menuItem.Tag as ToolStripMenuItem;
                if (linkedItem != null)
                {
                    linkedItem.Checked = false;
                    linkedItem.ImageIndex = menuItem.ImageIndex;
                }
            }

            // Reset to normal event handling
            bToolStripMenuItem_CheckedChangedSkipHandlers = false;
        }

        /// <summary>
        /// Returns true if the menu item is currently checked
        /// </summary>
        /// <param name="menuItem">ToolStripMenuItem to check</param>
        /// <returns>True if the item shows a check or radio mark</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsMenuItemChecked(this ToolStripMenuItem menuItem)
        {
            // State is read from the icon, since Checked is always reset to false after each
            // change.
            return (menuItem.ImageIndex != MARK_OFF_INDEX);
        }

        /// <summary>
        /// Adds an event handler that is called when the checked state of the menu item changes
        /// </summary>
        /// <param name="key">ToolStripMenuItem to bind the handler to</param>
        /// <param name="handler">Handler to bind the item checked changed event</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddItemCheckedChangedEventHandler(this ToolStripMenuItem key, ToolStripItemClickedEventHandler handler)
        {
            // EventHandlerList combines delegates per key, so adding twice for one item makes it
            // invoke twice.
            sEventHandlerList.AddHandler(key, handler);
        }

        #endregion

        #region Event Handlers

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Ignore changes made while another change is being processed
            if (bToolStripMenuItem_CheckedChangedInProgress)
            {
                return;
            }

            // Setting Checked below raises CheckedChanged again on this item, its linked item and
            // every radio member; the flag makes those nested calls return at once, so one user
            // click is processed once. It is only cleared at the end, so an exception thrown by a
            // handler leaves it set and later changes are ignored.
            bToolStripMenuItem_CheckedChangedInProgress = true;

            // Cast the sender object to retrieve properties from
            ToolStripMenuItem obj = sender as ToolStripMenuItem;

            if (obj != null)
            {
                // Get the linked object from the item's associated tag object (source or clone)
                ToolStripMenuItem parent = obj.Tag as ToolStripMenuItem;

                // Determine if menu item (or its linked item) is part of a radio group
                string radioGroupKey = string.Empty;
                // The lookup tries the item itself first and then its linked item, so a
                // context-menu clone resolves to the radio group of the drop-down item it mirrors.
                // A failed lookup sets the key to null, which IsNullOrWhiteSpace treats the same
                // as empty.
                if (!sRadioGroupsMapReverse.TryGetValue(obj, out radioGroupKey) && parent != null)
                {
                    sRadioGroupsMapReverse.TryGetValue(parent, out radioGroupKey);
                }

                if (string.IsNullOrWhiteSpace(radioGroupKey))
                {
                    // Toggle the check mark of a check item
                    obj.Checked = false;
                    // Checked is always forced back to false and the mark lives only in
                    // ImageIndex, so the icon, not the Checked property, is the state. Toggling
                    // swaps 0 and 2, e.g. MARK_OFF_INDEX 0 becomes CHECK_ON_INDEX 2 and back.
                    obj.ImageIndex = obj.ImageIndex != MARK_OFF_INDEX ? MARK_OFF_INDEX : CHECK_ON_INDEX;

                    if (parent != null)
                    {
                        parent.Checked = obj.Checked;
                        parent.ImageIndex = obj.ImageIndex;
                    }
                }
                else
                {
                    // Process this menu item as a radio group item
                    using (IEnumerator<ToolStripMenuItem> enumerator = sRadioGroupsMap[radioGroupKey].GetEnumerator())
                    {
                        // Every member is cleared, the chosen one included, and is then re-marked
                        // below. Linked clones get the same blank state so the context menu
                        // matches the drop-down.
                        while (enumerator.MoveNext())
                        {
                            ToolStripMenuItem tool = enumerator.Current;

                            // Clear the items of the radio group of any checked state (including their linked items)
                            tool.Checked = false;
                            tool.ImageIndex = MARK_OFF_INDEX;
                            ToolStripMenuItem itemParent = tool.Tag as ToolStripMenuItem;
                            if (itemParent != null)
                            {
                                itemParent.Checked = tool.Checked;
                                itemParent.ImageIndex = tool.ImageIndex;
                            }
                        }
                    }

                    // Mark the chosen item
                    obj.Checked = false;
                    // Radio items show RADIO_ON_INDEX, while check items show CHECK_ON_INDEX, so
                    // IsMenuItemChecked treats both as on.
                    obj.ImageIndex = RADIO_ON_INDEX;

                    if (parent != null)
                    {
                        parent.Checked = obj.Checked;
                        parent.ImageIndex = obj.ImageIndex;
                    }
                }

                // Notify the registered handler of the item, or else of its linked item
                if (!bToolStripMenuItem_CheckedChangedSkipHandlers)
                {
                    // Only one handler is notified: the item's own if registered, otherwise its
                    // linked item's, with the linked item as the sender. This lets handlers
                    // registered on a drop-down item also fire for clicks on its clone.
                    ToolStripItemClickedEventHandler handler = sEventHandlerList[obj] as ToolStripItemClickedEventHandler;
                    if (handler != null)
                    {
                        handler.Invoke(obj, new ToolStripItemClickedEventArgs(obj));
                    }
                    else if (parent != null)
                    {
                        handler = sEventHandlerList[parent] as ToolStripItemClickedEventHandler;
                        handler?.Invoke(parent, new ToolStripItemClickedEventArgs(parent));
                    }
                }
            }

            // Release the lock
            bToolStripMenuItem_CheckedChangedInProgress = false;
        }
        #endregion
    }
}
