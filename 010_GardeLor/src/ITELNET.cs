/*
 * Declares a record of four decimal fields, a string message and a uint ID. It is loaded from an
 * SPayload or a CTELNET and turned back into an SPayload through GetPayloadData.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface ITELNET
	{
		decimal TELNET_BXN
		{
			get;
			set;
		}

		decimal TELNET_PN
		{
			get;
			set;
		}

		decimal TELNET_PV
		{
			get;
			set;
		}

		decimal TELNET_MSGL
		{
			get;
			set;
		}

		string TELNET_MSG
		{
			get;
			set;
		}

		uint ID
		{
			get;
			set;
		}

		bool Equals(object other);

		int GetHashCode();

		void SetDefaultValues();

		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);

		void SetValues(CTELNET telnet);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
