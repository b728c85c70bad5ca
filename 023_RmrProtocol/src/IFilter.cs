/*
 * Describes one filter by a float frequency, a float GainSlope and a float bandwidth, with a byte
 * filter type, a byte bypass flag, an ID and a location. It converts all of these to and from a
 * C1Packet.SPayload and copies from a concrete CFilter.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IFilter
	{
		float Frequency {get; set;}
		float GainSlope {get; set;}
		float Bandwidth {get; set;}
		byte FilterType {get; set;}
		uint ID {get; set;}
		byte Bypass {get; set;}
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
		void SetValues(CFilter filter);


	}

}
