/*
 * Describes a crosspoint between an input channel and an output channel, each given by a ushort
 * routable type and a uint channel ID. It also holds a float attenuation, a ushort crosspoint type
 * and a location, and converts them to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface ICrosspoint
	{
		float Attenuation {get; set;}
		ushort InputRoutableType {get; set;}
		ushort OutputRoutableType {get; set;}
		uint InputChannelID {get; set;}
		uint OutputChannelID {get; set;}
		ushort CrosspointType {get; set;}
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
		void SetValues(CCrosspoint crosspoint);


	}

}
