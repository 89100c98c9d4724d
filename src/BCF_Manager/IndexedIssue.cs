// An issue paired with its index in the project's issue list.
namespace IssueIndexing
{
    internal sealed class IndexedIssue<TIssue, TIndex>
    {
        public readonly TIssue issue;
        public readonly TIndex issueIndex;

        public IndexedIssue(TIssue issue, TIndex issueIndex)
        {
            this.issue = issue;
            this.issueIndex = issueIndex;
        }
    }
}
