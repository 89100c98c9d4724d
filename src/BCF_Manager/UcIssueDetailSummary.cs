/*
 * Shows one or more issues as a two-column, read-only grid that pairs a localized property label
 * with its value. Assigning Issues raises OnIssueChanged, which calls RefreshDetails, which calls
 * FillGridView. FillGridView reads every property from the first issue and compares the remaining
 * issues against it. Any property that does not match for all issues is shown as a grayed "varies"
 * text. Rows are reused while the first issue's project name stays the same, so the grid keeps its
 * layout when the selection changes within one project. Column widths are recalculated on fill, on
 * resize and on visibility change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PRIVIVEX;
using App.Configuration;
using FieldIds;
using IconResources;
using Interop.Wrappers.Users;
using Issue = IssueModel.Issue;
using DataModel = BcfModel.DataModel;
using UserRecord = MarkupModels.UserRecord;
using CustomSelectField = FieldValues.CustomSelectField;

namespace BCF_Manager
{
	/// <summary>
	/// Everything runs on the UI thread through WinForms events. Localize must run before
	/// FillGridView, because FillGridView sorts its rows with PropertyOrder, and Localize is what
	/// builds that list.
	/// </summary>
	public sealed class UcIssueDetailSummary : UserControl
	{
		#region Constants

		/// <summary>
		/// Key object for the IssueChanged delegate in the control's Events list. Each handler is
		/// stored and looked up by this object's identity.
		/// </summary>
		private static readonly object EVENT_ISSUECHANGED = new object();

		/// <summary>
		/// Grid column names. InitializeComponent assigns them as the Name of the two columns, so
		/// Columns[...] lookups by these strings find those columns.
		/// </summary>
		public static readonly string COLUMN_ISSUE_PROPERTY_NAME = "GUI_COLUMN_NR";
		public static readonly string COLUMN_ISSUE_PROPERTY_VALUE = "GUI_COLUMN_MODIFIED";
		/// <summary>
		/// Localized row labels, filled in by Localize. Each label is both the text of a row and
		/// its key in FillGridView's dictionaries, so rows are identified by label text.
		/// </summary>
		private string PROPERTY_ISSUE_NR = string.Empty;
		private string PROPERTY_ISSUE_MODIFIED = string.Empty;
		private string PROPERTY_ISSUE_TITLE = string.Empty;
		private string PROPERTY_ISSUE_DESCRIPTION = string.Empty;
		private string PROPERTY_ISSUE_STATUS = string.Empty;
		private string PROPERTY_ISSUE_ASSIGNED = string.Empty;
		private string PROPERTY_ISSUE_CREATOR = string.Empty;
		private string PROPERTY_ISSUE_AREA = string.Empty;
		private string PROPERTY_ISSUE_TYPE = string.Empty;
		private string PROPERTY_ISSUE_LABEL = string.Empty;
		private string PROPERTY_ISSUE_MILESTONE = string.Empty;
		private string PROPERTY_ISSUE_DEADLINE = string.Empty;
		private string PROPERTY_ISSUE_PRIORITY = string.Empty;
		private string PROPERTY_ISSUE_VISIBILITY = string.Empty;
		private string PROPERTY_ISSUE_APPROVAL = string.Empty;
		private string PROPERTY_ISSUE_CUSTOM_ONE = string.Empty;
		private string PROPERTY_ISSUE_CUSTOM_TWO = string.Empty;
		private string PROPERTY_ISSUE_CUSTOM_THREE = string.Empty;
		private string PROPERTY_ISSUE_CUSTOM_FOUR = string.Empty;

		/// <summary>
		/// Display order of the rows, built by Localize from the current labels. FillGridView sorts
		/// rows by their index in this list.
		/// </summary>
		private List<string> PropertyOrder;

		private const int TOOLTIP_LINE_WIDTH = 50;
		private const int MIN_HEADER_WIDTH = 50;

		#endregion

		#region Fields

		/// <summary>
		/// Name of the project whose rows are on screen, set at the end of a successful
		/// FillGridView. ClearGridView compares it with the incoming project to decide whether to
		/// reuse the rows or drop them.
		/// </summary>
		private string mPropertiesOfProject = string.Empty;

		/// <summary>
		/// Issues being summarized. When it is not null it holds no null elements, because the
		/// Issues setter enforces that.
		/// </summary>
		private IList<Issue> mIssues;

		private IContainer components;

		private DataGridView dgvIssueDetails;
		private DataGridViewTextBoxColumn issuePropertyName;
		private DataGridViewTextBoxColumn issuePropertyValue;

		#endregion

		#region	Constructors

		/// <summary>
		/// InitializeComponent has to run first, because SetupGui scales and configures the grid
		/// and columns that it creates.
		/// </summary>
		public UcIssueDetailSummary()
		{
			InitializeComponent();
			SetupGui();
		}

		#endregion

		internal IList<Issue> Issues
		{
			get { return mIssues; }
			set
			{
				// If the list contains even one null element, the whole list is replaced by null.
				// The grid is then cleared and nothing is shown, rather than failing partway
				// through the fill.
				mIssues = (value != null && value.Any(c => c == null)) ? null : value;
				OnIssueChanged();
			}
		}

		/// <summary>
		/// Stores handlers in the inherited Events list under EVENT_ISSUECHANGED. OnIssueChanged
		/// raises the event after the grid has been refreshed.
		/// </summary>
		public event EventHandler IssueChanged
		{
			add { Events.AddHandler(EVENT_ISSUECHANGED, value); }
			remove { Events.RemoveHandler(EVENT_ISSUECHANGED, value); }
		}

		#region	Public methods

		/// <summary>
		/// Looks up all row labels again in the current language and rebuilds PropertyOrder. Rows
		/// already in the grid keep their old label text until a fill replaces them.
		/// </summary>
		public void Localize()
		{
			// The two header texts are looked up with literal keys that match the column-name
			// constants.
			issuePropertyName.HeaderText = (string) Localization.GetText("GUI_COLUMN_NR");

			PROPERTY_ISSUE_NR = (string) Localization.GetText(AppConfiguration.GUI_COLUMN_NR);
			PROPERTY_ISSUE_MODIFIED = (string) Localization.GetText(AppConfiguration.GUI_COLUMN_MODIFIED);
			PROPERTY_ISSUE_TITLE = (string) Localization.GetText(AppConfiguration.GUI_COLUMN_TITLE);
			PROPERTY_ISSUE_CREATOR = (string) Localization.GetText(AppConfiguration.GUI_LBL_ISSUE_CREATOR);
			PROPERTY_ISSUE_ASSIGNED = (string) Localization.GetText(AppConfiguration.GUI_COLUMN_ASSIGNED);
			PROPERTY_ISSUE_DESCRIPTION = (string) Localization.GetText(AppConfiguration.GUI_LBL_ISSUE_DESCRIPTION);
			PROPERTY_ISSUE_AREA = (string) Localization.GetText(AppConfiguration.GUI_LBL_ISSUE_AREA);
			PROPERTY_ISSUE_TYPE = (string) Localization.GetText(AppConfiguration.GUI_LBL_ISSUE_TYPE);
			PROPERTY_ISSUE_LABEL = (string) Localization.GetText(AppConfiguration.GUI_LBL_ISSUE_LABEL);
			PROPERTY_ISSUE_MILESTONE = (string) Localization.GetText(AppConfiguration.GUI_LBL_ISSUE_MILESTONE);
			PROPERTY_ISSUE_DEADLINE = (string) Localization.GetText(AppConfiguration.GUI_LBL_ISSUE_DEADLINE);
			PROPERTY_ISSUE_PRIORITY = (string) Localization.GetText(AppConfiguration.GUI_LBL_ISSUE_PRIORITY);
			PROPERTY_ISSUE_VISIBILITY = (string) Localization.GetText(AppConfiguration.GUI_LBL_ISSUE_VISIBILITY);
			PROPERTY_ISSUE_APPROVAL = (string) Localization.GetText(AppConfiguration.GUI_LBL_ISSUE_APPROVAL);
			PROPERTY_ISSUE_STATUS = (string) Localization.GetText(AppConfiguration.GUI_COLUMN_STATUS);
			PROPERTY_ISSUE_CUSTOM_ONE = (string) Localization.GetText(AppConfiguration.GUI_LBL_CUSTOM_ONE);
			PROPERTY_ISSUE_CUSTOM_TWO = (string) Localization.GetText(AppConfiguration.GUI_LBL_CUSTOM_TWO);
			PROPERTY_ISSUE_CUSTOM_THREE = (string) Localization.GetText(AppConfiguration.GUI_LBL_CUSTOM_THREE);
			PROPERTY_ISSUE_CUSTOM_FOUR = (string) Localization.GetText(AppConfiguration.GUI_LBL_CUSTOM_FOUR);

			// The order of this list is the top-to-bottom row order in the grid. A dictionary key
			// that is missing from the list gets IndexOf -1 and sorts first.
			PropertyOrder = new List<string>
			{
				PROPERTY_ISSUE_NR,
				PROPERTY_ISSUE_MODIFIED,
				PROPERTY_ISSUE_TITLE,
				PROPERTY_ISSUE_DESCRIPTION,
				PROPERTY_ISSUE_STATUS,
				PROPERTY_ISSUE_ASSIGNED,
				PROPERTY_ISSUE_CREATOR,
				PROPERTY_ISSUE_AREA,
				PROPERTY_ISSUE_TYPE,
				PROPERTY_ISSUE_LABEL,
				PROPERTY_ISSUE_MILESTONE,
				PROPERTY_ISSUE_DEADLINE,
				PROPERTY_ISSUE_PRIORITY,
				PROPERTY_ISSUE_VISIBILITY,
				PROPERTY_ISSUE_APPROVAL,
				PROPERTY_ISSUE_CUSTOM_ONE,
				PROPERTY_ISSUE_CUSTOM_TWO,
				PROPERTY_ISSUE_CUSTOM_THREE,
				PROPERTY_ISSUE_CUSTOM_FOUR
			};

			issuePropertyValue.HeaderText = (string) Localization.GetText("GUI_COLUMN_MODIFIED");
		}

		/// <summary>
		/// ClearGridView always runs, so a null Issues list still leaves the grid blanked or
		/// emptied. FillGridView then clears the grid a second time itself.
		/// </summary>
		public void RefreshDetails()
		{
			ClearGridView();
			if (mIssues == null)
			{
				return;
			}

			FillGridView();
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// The grid is refreshed before listeners are notified, so handlers of IssueChanged see the
		/// new rows.
		/// </summary>
		private void OnIssueChanged()
		{
			RefreshDetails();

			// Handlers are read from Events on each raise, so handlers added or removed after
			// construction are honored.
			var handler = Events[EVENT_ISSUECHANGED] as EventHandler;
			handler?.Invoke(this, EventArgs.Empty);
		}

		private void UcIssueDetailSummary_VisibleChanged(object sender, EventArgs e)
		{
			ResizeColumns();
		}

		private void dgvIssueDetails_SizeChanged(object sender, EventArgs e)
		{
			ResizeColumns();
		}

		/// <summary>
		/// Cancels the exception the grid would otherwise throw for a data error, so bad cell
		/// values do not reach the user as exceptions.
		/// </summary>
		private void dgvDetails_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			e.ThrowException = false;
		}

		#endregion

		/// <summary>
		/// Applies DPI scaling and column settings, then calls Localize to fill the labels and
		/// PropertyOrder.
		/// </summary>
		private void SetupGui()
		{
			float scale = IconHelper.GetDpiScale();

			// The cast truncates the result. For example, the designer's row height of 18 at a
			// scale of 1.25 gives 22.5, which becomes 22.
			dgvIssueDetails.RowTemplate.Height = (int) (dgvIssueDetails.RowTemplate.Height * scale);
			dgvIssueDetails.ColumnHeadersHeight = (int) (dgvIssueDetails.ColumnHeadersHeight * scale);
			dgvIssueDetails.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
			dgvIssueDetails.AlternatingRowsDefaultCellStyle.BackColor = Color.WhiteSmoke;
			dgvIssueDetails.Columns[COLUMN_ISSUE_PROPERTY_NAME].ValueType = typeof(string);
			dgvIssueDetails.Columns[COLUMN_ISSUE_PROPERTY_VALUE].ValueType = typeof(string);
			// The value column is set to fill the remaining width. ResizeColumns also sets its
			// width explicitly.
			dgvIssueDetails.Columns[COLUMN_ISSUE_PROPERTY_VALUE].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			Localize();
		}

		/// <summary>
		/// Has two outcomes. If the project name of the first issue equals mPropertiesOfProject,
		/// ignoring case, the rows stay and only their values are blanked. Otherwise every row is
		/// removed.
		/// </summary>
		private void ClearGridView()
		{
			// With no issues, issueProject is empty, so it matches only while mPropertiesOfProject
			// is still empty. For example, after project "A" has been shown, setting Issues to
			// null removes all rows.
			Issue firstIssue = mIssues != null && mIssues.Count > 0 ? mIssues[0] : null;
			string issueProject = firstIssue != null
				? GetProjectName(GetProject(firstIssue))
				: string.Empty;

			if (issueProject.Equals(mPropertiesOfProject, StringComparison.CurrentCultureIgnoreCase))
			{
				foreach (DataGridViewRow row in dgvIssueDetails.Rows)
				{
					row.Cells[COLUMN_ISSUE_PROPERTY_VALUE].Value = string.Empty;
				}

				return;
			}

			// The current cell is cleared before the rows are removed.
			dgvIssueDetails.CurrentCell = null;
			dgvIssueDetails.Rows.Clear();
		}

		/// <summary>
		/// Upserts a row. It first looks for an existing row whose label matches, ignoring case,
		/// and adds a new row only when none is found. This is what lets ClearGridView's blanked
		/// rows be refilled in place.
		/// </summary>
		private DataGridViewRow AddRowToGridView(string property, string value)
		{
			DataGridViewRow row = null;

			// Calls ToString on each label cell, so every label cell must hold a non-null value.
			row = dgvIssueDetails.Rows.Cast<DataGridViewRow>().FirstOrDefault(c =>
				property.Equals(
					c.Cells[COLUMN_ISSUE_PROPERTY_NAME].Value.ToString(),
					StringComparison.CurrentCultureIgnoreCase));

			if (row == null)
			{
				// Rows.Add returns the index of the new row, and that index is used to fetch the
				// row itself.
				row = (DataGridViewRow) dgvIssueDetails.Rows[
					dgvIssueDetails.Rows.Add(new object[] {property, string.Empty})];
			}

			row.Cells[COLUMN_ISSUE_PROPERTY_VALUE].Value = value;

			// The two custom text rows and the description row can hold long text. They are
			// top-aligned and wrap their values, and AutoResizeRows in ResizeColumns then grows
			// these rows. The comparison is ordinal, against the current labels.
			if (property == PROPERTY_ISSUE_CUSTOM_FOUR || property == PROPERTY_ISSUE_CUSTOM_THREE ||
			    property == PROPERTY_ISSUE_DESCRIPTION)
			{
				row.Cells[COLUMN_ISSUE_PROPERTY_VALUE].Style.Alignment =
					DataGridViewContentAlignment.TopLeft;
				row.Cells[COLUMN_ISSUE_PROPERTY_NAME].Style.Alignment =
					DataGridViewContentAlignment.TopLeft;
				row.Cells[COLUMN_ISSUE_PROPERTY_VALUE].Style.WrapMode = DataGridViewTriState.True;
			}

			return row;
		}

		/// <summary>
		/// Result depends on the assignment. An assigned issue gives the user's name from
		/// GetUserName. If that name is blank, it falls back to GetUserValue for the same record.
		/// </summary>
		private string CreateAssignedValue(DataModel project, Issue issue)
		{
			// The unassigned text is the result when the issue is not assigned or when the lookup
			// throws. The exception is passed to ResetState and the method still returns a value.
			var value = (string) Localization.GetText(AppConfiguration.GUI_UNASSIGNED);
			try
			{
				if (IsAssigned(issue))
				{
					UserRecord user = GetProjectUser(project, GetAssigneeIndex(issue));
					value = GetUserName(user);

					if (string.IsNullOrWhiteSpace(value))
					{
						value = GetUserValue(user);
					}
				}
			}
			catch (Exception ex)
			{
				AppConfiguration.ResetState(ex);
			}

			return value;
		}

		/// <summary>
		/// Returns an empty string if the project lacks the labels field.
		/// </summary>
		private string CreateLabelsValue(DataModel project, Issue issue)
		{
			var value = string.Empty;

			if (!ProjectHasField(project, FieldId.fieldIdLabels))
			{
				return value;
			}

			// Joins the label names with a bare comma. For example, two labels named "A" and "B"
			// give "A,B", and zero labels give an empty string.
			value = string.Join(",", Enumerable.Range(0, (int) GetLabelCount(issue))
				.Select(iterator => GetLabelName(project, GetLabelIndex(issue, (uint) iterator))));

			return value;
		}

		/// <summary>
		/// Works like CreateLabelsValue, but resolves each approver through its UserProxy to a user
		/// name.
		/// </summary>
		private string CreateApproversValue(DataModel project, Issue issue)
		{
			if (!ProjectHasField(project, FieldId.fieldIdApprovers))
			{
				return string.Empty;
			}

			var value = string.Join(",", Enumerable.Range(0, (int) GetApproverCount(issue))
				.Select(iterator => GetUserName(GetUser(GetIssueUser(issue, (uint) iterator)))));

			return value;
		}

		/// <summary>
		/// Returns an empty string when GetIssueLength is zero. Otherwise it returns the first 10
		/// characters of GetIssueText.
		/// </summary>
		private string CreateDeadlineValue(DataModel project, Issue issue)
		{
			var value = string.Empty;

			if (GetIssueLength(issue) != 0u)
			{
				// Substring needs at least 10 characters. A shorter text throws
				// ArgumentOutOfRangeException, which FillGridView's catch turns into a call to
				// ResetState, ending that fill.
				value = GetIssueText(issue).Substring(0, 10);
			}

			return value;
		}

		/// <summary>
		/// Returns an empty string unless the project has the field and its select field reports
		/// options. The value is then the option text at the issue's stored index.
		/// </summary>
		private string CreateCustomSelectValue(DataModel project, Issue issue, FieldId field)
		{
			var value = string.Empty;

			if (!ProjectHasField(project, field))
			{
				return value;
			}

			if (!HasOptions(GetCustomSelectField(project, field)))
			{
				return value;
			}

			// An index with no matching option gives an empty string, because
			// GetCustomSelectOption uses TryGetValue.
			value = GetCustomSelectOption(project, field, GetIssueFieldIndex(issue, field));

			return value;
		}

		/// <summary>
		/// Uses the same two project checks as CreateCustomSelectValue. It then returns the issue's
		/// stored text only if HasIssueField is true for the issue.
		/// </summary>
		private string CreateCustomTextValue(DataModel project, Issue issue, FieldId field)
		{
			var value = string.Empty;

			if (!ProjectHasField(project, field))
			{
				return value;
			}

			if (!HasOptions(GetCustomSelectField(project, field)))
			{
				return value;
			}

			value = HasIssueField(issue, field) ? GetIssueFieldValue(issue, field) : string.Empty;

			return value;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Fills the grid in two phases. The comparison loop collects values and differences for
		/// all issues, and only after it finishes are any rows written, in PropertyOrder order.
		/// </summary>
		private void FillGridView()
		{
			ClearGridView();

			if (mIssues == null)
			{
				return;
			}

			if (mIssues.Count == 0)
			{
				return;
			}

			try
			{
				// The project is taken from the first issue only. Field presence and all
				// id-to-name lookups for every issue are resolved against it.
				DataModel project = GetProject(mIssues[0]);

				// Labels whose value differs between issues. Once a label is in this set, its
				// value is not computed again for later issues.
				ISet<string> differingProperties = new HashSet<string>();
				IDictionary<string, string> properties = new Dictionary<string, string>();

				bool isFirstIssue = true;

				foreach (Issue issueItem in mIssues)
				{
					// The first issue sets the reference value for each property. Optional
					// properties get an entry only if the project has the matching field, and only
					// entries present here become rows.
					if (isFirstIssue)
					{
						properties[PROPERTY_ISSUE_NR] = GetIssueDisplayIndex(issueItem).ToString();
						properties[PROPERTY_ISSUE_MODIFIED] = GetModifiedText(issueItem).Substring(0, 10);
						properties[PROPERTY_ISSUE_TITLE] = GetIssueTitle(issueItem);
						properties[PROPERTY_ISSUE_DESCRIPTION] = GetIssueDescription(issueItem);
						properties[PROPERTY_ISSUE_STATUS] = (string) AppConfiguration.GetApprovalMessage(issueItem);
						properties[PROPERTY_ISSUE_ASSIGNED] = CreateAssignedValue(project, issueItem);
						properties[PROPERTY_ISSUE_CREATOR] = GetUserName(GetIssueCreator(issueItem));

						if (ProjectHasField(project, FieldId.fieldIdArea))
						{
							properties[PROPERTY_ISSUE_AREA] = GetAreaName(project, GetIssueAreaId(issueItem));
						}

						if (ProjectHasField(project, FieldId.fieldIdType))
						{
							properties[PROPERTY_ISSUE_TYPE] = GetTypeName(project, GetIssueTypeId(issueItem));
						}

						if (ProjectHasField(project, FieldId.fieldIdLabels))
						{
							properties[PROPERTY_ISSUE_LABEL] = CreateLabelsValue(project, issueItem);
						}

						if (ProjectHasField(project, FieldId.fieldIdMilestone))
						{
							properties[PROPERTY_ISSUE_MILESTONE] =
								GetMilestoneName(project, GetMilestoneId(issueItem));
						}

						if (ProjectHasField(project, FieldId.fieldIdDeadline))
						{
							properties[PROPERTY_ISSUE_DEADLINE] = CreateDeadlineValue(project, issueItem);
						}

						if (ProjectHasField(project, FieldId.fieldIdPriority))
						{
							properties[PROPERTY_ISSUE_PRIORITY] = GetPriorityName(project, GetPriorityId(issueItem));
						}

						if (ProjectHasField(project, FieldId.fieldIdVisibility))
						{
							properties[PROPERTY_ISSUE_VISIBILITY] =
								GetVisibilityName(project, GetVisibilityId(issueItem));
						}

						if (ProjectHasField(project, FieldId.fieldIdApprovers))
						{
							properties[PROPERTY_ISSUE_APPROVAL] = CreateApproversValue(project, issueItem);
						}

						if (ProjectHasField(project, FieldId.fieldIdCustomSelect1))
						{
							properties[PROPERTY_ISSUE_CUSTOM_ONE] =
								CreateCustomSelectValue(project, issueItem, FieldId.fieldIdCustomSelect1);
						}

						if (ProjectHasField(project, FieldId.fieldIdCustomSelect2))
						{
							properties[PROPERTY_ISSUE_CUSTOM_TWO] =
								CreateCustomSelectValue(project, issueItem, FieldId.fieldIdCustomSelect2);
						}

						if (ProjectHasField(project, FieldId.fieldIdCustomText1))
						{
							properties[PROPERTY_ISSUE_CUSTOM_THREE] =
								CreateCustomTextValue(project, issueItem, FieldId.fieldIdCustomText1);
						}

						if (ProjectHasField(project, FieldId.fieldIdCustomText2))
						{
							properties[PROPERTY_ISSUE_CUSTOM_FOUR] =
								CreateCustomTextValue(project, issueItem, FieldId.fieldIdCustomText2);
						}

						// The continue skips the comparisons, since the first issue is the
						// reference itself.
						isFirstIssue = false;
						continue;
					}

					// Each check tests the set first, so the && short-circuits and skips the model
					// lookups for properties already known to differ. Values are compared with
					// ordinal string equality.
					if (!differingProperties.Contains(PROPERTY_ISSUE_NR) &&
					    GetIssueDisplayIndex(issueItem).ToString() != properties[PROPERTY_ISSUE_NR])
					{
						differingProperties.Add(PROPERTY_ISSUE_NR);
					}

					if (!differingProperties.Contains(PROPERTY_ISSUE_MODIFIED) &&
					    GetModifiedText(issueItem).Substring(0, 10) != properties[PROPERTY_ISSUE_MODIFIED])
					{
						differingProperties.Add(PROPERTY_ISSUE_MODIFIED);
					}

					if (!differingProperties.Contains(PROPERTY_ISSUE_TITLE) &&
					    GetIssueTitle(issueItem) != properties[PROPERTY_ISSUE_TITLE])
					{
						differingProperties.Add(PROPERTY_ISSUE_TITLE);
					}

					if (!differingProperties.Contains(PROPERTY_ISSUE_DESCRIPTION) &&
					    GetIssueDescription(issueItem) != properties[PROPERTY_ISSUE_DESCRIPTION])
					{
						differingProperties.Add(PROPERTY_ISSUE_DESCRIPTION);
					}

					if (!differingProperties.Contains(PROPERTY_ISSUE_STATUS) &&
					    (string) AppConfiguration.GetApprovalMessage(issueItem) != properties[PROPERTY_ISSUE_STATUS])
					{
						differingProperties.Add(PROPERTY_ISSUE_STATUS);
					}

					if (!differingProperties.Contains(PROPERTY_ISSUE_ASSIGNED) &&
					    CreateAssignedValue(project, issueItem) != properties[PROPERTY_ISSUE_ASSIGNED])
					{
						differingProperties.Add(PROPERTY_ISSUE_ASSIGNED);
					}

					if (!differingProperties.Contains(PROPERTY_ISSUE_CREATOR) &&
					    GetUserName(GetIssueCreator(issueItem)) != properties[PROPERTY_ISSUE_CREATOR])
					{
						differingProperties.Add(PROPERTY_ISSUE_CREATOR);
					}

					// The ProjectHasField test comes first. Without it, properties[...] would
					// throw KeyNotFoundException for a field the first issue never stored.
					if (ProjectHasField(project, FieldId.fieldIdArea) &&
					    !differingProperties.Contains(PROPERTY_ISSUE_AREA) &&
					    GetAreaName(project, GetIssueAreaId(issueItem)) != properties[PROPERTY_ISSUE_AREA])
					{
						differingProperties.Add(PROPERTY_ISSUE_AREA);
					}

					if (ProjectHasField(project, FieldId.fieldIdType) &&
					    !differingProperties.Contains(PROPERTY_ISSUE_TYPE) &&
					    GetTypeName(project, GetIssueTypeId(issueItem)) != properties[PROPERTY_ISSUE_TYPE])
					{
						differingProperties.Add(PROPERTY_ISSUE_TYPE);
					}

					if (ProjectHasField(project, FieldId.fieldIdLabels) &&
					    !differingProperties.Contains(PROPERTY_ISSUE_LABEL) &&
					    CreateLabelsValue(project, issueItem) != properties[PROPERTY_ISSUE_LABEL])
					{
						differingProperties.Add(PROPERTY_ISSUE_LABEL);
					}

					if (ProjectHasField(project, FieldId.fieldIdMilestone) &&
					    !differingProperties.Contains(PROPERTY_ISSUE_MILESTONE) &&
					    GetMilestoneName(project, GetMilestoneId(issueItem)) != properties[PROPERTY_ISSUE_MILESTONE])
					{
						differingProperties.Add(PROPERTY_ISSUE_MILESTONE);
					}

					if (ProjectHasField(project, FieldId.fieldIdDeadline) &&
					    !differingProperties.Contains(PROPERTY_ISSUE_DEADLINE) &&
					    CreateDeadlineValue(project, issueItem) != properties[PROPERTY_ISSUE_DEADLINE])
					{
						differingProperties.Add(PROPERTY_ISSUE_DEADLINE);
					}

					if (ProjectHasField(project, FieldId.fieldIdPriority) &&
					    !differingProperties.Contains(PROPERTY_ISSUE_PRIORITY) &&
					    GetPriorityName(project, GetPriorityId(issueItem)) != properties[PROPERTY_ISSUE_PRIORITY])
					{
						differingProperties.Add(PROPERTY_ISSUE_PRIORITY);
					}

					if (ProjectHasField(project, FieldId.fieldIdVisibility) &&
					    !differingProperties.Contains(PROPERTY_ISSUE_VISIBILITY) &&
					    GetVisibilityName(project, GetVisibilityId(issueItem)) != properties[PROPERTY_ISSUE_VISIBILITY])
					{
						differingProperties.Add(PROPERTY_ISSUE_VISIBILITY);
					}

					if (ProjectHasField(project, FieldId.fieldIdApprovers) &&
					    !differingProperties.Contains(PROPERTY_ISSUE_APPROVAL) &&
					    CreateApproversValue(project, issueItem) != properties[PROPERTY_ISSUE_APPROVAL])
					{
						differingProperties.Add(PROPERTY_ISSUE_APPROVAL);
					}

					if (ProjectHasField(project, FieldId.fieldIdCustomSelect1) &&
					    !differingProperties.Contains(PROPERTY_ISSUE_CUSTOM_ONE) &&
					    CreateCustomSelectValue(project, issueItem, FieldId.fieldIdCustomSelect1) !=
					    properties[PROPERTY_ISSUE_CUSTOM_ONE])
					{
						differingProperties.Add(PROPERTY_ISSUE_CUSTOM_ONE);
					}

					if (ProjectHasField(project, FieldId.fieldIdCustomSelect2) &&
					    !differingProperties.Contains(PROPERTY_ISSUE_CUSTOM_TWO) &&
					    CreateCustomSelectValue(project, issueItem, FieldId.fieldIdCustomSelect2) !=
					    properties[PROPERTY_ISSUE_CUSTOM_TWO])
					{
						differingProperties.Add(PROPERTY_ISSUE_CUSTOM_TWO);
					}

					if (ProjectHasField(project, FieldId.fieldIdCustomText1) &&
					    !differingProperties.Contains(PROPERTY_ISSUE_CUSTOM_THREE) &&
					    CreateCustomTextValue(project, issueItem, FieldId.fieldIdCustomText1) !=
					    properties[PROPERTY_ISSUE_CUSTOM_THREE])
					{
						differingProperties.Add(PROPERTY_ISSUE_CUSTOM_THREE);
					}

					if (ProjectHasField(project, FieldId.fieldIdCustomText2) &&
					    !differingProperties.Contains(PROPERTY_ISSUE_CUSTOM_FOUR) &&
					    CreateCustomTextValue(project, issueItem, FieldId.fieldIdCustomText2) !=
					    properties[PROPERTY_ISSUE_CUSTOM_FOUR])
					{
						differingProperties.Add(PROPERTY_ISSUE_CUSTOM_FOUR);
					}
				}

				// Localized text shown in place of any property that does not match for all
				// issues.
				var differingPropertyValue = (string) Localization.GetText(AppConfiguration.GUI_FIELD_VALUE_VARIES);

				// Example with two selected issues titled "Wall" and "Door" and the same status.
				// The title row shows the varies text in gray, and the status row shows the shared
				// status in the default color.
				foreach (var keyValuePair in properties.OrderBy(c => PropertyOrder.IndexOf(c.Key)))
				{
					bool isDiffering = differingProperties.Contains(keyValuePair.Key);

					var value = isDiffering
						? differingPropertyValue
						: keyValuePair.Value;

					// The color is set on both branches because rows are reused. Without the
					// reset, a row grayed for an earlier selection would stay gray.
					AddRowToGridView(keyValuePair.Key, value).Cells[COLUMN_ISSUE_PROPERTY_VALUE].Style
						.ForeColor = isDiffering
						? SystemColors.GrayText
						: dgvIssueDetails.DefaultCellStyle.ForeColor;
				}

				// Recorded only after all rows are written, so a fill that throws leaves the
				// previous project name in place.
				mPropertiesOfProject = GetProjectName(project);

				ResizeColumns();
			}
			catch (Exception ex)
			{
				// Any exception in the fill is passed to ResetState. The grid keeps whatever
				// ClearGridView and the rows written so far left in it.
				AppConfiguration.ResetState(ex);
			}
		}

		/// <summary>
		/// Builds a map from option position, 0 up to the count minus one, to option text. The map
		/// is rebuilt on every call.
		/// </summary>
		private IDictionary<uint, string> GetCustomSelectOptions(DataModel project, FieldId field)
		{
			var output = new Dictionary<uint, string>();
			var collection = project.dMQewivomt(field);
			for (uint i = 0; i < collection.TxZ6u91E7i(); i++)
			{
				output.Add(i, collection.Cns6P4n0Mm(i).dvX6q4Rq8O());
			}

			return output;
		}

		/// <summary>
		/// Returns the option text for the given index, or an empty string when that index is
		/// outside the option list.
		/// </summary>
		private string GetCustomSelectOption(DataModel project, FieldId field, uint index)
		{
			var dic = GetCustomSelectOptions(project, field);
			var output = string.Empty;
			if (!dic.TryGetValue(index, out output))
			{
				return string.Empty;
			}

			return output;
		}

		/// <summary>
		/// Sizes the two columns to their widest text, starting from the header widths. It then
		/// makes the value column reach at least the right edge of the grid, less the vertical
		/// scroll bar when one is showing.
		/// </summary>
		private void ResizeColumns()
		{
			DataGridViewColumn cPropertyName = dgvIssueDetails.Columns[COLUMN_ISSUE_PROPERTY_NAME];
			DataGridViewColumn cPropertyValue = dgvIssueDetails.Columns[COLUMN_ISSUE_PROPERTY_VALUE];

			int maxPropertyNameWidth = TextRenderer.MeasureText(cPropertyName.HeaderText,
				cPropertyName.HeaderCell.InheritedStyle.Font).Width;
			int maxPropertyValueWidth = TextRenderer.MeasureText(cPropertyValue.HeaderText,
				cPropertyValue.HeaderCell.InheritedStyle.Font).Width;

			// Adds padding equal to twice the header content's left offset, plus 2 pixels.
			maxPropertyNameWidth += cPropertyName.HeaderCell.ContentBounds.Left * 2 + 2;
			maxPropertyValueWidth += cPropertyValue.HeaderCell.ContentBounds.Left * 2 + 2;

			foreach (DataGridViewRow row in dgvIssueDetails.Rows)
			{
				int propertyNameWidth = TextRenderer.MeasureText(
					(string) row.Cells[COLUMN_ISSUE_PROPERTY_NAME].Value,
					row.Cells[COLUMN_ISSUE_PROPERTY_NAME].InheritedStyle.Font).Width;

				// Only string values are measured, so a cell without a string value does not widen
				// the column.
				if (row.Cells[COLUMN_ISSUE_PROPERTY_VALUE].Value is string)
				{
					int propertyValueWidth = TextRenderer.MeasureText(
						(string) row.Cells[COLUMN_ISSUE_PROPERTY_VALUE].Value,
						row.Cells[COLUMN_ISSUE_PROPERTY_VALUE].InheritedStyle.Font).Width;
					maxPropertyValueWidth = Math.Max(maxPropertyValueWidth, propertyValueWidth);
				}

				maxPropertyNameWidth = Math.Max(maxPropertyNameWidth, propertyNameWidth);
			}

			// Extra room for the name column, scaled by DPI. At a scale of 1.5 this adds 36
			// pixels.
			maxPropertyNameWidth += (int) (IconHelper.GetDpiScale() * 24f);
			// For example, a grid width of 480 and a name column of 120 give a value column of at
			// least 360 pixels.
			maxPropertyValueWidth = Math.Max(maxPropertyValueWidth, dgvIssueDetails.Width - maxPropertyNameWidth);

			cPropertyName.Width = maxPropertyNameWidth;
			cPropertyValue.Width = maxPropertyValueWidth;

			// The scroll bar is found as a VScrollBar child control of the grid. Its width is
			// taken off so the value column does not run under it.
			VScrollBar vScrollBar = dgvIssueDetails.Controls.OfType<VScrollBar>().FirstOrDefault();
			if (vScrollBar != null && vScrollBar.Visible)
			{
				cPropertyValue.Width = cPropertyValue.Width - vScrollBar.Width;
			}

			// Row heights are recalculated after the widths change, so wrapped description and
			// custom-text rows get the height their text needs.
			dgvIssueDetails.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
		}

		#region Model access

		/// <summary>
		/// Each accessor in this region forwards to a single member of the model type and casts its
		/// result. It adds no checks of its own.
		/// </summary>
		private static DataModel GetProject(Issue issue) => (DataModel) issue.sSx6wJJE36();

		private static string GetProjectName(DataModel project) => (string) project.Od256dVeX9();

		private static bool IsAssigned(Issue issue) => issue.BAZ6fwytt1();

		private static uint GetAssigneeIndex(Issue issue) => issue.U9n6Oa9XhJ();

		private static UserRecord GetProjectUser(DataModel project, uint number) =>
			(UserRecord) project.nly57oZouF(number);

		private static string GetUserName(UserRecord user) => (string) user.ePyP4c7LkB();

		private static string GetUserValue(UserRecord user) => (string) user.q4aPjR1c8q();

		private static bool ProjectHasField(DataModel project, FieldId field) => project.tEgeEMjkYL(field);

		private static uint GetLabelCount(Issue issue) => issue.DRBA8tf5p1();

		private static uint GetLabelIndex(Issue issue, uint index) => issue.nP2AkCrTRX(index);

		private static string GetLabelName(DataModel project, uint fieldId) =>
			(string) project.XNFeZeOOFA(fieldId);

		private static uint GetApproverCount(Issue issue) => issue.DySAmMlvjh();

		private static UserProxy GetIssueUser(Issue issue, uint index) => (UserProxy) issue.qfqAfbQ5NV(index);

		/// <summary>
		/// Reads the proxy's m_pUser field directly.
		/// </summary>
		private static UserRecord GetUser(UserProxy proxy) => (UserRecord) proxy.m_pUser;

		private static uint GetIssueLength(Issue issue) => issue.hspAyp2s6Q();

		private static string GetIssueText(Issue issue) => (string) issue.KMsA0WTXyf();

		private static CustomSelectField GetCustomSelectField(DataModel project, FieldId field) =>
			project.dMQewivomt(field);

		private static bool HasOptions(CustomSelectField field) => field.JyB660GDsX();

		private static uint GetIssueFieldIndex(Issue issue, FieldId field) => issue.MyFsoFU8w9(field);

		private static bool HasIssueField(Issue issue, FieldId field) => issue.UHnsB8ytV5(field);

		private static string GetIssueFieldValue(Issue issue, FieldId field) => (string) issue.vHqsgIiqGK(field);

		/// <summary>
		/// Returned as an int. FillGridView compares it as text through ToString.
		/// </summary>
		private static int GetIssueDisplayIndex(Issue issue) => issue.aAh698faVT();

		private static string GetModifiedText(Issue issue) => (string) issue.HC46QqWHMo();

		private static string GetIssueTitle(Issue issue) => (string) issue.YBt6aGKwa8();

		private static string GetIssueDescription(Issue issue) => (string) issue.REp6hvTHGB();

		private static UserRecord GetIssueCreator(Issue issue) => (UserRecord) issue.jGsAt4bsnv();

		private static uint GetIssueAreaId(Issue issue) => issue.uXPAVWFj4E();

		private static string GetAreaName(DataModel project, uint id) => (string) project.taf5vDpsZr(id);

		private static uint GetIssueTypeId(Issue issue) => issue.cq4APcxvki();

		private static string GetTypeName(DataModel project, uint id) => (string) project.ucYesGvVmu(id);

		private static uint GetMilestoneId(Issue issue) => issue.LZXAN4QcDs();

		private static string GetMilestoneName(DataModel project, uint id) => (string) project.AA45cbeNZJ(id);

		private static uint GetPriorityId(Issue issue) => issue.oXsAGLef5U();

		private static string GetPriorityName(DataModel project, uint id) => (string) project.rtueXAaJxp(id);

		private static uint GetVisibilityId(Issue issue) => issue.Br5Av1JYpN();

		private static string GetVisibilityName(DataModel project, uint id) => (string) project.PH6e88ryU4(id);

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Creates the grid and its two read-only columns, assigns their Names from the column
		/// constants, and wires the DataError, SizeChanged and VisibleChanged handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.dgvIssueDetails = new DataGridView();
			this.issuePropertyName = new DataGridViewTextBoxColumn();
			this.issuePropertyValue = new DataGridViewTextBoxColumn();
			((ISupportInitialize) (this.dgvIssueDetails)).BeginInit();
			this.SuspendLayout();
			//
			// dgvIssueDetails
			//
			this.dgvIssueDetails.AccessibleName = "dgvIssueDetails";
			this.dgvIssueDetails.AllowUserToAddRows = false;
			this.dgvIssueDetails.AllowUserToDeleteRows = false;
			this.dgvIssueDetails.AllowUserToResizeRows = false;
			this.dgvIssueDetails.BackgroundColor = SystemColors.ControlLightLight;
			this.dgvIssueDetails.BorderStyle = BorderStyle.None;
			this.dgvIssueDetails.CausesValidation = false;
			this.dgvIssueDetails.CellBorderStyle = DataGridViewCellBorderStyle.None;
			this.dgvIssueDetails.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.dgvIssueDetails.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			this.dgvIssueDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvIssueDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvIssueDetails.Columns.AddRange(new DataGridViewColumn[]
			{
				this.issuePropertyName,
				this.issuePropertyValue
			});
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.dgvIssueDetails.DefaultCellStyle = dataGridViewCellStyle2;
			this.dgvIssueDetails.Dock = DockStyle.Fill;
			this.dgvIssueDetails.GridColor = SystemColors.ControlLight;
			this.dgvIssueDetails.Location = new Point(0, 0);
			this.dgvIssueDetails.MultiSelect = false;
			this.dgvIssueDetails.Name = "dgvIssueDetails";
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = SystemColors.Window;
			dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
			dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			this.dgvIssueDetails.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dgvIssueDetails.RowHeadersVisible = false;
			this.dgvIssueDetails.RowTemplate.Height = 18;
			this.dgvIssueDetails.RowTemplate.Resizable = DataGridViewTriState.False;
			this.dgvIssueDetails.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvIssueDetails.ShowCellErrors = false;
			this.dgvIssueDetails.ShowRowErrors = false;
			this.dgvIssueDetails.Size = new Size(480, 320);
			this.dgvIssueDetails.TabIndex = 190;
			this.dgvIssueDetails.DataError += new DataGridViewDataErrorEventHandler(this.dgvDetails_DataError);
			this.dgvIssueDetails.SizeChanged += new EventHandler(this.dgvIssueDetails_SizeChanged);
			//
			// issuePropertyName
			//
			this.issuePropertyName.Frozen = true;
			this.issuePropertyName.HeaderText = "Property";
			this.issuePropertyName.Name = COLUMN_ISSUE_PROPERTY_NAME;
			this.issuePropertyName.Resizable = DataGridViewTriState.False;
			this.issuePropertyName.ReadOnly = true;
			this.issuePropertyName.SortMode = DataGridViewColumnSortMode.Automatic;
			this.issuePropertyName.Width = 95;
			//
			// issuePropertyValue
			//
			this.issuePropertyValue.HeaderText = "Value";
			this.issuePropertyValue.Name = COLUMN_ISSUE_PROPERTY_VALUE;
			this.issuePropertyValue.ReadOnly = true;
			this.issuePropertyValue.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.issuePropertyValue.Width = 320;
			//
			// UcIssueDetailSummary
			//
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.dgvIssueDetails);
			this.Name = "UcIssueDetailSummary";
			this.Size = new Size(480, 320);
			this.VisibleChanged += new EventHandler(this.UcIssueDetailSummary_VisibleChanged);
			((ISupportInitialize) (this.dgvIssueDetails)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
