/*
 * Declares the block contracts behind CBoxDev and the payload contracts wrapped by the command
 * interfaces. Every interface here has a uint ID plus the same set of members: IsValid,
 * SetDefaultValues, Equals, GetHashCode, and SPayload conversion through GetPayloadData and
 * SetPayloadData. Each SetValues takes its matching concrete class. The sixteen IBoxDev*
 * interfaces match the sixteen block properties of IBoxDev. IADVCMDTU, IAUTHENTICATION,
 * ICLRMATRIX, IBOX, IBXCF and IBCEP are each wrapped by a command interface that converts to and
 * from SPacket. Network addresses, names and identifiers are plain strings, so their types enforce
 * no format.
 */
using static RmrProtocol.C1Packet;

namespace GardeLor
{
	#region Interfaces

	/// <summary>
	/// IADVCMDTU has no data of its own beyond ID, so its payload conversion can only carry that ID
	/// or content kept outside the interface.
	/// </summary>
	public interface IADVCMDTU
	{
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CADVCMDTU advcmdtu);
	}

	public interface IBoxDevETHERNET_PORT
	{
		/// <summary>
		/// DHCP enable is a byte, and the five address fields and the domain name are strings, so
		/// no address format is enforced by type.
		/// </summary>
		byte ETHERNET_PORT_DHCP_ENABLE { get; set; }
		string ETHERNET_PORT_STATIC_IP { get; set; }
		string ETHERNET_PORT_SUBNET_MASK { get; set; }
		string ETHERNET_PORT_GATEWAY_IP { get; set; }
		string ETHERNET_PORT_DNS_IP { get; set; }
		string ETHERNET_PORT_ALT_DNS_IP { get; set; }
		string ETHERNET_PORT_DOMAIN_NAME { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevETHERNET_PORT boxdevethernet_port);
	}

	/// <summary>
	/// The mode is a single byte, so it can hold values from 0 to 255; the contract does not name
	/// which values are meaningful.
	/// </summary>
	public interface IBoxDevREDUNDANCY
	{
		byte REDUNDANCY_MODE { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevREDUNDANCY boxdevredundancy);
	}

	public interface IBoxDevREDUNDANT_ETHERNET_PORT
	{
		/// <summary>
		/// The redundant port declares DHCP, static IP, subnet mask and gateway, but none of the
		/// DNS or domain-name fields of IBoxDevETHERNET_PORT.
		/// </summary>
		byte REDUNDANT_ETHERNET_PORT_DHCP_ENABLE { get; set; }
		string REDUNDANT_ETHERNET_PORT_STATIC_IP { get; set; }
		string REDUNDANT_ETHERNET_PORT_SUBNET_MASK { get; set; }
		string REDUNDANT_ETHERNET_PORT_GATEWAY_IP { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevREDUNDANT_ETHERNET_PORT boxdevredundant_ethernet_port);
	}

	public interface IBoxDevBOXRECOVERY
	{
		/// <summary>
		/// This single-byte mode has the same shape as REDUNDANCY_MODE, but the two are separate
		/// interfaces with no common base.
		/// </summary>
		byte BOXRECOVERY_MODE { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevBOXRECOVERY boxdevboxrecovery);
	}

	public interface IAUTHENTICATION
	{
		/// <summary>
		/// AUTHENTICATION_MSGL is a decimal beside the string AUTHENTICATION_MSG; the contract does
		/// not tie the two together.
		/// </summary>
		decimal AUTHENTICATION_MSGL { get; set; }
		string AUTHENTICATION_MSG { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CAUTHENTICATION authentication);
	}

	public interface IBoxDevCREDENTIALS
	{
		/// <summary>
		/// The user name and password are both plain strings with no length or format rule in the
		/// contract.
		/// </summary>
		string CREDENTIALS_USERNAME { get; set; }
		string CREDENTIALS_PASSWORD { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevCREDENTIALS boxdevcredentials);
	}

	public interface IBoxDevTEST
	{
		/// <summary>
		/// Both test fields are strings, so any structured content inside them is parsed or
		/// produced by the implementing class.
		/// </summary>
		string TEST_FAILOVER { get; set; }
		string TEST_SYSTEM { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevTEST boxdevtest);
	}

	public interface IBoxDevCLOCK
	{
		/// <summary>
		/// CLOCK_ALL sits beside separate date and time strings; the contract does not relate them.
		/// </summary>
		string CLOCK_DATE { get; set; }
		string CLOCK_TIME { get; set; }
		string CLOCK_ALL { get; set; }
		/// <summary>
		/// The time zone is a signed short, so it can hold negative values, while daylight saving
		/// is a byte.
		/// </summary>
		short CLOCK_TIME_ZONE { get; set; }
		byte CLOCK_DAYLIGHT_SAVING { get; set; }
		string CLOCK_NTP_IP1 { get; set; }
		string CLOCK_NTP_IP2 { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevCLOCK boxdevclock);
	}

	public interface IBoxDevLOCATION
	{
		/// <summary>
		/// The ten location fields are all strings with no rules in the type, so any limits on them
		/// come from the implementing class.
		/// </summary>
		string LOCATION_COUNTRY { get; set; }
		string LOCATION_STATE { get; set; }
		string LOCATION_CITY { get; set; }
		string LOCATION_COMPANY { get; set; }
		string LOCATION_BUILDING { get; set; }
		string LOCATION_ROOM { get; set; }
		string LOCATION_REGION { get; set; }
		string LOCATION_SITE_NAME { get; set; }
		string LOCATION_DISCOVERY_ID { get; set; }
		string LOCATION_VIRTUAL_DID { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevLOCATION boxdevlocation);
	}

	public interface IBoxDevLEVEL
	{
		/// <summary>
		/// This box-level block has a single byte field, unlike the numeric gain fields of the CM1
		/// channel level blocks.
		/// </summary>
		byte LEVEL_MUTEOP { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevLEVEL boxdevlevel);
	}

	public interface IBoxDevBOARD
	{
		string BOARD_IP_ADDRESS { get; set; }
		string BOARD_MODEL_TYPE { get; set; }
		string BOARD_SERIAL_NUMBER { get; set; }
		string BOARD_MAC_ADDRESS { get; set; }
		/// <summary>
		/// The device number is a byte, limited to 0–255, and the expansion card type is a ushort,
		/// limited to 0–65535; every other board field is a string.
		/// </summary>
		byte BOARD_DID_NUMBER { get; set; }
		string BOARD_DEVICE_NAME { get; set; }
		ushort BOARD_EXP_CARD_TYPE { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevBOARD boxdevboard);
	}

	public interface IBoxDevSMTP
	{
		/// <summary>
		/// The two email fields are strings and the enable flag is a byte.
		/// </summary>
		string SMTP_EMAIL_GROUP { get; set; }
		string SMTP_EMAIL_ROUTING { get; set; }
		byte SMTP_ENABLE { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevSMTP boxdevsmtp);
	}

	public interface IBoxDevDANTE_MAIN
	{
		/// <summary>
		/// The main and expansion Dante blocks declare the same nine string fields, with pairs
		/// numbered 1 and 2, under different prefixes and with no shared interface, so a change to
		/// one usually needs the same change to the other.
		/// </summary>
		string DANTE_MAIN_MAC_ADDRESS1 { get; set; }
		string DANTE_MAIN_MAC_ADDRESS2 { get; set; }
		string DANTE_MAIN_IP_ADDRESS1 { get; set; }
		string DANTE_MAIN_IP_ADDRESS2 { get; set; }
		string DANTE_MAIN_LINK_STATUS1 { get; set; }
		string DANTE_MAIN_LINK_STATUS2 { get; set; }
		string DANTE_MAIN_BDNAME1 { get; set; }
		string DANTE_MAIN_BDNAME2 { get; set; }
		string DANTE_MAIN_CHANNELS { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevDANTE_MAIN boxdevdante_main);
	}

	public interface IBoxDevDANTE_EXP
	{
		string DANTE_EXP_MAC_ADDRESS1 { get; set; }
		string DANTE_EXP_MAC_ADDRESS2 { get; set; }
		string DANTE_EXP_IP_ADDRESS1 { get; set; }
		string DANTE_EXP_IP_ADDRESS2 { get; set; }
		string DANTE_EXP_LINK_STATUS1 { get; set; }
		string DANTE_EXP_LINK_STATUS2 { get; set; }
		string DANTE_EXP_BDNAME1 { get; set; }
		string DANTE_EXP_BDNAME2 { get; set; }
		string DANTE_EXP_CHANNELS { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevDANTE_EXP boxdevdante_exp);
	}

	public interface IBoxDevRESPONSE
	{
		/// <summary>
		/// The response mask is a string, so any bit or field layout it carries is interpreted
		/// outside this contract.
		/// </summary>
		string RESPONSE_MASK { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevRESPONSE boxdevresponse);
	}

	public interface IBoxDevSERIAL_PORT
	{
		/// <summary>
		/// Baud rate is a uint, so rates above 65535 fit, while data bits, stop bits, parity, flow
		/// control and echo are bytes.
		/// </summary>
		uint SERIAL_PORT_BAUD_RATE { get; set; }
		byte SERIAL_PORT_DATA_BITS { get; set; }
		byte SERIAL_PORT_STOP_BITS { get; set; }
		byte SERIAL_PORT_PARITY { get; set; }
		byte SERIAL_PORT_FLOW_CONTROL { get; set; }
		byte SERIAL_PORT_ECHO { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevSERIAL_PORT boxdevserial_port);
	}

	public interface IBoxDevLOCATE_BUTTON
	{
		/// <summary>
		/// Hold time and blink count are both bytes, so each is limited to 0–255.
		/// </summary>
		byte LOCATE_BUTTON_HOLD_TIME { get; set; }
		byte LOCATE_BUTTON_BLINKS { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBoxDevLOCATE_BUTTON boxdevlocate_button);
	}

	public interface ICLRMATRIX
	{
		/// <summary>
		/// CLRMATRIX_MSGL is a decimal beside the string CLRMATRIX_MSG, the same pairing used by
		/// IAUTHENTICATION, IBOX, IBXCF and IBCEP.
		/// </summary>
		decimal CLRMATRIX_MSGL { get; set; }
		string CLRMATRIX_MSG { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CCLRMATRIX clrmatrix);
	}

	public interface IBOX
	{
		/// <summary>
		/// All numeric BOX fields are decimals, so the type does not force whole numbers on them.
		/// </summary>
		decimal BOX_BXN { get; set; }
		decimal BOX_BN { get; set; }
		decimal BOX_PN { get; set; }
		decimal BOX_MSGL { get; set; }
		string BOX_MSG { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBOX box);
	}

	public interface IBXCF
	{
		/// <summary>
		/// IBXCF has only the decimal and string pair plus ID, with the same shape as ICLRMATRIX.
		/// </summary>
		decimal BXCF_MSGL { get; set; }
		string BXCF_MSG { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBXCF bxcf);
	}

	public interface IBCEP
	{
		/// <summary>
		/// The seven numeric BCEP fields are decimals, and the contract does not relate them to the
		/// string BCEP_MSG.
		/// </summary>
		decimal BCEP_BXN { get; set; }
		decimal BCEP_EPT { get; set; }
		decimal BCEP_EPN { get; set; }
		decimal BCEP_BN { get; set; }
		decimal BCEP_PN { get; set; }
		decimal BCEP_PV { get; set; }
		decimal BCEP_MSGL { get; set; }
		string BCEP_MSG { get; set; }
		uint ID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out SPayload payload);
		bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBCEP bcep);
	}

	#endregion
}
