using IxteLix;
using C1Packet = RmrProtocol.C1Packet;
using CIDNode = RmrProtocol.CIDNode;
using Xunit;

namespace Tests.IxteLix
{
    /// <summary>
    /// The configuration tree of version 3 (kernel, room, subroom, configuration, channels and a
    /// DSP block) to one payload and back, and one property read back by location path.
    /// </summary>
    public class KernelTreeTests
    {
        private static CKernel BuildKernel(out CInput input, out COutputGR output)
        {
            input = new CInput();
            input.ID = 1;
            input.Name = "Mic 1";
            input.Gain = -6m;

            output = new COutputGR();
            output.ID = 2;
            output.Name = "Line 2";
            output.Limiter.Enable = 1;
            output.Limiter.Threshold = -3m;

            CAudioConfiguration config = new CAudioConfiguration();
            config.ID = 1;
            config.Inputs = new CInput[] { input };
            config.OutputGRs = new COutputGR[] { output };

            CSubroom subroom = new CSubroom();
            subroom.ID = 1;
            subroom.AudioConfigurations = new CAudioConfiguration[] { config };

            CPhysicalRoom room = new CPhysicalRoom();
            room.ID = 1;
            room.Name = "Room A";
            room.Width = 12;
            room.Subrooms = new CSubroom[] { subroom };

            CKernel kernel = new CKernel();
            kernel.Name = "Kernel";
            kernel.PhysicalRooms = new CPhysicalRoom[] { room };
            kernel.SetLocationNodes(new CIDNode[0]);
            return kernel;
        }

        [Fact]
        public void KernelTreeSurvivesItsPayload()
        {
            CInput input;
            COutputGR output;
            CKernel kernel = BuildKernel(out input, out output);

            C1Packet.SPayload payload;
            Assert.True(kernel.GetPayloadData(out payload));
            CKernel copy = new CKernel();
            Assert.True(copy.SetPayloadData(payload, false, false));

            Assert.Equal(kernel, copy);
            CInput inputCopy = copy.PhysicalRooms[0].Subrooms[0].AudioConfigurations[0].Inputs[0];
            Assert.Equal("Mic 1", inputCopy.Name);
            COutputGR outputCopy = copy.PhysicalRooms[0].Subrooms[0].AudioConfigurations[0].OutputGRs[0];
            Assert.Equal(-3m, outputCopy.Limiter.Threshold);
            // An output made here, not loaded from a device file, has the device's four filters.
            Assert.Equal(new uint[] { 0, 1, 2, 3 }, System.Linq.Enumerable.Select(outputCopy.Filter, f => f.ID));
        }

        [Fact]
        public void PropertyIsReadAndWrittenByLocationPath()
        {
            CInput input;
            COutputGR output;
            CKernel kernel = BuildKernel(out input, out output);
            CPhysicalRoom room = kernel.PhysicalRooms[0];

            Assert.Same(output.Limiter, kernel.GetLocalObject(output.Limiter.LocationID));
            Assert.True(kernel.SetValue(room.LocationID, CPhysicalRoom.Width_PropertyID, 20));
            Assert.Equal((ushort)20, room.Width);
            Assert.Equal((ushort)20, kernel.GetValue(room.LocationID, CPhysicalRoom.Width_PropertyID));
            Assert.True(output.SetValue(output.Limiter.LocationID, CLimiter.Threshold_PropertyID, -9m));
            Assert.Equal(-9m, output.Limiter.Threshold);
        }

        [Fact]
        public void InputStillReportsChangesAfterACutShortQuietLoad()
        {
            // The wrappers (RoomRWrappers WInput.SetPayloadData) load with notifications off.
            C1Packet.SPayload channel;
            new CChannel().GetPayloadData(out channel);
            channel.Payload = new byte[8];
            C1Packet.CalculatePayloadLength(ref channel);
            C1Packet.SPayload payload;
            new CInput().GetPayloadData(out payload);
            payload.Payload = C1Packet.PayloadToByteArray(channel);
            C1Packet.CalculatePayloadLength(ref payload);

            CInput input = new CInput();
            Assert.False(input.SetPayloadData(payload, false, false));
            bool raised = false;
            input.PropertyChanged += (s, e) => raised = true;
            input.Gain = -6m;
            Assert.True(raised);
        }

        [Fact]
        public void NoiseCancellationStillReportsChangesAfterACutShortQuietLoad()
        {
            // WTelcoReceive.SetPayloadData loads the channel, and so its noise cancellation, with
            // notifications off.
            C1Packet.SPayload input, cancellation, payload;
            new CInput().GetPayloadData(out input);
            new CNoiseCancellation().GetPayloadData(out cancellation);
            cancellation.Payload = new byte[3];
            C1Packet.CalculatePayloadLength(ref cancellation);
            new CTelcoReceive().GetPayloadData(out payload);
            payload.Payload = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(
                System.Linq.Enumerable.Concat(C1Packet.PayloadToByteArray(input), new byte[2]),
                C1Packet.PayloadToByteArray(cancellation)));
            C1Packet.CalculatePayloadLength(ref payload);

            CTelcoReceive channel = new CTelcoReceive();
            channel.SetPayloadData(payload, false, false);
            bool raised = false;
            channel.NoiseCancellation.PropertyChanged += (s, e) => raised = true;
            channel.NoiseCancellation.NoiseCancellationLevel = 10;
            Assert.True(raised);
        }

        [Fact]
        public void ConfigReadsOnPastAnInputItCannotRead()
        {
            CInput second = new CInput();
            second.ID = 2;
            second.Name = "Mic 2";
            COutputGR output = new COutputGR();
            output.ID = 3;
            output.Name = "Line 3";
            CAudioConfiguration config = new CAudioConfiguration();
            config.Inputs = new CInput[] { new UnreadableInput(), second };
            config.OutputGRs = new COutputGR[] { output };
            C1Packet.SPayload payload;
            Assert.True(config.GetPayloadData(out payload));

            CAudioConfiguration copy = new CAudioConfiguration();
            Assert.False(copy.SetPayloadData(payload, false, true));
            Assert.Equal("Mic 2", copy.Inputs[1].Name);
            Assert.Equal("Line 3", copy.OutputGRs[0].Name);
        }

        [Fact]
        public void SubroomReadsOnPastAConfigItCannotFullyRead()
        {
            CAudioConfiguration first = new CAudioConfiguration();
            first.ID = 1;
            first.Inputs = new CInput[] { new UnreadableInput() };
            CAudioConfiguration second = new CAudioConfiguration();
            second.ID = 2;
            second.Name = "Config 2";
            CSubroom subroom = new CSubroom();
            subroom.ID = 1;
            subroom.AudioConfigurations = new CAudioConfiguration[] { first, second };
            C1Packet.SPayload payload;
            Assert.True(subroom.GetPayloadData(out payload));

            CSubroom copy = new CSubroom();
            Assert.False(copy.SetPayloadData(payload, false, true));
            Assert.Equal("Config 2", copy.AudioConfigurations[1].Name);
        }

        /// <summary>An input written with a payload type this reader does not take.</summary>
        private class UnreadableInput : CInput
        {
            public override bool GetPayloadData(out C1Packet.SPayload payload)
            {
                bool ok = base.GetPayloadData(out payload);
                payload.Header.PayloadType = 0;
                return ok;
            }
        }
    }
}
