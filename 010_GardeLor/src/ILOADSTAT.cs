/*
 * Declares a record of three decimal fields, a string message and a uint ID. It is filled from an
 * SPayload or a CLOADSTAT and turned back into an SPayload through GetPayloadData.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface ILOADSTAT
	{
		decimal LOADSTAT_BXN
		{
			get;
			set;
		}

		decimal LOADSTAT_FT
		{
			get;
			set;
		}

		decimal LOADSTAT_MSGL
		{
			get;
			set;
		}

		string LOADSTAT_MSG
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

		void SetValues(CLOADSTAT loadstat);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
