/*
 * Holds a named Dante unit's ID, numeric IP and MAC address arrays, input and output channel name
 * arrays, three version strings and a location. It converts all of these to and from a
 * C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IDante
	{
		string Name {get; set;}
		uint ID {get; set;}
		/// <summary>
		/// Addresses are numeric arrays here, uint for IP and ulong for MAC, while IDevice keeps
		/// its MAC address as a string.
		/// </summary>
		uint[] IPAddress {get; set;}
		ulong[] MacAddress {get; set;}
		string[] InputChannelName {get; set;}
		string[] OutputChannelName {get; set;}
		string DeviceVersion {get; set;}
		string CapableVersion {get; set;}
		string MicroBlazeVersion {get; set;}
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
		void SetValues(CDante dante);


	}

}
