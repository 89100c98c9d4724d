/*
 * Instance methods turn a WinForms grid column, grid row, tool strip menu item, comment or issue
 * action flags object into a single bool, string, int or uint, with signatures that match the
 * static Func fields declared above them. Each instance method passes its argument to a static
 * helper that takes object and casts it to the concrete type, so an argument of the wrong type
 * throws InvalidCastException at that cast. The static constructor creates one SharedInstance, and
 * the instance methods read no instance state. MenuColumnMatcher holds one menu item and compares
 * column names against it. LoginContext keeps a server address and token and reconnects with them
 * through ConnectServer.
 */
namespace BCF_Manager
{
	public partial class DlgMain : global::System.Windows.Forms.UserControl
	{
		private sealed partial class ColumnDelegateCache
		{
			/// <summary>
			/// The single instance built in the static constructor; because the methods use no
			/// fields, every caller can bind delegates to this one object.
			/// </summary>
			public static readonly global::BCF_Manager.DlgMain.ColumnDelegateCache SharedInstance;

			/// <summary>
			/// Static delegate fields start as null, so a caller must store a delegate in one
			/// before invoking it; this one's signature fits IsColumnVisible, IsColumnShown or
			/// IsColumnVisibleC.
			/// </summary>
			public static global::System.Func<global::System.Windows.Forms.DataGridViewColumn, bool> VisibleColumnFilter2;

			public static global::System.Func<global::System.Windows.Forms.DataGridViewColumn, string> ColumnNameSelector;

			public static global::System.Func<global::System.Windows.Forms.ToolStripMenuItem, bool> MenuItemEnabledFilter;

			public static global::System.Func<global::System.Windows.Forms.DataGridViewColumn, bool> ColumnVisibleFilterB;

			public static global::System.Func<global::System.Windows.Forms.DataGridViewColumn, int> ColumnDisplayIndexSelector;

			public static global::System.Func<global::System.Windows.Forms.ToolStripMenuItem, bool> MenuItemVisibleFilter;

			public static global::System.Func<global::System.Windows.Forms.ToolStripMenuItem, bool> MenuItemFavoriteFilter;

			public static global::System.Func<global::System.Windows.Forms.ToolStripMenuItem, string> MenuItemNameSelector;

			public static global::System.Func<global::System.Windows.Forms.ToolStripMenuItem, bool> MenuItemEnabledFilterB;

			public static global::System.Func<global::System.Windows.Forms.ToolStripMenuItem, string> MenuItemTextSelector;

			public static global::System.Func<global::MarkupModels.UserRecord, string> TreeItemNameSelector;

			/// <summary>
			/// Each of the IssueActionFlags fields from here on has the signature of a one-property
			/// read below, such as ShouldOverwritePublish; the B, C and D suffixes mark separate
			/// fields of the same type.
			/// </summary>
			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> OverwritePublishFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> PutOnHoldFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> AllowPublishFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> PublishNowFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> DiscardReloadFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ReloadFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ViewInBcFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ResolveFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ResolveCloseFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> CloseFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ReactivateFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ReopenFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ApproveFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> RejectFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> FavoritesFilter;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ResolveFilterB;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ResolveCloseFilterB;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> CloseFilterB;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ReactivateFilterB;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ReopenFilterB;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ApproveFilterB;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> RejectFilterB;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> FavoritesFilterB;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ApproveFilterC;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> RejectFilterC;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> FavoritesFilterC;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ResolveFilterC;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ResolveCloseFilterC;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> CloseFilterC;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ReactivateFilterC;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ReopenFilterC;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> ApproveFilterD;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> RejectFilterD;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> FavoritesFilterD;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> PutOnHoldFilterB;

			public static global::System.Func<global::IssueActions.IssueActionFlags, bool> AllowPublishFilterB;

			public static global::BCF_Manager.DlgMain.ActionCallback ColumnSettingsHolder;

			/// <summary>
			/// Fits IdentityUint, which maps each value to itself, so 7 gives 7.
			/// </summary>
			public static global::System.Func<uint, uint> IdentityUintSelector;

			public static global::System.Func<global::System.Windows.Forms.DataGridViewColumn, bool> ColumnSelectedFilter;

			public static global::System.Func<global::System.Windows.Forms.DataGridViewColumn, int> ColumnOrderSelector;

			public static global::System.Func<global::System.Windows.Forms.DataGridViewRow, int> RowHeightSelector2;

			public static global::System.Func<global::System.Windows.Forms.DataGridViewColumn, int> ColumnWidthKeySelector;

			/// <summary>
			/// Runs once, before the type is first used, so SharedInstance is never null when read
			/// through this class.
			/// </summary>
			static ColumnDelegateCache()
			{
				SharedInstance = new global::BCF_Manager.DlgMain.ColumnDelegateCache();
			}

