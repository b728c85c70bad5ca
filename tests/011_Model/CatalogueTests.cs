using System;
using Model;
using Model.Data;
using Xunit;
using static global::Common.Utahsystem;
using global::Common.Devices;

namespace Tests.Model
{
    public class CatalogueTests
    {
        [Fact]
        public void TheGreenRiverCatalogueListsTheGreenRiverModels()
        {
            var types = DeviceFactory.GetDeviceTypesDictionary(false);
            Assert.Contains(DeviceInfo.ProductID.GreenRiver64, types.Values);
            Assert.DoesNotContain(DeviceInfo.ProductID.Timp8x8, types.Values);
        }

        [Fact]
        public void APLinkDeviceIsCreatedForItsType()
        {
            var names = PLinkDeviceFactory.GetPLinkDeviceTypesDictionary();
            Assert.NotEmpty(names);
            var device = PLinkDeviceFactory.CreatePLinkDevice(PlinkDeviceInfo.PlinkDeviceType.BeamformingMic, 7, 3, "BF", 0);
            Assert.IsType<BeamformingMic>(device);
            Assert.Equal(PlinkDeviceInfo.PlinkDeviceType.BeamformingMic, device.PLinkDevType);
            Assert.Equal(3, device.DID);
        }
    }
}
