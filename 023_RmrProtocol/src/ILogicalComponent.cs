/*
 * Names a component and links it to a physical component ID, with ushort component and device
 * types, a byte device DID, a connector index, a Dante connector number and a location. It carries
 * all of these in a C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface ILogicalComponent
	{
		string Name {get; set;}
		uint ID {get; set;}
		uint PhysicalComponentID {get; set;}
		/// <summary>
		/// A signed short, the only signed field here, so it can hold negative values.
		/// </summary>
		short DanteConnectorNumber {get; set;}
		ushort LogicalComponentType {get; set;}
		ushort DeviceType {get; set;}
		byte DeviceDID {get; set;}
		ushort DeviceConnectorIndex {get; set;}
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
		void SetValues(CLogicalComponent logicalcomponent);


	}

}
