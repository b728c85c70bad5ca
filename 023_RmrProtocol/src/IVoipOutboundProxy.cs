using System;

namespace RmrProtocol
{
	/// <summary>
	/// Contract for the outbound SIP proxy of a VoIP line.
	/// </summary>
	public interface IVoipOutboundProxy
	{
		UInt16 Port { get; set; }
		String FQDN { get; set; }
		UInt32 ID { get; set; }
		Byte Enable { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CVoipOutboundProxy voipoutboundproxy);
	}
}
