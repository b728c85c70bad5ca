using System;
using System.IO;
using System.Runtime.CompilerServices;
using Common.Devices;
using Common.Interfaces;
using Matrix.ViewModel;
using Model;
using ModelWrappers;
using Xunit;
using static global::Common.Utahsystem;

namespace Tests.Matrix
{
    // Shares static state (the CommunicationManager instance) with other classes of this collection.
    [Collection("CommunicationManager singleton")]
    public class RunningMatrixTests
    {
        /// <summary>
        /// The running values as the program holds them. The wrapper's constructor and shutdown
        /// touch subroom 10001, whose type needs the WPF runtime, so the wrapper is made bare and
        /// handed its configuration as its constructor hands it, on the KernelMgr tests' bare
        /// communication manager.
        /// </summary>
        private static RunValuesKernelWrapper RunningValues(AudioConfiguration config)
        {
            global::Tests.KernelManager.KernelMgrTests.NewKernelMgr();
            var wrapper = (RunValuesKernelWrapper)RuntimeHelpers.GetUninitializedObject(typeof(RunValuesKernelWrapper));
            wrapper.SetRunningConfig(config);
            return wrapper;
        }

        private static IRoutable Channel(uint id, string name, LogicalComponentType type)
        {
            return new LogicalComponent(id, name, "", type, id, DeviceInfo.ProductID.GreenRiver64, 1, 0);
        }

        /// <summary>
        /// A click on the matrix of the running configuration goes to the device as a matrix
        /// command. The send itself (CommunicationManager.SendCommandToStack) runs on the WPF
        /// dispatcher and does not load here, so its failing to load is what shows the command
        /// reached it; once the wrapper lets the configuration go (as its shutdown does) a click
        /// stays local.
        /// </summary>
        [Fact]
        public void AClickOnTheRunningMatrixIsSentToTheDeviceUntilTheWrapperReleasesIt()
        {
            AudioConfiguration config = MatrixUCVMTests.NewConfig();
            RunValuesKernelWrapper wrapper = RunningValues(config);
            var vm = new MatrixUCVM(config,
                new[] { new[] { Channel(101, "Mic 1", LogicalComponentType.BasicMicrophone) } },
                new[] { new[] { Channel(201, "Out 1", LogicalComponentType.OutputGR) } });

            Exception sent = Record.Exception(() => vm.MouseUpHandler(true, 0, 0));

            Assert.NotNull(config.GetCrosspoint(101, RoutableType.BasicMicrophone, 201, RoutableType.OutputGR));
            Assert.IsType<FileNotFoundException>(sent);
            Assert.Contains("PresentationFramework", sent.Message);
            Assert.Contains("RunValuesKernelWrapper.activeCrosspointAudioConfig_CrosspointChanged", sent.StackTrace);

            wrapper.ReleaseRunningConfig();
            vm.MouseUpHandler(true, 0, 0);

            Assert.Null(config.GetCrosspoint(101, RoutableType.BasicMicrophone, 201, RoutableType.OutputGR));
        }
    }
}
