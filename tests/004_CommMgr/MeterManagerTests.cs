using System.Collections.Generic;
using System.Linq;
using CommMgr;
using Common.Interfaces;
using IxteLix;
using C1Packet = RmrProtocol.C1Packet;
using CIDNode = RmrProtocol.CIDNode;
using CLocationID = RmrProtocol.CLocationID;
using Xunit;

namespace Tests.CommMgr
{
    /// <summary>
    /// The meter manager's reference counting: the device gets an enable command only for the
    /// first subscriber of a meter or presence and a disable only when the last one leaves.
    /// </summary>
    public class MeterManagerTests
    {
        private class Consumer : ICommandConsumer
        {
            public readonly List<C1Packet.SPacket> Sent = new List<C1Packet.SPacket>();

            public bool SendCommand(C1Packet.SPacket commandPacket)
            {
                Sent.Add(commandPacket);
                return true;
            }
        }

        private static CLocationID Location(uint objectID)
        {
            CIDNode node = new CIDNode();
            node.ObjectID = objectID;
            node.Type = 45;
            CLocationID location = new CLocationID();
            location.VersionNumber = 1;
            location.Count = 1;
            location.IDNode = new[] { node };
            return location;
        }

        private static CMeterCmd MeterCmd(C1Packet.SPacket packet)
        {
            CMeterCmd cmd = new CMeterCmd();
            Assert.True(cmd.SetPacketData(packet));
            return cmd;
        }

        private static CMeter Meter(uint objectID, byte meterType)
        {
            CMeter meter = new CMeter();
            meter.LocationID = Location(objectID);
            meter.MeterType = meterType;
            return meter;
        }

        [Fact]
        public void AddAndRemoveMeter_SendOneEnableAndOneDisablePerLocationAndType()
        {
            Consumer consumer = new Consumer();
            MeterManager manager = new MeterManager(consumer);

            manager.AddMeter(Location(7), 1);
            manager.AddMeter(Location(7), 1);
            manager.AddMeter(Location(7), 2);
            Assert.Equal(2, consumer.Sent.Count);
            CMeterCmd enable = MeterCmd(consumer.Sent[0]);
            Assert.Equal(0x01, enable.Enable);
            Assert.Equal(Location(7), enable.Meter.Single().LocationID);
            Assert.Equal(1, enable.Meter.Single().MeterType);

            manager.RemoveMeter(Location(7), 1);
            Assert.Equal(2, consumer.Sent.Count);
            manager.RemoveMeter(Location(7), 1);
            Assert.Equal(3, consumer.Sent.Count);
            CMeterCmd disable = MeterCmd(consumer.Sent[2]);
            Assert.Equal(0x00, disable.Enable);
            Assert.Equal(1, disable.Meter.Single().MeterType);

            // Once gone, a further remove sends nothing.
            manager.RemoveMeter(Location(7), 1);
            Assert.Equal(3, consumer.Sent.Count);
        }

        [Fact]
        public void AddAndRemoveMeters_SendOnlyTheMetersWhoseCountStartsOrEnds()
        {
            Consumer consumer = new Consumer();
            MeterManager manager = new MeterManager(consumer);
            manager.AddMeter(Location(1), 1);

            manager.AddMeters(new[] { Meter(1, 1), Meter(2, 1), Meter(3, 1) });
            Assert.Equal(2, consumer.Sent.Count);
            Assert.Equal(new uint[] { 2, 3 }, MeterCmd(consumer.Sent[1]).Meter.Select(m => m.LocationID.IDNode[0].ObjectID));

            manager.RemoveMeters(new[] { Meter(1, 1), Meter(2, 1), Meter(3, 1) });
            Assert.Equal(3, consumer.Sent.Count);
            CMeterCmd disable = MeterCmd(consumer.Sent[2]);
            Assert.Equal(0x00, disable.Enable);
            Assert.Equal(new uint[] { 2, 3 }, disable.Meter.Select(m => m.LocationID.IDNode[0].ObjectID));

            // Nothing new: no command at all.
            manager.AddMeters(new[] { Meter(1, 1) });
            Assert.Equal(3, consumer.Sent.Count);
        }

        [Fact]
        public void AddAndRemoveAudioPresence_SendOneEnableAndOneDisablePerLocation()
        {
            Consumer consumer = new Consumer();
            MeterManager manager = new MeterManager(consumer);

            manager.AddAudioPresence(Location(9));
            manager.AddAudioPresence(Location(9));
            manager.RemoveAudioPresence(Location(9));
            Assert.Single(consumer.Sent);
            manager.RemoveAudioPresence(Location(9));
            Assert.Equal(2, consumer.Sent.Count);

            CAudioPresenceCmd enable = new CAudioPresenceCmd();
            Assert.True(enable.SetPacketData(consumer.Sent[0]));
            Assert.Equal(0x01, enable.Enable);
            Assert.Equal(Location(9), enable.AudioPresence.Single().LocationID);
            CAudioPresenceCmd disable = new CAudioPresenceCmd();
            Assert.True(disable.SetPacketData(consumer.Sent[1]));
            Assert.Equal(0x00, disable.Enable);
            Assert.Equal(Location(9), disable.AudioPresence.Single().LocationID);
        }
    }
}
