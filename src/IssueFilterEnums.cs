/// <summary>
/// Enumerations for an issue filter screen: value kinds, filter rules, check boxes, drop-downs,
/// refresh hints, analytics events, avatar formats, operators, projects and versions, with no
/// logic. Members with the same name line up with an offset: a drop-down value and a refresh bit
/// position each equal the RuleType value plus one.
/// </summary>
public enum ValueType
{
    Boolean,
    String,
    DateTime
}

public enum RuleType : uint
{
    IssueType,
    Area,
    Milestone,
    Label,
    PriorityOperator,
    Priority,
    AssignedTo,
    Approval,
    CreatedBy,
    CustomLabel1,
    CustomLabel2,
    DeadlineOperator,
    Deadline,
    ActiveIssues,
    ResolvedIssues,
    ClosedIssues,
    HideIssuesNotVisibleForAll,
    IssuesIHaveToApprove
}

public enum UICheckBoxId
{
    ActiveIssues,
    ResolvedIssues,
    ClosedIssues,
    HideIssuesNotVisibleForAll,
    IssuesIHaveToApprove,
    /// <summary>
    /// First and Last alias the end members, so First through Last covers all five boxes;
    /// ActiveIssues is 0 here but 13 in RuleType.
    /// </summary>
    First = ActiveIssues,
    Last = IssuesIHaveToApprove
}

public enum UIRefreshHintFlag : uint
{
    /// <summary>
    /// Each member is one bit, so hints combine with |, for example RefreshArea | RefreshLabel is 4
    /// | 16 = 20.
    /// </summary>
    RefreshSavedFilterSelect = 1 << 0,
    RefreshIssueType = 1 << 1,
    RefreshArea = 1 << 2,
    RefreshMilestone = 1 << 3,
    RefreshLabel = 1 << 4,
    RefreshPriorityOperator = 1 << 5,
    RefreshPriority = 1 << 6,
    RefreshAssignedTo = 1 << 7,
    RefreshApproval = 1 << 8,
    RefreshCreatedBy = 1 << 9,
    RefreshCustomLabel1 = 1 << 10,
    RefreshCustomLabel2 = 1 << 11,
    RefreshDeadlineOperator = 1 << 12,
    RefreshDeadline = 1 << 13,
    RefreshActiveIssues = 1 << 14,
    RefreshResolvedIssues = 1 << 15,
    RefreshClosedIssues = 1 << 16,
    RefreshHideIssuesNotVisibleForAll = 1 << 17,
    RefreshIssuesIHaveToApprove = 1 << 18,
    RefreshDeleteButton = 1 << 19,
    RefreshResetButton = 1 << 20,
    RefreshSaveButton = 1 << 21,
    RefreshOKButton = 1 << 22,
    RefreshSavedFilterSelectedItem = 1 << 23,
    /// <summary>
    /// Sets all 32 bits, including bits 24 to 31 that no named hint uses.
    /// </summary>
    RefreshAll = 0xFFFFFFFF,
    RefreshNone = 0,
    /// <summary>
    /// Clears only bit 0, giving 0xFFFFFFFE.
    /// </summary>
    RefreshAllButSavedFilterSelect = RefreshAll & ~RefreshSavedFilterSelect
}

public enum IssueFilterAnalyticsEvent : uint
{
    IssueFilterSavedEvent,
    SavedIssueFilterSelectedEvent
}

public enum UIDropDownId : uint
{
    FilterSelect,
    IssueType,
    Area,
    Milestone,
    Label,
    PriorityOperator,
    Priority,
    AssignedTo,
    Approval,
    CreatedBy,
    CustomLabel1,
    CustomLabel2,
    DeadlineOperator,
    /// <summary>
    /// First and Last span 0 to 12, all thirteen drop-downs.
    /// </summary>
    First = FilterSelect,
    Last = DeadlineOperator
}

public enum AvatarType
{
    Unknown,
    SVG,
    PNG
}

public enum OperatorType
{
    None,
    Equals,
    LessThanOrEquals,
    GreaterThanOrEquals
}

public enum AnalyticsProject
{
    BC_DEV_TEST,
    BIMcollab_ZOOM,
    BIMcollab_BCFM
}
namespace Ahv5oy17LF35YfPPma
{
    internal enum BcfVersion
    {
        /// <summary>
        /// As the zero value, bcfVersion_no_bcf is what an unassigned field of this type holds.
        /// </summary>
        bcfVersion_no_bcf,
        bcfVersion_1_0,
        bcfVersion_1_1,
        bcfVersion_2_0,
        bcfVersion_2_1
    }
}
