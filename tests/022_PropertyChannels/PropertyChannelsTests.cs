using System;
using PropertyChannels.Helpers;
using PropertyChannels.ViewModel;
using Xunit;
using static C1_WPFControlsLibrary.ControlsCommon;
using ChannelCommon = PropertyChannels.Helpers.Common;

namespace Tests.PropertyChannels
{
    /// <summary>
    /// The parts of the channel panels that run without WPF: the filter graph's axes and the
    /// complex maths of the response curve, and the byte/state conversions the panels bind through.
    /// </summary>
    public class PropertyChannelsTests
    {
        [Fact]
        public void FilterGraphMapsFrequencyAndGainToPixelsAndBack()
        {
            var graph = new LogGraphVM();
            graph.SizeChanged(300, 360);

            // Three decades across 300 pixels, 36 dB down 360 pixels with 0 dB in the middle.
            Assert.Equal(100.0, graph.getX(200), 6);
            Assert.Equal(120.0, graph.getY(6), 6);
            Assert.Equal(1000.0, graph.getFrequency(graph.getX(1000)), 1);
            Assert.Equal(-6.0, graph.getGain(graph.getY(-6)), 4);

            GraphLine line200 = null;
            foreach (GraphLine line in graph.GraphLines)
                if (line.Frequency == 200) line200 = line;
            Assert.Equal(new[] { 100.0, 100.0, 0.0, 360.0 }, new[] { Math.Round(line200.x1, 6), Math.Round(line200.x2, 6), line200.y1, line200.y2 });

            Assert.Equal(19, graph.GainMarks.Count);
            Assert.Equal(new[] { "20", "1 K", "20 K" }, new[] { graph.HertzMarks[0].Hertz, graph.HertzMarks[5].Hertz, graph.HertzMarks[9].Hertz });
        }

        [Fact]
        public void ComplexDivisionUsesTheConjugateAndGivesZeroForAZeroDivisor()
        {
            Complex q = new Complex(1, 2) / new Complex(3, 4);
            Assert.Equal(0.44, q.re, 10);
            Assert.Equal(0.08, q.im, 10);

            Complex zero = new Complex(5, 5) / new Complex(0, 0);
            Assert.Equal(0.0, zero.re);
            Assert.Equal(0.0, zero.im);
        }

        [Fact]
        public void ComplexPowerMultipliesRepeatedlyAndZeroPowerIsOne()
        {
            Complex squared = new Complex(1, 1) ^ 2;
            Assert.Equal(0.0, squared.re, 10);
            Assert.Equal(2.0, squared.im, 10);

            Complex one = new Complex(3, 7) ^ 0;
            Assert.Equal(1.0, one.re);
            Assert.Equal(0.0, one.im);

            // Cascading sections multiplies their magnitudes: |(3+4i)(1+1i)| = 5 * sqrt 2.
            Assert.Equal(5 * Math.Sqrt(2), (new Complex(3, 4) * new Complex(1, 1)).Abs(), 10);
        }

        [Theory]
        [InlineData((byte)0x00, false)]
        [InlineData((byte)0x01, true)]
        [InlineData((byte)0x02, null)]
        public void DeviceByteReadsAsCheckboxStateAndOutOfRangeStaysDistinct(byte value, bool? expected)
        {
            Assert.Equal(expected, value.ByteToBool());
        }

        [Fact]
        public void CheckboxAndLedStatesWriteBackAsDeviceBytes()
        {
            Assert.Equal(0x00, ChannelCommon.BoolToByte(null));
            Assert.Equal(0x01, ChannelCommon.BoolToByte(true));
            Assert.Equal(EActiveState.Active, ChannelCommon.ByteToIsCheckedState(0x01));
            Assert.Equal(EActiveState.Inactive, ChannelCommon.ByteToIsCheckedState(0x02));
            Assert.Equal(0x01, EActiveState.Active.ActiveStateToByte());
            Assert.Equal(0x00, EActiveState.Indeterminate.ActiveStateToByte());
            Assert.Null(ChannelCommon.EnumToStringList(typeof(int)));
            Assert.Equal(new[] { "Inactive", "Active", "Indeterminate" }, ChannelCommon.EnumToStringList(typeof(EActiveState)));
        }
    }
}
