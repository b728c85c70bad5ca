/*
 * Names a resource and links it by ID to a property, a device pool resource and a subroom, with a
 * ushort resource type, a location and conversion to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IDeviceResource
	{
		string Name {get; set;}
		uint ID {get; set;}
		uint PropertyID {get; set;}
		/// <summary>
		/// Has the same uint type as the ID of IDevicePoolResource.
		/// </summary>
		uint DevicePoolResourceID {get; set;}
		uint SubroomID {get; set;}
		ushort DeviceResourceType {get; set;}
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
		void SetValues(CDeviceResource deviceresource);


	}

}
