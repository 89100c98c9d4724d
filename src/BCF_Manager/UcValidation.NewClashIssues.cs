/*
 * Gathers the clash results the user picked and turns them into issues in the active project. When
 * dgvAllTests is visible, the selection is the checked clash tests in that grid; otherwise it is
 * the flagged rows of _dataTable. Both methods below apply this same rule. CollectNewClashIssues
 * runs as a count: it rebuilds clashGuidList, records GUIDs that already have an issue group in
 * ClashIssueHelper.existingClashIssues, and returns how many are new. ImportClashResults walks the
 * same selection, hands each result to ImportClashResult, and wraps the work in progress phases
 * and view state setup and teardown.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using PRIVIVEX;
using System;
using System.Data;
using System.Windows.Forms;
using App.Configuration;
using DataTable = System.Data.DataTable;
using ComboBox = System.Windows.Forms.ComboBox;
using BCF_Manager.Navisworks.Utils;
using IssueLookup;

namespace BCF_Manager
{
    public partial class UcValidation : UserControl
    {
		/// <summary>
		/// Returns the level unchanged when it is null or empty, lacks the separator, or starts
		/// with it. Otherwise it fills the localized NW_LEVEL_GRID template with the part after the
		/// separator first and the part before it second.
		/// </summary>
		private string FormatLevelLabel(string level)
		{
			string levelLabel = level;
			if (string.IsNullOrEmpty(level))
				return levelLabel;

			int separatorIndex = level.IndexOf(LookupById(18466));
			// The +3 starts the trailing part three characters after the separator's first
			// character.
			if (separatorIndex > 0)
				levelLabel = PRIVIVEX.Localization.GetText(AppConfiguration.NW_LEVEL_GRID, new object[] { level.Substring(separatorIndex + 3), level.Substring(0, separatorIndex) });

			return levelLabel;
		}

		/// <summary>
		/// Returns how many selected clash GUIDs GetIssueGroupByGuid reports as notFound; any other
		/// result leaves the count unchanged.
		/// </summary>
		private int CollectNewClashIssues()
		{
			int refreshedIssues = 0;
            // Cleared first so GUIDs from an earlier call do not leak into this count or into
            // UpdateExistingIssueIds.
            clashGuidList.Clear();
			if (dgvAllTests.Visible)
			{
				foreach (DataGridViewRow dgvRow in dgvAllTests.Rows)
				{
					DataGridViewCheckBoxCell cellCheck = dgvRow.Cells["ID_importCheckbox"] as DataGridViewCheckBoxCell;
					if (cellCheck.Value == cellCheck.TrueValue)
					{
						ClashTest clashTest = dgvRow.Tag as ClashTest;
						if (clashTest != null)
							foreach (var item in clashTest.Children)
							{
								// A group adds its members' GUIDs and then, after this block, its
								// own GUID too, so a group with three members adds four entries.
								if (item.IsGroup)
								{
									foreach (var result in (item as ClashResultGroup).Children)
									{
                                        clashGuidList.Add(result.Guid.ToString());
                                    }
								}
                                clashGuidList.Add(item.Guid.ToString());
                            }
					}
				}
			}
			else
			{
				foreach (DataRow row in _dataTable.Rows)
				{
					// Rows are skipped when ClashStatus is 0 or ClashResult is not a bool true;
					// ImportClashResults applies the same filter to the same table.
					if ((int)row["ClashStatus"] == 0)
						continue;
					object obj = row["ClashResult"];
					if (obj.GetType() != typeof(bool))
						continue;
					if ((bool)obj == false)
						continue;

					// The clash itself is read from the cell that FillResultRow stores it in.
					SavedItem clashResult = (SavedItem)row[LookupById(18234)];
                    clashGuidList.Add(clashResult.Guid.ToString());
				}
			}

			// Runs before the lookups below, which read the project's issue groups.
			_activeProject.UpdateExistingIssueIds(clashGuidList);

            foreach (string s in clashGuidList)
            {
                uint id = 0;
				var groupStatus = _activeProject.GetIssueGroupByGuid(s, ref id);

                if (groupStatus == FindResult.notFound)
                {
                    refreshedIssues++;
                }
                else if (groupStatus == FindResult.findResultFound)
                {
                    // existingClashIssues is not cleared here and Add throws on a duplicate key,
                    // so the first id recorded for a GUID is kept.
                    if (!ClashIssueHelper.existingClashIssues.ContainsKey(s))
                    {
                        ClashIssueHelper.existingClashIssues.Add(s, id);
                    }
                }
            }
            return refreshedIssues;
        }

		/// <summary>
		/// Returns the number of imported issues, which each ImportClashResult call updates through
		/// the ref imported argument.
		/// </summary>
		private uint ImportClashResults(BcfModel.DataModel project, ref ImportIssueProperties importProperties, uint i, ref uint imageIdCounter, ref double progress)
        {
			uint imported = 0;
			double currentDelta;

			AppConfiguration.optimizeViewpoint = true;
			AppConfiguration.tooLargeViewpoints = 0;

			// The first phase claims 0.05 of the whole run, passed as a share of what remains:
			// with progress at 0.4 that is 0.05 / 0.6, about 0.083, and progress then becomes
			// 0.45.
			currentDelta = 0.05;
			BeginSubProgress(AppConfiguration.progress, currentDelta / (1 - progress), GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_SAVE_CURRENT_VIEW));
			progress += currentDelta;
			AppConfiguration.progress.Value = 1;
			UpdateMultipleViewpoints();
			ForwardIssuesStartEvent(this, EventArgs.Empty);

			// The field _importIssueProperties, not the importProperties argument, chooses host or
			// local view handling; the teardown after the import tests the same flag.
			if (_importIssueProperties.useSavedViewpoints)
			{
				ResetHostState();
			}
			else
			{
				ResetLocalState();
				FinishRunStep();
			}
			EndSubProgress(AppConfiguration.progress);

			// The second phase takes everything left, so its share works out to 1.
			currentDelta = 1 - progress;
			BeginSubProgress(AppConfiguration.progress, currentDelta / (1 - progress), GetLocalizedText(AppConfiguration.NW_TEXT_PROGRESS_BEGIN_CREATE_CLASH_ISSUES));
			progress = 1;

           try
            {
                if (dgvAllTests.Visible)
                {
                    foreach (DataGridViewRow dgvRow in dgvAllTests.Rows)
                    {
                        if (AppConfiguration.progress.userCanceled)
                            break;

                        if (dgvRow.Visible)
                        {
                            DataGridViewCheckBoxCell cellCheck = dgvRow.Cells["ID_importCheckbox"] as DataGridViewCheckBoxCell;
                            if (cellCheck.Value == cellCheck.TrueValue)
                            {
                                ClashTest clashTest = dgvRow.Tag as ClashTest;
                                if (clashTest != null)
                                {
                                    string testName = dgvRow.Cells["ID_testName"].Value.ToString();
                                    int status = (int)dgvRow.Cells["ID_testStatusInt"].Value;
                                    // Numbering restarts at 1 for each test.
                                    int currentClashNumber = 1;

                                    foreach (var item in clashTest.Children)
                                    {
                                        if (AppConfiguration.progress.userCanceled)
                                            break;

                                        if (item.IsGroup)
                                        {
											var clashResultGroup = item as ClashResultGroup;
											// In header-only mode a non-empty group is imported
											// once as the group item, with false as the last
											// argument, and the number then skips ahead by its
											// member count. An empty group is neither imported nor
											// counted.
											if (_groupHeadersOnly)
											{
												if (clashResultGroup.Children.Count > 0)
													ImportClashResult(item, project, i, ref imageIdCounter, ref imported, ref importProperties, testName, status, ref currentClashNumber, false);

												currentClashNumber += clashResultGroup.Children.Count;
											}
											else
											{												
												foreach (var result in clashResultGroup.Children)
                                                {
                                                    // Cancellation is checked at every loop level
                                                    // because a break leaves only the innermost loop.
                                                    if (AppConfiguration.progress.userCanceled)
                                                        break;

													ImportClashResult(result, project, i, ref imageIdCounter, ref imported, ref importProperties, testName, status, ref currentClashNumber, true);
												}
											}
                                        }
                                        else
                                        {
											ImportClashResult(item, project, i, ref imageIdCounter, ref imported, ref importProperties, testName, status, ref currentClashNumber, true);
										}
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    string project_name = cmbClashProjects.Text;
                    var selClashProject = (ProjectComboItem)cmbClashProjects.SelectedItem;

                    if (selClashProject != null)
                    {
                        // In this path the combo's project name and index take the place of the
                        // test name and status.
                        int selIndex = selClashProject.Index;

						foreach (DataRow row in _dataTable.Rows)
                        {
                            if (AppConfiguration.progress.userCanceled)
                                break;

                            int clashStatus = (int)row["ClashStatus"];
                            // The starting number is read from the row's Status column.
                            int currentClashNumber = (int)row["Status"];
                            if (clashStatus == 0)
                                continue;
                            object obj = row["ClashResult"];
                            if (obj.GetType() != typeof(bool))
                                continue;
                            if ((bool)obj == false)
                                continue;

                            SavedItem clashResult = (SavedItem)row[LookupById(18234)];

							ImportClashResult(clashResult, project, i, ref imageIdCounter, ref imported, ref importProperties, project_name, selIndex, ref currentClashNumber, true);

						}
					}
				}
            }
            catch (Exception ex)
            {
                // An exception ends the import loops but not the method; the view teardown below
                // still runs and the count so far is returned.
                ClearCachedState(ex);
            }
            finally
            {
                AppConfiguration.progress.Value = 1;
            }

			if (_importIssueProperties.useSavedViewpoints)
			{
				CommitHostChanges();
			}
			else
			{
				ReloadHostState();
				ClearViewState();
			}

			ForwardIssuesEndEvent(this, EventArgs.Empty);
			// Reset here after being set true at the start.
			AppConfiguration.optimizeViewpoint = false;
            return imported;
        }
    }
}
