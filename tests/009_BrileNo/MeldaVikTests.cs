using MeldaVik;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;
using CommPacketStructure = ObveBex.CommPacketStructure;

namespace Tests.BrileNo
{
    public class MeldaVikTests
    {
        // A version-2 command packet becomes an EPA text frame (RESET, command type 12, with the
        // box number as its first field) and the frame converts back to the same command.
        [Fact]
        public void SystemResetPacketConvertsToEpaFrameAndBack()
        {
            var reset = new global::RmrProtocol_V2.CSystemReset();
            reset.ID = 3;

            byte[] frame;
            Assert.True(CommandConverter.ConvertToEPA(reset.GetPacketData(), out frame, 1));
            var text = new CommPacketStructure();
            text.SetDataFromStream(frame);
            Assert.Equal((byte)global::BrileNo.Constants.EPayloadType.RESETCmd, text.CommandType);

            C1Packet.SPacket back;
            Assert.True(CommandConverter.ConvertFromEpa((byte)global::BrileNo.Constants.EDevices.GR256, 1, frame, out back));
            var restored = new global::RmrProtocol_V2.CSystemReset();
            Assert.True(restored.SetPacketData(back));
            Assert.Equal(3u, restored.ID);
        }

        // A version-2 notch filter command on a microphone's third filter becomes an EPA FILTER
        // frame and converts back to a notch command with its values and filter.
        [Fact]
        public void NotchFilterPacketConvertsToEpaFilterFrameAndBack()
        {
            var notch = new global::RmrProtocol_V2.CNotchFilterCmd();
            notch.LocationID = new global::RmrProtocol_V2.CGreenRiver256().GetBasicMicrophone(1).Filter[2].LocationID;
            notch.Frequency = 1000m;
            notch.Bandwidth = 0.5m;
            notch.Bypass = 1;

            byte[] frame;
            Assert.True(CommandConverter.ConvertToEPA(notch.GetPacketData(), out frame, 1));
            var text = new CommPacketStructure();
            text.SetDataFromStream(frame);
            Assert.Equal((byte)global::BrileNo.Constants.EPayloadType.FILTERCmd, text.CommandType);

            C1Packet.SPacket back;
            Assert.True(CommandConverter.ConvertFromEpa((byte)global::BrileNo.Constants.EDevices.GR256, 1, frame, out back));
            var restored = new global::RmrProtocol_V2.CNotchFilterCmd();
            Assert.True(restored.SetPacketData(back));
            Assert.Equal(1000m, restored.Frequency);
            Assert.Equal(0.5m, restored.Bandwidth);
            Assert.Equal(1, restored.Bypass);
            Assert.Equal(notch.LocationID.Count, restored.LocationID.Count);
            Assert.Equal(2u, restored.LocationID.IDNode[restored.LocationID.Count - 1].ObjectID);
            Assert.Equal(1u, restored.LocationID.IDNode[restored.LocationID.Count - 2].ObjectID);
        }

        // An endpoint live-value row (EPA text: EPT, EPN, BN, PN, PV; here a microphone block-4
        // enable) becomes one version-2 SET_VALUE command for the box.
        [Fact]
        public void EndpointLiveValueRowBecomesSetValueCommand()
        {
            string file = System.IO.Path.GetTempFileName();
            try
            {
                System.IO.File.WriteAllText(file, "TABLE - START\nEPT,EPN,BN,PN,PV\n1,1,4,1,1\nEND\n");
                var commands = new System.Collections.Generic.List<C1Packet.SPacket>();
                var error = RoomRConverter.EErrorCodes.None;

                Assert.True(RoomRConverter.ConvertLiveValues((byte)global::BrileNo.Constants.EDevices.GR256, 1, file, "", "", "", ref commands, ref error));
                Assert.Single(commands);
                Assert.Equal((ushort)global::RmrProtocol_V2.Constants.EPayloadType.SET_VALUE, commands[0].Payload.Header.PayloadType);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }
    }
}
