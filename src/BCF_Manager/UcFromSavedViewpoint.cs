/*
 * A WinForms user control lists saved viewpoints in a grid, lets the user tick some of them, and
 * then starts issue creation from the ticked ones. The constructor scales the grid for the
 * screen's DPI. FillFromSavedViewpoint must then run once: it stores the callback and
 * collaborators passed in, decides whether clash linking is on, fills the top-folder combo box,
 * defines the backing table's columns and puts the grid in virtual mode. StartIssueCreation later
 * saves the viewpoints, remembers the chosen folder and calls the stored callback.
 */
using App.Configuration;
using Autodesk.Navisworks.Api;
using ClashAssignments;
using GuidData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using TeamMembers;

namespace BCF_Manager
{
   public partial class UcFromSavedViewpoint : UserControl
   {
      /// <summary>
      /// Callback stored by FillFromSavedViewpoint and invoked by StartIssueCreation, so it stays
      /// null until FillFromSavedViewpoint has run.
      /// </summary>
      public Func<int> _LoadIssueList;

      /// <summary>
      /// Backing rows for the grid; its columns are defined in FillFromSavedViewpoint, and
      /// HasCheckedForCreation reads its "Checked" column.
      /// </summary>
      private DataTable dataTable;
      private ListSortDirection direction;
      private DataGridViewColumn newColumn;
      private DataGridViewColumn oldColumn;
      private DataGridViewColumn previousSortedColumn;

      private ClashAssigneeIndex _clashOwner;
      private ClashReport.ClashReportWriter _clashDescription;
      private ClashReport2.ClashReportWriter _clashComment;
      private TeamMemberRegistry _teamMembers;
      private ImportIssueProperties _importIssueProperties;
      private ClashGuidCollection clashGuidList;
      public event EventHandler CreatingIssuesEnd;

      public event EventHandler CreatingIssuesStart;

      /// <summary>
      /// Static, so it is shared by every instance of this control and keeps the value from an
      /// earlier call when the runtime is a Beta and the map is not rebuilt.
      /// </summary>
      private static Dictionary<string, Dictionary<string, Guid>> _testAndResultNamesWithGuids;
      private bool _isInitialized = false;
      private bool _linkClash = true;
      private DataGridViewSelectedRowCollection _selectedRows = null;
      public Stopwatch sw;

