/*
 * Builds a member list once from a data model and looks up a member's numeric id by name. Each
 * entry stores a lowercased login, a trimmed lowercased display name wrapped on both sides in a
 * string-table delimiter, lowercased item text, and the id. A name matches if it equals the login
 * or item text, or if the delimited name appears inside the wrapped display name.
 */
using System;
using System.Collections.Generic;
using App.Configuration;
using BcfModel;
using Resources2;

namespace TeamMembers
{
    internal class TeamMemberRegistry
    {
        private readonly List<Tuple<string, string, string, uint>> _teamMembers;

        public TeamMemberRegistry(DataModel data)
        {
            _teamMembers = BuildMembers(data);
        }

        /// <summary>
        /// The name is not lowercased here, so only lowercase input can match. The first match
        /// wins, and id is left unchanged when nothing matches.
        /// </summary>
        public bool TryGetMemberId(string name, ref uint id)
        {
            if (name == string.Empty) return false;
            foreach (var member in _teamMembers)
            {
                if (member.Item1 != name
                    && !member.Item2.Contains(StringTable.GetString(17854) + name + StringTable.GetString(17854))
                    && member.Item3 != name) continue;
                id = member.Item4;
                return true;
            }
            return false;
        }

        private List<Tuple<string, string, string, uint>> BuildMembers(DataModel data)
        {
            var count = data.p7J5tjiWlt();
            var members = new List<Tuple<string, string, string, uint>>();
            for (uint index = 0; index < count; index++)
            {
                var user = data.nly57oZouF(index);
                // Users that fail this check are skipped, so the list can be shorter than count.
                if (data.nly57oZouF(index).emRPqb6XmX())
                {
                    var login = user.q4aPjR1c8q().ToLower();
                    var displayName = StringTable.GetString(17854) + user.ePyP4c7LkB().Trim().ToLower() + StringTable.GetString(17854);
                    var itemText = AppConfiguration.GetItemText(data, index, true).ToLower();
                    var memberId = data.C4U5i5UrfS(user.JvbP0akbGy());
                    members.Add(new Tuple<string, string, string, uint>(login, displayName, itemText, memberId));
                }
            }
            return members;
        }
    }
}
