using System.Collections.Generic;
using System.Reflection;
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

        /// <summary>
        /// AddDevice reads Utahsystem, which needs the WPF runtime, so the device's gating groups
        /// are put in the pool here as AddDevice puts them: keyed by resource ID.
        /// </summary>
        [Fact]
        public void AnExportedKernelCarriesTheDeviceOfEachPoolResource()
        {
            var kernel = new Kernel(true, Kernel.UtahMode.Timpanogos);
            var pool = (Dictionary<uint, Kernel.DevicePoolResource>)typeof(Kernel).GetField("_devPoolResources", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kernel);
            pool.Add(4, new Kernel.DevicePoolResource(4, global::Common.Utahsystem.DevicePoolResourceType.GatingGroup, 1, 0));
            pool.Add(5, new Kernel.DevicePoolResource(5, global::Common.Utahsystem.DevicePoolResourceType.GatingGroup, 1, 1));

            var exported = (global::IxteLix.CKernel)kernel.GetRmrObject();

            Assert.Equal(5u, exported.DevicePoolResources[1].ID);
            Assert.Equal(1u, exported.DevicePoolResources[1].DeviceID);
            Assert.Equal(1, exported.DevicePoolResources[1].Index);
        }

        [Fact]
        public void StackSettingsWithoutTheirChildElementKeepTheirFields()
        {
            var settings = new StackSettings(new XElement("StackSettings"));
            Assert.Null(settings.StackName);
        }
    }
}
