/*
 * Describes a location as a uint total size, a byte count, a byte version number and an array of
 * CIDNode entries, converted to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface ILocationID
	{
		uint TotalSize {get; set;}
		/// <summary>
		/// Count is a byte from 0 to 255, and this contract does not tie it to the length of
		/// IDNode.
		/// </summary>
		byte Count {get; set;}
		byte VersionNumber {get; set;}
		CIDNode[] IDNode {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CLocationID locationid);


	}

}
