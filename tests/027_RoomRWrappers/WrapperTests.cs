using System;
using System.Collections.Generic;
using System.Xml.Linq;
using CommMgr;
using CommMgr.Interfaces;
using Common.Helpers;
using Common.Interfaces;
using IxteLix;
using RoomRWrappers;
using RoomRWrappers.Enumerations;
using RoomRWrappers.Helper;
using RoomRWrappers.Interfaces;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;
using CLocationID = RmrProtocol.CLocationID;
using EPayloadType = IxteLix.Constants.EPayloadType;

namespace Tests.RoomRWrappers
{
    /// <summary>
    /// Stands for the communication manager: records every packet a wrapper or the meter manager sends.
    /// </summary>
    internal class RecordingConsumer : ICommandConsumer, IMeterManager
    {
        public readonly List<C1Packet.SPacket> Sent = new List<C1Packet.SPacket>();

        public RecordingConsumer()
        {
            MeterMgr = new MeterManager(this);
        }

        public MeterManager MeterMgr { get; private set; }

        public bool SendCommand(C1Packet.SPacket commandPacket)
        {
            Sent.Add(commandPacket);
            return true;
        }
    }

    /// <summary>
    /// One test per job of the wrappers that runs without WPF (the clipboard copy/paste does not).
    /// </summary>
    public class WrapperTests
    {
        private static CSetValue DecodeSet(C1Packet.SPacket packet)
        {
            Tuple<EPayloadType, object> decoded = Decoder.CommandDecoder(packet);
            Assert.Equal(EPayloadType.SetValue, decoded.Item1);
            return (CSetValue)decoded.Item2;
        }

        [Fact]
        public void WrapperEditsTheChannelAndAnnouncesIt()
        {
            CInput channel = new CInput();
            WInput wrapper = new WInput(channel);
            List<string> raised = new List<string>();
            wrapper.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            wrapper.Gain = -6;

            Assert.Equal(-6m, channel.Gain);
            Assert.Contains("Gain", raised);
            Assert.Equal(global::IxteLix.Constants.EDataType.INPUT_PROP_DATA, wrapper.DSObjectType());
        }

        [Fact]
        public void RuntimeChangeIsSentAsSetValue()
        {
            RecordingConsumer consumer = new RecordingConsumer();
            WBasicMicrophone wrapper = new WBasicMicrophone(new CBasicMicrophone());
            wrapper.CommandConsumer = consumer;
            wrapper.AllowSendingCommands = true;

            // Not in runtime or macro recording: nothing goes out.
            wrapper.Mute = 1;
            Assert.Empty(consumer.Sent);

            wrapper.EditMode = EEditMode.Runtime;
            wrapper.Gain = -6;
            wrapper.Mute = 0;

            Assert.Equal(2, consumer.Sent.Count);
            CSetValue gain = DecodeSet(consumer.Sent[0]);
            Assert.Equal(CChannel.Gain_PropertyID, gain.PropertyID);
            Assert.Equal(-6f, C1Packet.BytesToObject(gain.PropertyTypeID, gain.ValueArray));
            CSetValue mute = DecodeSet(consumer.Sent[1]);
            Assert.Equal(CChannel.Mute_PropertyID, mute.PropertyID);
            Assert.Equal(new byte[] { 0 }, mute.ValueArray);
        }

        [Fact]
        public void LimiterDelayAndEqPushesKeepTheFraction()
        {
            RecordingConsumer consumer = new RecordingConsumer();
            CLimiter limiter = new CLimiter();
            CDelay delay = new CDelay();
            CEQBand band = new CEQBand();
            WLimiter wLimiter = new WLimiter(limiter);
            WDelay wDelay = new WDelay(delay);
            WEQBand wBand = new WEQBand(band);
            wLimiter.CommandConsumer = wDelay.CommandConsumer = wBand.CommandConsumer = consumer;
            wLimiter.AllowSendingCommands = wDelay.AllowSendingCommands = wBand.AllowSendingCommands = true;
            wLimiter.EditMode = wDelay.EditMode = wBand.EditMode = EEditMode.Runtime;

            limiter.Threshold = -3.5m;
            delay.DelayTiming = 12.5m;
            band.EqFilter = 4.5m;

            Assert.Equal(3, consumer.Sent.Count);
            CSetValue threshold = DecodeSet(consumer.Sent[0]);
            Assert.Equal(CLimiter.Threshold_PropertyID, threshold.PropertyID);
            Assert.Equal(-3.5f, C1Packet.BytesToObject(threshold.PropertyTypeID, threshold.ValueArray));
            CSetValue timing = DecodeSet(consumer.Sent[1]);
            Assert.Equal(CDelay.DelayTiming_PropertyID, timing.PropertyID);
            Assert.Equal(12.5f, C1Packet.BytesToObject(timing.PropertyTypeID, timing.ValueArray));
            CSetValue eq = DecodeSet(consumer.Sent[2]);
            Assert.Equal(CEQBand.EqFilter_PropertyID, eq.PropertyID);
            Assert.Equal(4.5f, C1Packet.BytesToObject(eq.PropertyTypeID, eq.ValueArray));
        }

