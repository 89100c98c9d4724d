// Stands in for the issue-filter part of the module: the filter values, the filter dialog's presenter
// and controller (dropdown lists, check boxes, saved filters) and the filtering of a project's issues.
// The issues are read through IssueFilterController.Projects, which the plug-in or core sets.
// Saved filters are kept in a file of the user's application data (SavedFilters).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Interop2;

public class IssueFilterValues
{
    public bool mShowOpen = true, mShowResolved, mShowClosed, mShowToApprove = true, mHideInvisibleForAll;
    public int iAreaFilterIndex, iMilestoneFilterIndex, iLabelFilterIndex, iTypeFilterIndex, iCustomField1FilterIndex, iCustomField2FilterIndex, iPriorityFilterIndex;
    public OperatorType mPriorityOperator, mTimeOperator;
    public uint mTimeFilter;
    public string mAssignedToEmail, mCreatedByEmail, mApprovalEmail;
    // The e-mail values: empty for all, the plug-in's "Unassigned" marker for issues with no assignee.
    public const string Unassigned = "Unassigned";
    public uint iFilterFavoriteIdx = uint.MaxValue;
    public string sFilterText = string.Empty;
    public bool bSearchComments;

    public bool IsShowActive() => mShowOpen;
    public void SetShowActive(bool v) => mShowOpen = v;
    public bool IsShowResolved() => mShowResolved;
    public void SetShowResolved(bool v) => mShowResolved = v;
    public bool IsShowClosed() => mShowClosed;
    public void SetShowClosed(bool v) => mShowClosed = v;
    public bool IsShowToApprove() => mShowToApprove;
    public void SetShowToApprove(bool v) => mShowToApprove = v;
    public bool IsHideInvisibleForAll() => mHideInvisibleForAll;
    public void SetHideInvisibleForAll(bool v) => mHideInvisibleForAll = v;
    public int GetAreaIndex() => iAreaFilterIndex;
    public void SetAreaIndex(int v) => iAreaFilterIndex = v;
    public int GetMilestoneIndex() => iMilestoneFilterIndex;
    public void SetMilestoneIndex(int v) => iMilestoneFilterIndex = v;
    public int GetLabelIndex() => iLabelFilterIndex;
    public void SetLabelIndex(int v) => iLabelFilterIndex = v;
    public int GetTypeIndex() => iTypeFilterIndex;
    public void SetTypeIndex(int v) => iTypeFilterIndex = v;
    public int GetCustom1Index() => iCustomField1FilterIndex;
    public void SetCustom1Index(int v) => iCustomField1FilterIndex = v;
    public int GetCustom2Index() => iCustomField2FilterIndex;
    public void SetCustom2Index(int v) => iCustomField2FilterIndex = v;
    public int GetPriorityIndex() => iPriorityFilterIndex;
    public void SetPriorityIndex(int v) => iPriorityFilterIndex = v;
    public OperatorType GetPriorityOperator() => mPriorityOperator;
    public void SetPriorityOperator(OperatorType v) => mPriorityOperator = v;
    public uint GetDeadline() => mTimeFilter;
    public void SetDeadline(uint v) => mTimeFilter = v;
    public OperatorType GetDeadlineOperator() => mTimeOperator;
    public void SetDeadlineOperator(OperatorType v) => mTimeOperator = v;
    public string GetAssignedToEmail() => mAssignedToEmail;
    public void SetAssignedToEmail(string v) => mAssignedToEmail = v;
    public string GetCreatedByEmail() => mCreatedByEmail;
    public void SetCreatedByEmail(string v) => mCreatedByEmail = v;
    public string GetApprovalEmail() => mApprovalEmail;
    public void SetApprovalEmail(string v) => mApprovalEmail = v;
    public void SetFavoriteSet(uint set) => iFilterFavoriteIdx = set;
    public void SetSearchText(string v) => sFilterText = v ?? string.Empty;
    public void SetSearchComments(bool v) => bSearchComments = v;

    public IssueFilterValues Copy() => (IssueFilterValues)MemberwiseClone();

