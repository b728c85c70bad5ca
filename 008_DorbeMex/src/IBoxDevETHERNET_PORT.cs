/*
 * Contract for the Ethernet port part of a BoxDev. It holds a Byte DHCP enable flag and string
 * fields for the static IP, subnet mask, gateway, DNS, alternate DNS and domain name, so addresses
 * are kept as text and are not parsed.
 */
using System;

namespace DorbeMex
{
    public interface IBoxDevETHERNET_PORT
    {
        Byte ETHERNET_PORT_DHCP_ENABLE { get; set; }

        string ETHERNET_PORT_STATIC_IP { get; set; }

        string ETHERNET_PORT_SUBNET_MASK { get; set; }

        string ETHERNET_PORT_GATEWAY_IP { get; set; }

        string ETHERNET_PORT_DNS_IP { get; set; }

        string ETHERNET_PORT_ALT_DNS_IP { get; set; }

        string ETHERNET_PORT_DOMAIN_NAME { get; set; }

        UInt32 ID { get; set; }
        bool IsValid();
        void SetDefaultValues();
        new bool Equals(object other);
        int GetHashCode();
        bool GetPayloadData(out C1Packet.SPayload payload);
        /// <summary>
        /// As with every record here, payload conversion reports success as a bool, and isCopy is
        /// false unless a caller passes it.
        /// </summary>
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);
        void SetValues(DorbeMex.CBoxDevETHERNET_PORT boxdevethernet_port);
    }
}
