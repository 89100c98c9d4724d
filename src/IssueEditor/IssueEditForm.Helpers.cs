// Helpers the issue editor's pieces name: field changes on an issue (Operations), the operation
// check (Utils) and the status-button checks (DelegateCache).
using System;
using FieldIds;
using IssueModel;
using IssueOperation = IssueOperationCatalog.IssueOperation;

namespace IssueEditor
{
    internal static class Operations
    {
        internal static void AddUser(BcfModel.DataModel model, string guid, string name, string company, string firstName, string lastName) => model.AddUser(guid, name, 0);
        internal static uint GetUserID(BcfModel.DataModel model, string guid) => model.IndexOfUser(guid);
        internal static string GetProjectID(BcfModel.DataModel model) => model.sProjectGuid;

        /// <summary>
        /// The index of the project's milestone with this name, or uint.MaxValue.
        /// </summary>
        internal static uint GetMilestoneID(BcfModel.DataModel model, string projectId, string name)
        {
            for (uint i = 0; i < model.MilestoneCount; i++)
                if (model.GetMilestoneName(i) == name)
                    return i;
            return uint.MaxValue;
        }

        internal static bool HasAssignedTo(Issue issue) => issue.HasOwner();
        internal static uint GetAssignedToUserID(Issue issue) => issue.GetOwnerId();
        internal static void SetAssignedToUserID(Issue issue, uint userId) => issue.SetOwnerId(userId);
        internal static void ClearAssignedTo(Issue issue) => issue.SetOwner(uint.MaxValue);
        internal static uint GetPriorityId(Issue issue) => issue.GetPriority();
        internal static void SetPriorityId(Issue issue, uint id) => issue.SetItemValue(FieldId.fieldIdPriority, id);
        internal static uint GetMilestone(Issue issue) => issue.GetMilestone();
        internal static void SetMilestone(Issue issue, uint id) => issue.SetItemValue(FieldId.fieldIdMilestone, id);
        internal static uint GetAreaID(Issue issue) => issue.GetArea();
        internal static void SetAreaID(Issue issue, uint id) => issue.SetItemValue(FieldId.fieldIdArea, id);
        internal static uint GetTypeID(Issue issue) => issue.GetTypeIndex();
        internal static void SetTypeID(Issue issue, uint id) => issue.SetItemValue(FieldId.fieldIdType, id);
        internal static uint GetComboBoxSelectedName(Issue issue) => issue.GetVisibility();
        internal static void SetComboBoxSelectedName(Issue issue, uint id) => issue.SetItemValue(FieldId.fieldIdVisibility, id);
        internal static bool HasComboBoxValue(Issue issue, FieldId field) => issue.IsCustomSelectDefined(field);
        internal static uint GetComboBoxSelectedValue(Issue issue, FieldId field) => issue.GetCustomSelect(field);
        internal static void SetComboBoxSelectedValue(Issue issue, FieldId field, uint id) => issue.SetItemValue(field, id);
        internal static void SetComboBoxStringValue(Issue issue, FieldId field, string text) => issue.SetItemText(field, text);
    }

    internal static class Utils
    {
        internal static bool PriviledgedOperation(Issue issue, IssueOperation operation) => IssueOperationCatalog.IsOperationAllowed(issue, operation);
    }

    /// <summary>
    /// Checks for the editor's status buttons. Status 0 is active, 1 resolved, 2 closed.
    /// </summary>
    internal static class DelegateCache
    {
        internal static class Handlers
        {
            private static bool StatusChange(Issue issue, uint from, uint to) =>
                issue.GetStatus() == from && IssueOperationCatalog.IsStatusChangeAllowed(issue, IssueOperation.operationIssueChangeStatus, to);

            internal static readonly Func<Issue, bool> CanSetResolved = i => StatusChange(i, 0u, 1u);
            internal static readonly Func<Issue, bool> CanResolveAndClose = i => StatusChange(i, 0u, 2u);
            internal static readonly Func<Issue, bool> CanSetClosed = i => StatusChange(i, 1u, 2u);
            internal static readonly Func<Issue, bool> CanSetActive = i => StatusChange(i, 1u, 0u);
            internal static readonly Func<Issue, bool> CanSetReopen = i => StatusChange(i, 2u, 0u);
            internal static readonly Func<Issue, bool> CanSetApproved = i => IssueOperationCatalog.IsOperationAllowed(i, IssueOperation.operationIssueActionApprove);
            internal static readonly Func<Issue, bool> CanSetDisapproved = i => IssueOperationCatalog.IsOperationAllowed(i, IssueOperation.operationIssueActionDisapprove);

            /// <summary>
            /// The issue has approvers, and the user is not one of them.
            /// </summary>
            internal static readonly Func<Issue, bool> IsApprovalExcluded = i => i.ApproverCount > 0 && !CanSetApproved(i) && !CanSetDisapproved(i);
        }
    }
}
