/*
 * Declares a record with the same field layout as ILOADSTAT under its own prefix: three decimals,
 * a string message and a uint ID. It is moved between an SPayload and a CUPLOAD.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	public interface IUPLOAD
	{
		decimal UPLOAD_BXN
		{
			get;
			set;
		}

		decimal UPLOAD_FT
		{
			get;
			set;
		}

		decimal UPLOAD_MSGL
		{
			get;
			set;
		}

		string UPLOAD_MSG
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

		void SetValues(CUPLOAD upload);

		bool GetPayloadData(out SPayload payload);

		bool IsValid();
	}
}