        [Fact]
        public void DevicePayloadAndMeterReadingsAreApplied()
        {
            CInput source = new CInput();
            source.Gain = -10;
            source.Mute = 1;
            C1Packet.SPayload payload;
            source.GetPayloadData(out payload);

            WInput wrapper = new WInput(new CInput());
            Assert.True(wrapper.SetPayloadData(payload, false));
            Assert.Equal(-10m, wrapper.Gain);
            Assert.Equal(1, wrapper.Mute);

            WBasicMicrophone mic = new WBasicMicrophone(new CBasicMicrophone());
            List<string> raised = new List<string>();
            mic.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            CMeter reading = new CMeter();
            reading.MeterType = (byte)EMeterType.PreGain;
            reading.Level = -12;
            mic.SetMeter(reading);

            Assert.Equal(-12m, mic.PreGainMeter.Level);
            Assert.Contains("PreGainMeterLevel", raised);
        }

        [Fact]
        public void WrapperSerialisesAndRestores()
        {
            CInput channel = new CInput();
            channel.Gain = -3;
            channel.Name = "Lectern";
            XElement saved = new WInput(channel).Serialize();

            Assert.Equal("IxteLix.CInput", (string)saved.Attribute("ObjectType"));
            WInput restored = new WInput(saved);
            Assert.Equal(-3m, restored.Gain);
            Assert.Equal("Lectern", restored.Name);
        }

        [Fact]
        public void DefaultChannelKeepsTheName()
        {
            CInput channel = new CInput();
            channel.Name = "Lectern";
            channel.Gain = -3;
            WInput wrapper = new WInput(channel);

            wrapper.DefaultChannel();

            Assert.Equal(CChannel.Gain_Default, channel.Gain);
            Assert.Equal("Lectern", channel.Name);
        }

        [Fact]
        public void EnablingAMeterAsksTheDeviceForIt()
        {
            RecordingConsumer consumer = new RecordingConsumer();
            CLocationID location = new CLocationID();
            WMeter meter = new WMeter(location, EMeterType.PostGain, consumer);

            meter.Enable = true;

            C1Packet.SPacket sent = Assert.Single(consumer.Sent);
            Tuple<EPayloadType, object> decoded = Decoder.CommandDecoder(sent);
            CMeterCmd command = Assert.IsType<CMeterCmd>(decoded.Item2);
            Assert.Equal(1, command.Enable);
            Assert.Equal((byte)EMeterType.PostGain, Assert.Single(command.Meter).MeterType);
        }

        [Fact]
        public void CommandEnvelopeCarriesThePacket()
        {
            C1Packet.SPacket packet = SPacketHelpers.PropertyToSPacket(7, "zone", new CLocationID(),
                CChannel.Mute_PropertyID, global::IxteLix.Constants.EDataType.UInt_8, (byte)1);

            CCommand envelope = SPacketHelpers.SPacketToCComand(packet);
            Assert.Equal((ushort)EPayloadType.SetValue, envelope.CmdID);

            CSetValue set = DecodeSet(SPacketHelpers.CCommandToSPacket(envelope));
            Assert.Equal(CChannel.Mute_PropertyID, set.PropertyID);
            Assert.Equal("zone", set.GroupName);
            Assert.Equal(7u, set.GroupID);
        }

        [Fact]
        public void MetadataNamesTheProtocolClassAndDisplayType()
        {
            Assert.Equal(typeof(CLimiter), typeof(WLimiter).GetAttribute<RmrTypeMapAttribute>(true).DSTypeMap);
            Assert.Equal("Limiter", typeof(WLimiter).GetDisplayName());
            Assert.Equal(typeof(EBoolean), typeof(WLimiter).GetProperty("Enable").GetDisplayType());
            Assert.Throws<ArgumentException>(() => typeof(WMeter).GetAttribute<RmrTypeMapAttribute>(true));
        }
    }
}