    public bool IsDifferentThan(IssueFilterValues o) =>
        mShowOpen != o.mShowOpen || mShowResolved != o.mShowResolved || mShowClosed != o.mShowClosed || mShowToApprove != o.mShowToApprove
        || mHideInvisibleForAll != o.mHideInvisibleForAll || iAreaFilterIndex != o.iAreaFilterIndex || iMilestoneFilterIndex != o.iMilestoneFilterIndex
        || iLabelFilterIndex != o.iLabelFilterIndex || iTypeFilterIndex != o.iTypeFilterIndex || iCustomField1FilterIndex != o.iCustomField1FilterIndex
        || iCustomField2FilterIndex != o.iCustomField2FilterIndex || iPriorityFilterIndex != o.iPriorityFilterIndex || mPriorityOperator != o.mPriorityOperator
        || mTimeFilter != o.mTimeFilter || mTimeOperator != o.mTimeOperator || Email(mAssignedToEmail) != Email(o.mAssignedToEmail)
        || Email(mCreatedByEmail) != Email(o.mCreatedByEmail) || Email(mApprovalEmail) != Email(o.mApprovalEmail)
        || iFilterFavoriteIdx != o.iFilterFavoriteIdx || sFilterText != o.sFilterText || bSearchComments != o.bSearchComments;

    /// <summary>Emails compare without case.</summary>
    internal static string Email(string e) => e?.ToLowerInvariant();
}

/// <summary>What the filter reads of a project: its option lists and its issues (see IssueFilterController.Projects).</summary>
public class IssueFilterProject
{
    public List<string> Types = new List<string>(), Areas = new List<string>(), Milestones = new List<string>(), Labels = new List<string>(),
        Priorities = new List<string>(), Custom1 = new List<string>(), Custom2 = new List<string>();
    public string Custom1Label = string.Empty, Custom2Label = string.Empty;
    /// <summary>The project's users: email and display name.</summary>
    public List<KeyValuePair<string, string>> Users = new List<KeyValuePair<string, string>>();
    public string CurrentUserEmail;
    public List<IssueFilterItem> Issues = new List<IssueFilterItem>();
}

public enum IssueFilterStatus { Active, Resolved, Closed }

/// <summary>One issue as the filter reads it. Option fields hold the index in the project's list, -1 for none.</summary>
public class IssueFilterItem
{
    public uint Index;
    public IssueFilterStatus Status;
    public int Type = -1, Area = -1, Milestone = -1, Priority = -1, Custom1 = -1, Custom2 = -1;
    public List<int> Labels = new List<int>();
    public string AssignedTo, CreatedBy;
    /// <summary>All approvers' emails, and those whose approval is still awaited.</summary>
    public List<string> Approvers = new List<string>(), PendingApprovers = new List<string>();
    public bool VisibleForAll = true;
    /// <summary>Favourite sets the issue belongs to, one bit per set.</summary>
    public uint Favorites;
    /// <summary>Deadline in days since 1970-01-01, 0 for none.</summary>
    public uint DeadlineDay;
    public string Title = string.Empty, Description = string.Empty;
    public List<string> Comments = new List<string>();
}

public class IssueFilterController
{
    /// <summary>Gives the project at an index of the open projects list; set by the plug-in or core.</summary>
    public static Func<int, IssueFilterProject> Projects;
    private readonly IssueFilterPresenter _presenter;
    private readonly string _key;
    /// <summary>The filters saved under the session info the controller is given, as the file holds them.</summary>
    internal readonly List<SavedIssueFilter> Saved;

    public IssueFilterController(IssueFilterPresenter presenter, string authToken, string sessionInfo, string clientId)
    {
        _presenter = presenter;
        _key = sessionInfo ?? string.Empty;
        Saved = SavedFilters.Read().FirstOrDefault(s => s.Key == _key)?.Filters ?? new List<SavedIssueFilter>();
    }

    static IssueFilterProject Project(int index) => (index >= 0 ? Projects?.Invoke(index) : null) ?? new IssueFilterProject();

    /// <summary>Fills result with the indices of the project's issues that pass every filter value.</summary>
    public static void FilterIssues(int projectIndex, IssueFilterValues v, IssueIndexVector result)
    {
        result.Clear();
        IssueFilterProject p = Project(projectIndex);
        foreach (IssueFilterItem i in p.Issues.Where(i => Passes(p, v, i)))
            result.Add(i.Index);
    }

