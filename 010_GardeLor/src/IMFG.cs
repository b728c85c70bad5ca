/*
 * Declares a record of two decimal fields, a string message and a uint ID that is moved between an
 * SPayload and a CMFG instance.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IMFG
	{
		decimal MFG_BXN
		{
			get;
			set;
		}

		decimal MFG_MSGL
		{
			get;
			set;
		}

		string MFG_MSG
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

		void SetValues(CMFG mfg);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
