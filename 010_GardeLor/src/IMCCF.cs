/*
 * Declares a record of one decimal field, a string message and a uint ID that is moved between an
 * SPayload and a CMCCF instance.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IMCCF
	{
		decimal MCCF_MSGL
		{
			get;
			set;
		}

		string MCCF_MSG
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

		void SetValues(CMCCF mccf);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
