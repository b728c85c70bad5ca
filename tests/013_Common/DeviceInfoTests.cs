using System.Collections.Generic;
using Common.Devices;
using Xunit;

namespace Tests.Common
{
    public class DeviceInfoTests
    {
        [Fact]
        public void CountsFollowTheProduct()
        {
            DeviceInfo info = new DeviceInfo();

            Assert.Equal(8, info.GetMicrophoneCount(DeviceInfo.ProductID.Timp8x8));
            Assert.Equal(0, info.GetBasicMicrophoneCount(DeviceInfo.ProductID.Timp8x8));
            Assert.Equal(6, info.GetBasicMicrophoneCount(DeviceInfo.ProductID.GreenRiver128));
            Assert.Equal(6, info.GetOutputGRCount(DeviceInfo.ProductID.GreenRiver128));
            Assert.Equal(128, info.GetDanteChannelCount(DeviceInfo.ProductID.GreenRiver128));
            Assert.Equal(256u, info.GetMaxDanteChannelCount(DeviceInfo.ProductID.GreenRiver128));
            Assert.Equal(6, info.GetDeviceObjectCount(DeviceInfo.ProductID.TimpVOIP, DeviceInfo.DeviceObject.LineInput));
            Assert.Equal(0, info.GetDeviceObjectCount(DeviceInfo.ProductID.Unknown, DeviceInfo.DeviceObject.LineInput));
        }

        [Fact]
        public void MicrophoneTypeCountNamesTheModelsKind()
        {
            DeviceInfo info = new DeviceInfo();
            DeviceInfo.MicrophoneType type;
            int count;

            Assert.True(info.GetMicrophoneTypeCount(DeviceInfo.ProductID.GreenRiver64, out type, out count));
            Assert.Equal(DeviceInfo.MicrophoneType.BasicMicrophone, type);
            Assert.Equal(6, count);
            Assert.False(info.GetMicrophoneTypeCount(DeviceInfo.ProductID.Unknown, out type, out count));
        }

        [Fact]
        public void ConnectorNamesForTwoProducts()
        {
            DeviceInfo info = new DeviceInfo();

            List<string> timpInputs = info.GetConnectorNames(DeviceInfo.ProductID.Timp8x8, DeviceInfo.ConnectorType.LineInput);
            Assert.Equal(8, timpInputs.Count);
            Assert.Equal("LineInput_1", timpInputs[0]);
            Assert.Equal("LineInput_8", timpInputs[7]);

            Assert.Equal(new[] { "Dante_1" }, info.GetConnectorNames(DeviceInfo.ProductID.GreenRiver64, DeviceInfo.ConnectorType.Dante));
            Assert.Equal(6, info.GetConnectorNames(DeviceInfo.ProductID.GreenRiver64, DeviceInfo.ConnectorType.Microphone).Count);
            Assert.Empty(info.GetConnectorNames(DeviceInfo.ProductID.Timp8x8, DeviceInfo.ConnectorType.Dante));
        }

        [Theory]
        [InlineData(DeviceCardInfo.DeviceCardType.DanteCard64, 64)]
        [InlineData(DeviceCardInfo.DeviceCardType.DanteCard256, 256)]
        [InlineData(DeviceCardInfo.DeviceCardType.None, 0)]
        public void CardDanteChannelCount(DeviceCardInfo.DeviceCardType type, int channels)
        {
            Assert.Equal(channels, DeviceCardInfo.GetDanteChannelCount(type));
        }
    }
}
