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

        // A version-2 endpoint live-values table (EPA text: EPT, EPN, BN, PN, PV) with the level
        // block's gain (parameter 1) and mute (2) rows of microphone 1 and output 1 becomes one
        // SET_VALUE command a row, each with its property and value.
        [Fact]
        public void EndpointLiveValueTableReadsBackItsGainAndMuteRows()
        {
            string file = System.IO.Path.GetTempFileName();
            try
            {
                System.IO.File.WriteAllText(file, "TABLE - START\nEPT,EPN,BN,PN,PV\n1,1,1,1,-6\n1,1,1,2,1\n7,1,1,1,-3\n7,1,1,2,0\nEND\n");
                var commands = new System.Collections.Generic.List<C1Packet.SPacket>();
                var error = RoomRConverter.EErrorCodes.None;

                Assert.True(RoomRConverter.ConvertLiveValues((byte)global::BrileNo.Constants.EDevices.GR256, 1, file, "", "", "", ref commands, ref error));

                Assert.Equal(4, commands.Count);
                var gain = (uint)global::RmrProtocol_V2.Constants.EProperties.IOReferenceLevel;
                var mute = (uint)global::RmrProtocol_V2.Constants.EProperties.InputGain;
                var expected = new[] { (gain, -6f), (mute, 1f), (gain, -3f), (mute, 0f) };
                for (int i = 0; i < 4; i++)
                {
                    var value = new global::RmrProtocol_V2.CSetValue();
                    Assert.True(value.SetPacketData(commands[i]));
                    Assert.Equal(expected[i].Item1, value.PropertyID);
                    Assert.Equal((byte)global::RmrProtocol_V2.Constants.EDataType.dtFloat32, value.PropertyTypeID);
                    Assert.Equal(expected[i].Item2, System.BitConverter.ToSingle(value.ValueArray, 0));
                }
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        // A version-2 DISCOVERY with a status shorter than its 32-character EPA field becomes an
        // EPA frame that converts back with the same port and status.
        [Fact]
        public void DiscoveryWithShortStatusConvertsToEpaFrameAndBack()
        {
            var discovery = new global::RmrProtocol_V2.CDiscovery();
            discovery.VTable.AuthenticationPort = 23;
            discovery.StatusMessage = "OK";

            byte[] frame;
            Assert.True(CommandConverter.ConvertToEPA(discovery.GetPacketData(), out frame, 1));
            C1Packet.SPacket back;
            Assert.True(CommandConverter.ConvertFromEpa((byte)global::BrileNo.Constants.EDevices.GR256, 1, frame, out back));
            var restored = new global::RmrProtocol_V2.CDiscovery();
            Assert.True(restored.SetPacketData(back));
            Assert.Equal(23, restored.VTable.AuthenticationPort);
            Assert.Equal("OK", restored.StatusMessage.TrimEnd());
        }

        // A global port packet goes out as a GP frame (command type 14, not SHUTDOWN's 25), and
        // the device's answer to it converts back to a Dante global port command.
        [Fact]
        public void GlobalPortPacketConvertsToGpFrameAndBack()
        {
            C1Packet.SPacket packet = new global::RmrProtocol_V2.CDanteGlobalPortCmd().GetPacketData();
            packet.Payload.Header.PayloadType = (ushort)global::RmrProtocol_V2.Constants.EPayloadType.GP;

            byte[] frame;
            Assert.True(CommandConverter.ConvertToEPA(packet, out frame, 1));
            var text = new CommPacketStructure();
            text.SetDataFromStream(frame);
            Assert.Equal((byte)global::BrileNo.Constants.EPayloadType.GPCmd, text.CommandType);

            C1Packet.SPacket back;
            Assert.True(CommandConverter.ConvertFromEpa((byte)global::BrileNo.Constants.EDevices.GR256, 1, frame, out back));
            Assert.True(new global::RmrProtocol_V2.CDanteGlobalPortCmd().SetPacketData(back));
        }

        // A filter answered as an EP command on microphone 1's first filter (block 7, parameter 6)
        // carries the filter type first, as the EP writer puts it: horn "7 f bypass", notch
        // "11 f bw bypass", PEQ "6 f gain bw bypass".
        [Theory]
        [InlineData("7 1000 1")]
        [InlineData("11 1000 0.5 1")]
        [InlineData("6 1000 -3 0.5 1")]
        public void EpFilterAnswerReadsTheValuesAfterTheTypeWord(string message)
        {
            var ep = new global::BrileNo.CEPCmd();
            ep.EP.EP_EPT = 1;
            ep.EP.EP_EPN = 1;
            ep.EP.EP_BN = 7;
            ep.EP.EP_PN = 6;
            ep.EP.EP_MSG = message;
            ep.EP.EP_MSGL = message.Length + 1;
            string payload = string.Empty;
            ep.GetEPACommandPayload(ref payload);

            C1Packet.SPacket back;
            Assert.True(CommandConverter.ConvertFromEpa((byte)global::BrileNo.Constants.EDevices.GR256, 1, Frame(global::BrileNo.Constants.EPayloadType.EPCmd, payload), out back));
            decimal frequency, bandwidth = 0.5m, gain = -3m;
            switch (message[0])
            {
                case '7':
                    var horn = new global::RmrProtocol_V2.CHornFilterCmd();
                    Assert.True(horn.SetPacketData(back));
                    frequency = horn.Frequency;
                    break;
                case '1':
                    var notch = new global::RmrProtocol_V2.CNotchFilterCmd();
                    Assert.True(notch.SetPacketData(back));
                    frequency = notch.Frequency;
                    bandwidth = notch.Bandwidth;
                    break;
                default:
                    var peq = new global::RmrProtocol_V2.CPeqFilterCmd();
                    Assert.True(peq.SetPacketData(back));
                    frequency = peq.Frequency;
                    gain = peq.Gain;
                    bandwidth = peq.Bandwidth;
                    break;
            }
            Assert.Equal(1000m, frequency);
            Assert.Equal(0.5m, bandwidth);
            Assert.Equal(-3m, gain);
        }

        // An EPR answer for output 1's bypass (endpoint type 7, number 1, block 1, parameter 4) is
        // mapped by its endpoint type, so it reads as the output's bypass property.
        [Fact]
        public void EprAnswerForAnOutputMapsItsPropertyByEndpointType()
        {
            var epr = new global::BrileNo.CEPRCmd();
            epr.EPR.EPR_EPT = 7;
            epr.EPR.EPR_EPN = 1;
            epr.EPR.EPR_BN = 1;
            epr.EPR.EPR_PN = 4;
            epr.EPR.EPR_PV = 1;
            string payload = string.Empty;
            epr.GetEPACommandPayload(ref payload);

            C1Packet.SPacket back;
            Assert.True(CommandConverter.ConvertFromEpa((byte)global::BrileNo.Constants.EDevices.GR256, 1, Frame(global::BrileNo.Constants.EPayloadType.EPRCmd, payload), out back));
            var value = new global::RmrProtocol_V2.CSetValue();
            Assert.True(value.SetPacketData(back));
            Assert.Equal((uint)global::RmrProtocol_V2.Constants.EProperties.OutputBypassAll, value.PropertyID);
        }

        // An EP answer for output 1 (endpoint type 7, number 1) lands on the box's first output,
        // index 0 as on the GR256.
        [Theory]
        [InlineData(global::BrileNo.Constants.EDevices.GR512)]
        [InlineData(global::BrileNo.Constants.EDevices.GR128)]
        public void EpAnswerForOutputOneLandsOnTheFirstOutput(global::BrileNo.Constants.EDevices box)
        {
            var ep = new global::BrileNo.CEPCmd();
            ep.EP.EP_EPT = 7;
            ep.EP.EP_EPN = 1;
            ep.EP.EP_BN = 1;
            ep.EP.EP_PN = 1;
            ep.EP.EP_PV = -3;
            string payload = string.Empty;
            ep.GetEPACommandPayload(ref payload);

            C1Packet.SPacket back;
            Assert.True(CommandConverter.ConvertFromEpa((byte)box, 1, Frame(global::BrileNo.Constants.EPayloadType.EPCmd, payload), out back));
            var value = new global::RmrProtocol_V2.CSetValue();
            Assert.True(value.SetPacketData(back));
            var output = value.LocationID.IDNode[value.LocationID.Count - 1];
            Assert.Equal((ushort)global::RmrProtocol_V2.Constants.EObjects.OutputLine, output.Type);
            Assert.Equal(0u, output.ObjectID);
        }

        // A design whose first custom event holds a command that cannot be a macro (discovery)
        // and whose second translates (a reset) fails, rather than being written without the
        // first event's row.
        [Fact]
        public void CustomEventThatFailsToTranslateFailsTheConversion()
        {
            var config = new global::RmrProtocol_V2.CAudioConfiguration { Name = "Audio_Config_1" };
            config.ConvergeMatrixEvents = new[]
            {
                new global::RmrProtocol_V2.CConvergeMatrixEvent { EventID = 1, ConvMatrixEvtCommands = new[] { new global::RmrProtocol_V2.CConvMatrixEvtCommand { TargetDevice = "box", Command = Command(new global::RmrProtocol_V2.CDiscovery().GetPacketData()) } } },
                new global::RmrProtocol_V2.CConvergeMatrixEvent { EventID = 2, ConvMatrixEvtCommands = new[] { new global::RmrProtocol_V2.CConvMatrixEvtCommand { TargetDevice = "box", Command = Command(new global::RmrProtocol_V2.CSystemReset().GetPacketData()) } } },
            };
            var kernel = new global::RmrProtocol_V2.CKernel();
            kernel.SystemRoom.Subrooms = new[] { new global::RmrProtocol_V2.CSubroom { Name = "Room", AudioConfigurations = new[] { config } } };
            Assert.Equal(RoomRConverter.EErrorCodes.CustomEventTranslationFailed, ConvertToCsv(kernel));
        }

        // Likewise a design whose first macro holds the discovery and whose second the reset.
        [Fact]
        public void MacroThatFailsToTranslateFailsTheConversion()
        {
            var kernel = new global::RmrProtocol_V2.CKernel();
            kernel.SystemRoom.Macros = new[]
            {
                new global::RmrProtocol_V2.CMacro { Name = "First", BinaryCommands = new[] { Command(new global::RmrProtocol_V2.CDiscovery().GetPacketData()) } },
                new global::RmrProtocol_V2.CMacro { Name = "Second", BinaryCommands = new[] { Command(new global::RmrProtocol_V2.CSystemReset().GetPacketData()) } },
            };
            Assert.Equal(RoomRConverter.EErrorCodes.MacroTranslationFailed, ConvertToCsv(kernel));
        }

        // Converts the design, with one GR256, inside a folder of its own (the converter joins
        // file names with a backslash, so here they land beside "out"): the error when the
        // conversion fails, None when it succeeds.
        private static RoomRConverter.EErrorCodes ConvertToCsv(global::RmrProtocol_V2.CKernel kernel)
        {
            kernel.Devices = new[] { new global::RmrProtocol_V2.CDevice { DeviceID = 1, DeviceType = (ushort)global::RmrProtocol_V2.Constants.EDevices.GreenRiver256 } };
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            try
            {
                var error = RoomRConverter.EErrorCodes.None;
                return RoomRConverter.ConvertToCSV(kernel, System.IO.Path.Combine(folder, "out"), ref error) ? RoomRConverter.EErrorCodes.None : error;
            }
            finally
            {
                if (System.IO.Directory.Exists(folder))
                    System.IO.Directory.Delete(folder, true);
            }
        }

        private static global::RmrProtocol_V2.CCommand Command(C1Packet.SPacket packet)
        {
            byte[] bytes = C1Packet.PacketToByteArray(packet);
            return new global::RmrProtocol_V2.CCommand { Cmd = bytes, CmdLength = (uint)bytes.Length };
        }

        private static byte[] Frame(global::BrileNo.Constants.EPayloadType type, string payload)
        {
            return new CommPacketStructure { CommandType = (byte)type, PacketType = 2, Status = 1, PayloadData = payload }.GetDataStream();
        }
    }
}
