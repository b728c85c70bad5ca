using System;
using CommMgr;
using Info.ViewModel;
using KernelManager;
using Model;
using Xunit;
using static Common.Utahsystem;

namespace Tests.Info
{
    // Shares static state (the CommunicationManager instance) with other classes of this collection.
    [Collection("CommunicationManager singleton")]
    public class InfoVMTests
    {
        /// <summary>
        /// A kernel with devices builds its system room, which needs the WPF runtime, so the card
        /// line is followed through the code; here the kernel has no device and it stays empty.
        /// </summary>
        [Fact]
        public void ShowsSolutionOfTheOpenKernel()
        {
            Kernel kernel = new Kernel(true, Kernel.UtahMode.OFF);
            kernel.SolutionName = "Ballroom";
            kernel.MajorVersion = "2";
            kernel.MinorVersion = "7";
            kernel.Description = "North wing";
            KernelMgr mgr = global::Tests.KernelManager.KernelMgrTests.NewKernelMgr();
            mgr.AddKernelWrapper(kernel, KernelType.Planning, true);

            InfoVM vm = new InfoVM(null, mgr);

            Assert.Equal("Ballroom", vm.SolutionName);
            Assert.Equal("2", vm.MajorVersion);
            Assert.Equal("7", vm.MinorVersion);
            Assert.Equal("North wing", vm.Description);
            Assert.Equal(string.Empty, vm.DeviceCardName);
        }

        [Fact]
        public void WithoutKernelShowsEmpty()
        {
            InfoVM vm = new InfoVM(null, global::Tests.KernelManager.KernelMgrTests.NewKernelMgr());

            Assert.Equal(string.Empty, vm.SolutionName);
            Assert.Equal(string.Empty, vm.DeviceCardName);
        }
    }
}
