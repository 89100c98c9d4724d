using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;
using App.ComInterop;
using ClashImport;

namespace BCF_Manager
{
    public partial class UcValidation : UserControl
    {
        internal static object ReadSourceItem(object c) => ((BcfModel.DataModel)c).NewIssue();
        internal static uint GetSourceCount(object c) => ((BcfModel.DataModel)c).GetIssueCount();
        internal static object GetSourceRecord(object c, uint e) => ((BcfModel.DataModel)c).GetIssue(e);
        internal static object GetResultItem(object c) => ((DataModels.DataModel)c).GetCurrentSession();
        internal static uint GetSourceTotal(object c) => ((BcfModel.DataModel)c).GetLabelCount();
        internal static void SetRecordStatus(object c, uint e) => ((IssueModel.Issue)c).DeleteItem(e);
        internal static void AddNoteText(object c, object e) => ((IssueModel.Issue)c).SetTitle((string)e);
        internal static void AppendRecordNote(object c, object e) => ((IssueModel.Issue)c).SetDescription((string)e);
        internal static void AddRecordTag(object c, object e) => ((IssueModel.Issue)c).SetClientParameters((string)e);
        internal static void ApplyClashIssue(object c, object e, ImportIssueProperties g) => Navisworks.Utils.ClashIssueHelper.SyncApprovers((BcfModel.DataModel)c, (IssueModel.Issue)e, g);
        internal static object ReadTargetValue(object c) => ((IssueModel.Issue)c).CreateComment();
        internal static object GetNoteSummary(object c) => ((CommentModel.Comment2)c).CreateViewpoint();
        internal static object GetNoteText(object c) => ((CommentModel.Comment2)c).Text;
        internal static void WriteNoteText(object c, object e) => ((CommentModel.Comment2)c).SetText((string)e);
        internal static object GetIssueModifiedTime(object c) => ((IssueModel.Issue)c).HC46QqWHMo();
        internal static object GetIssueType(object c) => ((IssueModel.Issue)c).GetProject().GetTypeName(((IssueModel.Issue)c).GetTypeIndex());
        internal static object GetIssueAssignee(object c) => ((IssueModel.Issue)c).AssignedTo;
        internal static object MapUserName(object c) => ((MarkupModels.UserRecord)c)?.DisplayName ?? string.Empty;
        internal static object FormatUserName(object c) => ((MarkupModels.UserRecord)c)?.Name ?? string.Empty;
        internal static object MapSavedItem(object c, object e) => ((ClashReport.ClashReportWriter)c).GetResultText((SavedItem)e);
        internal static bool IsTextDifferent(object c, object e) => (string)c != (string)e;
        internal static bool TextEquals(object c, object e) => (string)c == (string)e;
        internal static void AppendLineText(object c, object e) => ((StringBuilder)c).AppendLine((string)e);
        internal static object GetSavedItemComments(object c) => ((SavedItem)c).Comments;
        internal static int GetCommentCount(object c) => ((CommentCollection)c).Count;
        internal static object GetCommentAt(object c, int e) => ((CommentCollection)c)[e];
        internal static bool SaveSnapshot(object c) => App_Interface.CreateSnapshot((string)c);
        internal static void LinkHostItems(object c, object e) => ColoredItemFinder.ApplySnapshotImage(c, e);
        internal static void BindHostItems(object c, object e) => ColoredItemFinder.WriteSerializedValue(c, e);
        internal static object GetCurrentViewpoint(object c) => ((ClashSnapshots.ClashSnapshotCapturer)c).GetSnapshotImage();
        internal static object GetSavedViewpoint(object c) => ((ClashSnapshots.ClashSnapshotCapturer)c).GetCameraViewpoint();
        internal static void ResetViewpoint(object c) => ((ClashSnapshots.ClashSnapshotCapturer)c).ClearHighlights();
        internal static int GetClickedColumn(object c) => ((DataGridViewCellMouseEventArgs)c).ColumnIndex;
        internal static int GetClickedRow(object c) => ((DataGridViewCellMouseEventArgs)c).RowIndex;
        internal static bool IsInDesignMode(object c) => ((Control)c).Site?.DesignMode ?? false;
        internal static void ResetHostState() => ColoredItemFinder.BeginSavedViewpointImport();
        internal static void CommitHostChanges() => ColoredItemFinder.EndSavedViewpointImport();
        internal static void ReloadHostState() => ColoredItemFinder.EndClashDetectiveImport();
        internal static void ClearViewState() => ClashOverlayPlugin.DisableOverlay();

        // Saved viewpoint folders named after clash tests: test name -> (viewpoint name -> saved item).
        private static Dictionary<string, Dictionary<string, SavedItem>> GetClashTestSavedItems()
        {
            var tests = new Dictionary<string, Dictionary<string, SavedItem>>();
            foreach (SavedItem folder in Autodesk.Navisworks.Api.Application.ActiveDocument.SavedViewpoints.Value)
            {
                if (folder is GroupItem group && !tests.ContainsKey(folder.DisplayName))
                    CollectSavedViewpoints(group, tests[folder.DisplayName] = new Dictionary<string, SavedItem>());
            }
            return tests;
        }

        private static void CollectSavedViewpoints(GroupItem group, Dictionary<string, SavedItem> items)
        {
            foreach (SavedItem item in group.Children)
            {
                if (item is GroupItem child) CollectSavedViewpoints(child, items);
                else if (!items.ContainsKey(item.DisplayName)) items.Add(item.DisplayName, item);
            }
        }

        private static void CheckAndAddGroupSavedViewpoint(SavedItem item, bool groupHeadersOnly, Dictionary<string, SavedItem> savedItems, ref Dictionary<Guid, SavedViewpoint> links)
        {
            if (savedItems.TryGetValue(item.DisplayName, out SavedItem saved) && saved is SavedViewpoint viewpoint)
                links[item.Guid] = viewpoint;
            if (!groupHeadersOnly && item is GroupItem group)
                foreach (SavedItem child in group.Children)
                    CheckAndAddGroupSavedViewpoint(child, false, savedItems, ref links);
        }
    }
}
