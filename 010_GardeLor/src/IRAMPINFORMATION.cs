/*
 * Declares a record with the same field layout as IRAMP under its own prefix: five decimals, a
 * string message and a uint ID. It is moved between an SPayload and a CRAMPINFORMATION.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IRAMPINFORMATION
	{
		decimal RAMPINFORMATION_EPT
		{
			get;
			set;
		}

		decimal RAMPINFORMATION_EPN
		{
			get;
			set;
		}

		decimal RAMPINFORMATION_PVG
		{
			get;
			set;
		}

		decimal RAMPINFORMATION_PVR
		{
			get;
			set;
		}

		decimal RAMPINFORMATION_MSGL
		{
			get;
			set;
		}

		string RAMPINFORMATION_MSG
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

		void SetValues(CRAMPINFORMATION rampinformation);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
