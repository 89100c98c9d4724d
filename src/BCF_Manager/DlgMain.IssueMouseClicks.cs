/*
 * Handles mouse input on the issues grid. A mouse-down on an existing row sets _listCellClicked. A
 * cell click outside the header row, made while issues are not loading, may open a context menu on
 * right click when the configuration enables it. The click then sets the saved scroll row and
 * _listCellClicked only while IssuePanelClicked runs.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Plugins;
using COMAPI = Autodesk.Navisworks.Api.Interop.ComApi;
using COMBridge = Autodesk.Navisworks.Api.ComApi.ComApiBridge;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Application = Autodesk.Navisworks.Api.Application;
using Document = Autodesk.Navisworks.Api.Document;
using View = Autodesk.Navisworks.Api.View;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using App.Configuration;

namespace BCF_Manager
{
public partial class DlgMain : System.Windows.Forms.UserControl
{
[MethodImpl(MethodImplOptions.NoInlining)]
private void HandleIssuesMouseDown(object c, System.Windows.Forms.MouseEventArgs e)
{
			var hitTest = dgvIssues.HitTest(e.X, e.Y);
			// A hit only counts when it lands on an existing row of dgvIssues, so a point
			// outside the grid rows is ignored.
			if (hitTest.RowIndex > -1 && hitTest.RowIndex < dgvIssues.Rows.Count)
			{
				// Nothing here clears the flag; HandleIssueCellMouseClick sets it back to false
				// after raising IssuePanelClicked.
				_listCellClicked = true;
			}
}

[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleIssueCellMouseClick(object c, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
		{
			try
			{
				if (e.RowIndex != -1 && !bIssuesLoading)
				{
					if (e.Button == System.Windows.Forms.MouseButtons.Right)
					{
						if (AppConfiguration.mWS_Params.IsEnabled)
						{
							var cellDisplayRectangle = dgvIssues.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
							// e.Location is relative to the cell, so the cell's origin is added. A
							// cell at (100,40) clicked at (5,7) gives grid point (105,47) before
							// conversion to screen coordinates.
							var location = cellDisplayRectangle.Location;
							location.X += e.Location.X;
							location.Y += e.Location.Y;
							var position = dgvIssues.PointToScreen(location);
							var alreadySelected = dgvIssues.Rows[e.RowIndex].Selected;
							// The selection becomes just the clicked row only when that row is
							// unselected and Shift is held, or no Shift or Control is held.
							// Otherwise the current selection is kept for the menu.
							if (Control.ModifierKeys.HasFlag(Keys.Shift) && !alreadySelected || (!Control.ModifierKeys.HasFlag(Keys.Shift) && !Control.ModifierKeys.HasFlag(Keys.Control) && !alreadySelected))
							{
								// Indices are copied first because deselecting rows changes
								// SelectedRows during the loop.
								List<int> l = new List<int>();
								for (int i = 0; i < dgvIssues.SelectedRows.Count; ++i)
								{
									l.Add(dgvIssues.SelectedRows[i].Index);
								}

								foreach (var j in l)
								{
									dgvIssues.Rows[j].Selected = false;
								}

								dgvIssues.Rows[e.RowIndex].Selected = true;
							}

							BuildContextMenu(e.RowIndex).Show(position);
						}
					}

					_firstDisplayedScrollingRowIndex = dgvIssues.FirstDisplayedScrollingRowIndex;
					_listCellClicked = true;
					if (IssuePanelClicked != null)
					{
						IssuePanelClicked(c, e);
					}

					// Both values are reset so they hold only while event handlers run.
					_listCellClicked = false;
					_firstDisplayedScrollingRowIndex = -1;
				}
			}
			catch (Exception caughtException)
			{
				ExceptionHandling.NotifyUser(caughtException);
			}
}
}
}
