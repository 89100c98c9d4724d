/*
 * Reads the current selection from either the issue grid or the tile list and turns it into row,
 * tile or issue indices, then uses those indices and the open project to set the Enabled and
 * Visible state of the issue and viewpoint toolbar buttons. When the tile list reports no selected
 * indices, the tile and issue helpers fall back to the inclusive range held in _virtualStartIndex
 * and _virtualEndIndex, guarded by _hasVirtualSelection. Tile positions become issue indices
 * through _dictItemIndexToIssueIndex. AppConfiguration._isTileView decides which view feeds the
 * selection. Most button updaters catch exceptions and either log them or disable the affected
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
	public partial class DlgMain : UserControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int GetFirstSelectedRowIndex()
		{
			// -1 is the "nothing selected" result, returned when the grid has no rows or no
			// selected rows.
			int result = -1;
			if (dgvIssues.Rows.Count > 0 && dgvIssues.SelectedRows.Count > 0)
			{
				result = dgvIssues.SelectedRows[0].Index;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<int> GetSelectedRowIndices()
		{
			List<int> list = new List<int>();
			if (dgvIssues.Rows.Count > 0 && dgvIssues.SelectedRows.Count > 0)
			{
				foreach (DataGridViewRow selectedRow in dgvIssues.SelectedRows)
				{
					list.Add(selectedRow.Index);
				}
				return list;
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int GetIssueTileCount()
		{
			int result = lvIssueTiles.SelectedIndices.Count;
			if (result == 0 && _hasVirtualSelection)
			{
				// The virtual range is inclusive, so start 3 and end 7 counts 5 tiles; it is used
				// only when the list reports zero selected indices.
				result = _virtualEndIndex - _virtualStartIndex + 1;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<int> GetSelectedTileIndices()
		{
			List<int> list = new List<int>();
			if (lvIssueTiles.SelectedIndices.Count > 0)
			{
				foreach (int selectedIndex in lvIssueTiles.SelectedIndices)
				{
					list.Add(selectedIndex);
				}
			}
			else if (_hasVirtualSelection)
			{
				// Same inclusive range as GetIssueTileCount, so the count and this list stay the
				// same length.
				for (int i = _virtualStartIndex; i <= _virtualEndIndex; i++)
				{
					list.Add(i);
				}
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private uint GetFirstSelectedIssueIndex2()
		{
			// uint.MaxValue means no tile is selected; otherwise the issue index comes from the
			// item's Tag, which must be an IssueImageEntry or the cast throws.
			uint result = uint.MaxValue;
			if (lvIssueTiles.SelectedIndices.Count > 0)
			{
				int selectedIndex = lvIssueTiles.SelectedIndices[0];
				result = ((IssueImageEntry)lvIssueTiles.Items[selectedIndex].Tag).IssueIndex;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<uint> GetSelectedIssueIndices()
		{
			List<uint> list = new List<uint>();
			if (lvIssueTiles.SelectedIndices.Count > 0)
			{
				foreach (int selectedIndex in lvIssueTiles.SelectedIndices)
				{
					// List positions are mapped to issue indices through the dictionary; a
					// position with no entry throws instead of being skipped.
					list.Add(_dictItemIndexToIssueIndex[selectedIndex]);
				}
			}
			else if (_hasVirtualSelection)
			{
				for (int i = _virtualStartIndex; i <= _virtualEndIndex; i++)
				{
					list.Add(_dictItemIndexToIssueIndex[i]);
				}
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<uint> GetAllIssueIndices()
		{
			List<uint> list = new List<uint>();
			// Every item position from 0 to Count-1 is expected to have a dictionary entry.
			for (int i = 0; i < lvIssueTiles.Items.Count; i++)
			{
				list.Add(_dictItemIndexToIssueIndex[i]);
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetUnzipPath()
		{
			return AppConfiguration.sUnzipPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetUnzipFolderPath()
		{
			string text = GetUnzipPath();
			// A null or empty unzip path is returned unchanged; otherwise the string read through
			// GetRowValue is appended as a subfolder.
			if (!string.IsNullOrEmpty(text))
			{
				text = Path.Combine(text, (string)GetRowValue(16964));
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyDataModelItem(IssueModel.Issue c)
		{
			if (c != null)
			{
				TryProcessItem(c);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CanOpenModel(BcfModel.DataModel c)
		{
			bool result = false;
			try
			{
				// Any exception below makes the result true. With IsEnabled off, any nonzero issue
				// count is enough; otherwise at least one entry must pass IsEntryFlagged. Zero
				// issues always gives false.
				uint num = GetProjectIssueCount(c);
				if (!AppConfiguration.mWS_Params.IsEnabled && num > 0u)
				{
					result = true;
				}
				else
				{
					for (uint i = 0u; i < num; i++)
					{
						if (IsEntryFlagged(GetEntryAt(c, i)))
						{
							result = true;
							break;
						}
					}
				}
			}
			catch (Exception)
			{
				result = true;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool HasUnresolvedIssues(BcfModel.DataModel c)
		{
			bool result = false;
			try
			{
				// Stops at the first entry that IsEntryMarked accepts; an exception while scanning
				// also yields true.
				uint num = GetProjectIssueCount(c);
				uint num2 = 0u;
				while (num2 < num)
				{
					object entry = GetEntryAt(c, num2);
					if (IsEntryMarked(entry))
					{
						result = true;
						break;
					}
					num2++;
				}
			}
			catch (Exception)
			{
				result = true;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsSingleItemSelected()
		{
			// In tile view the count includes a virtual range, so a one-tile virtual selection
			// counts as a single item.
			return (AppConfiguration._isTileView ? (GetIssueTileCount() == 1) : (GetSelectedGridRowCount() == 1));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateViewpointButtons(uint actualIssueIndex)
		{
			ClearCachedData(tsViewpointManagement);
			try
			{
				IssueModel.Issue issue = (IssueModel.Issue)GetEntryAt(GetOpenProject(AppConfiguration.mDataModel), actualIssueIndex);
				uint currentViewpointIndex = GetSelectedCommentIndex(ucIssueDetails);
				bool flag = false;
				bool canMakeDefault = false;
				// uint.MaxValue means no comment is selected, so the flag is read from the issue
				// and Make Default stays hidden; with a comment selected the flag comes from that
				// comment and Make Default can show.
				if (currentViewpointIndex == uint.MaxValue)
				{
					flag = TestStoredFlag(issue);
				}
				else
				{
					flag = TestCommentFlag(GetCommentAt(issue, currentViewpointIndex));
					canMakeDefault = true;
				}
				tsButton_VPLargeView.Visible = flag;
				tsButton_VPLargeView.Enabled = flag;
				tsButton_VPViewpointInfo.Visible = flag;
				tsButton_VPViewpointInfo.Enabled = flag;
				tsButton_VPMakeDefault.Visible = canMakeDefault & flag;
				tsButton_VPMakeDefault.Enabled = canMakeDefault & flag;
				// Zoom To is always enabled here, but it is visible only when the flag is set.
				tsSplitButton_VPZoomTo.Enabled = true;
				tsSplitButton_VPZoomTo.Visible = flag;
			}
			catch (Exception ex)
			{
				LogMessage(ex);
			}
			// Runs after the try block, so the edit controls are refreshed even when the issue
			// lookup fails.
			UpdateViewpointCommandState();
			RefreshView(tsViewpointManagement);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisableViewpointButtons()
		{
			ClearCachedData(tsViewpointManagement);
			tsButton_VPLargeView.Enabled = false;
			tsButton_VPViewpointInfo.Enabled = false;
			tsButton_VPMakeDefault.Enabled = false;
			tsSplitButton_VPZoomTo.Enabled = false;
			tsButton_VPLargeView.Visible = false;
			tsButton_VPViewpointInfo.Visible = false;
			tsButton_VPMakeDefault.Visible = false;
			tsSplitButton_VPZoomTo.Visible = false;
			RefreshView(tsViewpointManagement);
			UpdateViewpointCommandState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateViewpointCommandState()
		{
			bool canEditImage = false;
			// Editing needs exactly one selected item, a selected comment and the comments section
			// active; the non-short-circuit & evaluates every operand.
			bool isEditable = IsSingleItemSelected() & !(GetSelectedCommentIndex(ucIssueDetails) == uint.MaxValue) & mActiveSection == IssueSection.CommentsSection;
			if (isEditable)
			{
				try
				{
					uint commentIndex = GetSelectedCommentIndex(ucIssueDetails);
					CommentModel.Comment2 comment = (CommentModel.Comment2)GetCommentAt(GetIssueAt(_issueDataIssueIndex), commentIndex);
					MarkupModels.UserRecord author = (MarkupModels.UserRecord)GetDurationValue(comment);
					// Narrows further to comments whose author id matches the value taken from the
					// data model and that contain the edit operation; a null author passes null to
					// AreEqual.
					isEditable &= AreEqual(author?.GetId(), GetWrappedValue(AppConfiguration.mDataModel)) & ContainsEntry(comment, IssueOperationCatalog.IssueOperation.operationCommentActionEdit);
					if (comment != null && comment.HasViewpoint)
					{
						AttachmentLibrary.Viewpoint2 viewpoint = (AttachmentLibrary.Viewpoint2)GetPayloadValue(comment);
						object item = null;
						if (viewpoint != null && viewpoint.HasImage())
						{
							item = GetCurrentItem(viewpoint);
						}
						Media2.ByteBuffer buffer = (Media2.ByteBuffer)item;
						// No image buffer means no image editing; a loaded buffer allows it; an
						// unloaded one allows it only if CanLoad reports true.
						if (buffer == null)
						{
							canEditImage = false;
						}
						else if (buffer.IsLoaded())
						{
							canEditImage = true;
						}
						else
						{
							canEditImage = buffer.CanLoad();
						}
					}
				}
				catch (Exception ex)
				{
					// On failure the edit controls are hidden as well as disabled.
					LogMessage(ex);
					isEditable = false;
				}
			}
			tsSplitButton_VPCaptureViewpoint.Visible = isEditable;
			tsButton_VPEditImage.Visible = isEditable;
			// Capture Viewpoint depends only on isEditable, while Edit Image and Delete also need
			// an editable image.
			tsButton_VPEditImage.Enabled = isEditable & canEditImage;
			tsButton_VPDelete.Visible = isEditable;
			tsButton_VPDelete.Enabled = isEditable & canEditImage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetEditIssueEnabled(bool enable)
		{
			tsButton_EditIssue.Enabled = enable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplySelectedIssues()
		{
			try
			{
				// Tile view takes the tile selection, including a virtual range; any failure
				// disables all issue buttons.
				UpdateIssueButtons((BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel), GetSelectedIssueIndices());
			}
			catch (Exception)
			{
				DisableIssueButtons();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyAllIssues()
		{
			try
			{
				UpdateIssueButtons((BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel), GetSelectedGridIssueIndices());
			}
			catch (Exception)
			{
				DisableIssueButtons();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisableIssueButtons()
		{
			tsButton_AddIssue.Enabled = false;
			tsButton_ImportIssues.Enabled = false;
			tsButton_EditIssue.Enabled = false;
			tsButton_DeleteIssue.Enabled = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshIssueView()
		{
			// Grid view reads indices from the grid, and tile view reads them from the tile
			// selection.
			if (!AppConfiguration._isTileView)
			{
				ApplyAllIssues();
			}
			else
			{
				ApplySelectedIssues();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateIssueButtons(BcfModel.DataModel c, List<uint> selectedIndices)
		{
			try
			{
				// Import follows the same project permission as Add.
				tsButton_AddIssue.Enabled = c.IsOperationPermittedByConfig(IssueOperationCatalog.IssueOperation.operationProjectCreateIssue);
				tsButton_ImportIssues.Enabled = tsButton_AddIssue.Enabled;
				bool flag = false;
				bool flag2 = false;
				// Edit needs a non-empty selection, and Delete also needs every selected issue to
				// pass IsIssuePreserved. For example, with three issues selected and one not
				// preserved, Edit is on and Delete is off. If AnyVisibleIssueId is true, both are
				// turned off, and an empty selection leaves both off.
				if (selectedIndices.Count > 0)
				{
					flag = true;
					flag2 = true;
					foreach (uint item in selectedIndices)
					{
						if (!c.IsIssuePreserved(item))
						{
							flag2 = false;
							break;
						}
					}
					if (AnyVisibleIssueId(selectedIndices))
					{
						flag = false;
						flag2 = false;
					}
					tsButton_EditIssue.Enabled = flag;
				}
				else
				{
					tsButton_EditIssue.Enabled = flag;
				}
				tsButton_DeleteIssue.Enabled = flag2;
			}
			catch (Exception)
			{
				// Any exception, such as c being null, disables all four issue buttons, including
				// Add and Import.
				DisableIssueButtons();
			}
		}
	}
}
