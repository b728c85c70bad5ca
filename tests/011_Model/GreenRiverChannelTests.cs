using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Common.Devices;
using Common.Interfaces;
using IxteLix;
using Model;
using RoomRWrappers;
using RoomRWrappers.Interfaces;
using Xunit;
using static global::Common.Utahsystem;
using C1Packet = global::RmrProtocol.C1Packet;
using EObjects = global::IxteLix.Constants.EObjects;

namespace Tests.Model
{
    public class GreenRiverChannelTests
    {
        private class Sink : ICommandConsumer
        {
            public List<C1Packet.SPacket> Sent = new List<C1Packet.SPacket>();
            public bool SendCommand(C1Packet.SPacket commandPacket) { Sent.Add(commandPacket); return true; }
        }

        /// <summary>
        /// Config's constructor also makes tables keyed by Utahsystem's enums, which need the WPF
        /// runtime, so a configuration gets only its channel property tables, made here.
        /// </summary>
        private static AudioConfiguration NewConfig(ICommandConsumer consumer)
        {
            var config = (AudioConfiguration)RuntimeHelpers.GetUninitializedObject(typeof(AudioConfiguration));
            foreach (string name in new[] { "_propertyObjs", "_basePropObjs" })
            {
                FieldInfo field = typeof(Config).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                field.SetValue(config, Activator.CreateInstance(field.FieldType));
            }
            typeof(Config).GetField("_commandConsumer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(config, consumer);
            return config;
        }

        /// <summary>
        /// A GreenRiver design's built-in mic and line output, as the system room hands them to its
        /// audio configuration, get settings at the device's channel location; the location is kept
        /// through the file (the channel's bytes, read back as Open does) and a gain edit in
        /// runtime mode goes to it.
        /// </summary>
        [Fact]
        public void MicAndOutputSettingsCarryTheDeviceLocationThroughTheFileToARuntimeGainEdit()
        {
            var cases = new[]
            {
                (Channel: new LogicalComponent(3, "Mic3", string.Empty, LogicalComponentType.BasicMicrophone, 3, DeviceInfo.ProductID.GreenRiver64, 0, 2), Node: EObjects.BasicMicrophone, Index: 2u),
                (Channel: new LogicalComponent(10, "Out to GR4", string.Empty, LogicalComponentType.OutputGR, 10, DeviceInfo.ProductID.GreenRiver64, 0, 3), Node: EObjects.OutputGR, Index: 3u),
            };
            foreach (var c in cases)
            {
                AudioConfiguration design = NewConfig(null);
                design.AddChannelPropObject(c.Channel);
                IWChannel settings = design.GetPropertyObject(c.Channel);
                Assert.Equal(c.Node == EObjects.BasicMicrophone ? typeof(WBasicMicrophone) : typeof(WOutputGR), settings.GetType());
                Assert.Equal(c.Channel.ID, settings.ID);
                Assert.Equal(c.Channel.Name, settings.Name);
                var location = settings.DsObject().LocationID;
                Assert.Equal((ushort)c.Node, location.IDNode[location.Count - 1].Type);
                Assert.Equal(c.Index, location.IDNode[location.Count - 1].ObjectID);

                // Save writes the channel's bytes; Open reads them into a channel and wraps it.
                C1Packet.SPayload payload;
                Assert.True(settings.DsObject().GetPayloadData(out payload));
                CChannel read = c.Node == EObjects.BasicMicrophone ? new CBasicMicrophone() : new COutputGR();
                Assert.True(read.SetPayloadData(payload));
                var sink = new Sink();
                IWChannel opened = NewConfig(sink).GenerateWrapperObject(read);
                Assert.Equal(c.Channel.ID, opened.ID);
                Assert.True(location.Equals(opened.DsObject().LocationID));

                opened.EditMode = EEditMode.Runtime;
                opened.Gain = -6m;
                var sent = Assert.Single(sink.Sent);
                var decoded = global::Common.Helpers.Decoder.CommandDecoder(sent);
                var setValue = Assert.IsType<CSetValue>(decoded.Item2);
                Assert.Equal(CChannel.Gain_PropertyID, setValue.PropertyID);
                Assert.True(location.Equals(setValue.LocationID));
            }
        }

        // A preset with only the lists its constructor makes, without running the constructor.
        private static Preset NewPreset()
        {
            var preset = (Preset)RuntimeHelpers.GetUninitializedObject(typeof(Preset));
            foreach (string name in new[] { "_propertyObjs", "_basePropObjs", "_aecRefs" })
            {
                FieldInfo field = typeof(Config).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                field.SetValue(preset, Activator.CreateInstance(field.FieldType));
            }
            typeof(Preset).GetMethod("InitLists", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(preset, null);
            return preset;
        }

        /// <summary>
        /// A channel taken out of a preset loses its settings there, so adding it back builds them
        /// afresh rather than bringing back the old ones.
        /// </summary>
        [Fact]
        public void ChannelRemovedFromAPresetLeavesNoSettingsBehind()
        {
            var preset = NewPreset();
            var mic = new LogicalComponent(3, "Mic3", string.Empty, LogicalComponentType.BasicMicrophone, 3, DeviceInfo.ProductID.GreenRiver64, 0, 2);
            preset.AddLogicalComponent(mic, Config.ComponentType.LogicalComponent);
            Assert.Single(preset.GetAllChannelPropertyObjects());

            preset.RemoveItemFromPreset(Preset.PresetIncludeType.LogicalComponent, mic.ID);

            Assert.Empty(preset.GetAllChannelPropertyObjects());
        }

        /// <summary>
        /// A microphone added to a preset as a microphone is taken out again as a microphone.
        /// </summary>
        [Fact]
        public void MicrophoneDeletedFromAPresetIsNoLongerIncluded()
        {
            var preset = NewPreset();
            var mic = new LogicalComponent(3, "Mic3", string.Empty, LogicalComponentType.BasicMicrophone, 3, DeviceInfo.ProductID.GreenRiver64, 0, 2);
            preset.AddLogicalComponent(mic, Config.ComponentType.Microphone);

            preset.DeleteLogicalComponent(mic.ID, Config.ComponentType.Microphone);

            Assert.False(preset.PresetIncludesItem(Preset.PresetIncludeType.Microphone, mic.ID));
            Assert.Empty(preset.GetAllChannelPropertyObjects());
        }
    }
}
