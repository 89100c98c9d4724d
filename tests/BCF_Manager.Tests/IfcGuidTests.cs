using System;
using BCF;
using Xunit;

namespace BCF_Manager.Tests
{
    // Components of a viewpoint are matched to model items by their 22-character IFC GUIDs.
    public class IfcGuidTests
    {
        [Fact]
        public void GuidSurvivesTheRoundTripThroughItsIfcForm()
        {
            Guid guid = new Guid("12345678-9abc-def0-1234-56789abcdef0");
            string ifc = IfcGuid.ToIfcGuid(guid);
            Assert.Equal(22, ifc.Length);
            Assert.Equal(guid, IfcGuid.FromIfcGUID(ifc));
        }
    }
}
