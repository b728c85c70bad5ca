/*
 * Declares a record of seven decimal fields, with input and output pairs among them, plus a string
 * message and a uint ID. It is loaded from an SPayload or a CMTX and written back out through
 * GetPayloadData.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IMTX
	{
		decimal MTX_EPTI
		{
			get;
			set;
		}

		decimal MTX_EPNI
		{
			get;
			set;
		}

		decimal MTX_EPTO
		{
			get;
			set;
		}

		decimal MTX_EPNO
		{
			get;
			set;
		}

		decimal MTX_CPAT
		{
			get;
			set;
		}

		decimal MTX_CPAV
		{
			get;
			set;
		}

		decimal MTX_MSGL
		{
			get;
			set;
		}

		string MTX_MSG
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

		void SetValues(CMTX mtx);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
