using System.Globalization;
using System.Threading;
using DorbeMex;
using ObveBex;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;
using CGetValue = RmrProtocol.CGetValue;
using CIDNode = RmrProtocol.CIDNode;
using CLocationID = RmrProtocol.CLocationID;
using EObjects = RmrProtocol.Constants.EObjects;
using EpaConstants = DorbeMex.Constants;

namespace Tests.DorbeMex
{
    // Shares the ObveBex command converter's static kernel with other classes of this collection.
    [Collection("ObveBex converters")]
    public class ObveBexMappingTests
    {
        private static CIDNode Node(uint objectID, EObjects type)
        {
            CIDNode node = new CIDNode();
            node.ObjectID = objectID;
            node.Type = (ushort)type;
            return node;
        }

        [Fact]
        public void GetValueAsksForTheOneBasedEndPointAsSetValueDoes()
        {
            CGetValue get = new CGetValue();
            CLocationID location = new CLocationID();
            location.VersionNumber = 1;
            location.Count = 2;
            location.IDNode = new[] { Node(1, EObjects.Device), Node(2, EObjects.Channel) };
            get.LocationID = location;
            get.PropertyID = 2;

            Assert.True(CommandConverter.ConvertToEPA(get.GetPacketData(), out byte[] frame));
            CommPacketStructure parsed = new CommPacketStructure();
            Assert.True(parsed.SetDataFromStream(frame));
            CEPCmd command = new CEPCmd();
            command.SetEPACommandPayload(parsed.PayloadData);

            Assert.Equal((byte)EpaConstants.EPayloadType.EPCmd, parsed.CommandType);
            Assert.Equal(3f, command.EP.EP_EPN);
        }

        [Fact]
        public void DanteChannelOnTheSecondConnectorFindsItsLogicalChannel()
        {
            // Channel 69 is index 5 on connector 2, numbered in steps of 64 as the matrix sends it.
            global::RmrProtocol.CPhysicalComponent dante = new global::RmrProtocol.CPhysicalComponent();
            dante.ID = 10;
            dante.PhysicalComponentType = (ushort)global::Common.Utahsystem.PhysicalComponentType.DeviceDante_rx;
            dante.DanteIndex = 5;
            dante.DanteConnectorNumber = 2;
            global::RmrProtocol.CLogicalComponent channel = new global::RmrProtocol.CLogicalComponent();
            channel.ID = 20;
            channel.PhysicalComponentID = 10;
            global::RmrProtocol.CKernel kernel = new global::RmrProtocol.CKernel();
            kernel.SystemRoom.PhysicalComponents = new[] { dante };
            kernel.SystemRoom.LogicalComponents = new[] { channel };
            CommandConverter.Kernel = kernel;
            CMTXCmd matrix = new CMTXCmd();
            matrix.MTX.MTX_EPTI = (float)EpaConstants.EObjects.Dante;
            matrix.MTX.MTX_EPNI = 69;
            matrix.MTX.MTX_EPTO = (float)EpaConstants.EObjects.OutputLine;
            matrix.MTX.MTX_EPNO = 1;
            string text = string.Empty;
            matrix.GetEPACommandPayload(ref text);
            CommPacketStructure frame = new CommPacketStructure();
            frame.CommandType = (byte)EpaConstants.EPayloadType.MTXCmd;
            frame.Status = 1;
            frame.PayloadData = text;

            Assert.True(CommandConverter.ConvertFromEpa((byte)global::RmrProtocol.Constants.EDevices.GreenRiver256, 1, frame.GetDataStream(), out C1Packet.SPacket packet));
            global::RmrProtocol.CMatrixCmd back = new global::RmrProtocol.CMatrixCmd();
            Assert.True(back.SetPacketData(packet));
            Assert.Equal(20u, back.Crosspoint.InputChannelID);
        }

        [Fact]
        public void OutputGainIsWrittenWithAPointUnderADecimalCommaCulture()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                COutputLineGRAPHICEQ_8 band = new COutputLineGRAPHICEQ_8();
                band.GRAPHICEQ_8_GAIN = -1.5f;
                string config = string.Empty;

                band.GetEPAConfigString("7,1,", ref config);

                Assert.EndsWith("7,1,42,2,-1.5\r\n", config);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void FilterWithTheConvertersOneCharacterTextGoesToItsEpaTextAndBack()
        {
            // RoomRConverter sets FILTER_n_ALL to "0", shorter than the 3-character field.
            CMicrophoneFILTER_2 filter = new CMicrophoneFILTER_2();
            filter.FILTER_2_ALL = "0";
            string text = string.Empty;

            filter.GetEPACommandPayload(ref text);
            CMicrophoneFILTER_2 copy = new CMicrophoneFILTER_2();
            copy.SetEPACommandPayload(text);

            Assert.Equal(filter, copy);
        }
    }
}
