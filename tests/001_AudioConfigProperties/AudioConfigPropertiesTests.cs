using System.Collections.Generic;
using AudioConfigProperties.ViewModel;
using Xunit;
using static Common.Utahsystem;

namespace Tests.AudioConfigProperties
{
    /// <summary>
    /// The rows of the audio configuration screen: the group header each row the screen creates
    /// falls under, and the row order.
    /// </summary>
    public class AudioConfigPropertiesTests
    {
        [Theory]
        [InlineData((int)PropertyResourceType.Microphone, "Microphone Inputs")]
        [InlineData((int)PropertyResourceType.BasicMicrophone, "Microphone Inputs")]
        [InlineData((int)PropertyResourceType.BeamformingMic, "Beamforming Microphones")]
        [InlineData((int)PropertyResourceType.LineInput, "Line  Inputs")]
        [InlineData((int)PropertyResourceType.Output, "Line Outputs")]
        [InlineData((int)PropertyResourceType.OutputGR, "Line Outputs")]
        [InlineData((int)PropertyResourceType.TelcoRx, "Telco Speakers")]
        [InlineData((int)PropertyResourceType.TelcoTx, "Telco Microphones")]
        [InlineData((int)PropertyResourceType.Submix, "Submix Audio")]
        [InlineData((int)PropertyResourceType.Fader, "Audio Faders")]
        [InlineData((int)PropertyResourceType.None, "")]
        public void RowsTheScreenCreatesFallUnderTheirGroupHeader(int type, string header)
        {
            // The type goes as a number: loading Utahsystem's enum type by reflection needs WPF.
            var row = new AudioConfigResourceVM((PropertyResourceType)type, 1, "x", true, false);
            Assert.Equal(header, row.GroupTypeName);
        }

        [Fact]
        public void RowsSortBySectionThenHeaderFirstThenName()
        {
            var fader = new AudioConfigResourceVM(PropertyResourceType.Fader, 9, "A", true, false);
            var submix = new AudioConfigResourceVM(PropertyResourceType.Submix, 8, "A", true, false);
            var outputGR = new AudioConfigResourceVM(PropertyResourceType.OutputGR, 7, "A", true, false);
            var output = new AudioConfigResourceVM(PropertyResourceType.Output, 6, "B", true, false);
            var basicMic = new AudioConfigResourceVM(PropertyResourceType.BasicMicrophone, 5, "A", true, false);
            var lineInput = new AudioConfigResourceVM(PropertyResourceType.LineInput, 4, "A", true, false);
            var micB = new AudioConfigResourceVM(PropertyResourceType.Microphone, 3, "B", true, false);
            var micA = new AudioConfigResourceVM(PropertyResourceType.Microphone, 2, "A", true, false);
            var micGroup = new AudioConfigResourceVM(PropertyResourceType.Microphone, 0, "Z", true, true);
            var rows = new List<AudioConfigResourceVM> { fader, submix, outputGR, output, basicMic, lineInput, micB, micA, micGroup };

            rows.Sort(new ChannelSortComparer());

            Assert.Equal(new[] { micGroup, micA, micB, lineInput, basicMic, output, outputGR, submix, fader }, rows);
        }
    }
}
