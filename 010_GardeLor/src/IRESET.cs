/*
 * Declares a record of two decimal fields, a string message and a uint ID. It is loaded from an
 * SPayload or a CRESET and written back out through GetPayloadData.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IRESET
	{
		decimal RESET_BXN
		{
			get;
			set;
		}

		decimal RESET_MSGL
		{
			get;
			set;
		}

		string RESET_MSG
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

		void SetValues(CRESET reset);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
