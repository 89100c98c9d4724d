/*
 * Applies one imported clash to an issue. It reads the issue from the data model and writes title,
 * description, status, owner, labels and custom fields from the shared `_importIssueProperties`,
 * each only when the issue lists the matching permitted operation. It then registers the clash
 * name against the issue's index and reports progress. If comments may be created, it finishes by
 * adding a clash report comment, viewpoints and the saved item's own comments. The `ref` helpers
 * all work on the same issue and comment objects, so each later step sees what the earlier ones
 * wrote.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;
using App.Configuration;
using static BCF_Manager.UcFromSavedViewpoint;

namespace BCF_Manager
{
    public partial class UcValidation : UserControl
    {
        private void ApplyIssueChanges(
            BcfModel.DataModel issueData,
            string title,
            string description,
            string status,
            string clashName,
            uint total,
            string clashState,
            SavedItem savedViewpoint,
            string guids,
            int p,
            int p2,
            ref uint index,
            ref ImportIssueProperties importIssueProperties)
        {
            CommentModel.Comment2 comment;
            bool viewpointsSaved;

            // Status is lowercased here once, so `SetStatus` can compare it case-insensitively
            // against the lowercased status constants.
            status = (string)ToLowerText(status);
            IssueModel.Issue issue = (IssueModel.Issue)ReadSourceItem(issueData);
            // The issue type is written unconditionally; every other field below is gated by
            // `ContainsEntry` on the issue's permitted operations.
            SetIssueType(issue, _importIssueProperties.cip.type);

            // Priority
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangePriority))
            {
                SetIssuePriority(issue, _importIssueProperties.cip.priority);
            }

            // Visibility
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeVisibility))
            {
                SetIssueVisibility(issue, _importIssueProperties.cip.visibility);
            }

            // Add custom select field 1
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeCustomSelectField1))
            {
                SetItemValue(issue, FieldIds.FieldId.fieldIdCustomSelect1, _importIssueProperties.cip.customselect1);
            }

            // Add custom select field 2
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeCustomSelectField2))
            {
                SetItemValue(issue, FieldIds.FieldId.fieldIdCustomSelect2, _importIssueProperties.cip.customselect2);
            }

            // Add custom text field 1 
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeCustomTextField1))
            {
                SetItemText(issue, FieldIds.FieldId.fieldIdCustomText1, _importIssueProperties.cip.customtext1);
            }

            // Add custom text field 2
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeCustomTextField2))
            {
                SetItemText(issue, FieldIds.FieldId.fieldIdCustomText2, _importIssueProperties.cip.customtext2);
            }

            // Area
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeArea))
            {
                SetIssueArea(issue, _importIssueProperties.cip.area);
            }

            // Issue milestone
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeMilestone))
            {
                SetIssueMilestone(issue, _importIssueProperties.cip.milestone);
            }

            // Issue deadline
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeDeadline))
            {
                SetIssueDeadline(issue, _importIssueProperties.cip.deadline);
            }

            // Issue owner
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeOwner))
            {
                AssignOwner(ref issue, clashName, _importIssueProperties);
            }

            // Approver
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueCreateApprover)
                && ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueRemoveApprover))
            {
                ApplyClashIssue(issueData, issue, _importIssueProperties);
            }

            // Add issue labels
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueCreateLabel))
            {
                AddSelectedLabels(ref issue, _importIssueProperties);
            }

            // Title
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeTitle))
            {
                SetTitle(ref issue, title);
            }

            // Description
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeDescription))
            {
                ClashReport.ClashReportWriter reportWriter = new ClashReport.ClashReportWriter(ref _originalUnit, ref _newUnit);
                // The description becomes the incoming text, then the text for id 15878, then the
                // saved viewpoint as rendered by a report writer built on the original and new
                // units.
                description = (string)ConcatThreeStrings(description, LookupById(15878), MapSavedItem(reportWriter, savedViewpoint));
                SetDescription(ref issue, savedViewpoint, description);
            }

            // Issue status
            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeStatus))
            {
                SetStatus(ref issue, status);
            }

            // Flagging and registering happen whatever fields were permitted, so the clash is
            // recorded even when no field was changed.
            SetEntryFlag(issue, true);
            RegisterClashIssue(clashName, ref issueData);

            if (ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueChangeClientParameters))
            {
                SetTextValue(ref issue, clashName);
            }

            // Progress for this clash is reported at two thirds of its share, for example index 1
            // of total 4 gives (3 + 2) / 12 ≈ 0.42.
            ReportProgressValue(AppConfiguration.progress, (index * 3d + 2d) / (total * 3d));

            // Without comment permission the method stops here, so viewpoints and saved-item
            // comments are skipped as well.
            if (!ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueCreateComment))
            {
                return;
            }

            comment = null;
            // `comment` is filled in by reference here and the same object is then handed to the
            // viewpoint helpers below.
            AddClashComment(ref issue, ref comment, clashName, guids);

            // Add viewpoints
            if (IsTextDifferent(clashState, LookupById(18512))
                && ContainsEntry(issue, IssueOperationCatalog.IssueOperation.operationIssueCreateViewpoint))
            {
                viewpointsSaved = false;
                if (_importIssueProperties.useSavedViewpoints)
                {
                    SaveClashViewpoints(ref issue, ref comment, clashName, savedViewpoint, _importIssueProperties, ref viewpointsSaved, p, p2);
                }

                // The clash group path is the fallback: it runs when saved viewpoints are disabled
                // or when none were saved.
                if (!viewpointsSaved)
                {
                    SaveClashGroup(ref issue, ref comment, savedViewpoint, _importIssueProperties, p, p2);
                }
            }

            AddComments(ref issue, ref savedViewpoint, _importIssueProperties);
        }

        /// <summary>
        /// Looks up the team member mapped to the clash, if users are mapped; otherwise uses the default owner
        /// </summary>
        private void AssignOwner(ref IssueModel.Issue c, string e, ImportIssueProperties g)
        {
            // When user mapping is off, the default owner index from the settings is used without
            // any lookup.
            if (!g.mapUsersCreate)
            {
                SetIssueOwner(c, g.cip.ownerByIndex);
                return;
            }

            uint foundUserIndex = 0u;
            // The owner name is found by clash name in `_clashOwner`; `foundUserIndex` is used
            // only if `TryGetMemberId` returns true.
            SetIssueOwner(c, _teamMembers.TryGetMemberId((string)FindEntryByName(_clashOwner, e), ref foundUserIndex) ? foundUserIndex : g.cip.ownerByIndex);
        }

        private void AddSelectedLabels(ref IssueModel.Issue c, ImportIssueProperties importIssueProperties)
        {
            // Each position in `selectedLabels` is a label index; only positions holding true are
            // applied. An empty array adds no labels.
            for (uint ix = 0; ix < importIssueProperties.cip.selectedLabels.Length; ix++)
            {
                if (importIssueProperties.cip.selectedLabels[ix])
                {
                    SetRecordStatus(c, ix);
                }
            }
        }

        private void SetTitle(ref IssueModel.Issue c, string title)
        {
            // A title that trims to empty, such as "   ", is replaced by the localized untitled
            // text; any other title is stored untrimmed.
            string issueTitle = (string)(TextEquals(TrimText(title), string.Empty) ? GetLocalizedText(AppConfiguration.NW_ISSUE_TITLE_UNTITLED) : title);
            AddNoteText(c, issueTitle);
        }

        void SetDescription(ref IssueModel.Issue c, SavedItem v, string eq)
        {
            var sb = new StringBuilder();
            // A blank description is not appended, so an empty string is passed on.
            if (!IsBlankText(eq))
            {
                AppendLineText(sb, eq);
            }

            AppendRecordNote(c, sb.ToString());
        }

        void SetStatus(ref IssueModel.Issue c, string status)
        {
            // When status updates are turned off in the import settings, the issue keeps its
            // current status.
            if (!_importIssueProperties.updateIssueStatus)
            {
                return;
            }

            // Open
            if (AreStringsEqual(status, ToLowerText(AppConfiguration.ST_ACTIVE)))
            {
                RemoveEntryAt(c, 0);
                return;
            }

            // Resolved
            if (AreStringsEqual(status, ToLowerText(AppConfiguration.ST_RESOLVED)))
            {
                RemoveEntryAt(c, 1);
                return;
            }

            // Closed
            if (AreStringsEqual(status, ToLowerText(AppConfiguration.ST_CLOSED)))
            {
                RemoveEntryAt(c, 2);
            }
        }

        void SetTextValue(ref IssueModel.Issue c, string owner)
        {
            AddRecordTag(c, owner);
        }

        void AddComments(ref IssueModel.Issue c, ref SavedItem savedViewpoint, ImportIssueProperties importIssueProperties)
        {
            // Saved-item comments are copied only when comment creation is enabled and the saved
            // item has at least one comment.
            if (!importIssueProperties.createComments)
            {
                return;
            }

            if (GetCommentCount(GetSavedItemComments(savedViewpoint)) <= 0)
            {
                return;
            }

            // The comment count is read again on every pass. Each comment's text has its leading
            // prefix trimmed before it is written.
            for (int i = 0; i < GetCommentCount(GetSavedItemComments(savedViewpoint)); i++)
            {
                WriteNoteText(ReadTargetValue(c), TrimLeadingPrefix(GetCommentAt(GetSavedItemComments(savedViewpoint), i).ToString()));
            }

        }

        void AddClashComment(ref IssueModel.Issue c, ref CommentModel.Comment2 e, string g, string o)
        {
            // The returned object is cast to `Comment2` and handed back to the caller by reference
            // before the clash report text is written into it.
            e = (CommentModel.Comment2)ReadTargetValue(c);
            WriteNoteText(e, _clashComment.GetClashReport(g, o));
        }

        private void RegisterClashIssue(string c, ref BcfModel.DataModel e)
        {
            uint count = GetSourceCount(e);
            // With no items in the source, `_issueIndex` keeps its previous value and nothing is
            // registered.
            if (count == 0)
            {
                return;
            }

            // The newest item sits at count − 1, so with 5 items the clash name is mapped to index
            // 4.
            _issueIndex = count - 1;
            try
            {
                Navisworks.Utils.ClashIssueHelper.existingClashIssues.Add(c, _issueIndex);
            }
            catch (Exception ex)
            {
                // Any exception from `Add` goes to `ClearCachedState` instead of being rethrown,
                // so the caller carries on with the remaining steps for this issue.
                ClearCachedState(ex);
            }
        }
    }
}