    static bool Passes(IssueFilterProject p, IssueFilterValues v, IssueFilterItem i)
    {
        string me = IssueFilterValues.Email(p.CurrentUserEmail);
        bool toApprove = me != null && i.PendingApprovers.Any(a => IssueFilterValues.Email(a) == me);
        bool status = i.Status == IssueFilterStatus.Active ? v.mShowOpen : i.Status == IssueFilterStatus.Resolved ? v.mShowResolved : v.mShowClosed;
        if (!status && !(v.mShowToApprove && toApprove)) return false;
        if (v.mHideInvisibleForAll && !i.VisibleForAll) return false;
        if (!Option(v.iAreaFilterIndex, i.Area) || !Option(v.iMilestoneFilterIndex, i.Milestone) || !Option(v.iTypeFilterIndex, i.Type)
            || !Option(v.iCustomField1FilterIndex, i.Custom1) || !Option(v.iCustomField2FilterIndex, i.Custom2)) return false;
        if (v.iLabelFilterIndex > 0 && !i.Labels.Contains(v.iLabelFilterIndex - 1)) return false;
        if (v.iPriorityFilterIndex > 0 && !Compare(v.mPriorityOperator, i.Priority, v.iPriorityFilterIndex - 1, i.Priority >= 0, false)) return false;
        if (v.mTimeFilter > 0 && !Compare(v.mTimeOperator, i.DeadlineDay, v.mTimeFilter, i.DeadlineDay > 0, v.mTimeOperator != OperatorType.Equals)) return false;
        string assigned = IssueFilterValues.Email(v.mAssignedToEmail);
        if (!string.IsNullOrEmpty(assigned) && IssueFilterValues.Email(i.AssignedTo ?? string.Empty) != (assigned == IssueFilterValues.Email(IssueFilterValues.Unassigned) ? string.Empty : assigned)) return false;
        string creator = IssueFilterValues.Email(v.mCreatedByEmail);
        if (!string.IsNullOrEmpty(creator) && IssueFilterValues.Email(i.CreatedBy) != creator) return false;
        string approver = IssueFilterValues.Email(v.mApprovalEmail);
        if (!string.IsNullOrEmpty(approver) && !i.Approvers.Any(a => IssueFilterValues.Email(a) == approver)) return false;
        if (v.iFilterFavoriteIdx < 32 && (i.Favorites & (1u << (int)v.iFilterFavoriteIdx)) == 0) return false;
        if (string.IsNullOrEmpty(v.sFilterText)) return true;
        return new[] { i.Title, i.Description }.Concat(v.bSearchComments ? i.Comments : Enumerable.Empty<string>())
            .Any(t => t != null && t.IndexOf(v.sFilterText, StringComparison.OrdinalIgnoreCase) >= 0);
    }

    /// <summary>A dropdown filter value: 0 is all, n is the option at index n - 1.</summary>
    static bool Option(int filter, int value) => filter <= 0 || value == filter - 1;

    /// <summary>Compares an issue value with the filter value; an issue without a value passes when missingPasses says so.</summary>
    static bool Compare(OperatorType op, long value, long filter, bool hasValue, bool missingPasses)
    {
        if (op == OperatorType.None) return true;
        if (!hasValue) return missingPasses;
        return op == OperatorType.Equals ? value == filter : op == OperatorType.LessThanOrEquals ? value <= filter : value >= filter;
    }

    public void InitializeView(int projectIndex) => _presenter.Load(Project(projectIndex), Saved);
    public void SelectFilterForFilterValues(IssueFilterValues v) => _presenter.Select(v.Copy(), Saved.FindIndex(s => !s.Values.IsDifferentThan(v)));
    public void UpdateView() => _presenter.Refresh(UIRefreshHintFlag.RefreshAll);
    public IssueFilterValues GetSelectedIssueFilterValues() => _presenter.Values.Copy();
    public void ResetIssueFilters() { _presenter.Select(new IssueFilterValues(), -1); UpdateView(); }

    public void SaveIssueFilter(string name, bool select)
    {
        Saved.Add(new SavedIssueFilter { Guid = Guid.NewGuid().ToString(), Name = name, Values = _presenter.Values.Copy() });
        SavedFilters.Write(_key, Saved);
        if (select) _presenter.Select(_presenter.Values, Saved.Count - 1);
        _presenter.Track(IssueFilterAnalyticsEvent.IssueFilterSavedEvent);
        UpdateView();
    }

