using System;
using System.Collections.Generic;
using System.Linq;
using Common.Devices;
using Common.Interfaces;
using global::MacroCommand;
using Model;
using Model.Interfaces;
using PriveVel;
using Xunit;
using static Common.Utahsystem;

namespace Tests.MacroCommand
{
    /// <summary>
    /// Stored commands go back to text as MacroCmdVM shows them, and that text gives the same bytes.
    /// </summary>
    public class StoredCommandTextTests
    {
        /// <summary>Two named channels, a GreenRiver mic and output, and one macro. (Routes go through Utahsystem's
        /// CrosspointType, whose enclosing class holds a WPF GridLength and can't load here: their text was followed
        /// through the code.)</summary>
        internal sealed class Room : IRoomResources
        {
            private readonly List<LogicalComponent> _channels = new List<LogicalComponent>
            {
                new LogicalComponent(101, "In1", "", LogicalComponentType.Dante, 1, default(DeviceInfo.ProductID), 1, 0),
                new LogicalComponent(201, "Out1", "", LogicalComponentType.Dante, 2, default(DeviceInfo.ProductID), 1, 0),
                new LogicalComponent(1, "Mic1", "", LogicalComponentType.BasicMicrophone, 11, DeviceInfo.ProductID.GreenRiver64, 0, 0),
                new LogicalComponent(2, "Spk1", "", LogicalComponentType.OutputGR, 12, DeviceInfo.ProductID.GreenRiver64, 0, 0),
            };
            public IDictionary<uint, IEnumerable<AudioConfiguration>> RoomAudioConfigurations => new Dictionary<uint, IEnumerable<AudioConfiguration>>();
            public IEnumerable<Macro> Macros => new[] { new Macro(1) };
            public IDictionary<uint, IEnumerable<Preset>> RoomPresets => new Dictionary<uint, IEnumerable<Preset>>();
            public string GetRoomName(uint roomId) => "Room";
            public IEnumerable<RoomChannel> GetRoomChannels(RoomChannelType channelType) => Enumerable.Empty<RoomChannel>();
            public IEnumerable<GatingGroup> GetGatingGroups() => Enumerable.Empty<GatingGroup>();
            public IEnumerable<ComponentGroup> GetAllComponentGroupsToList() => Enumerable.Empty<ComponentGroup>();
            public ComponentGroup GetComponentGroup(string name) => null;
            public ComponentGroup GetComponentGroupByID(uint compGroupID) => null;
            public IEnumerable<DeviceResource> GetDeviceResources(DeviceResourceType type) => Enumerable.Empty<DeviceResource>();
            public IEnumerable<LogicalComponent> GetLogicalComponents(LogicalComponentType logType) => _channels.Where(c => c.LogicalComponentType == logType);
            public LogicalComponent GetLogicalComponentByPhysCompID(uint physicalId) => _channels.FirstOrDefault(c => c.PhysicalComponentID == physicalId);
            public LogicalComponent GetLogicalComponent(string name) => _channels.FirstOrDefault(c => c.Name == name);
            public LogicalComponent GetLogicalComponent(uint id) => _channels.FirstOrDefault(c => c.ID == id);
            public IRoutable GetIRoutableObject(uint iRoutableID) => GetLogicalComponent(iRoutableID);
            public IEnumerable<LogicalComponent> GetLogicalComponentsByPhysicalAddress(uint did, DeviceInfo.ProductID deviceType, uint connectorIndex, LogicalComponentType connectorType) => Enumerable.Empty<LogicalComponent>();
            public DeviceInfo.ProductID GetFirstPhysicalCompDeviceType() => default(DeviceInfo.ProductID);
        }

        [Fact]
        public void AStoredRunReadsBackAsTheSameCommand()
        {
            var room = new Room();
            var errors = new ErrorListener();
            var stored = CmdTranslator.ToCCommand("run Macro1", room, errors, UtahPlatforms.Ideal, CmdEditorSupported.MacroEditor);
            Assert.NotNull(stored);
            string back = CmdTranslator.BinaryCmdToString(stored, room);
            Assert.Equal("run Macro1", back);
            Assert.Equal(stored.Cmd, CmdTranslator.ToCCommand(back, room, errors, UtahPlatforms.Ideal, CmdEditorSupported.MacroEditor).Cmd);
        }

        [Fact]
        public void AFactoryResetPacketHasNoTextAndDoesNotThrow()
        {
            var errors = new ErrorListener();
            var stored = CmdTranslator.ToCCommand("factoryreset", null, errors, UtahPlatforms.Ideal, CmdEditorSupported.MacroEditor);
            Assert.NotNull(stored);
            Assert.Equal(string.Empty, CmdTranslator.BinaryCmdToString(stored, null));
        }

        [Fact]
        public void ACommandRowIsCheckedForThePlatformItWasBuiltFor()
        {
            var macro = new Macro(1);
            macro.AddCommand();
            var row = new global::MacroCommand.ViewModel.MacroCmdVM(macro, 0, new Room(), UtahPlatforms.Ideal, CmdEditorSupported.MacroEditor);

            row.CommandText = "restart";

            Assert.Equal(global::Common.Converters.EnumDescription.GetDescription(global::MacroCommand.ViewModel.CmdEditorStatus.Valid), row.CommandStatus);
        }

        [Fact]
        public void RenamingAGroupLeavesALongerGroupNameInStoredTextAlone()
        {
            var macro = new Macro(1);
            macro.AddCommand();
            macro.Commands[0] = "set Zone2.Mic1 Gain 2";
            Assert.False(global::MacroCommand.Utils.CmdVMHelper.HaveMacroNeedsUpdateForGroups(macro, 0, "Zone"));

            macro.AddCommand();
            macro.Commands[1] = "set Zone.Mic1 Gain 2";
            global::MacroCommand.Utils.CmdVMHelper.UpdateGroupNameInMacroCommands(macro, 0, "Zone", "Hall");

            Assert.Equal(new[] { "set Zone2.Mic1 Gain 2", "set Hall.Mic1 Gain 2" }, macro.Commands);
        }

        [Theory]
        [InlineData(65622u, "Enable_PropertyID")]
        [InlineData(65891u, "DelayTiming_PropertyID")]
        public void APropertyIdIsFoundByItsNumber(uint propertyId, string expected)
        {
            Assert.Equal(expected, ModelWalker.GetPropertyInfo(typeof(global::IxteLix.CDelay), propertyId)?.Name);
        }
    }
}