			/// <summary>
			/// Reads Visible through the DataGridViewBand cast in IsBandVisible; IsColumnShown and
			/// IsColumnVisibleC give the same result for the same column.
			/// </summary>
			internal bool IsColumnVisible(global::System.Windows.Forms.DataGridViewColumn c)
			{
				return IsBandVisible(c);
			}

			internal string GetColumnName(global::System.Windows.Forms.DataGridViewColumn c)
			{
				return (string)GetColumnNameObject(c);
			}

			/// <summary>
			/// Looks up the string with key 90364 in the string table and tests whether the item's
			/// Name starts with it; StartsWith with one string argument compares using the current
			/// culture, and a null Name throws NullReferenceException. IsMenuItemPrefixMatch and
			/// IsMenuItemKeyMatch run the same test.
			/// </summary>
			internal bool IsMenuItemNamePrefixMatch(global::System.Windows.Forms.ToolStripMenuItem c)
			{
				return StringStartsWith(GetToolItemName(c), ToKeyObject(90364));
			}

			internal bool IsColumnShown(global::System.Windows.Forms.DataGridViewColumn c)
			{
				return IsBandVisible(c);
			}

			/// <summary>
			/// Returns the column's position in display order, which can differ from its index in
			/// the Columns collection once columns are reordered.
			/// </summary>
			internal int GetColumnDisplayIndex(global::System.Windows.Forms.DataGridViewColumn c)
			{
				return GetColumnDisplayIndexObject(c);
			}

			internal bool IsMenuItemPrefixMatch(global::System.Windows.Forms.ToolStripMenuItem c)
			{
				return StringStartsWith(GetToolItemName(c), ToKeyObject(90364));
			}

			/// <summary>
			/// True only when the item is visible, enabled and has ImageIndex exactly 0; &amp;&amp;
			/// stops at the first false test, so a hidden item's Enabled and ImageIndex are never
			/// read, and an item with ImageIndex -1 returns false even when visible and enabled.
			/// </summary>
			internal bool IsMenuItemActive(global::System.Windows.Forms.ToolStripMenuItem c)
			{
				return IsToolItemVisible(c) && IsToolItemEnabled(c) && GetToolItemImageIndex(c) == 0;
			}

			/// <summary>
			/// Casts the object from GetToolItemName back to string; GetMenuItemNameB does the
			/// same.
			/// </summary>
			internal string GetMenuItemName(global::System.Windows.Forms.ToolStripMenuItem c)
			{
				return (string)GetToolItemName(c);
			}

			internal bool IsMenuItemKeyMatch(global::System.Windows.Forms.ToolStripMenuItem c)
			{
				return StringStartsWith(GetToolItemName(c), ToKeyObject(90364));
			}

			internal string GetMenuItemNameB(global::System.Windows.Forms.ToolStripMenuItem c)
			{
				return (string)GetToolItemName(c);
			}

			/// <summary>
			/// The object from GetTreeItemObject must be a string or null, otherwise this cast
			/// throws InvalidCastException.
			/// </summary>
			internal string GetTreeItemName(global::MarkupModels.UserRecord c)
			{
				return (string)GetTreeItemObject(c);
			}

			/// <summary>
			/// Each flag method from here on returns one bool property of IssueActionFlags
			/// unchanged; lettered variants read the same property as their base, e.g. CanResolve,
			/// CanResolveB and CanResolveC all return c.Resolve.
			/// </summary>
			internal bool ShouldOverwritePublish(global::IssueActions.IssueActionFlags c)
			{
				return c.OverwritePublish;
			}

			internal bool IsPutOnHold(global::IssueActions.IssueActionFlags c)
			{
				return c.PutOnHold;
			}

			internal bool CanAllowPublish(global::IssueActions.IssueActionFlags c)
			{
				return c.AllowPublish;
			}

			/// <summary>
			/// Returns the same property as IsPutOnHold.
			/// </summary>
			internal bool IsPutOnHoldB(global::IssueActions.IssueActionFlags c)
			{
				return c.PutOnHold;
			}

			/// <summary>
			/// Returns the same property as CanAllowPublish.
			/// </summary>
			internal bool CanAllowPublishB(global::IssueActions.IssueActionFlags c)
			{
				return c.AllowPublish;
			}

			internal bool CanPublishNow(global::IssueActions.IssueActionFlags c)
			{
				return c.PublishNow;
			}

			internal bool ShouldDiscardReload(global::IssueActions.IssueActionFlags c)
			{
				return c.DiscardReload;
			}