    public void DeleteSavedIssueFilter(string guid)
    {
        Saved.RemoveAll(s => s.Guid == guid);
        SavedFilters.Write(_key, Saved);
        _presenter.Select(_presenter.Values, -1);
        UpdateView();
    }

    public void ChangeSavedIssueFilter(string guid)
    {
        int index = Saved.FindIndex(s => s.Guid == guid);
        if (index < 0 || _presenter.SelectedFilterStringValue() == guid) return;
        _presenter.Select(Saved[index].Values.Copy(), index);
        _presenter.Track(IssueFilterAnalyticsEvent.SavedIssueFilterSelectedEvent);
        UpdateView();
    }
}

public class SavedIssueFilter
{
    public string Guid, Name;
    public IssueFilterValues Values;
}

/// <summary>The filters saved under one key; all keys' filters are kept in IssueFilters.xml of the
/// plug-in's settings folder in the user's application data (APPDATA\ICT\BCF Manager).</summary>
public class SavedFilters
{
    [XmlAttribute] public string Key;
    public List<SavedIssueFilter> Filters = new List<SavedIssueFilter>();

    static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<SavedFilters>));
    static string FilePath => Path.Combine(Environment.GetEnvironmentVariable("APPDATA") ?? Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ICT", "BCF Manager", "IssueFilters.xml");

    internal static List<SavedFilters> Read()
    {
        if (!File.Exists(FilePath)) return new List<SavedFilters>();
        using (FileStream f = File.OpenRead(FilePath)) return (List<SavedFilters>)serializer.Deserialize(f);
    }

    internal static void Write(string key, List<SavedIssueFilter> filters)
    {
        List<SavedFilters> all = Read();
        all.RemoveAll(s => s.Key == key);
        all.Add(new SavedFilters { Key = key, Filters = filters });
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        using (FileStream f = File.Create(FilePath)) serializer.Serialize(f, all);
    }
}

/// <summary>The filter dialog's state: dropdown lists and selections, check boxes, saved filters.</summary>
public class IssueFilterPresenter
{
    public const uint ItemAll = 0, ItemUnassigned = uint.MaxValue - 1, ItemNoSelection = uint.MaxValue;
    private readonly string _all, _unassigned;
    private IssueFilterProject _project = new IssueFilterProject();
    private List<SavedIssueFilter> _saved = new List<SavedIssueFilter>();
    private int _selectedSaved = -1;
    private IssueFilterCallback _callback;
    internal IssueFilterValues Values = new IssueFilterValues();

    public IssueFilterPresenter(string allText, string unassignedText)
    {
        _all = allText;
        _unassigned = unassignedText;
    }

    public void SetCallback(IssueFilterCallback callback) => _callback = callback;

    internal void Load(IssueFilterProject project, List<SavedIssueFilter> saved)
    {
        _project = project;
        _saved = saved;
    }

    internal void Select(IssueFilterValues values, int savedIndex)
    {
        Values = values;
        _selectedSaved = savedIndex;
    }

    internal void Refresh(UIRefreshHintFlag hints) => _callback?.Run(new RefreshIssueFilterPanelEventArgs((uint)hints));

    internal void Track(IssueFilterAnalyticsEvent e) => _callback?.TrackAnalyticsEvent(new TrackIssueFilterAnalyticsEventArgs((uint)e));

    /// <summary>Any change of a value leaves the selected saved filter.</summary>
    void Changed()
    {
        _selectedSaved = -1;
        Refresh(UIRefreshHintFlag.RefreshSavedFilterSelectedItem | UIRefreshHintFlag.RefreshDeleteButton | UIRefreshHintFlag.RefreshResetButton);
    }

