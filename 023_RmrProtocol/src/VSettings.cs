/*
 * SNMP and stack-wide settings contracts, both with the payload-based method set and a LocationID.
 */
using System;

namespace RmrProtocol
{
	public interface ISNMPSettings
	{
		/// <summary>
		/// The three SNMP credentials are byte arrays, so their length, and whether null is
		/// allowed, are left to the implementing class.
		/// </summary>
		byte[] SNMPUserId { get; set; }
		byte[] SNMPUserAuthorizationKey { get; set; }
		byte[] SNMPPrivacyKey { get; set; }
		uint ID { get; set; }
		string Context { get; set; }
		string PrivateCommunity { get; set; }
		string PublicCommunity { get; set; }
		string UserName { get; set; }
		byte AuthenticationEnable { get; set; }
		byte PrivacyEnable { get; set; }
		/// <summary>
		/// ManagerPort is an int, so the type itself does not limit it to 0 to 65535.
		/// </summary>
		int ManagerPort { get; set; }
		string ManagerIP { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CSNMPSettings snmpsettings);
	} //Interface: ISNMPSettings

	public interface IStackSettings
	{
		string Password { get; set; }
		/// <summary>
		/// UseNetworkTime and UseDaylightSavings are true bools, unlike the byte enable flags used
		/// elsewhere.
		/// </summary>
		bool UseNetworkTime { get; set; }
		bool UseDaylightSavings { get; set; }
		string NTP_Server1 { get; set; }
		string NTP_Server2 { get; set; }
		string TimeZone { get; set; }
		string StackName { get; set; }
		string UserName { get; set; }
		CLocationID LocationID { get; set; }

		bool IsValid();
		void SetDefaultValues();
		bool Equals(object other);
		int GetHashCode();

		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		void SetValues(CStackSettings stacksettings);
	} //Interface: IStackSettings
} //NameSpace: RmrProtocol
