using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using CommMgr;
using KernelManager;
using Model;
using ModelWrappers.Interfaces;
using Xunit;
using C1Packet = global::RmrProtocol.C1Packet;
using static Common.Utahsystem;

namespace Tests.KernelManager
{
    // Shares static state (the CommunicationManager instance) with other classes of this collection.
    [Collection("CommunicationManager singleton")]
    public class KernelMgrTests
    {
        /// <summary>
        /// CommunicationManager's constructor needs the WPF runtime; a bare instance with the
        /// subscription list KernelMgr's constructor writes to stands in as the singleton (also
        /// for the screens' tests of this collection).
        /// </summary>
        internal static KernelMgr NewKernelMgr()
        {
            FieldInfo instance = typeof(CommunicationManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
            if (instance.GetValue(null) == null)
            {
                object manager = RuntimeHelpers.GetUninitializedObject(typeof(CommunicationManager));
                FieldInfo list = typeof(CommunicationManager).GetField("_incomingFilesSubList", BindingFlags.NonPublic | BindingFlags.Instance);
                list.SetValue(manager, Activator.CreateInstance(list.FieldType));
                instance.SetValue(null, manager);
            }
            return new KernelMgr(3);
        }

        [Fact]
        public void AddedWrapperIsActiveFoundByIdAndTypeAndGoneAfterDelete()
        {
            KernelMgr mgr = NewKernelMgr();
            IKernelWrapper changedTo = null;
            int changes = 0;
            mgr.ActiveKernelWrapperChanged += (oldWrapper, newWrapper) => { changes++; changedTo = newWrapper; };

            Assert.Null(mgr.AddKernelWrapper(new Kernel(true, Kernel.UtahMode.OFF), KernelType.MacroRecorder, true));
            IKernelWrapper wrapper = mgr.AddKernelWrapper(new Kernel(true, Kernel.UtahMode.OFF), KernelType.Planning, true);

            Assert.Same(wrapper, mgr.ActiveKernelWrapper);
            Assert.Same(wrapper, changedTo);
            Assert.Same(wrapper, mgr.GetKernelWrapper(wrapper.ID));
            Assert.Same(wrapper, mgr.GetKernelWrapper(KernelType.Planning));
            Assert.Null(mgr.GetKernelWrapper(KernelType.MacroRecorder));

            mgr.DeleteKernelWrapper(wrapper.ID);

            Assert.False(mgr.HaveActiveKernelWrapper());
            Assert.Null(changedTo);
            Assert.Equal(2, changes);
            Assert.Null(mgr.GetKernelWrapper(KernelType.Planning));
        }

        [Fact]
        public void LoadWrappersRefusesBytesThatAreNoSystemFile()
        {
            KernelMgr mgr = NewKernelMgr();
            IKernelWrapper wrapper = mgr.AddKernelWrapper(new Kernel(true, Kernel.UtahMode.OFF), KernelType.Planning, true);

            Assert.False(mgr.LoadWrappers(new byte[] { 1, 2, 3 }, "stack.sdf", false));

            Assert.Same(wrapper, mgr.ActiveKernelWrapper);
            Assert.Null(mgr.RunningValuesWrapper);
        }

        [Fact]
        public void LoadWrappersRefusesAPacketTheModelReadsAsNoKernel()
        {
            KernelMgr mgr = NewKernelMgr();
            IKernelWrapper wrapper = mgr.AddKernelWrapper(new Kernel(true, Kernel.UtahMode.OFF), KernelType.Planning, true);
            int changes = 0;
            mgr.ActiveKernelWrapperChanged += (oldWrapper, newWrapper) => changes++;
            // A whole packet, but of another payload type than a file container: DeserializeDSSDF
            // answers null rather than throwing.
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, 8, 1);
            packet.Payload.Payload = new byte[] { 1, 2, 3 };
            C1Packet.CalculatePacketLength(ref packet);
            byte[] bytes = C1Packet.PacketToByteArray(packet);
            Assert.Null(new Serializer().DeserializeDSSDF(bytes));

            Assert.False(mgr.LoadWrappers(bytes, "stack.sdf", false));

            Assert.Same(wrapper, mgr.ActiveKernelWrapper);
            Assert.Equal(0, changes);
            Assert.Null(mgr.RunningValuesWrapper);
        }

        /// <summary>
        /// A system file whose version can't be read, arriving while nothing listens for import
        /// failures (no screen subscribes), is dropped and leaves the open design as it was.
        /// </summary>
        [Fact]
        public void IncomingSystemFileOfUnreadableVersionIsDroppedWithNoFailureListener()
        {
            KernelMgr mgr = NewKernelMgr();
            IKernelWrapper wrapper = mgr.AddKernelWrapper(new Kernel(true, Kernel.UtahMode.OFF), KernelType.Planning, true);
            C1Packet.SPacket inner;
            C1Packet.InitPacket(out inner, 8, 1);
            inner.Payload.Payload = new byte[] { 1, 2, 3 };
            C1Packet.CalculatePacketLength(ref inner);
            byte[] file = C1Packet.PacketToByteArray(inner);
            var answer = new global::IxteLix.CGetSystemFileCmd { SuccessStatus = true, BinaryFilename = "stack.sdf", SystemFileLength = (uint)file.Length, SystemFile = file };
            FieldInfo connected = typeof(CommunicationManager).GetField("_isConnected", BindingFlags.NonPublic | BindingFlags.Instance);
            connected.SetValue(CommunicationManager.Instance, true);
            try
            {
                typeof(KernelMgr).GetMethod("HandleIncomingSDF", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(mgr, new object[] { answer.GetPacketData(), "stack.sdf", true });
            }
            finally
            {
                connected.SetValue(CommunicationManager.Instance, false);
            }

            Assert.Same(wrapper, mgr.ActiveKernelWrapper);
            Assert.Null(mgr.RunningValuesWrapper);
        }
    }
}