			internal bool ShouldReload(global::IssueActions.IssueActionFlags c)
			{
				return c.Reload;
			}

			internal bool ShouldViewInBc(global::IssueActions.IssueActionFlags c)
			{
				return c.ViewInBc;
			}

			internal bool CanResolve(global::IssueActions.IssueActionFlags c)
			{
				return c.Resolve;
			}

			internal bool CanResolveClose(global::IssueActions.IssueActionFlags c)
			{
				return c.ResolveClose;
			}

			internal bool CanClose(global::IssueActions.IssueActionFlags c)
			{
				return c.Close;
			}

			internal bool CanReactivate(global::IssueActions.IssueActionFlags c)
			{
				return c.Reactivate;
			}

			internal bool CanReopen(global::IssueActions.IssueActionFlags c)
			{
				return c.Reopen;
			}

			internal bool CanApprove(global::IssueActions.IssueActionFlags c)
			{
				return c.Approve;
			}

			internal bool CanReject(global::IssueActions.IssueActionFlags c)
			{
				return c.Reject;
			}

			internal bool IsFavorite(global::IssueActions.IssueActionFlags c)
			{
				return c.Favorites;
			}

			internal bool CanResolveB(global::IssueActions.IssueActionFlags c)
			{
				return c.Resolve;
			}

			internal bool CanResolveCloseB(global::IssueActions.IssueActionFlags c)
			{
				return c.ResolveClose;
			}

			internal bool CanCloseB(global::IssueActions.IssueActionFlags c)
			{
				return c.Close;
			}

			internal bool CanReactivateB(global::IssueActions.IssueActionFlags c)
			{
				return c.Reactivate;
			}

			internal bool CanReopenB(global::IssueActions.IssueActionFlags c)
			{
				return c.Reopen;
			}

			internal bool CanResolveC(global::IssueActions.IssueActionFlags c)
			{
				return c.Resolve;
			}

			internal bool CanResolveCloseC(global::IssueActions.IssueActionFlags c)
			{
				return c.ResolveClose;
			}

			internal bool CanCloseC(global::IssueActions.IssueActionFlags c)
			{
				return c.Close;
			}

			internal bool CanReactivateC(global::IssueActions.IssueActionFlags c)
			{
				return c.Reactivate;
			}

			internal bool CanReopenC(global::IssueActions.IssueActionFlags c)
			{
				return c.Reopen;
			}

			internal bool CanApproveB(global::IssueActions.IssueActionFlags c)
			{
				return c.Approve;
			}

			internal bool CanRejectB(global::IssueActions.IssueActionFlags c)
			{
				return c.Reject;
			}

			internal bool IsFavoriteB(global::IssueActions.IssueActionFlags c)
			{
				return c.Favorites;
			}

			internal bool CanApproveC(global::IssueActions.IssueActionFlags c)
			{
				return c.Approve;
			}

			internal bool CanRejectC(global::IssueActions.IssueActionFlags c)
			{
				return c.Reject;
			}

			internal bool CanApproveD(global::IssueActions.IssueActionFlags c)
			{
				return c.Approve;
			}

			internal bool CanRejectD(global::IssueActions.IssueActionFlags c)
			{
				return c.Reject;
			}

			internal bool IsFavoriteC(global::IssueActions.IssueActionFlags c)
			{
				return c.Favorites;
			}

			internal bool IsFavoriteD(global::IssueActions.IssueActionFlags c)
			{
				return c.Favorites;
			}

			/// <summary>
			/// Always returns true, whether or not the item was processed, so a caller that uses it
			/// as a predicate keeps or counts every item; ProcessEligibleItem runs only for items
			/// that pass IsEligibleItem.
			/// </summary>
			internal bool ApplyToEligibleItem(global::CommentModel.Comment2 c)
			{
				if (IsEligibleItem(c))
				{
					ProcessEligibleItem(c);
				}
				return true;
			}

			internal uint IdentityUint(uint c)
			{
				return c;
			}

			internal bool IsColumnVisibleC(global::System.Windows.Forms.DataGridViewColumn c)
			{
				return IsBandVisible(c);
			}

			internal int GetColumnDisplayIndexB(global::System.Windows.Forms.DataGridViewColumn c)
			{
				return GetColumnDisplayIndexObject(c);
			}

			/// <summary>
			/// Returns the row's Height as stored on the DataGridViewRow.
			/// </summary>
			internal int GetRowHeight(global::System.Windows.Forms.DataGridViewRow c)
			{
				return GetRowHeightObject(c);
			}

			/// <summary>
			/// Returns the column's Width as stored on the DataGridViewColumn.
			/// </summary>
			internal int GetColumnWidth(global::System.Windows.Forms.DataGridViewColumn c)
			{
				return GetColumnWidthObject(c);
			}