    // Saved filters
    public uint SavedFiltersMaxCount() => (uint)_saved.Count;
    public string SavedFilterName(uint i) => i < _saved.Count ? _saved[(int)i].Name : string.Empty;
    public string SavedFilterGuid(uint i) => i < _saved.Count ? _saved[(int)i].Guid : string.Empty;
    public string SelectedFilterStringValue() => _selectedSaved >= 0 && _selectedSaved < _saved.Count ? _saved[_selectedSaved].Guid : string.Empty;
    public void UnselectSavedFilter() { _selectedSaved = -1; Refresh(UIRefreshHintFlag.RefreshDeleteButton); }
    public bool CanDelete() => SelectedFilterStringValue().Length > 0;
    public bool CanReset() => Values.IsDifferentThan(new IssueFilterValues());
    public bool CanSave() => true;

    // Check boxes (UICheckBoxId)
    public bool IsCheckBoxEnabled(int id) => id != (int)UICheckBoxId.IssuesIHaveToApprove || !string.IsNullOrEmpty(_project.CurrentUserEmail);

    public bool IsCheckBoxChecked(int id)
    {
        switch ((UICheckBoxId)id)
        {
            case UICheckBoxId.ActiveIssues: return Values.mShowOpen;
            case UICheckBoxId.ResolvedIssues: return Values.mShowResolved;
            case UICheckBoxId.ClosedIssues: return Values.mShowClosed;
            case UICheckBoxId.HideIssuesNotVisibleForAll: return Values.mHideInvisibleForAll;
            default: return Values.mShowToApprove;
        }
    }

    public void ChangeIssueFilterCheckBox(uint id, bool value)
    {
        if (IsCheckBoxChecked((int)id) == value) return;
        switch ((UICheckBoxId)id)
        {
            case UICheckBoxId.ActiveIssues: Values.mShowOpen = value; break;
            case UICheckBoxId.ResolvedIssues: Values.mShowResolved = value; break;
            case UICheckBoxId.ClosedIssues: Values.mShowClosed = value; break;
            case UICheckBoxId.HideIssuesNotVisibleForAll: Values.mHideInvisibleForAll = value; break;
            default: Values.mShowToApprove = value; break;
        }
        Changed();
    }

    // Deadline (days since 1970-01-01)
    public uint SelectedFilterDeadline() => Values.mTimeFilter;
    public void ChangeIssueFilterDeadline(uint days) { if (Values.mTimeFilter == days) return; Values.mTimeFilter = days; Changed(); }

    // Dropdowns (UIDropDownId): item values are 0 for all and n for the option at index n - 1;
    // user dropdowns use the same numbering over the project's users, plus ItemUnassigned.
    public string GetDropdownLabel(uint id) =>
        id == (uint)UIDropDownId.CustomLabel1 ? _project.Custom1Label : id == (uint)UIDropDownId.CustomLabel2 ? _project.Custom2Label : string.Empty;

    List<string> Options(UIDropDownId id)
    {
        switch (id)
        {
            case UIDropDownId.IssueType: return _project.Types;
            case UIDropDownId.Area: return _project.Areas;
            case UIDropDownId.Milestone: return _project.Milestones;
            case UIDropDownId.Label: return _project.Labels;
            case UIDropDownId.Priority: return _project.Priorities;
            case UIDropDownId.CustomLabel1: return _project.Custom1;
            case UIDropDownId.CustomLabel2: return _project.Custom2;
            case UIDropDownId.AssignedTo:
            case UIDropDownId.CreatedBy:
            case UIDropDownId.Approval: return _project.Users.Select(u => string.IsNullOrEmpty(u.Value) ? u.Key : u.Value).ToList();
            default: return null;
        }
    }

    List<KeyValuePair<uint, string>> Items(uint id)
    {
        UIDropDownId d = (UIDropDownId)id;
        if (d == UIDropDownId.FilterSelect)
            return _saved.Select((s, i) => new KeyValuePair<uint, string>((uint)i, s.Name)).ToList();
        if (d == UIDropDownId.PriorityOperator || d == UIDropDownId.DeadlineOperator)
            return new[] { OperatorType.Equals, OperatorType.LessThanOrEquals, OperatorType.GreaterThanOrEquals }
                .Select(o => new KeyValuePair<uint, string>((uint)o, o == OperatorType.Equals ? "=" : o == OperatorType.LessThanOrEquals ? "<=" : ">=")).ToList();
        List<KeyValuePair<uint, string>> items = new List<KeyValuePair<uint, string>> { new KeyValuePair<uint, string>(ItemAll, _all) };
        if (d == UIDropDownId.AssignedTo) items.Add(new KeyValuePair<uint, string>(ItemUnassigned, _unassigned));
        items.AddRange((Options(d) ?? new List<string>()).Select((o, i) => new KeyValuePair<uint, string>((uint)i + 1, o)));
        return items;
    }

