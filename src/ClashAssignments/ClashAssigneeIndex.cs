using System.Collections.Generic;
using System.Linq;

using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using ClashTesting;

namespace ClashAssignments {
    /// <summary>
    /// Maps result and group Guid text to the lowered assignee name.
    /// </summary>
    internal class ClashAssigneeIndex {
        private readonly ClashTestLocator _clashTestDocument;
        private readonly Dictionary<string, string> _clashGuidWithOwner;

        public ClashAssigneeIndex() {
            // The map is filled once here; clash changes made later are not seen by GetOwner.
            _clashTestDocument = new ClashTestLocator();

            // Extracting the assigned user from clash result is very long process, for each clash. For having the particular clash consume that
            //  time, we are storing the clash test in dictionary while constructing. We have initial cost and later it will be inexpensive
            _clashGuidWithOwner = _clashTestDocument.HasTests() ? CreateClashOwnerMap() : new Dictionary<string, string>();
        }

        public string GetOwner(string clashGuid) {
            // A missing Guid leaves assignedUser null, which the caller sees as an empty string.
            _clashGuidWithOwner.TryGetValue(clashGuid, out string assignedUser);

            return assignedUser ?? string.Empty;
        }

        // Construct a clash tst hashmap, of clash guid as the key and assigned user as the value
        private Dictionary<string, string> CreateClashOwnerMap() {
            Dictionary<string, string> dictClashGuidWithOwner = new Dictionary<string, string>();
            // Iterate the test clash from the document
            foreach (ClashTest clashTest in _clashTestDocument.GetTests().Tests) {
                // Iteration of children of test clash. Either group or iten
                foreach (SavedItem innerItem in clashTest.Children) {
                    // If it is a group, then clash will result in sub group and iten
                    if (innerItem.IsGroup) {
                        List<string> childAssingees = new List<string>();
                        foreach (SavedItem child in ((ClashResultGroup)innerItem).Children) {
                            IClashResult insideClashItem = child as IClashResult;
                            // Children with no assignee add nothing here, so they neither block
                            // nor count toward the group's shared owner.
                            if (insideClashItem?.RepresentativeResult?.AssignedTo != null) {
                                childAssingees.Add(insideClashItem.RepresentativeResult.AssignedTo.ToLower());
                            }
                            if (insideClashItem != null && insideClashItem.RepresentativeResult != null && !string.IsNullOrWhiteSpace(insideClashItem.AssignedTo)) {
                                // Dictionary.Add throws on a repeated key, so a result Guid met
                                // twice across tests or groups stops the whole build.
                                dictClashGuidWithOwner.Add(insideClashItem.RepresentativeResult.Guid.ToString(), insideClashItem.AssignedTo.ToLower());
                            }
                        }
                        // A group gets an owner only when every collected child assignee is the
                        // same lowered name and that name is not blank; a group with no assigned
                        // children is left out.
                        if (childAssingees.Count() > 0 && childAssingees.All(o => o == childAssingees[0]) && !string.IsNullOrWhiteSpace(childAssingees[0])) {
                            dictClashGuidWithOwner.Add(innerItem.Guid.ToString(), childAssingees[0]);
                        }
                    }
                    else {
                        IClashResult insideClashItem = innerItem as IClashResult;
                        if (insideClashItem != null && insideClashItem.RepresentativeResult != null && !string.IsNullOrWhiteSpace(insideClashItem.AssignedTo)) {
                            dictClashGuidWithOwner.Add(insideClashItem.RepresentativeResult.Guid.ToString(), insideClashItem.AssignedTo.ToLower());
                        }
                    }
                }
            }
            return dictClashGuidWithOwner;
        }
    }
}