			/// <summary>
			/// Casts to DataGridViewBand, the shared base of columns and rows, so it accepts either
			/// kind of grid band.
			/// </summary>
			internal static bool IsBandVisible(object c)
			{
				return ((global::System.Windows.Forms.DataGridViewBand)c).Visible;
			}

			internal static object GetColumnNameObject(object c)
			{
				return ((global::System.Windows.Forms.DataGridViewColumn)c).Name;
			}

			internal static object GetToolItemName(object c)
			{
				return ((global::System.Windows.Forms.ToolStripItem)c).Name;
			}

			/// <summary>
			/// Fetches a string from Resources2.StringTable by its numeric key and returns it typed
			/// as object.
			/// </summary>
			internal static object ToKeyObject(int c)
			{
				return global::Resources2.StringTable.GetString(c);
			}

			/// <summary>
			/// Both arguments are cast to string, so passing any other type throws
			/// InvalidCastException, and a null first argument throws NullReferenceException.
			/// </summary>
			internal static bool StringStartsWith(object c, object e)
			{
				return ((string)c).StartsWith((string)e);
			}

			internal static int GetColumnDisplayIndexObject(object c)
			{
				return ((global::System.Windows.Forms.DataGridViewColumn)c).DisplayIndex;
			}

			internal static bool IsToolItemVisible(object c)
			{
				return ((global::System.Windows.Forms.ToolStripItem)c).Visible;
			}

			internal static bool IsToolItemEnabled(object c)
			{
				return ((global::System.Windows.Forms.ToolStripItem)c).Enabled;
			}

			/// <summary>
			/// Returns the item's ImageIndex; IsMenuItemActive compares it with 0.
			/// </summary>
			internal static int GetToolItemImageIndex(object c)
			{
				return ((global::System.Windows.Forms.ToolStripItem)c).ImageIndex;
			}

			internal static object GetTreeItemObject(object c)
			{
				return ((global::MarkupModels.UserRecord)c).ePyP4c7LkB();
			}

			/// <summary>
			/// Result decides whether ApplyToEligibleItem goes on to call ProcessEligibleItem.
			/// </summary>
			internal static bool IsEligibleItem(object c)
			{
				return ((global::CommentModel.Comment2)c).kVEReObuch();
			}

			internal static void ProcessEligibleItem(object c)
			{
				((global::CommentModel.Comment2)c).iY6RYaTyDB();
			}

			internal static int GetRowHeightObject(object c)
			{
				return ((global::System.Windows.Forms.DataGridViewRow)c).Height;
			}

			internal static int GetColumnWidthObject(object c)
			{
				return ((global::System.Windows.Forms.DataGridViewColumn)c).Width;
			}
		}

		/// <summary>
		/// Holds one menu item so that a column test can compare against it while taking only the
		/// column as its argument.
		/// </summary>
		private sealed class MenuColumnMatcher
		{
			/// <summary>
			/// Must be set before MatchesColumnMenuName runs; if it is null, reading Name after the
			/// cast throws NullReferenceException.
			/// </summary>
			public global::System.Windows.Forms.ToolStripMenuItem menuItem;

			internal bool MatchesColumnMenuName(global::System.Windows.Forms.DataGridViewColumn c)
			{
				// Compares the column's Name with the held menu item's Name, so a column matches
				// only the item that has exactly the same name.
				return StringEquals(GetColumnNameObject(c), GetToolItemNameObject(menuItem));
			}

			internal static object GetColumnNameObject(object c)
			{
				return ((global::System.Windows.Forms.DataGridViewColumn)c).Name;
			}

			internal static object GetToolItemNameObject(object c)
			{
				return ((global::System.Windows.Forms.ToolStripItem)c).Name;
			}

			internal static bool StringEquals(object c, object e)
			{
				// string.Equals(string) is an ordinal, case-sensitive comparison, so names that
				// differ only in letter case do not match; a null first argument throws
				// NullReferenceException.
				return ((string)c).Equals((string)e);
			}
		}

		private sealed partial class LoginContext
		{
			/// <summary>
			/// Passed unchanged to ConnectServer as the server argument by ReloadDataModel.
			/// </summary>
			public string serverAddress;

			/// <summary>
			/// Passed unchanged to ConnectServer with serverAddress on each reload.
			/// </summary>
			public string currentToken;

			/// <summary>
			/// Calls ConnectServer with the configured mDataModel, the stored address and token,
			/// and false, so both fields must be set before this runs.
			/// </summary>
			internal void ReloadDataModel()
			{
				ConnectServer(global::App.Configuration.AppConfiguration.mDataModel, serverAddress, currentToken, false);
			}
		}
	}
}
