using System;

namespace RmrProtocol
{
	/// <summary>
	/// Contract for the TLS certificates of a VoIP line, kept zipped.
	/// </summary>
	public interface IVoipTLS
	{
		string SipPrivateCert { get; set; }
		string SipLocalCert { get; set; }
		string[] SipCACerts { get; set; }
		byte NumCACerts { get; set; }
		uint ID { get; set; }
		uint ZippedCertsLength { get; set; }
		byte[] ZippedCerts { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CVoipTLS voiptls);
	}
}
