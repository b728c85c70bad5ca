/*
 * Declares a record of three decimal fields, a string message and a uint ID that is filled from an
 * SPayload or a CLEVELTABLE, written back out through GetPayloadData and checked with IsValid.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface ILEVELTABLE
	{
		decimal LEVELTABLE_TOV
		{
			get;
			set;
		}

		decimal LEVELTABLE_TN
		{
			get;
			set;
		}

		decimal LEVELTABLE_MSGL
		{
			get;
			set;
		}

		string LEVELTABLE_MSG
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

		void SetValues(CLEVELTABLE leveltable);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
