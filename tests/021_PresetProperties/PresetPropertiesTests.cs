using System.Collections.Generic;
using PresetProperties.ViewModel;
using Xunit;
using static Common.Utahsystem;

namespace Tests.PresetProperties
{
    /// <summary>
    /// The preset editor's rows: inclusion and selection, the group headers the include/exclude
    /// commands work by, and the row order.
    /// </summary>
    public class PresetPropertiesTests
    {
        [Fact]
        public void SelectingARowIncludesItAndExcludingItDeselectsIt()
        {
            var row = new PresetResourceVM(PropertyResourceType.LineInput, 3, "Podium", false);
            var raised = new List<string>();
            row.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            row.IsSelected = true;
            Assert.True(row.IncludedInPreset);

            row.IncludedInPreset = false;
            Assert.False(row.IsSelected);
            Assert.Equal(new[] { "IsSelected", "IncludedInPreset", "IncludedInPreset", "IsSelected" }, raised);
        }

        [Theory]
        [InlineData((int)PropertyResourceType.MicLineInput, "Microphones")]
        [InlineData((int)PropertyResourceType.BasicMicLineInput, "Microphones")]
        [InlineData((int)PropertyResourceType.BeamformingMic, "Beamforming Mics")]
        [InlineData((int)PropertyResourceType.Output, "Line Outputs")]
        [InlineData((int)PropertyResourceType.OutputGR, "Line Outputs")]
        [InlineData((int)PropertyResourceType.TelcoRx, "Telco Receive Lines")]
        [InlineData((int)PropertyResourceType.Fader, "Faders")]
        [InlineData((int)PropertyResourceType.Program, "Gating Groups")]
        [InlineData((int)PropertyResourceType.None, "")]
        public void RowsTheEditorCreatesFallUnderTheirGroupHeader(int type, string header)
        {
            // The type goes as a number: loading Utahsystem's enum type by reflection needs WPF.
            var row = new PresetResourceVM((PropertyResourceType)type, 1, "x", false);
            Assert.Equal(header, row.GroupName);
        }

        [Fact]
        public void RowsSortByKindThenHeaderFirstThenName()
        {
            var micB = new PresetResourceVM(PropertyResourceType.MicLineInput, 2, "B", false);
            var micA = new PresetResourceVM(PropertyResourceType.MicLineInput, 1, "A", false);
            var micGroup = new PresetResourceVM(PropertyResourceType.MicLineInput, 9, "Z", true);
            var fader = new PresetResourceVM(PropertyResourceType.Fader, 4, "A", false);
            var rows = new List<PresetResourceVM> { fader, micB, micA, micGroup };

            rows.Sort(new ChannelSortComparer());

            Assert.Equal(new[] { micGroup, micA, micB, fader }, rows);
        }
    }
}
