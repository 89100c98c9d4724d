/*
 * Independent boolean switches, one per issue action; a default value has every flag false, and as
 * a struct it is copied on assignment.
 */
namespace IssueActions
{
    internal struct IssueActionFlags
    {
        public bool UpdateIssue;
        public bool OverwritePublish;
        public bool PublishNow;
        public bool PutOnHold;
        public bool AllowPublish;
        public bool DiscardReload;
        public bool Reload;
        public bool ViewInBc;
        public bool Resolve;
        public bool Close;
        public bool ResolveClose;
        public bool Reactivate;
        public bool Reopen;
        public bool Approve;
        public bool Reject;
        public bool Favorites;
    }
}
