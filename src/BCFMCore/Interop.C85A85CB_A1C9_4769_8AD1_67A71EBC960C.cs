/*
 * Callback delegate types; each takes one event-argument object, has no sender and returns
 * nothing.
 */
namespace BCFMCore
{
    using BCFMCore.IssueFilter;

    public delegate void PropertyUpdated(PropertyChangedArgs args);
}

namespace BCFMCore.IssueFilter
{
    public delegate void TrackAnalyticsCallback(TrackIssueFilterAnalyticsEventArgs args);
    public delegate void ViewUpdatedCallback(RefreshIssueFilterPanelEventArgs args);
}
