/*
 * Builds the right-click menu for the issues currently selected in the tile view or the grid, and
 * attaches the same MenuContext to every item as its click handler. A first pass walks the
 * selection once and does two things. It records each issue's favorite colors and indices into
 * context.eventData, and it works out an IssueActionFlags value for that issue from its publish
 * state, its link, its status and its allowed operations. A second pass adds a menu item only when
 * every selected issue's flags allow it, with separators between the groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using IconResources;
using IssueActions;

namespace BCF_Manager
{
    public partial class DlgMain
    {
        private ContextMenuStrip BuildContextMenu(int index)
        {
            // One MenuContext serves as the handler object for all items, so the per-issue data
            // gathered below travels with it to whichever item is clicked.
            MenuContext context = new MenuContext();
            context.Owner = this;
            ContextMenuStrip menu = new ContextMenuStrip();
            List<IssueActionFlags> actions = new List<IssueActionFlags>();
            context.eventData = new ViewEvents.RightClickEventData();

            // The three selection lists are read by the same loop index i, so they must list the
            // same issues in the same order and be at least as long as the issue count.
            List<uint> issueIndices = AppConfiguration._isTileView ? GetSelectedIssueIndices() : GetSelectedGridIssueIndices();
            List<int> rowIndices = AppConfiguration._isTileView ? GetSelectedTileIndices() : GetSelectedRowIndices();
            List<IssueModel.Issue> issues = GetSelectedIssues(true);
            bool anyVisible = AnyVisibleProject(issues);
            SetContextMenuOption(menu, true);
            bool singleSelection = GetEntryListCount(issues) == 1;
            bool red = true;
            bool yellow = true;
            bool green = true;
            context.eventData.ItemData = new List<IssueRecords.ListItem>();

            for (int i = 0; i < GetEntryListCount(issues); i++)
            {
                // Favorite slots 0, 1 and 2 are read into red, yellow and green. After the loop
                // these variables hold the last issue's values, and that is what later picks the
                // favorite icons.
                red = IsFavorite(issues[i], 0u);
                yellow = IsFavorite(issues[i], 1u);
                green = IsFavorite(issues[i], 2u);
                // The All flags are combined with AND and the None flags with AND NOT, so an issue
                // can only clear them. Once any issue is not red, AllRed stays false for the rest
                // of the selection.
                SetAllRed(context.eventData, GetAllRed(context.eventData) & red);
                SetAllYellow(context.eventData, GetAllYellow(context.eventData) & yellow);
                SetAllGreen(context.eventData, GetAllGreen(context.eventData) & green);
                SetNoneRed(context.eventData, GetNoneRed(context.eventData) && !red);
                SetNoneYellow(context.eventData, GetNoneYellow(context.eventData) && !yellow);
                SetNoneGreen(context.eventData, GetNoneGreen(context.eventData) && !green);

                // Each ListItem keeps the issue with its issue index, row index and its own
                // favorite colors, so the handlers can act on every selected issue separately.
                IssueRecords.ListItem listItem = new IssueRecords.ListItem();
                SetListItemIssue(listItem, issues[i]);
                SetListItemIssueIndex(listItem, issueIndices[i]);
                SetListItemRowIndex(listItem, rowIndices[i]);
                SetListItemRed(listItem, red);
                SetListItemYellow(listItem, yellow);
                SetListItemGreen(listItem, green);
                context.eventData.ItemData.Add(listItem);

                IssueActionFlags flags = default(IssueActionFlags);
                bool hasPublishProblem = publishIssueProblems.ContainsKey((string)GetIssueGuid(issues[i]));
                bool canViewInBc = false;
                IssueModel.Issue issue = issues[i];
                // ValidateIssueLink signals failure only by throwing. Any exception from it, of
                // whatever type, disables View in BC for this issue.
                try
                {
                    ValidateIssueLink(issue);
                    canViewInBc = true;
                }
                catch (Exception)
                {
                    canViewInBc = false;
                }

                // Publish is offered only when the issue has changes to publish, no publish problem
                // is recorded for the issue's GUID, and the issue is not already set to publish.
                if (IsIssueMarkedForPublish(issue) && !hasPublishProblem && !IsIssuePublished(issue))
                {
                    flags.AllowPublish = true;
                }

                // The other publish actions read the same state: an issue already set to publish
                // can be put on hold or published now, one with a recorded publish problem can be
                // published over the server's version or discarded and reloaded (the two choices
                // of the publish-conflict dialog), and one with nothing to publish can be reloaded.
                if (IsIssuePublished(issue) && !hasPublishProblem)
                {
                    flags.PutOnHold = true;
                    flags.PublishNow = true;
                }

                if (hasPublishProblem)
                {
                    flags.OverwritePublish = true;
                    flags.DiscardReload = true;
                }

                if (!IsIssueMarkedForPublish(issue))
                {
                    flags.Reload = true;
                }

                if (canViewInBc)
                {
                    flags.ViewInBc = true;
                }

                // Status changes are offered only when the issue allows the change-status
                // operation, and each one also needs the target status to be allowed. Status 0 can
                // go to 1 or 2, status 1 can go to 2 or back to 0, and status 2 can go back to 0.
                uint status = GetIssueStatus(issue);
                bool canApprove = ContainsItemFilter(issue, IssueOperationCatalog.IssueOperation.operationIssueActionApprove)
                    || ContainsItemFilter(issue, IssueOperationCatalog.IssueOperation.operationIssueActionDisapprove);

                if (ContainsItemFilter(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeStatus))
                {
                    if (status == 0u && ContainsStatusFilter(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeStatus, 1u))
                    {
                        flags.Resolve = true;
                    }
                    if (status == 0u && ContainsStatusFilter(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeStatus, 2u))
                    {
                        flags.ResolveClose = true;
                    }
                    if (status == 1u && ContainsStatusFilter(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeStatus, 2u))
                    {
                        flags.Close = true;
                    }
                    // Going from status 1 back to 0 also needs the web-service parameters to be
                    // enabled. It is withheld whenever approve or disapprove is available for the
                    // issue.
                    if (status == 1u && ContainsStatusFilter(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeStatus, 0u)
                        && AppConfiguration.mWS_Params.IsEnabled && !canApprove)
                    {
                        flags.Reactivate = true;
                    }
                    if (status == 2u && ContainsStatusFilter(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeStatus, 0u))
                    {
                        flags.Reopen = true;
                    }
                }

                if (canApprove)
                {
                    if (ContainsItemFilter(issue, IssueOperationCatalog.IssueOperation.operationIssueActionApprove))
                    {
                        flags.Approve = true;
                    }
                    if (ContainsItemFilter(issue, IssueOperationCatalog.IssueOperation.operationIssueActionDisapprove))
                    {
                        flags.Reject = true;
                    }
                }

                // This check reads the open project's allowed operations rather than the issue's
                // own, so it gives the same answer for every issue in the loop.
                if (HasOperation(GetAllowedOperations(GetOpenProject(AppConfiguration.mDataModel)), IssueOperationCatalog.IssueOperation.operationIssueCreateFavoritesSet))
                {
                    flags.Favorites = true;
                }

                // A read-only issue replaces everything computed above with a value that allows
                // only View in BC. In a multi-selection, a single read-only issue therefore
                // removes every other action from the menu.
                if (IsIssueReadOnly(issue))
                {
                    IssueActionFlags readOnlyFlags = default(IssueActionFlags);
                    readOnlyFlags.ViewInBc = true;
                    flags = readOnlyFlags;
                }

                actions.Add(flags);
            }

            // The local helpers capture menu, so every item they build is appended in call order.
            // Menu order is therefore the order of the if blocks below.
            void AddItem(ToolStripItem toolStripItem)
            {
                AddToolStripItem(GetToolStripItems(menu), toolStripItem);
            }

            void AddMenuItem(object textKey, int iconId, EventHandler onClick)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem((string)GetLocalizedText(textKey));
                SetItemEnabled(menuItem, true);
                // A negative icon id means no image; the status and approval items pass -1.
                if (iconId >= 0)
                {
                    SetItemImage(menuItem, IconHelper.LoadBitmap((string)GetRowValue(iconId)));
                    SetItemImageScaling(menuItem, ToolStripItemImageScaling.None);
                }
                AddClickHandler(menuItem, onClick);
                AddItem(menuItem);
            }

            // The label is the reset text when every selected issue already has that color,
            // otherwise the set text. The icon follows isFavorite, which is the last issue's value
            // for that color.
            void AddFavoriteItem(bool allSet, object resetKey, object setKey, bool isFavorite, int setIconId, int unsetIconId, EventHandler onClick)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                SetToolStripItemText(menuItem, GetLocalizedText(allSet ? resetKey : setKey));
                SetItemEnabled(menuItem, true);
                SetItemImage(menuItem, IconHelper.LoadBitmap((string)(isFavorite ? GetRowValue(setIconId) : GetRowValue(unsetIconId))));
                SetItemImageScaling(menuItem, ToolStripItemImageScaling.None);
                AddClickHandler(menuItem, onClick);
                AddItem(menuItem);
            }

            // Edit depends only on AnyVisibleProject and not on the per-issue flags.
            if (!anyVisible)
            {
                AddMenuItem(AppConfiguration.GUI_EDIT, 20526, context.OnEditClick);
            }

            // Each action below is offered only if all selected issues allow it. If nothing is
            // selected, actions is empty and All returns true for every flag, so every branch that
            // does not also need singleSelection adds its item.
            if (actions.All(f => f.OverwritePublish))
            {
                AddMenuItem(AppConfiguration.GUI_MENU_OVERWRITE_PUBLISH, 21826, context.OnOverwritePublishClick);
            }

            if (actions.All(f => f.PutOnHold))
            {
                AddMenuItem(AppConfiguration.GUI_MENU_PUT_ON_HOLD, 21618, context.OnPutOnHoldClick);
            }

            if (actions.All(f => f.AllowPublish))
            {
                AddMenuItem(AppConfiguration.GUI_MENU_ALLOW_PUBLISH, 21550, context.OnAllowPublishClick);
            }

            // This separator comes before the Publish now / Discard and reload group and appears
            // only if at least one of those two items follows.
            if (actions.All(f => f.PublishNow) || actions.All(f => f.DiscardReload))
            {
                AddItem(new ToolStripSeparator());
            }

            if (actions.All(f => f.PublishNow))
            {
                AddMenuItem(AppConfiguration.GUI_MENU_PUBLISH_NOW, 21826, context.OnPublishNowClick);
            }

            if (actions.All(f => f.DiscardReload))
            {
                AddMenuItem(AppConfiguration.GUI_MENU_DISCARD_RELOAD, 21860, context.OnDiscardReloadClick);
            }

            if (actions.All(f => f.Reload))
            {
                AddMenuItem(AppConfiguration.GUI_MENU_RELOAD, 21860, context.OnReloadClick);
            }

            // View in BC needs exactly one selected issue, even when all of them could be viewed.
            if (actions.All(f => f.ViewInBc) & singleSelection)
            {
                // The separator appears under the same condition that added the Edit item.
                if (!anyVisible)
                {
                    AddItem(new ToolStripSeparator());
                }
                AddMenuItem(AppConfiguration.GUI_VIEW_IN_BC, 21886, context.OnViewInBcClick);
            }

            // This separator needs a single selection, but the status, approval and favorite items
            // below do not. A multi-selection can show them with no separator in front.
            if (singleSelection
                && (actions.All(f => f.Resolve)
                    || actions.All(f => f.ResolveClose)
                    || actions.All(f => f.Close)
                    || actions.All(f => f.Reactivate)
                    || actions.All(f => f.Reopen)
                    || actions.All(f => f.Approve)
                    || actions.All(f => f.Reject)
                    || actions.All(f => f.Favorites)))
            {
                AddItem(new ToolStripSeparator());
            }

            if (actions.All(f => f.Resolve))
            {
                AddMenuItem(AppConfiguration.GUI_RESOLVE, -1, context.OnResolveClick);
            }

            if (actions.All(f => f.ResolveClose))
            {
                AddMenuItem(AppConfiguration.GUI_RESOLVE_CLOSE, -1, context.OnResolveCloseClick);
            }

            if (actions.All(f => f.Close))
            {
                AddMenuItem(AppConfiguration.GUI_CLOSE, -1, context.OnCloseClick);
            }

            if (actions.All(f => f.Reactivate))
            {
                AddMenuItem(AppConfiguration.GUI_REACTIVATE, -1, context.OnReactivateClick);
            }

            if (actions.All(f => f.Reopen))
            {
                AddMenuItem(AppConfiguration.GUI_REOPEN, -1, context.OnReopenClick);
            }

            // This separator between the status items and the approval/favorite items appears when
            // any status item except Reopen was added. For Reopen, it also needs at least one
            // approval or favorite item to follow it.
            if (actions.All(f => f.Resolve)
                || actions.All(f => f.ResolveClose)
                || actions.All(f => f.Close)
                || actions.All(f => f.Reactivate)
                || (actions.All(f => f.Reopen)
                    && (actions.All(f => f.Approve) || actions.All(f => f.Reject) || actions.All(f => f.Favorites))))
            {
                AddItem(new ToolStripSeparator());
            }

            if (actions.All(f => f.Approve))
            {
                AddMenuItem(AppConfiguration.GUI_APPROVE, -1, context.OnApproveClick);
            }

            if (actions.All(f => f.Reject))
            {
                AddMenuItem(AppConfiguration.GUI_REJECT, -1, context.OnRejectClick);
            }

            // This separator divides Approve/Reject from the favorite items, so it needs at least
            // one item on each side.
            if ((actions.All(f => f.Approve) || actions.All(f => f.Reject)) && actions.All(f => f.Favorites))
            {
                AddItem(new ToolStripSeparator());
            }

            if (actions.All(f => f.Favorites))
            {
                // The three favorite items share one handler pattern. Each uses its own All flag
                // for the label and its own icon pair, chosen by the color value left from the
                // last issue in the loop.
                AddFavoriteItem(GetAllRed(context.eventData), AppConfiguration.GUI_MENU_RESET_RED_FAVORITE, AppConfiguration.GUI_MENU_SET_RED_FAVORITE, red, 21916, 21038, context.OnRedFavoriteClick);
                AddFavoriteItem(GetAllYellow(context.eventData), AppConfiguration.GUI_MENU_RESET_YELLOW_FAVORITE, AppConfiguration.GUI_MENU_SET_YELLOW_FAVORITE, yellow, 21960, 21064, context.OnYellowFavoriteClick);
                AddFavoriteItem(GetAllGreen(context.eventData), AppConfiguration.GUI_MENU_RESET_GREEN_FAVORITE, AppConfiguration.GUI_MENU_SET_GREEN_FAVORITE, green, 22004, 21090, context.OnGreenFavoriteClick);
            }

            return menu;
        }
    }
}