      private IContainer components;
      private DataGridView dgvSavedViewpoints;
      private Label lblFolders;
      private ComboBox cmbTopFoldersSVP;
      private ToolTip toolTip1;
      private CheckBox chckShowInBC;
      private DataGridViewCheckBoxColumn clCheck;
      private DataGridViewTextBoxColumn clTopGroupName;
      private DataGridViewTextBoxColumn clGroupName;
      private DataGridViewTextBoxColumn clName;
      private DataGridViewTextBoxColumn clNrComments;
      private DataGridViewTextBoxColumn clCanLink;
      private DataGridViewTextBoxColumn clInBC;

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void TranslateCaptions()
      {
         // Columns are looked up by name, so the grid's column names must match these strings
         // exactly, or the lookup returns null and setting HeaderText throws.
         dgvSavedViewpoints.Columns["Nr Comments"].HeaderText = GetLocalizedText(AppConfiguration.NW_SVPT_COLUMN_NR_COMMENTS);
         dgvSavedViewpoints.Columns["Name"].HeaderText = GetLocalizedText(AppConfiguration.NW_SVPT_COLUMN_NAME);
         dgvSavedViewpoints.Columns["Group"].HeaderText = GetLocalizedText(AppConfiguration.NW_SVPT_COLUMN_GROUP);
         lblFolders.Text = GetLocalizedText(AppConfiguration.NW_SVPT_GUI_LBL_TOP_FOLDER);
         dgvSavedViewpoints.Columns["Top Group"].HeaderText = GetLocalizedText(AppConfiguration.NW_SVPT_COLUMN_TOP_GROUP);
         chckShowInBC.Text = GetLocalizedText(AppConfiguration.NW_SVPT_GUI_LBL_SHOW_IN_BC);
         dgvSavedViewpoints.Columns["In BC"].HeaderText = GetLocalizedText(AppConfiguration.NW_SVPT_COLUMN_IN_BC);
         dgvSavedViewpoints.Columns["Linked"].HeaderText = GetLocalizedText(AppConfiguration.NW_SVPT_COLUMN_LINKED);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public UcFromSavedViewpoint()
      {
         // Created before InitializeComponent, unlike the table and stopwatch, which are created
         // after it.
         clashGuidList = new ClashGuidCollection();
         InitializeComponent();
         dataTable = new DataTable();
         sw = new Stopwatch();
         float dpiScaleWindow = GetScale();

         // Casting to int truncates: at a scale of 1.5 a 22-pixel row becomes 33, and at 1.25 a
         // 25-pixel header becomes 31.
         dgvSavedViewpoints.RowTemplate.Height = (int)(dgvSavedViewpoints.RowTemplate.Height * dpiScaleWindow);
         dgvSavedViewpoints.ColumnHeadersHeight = (int)(dgvSavedViewpoints.ColumnHeadersHeight * dpiScaleWindow);

         foreach (DataGridViewColumn column in dgvSavedViewpoints.Columns)
            column.Width = (int)(column.Width * dpiScaleWindow);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public bool HasCheckedForCreation()
      {
         // Returns at the first row whose "Checked" value is a true bool or CheckState.Checked. A
         // DBNull, false or unchecked value moves on to the next row, and an empty table gives
         // false.
         foreach (DataRow row in dataTable.Rows)
         {
            object obj = row["Checked"];

            if (obj is bool)
            {
               if ((bool)obj == true)
                  return true;
            }
            else if (obj.GetType().Equals(typeof(CheckState)))
            {
               if (((CheckState)obj) == CheckState.Checked)
                  return true;
            }
         }

         return false;
      }

      #region Public Methods

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal void FillFromSavedViewpoint(Func<int> loadIssueList
                                                , ref ClashAssigneeIndex emailBody
                                                , ref ClashReport.ClashReportWriter emailSubject
                                                , ref ClashReport2.ClashReportWriter emailTo
                                                , ref TeamMemberRegistry teamMembers)
      {
         _LoadIssueList = loadIssueList;
         _clashOwner = emailBody;
         _clashDescription = emailSubject;
         _clashComment = emailTo;
         _teamMembers = teamMembers;
         // Cleared before InitializeFolderOptions runs, so a folder remembered from an earlier use
         // is not reselected.
         AppConfiguration.lastSelectedTopFolder = "";

         // On a Beta runtime, clash linking is turned off and the test and result map is not
         // rebuilt.
         if (Autodesk.Navisworks.Api.Application.Version.Runtime.Contains("Beta"))
         {
            _linkClash = false;
         }
         else
         {
            _linkClash = AppConfiguration.mWS_Params.IsEnabled;
            _testAndResultNamesWithGuids = GetTestAndResultNamesWithGuids();
         }

         InitializeFolderOptions();

         // Adding a column name the table already has throws, so this method must run only once
         // per instance.
         dataTable.Columns.Add(new DataColumn("Checked", typeof(bool)));
         dataTable.Columns.Add(new DataColumn("Top Group", typeof(string)));
         dataTable.Columns.Add(new DataColumn("Group", typeof(string)));
         dataTable.Columns.Add(new DataColumn("Name", typeof(string)));
         dataTable.Columns.Add(new DataColumn("Nr Comments", typeof(int)));
         dataTable.Columns.Add(new DataColumn("Linked", typeof(string)));
         dataTable.Columns.Add(new DataColumn("In BC", typeof(string)));
         dataTable.Columns.Add(new DataColumn("InBc", typeof(string)));
         dataTable.Columns.Add(new DataColumn("Creation Date", typeof(string)));
         dataTable.Columns.Add(new DataColumn(GetResourceString(18218), typeof(string)));
         dataTable.Columns.Add(new DataColumn("Save Viewpoint", typeof(SavedViewpoint)));
         dgvSavedViewpoints.VirtualMode = true;

         dgvSavedViewpoints.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(OnCellToolTipTextNeeded);
         // In virtual mode the grid asks for cell values through this event instead of reading
         // them from a bound source.
         dgvSavedViewpoints.CellValueNeeded += new DataGridViewCellValueEventHandler(OnCellValuePushed);
         TranslateCaptions();
         _isInitialized = true;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void InitializeFolderOptions()
      {
         // Item 0 is always the select-all entry, so folders start at index 1.
         cmbTopFoldersSVP.Items.Clear();
         cmbTopFoldersSVP.Items.Add(GetLocalizedText(AppConfiguration.NW_SAVED_VIEWPOINT_FOLDER_SELECT_ALL));

         int i = 0;
         List<Tuple<string, SavedItem>> folderItems = GetSavedGroups();

         try
         {
            // If sorting throws, the exception goes to InvokeSharedAction and the combo box is
            // filled with the list in whatever order it is then in.
            SortSavedItemPairs(folderItems);
         }
         catch (Exception ex)
         {
            InvokeSharedAction(ex);
         }

         cmbTopFoldersSVP.DisplayMember = GetResourceString(88878);

         foreach (Tuple<string, SavedItem> folders in folderItems)
         {
            cmbTopFoldersSVP.Items.Add(new KeyValuePair<string, SavedItem>(folders.Item1, folders.Item2));

            // Points i at the folder whose name matches the remembered one. If none matches, i
            // stays 0 and the select-all entry is chosen.
            if (folders.Item1 == AppConfiguration.lastSelectedTopFolder)
               i = cmbTopFoldersSVP.Items.Count - 1;
         }

         if (cmbTopFoldersSVP.Items.Count > 0)
         {
            cmbTopFoldersSVP.Enabled = true;
            cmbTopFoldersSVP.SelectedIndex = i;
         }
         else
            cmbTopFoldersSVP.Enabled = false;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void StartIssueCreation()
      {
         // If saving fails, the method stops before the folder is remembered and before the issue
         // list is loaded.
         if (!SaveViewpoints())
            return;

         RememberSelectedTopFolder();
         // Throws if FillFromSavedViewpoint has not yet stored the callback.
         _LoadIssueList();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      protected virtual void OnCreatingIssuesEnd(EventArgs e)
      {
         // Copying the delegate to a local keeps a handler that unsubscribes between the null
         // check and the call from causing a null reference.
         var handler = CreatingIssuesEnd;
         handler?.Invoke(this, e);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      protected virtual void OnCreatingIssuesStart(EventArgs e)
      {
         // Uses the same local copy as OnCreatingIssuesEnd, so removing the last handler meanwhile
         // cannot cause a null reference.
         var handler = CreatingIssuesStart;
         handler?.Invoke(this, e);
      }

      #endregion Public Methods
   }
}
