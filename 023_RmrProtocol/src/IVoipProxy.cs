using System;

namespace RmrProtocol
{
	/// <summary>
	/// Contract for the SIP proxy of a VoIP line, with its TLS and outbound proxy.
	/// </summary>
	public interface IVoipProxy
	{
		UInt16 Port { get; set; }
		Byte SipPortType { get; set; }
		String SipAuthenticationUser { get; set; }
		String SipAuthenticationPassword { get; set; }
		Byte SipTransportMethod { get; set; }
		UInt32 ID { get; set; }
		Byte SipAuthenticationEnable { get; set; }
		String FQDN { get; set; }
		CVoipTLS VoipTLS { get; set; }
		CVoipOutboundProxy VoipOutboundProxy { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CVoipProxy voipproxy);
	}
}
