using System;
using System.Collections.Generic;
using Common.Interfaces;
using static Common.Utahsystem;
using Common.Devices;

namespace Model.Interfaces
{
    /// <summary>
    /// Represents the resources for a Room.
    /// It's a combination of device resources, rooms channels, extended channels.
    /// </summary>
    public interface IRoomResources
    {
        /// <summary>
        /// Keyed by a uint ID, apparently a room ID, as with RoomPresets; each entry lists that
        /// room's audio configurations.
        /// </summary>
        IDictionary<uint, IEnumerable<AudioConfiguration>> RoomAudioConfigurations { get; }


        /// <summary>
        /// Macros are room-wide, not keyed by room like configurations and presets.
        /// </summary>
        IEnumerable<Macro> Macros { get; }

       IDictionary<uint, IEnumerable<Preset>> RoomPresets { get; }

        /// <summary>
        /// Get a single RoomName given a roomid
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        String GetRoomName(uint roomId);

        /// <summary>
        /// Gets a list of channels by type.  If no type is specified, it returns all channels.
        /// </summary>
        /// <param name="channelType"></param>
        /// <returns></returns>
        IEnumerable<RoomChannel> GetRoomChannels(RoomChannelType channelType);

        /// <summary>
        /// Gets a list of gatinggroups in this Room.  Useful for the AEC Reference Channels View.
        /// </summary>
        /// <returns></returns>
        IEnumerable<GatingGroup> GetGatingGroups();

        /// <summary>
        /// Get all componentGroups available in this room.  Consists of CompGroup type wrappers and Gating groups.
        /// </summary>
        /// <returns></returns>
        IEnumerable<ComponentGroup> GetAllComponentGroupsToList();

        /// <summary>
        /// Get's a component group by name from the set of all CompGroup type objects and Gating Groups.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        ComponentGroup GetComponentGroup(String name);

        /// <summary>
        /// This is the ID counterpart of GetComponentGroup(name), searching the same set of
        /// CompGroup wrappers and gating groups.
        /// </summary>
        ComponentGroup GetComponentGroupByID(uint compGroupID);

        /// <summary>
        /// Gets a list of device resources by type.  If no type is specified, it will return all device resources.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        IEnumerable<DeviceResource> GetDeviceResources(DeviceResourceType type);

        /// <summary>
        /// Gets a list of LogicalComponents by type.
        /// </summary>
        /// <param name="logType"></param>
        /// <returns></returns>
        IEnumerable<LogicalComponent> GetLogicalComponents(LogicalComponentType logType);

        /// <summary>
        /// Gets the first physical component.
        /// </summary>
        /// <param name="physicalId"></param>
        /// <returns></returns>
        LogicalComponent GetLogicalComponentByPhysCompID(uint physicalId);

        /// <summary>
        /// Gets a single LogicalComponent by name.
        /// </summary>
        /// <param name="logicalComponentName"></param>
        /// <returns></returns>
        LogicalComponent GetLogicalComponent(String logicalComponentName);

        /// <summary>
        /// Gets a single LogicalComponent using it's id.
        /// </summary>
        /// <param name="logicialComponentID"></param>
        /// <returns></returns>
        LogicalComponent GetLogicalComponent(uint logicialComponentID);

        /// <summary>
        /// Gets an IRoutable Object given a logical component ID.
        /// </summary>
        /// <param name="iRoutableID"></param>
        /// <returns></returns>
        IRoutable GetIRoutableObject(uint iRoutableID);

        /// <summary>
        /// Gets a list of logical components given a physical ComponentID.
        /// </summary>
        /// <param name="did"></param>
        /// <param name="deviceType"></param>
        /// <param name="connectorIndex"></param>
        /// <param name="connectorType"></param>
        /// <returns></returns>
        IEnumerable<LogicalComponent> GetLogicalComponentsByPhysicalAddress(UInt32 did, DeviceInfo.ProductID deviceType, UInt32 connectorIndex, LogicalComponentType connectorType);

        /// <summary>
        /// Gets the device type of the first physical component in the room.
        /// </summary>
        /// <returns></returns>
        DeviceInfo.ProductID GetFirstPhysicalCompDeviceType();
    }
}
