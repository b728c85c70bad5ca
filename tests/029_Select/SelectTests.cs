using CommMgr;
using IxteLix;
using Select;
using Select.ViewModel;
using Xunit;

namespace Tests.Select
{
    /// <summary>
    /// The start screen's found devices: families by virtual ID, arrival and removal, and the
    /// status shown for a device and a family.
    /// </summary>
    public class SelectTests
    {
        private static ConnectDeviceInfo Found(string ip, string name, string virtualID, string status = "0")
        {
            var discovery = new CDiscovery();
            discovery.VirtualDID = virtualID;
            discovery.StatusMessage = status;
            return new ConnectDeviceInfo(ip, name, discovery);
        }

        [Fact]
        public void DevicesAreGroupedByVirtualIDAndFollowArrivalAndRemoval()
        {
            var list = new DeviceList();
            list.HandleDeviceArrival(Found("10.0.0.1", "Lobby", "7"));
            list.HandleDeviceArrival(Found("10.0.0.2", "Hall", "7"));
            list.HandleDeviceArrival(Found("10.0.0.3", "New", DeviceFamily.VIRTUALID_UNCONFIGURED));
            list.HandleDeviceArrival(Found("10.0.0.2", "Hall", "7"));

            Assert.Equal(2, list.Families.Count);
            DeviceFamily family = list.Families[0];
            Assert.Equal("Lobby (2)  10.0.0.1", family.FamilyDeviceName);
            Assert.True(family.CanConnect);
            Assert.Equal("Unconfigured Devices (1)", list.Families[1].FamilyDeviceName);
            Assert.False(list.Families[1].CanConnect);

            // A device that comes back under another virtual ID leaves its old family.
            list.HandleDeviceArrival(Found("10.0.0.1", "Lobby", "9"));
            Assert.Equal("Hall (1)  10.0.0.2", family.FamilyDeviceName);
            Assert.Equal(3, list.Families.Count);

            // The last device removed takes its family with it.
            list.HandleDeviceRemoval("10.0.0.2");
            Assert.DoesNotContain(family, list.Families);
            Assert.Equal(2, list.Families.Count);
        }

        [Theory]
        [InlineData("5", "0", EDeviceStatus.Good)]
        [InlineData("0", "0", EDeviceStatus.Warning)]
        [InlineData("0", "1", EDeviceStatus.Error)]
        [InlineData("5", "00000000000000001", EDeviceStatus.Error)]
        public void DeviceStatusComesFromTheStatusMessageAndVirtualID(string virtualID, string status, EDeviceStatus expected)
        {
            var device = new DeviceInfo(Found("10.0.0.1", "Lobby", virtualID, status));
            Assert.Equal(expected, device.DeviceStatus);
        }

        [Fact]
        public void AFamilyShowsItsMostCriticalDevice()
        {
            var family = new DeviceFamily("5");
            Assert.Equal(EDeviceStatus.Unknown, family.FamilyStatus);

            family.HandleDeviceArrival(Found("10.0.0.1", "A", "5"));
            family.HandleDeviceArrival(Found("10.0.0.2", "B", "5", "3"));
            Assert.Equal(EDeviceStatus.Error, family.FamilyStatus);

            // An update of the same address replaces its status.
            family.HandleDeviceArrival(Found("10.0.0.2", "B", "5"));
            Assert.Equal(EDeviceStatus.Good, family.FamilyStatus);
            Assert.Equal(2, family.Devices.Count);
        }
    }
}
