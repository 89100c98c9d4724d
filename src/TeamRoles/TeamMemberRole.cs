/*
 * Team roles; ProjectLeader is 0, so an unset value means project leader.
 */
namespace TeamRoles
{
    internal enum TeamMemberRole
    {
        teamMemberRoleEditor = 1,
        teamMemberRoleProjectLeader = 0,
        teamMemberRoleReviewer = 2,
        teamMemberRoleViewer = 3
    }
}
