namespace App.Features;

/// <summary>
/// Each member has an explicit number, so adding, removing or reordering names never changes the
/// value of the others. featureUnknown is 0, which is also the value of an uninitialised
/// ProductFeature field. Keep existing numbers and give new features the next free value.
/// </summary>
internal enum ProductFeature
{
    featureUnknown = 0,
    featureReportsXlsPdfIssues = 1,
    featureReportsXlsPdfActivities = 2,
    featureReportsXlsPdf_graphs = 3,
    featureReportsScheduledMailActivitesProjectLeader = 4,
    featureReportsXlsPdfBcfIssuesForNonProjectLeader = 5,
    featureReportsCombineGraphAndPdf = 6,
    featureProjectsUseSettingsTemplate = 7,
    featureProjectsSetOwner = 8,
    featureAreaSetOwner = 9,
    featureIssuesSetClosingRights = 10,
    featureIssuesSetVisibility = 11,
    featureIssuesSetApprovalList = 12,
    featureIssuesMandatoryFields = 13,
    featureIssuesCustomFields = 14,
    featureGraphsSettingsAccess = 15,
    featureGraphsIssuesPerCompany = 16,
    featureGraphsIssuesPerPriority = 17,
    featureGraphsIssuesTimeToClose = 18,
    featureGraphsActivityOverTime = 19,
    featureGraphsIssuesOverTime = 20,
    featureGraphsCrossProject = 21,
    featureIntegrationsBim360 = 22,
    featureIntegrationsDropbox = 23,
    featureIntegrationsTrimbleConnect = 24,
    featureLicensingMultipleLicensepools = 25,
    featureLicensingOnedriveBusiness = 26,
    featurePowerBIApi = 27,
    featurePowerBIAPIActivity = 28,
    featureIssuesVisibilityFilter = 29,
    featureIDSEditor = 30,
}
