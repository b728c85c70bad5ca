using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using AppFramework;
using KernelManager;
using Model;
using ModelWrappers.Interfaces;
using Xunit;
using static Common.Utahsystem;

namespace Tests.AppFramework
{
    // Shares static state (the CommunicationManager instance) with other classes of this collection.
    [Collection("CommunicationManager singleton")]
    public class MainVMTests
    {
        /// <summary>
        /// MainVM's constructor opens the Select screen, a WPF view; a bare instance holding only
        /// its kernel manager serves the command checks.
        /// </summary>
        private static MainVM BareMainVM(KernelMgr mgr)
        {
            MainVM vm = (MainVM)RuntimeHelpers.GetUninitializedObject(typeof(MainVM));
            typeof(MainVM).GetField("_kernelMgr", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vm, mgr);
            return vm;
        }

        [Fact]
        public void ControlOpensOnlyOverRunningValuesAndEditOnlyOverADocument()
        {
            KernelMgr mgr = global::Tests.KernelManager.KernelMgrTests.NewKernelMgr();
            MainVM vm = BareMainVM(mgr);

            Assert.True(vm.MiniAppCommand.CanExecute("Select"));
            Assert.True(vm.MiniAppCommand.CanExecute("Info"));
            Assert.False(vm.MiniAppCommand.CanExecute("Control"));
            Assert.False(vm.MiniAppCommand.CanExecute("Edit"));

            mgr.AddKernelWrapper(new Kernel(true, Kernel.UtahMode.OFF), KernelType.Planning, true);
            Assert.True(vm.MiniAppCommand.CanExecute("Edit"));
            Assert.False(vm.MiniAppCommand.CanExecute("Control"));
        }

        // A solution file as Serializer.GenerateSDFForFileSerialization writes it (the model's
        // kernel needs the WPF runtime, so its protocol object is built here).
        private static byte[] SolutionFile(byte major, string solutionName)
        {
            global::IxteLix.CFileContainer file = new global::IxteLix.CFileContainer();
            file.Kernel.SolutionName = solutionName;
            file.Version.Major = major;
            file.Version.Minor = 3;
            return global::RmrProtocol.C1Packet.PacketToByteArray(file.GetPacketData());
        }

        private static global::IxteLix.CFileContainer ReadContainer(byte[] bytes)
        {
            uint index = 0;
            global::IxteLix.CFileContainer file = new global::IxteLix.CFileContainer();
            Assert.True(file.SetPacketData(global::RmrProtocol.C1Packet.ByteArrayToPacket(bytes, ref index)));
            return file;
        }

        [Fact]
        public void OpenLoadsThisVersionsFileAndRefusesAnotherMajorVersion()
        {
            byte[] current = SolutionFile(3, "Hall");
            Assert.Same(current, MainVM.SolutionBytes(current));
            Assert.Null(MainVM.SolutionBytes(SolutionFile(2, "Hall")));
            Assert.Null(MainVM.SolutionBytes(SolutionFile(4, "Hall")));
        }

        // A version-1 system file (a bare kernel, as FileUpConvert reads it) is up-converted into
        // this program's file. Its GreenRiver device gets the card channel count of its type:
        // Kernel.PopulateKernelFromRmrObject refuses a device whose count is 0, and picks the
        // product from the count (it then needs WPF for the rooms, which does not run here).
        [Fact]
        public void OpenUpConvertsAnOlderFile()
        {
            global::RmrProtocol.CKernel old = new global::RmrProtocol.CKernel();
            global::RmrProtocol.CDevice device = new global::RmrProtocol.CDevice();
            device.ID = 7;
            device.Name = "GR-OLD";
            device.DeviceType = (ushort)global::RmrProtocol.Constants.EDevices.GreenRiver256;
            old.Devices = new[] { device };
            global::RmrProtocol.CPhysicalRoom room = new global::RmrProtocol.CPhysicalRoom();
            room.ID = 1;
            room.Name = "Board room";
            old.PhysicalRooms = new[] { room };
            global::RmrProtocol.C1Packet.SPayload payload;
            Assert.True(old.GetPayloadData(out payload));

            byte[] bytes = MainVM.SolutionBytes(global::RmrProtocol.C1Packet.PayloadToByteArray(payload));

            Assert.NotNull(bytes);
            global::IxteLix.CFileContainer file = ReadContainer(bytes);
            Assert.Equal(3, file.Version.Major);
            Assert.Equal("Board room", Assert.Single(file.Kernel.PhysicalRooms).Name);
            global::IxteLix.CGRDevice opened = Assert.Single(file.Kernel.Devices);
            Assert.Equal("GR-OLD", opened.Name);
            Assert.Equal(256, opened.DanteCardInfo[0].ChannelCount);
        }
    }
}
