using System;

namespace RmrProtocol
{
	/// <summary>
	/// Contract for the dial plan of a VoIP line: send key, timeouts, the plan string and domain.
	/// </summary>
	public interface IVoipDialPlan
	{
		byte SendKey { get; set; }
		byte DialTimeout { get; set; }
		byte InterDigitShortTimer { get; set; }
		byte InterDigitLongTimer { get; set; }
		string DialPlanString { get; set; }
		string DomainName { get; set; }
		UInt32 ID { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CVoipDialPlan voipdialplan);
	}
}
