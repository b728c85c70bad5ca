/*
 * Describes a device endpoint by IP address and port, taken either from a discovery package or
 * given directly, and builds "ip:port" connection strings and display names from it. When
 * discovery data exists, its response table supplies both the port and the name. Otherwise the
 * stored port and an optional assigned name are used.
 */
using System;

using Common;
using Common.Interfaces;
using Common.Helpers;
using IxteLix;
using GRHandler;


namespace CommMgr
{
    public class DevDescriptor
    {
        private const string DiscoverPort = "3904";
        private string _ipAddress;
        private CalsaFen.DiscoveryPackage _discoveryPackage;
        private CDiscovery _discoveryResponse;
        private string _port;
        private string _name;

        public DevDescriptor(System.Net.IPAddress ipAddress, CalsaFen.DiscoveryPackage discoveryPackage)
        {
            _discoveryPackage = discoveryPackage;
            _ipAddress = ipAddress.ToString();
            _port = DiscoverPort;
            C1Packet.SPacket discPacket;
            UInt32 _err = 0;
            // The raw discovery bytes are turned into a packet and loaded into a CDiscovery, which
            // ConnectionString and Name read later.
            discPacket = C1Packet.ByteArrayToPacket(discoveryPackage.DiscoveryData, ref _err);
            _discoveryResponse = new CDiscovery();
            _discoveryResponse.SetPacketData(discPacket);
        }
        // Discovery information not known.
        public DevDescriptor(String ipAddress, String port)
        {
            _ipAddress = ipAddress;
            if (port == "0")
            {
                _port = DiscoverPort;
            }
            else
            {
                _port = port;
            }
            _discoveryPackage = null;
            _discoveryResponse = null;
        }

        public CDiscovery DiscoveryResponse
        {
            get
            {
                return _discoveryResponse;
            }
        }

        public String IPAddressString
        {
            get
            {
                return _ipAddress.ToString();
            }
        }

        public String ConnectionString
        {
            get
            {
                // With a discovery response, the authentication port from its table replaces
                // _port, so the 3904 default only reaches descriptors built without discovery
                // data.
                if (_discoveryResponse != null)
                {
                    return GenerateConnectionString(IPAddressString, _discoveryResponse.VTable.AuthenticationPort.ToString());
                }
                else
                {
                    return GenerateConnectionString(_ipAddress.ToString(), _port);
                }
            }
        }

        public static String GenerateConnectionString(String ipAddress, String port)
        {
            return String.Format("{0}:{1}", ipAddress, port);
        }

        public String Name
        {
            get
            {
                // This tests the package but reads the response. The first constructor sets both
                // and the second leaves both null, so a name assigned through the setter is
                // ignored for discovered devices.
                if (_discoveryPackage != null)
                {
                    return _discoveryResponse.VTable.Name;
                }
                else
                {
                    if (String.IsNullOrEmpty(_name))
                        return _ipAddress.ToString();
                    else
                        return _name;
                }
            }
            set
            {
                _name = value;
            }
        }
    }
}
