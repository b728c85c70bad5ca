using FileUpConvert;
using RmrProtocol;
using Xunit;
using Rm2 = RmrProtocol_V2;

namespace Tests.IxteLix
{
    /// <summary>
    /// Upgrading version-1 (023) and version-2 (024) objects to version 3: values are kept, and pass
    /// through the version-3 setters, so a value beyond the version-3 range is clamped.
    /// </summary>
    public class UpgradeTests
    {
        private static global::RmrProtocol.CInput VersionOneInput(float gain)
        {
            global::RmrProtocol.CInput v1 = new global::RmrProtocol.CInput();
            v1.ID = 3;
            v1.Name = "Podium";
            v1.Gain = gain;
            v1.Mute = 1;
            CIDNode node = new CIDNode();
            node.ObjectID = 3;
            node.Type = 2;
            v1.LocationID.VersionNumber = 1;
            v1.LocationID.Count = 1;
            v1.LocationID.IDNode = new CIDNode[] { node };
            return v1;
        }

        [Fact]
        public void VersionOneInputKeepsItsValues()
        {
            global::RmrProtocol.CInput v1 = VersionOneInput(-6.5f);

            global::IxteLix.CInput v3 = new global::IxteLix.CInput(v1);

            Assert.Equal(3u, v3.ID);
            Assert.Equal("Podium", v3.Name);
            Assert.Equal(-6.5m, v3.Gain);
            Assert.Equal(1, v3.Mute);
            Assert.True(v3.LocationIDEquals(v1.LocationID));
        }

        [Fact]
        public void VersionOneValueBeyondVersionThreeRangeIsClamped()
        {
            global::RmrProtocol.CIDList v1 = new global::RmrProtocol.CIDList();
            v1.ID = 0xFFFFFF00;
            Assert.Equal(0xFFFFFF00, v1.ID);

            global::IxteLix.CIDList v3 = new global::IxteLix.CIDList(v1);

            Assert.Equal(global::IxteLix.CIDList.ID_Max, v3.ID);
        }

        // A version-2 file (its container and kernel) comes up whole: a gated microphone with noise
        // cancellation keeps both, and a GreenRiver256 gets the card channel count the model's
        // kernel needs to take the device.
        [Fact]
        public void VersionTwoKernelKeepsItsValuesThroughTheFileConverter()
        {
            Rm2.CInput input = new Rm2.CInput();
            input.ID = 1;
            input.AGC.Enable = 1;
            Rm2.CMicrophone mic = new Rm2.CMicrophone();
            mic.Gate.GateMode = 1;
            mic.Gate.OverrideEnable = 1;
            mic.NoiseCancellation.Enable = 1;
            mic.NoiseCancellation.NoiseCancellationLevel = 9;
            Rm2.CAudioConfiguration config = new Rm2.CAudioConfiguration();
            config.Inputs = new Rm2.CInput[] { input };
            config.Microphones = new Rm2.CMicrophone[] { mic };
            Rm2.CSubroom subroom = new Rm2.CSubroom();
            subroom.ID = 2;
            subroom.Name = "Stage";
            subroom.AudioConfigurations = new Rm2.CAudioConfiguration[] { config };
            Rm2.CTimedEvent evt = new Rm2.CTimedEvent();
            evt.StartDate = "3/7/2024";
            evt.StartTime = 3072;
            evt.EndTime = 3358;
            Rm2.CPhysicalRoom room = new Rm2.CPhysicalRoom();
            room.ID = 1;
            room.Name = "R2";
            room.Width = 10;
            room.Subrooms = new Rm2.CSubroom[] { subroom };
            room.TimedEvents = new Rm2.CTimedEvent[] { evt };
            Rm2.CDevice device = new Rm2.CDevice();
            device.ID = 7;
            device.DeviceType = (ushort)Rm2.Constants.EDevices.GreenRiver256;
            device.EthernetValuesObject.IPAddress = "192.168.1.20";
            Rm2.CFileContainer v2 = new Rm2.CFileContainer();
            v2.Kernel.PhysicalRooms = new Rm2.CPhysicalRoom[] { room };
            v2.Kernel.Devices = new Rm2.CDevice[] { device };

            object converted;
            Assert.True(new FileConverter().ConvertFile(v2, out converted, 3));

            global::IxteLix.CKernel v3 = Assert.IsType<global::IxteLix.CFileContainer>(converted).Kernel;
            global::IxteLix.CPhysicalRoom room3 = Assert.Single(v3.PhysicalRooms);
            Assert.Equal("R2", room3.Name);
            Assert.Equal((ushort)10, room3.Width);
            global::IxteLix.CSubroom subroom3 = Assert.Single(room3.Subrooms);
            Assert.Equal("Stage", subroom3.Name);
            Assert.Equal(1, subroom3.AudioConfigurations[0].Inputs[0].AGC.Enable);
            global::IxteLix.CMicrophone mic3 = Assert.Single(subroom3.AudioConfigurations[0].Microphones);
            Assert.Equal(1, mic3.Gate.GateMode);
            Assert.Equal(1, mic3.Gate.OverrideEnable);
            Assert.Equal(1, mic3.NoiseCancellation.Enable);
            Assert.Equal(9, mic3.NoiseCancellation.NoiseCancellationLevel);
            global::IxteLix.CTimedEvent evt3 = Assert.Single(room3.TimedEvents);
            Assert.Equal("3072", evt3.StartTime);
            Assert.Equal("3358", evt3.EndTime);
            // The model reads the event back as 12:00 (3072 = 12 << 8).
            Assert.Equal(12, new global::Model.ScheduledEvent(evt3).StartTime.Hour);
            global::IxteLix.CGRDevice device3 = Assert.Single(v3.Devices);
            Assert.Equal("192.168.1.20", device3.EthernetValuesObject.IPAddress);
            Assert.Equal(256, device3.DanteCardInfo[0].ChannelCount);
        }
    }
}
