using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Common.Devices;
using ComponentGroupMgr.ViewModel;
using Model;
using Xunit;
using static global::Common.Utahsystem;

namespace Tests.ComponentGroupMgr
{
    public class ComponentGroupEditorVM2Tests
    {
        /// <summary>
        /// A room's constructor makes its subroom and divider tables, whose types need the WPF
        /// runtime, so the system room gets only its logical component and group tables, and its
        /// logical components are put in directly: the basic mics 101 and 102 and the output 201 of
        /// a GreenRiver, on physical components 1 to 3.
        /// </summary>
        private static PhysicalRoom SystemRoom(Kernel kernel)
        {
            var room = (PhysicalRoom)RuntimeHelpers.GetUninitializedObject(typeof(PhysicalRoom));
            var components = new Dictionary<uint, LogicalComponent>();
            typeof(PhysicalRoom).GetField("_logicalComponents", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(room, components);
            typeof(PhysicalRoom).GetField("_componentGroups", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(room, new Dictionary<string, ComponentGroup>());
            typeof(Kernel).GetField("_systemRoom", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(kernel, room);
            components.Add(201, new LogicalComponent(201, "Out 1", "", LogicalComponentType.OutputGR, 3, DeviceInfo.ProductID.GreenRiver64, 1, 0));
            components.Add(102, new LogicalComponent(102, "Mic 2", "", LogicalComponentType.BasicMicrophone, 2, DeviceInfo.ProductID.GreenRiver64, 1, 0));
            components.Add(101, new LogicalComponent(101, "Mic 1", "", LogicalComponentType.BasicMicrophone, 1, DeviceInfo.ProductID.GreenRiver64, 1, 0));
            return room;
        }

        private static ComponentGroup Podium(PhysicalRoom room)
        {
            room.AddComponentGroup("Podium", LogicalComponentType.BasicMicrophone);
            ComponentGroup group = room.GetComponentGroup("Podium");
            group.AddComponent(101);
            return group;
        }

        [Fact]
        public void ListsAndTogglesMembersByLogicalID()
        {
            Kernel kernel = new Kernel(true, Kernel.UtahMode.OFF);
            PhysicalRoom room = SystemRoom(kernel);
            ComponentGroup group = Podium(room);

            var vm = new ComponentGroupEditorVM2(kernel, SYSTEM_ROOM_ID, null);

            Assert.Equal(new[] { "Mic 1", "Mic 2", "Out 1" }, vm.ComponentNames);
            Assert.True(vm.IsMember(0, 0));
            Assert.False(vm.IsMember(1, 0));

            vm.MouseUpHandler(true, 1, 0);
            vm.MouseUpHandler(true, 0, 0);

            Assert.Equal(new List<uint> { 102 }, group.MemberIDs);
            Assert.Equal("Mic 2", room.GetIRoutableObject(group.MemberIDs[0]).Name);
        }

        [Fact]
        public void AClickOnAChannelOfAnotherTypeSelectsItButLeavesTheGroupAlone()
        {
            Kernel kernel = new Kernel(true, Kernel.UtahMode.OFF);
            ComponentGroup group = Podium(SystemRoom(kernel));
            var vm = new ComponentGroupEditorVM2(kernel, SYSTEM_ROOM_ID, null);
            var selected = new List<(int, int)>();
            vm.SelectedCrosspointChangedEvt += (y, x) => selected.Add((y, x));
            int refreshes = 0;
            vm.RefreshMatrixRequest += () => refreshes++;

            vm.MouseUpHandler(true, 2, 0);

            Assert.Equal(new List<uint> { 101 }, group.MemberIDs);
            Assert.Equal(new[] { (0, 2) }, selected);
            Assert.Equal(0, refreshes);
        }
    }
}
