using ViewFilterProj.ViewModel;
using Xunit;
using static global::Common.Utahsystem;
using global::Common.Devices;

namespace Tests.Matrix
{
    /// <summary>
    /// The sections the matrix of a product shows: one per channel type the product has.
    /// </summary>
    public class MatrixSectionsTests
    {
        [Fact]
        public void AGreenRiverMatrixShowsItsBasicMicsOutputGRsAndDanteChannels()
        {
            var filter = new GRViewFilter(DeviceInfo.ProductID.GreenRiver128);

            Assert.True(filter.ShowsType(LogicalComponentType.BasicMicrophone));
            Assert.True(filter.ShowsType(LogicalComponentType.DanteLineInput));
            Assert.True(filter.ShowsType(LogicalComponentType.OutputGR));
            Assert.True(filter.ShowsType(LogicalComponentType.DanteOutput));
            Assert.False(filter.ShowsType(LogicalComponentType.Microphone));
            Assert.False(filter.ShowsType(LogicalComponentType.LineInput));
            Assert.False(filter.ShowsType(LogicalComponentType.Output));
            Assert.False(filter.ShowsType(LogicalComponentType.TelcoRx));
        }

        [Fact]
        public void ATimpShowsTelcoOnlyWhenItHasOne()
        {
            var plus = new GRViewFilter(DeviceInfo.ProductID.Timp8x8Plus);
            var plain = new GRViewFilter(DeviceInfo.ProductID.Timp8x8);

            Assert.True(plus.ShowsType(LogicalComponentType.Microphone));
            Assert.True(plus.ShowsType(LogicalComponentType.LineInput));
            Assert.True(plus.ShowsType(LogicalComponentType.Output));
            Assert.True(plus.ShowsType(LogicalComponentType.TelcoRx));
            Assert.True(plus.ShowsType(LogicalComponentType.TelcoTx));
            Assert.False(plus.ShowsType(LogicalComponentType.DanteOutput));
            Assert.False(plain.ShowsType(LogicalComponentType.TelcoRx));
            Assert.False(plain.ShowsType(LogicalComponentType.TelcoTx));
        }
    }
}
