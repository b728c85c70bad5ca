using System.Collections.Generic;
using System.Linq;
using IxteLix;
using C1Packet = RmrProtocol.C1Packet;
using Xunit;

namespace Tests.IxteLix
{
    /// <summary>
    /// A basic microphone's gate after a quiet copy (RoomRWrappers WBasicMicrophone.SetPayloadData)
    /// whose gate section it cannot read.
    /// </summary>
    public class GateTests
    {
        [Fact]
        public void GateStillReportsChangesAfterACutShortQuietCopy()
        {
            C1Packet.SPayload payload;
            new CBasicMicrophone().GetPayloadData(out payload);
            uint index = 0;
            C1Packet.ByteArrayToPayload(payload.Payload, ref index); // channel
            index += 3;
            C1Packet.ByteArrayToPayload(payload.Payload, ref index); // limiter
            C1Packet.SPayload gate;
            new CGate().GetPayloadData(out gate);
            gate.Payload = new byte[2];
            C1Packet.CalculatePayloadLength(ref gate);
            List<byte> body = payload.Payload.Take((int)index).ToList();
            body.AddRange(C1Packet.PayloadToByteArray(gate));
            payload.Payload = body.ToArray();
            C1Packet.CalculatePayloadLength(ref payload);

            CBasicMicrophone mic = new CBasicMicrophone();
            Assert.False(mic.SetPayloadData(payload, true, false));
            bool raised = false;
            mic.Gate.PropertyChanged += (s, e) => raised = true;
            mic.Gate.GateRatio = 4;
            Assert.True(raised);
        }
    }
}

namespace Tests.IxteLix
{
    /// <summary>
    /// Objects after a quiet load whose payload is cut short.
    /// </summary>
    public class QuietLoadTests
    {
        [Fact]
        public void DanteInputStillReportsChangesAfterACutShortQuietLoad()
        {
            C1Packet.SPayload payload;
            new CDanteInput().GetPayloadData(out payload);
            payload.Payload = payload.Payload.Take(payload.Payload.Length - 3).ToArray();
            C1Packet.CalculatePayloadLength(ref payload);

            CDanteInput input = new CDanteInput();
            Assert.False(input.SetPayloadData(payload, false, false));
            bool raised = false;
            input.PropertyChanged += (s, e) => raised = true;
            input.Name = "Stage";
            Assert.True(raised);
        }

        [Fact]
        public void DanteOutputStillReportsChangesAfterACutShortQuietLoad()
        {
            C1Packet.SPayload payload;
            new CDanteOutput().GetPayloadData(out payload);
            payload.Payload = payload.Payload.Take(payload.Payload.Length - 3).ToArray();
            C1Packet.CalculatePayloadLength(ref payload);

            CDanteOutput output = new CDanteOutput();
            Assert.False(output.SetPayloadData(payload, false, false));
            bool raised = false;
            output.PropertyChanged += (s, e) => raised = true;
            output.Name = "Stage";
            Assert.True(raised);
        }

        [Fact]
        public void SubroomStillReportsChangesAfterACutShortQuietLoad()
        {
            C1Packet.SPayload payload;
            new CSubroom().GetPayloadData(out payload);
            payload.Payload = payload.Payload.Take(payload.Payload.Length - 3).ToArray();
            C1Packet.CalculatePayloadLength(ref payload);

            CSubroom subroom = new CSubroom();
            Assert.False(subroom.SetPayloadData(payload, false, false));
            bool raised = false;
            subroom.PropertyChanged += (s, e) => raised = true;
            subroom.Name = "Stage";
            Assert.True(raised);
        }
    }
}
