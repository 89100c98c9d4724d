/*
 * Keeps the enabled state for editing, adding and deleting issues and raises a change event when
 * that state is set. Opening the filter menu checks whichever favorite set is configured (0 red, 1
 * yellow, 2 green), and each favorite click passes that same index to ToggleFavoritesSet.
 */
using System;
using System.Windows.Forms;
using App.Configuration;


namespace BCF_Manager
{
    public partial class DlgMain : System.Windows.Forms.UserControl
    {
        bool EditIssueEnabled
        {
            set
            {
                // Returning early on an unchanged value means listeners hear only real
                // transitions.
                if (editIssueEnabled == value)
                    return;
                editIssueEnabled = value;

                if (EditIssueEnabledChanged != null)
                    EditIssueEnabledChanged(this, new EnabledChangedArgs(editIssueEnabled));
            }
        }

        bool AddIssueEnabled
        {
            set
            {
                // Unlike the edit and delete setters, this one has no equality check, so every set
                // raises the event even when the value is unchanged.
                addIssueEnabled = value;
                if (AddIssueEnabledChanged != null)
                    AddIssueEnabledChanged(this, new EnabledChangedArgs(addIssueEnabled));
            }
        }

        bool DeleteIssueEnabled
        {
            set
            {
                if (deleteIssueEnabled == value)
                    return;
                deleteIssueEnabled = value;

                if (DeleteIssueEnabledChanged != null)
                    DeleteIssueEnabledChanged(this, new EnabledChangedArgs(deleteIssueEnabled));
            }
        }

        void OnFilterMenuOpening(object c, System.Windows.Forms.MouseEventArgs e)
        {
            tsMenuItemFilter.Checked = false;
            // An index outside 0 to 2 leaves all three favorites unchecked.
            tsMenuItemFavoritesRed.Checked = AppConfiguration.iFilterFavoriteIdx == 0;
            tsMenuItemFavoritesYellow.Checked = AppConfiguration.iFilterFavoriteIdx == 1;
            tsMenuItemFavoritesGreen.Checked = AppConfiguration.iFilterFavoriteIdx == 2;
        }

        void OnIssuePanelMouseDown(object c, System.Windows.Forms.MouseEventArgs e)
        {
        }

        void OnControlLoad(object c, System.EventArgs e)
        {
            ShowFilterDialog();
        }

        void OnViewStateChanged(object c, System.EventArgs e)
        {
            // Tracking runs before ResetFilters, so it records the category and selection as they
            // stood when the view changed.
            TrackEvent(GetIssueFilterCategory(), GetFilterSelection());
            ResetFilters();
        }

        void OnFavoriteRedClick(object c, System.EventArgs e)
        {
            ToggleFavoritesSet(0);
        }

        void OnFavoriteYellowClick(object c, System.EventArgs e)
        {
            ToggleFavoritesSet(1);
        }

        void OnFavoriteGreenClick(object c, System.EventArgs e)
        {
            ToggleFavoritesSet(2);
        }
    }
}
