using App.Configuration;
using Autodesk.Navisworks.Api;
using IconResources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BCF_Manager
{
	/// <summary>
	/// User control which implements the main manager dialog
	/// </summary>
	public partial class DlgMain : System.Windows.Forms.UserControl
	{
		#region Recent projects

		/// <summary>
		/// Puts the project on top of the recent project list and removes its older entries
		/// </summary>
		private void PushRecentProject(AppConfiguration.CurrentProjectEntry saved_project)
        {
            // A project without a GUID cannot be matched for duplicates, so it is never stored in
            // the recent list.
            if (saved_project.sProjectGuid == null)
                return;

            // Clears the stored session id or refresh token when no current one is found for this
            // service and user, so the entry keeps no stale credential.
            if (saved_project.bIsBcfApiService)
            {
                if (string.IsNullOrEmpty(FindSessionId(saved_project.sService, saved_project.sUsername)))
                    saved_project.sSessionId = string.Empty;
            }
            else if (string.IsNullOrEmpty(FindRefreshToken(saved_project.sService, saved_project.sUsername)))
            {
                saved_project.sRefreshToken = string.Empty;
            }

            AppConfiguration.MRUs_Project.Insert(0, saved_project);

            // Starts at 1 so the entry just inserted at 0 is kept; the scan drops every older copy
            // with the same project GUID and service, so the list holds each project once.
            int i = 1;
            while (i < AppConfiguration.MRUs_Project.Count)
            {
                //Remove the older entries of the same project on the same server
                if (AppConfiguration.MRUs_Project[i].sProjectGuid == saved_project.sProjectGuid
                    && AppConfiguration.MRUs_Project[i].sService == saved_project.sService)
                {
                    AppConfiguration.MRUs_Project.RemoveAt(i);
                    // Does not advance i after RemoveAt, because the next entry has shifted into
                    // slot i and would otherwise be skipped.
                    continue;
                }

                i += 1;
			}
            //Verify if the maximum of server is reach 
            //to delete the last servers
            while (AppConfiguration.MRUs_Project.Count > AppConfiguration.MAX_MRU_PROJECT)
                AppConfiguration.MRUs_Project.RemoveAt(AppConfiguration.MRUs_Project.Count - 1);

            // Runs after the list is trimmed to MAX_MRU_PROJECT, so the cache is cleared once for
            // the final list.
            ClearCache();

        } //end PushRecentProject

        /// <summary>
        /// Moves the project at the given position to the top of the recent project list
        /// </summary>
        private void PromoteRecentProject(int index)
        {
            // Index 0 is already on top and a negative index has no entry, so both leave the list
            // unchanged.
            if (index <= 0)
                return;

            // Read before the insert; after Insert(0, ...) the old entry sits at index + 1 and is
            // removed by the duplicate scan below.
            AppConfiguration.CurrentProjectEntry project = AppConfiguration.MRUs_Project[index];
            AppConfiguration.MRUs_Project.Insert(0, project);

            int i = 1;
            while (i < AppConfiguration.MRUs_Project.Count)
            {
                //Remove the older entries of the same project on the same server
                if (AppConfiguration.MRUs_Project[i].sProjectGuid == project.sProjectGuid
                    && AppConfiguration.MRUs_Project[i].sService == project.sService)
                {
                    AppConfiguration.MRUs_Project.RemoveAt(i);
                    continue;
                }

                i++;

            } //end while AppConfiguration.MRUs_Project

            //Verify if the maximum of server is reach 
            //to delete the last servers
            while (AppConfiguration.MRUs_Project.Count > AppConfiguration.MAX_MRU_PROJECT)
                AppConfiguration.MRUs_Project.RemoveAt(AppConfiguration.MRUs_Project.Count - 1);

            ClearCache();

        } //end PromoteRecentProject

        /// <summary>
        /// Display all saved projects in the ToolStripSplitButton_Connect server list
        /// </summary>
        private void RebuildRecentProjectsMenu()
        {
            ToolStripItem oMenuSeparator;
            ToolStripMenuItem oMenuClear;
            int i;

            // Remove all the other server
            tsSplitButton_Connect.DropDownItems.Clear();

            // Add servers items
            for (i = 0; i < AppConfiguration.MRUs_Project.Count && i < AppConfiguration.MAX_MRU_PROJECT; i++)
            {
                ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem();
                // The tag is the list position, so a click maps back to MRUs_Project by index; the
                // list must not change order between rebuilding the menu and handling the click.
                item.Tag = i;
                string sProjectName = AppConfiguration.MRUs_Project[i].sService;
				StripBimCollabUrl(ref sProjectName);
                item.Text = sProjectName + AppConfiguration.PROJECT_SEP + AppConfiguration.MRUs_Project[i].sProjectName;
                this.tsSplitButton_Connect.DropDownItems.Add(item);
            }

            // With no recent projects the menu stays empty, with no separator and no clear item.
            if (this.tsSplitButton_Connect.DropDownItems.Count <= 0)
                return;

            // create seperator
            oMenuSeparator = new ToolStripSeparator();
            this.tsSplitButton_Connect.DropDownItems.Add(oMenuSeparator);
            
            // add Clear Recent Server List (MRU) menu item
            oMenuClear = new ToolStripMenuItem();
            oMenuClear.Text = (string)GetLocalizedText(AppConfiguration.GUI_CLEAR_MENU);
            // Tagged with the count after the separator is added, so its index is higher than
            // every project item's. With 3 projects the tag is 4.
            oMenuClear.Tag = this.tsSplitButton_Connect.DropDownItems.Count;
            oMenuClear.Image = IconHelper.LoadBitmap((string)GetRowValue(20712));
            this.tsSplitButton_Connect.DropDownItems.Add(oMenuClear);

        } //end RebuildRecentProjectsMenu 

        /// <summary>
        /// Returns the server and project name of each recent project
        /// </summary>
        private List<string> GetRecentProjectLabels()
        {
            List<string> oServerList = new List<string>();

            for (int i = 0; i < AppConfiguration.MRUs_Project.Count; i++)
            {
                string sProjectValue = AppConfiguration.MRUs_Project[i].sService;
				StripBimCollabUrl(ref sProjectValue);
                sProjectValue = sProjectValue + AppConfiguration.PROJECT_SEP + AppConfiguration.MRUs_Project[i].sProjectName;
                oServerList.Add(sProjectValue);
            }

			return oServerList;

        } //end GetRecentProjectLabels

        /// <summary>
        /// Clears the recent project list and rebuilds its menu
        /// </summary>
        private void UpdateRecentProjectsMenu()
        {
            AppConfiguration.MRUs_Project.Clear();
            ClearCache();
            RebuildRecentProjectsMenu();

        } //end UpdateRecentProjectsMenu

		/// <summary>
		/// Copies the filter settings onto the matching recent project and moves it to the top
		/// </summary>
		private void ApplyProjectFilters(AppConfiguration.CurrentProjectEntry saved)
		{
			bool bUpdated = false;

			for (int i = 0; i < AppConfiguration.MRUs_Project.Count; i++)
			{
				AppConfiguration.CurrentProjectEntry project = AppConfiguration.MRUs_Project[i];
				if (project.sProjectGuid != saved.sProjectGuid) continue;
				if (project.sService != saved.sService) continue;
				project.iCustom2FilterIndex = saved.iCustom2FilterIndex;
				project.iCustom1FilterIndex = saved.iCustom1FilterIndex;
				project.iTypeFilterIndex = saved.iTypeFilterIndex;
				project.iMilestoneFilterIndex = saved.iMilestoneFilterIndex;
				project.iLabelFilterIndex = saved.iLabelFilterIndex;
				project.iAreaFilterIndex = saved.iAreaFilterIndex;
				project.bShowClosed = saved.bShowClosed;
				project.bShowToApprove = saved.bShowToApprove;
				project.bHideInvisibleForAll = saved.bHideInvisibleForAll;
				// Moves the entry to the top while the loop keeps going. The loop then moves to i
				// + 1, so the entry that was at i - 1, now at i, is not checked again. Each match
				// found is promoted in turn.
				AppConfiguration.MRUs_Project.RemoveAt(i);
				AppConfiguration.MRUs_Project.Insert(0, project);
				bUpdated = true;
			}

			// The cache is cleared only when some entry matched, so a project that is not in the
			// list leaves the cache untouched.
			if (bUpdated)
				ClearCache();

		} //end ApplyProjectFilters

		/// <summary>
		/// Returns the non-empty entries of the recent list
		/// </summary>
		private List<string> GetValidMruList()
		{
			List<string> oRegisteredAuthors = new List<string>();

			for (int i = 0; i < AppConfiguration.MruList.Count; i++)
			{
				if (string.IsNullOrEmpty(AppConfiguration.MruList[i])) continue;
				// Concatenating with string.Empty yields a string, so the result holds no null
				// entries.
				oRegisteredAuthors.Add(string.Empty + AppConfiguration.MruList[i]);
			}
				
			return oRegisteredAuthors;

		} //end GetValidMruList

		/// <summary>
		/// Clears the recent list and rebuilds its menu
		/// </summary>
		private void SaveMruList()
		{
			AppConfiguration.MruList.Clear();
			ClearCache();
			BuildMruMenu();

		} //end SaveMruList

		/// <summary>
		/// Removes the BIMcollab URL from the end of the given text
		/// </summary>
		private void StripBimCollabUrl(ref string sValue)
		{
			string sUrl = AppConfiguration.BIMCOLLAB_URL;
			int iLength = sValue.Length;
			int iUrlLength = sUrl.Length;

			// The length check needs the text to be strictly longer than the URL, so text equal to
			// the URL is kept whole. For example, "xyz" followed by the URL becomes "xyz".
			if (iLength > iUrlLength && sValue.Substring(iLength - iUrlLength, iUrlLength) == sUrl)
				sValue = sValue.Substring(0, iLength - iUrlLength);

		} //end StripBimCollabUrl
        #endregion

        #region Private
        #region Events

        /// <summary>
        /// This method is called when the connect button is clicked
        /// </summary>
        private void OnConnectButtonClicked(object sender, EventArgs e)
        {
            CreateIssue();

        } //end OnConnectButtonClicked

        /// <summary>
        /// This method is called when the user enters text in the text box to filter the viewpoints displayed
        /// </summary>
        private void OnFilterTextKeyDown(object sender, KeyEventArgs e)
        {
            Keys keyCode;

            // Filtering on Enter press
            keyCode = e.KeyCode;
            // Only Return triggers filtering. Other keys only edit the text box, so typing does
            // not reload the list.
            switch (keyCode)
            {
                case Keys.Return:
                    TrackEvent(GetIssueFilterCategory(), GetSearchEvent());
                    ApplyDisplayFilter(tsTextBox_DisplayFilter.Text);
                    break;
            } //end swith

        } // end OnFilterTextKeyDown

        /// <summary>
        /// Filters the displayed issues on the given text
        /// </summary>
        private void ApplyDisplayFilter(string sFilter) {
			// Sets the wait cursor before reloading. The reset at the end is not in a finally
			// block, so an exception here leaves the wait cursor and the filter update begun.
			this.Cursor = Cursors.WaitCursor;
			BeginFilterUpdate(true);
			FilterText = sFilter;
			// Empty text leaves bFilterOnText false, so the reload shows the list without a text
			// filter.
			if (!string.IsNullOrEmpty(sFilter))
				bFilterOnText = true;

			GetSelectedIssueIndex();
			LoadFilteredIssues();
			RefreshIssueView3();
			EnsureItemVisible(0);
			SelectIssue(0u);
			RefreshIssueView(true);
			SelectIssue(true);

			// Focus goes back to the filter box only when it is shown, so the user can keep typing
			// after Enter.
			if (tsTextBox_DisplayFilter.Visible)
				tsTextBox_DisplayFilter.Focus();

			// The text flag is cleared after the reload and before EndFilterUpdate, so it applies
			// only to this one reload.
			bFilterOnText = false;
			EndFilterUpdate();
			this.Cursor = Cursors.Default;
		} //end ApplyDisplayFilter

		/// <summary>
		/// Shows the settings dialog
		/// </summary>
		private void OnDlgMainLoad(object sender, System.EventArgs e)
        {
            TrackEvent(GetSettingsCategory(), GetShowSettingsDialogEvent());
            new ProjectSettingsUi.SettingsForm().ShowDialog();
            // Runs after the modal dialog closes, so any settings changed there are read back in.
            ReloadSettings();

        } //end OnDlgMainLoad     

        #endregion
        #endregion
    }
}
