using System.Collections.Generic;
using IxteLix;
using RoomRWrappers;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;

namespace Tests.RoomRWrappers
{
    public class GraphicEqualizerWrapperTests
    {
        [Fact]
        public void EqualizerStillReportsChangesAfterACutShortLoad()
        {
            // The wrapper loads with notifications off; this payload ends before the location.
            C1Packet.SPayload payload;
            new CGraphicEqualizer().GetPayloadData(out payload);
            payload.Payload = new byte[5];
            C1Packet.CalculatePayloadLength(ref payload);

            CGraphicEqualizer eq = new CGraphicEqualizer();
            WGraphicEqualizer wrapper = new WGraphicEqualizer(eq);
            Assert.False(wrapper.SetPayloadData(payload));
            List<string> raised = new List<string>();
            wrapper.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            eq.EqAction = 1;
            Assert.Contains("EqAction", raised);
        }
    }
}
