/*
 * Approval states; approvalStatusUnchanged is 0, so an unset value means unchanged.
 */
namespace Approvals
{
    internal enum ApprovalStatus
    {
        approvalStatusApproved = 1,
        approvalStatusDisapproved = 2,
        approvalStatusUnchanged = 0
    }
}
