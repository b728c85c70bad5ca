/*
 * Declares a record of four decimal fields, a string message and a uint ID. It is filled from an
 * SPayload or a CVBOXTABLE, written back out through GetPayloadData and checked with IsValid.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IVBOXTABLE
	{
		decimal VBOXTABLE_BT
		{
			get;
			set;
		}

		decimal VBOXTABLE_DID
		{
			get;
			set;
		}

		decimal VBOXTABLE_BL
		{
			get;
			set;
		}

		decimal VBOXTABLE_MSGL
		{
			get;
			set;
		}

		string VBOXTABLE_MSG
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

		void SetValues(CVBOXTABLE vboxtable);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
