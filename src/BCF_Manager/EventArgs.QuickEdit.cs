// Event arguments of the quick-edit, quick-comment and picture-box events (their delegates are in
// NORVARIA_BCF_Image_Item_Int.cs).
using System;

namespace BCF_Manager
{
    public class AddQuickCommentEventArgs : EventArgs
    {
        public AddQuickCommentEventArgs(string comment, bool withSnapshot)
        {
            Comment = comment;
            WithSnapshot = withSnapshot;
        }

        public string Comment { get; }
        public bool WithSnapshot { get; }
        public string comment => Comment;
        public bool captureViewpoint => WithSnapshot;
    }

    /// <summary>
    /// Made without an index, the owner is removed (Unassigned).
    /// </summary>
    public class ChangeIssueOwnerEventArgs : EventArgs
    {
        public ChangeIssueOwnerEventArgs() { Unassigned = true; }
        public ChangeIssueOwnerEventArgs(uint ownerIndex) { OwnerIndex = ownerIndex; }

        public uint OwnerIndex { get; }
        public bool Unassigned { get; }
    }

    public class ChangeIssueStatusEventArgs : EventArgs
    {
        public ChangeIssueStatusEventArgs(uint status, string analyticsEvent)
        {
            Status = status;
            AnalyticsEvent = analyticsEvent;
        }

        public uint Status { get; }
        public string AnalyticsEvent { get; }
    }

    public class PictureBoxToolClickedEventArgs : EventArgs
    {
    }
}
