/*
 * Keeps two shared static lookups and makes an issue's approvers match the approver list in the
 * import settings. SyncApprovers works out which ids the issue holds now, removes those absent
 * from the settings list and adds those missing from the issue. A failure on one id goes to
 * AppConfiguration.ResetState and the loop continues with the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Configuration;
using Autodesk.Navisworks.Api;

namespace BCF_Manager.Navisworks.Utils;

public class ClashIssueHelper
{
    public static SortedDictionary<string, uint> existingClashIssues;

    public static Dictionary<Guid, SavedViewpoint> savedViewpointLinks;

    /// <summary>
    /// Both collections start empty before first use; they are public, so any caller can fill or
    /// replace them.
    /// </summary>
    static ClashIssueHelper()
    {
        existingClashIssues = new SortedDictionary<string, uint>();
        savedViewpointLinks = new Dictionary<Guid, SavedViewpoint>();
    }

    internal static void SyncApprovers(BcfModel.DataModel project, IssueModel.Issue issue, ImportIssueProperties importSettings)
    {
        // A null list skips syncing entirely, whereas an empty list removes every approver.
        if (importSettings.cip.approvers == null)
            return;

        // Walks indexes 0 to DySAmMlvjh() minus one and turns each entry's user into an id through
        // project.C4U5i5UrfS.
        uint[] array = Enumerable.Select(Enumerable.Select(Enumerable.Range(0, (int)issue.DySAmMlvjh()), (int idx) => (uint)idx), (uint idx) => (uint)project.C4U5i5UrfS(issue.qfqAfbQ5NV(idx).m_pUser.JvbP0akbGy())).ToArray();
        // Except yields distinct ids, so a duplicate in either list is handled only once.
        IEnumerable<uint> source = Enumerable.Except(array, importSettings.cip.approvers);
        IEnumerable<uint> source2 = Enumerable.Except(importSettings.cip.approvers, array);

        foreach (uint item in source)
        {
            try
            {
                // The issue is searched again for each id, and the break removes only the first
                // matching entry.
                for (uint num = 0u; num < issue.DySAmMlvjh(); ++num)
                {
                    if (item == project.C4U5i5UrfS(issue.qfqAfbQ5NV(num).m_pUser.JvbP0akbGy()))
                    {
                        issue.F0vA3EMfQS(num);
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                AppConfiguration.ResetState(exception);
            }
        }

        foreach (uint current2 in source2)
        {
            try
            {
                issue.obJAOAyv7F(current2);
            }
            catch (Exception exception)
            {
                AppConfiguration.ResetState(exception);
            }
        }
    }
}
