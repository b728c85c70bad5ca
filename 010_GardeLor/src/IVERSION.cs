/*
 * Declares a record of four decimal fields, a string message and a uint ID. It is filled from an
 * SPayload or a CVERSION, written back out through GetPayloadData and checked with IsValid.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IVERSION
	{
		decimal VERSION_BXN
		{
			get;
			set;
		}

		decimal VERSION_DT
		{
			get;
			set;
		}

		decimal VERSION_DTN
		{
			get;
			set;
		}

		decimal VERSION_MSGL
		{
			get;
			set;
		}

		string VERSION_MSG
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

		void SetValues(CVERSION version);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
