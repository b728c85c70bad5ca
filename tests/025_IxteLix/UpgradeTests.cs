using RmrProtocol;
using Xunit;

namespace Tests.IxteLix
{
    /// <summary>
    /// Upgrading version-1 objects (023) to version 3: values are kept, and pass through the
    /// version-3 setters, so a value beyond the version-3 range is clamped.
    /// </summary>
    public class UpgradeTests
    {
        private static global::RmrProtocol.CInput VersionOneInput(float gain)
        {
            global::RmrProtocol.CInput v1 = new global::RmrProtocol.CInput();
            v1.ID = 3;
            v1.Name = "Podium";
            v1.Gain = gain;
            v1.Mute = 1;
            CIDNode node = new CIDNode();
            node.ObjectID = 3;
            node.Type = 2;
            v1.LocationID.VersionNumber = 1;
            v1.LocationID.Count = 1;
            v1.LocationID.IDNode = new CIDNode[] { node };
            return v1;
        }

        [Fact]
        public void VersionOneInputKeepsItsValues()
        {
            global::RmrProtocol.CInput v1 = VersionOneInput(-6.5f);

            global::IxteLix.CInput v3 = new global::IxteLix.CInput(v1);

            Assert.Equal(3u, v3.ID);
            Assert.Equal("Podium", v3.Name);
            Assert.Equal(-6.5m, v3.Gain);
            Assert.Equal(1, v3.Mute);
            Assert.True(v3.LocationIDEquals(v1.LocationID));
        }

        [Fact]
        public void VersionOneValueBeyondVersionThreeRangeIsClamped()
        {
            global::RmrProtocol.CIDList v1 = new global::RmrProtocol.CIDList();
            v1.ID = 0xFFFFFF00;
            Assert.Equal(0xFFFFFF00, v1.ID);

            global::IxteLix.CIDList v3 = new global::IxteLix.CIDList(v1);

            Assert.Equal(global::IxteLix.CIDList.ID_Max, v3.ID);
        }
    }
}
