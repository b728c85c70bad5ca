/*
 * Declares where a channel connects: an index, the physical room, physical component and device
 * IDs with component and connector type codes, and a location, with payload conversion.
 */
using System;

namespace RmrProtocol
{
	public interface IChannelConnector
	{
		byte Index { get; set; }
		uint PhysRoomID { get; set; }
		uint PhysComponentID { get; set; }
		ushort PhysicalComponentType { get; set; }
		uint DeviceID { get; set; }
		ushort DeviceConnectorType { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CChannelConnector channelconnector);
	}
}
