/*
 * Declares a record of five decimal fields, a string message and a uint ID. It is loaded from an
 * SPayload or a CRAMP and written out again through GetPayloadData.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IRAMP
	{
		decimal RAMP_EPT
		{
			get;
			set;
		}

		decimal RAMP_EPN
		{
			get;
			set;
		}

		decimal RAMP_PVG
		{
			get;
			set;
		}

		decimal RAMP_PVR
		{
			get;
			set;
		}

		decimal RAMP_MSGL
		{
			get;
			set;
		}

		string RAMP_MSG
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

		void SetValues(CRAMP ramp);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
