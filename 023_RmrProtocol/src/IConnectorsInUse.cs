/*
 * Pairs a device ID and a ushort connector type with a ConnectorBitFlags field and a location, and
 * converts them to and from a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IConnectorsInUse
	{
		uint DeviceID {get; set;}
		ushort DeviceConnectorType {get; set;}
		/// <summary>
		/// A ulong has 64 bits, so one record can hold at most 64 flags.
		/// </summary>
		ulong ConnectorBitFlags {get; set;}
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
		void SetValues(CConnectorsInUse connectorsinuse);


	}

}
