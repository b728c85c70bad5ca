/*
 * Declares a record of three decimal fields, a string message and a uint ID. It is loaded from an
 * SPayload or a CMETERPRESENT and handed back as an SPayload through an out parameter.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IMETERPRESENT
	{
		decimal METERPRESENT_TOV
		{
			get;
			set;
		}

		decimal METERPRESENT_RN
		{
			get;
			set;
		}

		decimal METERPRESENT_MSGL
		{
			get;
			set;
		}

		string METERPRESENT_MSG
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

		void SetValues(CMETERPRESENT meterpresent);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
