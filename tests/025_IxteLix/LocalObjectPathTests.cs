using RmrProtocol;
using Xunit;
using Rm2 = RmrProtocol_V2;
using Rm3 = IxteLix;

namespace Tests.IxteLix
{
    /// <summary>
    /// SetLocalObject in the three protocol versions with a path read back from bytes, as a
    /// command from the device carries it: it finds the object GetLocalObject finds.
    /// </summary>
    public class LocalObjectPathTests
    {
        private static CLocationID FromBytes(CLocationID path)
        {
            C1Packet.SPayload payload;
            Assert.True(path.GetPayloadData(out payload));
            uint index = 0;
            CLocationID parsed = new CLocationID();
            Assert.True(parsed.SetPayloadData(C1Packet.ByteArrayToPayload(C1Packet.PayloadToByteArray(payload), ref index)));
            return parsed;
        }

        [Fact]
        public void ObjectIsSetByAPathParsedFromBytes()
        {
            // Version 1: the path passes the audio configuration on its way to the input.
            CInput input1 = new CInput();
            input1.ID = 1;
            CAudioConfiguration config1 = new CAudioConfiguration();
            config1.Inputs = new CInput[] { input1 };
            CSubroom subroom1 = new CSubroom();
            subroom1.AudioConfigurations = new CAudioConfiguration[] { config1 };
            CPhysicalRoom room1 = new CPhysicalRoom();
            room1.Subrooms = new CSubroom[] { subroom1 };
            CKernel kernel1 = new CKernel();
            kernel1.PhysicalRooms = new CPhysicalRoom[] { room1 };
            kernel1.SetLocationNodes(new CIDNode[0]);
            CLocationID path1 = FromBytes(input1.LocationID);
            CInput renamed1 = new CInput(input1);
            renamed1.Name = "V1";
            Assert.Same(input1, kernel1.GetLocalObject(path1));
            Assert.True(kernel1.SetLocalObject(path1, renamed1));
            Assert.Equal("V1", input1.Name);

            // Version 2: the equalizer itself.
            Rm2.CGraphicEqualizer eq2 = new Rm2.CGraphicEqualizer();
            eq2.SetLocationNodes(new CIDNode[0]);
            Rm2.CGraphicEqualizer changed2 = new Rm2.CGraphicEqualizer(eq2);
            changed2.EqAction = 1;
            CLocationID path2 = FromBytes(eq2.LocationID);
            Assert.Same(eq2, eq2.GetLocalObject(path2));
            Assert.True(eq2.SetLocalObject(path2, changed2));
            Assert.Equal(1, eq2.EqAction);

            // Version 3: kernel, subroom, configuration and channel each check the path.
            Rm3.CInput input3 = new Rm3.CInput();
            input3.ID = 1;
            Rm3.CAudioConfiguration config3 = new Rm3.CAudioConfiguration();
            config3.Inputs = new Rm3.CInput[] { input3 };
            Rm3.CSubroom subroom3 = new Rm3.CSubroom();
            subroom3.AudioConfigurations = new Rm3.CAudioConfiguration[] { config3 };
            Rm3.CPhysicalRoom room3 = new Rm3.CPhysicalRoom();
            room3.Subrooms = new Rm3.CSubroom[] { subroom3 };
            Rm3.CKernel kernel3 = new Rm3.CKernel();
            kernel3.PhysicalRooms = new Rm3.CPhysicalRoom[] { room3 };
            kernel3.SetLocationNodes(new CIDNode[0]);
            CLocationID path3 = FromBytes(input3.LocationID);
            Rm3.CInput renamed3 = new Rm3.CInput(input3);
            renamed3.Name = "V3";
            Assert.Same(input3, kernel3.GetLocalObject(path3));
            Assert.True(kernel3.SetLocalObject(path3, renamed3));
            Assert.Equal("V3", input3.Name);
        }
    }
}
