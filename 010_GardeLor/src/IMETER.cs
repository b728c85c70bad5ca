/*
 * Declares a record of five decimal fields, a string message and a uint ID. It is loaded from an
 * SPayload or a CMETER and written out again through GetPayloadData.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IMETER
	{
		decimal METER_TOV
		{
			get;
			set;
		}

		decimal METER_EPT
		{
			get;
			set;
		}

		decimal METER_EPN
		{
			get;
			set;
		}

		decimal METER_MT
		{
			get;
			set;
		}

		decimal METER_MSGL
		{
			get;
			set;
		}

		string METER_MSG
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

		/// <summary>
		/// Calls made through this interface that leave out the last two arguments pass isCopy as
		/// false and sendNotifications as true.
		/// </summary>
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);

		void SetValues(CMETER meter);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
