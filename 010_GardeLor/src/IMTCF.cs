/*
 * Declares a record of one decimal field, a string message and a uint ID that is moved between an
 * SPayload and a CMTCF instance.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IMTCF
	{
		decimal MTCF_MSGL
		{
			get;
			set;
		}

		string MTCF_MSG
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

		void SetValues(CMTCF mtcf);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
