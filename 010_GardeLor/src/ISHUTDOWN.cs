/*
 * Declares a record of two decimal fields, a string message and a uint ID. It is filled from an
 * SPayload or a CSHUTDOWN and written back out through GetPayloadData.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface ISHUTDOWN
	{
		decimal SHUTDOWN_BXN
		{
			get;
			set;
		}

		decimal SHUTDOWN_MSGL
		{
			get;
			set;
		}

		string SHUTDOWN_MSG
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

		void SetValues(CSHUTDOWN shutdown);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
