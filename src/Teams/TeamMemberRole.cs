/*
 * Lists the four roles a team member can hold, numbered from 0.
 */
namespace Teams
{
    internal enum TeamMemberRole
    {
        teamMemberRoleProjectLeader,            // (0)
        teamMemberRoleEditor,                   // (1)
        teamMemberRoleReviewer,                 // (2)
        teamMemberRoleViewer,                   // (3)
    }
}
