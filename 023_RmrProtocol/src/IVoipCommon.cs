using System;

namespace RmrProtocol
{
	/// <summary>
	/// Contract for the settings shared by the VoIP lines: SIP timers, SRTP, DTMF, codecs, VAD, VLAN and QoS.
	/// </summary>
	public interface IVoipCommon
	{
		UInt16 SipNoAnswerTimeout { get; set; }
		UInt16 SipRetransTimer { get; set; }
		byte RTPRTCPLog { get; set; }
		byte SipSRTPEnable { get; set; }
		byte SipSRTPCipher { get; set; }
		byte SipSRTCPEnable { get; set; }
		byte DTMFRelayEnable { get; set; }
		byte DTMFPayload { get; set; }
		byte[] CodecPriority { get; set; }
		float VADThreshold { get; set; }
		byte VADNoiseMatching { get; set; }
		UInt16 SipSessionTimer { get; set; }
		UInt16 SipMinSETimer { get; set; }
		UInt16 SipRegistrationTimer { get; set; }
		byte VLanPriority { get; set; }
		UInt16 VLanID { get; set; }
		byte QosPrecedence { get; set; }
		byte QosCustomDSCP { get; set; }
		UInt32 ID { get; set; }
		byte SipRTCPEnable { get; set; }
		byte VADEnable { get; set; }
		byte VLanEnabled { get; set; }
		Int32 SipRTPBasePort { get; set; }
		string LocalNumber { get; set; }
		string LastNumberDialed { get; set; }
		string CallControlLog { get; set; }
		string SIPLog { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CVoipCommon voipcommon);
	}
}
