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
        /// logical components are put in directly. Physical component 1 carries Mic 1 (logical
        /// 101), physical component 2 Out 1 (logical 102).
        /// </summary>
        private static PhysicalRoom SystemRoom(Kernel kernel)
        {
            var room = (PhysicalRoom)RuntimeHelpers.GetUninitializedObject(typeof(PhysicalRoom));
            var components = new Dictionary<uint, LogicalComponent>();
            typeof(PhysicalRoom).GetField("_logicalComponents", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(room, components);
            typeof(PhysicalRoom).GetField("_componentGroups", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(room, new Dictionary<string, ComponentGroup>());
            typeof(Kernel).GetField("_systemRoom", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(kernel, room);
            components.Add(102, new LogicalComponent(102, "Out 1", "", LogicalComponentType.Output, 2, DeviceInfo.ProductID.GreenRiver64, 1, 0));
            components.Add(101, new LogicalComponent(101, "Mic 1", "", LogicalComponentType.Microphone, 1, DeviceInfo.ProductID.GreenRiver64, 1, 0));
            return room;
        }

        [Fact]
        public void ListsAndTogglesMembersByLogicalID()
        {
            Kernel kernel = new Kernel(true, Kernel.UtahMode.OFF);
            PhysicalRoom room = SystemRoom(kernel);
            room.AddComponentGroup("Mics", LogicalComponentType.Microphone);
            ComponentGroup group = room.GetComponentGroup("Mics");
            group.AddComponent(101);

            var vm = new ComponentGroupEditorVM2(kernel, 10000, null);

            Assert.Equal(new[] { "Mic 1", "Out 1" }, vm.ComponentNames);
            Assert.True(vm.IsMember(0, 0));
            Assert.False(vm.IsMember(1, 0));

            vm.MouseUpHandler(true, 1, 0);
            vm.MouseUpHandler(true, 0, 0);

            Assert.Equal(new List<uint> { 102 }, group.MemberIDs);
            Assert.Equal("Out 1", room.GetIRoutableObject(group.MemberIDs[0]).Name);
        }
    }
}
