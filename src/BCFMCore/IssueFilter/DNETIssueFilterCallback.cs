/*
 * Forwards issue filter panel refreshes and analytics events from the base callback type to two
 * stored delegates.
 */
namespace BCFMCore.IssueFilter
{
    public partial class DNETIssueFilterCallback : IssueFilterCallback
    {
        private readonly ViewUpdatedCallback _callback;
        private readonly TrackAnalyticsCallback _cbTrackAnalytics;

        public override void Run(RefreshIssueFilterPanelEventArgs eventArgs)
        {
            _callback(eventArgs);
        }

        public override void TrackAnalyticsEvent(TrackIssueFilterAnalyticsEventArgs eventArgs)
        {
            // The analytics delegate is optional: when it is null the event is skipped instead of
            // invoked.
            var callback = _cbTrackAnalytics;
            if (callback != null)
                callback(eventArgs);
        }
    }
}
