/*
 * Builds a list of member records from a MemberSource once, in the constructor, and answers
 * lookups against that list. TeamDataList keeps only members whose LQIoq70eG6 check passes. Each
 * record holds a lowercased name, a trimmed and lowercased second name wrapped in a resource
 * string, a lowercased email and a uint. TryGetMemberId returns that uint for the first record
 * that matches the query.
 */
using System;
using System.Collections.Generic;
using ResourceLookup;

namespace TeamRoster
{
    internal class MemberDirectory
    {
        #region Private Fields
        private readonly List<Tuple<string, string, string, uint>> _teamMembers;
        #endregion

        #region Public Constructors

        public MemberDirectory(MemberSource c)
        {
            _teamMembers = TeamDataList(c);
        }

        #endregion

        #region Public Methods

        public bool TryGetMemberId(string c, ref uint e)
        {
            // Empty input fails at once; on any failure e keeps the value the caller passed in.
            if ((c == string.Empty))
            {
                return false;
            }

            foreach (var o in _teamMembers)
            {
                // The query is wrapped in the same resource string as the stored second name, so
                // Contains looks for the wrapped query inside the wrapped stored value. These
                // comparisons are case-sensitive and the stored values are lowercase, so only
                // lowercase input can match.
                if (((o.Item2.Contains((ResourceStrings.GetString(17854) + (c + ResourceStrings.GetString(17854))))) || (o.Item1 == c)) 
                            || (o.Item3 == c))
                {
                    e = o.Item4;
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Private Methods

        private List<Tuple<string, string, string, uint>> TeamDataList(MemberSource c)
        {
            uint teamMemberCount = c.h3cQ9iWkI1();
            List<Tuple<string, string, string, uint>> t = new List<Tuple<string, string, string, uint>>();

            for (UInt32 i = 0; i < teamMemberCount; i++)
            {
                var teamMember = c.N63Q22B2PF(i);
                if ((c.N63Q22B2PF(i).LQIoq70eG6()))
                {
                    string teamMemberName = teamMember.bDcoj7RMNO().ToLower();
                    string teamMemberSecondaryName = (ResourceStrings.GetString(17854) + (teamMember.Pbvo4k6tiJ().Trim().ToLower() + ResourceStrings.GetString(17854)));
                    string teamMemberEmail = ValueReader.GjFSebOuJE(c, i, true).ToLower();
                    uint teamMemberRestrictionCount = c.SmdQ0ypumE(teamMember.AgNoBB37rE());

                    t.Add(new Tuple<string, string, string, uint>(teamMemberName, teamMemberSecondaryName, teamMemberEmail, teamMemberRestrictionCount));
                }
            }
            return t;
        }
        #endregion
    }
}
