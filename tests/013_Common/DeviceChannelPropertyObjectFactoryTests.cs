using Common.Devices;
using Xunit;

namespace Tests.Common
{
    public class DeviceChannelPropertyObjectFactoryTests
    {
        /// <summary>
        /// The output lookup shares one instance across calls, yet each call answers for its own
        /// model: index 200 lies past a GreenRiver64's 128 networked outputs and inside a
        /// GreenRiver256's 512.
        /// </summary>
        [Fact]
        public void DanteOutputLookupFollowsTheModelOfEachCall()
        {
            Assert.Null(DeviceChannelPropertyObjectFactory.GetDanteOutputPropObject(DeviceInfo.ProductID.GreenRiver64, DeviceCardInfo.DeviceCardType.None, 200));
            Assert.NotNull(DeviceChannelPropertyObjectFactory.GetDanteOutputPropObject(DeviceInfo.ProductID.GreenRiver256, DeviceCardInfo.DeviceCardType.None, 200));
        }
    }
}
