using System;
using global::MacroCommand;
using PriveVel;
using Xunit;
using EDataType = RmrProtocol.Constants.EDataType;

namespace Tests.MacroCommand
{
    /// <summary>
    /// Commands aimed at a GreenRiver channel (Mic1 a basic microphone, Spk1 an output). Their read-back names the
    /// channel through ModelWalker's node-type map, a dictionary over Utahsystem's LogicalComponentType, which can't
    /// load here: stored set, query and clear-filter text was run outside the tests.
    /// </summary>
    public class ChannelCommandTests
    {
        private static global::RmrProtocol.C1Packet.SPacket ToPacket(string text, UtahPlatforms platform)
        {
            var errors = new ErrorListener();
            var packet = CmdTranslator.ToBinaryCommand(text, new StoredCommandTextTests.Room(), errors, platform, CmdEditorSupported.MacroEditor);
            Assert.False(errors.HasErrors, string.Join("; ", errors.Errors));
            Assert.True(packet.HasValue);
            return packet.Value;
        }

        [Fact]
        public void AChannelGainIsSetAsAFloat()
        {
            var set = new global::IxteLix.CSetValue();
            Assert.True(set.SetPacketData(ToPacket("set Mic1 Gain -3.0", UtahPlatforms.GreenRiver)));

            Assert.Equal(global::IxteLix.CChannel.Gain_PropertyID, set.PropertyID);
            Assert.Equal((ushort)EDataType.Float, set.PropertyTypeID);
            Assert.Equal(-3f, BitConverter.ToSingle(set.ValueArray, 0));
        }

        [Fact]
        public void AChannelGainIsQueriedAsAFloat()
        {
            var query = new global::IxteLix.CGetValue();
            Assert.True(query.SetPacketData(ToPacket("query Spk1 Gain", UtahPlatforms.Ideal)));

            Assert.Equal(global::IxteLix.CChannel.Gain_PropertyID, query.PropertyID);
            Assert.Equal((ushort)EDataType.Float, query.PropertyTypeID);
        }

        [Fact]
        public void AFiltersEnableGoesOutAsTheByteItsStatementReadsAndItsReadBackFormGivesTheSamePacket()
        {
            var typed = ToPacket("set Mic1.Filter1 FilterType PEQ, Frequency 1000, FilterGain 3, Bandwidth 1, Enable True", UtahPlatforms.GreenRiver);
            var peq = new global::IxteLix.CPeqFilterCmd();
            Assert.True(peq.SetPacketData(typed));
            Assert.Equal((byte)1, peq.Enable);
            Assert.Equal(new[] { 1000m, 3m, 1m }, new[] { peq.Frequency, peq.FilterGain, peq.Bandwidth });

            // As BinaryToIdealCmdText writes it back (its location text goes through Utahsystem, which can't load here).
            var readBack = ToPacket("set Mic1.Filter1 FilterType PEQ,Frequency 1000.00, FilterGain 3.00, Bandwidth 1.00, Enable True", UtahPlatforms.GreenRiver);
            Assert.Equal(global::RmrProtocol.C1Packet.PacketToByteArray(typed), global::RmrProtocol.C1Packet.PacketToByteArray(readBack));
        }

        [Fact]
        public void AFilterAtAMistypedLocationIsReportedAndGivesNoPacket()
        {
            var errors = new ErrorListener();
            var packet = CmdTranslator.ToBinaryCommand("set Mic1.Filtr1 FilterType PEQ, Frequency 1000, FilterGain 3, Bandwidth 1, Enable True",
                new StoredCommandTextTests.Room(), errors, UtahPlatforms.GreenRiver, CmdEditorSupported.MacroEditor);

            Assert.True(errors.HasErrors);
            Assert.Null(packet);
        }

        [Theory]
        [InlineData("set Mic1 Gain -3.0, Gain -2.0")]
        [InlineData("query Spk1 Gain, Gain")]
        public void APropertyNamedTwiceInOneLineIsReported(string text)
        {
            var errors = new ErrorListener();
            CmdTranslator.ToBinaryCommand(text, new StoredCommandTextTests.Room(), errors, UtahPlatforms.Ideal, CmdEditorSupported.MacroEditor);

            Assert.Contains(errors.Errors, e => e.Contains("'Gain' is named more than once"));
        }

        [Fact]
        public void ACrossoverTakesTheIdsItsStatementReadsAndTheRangesItsSettersClampTo()
        {
            Type crossover = SuggestionGenerator.GetFilterType(FilterTypes.Bessel);
            var frequency = ModelWalker.GetPropertyConstantsFromParent<decimal>(crossover, "Frequency");
            var slope = ModelWalker.GetPropertyConstantsFromParent<decimal>(crossover, "Slope");
            var subType = ModelWalker.GetPropertyConstantsFromParent<ushort>(crossover, "FilterSubType");
            var enable = ModelWalker.GetPropertyConstantsFromParent<byte>(crossover, "Enable");

            Assert.Equal(new uint[] { 29, 65621, 65622, 178 }, new[] { frequency.PropertyID, slope.PropertyID, subType.PropertyID, enable.PropertyID });
            // A stored 1000 / 12 / 2 / 1 reads back as itself, not as zeros; values outside are clamped as the setters do.
            Assert.Equal(new[] { 1000m, 12m }, new[] { frequency.SnapValueInRange(1000m), slope.SnapValueInRange(12m) });
            Assert.Equal((ushort)2, subType.SnapValueInRange(2));
            Assert.Equal((byte)1, enable.SnapValueInRange(1));
            Assert.Equal(new[] { 20000m, 24m }, new[] { frequency.SnapValueInRange(30000m), slope.SnapValueInRange(30m) });
            Assert.Equal((ushort)2, subType.SnapValueInRange(1));
            Assert.Equal(2, frequency.Precision);
        }
    }
}
