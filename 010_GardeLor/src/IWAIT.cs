/*
 * Declares a record of two decimal fields, a string message and a uint ID. It is loaded from an
 * SPayload or a CWAIT and written back out through GetPayloadData.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IWAIT
	{
		decimal WAIT_DLY
		{
			get;
			set;
		}

		decimal WAIT_MSGL
		{
			get;
			set;
		}

		string WAIT_MSG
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

		void SetValues(CWAIT wait);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
