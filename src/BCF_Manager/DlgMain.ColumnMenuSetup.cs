/*
 * Fills the publish and favorites cells of an issue grid row, picks an issue's name and number
 * with a fallback, maps column names to BCF field ids, and builds the image list and context menu
 * for choosing grid columns. InitializeToolStripImages puts a default image and then a drawn
 * overlay bitmap into ilToolStripImages. BuildIssueColumnContextMenu attaches that list to the
 * menu and gives the reset item image index 1, so the list must already be filled for that index
 * to show the overlay. BuildIssueColumnContextMenu also stores the names of the grid columns that
 * are visible when it runs. RunIssueWorkflow runs three column steps on one model in a fixed
 * order.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;
using FieldIds;
using IconResources;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        /// <summary>
        /// Sets the favorites cell, then sets the to-publish cell through a chain of checks where
        /// the first match wins. An issue not marked gets null. A marked issue that cannot be
        /// published gets one icon. A publishable issue with an entry in publishIssueProblems gets
        /// another icon. Every other publishable issue gets one of two icons, chosen by
        /// mWS_Params.IsEnabled. Because of this order, an issue that cannot be published never
        /// shows the problem icon, even if it has a recorded problem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetIssueRowPublishState(IssueModel.Issue issue, DataRow row)
        {
            Image image;
            string issueGuid;
            if (AppConfiguration.mWS_Params.IsEnabled)
            {
                // When mWS_Params.IsEnabled is false, the favorites cell is not written and keeps
                // whatever value it had.
                image = (Image)GetFavoriteImage(issue, false);
                SetRowValue(row, AppConfiguration.ISSUE_COLUMNNAME_FAVORITES, image);
            }

            if (!IsIssueMarkedForPublish(issue))
            {
                // The cell is set to null explicitly rather than skipped, so an icon written
                // earlier to this row is cleared.
                SetRowValue(row, AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH,
                    null);
                return;
            }

            if (!CanPublishIssue(issue))
            {
                SetRowValue(row, AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH,
                    IconHelper.LoadBitmap((string)GetRowValue(21618)));
                return;
            }

            // publishIssueProblems is keyed by the issue's guid string, so a problem entry is
            // found only under that exact string.
            issueGuid = (string)GetIssueGuid(issue);
            if (publishIssueProblems.ContainsKey(issueGuid))
            {
                // A recorded problem takes precedence over the mWS_Params.IsEnabled choice below.
                SetRowValue(row, AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH,
                    IconHelper.LoadBitmap((string)GetRowValue(20774)));
            }
            else if (AppConfiguration.mWS_Params.IsEnabled)
                SetRowValue(row, AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH,
                    IconHelper.LoadBitmap((string)GetRowValue(21550)));
            else
                SetRowValue(row, AppConfiguration.ISSUE_COLUMNNAME_TOPUBLISH,
                    IconHelper.LoadBitmap((string)GetRowValue(21594)));
        }

        /// <summary>
        /// Writes both ref arguments. The primary number and name are kept unless the number is 0.
        /// In that case both are overwritten by the fallback pair, so the name and number always
        /// come from the same source. For example, a primary id of 0 with name "A" yields the
        /// fallback id and fallback name. The fallback id is not checked and may itself be 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadIssueIdentity(IssueModel.Issue issue, ref string name, ref ulong id)
        {
            id = GetPrimaryIdentityNumber(issue);
            name = (string)GetPrimaryIdentityName(issue);
            if (id != 0)
                return;

            id = GetFallbackIdentityNumber(issue);
            name = (string)GetFallbackIdentityName(issue);
        }

        /// <summary>
        /// A column name missing from issueColumnToBCFieldMap yields FieldId.fieldIdUnknown instead
        /// of throwing, so callers must test for that value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private FieldId GetBcFieldForColumn(string columnName)
        {
            FieldId fieldId;
            if (!issueColumnToBCFieldMap.TryGetValue(columnName,
                out fieldId))
                return FieldId.fieldIdUnknown;
            return fieldId;
        }

        /// <summary>
        /// The list is sized to a square of the tool strip icon size before any images are added,
        /// so both images share those dimensions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeToolStripImages()
        {
            int iconSize;
            Bitmap bitmap;
            Graphics graphics;
            iconSize = GetToolStripIconSize();
            SetImageListSize(ilToolStripImages, new Size(iconSize, iconSize));

            // The default image is added first and the overlay bitmap second. Starting from an
            // empty list, they land at indexes 0 and 1, which is the index the reset menu item
            // uses.
            AddImage(GetImageCollection(ilToolStripImages), GetDefaultToolStripImage());
            // The overlay is drawn stretched to the full iconSize square, so it fills the bitmap
            // whatever its own size. The Graphics object is disposed by the using block before the
            // bitmap is added.
            bitmap = new Bitmap(iconSize, iconSize);
            using (graphics = Graphics.FromImage(bitmap))
                DrawImage(graphics, GetOverlayImage(), 0, 0, iconSize, iconSize);
            AddImage(GetImageCollection(ilToolStripImages), bitmap);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildIssueColumnContextMenu()
        {
            int iconSize;

            // ToArray evaluates the query at once, so the stored names reflect visibility at this
            // moment, in grid column order. Later visibility changes do not alter them.
            mIssueGridColumnsDefaultVisible =
                (from col in ((DataGridViewColumnCollection)GetGridColumns(dgvIssues)).OfType<DataGridViewColumn>()
                 where col.Visible
                 select col.Name).ToArray();

            iconSize = GetToolStripIconSize();
            SetImageScalingSize(ctxIssueGridColumnSelect, new System.Drawing.Size(iconSize, iconSize));
            SetToolStripImageList(ctxIssueGridColumnSelect, ilToolStripImages);
            // Index 1 refers to the second image in ilToolStripImages.
            SetToolStripItemImageIndex(tsMenuItem_ColumnContextReset, 1);

            // Each item's Name is set to the same column-name constant that is used for the grid
            // column, and its Text comes from the localized label lookup.
            tsMenu_IssueModifiedOn = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueModifiedOn, AppConfiguration.ISSUE_COLUMNNAME_MODIFIEDON);
            SetToolStripItemText(tsMenu_IssueModifiedOn, GetLocalizedText(AppConfiguration.GUI_COLUMN_MODIFIED));

            tsMenu_IssueAssignedTo = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueAssignedTo, AppConfiguration.ISSUE_COLUMNNAME_ASSIGNEDTO);
            SetToolStripItemText(tsMenu_IssueAssignedTo, GetLocalizedText(AppConfiguration.GUI_COLUMN_ASSIGNED));

            tsMenu_IssueStatus = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueStatus, AppConfiguration.ISSUE_COLUMNNAME_STATUS);
            SetToolStripItemText(tsMenu_IssueStatus, GetLocalizedText(AppConfiguration.GUI_COLUMN_STATUS));

            tsMenu_IssueAuthor = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueAuthor, AppConfiguration.ISSUE_COLUMNNAME_AUTHOR);
            SetToolStripItemText(tsMenu_IssueAuthor, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_CREATOR));

            tsMenu_IssueFavorites = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueFavorites, AppConfiguration.ISSUE_COLUMNNAME_FAVORITES);
            SetToolStripItemText(tsMenu_IssueFavorites, GetLocalizedText(AppConfiguration.GUI_COLUMN_FAVORITES));

            tsMenu_IssueArea = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueArea, AppConfiguration.ISSUE_COLUMNNAME_AREA);
            SetToolStripItemText(tsMenu_IssueArea, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_AREA));

            tsMenu_IssueType = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueType, AppConfiguration.ISSUE_COLUMNNAME_TYPE);
            SetToolStripItemText(tsMenu_IssueType, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_TYPE));

            tsMenu_IssueLabels = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueLabels, AppConfiguration.ISSUE_COLUMNNAME_LABELS);
            SetToolStripItemText(tsMenu_IssueLabels, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_LABEL));

            tsMenu_IssueMilestone = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueMilestone, AppConfiguration.ISSUE_COLUMNNAME_MILESTONE);
            SetToolStripItemText(tsMenu_IssueMilestone, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_MILESTONE));

            tsMenu_IssueDeadline = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueDeadline, AppConfiguration.ISSUE_COLUMNNAME_DEADLINE);
            SetToolStripItemText(tsMenu_IssueDeadline, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_DEADLINE));

            tsMenu_IssuePriority = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssuePriority, AppConfiguration.ISSUE_COLUMNNAME_PRIORITY);
            SetToolStripItemText(tsMenu_IssuePriority, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_PRIORITY));

            tsMenu_IssueVisibleFor = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueVisibleFor, AppConfiguration.ISSUE_COLUMNNAME_VISIBLEFOR);
            SetToolStripItemText(tsMenu_IssueVisibleFor, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_VISIBILITY));

            tsMenu_IssueApproval = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueApproval, AppConfiguration.ISSUE_COLUMNNAME_APPROVAL);
            SetToolStripItemText(tsMenu_IssueApproval, GetLocalizedText(AppConfiguration.GUI_LBL_ISSUE_APPROVAL));

            tsMenu_IssueCustomSelect1 = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueCustomSelect1, AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT1);
            SetToolStripItemText(tsMenu_IssueCustomSelect1, GetLocalizedText(AppConfiguration.GUI_LBL_CUSTOM_ONE));

            tsMenu_IssueCustomSelect2 = new System.Windows.Forms.ToolStripMenuItem();
            SetToolStripItemName(tsMenu_IssueCustomSelect2, AppConfiguration.ISSUE_COLUMNNAME_CUSTOMSELECT2);
            SetToolStripItemText(tsMenu_IssueCustomSelect2, GetLocalizedText(AppConfiguration.GUI_LBL_CUSTOM_TWO));

            SetToolStripItemText(tsMenuItem_ColumnContextReset, GetLocalizedText(AppConfiguration.GUI_ISSUE_COLUMN_MENU_RESETITEM));
            SetToolStripItemText(tsMenuItem_ColumnContextResize, GetLocalizedText(AppConfiguration.GUI_ISSUE_COLUMN_MENU_RESIZECOLUMNS));

            // The item collection is cleared before being refilled, so calling this method again
            // replaces the items instead of appending duplicates. The eight entries appear in the
            // array's order, with the separator placed before the reset and resize items.
            ClearToolStripItems(GetToolStripItems(ctxIssueGridColumnSelect));
            AddToolStripItems(GetToolStripItems(ctxIssueGridColumnSelect),
                new ToolStripItem[8]
                {
                    tsMenu_IssueModifiedOn,
                    tsMenu_IssueAssignedTo,
                    tsMenu_IssueStatus,
                    tsMenu_IssueAuthor,
                    tsMenu_IssueFavorites,
                    tsSeparator_ColumnContextBottom,
                    tsMenuItem_ColumnContextReset,
                    tsMenuItem_ColumnContextResize
                });
        }

        /// <summary>
        /// Applies the column menu, then restores the saved column state, then updates the header
        /// texts, all for the same model and in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunIssueWorkflow(BcfModel.DataModel model)
        {
            ApplyIssueColumnMenu(model);
            RestoreColumnState(model);
            UpdateColumnHeaderTexts(model);
        }
    }
}
