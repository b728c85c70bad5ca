using System.Xml.Linq;
using Model;
using Xunit;
using global::Common.Devices;

namespace Tests.Model
{
    /// <summary>
    /// What a kernel writes out and reads back.
    /// </summary>
    public class KernelFileTests
    {
        [Fact]
        public void AnExportedKernelCarriesItsPLinkDeviceAllocations()
        {
            var kernel = new Kernel(true);
            kernel.AddPLinkDevice(5, 0, PlinkDeviceInfo.PlinkDeviceType.BeamformingMic, "BF", 0);
            kernel.AddPLinkDevice(5, 1, PlinkDeviceInfo.PlinkDeviceType.BeamformingMic, "BF 2", 1);
            kernel.AllocatePLinkDeviceToPhysRoom(1, 7, 0, 0, true);

            var exported = (global::IxteLix.CKernel)kernel.GetRmrObject();

            Assert.Equal(2, exported.PLinkDeviceAllocations.Length);
            Assert.Equal(1u, exported.PLinkDeviceAllocations[1].PLinkDeviceID);
            Assert.Equal(5u, exported.PLinkDeviceAllocations[1].DeviceID);
            Assert.Equal(7u, exported.PLinkDeviceAllocations[1].PhysRoomID);
        }

        [Fact]
        public void StackSettingsWithoutTheirChildElementKeepTheirFields()
        {
            var settings = new StackSettings(new XElement("StackSettings"));
            Assert.Null(settings.StackName);
        }
    }
}
