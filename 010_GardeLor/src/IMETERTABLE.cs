/*
 * Declares a record of three decimal fields, a string message and a uint ID. It is filled from an
 * SPayload or a CMETERTABLE and written back out through GetPayloadData.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IMETERTABLE
	{
		decimal METERTABLE_TOV
		{
			get;
			set;
		}

		decimal METERTABLE_TN
		{
			get;
			set;
		}

		decimal METERTABLE_MSGL
		{
			get;
			set;
		}

		string METERTABLE_MSG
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

		void SetValues(CMETERTABLE metertable);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
