using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommMgr;
using Common.Devices;
using KernelManager;
using Model;
using SystemView.ViewModel;
using Xunit;
using static Common.Utahsystem;

namespace Tests.SystemView
{
    // Shares static state (the CommunicationManager instance) with other classes of this collection.
    [Collection("CommunicationManager singleton")]
    public class HomeScreenVMTests
    {
        /// <summary>
        /// Kernel.AddDevice builds the system room's channels, which needs the WPF runtime, so the
        /// devices and the card are put in the kernel's tables directly.
        /// </summary>
        private static Device PutDevice(Kernel kernel, uint id, int orderIndex, string name)
        {
            Device device = new Device(DeviceInfo.ProductID.GreenRiver64);
            device.ID = id;
            device.OrderIndex = orderIndex;
            device.Name = name;
            var devices = (Dictionary<uint, Device>)typeof(Kernel).GetField("_devices", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kernel);
            devices.Add(id, device);
            return device;
        }

        private static void PutCard(Kernel kernel, uint deviceID, DeviceCardInfo.DeviceCardType type)
        {
            var cards = (Dictionary<uint, DevCard>)typeof(Kernel).GetField("_devCards", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kernel);
            cards.Add(1, new DevCard(1, deviceID, 0, type, 0));
        }

        private static HomeScreenVM Open(Kernel kernel)
        {
            KernelMgr mgr = global::Tests.KernelManager.KernelMgrTests.NewKernelMgr();
            mgr.AddKernelWrapper(kernel, KernelType.Planning, true);
            return new HomeScreenVM(null, mgr);
        }

        [Fact]
        public void ListsDevicesInStackOrderWithTheFirstDevicesCard()
        {
            Kernel kernel = new Kernel(true, Kernel.UtahMode.OFF);
            PutDevice(kernel, 7, 1, "REAR");
            PutDevice(kernel, 3, 0, "FRONT");
            PutCard(kernel, 3, DeviceCardInfo.DeviceCardType.DanteCard128);

            HomeScreenVM vm = Open(kernel);

            Assert.Equal(new[] { "FRONT", "REAR" }, vm.DeviceList.Select(device => device.Name));
            Assert.True(vm.HasDanteCard);
            Assert.Equal("Dante (128 Channels)", vm.DeviceCardName);
        }

        [Theory]
        [InlineData(DeviceCardInfo.DeviceCardType.DanteCard256, "Dante (256 Channels)")]
        [InlineData(DeviceCardInfo.DeviceCardType.DanteCard64, "Dante (64 Channels)")]
        [InlineData(DeviceCardInfo.DeviceCardType.None, "")]
        public void NamesTheCardByItsType(DeviceCardInfo.DeviceCardType type, string name)
        {
            Kernel kernel = new Kernel(true, Kernel.UtahMode.OFF);
            PutDevice(kernel, 1, 0, "GR");
            PutCard(kernel, 1, type);

            Assert.Equal(name, Open(kernel).DeviceCardName);
        }
    }
}
