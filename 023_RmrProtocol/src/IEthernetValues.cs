/*
 * Holds network settings as strings (address, domain, two DNS servers, gateway and subnet mask),
 * plus DHCP and DNS switches, an ID and a location. It converts them to and from a
 * C1Packet.SPayload.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace RmrProtocol
{
	public interface IEthernetValues
	{
		string IPAddress {get; set;}
		uint ID {get; set;}
		string DomainName {get; set;}
		string DNSAddress1 {get; set;}
		string DNSAddress2 {get; set;}
		string Gateway {get; set;}
		string SubnetMask {get; set;}
		/// <summary>
		/// These switches are bool, unlike the byte enable flags in IDelay, IFilter and ILimiter.
		/// </summary>
		bool DHCPEnable {get; set;}
		bool DNSEnable {get; set;}
		CLocationID LocationID {get; set;}
		bool IsValid();
		void SetDefaultValues();
		// Implicit interfacing 
		bool Equals(object other);
		int GetHashCode();
		// Dynamic array Serialization functions
		bool GetPayloadData(out C1Packet.SPayload payload);
		bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
		// Class Copy function
		void SetValues(CEthernetValues ethernetvalues);


	}

}
