using System.Collections.Generic;
using IxteLix;
using RoomRSmartQ;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;
using EPriority = RoomRSmartQ.RoomRSmartQueue.EPriority;

namespace Tests.RoomRSmartQ
{
    public class RoomRSmartQueueTests
    {
        // A set-value command: ID is the target, PropertyID the property, one value byte.
        private static CSetValue SetValue(uint target, uint property, byte value)
        {
            CSetValue cmd = new CSetValue();
            cmd.ID = target;
            cmd.PropertyID = property;
            cmd.ValueArrayLength = 1;
            cmd.ValueArray = new byte[] { value };
            return cmd;
        }

        // Takes every packet out of the queue, in send order, and parses each as a set-value.
        private static List<CSetValue> SentSetValues(RoomRSmartQueue queue)
        {
            List<CSetValue> sent = new List<CSetValue>();
            C1Packet.SPacket? packet;
            while ((packet = queue.GetNextItem()).HasValue)
            {
                CSetValue cmd = new CSetValue();
                Assert.True(cmd.SetPacketData(packet.Value));
                sent.Add(cmd);
            }
            return sent;
        }

        [Fact]
        public void CommandsComeOutHighestPriorityFirstAndInOrderWithinALevel()
        {
            RoomRSmartQueue queue = new RoomRSmartQueue();
            queue.AddItem(SetValue(1, 1, 0), EPriority.Low);
            queue.AddItem(SetValue(1, 2, 0), EPriority.Highest);
            queue.AddItem(SetValue(1, 3, 0), EPriority.Medium);
            queue.AddItem(SetValue(1, 4, 0), EPriority.Highest);
            queue.AddItem(SetValue(1, 5, 0), EPriority.Lowest);
            queue.AddItem(SetValue(1, 6, 0), EPriority.High);

            List<uint> order = SentSetValues(queue).ConvertAll(c => c.PropertyID);

            Assert.Equal(new uint[] { 2, 4, 6, 3, 1, 5 }, order);
        }

        [Fact]
        public void APacketQueuedAtMediumIsCountedByTheConsumersCountAndTakenOut()
        {
            // The communication manager queues at Medium and its worker threads wait on the count
            // of every level (All) before they take the next item.
            RoomRSmartQueue queue = new RoomRSmartQueue();
            Assert.True(queue.AddItem(SetValue(2, 8, 1).GetPacketData(), EPriority.Medium));

            Assert.Equal(1, queue.GetCount(EPriority.All));
            Assert.Equal(0, queue.GetCount(EPriority.Low));
            Assert.Equal(8u, Assert.Single(SentSetValues(queue)).PropertyID);
            Assert.Equal(0, queue.GetCount(EPriority.All));
        }

        [Fact]
        public void TheSameCommandGoesOutOnceWithTheLaterValueWhileADifferentOneAlsoGoesOut()
        {
            RoomRSmartQueue queue = new RoomRSmartQueue();
            queue.AddItem(SetValue(7, 1, 10));
            queue.AddItem(SetValue(7, 2, 20));
            queue.AddItem(SetValue(7, 1, 30));

            List<CSetValue> sent = SentSetValues(queue);

            Assert.Equal(2, sent.Count);
            Assert.Equal(1u, sent[0].PropertyID);
            Assert.Equal(new byte[] { 30 }, sent[0].ValueArray);
            Assert.Equal(2u, sent[1].PropertyID);
            Assert.Equal(new byte[] { 20 }, sent[1].ValueArray);
            Assert.Equal(1ul, queue.RemoveCount);
        }

        [Fact]
        public void AMergeRemovesTheLaterDuplicatesItRecordedAndKeepsOtherCommands()
        {
            // The queue holds the callers' objects, so a queued command changed afterwards can
            // equal another queued one; the next equal command replaces the first and removes the
            // second.
            RoomRSmartQueue queue = new RoomRSmartQueue();
            CSetValue changedLater = SetValue(3, 2, 20);
            queue.AddItem(SetValue(3, 5, 50));
            queue.AddItem(SetValue(3, 1, 10));
            queue.AddItem(changedLater);
            changedLater.PropertyID = 1;

            queue.AddItem(SetValue(3, 1, 90));
            List<CSetValue> sent = SentSetValues(queue);

            Assert.Equal(new uint[] { 5, 1 }, sent.ConvertAll(c => c.PropertyID));
            Assert.Equal(new byte[] { 90 }, sent[1].ValueArray);
        }

        [Fact]
        public void AreCommandsEqualComparesTargetAndPropertyNotTheValue()
        {
            Assert.True(RoomRSmartQueue.AreCommandsEqual(SetValue(4, 1, 10), SetValue(4, 1, 11)));
            Assert.False(RoomRSmartQueue.AreCommandsEqual(SetValue(4, 1, 10), SetValue(4, 2, 10)));
        }

        public static IEnumerable<object[]> Commands()
        {
            CConnect connect = new CConnect();
            connect.Connection.UsrName = "admin";
            yield return new object[] { SetValue(9, 4, 44) };
            yield return new object[] { connect };
            yield return new object[] { new CMeterCmd() };
            yield return new object[] { new CVTableCmd() };
            CAudioPresenceCmd presence = new CAudioPresenceCmd();
            presence.Enable = 1;
            presence.AudioPresence = new CAudioPresence[] { new CAudioPresence() };
            presence.AudioPresence[0].ID = 12;
            yield return new object[] { presence };
        }

        [Theory]
        [MemberData(nameof(Commands))]
        public void AQueuedCommandComesBackAsAPacketThatParsesToTheSameCommand(object command)
        {
            RoomRSmartQueue outgoing = new RoomRSmartQueue();
            Assert.True(outgoing.AddItem(command));
            C1Packet.SPacket packet = outgoing.GetNextItem().Value;

            // The incoming path rebuilds the command from the packet's payload type.
            RoomRSmartQueue incoming = new RoomRSmartQueue();
            Assert.True(incoming.AddItem(packet));
            C1Packet.SPacket again = incoming.GetNextItem().Value;

            Assert.True(RoomRSmartQueue.AreCommandsEqual(command, ParseLike(command, again)));
            Assert.Equal(C1Packet.PacketToByteArray(packet), C1Packet.PacketToByteArray(again));
        }

        private static object ParseLike(object command, C1Packet.SPacket packet)
        {
            object parsed = System.Activator.CreateInstance(command.GetType());
            Assert.True((bool)command.GetType().GetMethod("SetPacketData").Invoke(parsed, new object[] { packet }));
            return parsed;
        }

        [Fact]
        public void AnObjectOrPacketTheQueueDoesNotHandleIsRefused()
        {
            RoomRSmartQueue queue = new RoomRSmartQueue();
            C1Packet.SPacket unknown;
            C1Packet.InitPacket(out unknown, (ushort)global::IxteLix.Constants.EPayloadType.StackDateTimeCmd, 3);
            C1Packet.CalculatePacketLength(ref unknown);

            Assert.False(queue.AddItem("not a command"));
            Assert.False(queue.AddItem(unknown));
            Assert.False(queue.AddItem(SetValue(1, 1, 1), EPriority.All));
            Assert.Equal(0, queue.GetCount(EPriority.All));
        }
    }
}
