// Stands in for the core's side of the issue filter: the open project of a session (option lists,
// users, issues) as the filter module reads it through IssueFilterController.Projects.
using System;
using System.Collections.Generic;
using System.Linq;
using IssueModel;

namespace CoreLibrary
{
    public static class FilterSource
    {
        static int I(uint v) => v == uint.MaxValue ? -1 : (int)v;

        public static IssueFilterProject Of(BcfModel.DataModel p)
        {
            var f = new IssueFilterProject { CurrentUserEmail = p.CurrentUser?.Email };
            List<string> options(int id) => p.Field(id).Options.Select(o => o.Label).ToList();
            f.Types = options(4); f.Areas = options(6); f.Milestones = options(5); f.Labels = options(15); f.Priorities = options(7); f.Custom1 = options(11); f.Custom2 = options(12);
            // a custom field still under its internal name has no label of its own
            f.Custom1Label = p.Field(11).Label == BcfModel.IssueDataModel.FieldNames[11] ? "" : p.Field(11).Label;
            f.Custom2Label = p.Field(12).Label == BcfModel.IssueDataModel.FieldNames[12] ? "" : p.Field(12).Label;
            f.Users = p.Users.Select(u => new KeyValuePair<string, string>(u.Email, u.Name)).ToList();
            f.Issues = p.Issues.Select((i, n) => Item(i, (uint)n)).ToList();
            return f;
        }

        // Status 0 is active, 1 resolved, others closed; an issue with no visibility option is visible for all.
        static IssueFilterItem Item(Issue i, uint index) => new IssueFilterItem
        {
            Index = index, Status = (IssueFilterStatus)Math.Min(i.Status, 2u),
            Type = I(i.Type), Area = I(i.Area), Milestone = I(i.Milestone), Priority = I(i.Priority), Custom1 = I(i.Select1), Custom2 = I(i.Select2),
            Labels = i.Labels.Select(l => (int)l).ToList(),
            AssignedTo = i.AssignedTo?.Email, CreatedBy = i.CreationAuthor,
            Approvers = i.Approvers.Select(a => a.User?.Email).ToList(),
            PendingApprovers = i.Approvers.Where(a => !i.Approvals.ContainsKey(a)).Select(a => a.User?.Email).ToList(),
            VisibleForAll = i.Visib == uint.MaxValue, Favorites = i.Favorites, DeadlineDay = (uint)(i.Deadline / 86400),
            Title = i.Title, Description = i.Description, Comments = i.Comments.Select(c => c.Text).ToList(),
        };
    }
}
