/*
 * Ties a resource, given by a byte index, a uint ID and a ushort type, to a device ID and a
 * physical room ID, with a location and conversion to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{

	using System;

	public interface IDevicePoolResource
	{
		/// <summary>
		/// Index is a byte from 0 to 255, while ID is a uint, so the two cannot stand in for each
		/// other.
		/// </summary>
		byte Index {get; set;}
		uint ID {get; set;}
		uint DeviceID {get; set;}
		uint PhysRoomID {get; set;}
		ushort DevicePoolResourceType {get; set;}
		CLocationID LocationID {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CDevicePoolResource devicepoolresource);


	}

}