    public uint UIListMaxCount(uint id) => (uint)Items(id).Count;

    public DropdownItemPair UIListFrom(uint id, uint i)
    {
        KeyValuePair<uint, string> item = Items(id)[(int)i];
        return new DropdownItemPair(item.Key, item.Value);
    }

    public bool IsDropdownEnabled(uint id) => Items(id).Count > 1 || (UIDropDownId)id == UIDropDownId.FilterSelect;

    uint UserItem(string email)
    {
        if (string.IsNullOrEmpty(email)) return ItemAll;
        if (email == IssueFilterValues.Unassigned) return ItemUnassigned;
        int i = _project.Users.FindIndex(u => IssueFilterValues.Email(u.Key) == IssueFilterValues.Email(email));
        return i < 0 ? ItemAll : (uint)i + 1;
    }

    string UserEmail(uint item) =>
        item == ItemUnassigned ? IssueFilterValues.Unassigned : item == ItemAll || item > _project.Users.Count ? string.Empty : _project.Users[(int)item - 1].Key;

    public uint SelectedFilterIdFrom(uint id)
    {
        IssueFilterValues v = Values;
        switch ((UIDropDownId)id)
        {
            case UIDropDownId.FilterSelect: return _selectedSaved < 0 ? ItemNoSelection : (uint)_selectedSaved;
            case UIDropDownId.IssueType: return (uint)Math.Max(0, v.iTypeFilterIndex);
            case UIDropDownId.Area: return (uint)Math.Max(0, v.iAreaFilterIndex);
            case UIDropDownId.Milestone: return (uint)Math.Max(0, v.iMilestoneFilterIndex);
            case UIDropDownId.Label: return (uint)Math.Max(0, v.iLabelFilterIndex);
            case UIDropDownId.Priority: return (uint)Math.Max(0, v.iPriorityFilterIndex);
            case UIDropDownId.CustomLabel1: return (uint)Math.Max(0, v.iCustomField1FilterIndex);
            case UIDropDownId.CustomLabel2: return (uint)Math.Max(0, v.iCustomField2FilterIndex);
            case UIDropDownId.PriorityOperator: return (uint)v.mPriorityOperator;
            case UIDropDownId.DeadlineOperator: return (uint)v.mTimeOperator;
            case UIDropDownId.AssignedTo: return UserItem(v.mAssignedToEmail);
            case UIDropDownId.CreatedBy: return UserItem(v.mCreatedByEmail);
            default: return UserItem(v.mApprovalEmail);
        }
    }

    public void ChangeIssueFilterDropdown(uint id, uint item)
    {
        IssueFilterValues v = Values;
        if (SelectedFilterIdFrom(id) == item) return;
        switch ((UIDropDownId)id)
        {
            case UIDropDownId.FilterSelect: return;
            case UIDropDownId.IssueType: v.iTypeFilterIndex = (int)item; break;
            case UIDropDownId.Area: v.iAreaFilterIndex = (int)item; break;
            case UIDropDownId.Milestone: v.iMilestoneFilterIndex = (int)item; break;
            case UIDropDownId.Label: v.iLabelFilterIndex = (int)item; break;
            case UIDropDownId.Priority: v.iPriorityFilterIndex = (int)item; break;
            case UIDropDownId.CustomLabel1: v.iCustomField1FilterIndex = (int)item; break;
            case UIDropDownId.CustomLabel2: v.iCustomField2FilterIndex = (int)item; break;
            case UIDropDownId.PriorityOperator: v.mPriorityOperator = (OperatorType)item; break;
            case UIDropDownId.DeadlineOperator: v.mTimeOperator = (OperatorType)item; break;
            case UIDropDownId.AssignedTo: v.mAssignedToEmail = UserEmail(item); break;
            case UIDropDownId.CreatedBy: v.mCreatedByEmail = UserEmail(item); break;
            default: v.mApprovalEmail = UserEmail(item); break;
        }
        Changed();
    }
}
