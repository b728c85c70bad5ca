using System.Reflection;
using IxteLix;
using Model;
using Xunit;
using static global::Common.Utahsystem;
using global::Common.Devices;

namespace Tests.Model
{
    public class RoutableTypeTests
    {
        /// <summary>
        /// The matrix, the property objects and the macro language find a channel by its routable
        /// type, so each channel type a GreenRiver design makes answers the routable type of its
        /// own name.
        /// </summary>
        [Fact]
        public void EachChannelTypeAnswersItsOwnRoutableType()
        {
            // Held as numbers: a generic over Utahsystem's nested enums loads Utahsystem, whose WPF
            // fields can't load here.
            var pairs = new int[,]
            {
                { (int)LogicalComponentType.BasicMicrophone, (int)RoutableType.BasicMicrophone },
                { (int)LogicalComponentType.DanteLineInput, (int)RoutableType.DanteLineInput },
                { (int)LogicalComponentType.DanteOutput, (int)RoutableType.DanteOutput },
                { (int)LogicalComponentType.OutputGR, (int)RoutableType.OutputGR },
            };

            for (int i = 0; i < pairs.GetLength(0); i++)
            {
                var channel = new LogicalComponent(1, "Mic1", string.Empty, (LogicalComponentType)pairs[i, 0], 1, DeviceInfo.ProductID.GreenRiver256, 0, 0);
                Assert.Equal(pairs[i, 1], (int)channel.RoutableType);
            }
        }

        /// <summary>
        /// A TX resource is a source; sent to the device and read back it stays one.
        /// </summary>
        [Fact]
        public void TxResourceStaysASourceThroughItsProtocolObject()
        {
            var resource = new DeviceResource(DeviceResourceType.E_DEV_RESOURCE_TYPE_TX, 5, "Tx1", 2, 1);
            var sent = (CDeviceResource)typeof(DeviceResource).GetMethod("GetRmrObject", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(resource, null);

            Assert.Equal((int)RoutableType.Source, (int)new DeviceResource(sent).RoutableType);
        }

        /// <summary>
        /// A member room channel answers the same kind, Telco or label, as its owner does.
        /// </summary>
        [Fact]
        public void MemberRoomChannelAnswersItsOwnKind()
        {
            var telco = new RoomChannel(1, 2, RoomChannelType.RCtype_Telco, false, null, "Phone");
            var label = new RoomChannel(1, 3, RoomChannelType.RoomInputChannel, false, null, "Lobby");

            Assert.Equal((int)RoutableType.RT_TELCO_CH_MEMBER, (int)telco.RoutableType);
            Assert.Equal((int)RoutableType.RT_LABEL_CH_MEMBER, (int)label.RoutableType);
        }
    }
}
