/*
 * Keeps one network configuration record (IP address, numeric ID, domain name, two DNS addresses,
 * gateway, subnet mask, and DHCP and DNS flags) together with a location path. It moves that
 * record between properties, a packet payload and location-addressed reads and writes. Each setter
 * checks its value and, only if the check passes, stores it in a private struct and raises
 * PropertyChanged. GetPayloadData and SetPayloadData write and read the fields in the same fixed
 * order. SetLocationNodes builds the path that GetLocalObject, SetLocalObject, GetValue and
 * SetValue match against, and the last two pick a field by the numbers the static PropertyID
 * properties return.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace RmrProtocol
{
    /*
     * interface File Version 1.1
     */
    public class CEthernetValues : IEthernetValues, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the nine stored values behind the public properties; the location is kept
        /// separately in _LocationID.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        struct SEthernetValues
        {
            /// <summary>
            /// The string members start as null, as struct defaults do, until the constructor
            /// assigns them.
            /// </summary>
            public string IPAddress;
            public UInt32 ID;
            public string DomainName;
            public string DNSAddress1;
            public string DNSAddress2;
            public string Gateway;
            public string SubnetMask;
            public bool DHCPEnable;
            public bool DNSEnable;
        };
        /// <summary>
        /// Because this is a field and not a property, assignments such as
        /// _EthernetValues.IPAddress = value change the stored struct itself rather than a
        /// temporary copy.
        /// </summary>
        SEthernetValues _EthernetValues = new SEthernetValues();
        /// <summary>
        /// Starts as its own empty location; SetLocationNodes later fills it, and the LocationID
        /// setter may swap in another instance.
        /// </summary>
        CLocationID _LocationID = new CLocationID();

        public CEthernetValues()
        {
            // The strings are made non-null before SetDefaultValues runs. That method is virtual,
            // so an override in a derived class runs here, before the derived constructor's own
            // body.
            _EthernetValues.IPAddress = System.String.Empty;
            _EthernetValues.DomainName = System.String.Empty;
            _EthernetValues.DNSAddress1 = System.String.Empty;
            _EthernetValues.DNSAddress2 = System.String.Empty;
            _EthernetValues.Gateway = System.String.Empty;
            _EthernetValues.SubnetMask = System.String.Empty;
            SetDefaultValues();
        }
        /// <summary>
        /// Chains to the default constructor first, so every field holds its default before the
        /// source is copied over it; no handler can be attached yet, so the PropertyChanged events
        /// raised during the copy reach no one.
        /// </summary>
        public CEthernetValues(CEthernetValues ethernetvalues) : this()
        {
            SetValues(ethernetvalues);
        }
        ~CEthernetValues()
        {
        }
        #region ittoteethernet interface
        public string IPAddress
        {
            set
            {
                // A rejected value, such as null or a 21-character string, is dropped with no
                // exception and no event, so the old value stays.
                if (IsValidIPAddress(value))
                {
                    _EthernetValues.IPAddress = value;
                    // Raised after the store and on every accepted assignment, even when the new
                    // value equals the old one.
                    OnPropertyChanged("IPAddress");
                }
            }
            get { return _EthernetValues.IPAddress; }
        }
        public UInt32 ID
        {
            set
            {
                // Values above 4294967040 fail IsValidID, so the stored ID does not change.
                if (IsValidID(value))
                {
                    _EthernetValues.ID = value;
                    OnPropertyChanged("ID");
                }
            }
            get { return _EthernetValues.ID; }
        }
        public string DomainName
        {
            set
            {
                // Allows up to 255 characters, while the address fields allow 20.
                if (IsValidDomainName(value))
                {
                    _EthernetValues.DomainName = value;
                    OnPropertyChanged("DomainName");
                }
            }
            get { return _EthernetValues.DomainName; }
        }
        public string DNSAddress1
        {
            set
            {
                // The text is only length-checked and not parsed as an address, so any string of
                // up to 20 characters is stored.
                if (IsValidDNSAddress1(value))
                {
                    _EthernetValues.DNSAddress1 = value;
                    OnPropertyChanged("DNSAddress1");
                }
            }
            get { return _EthernetValues.DNSAddress1; }
        }
        public string DNSAddress2
        {
            set
            {
                if (IsValidDNSAddress2(value))
                {
                    _EthernetValues.DNSAddress2 = value;
                    OnPropertyChanged("DNSAddress2");
                }
            }
            get { return _EthernetValues.DNSAddress2; }
        }
        public string Gateway
        {
            set
            {
                if (IsValidGateway(value))
                {
                    _EthernetValues.Gateway = value;
                    OnPropertyChanged("Gateway");
                }
            }
            get { return _EthernetValues.Gateway; }
        }
        public string SubnetMask
        {
            set
            {
                if (IsValidSubnetMask(value))
                {
                    _EthernetValues.SubnetMask = value;
                    OnPropertyChanged("SubnetMask");
                }
            }
            get { return _EthernetValues.SubnetMask; }
        }
        public bool DHCPEnable
        {
            set
            {
                // IsValidDHCPEnable accepts both bool values, so this setter stores every value it
                // is given and raises the event.
                if (IsValidDHCPEnable(value))
                {
                    _EthernetValues.DHCPEnable = value;
                    OnPropertyChanged("DHCPEnable");
                }
            }
            get { return _EthernetValues.DHCPEnable; }
        }
        public bool DNSEnable
        {
            set
            {
                if (IsValidDNSEnable(value))
                {
                    _EthernetValues.DNSEnable = value;
                    OnPropertyChanged("DNSEnable");
                }
            }
            get { return _EthernetValues.DNSEnable; }
        }

        public CLocationID LocationID
        {
            set
            {
                // Replaces the reference without copying and raises no PropertyChanged, unlike the
                // other setters; the caller's instance is then shared with this object.
                _LocationID = value;
            }
            get { return _LocationID; }
        }

        #endregion
        #region static constraint functions
        // Maximum value
        public static UInt32 IPAddress_Max
        {
            get
            {
                // Matches the 20-character bound in IsValidIPAddress. The validator uses its own
                // literal and not this property, so the two must be changed together.
                return 20;
            }
        }
        // Minimal value
        public static UInt32 IPAddress_Min
        {
            get
            {
                return 0;
            }
        }
        // Default value
        public static UInt32 IPAddress_Default
        {
            get
            {
                // Reported as 0 for a string field; SetDefaultValues assigns an empty string to
                // IPAddress.
                return 0;
            }
        }
        // Incremental value
        public static UInt32 IPAddress_Increment
        {
            get
            {
                return 1;
            }
        }
        // Precision(used for floating point values)
        public static byte IPAddress_Precision
        {
            get
            {
                return 1;
            }
        }
        // Determines if the IPAddress is Read-Only
        public static bool IPAddress_ReadOnly
        {
            get
            {
                return false;
            }
        }
        // Array depth
        public static UInt32 IPAddress_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        // Description Max 512 characters	 
        public static string IPAddress_Description
        {
            get
            {
                return "The format will be 203.0.113.101.";
            }
        }
        // IDs are used to find the correct member when processing a packet.	 
        public static UInt32 IPAddress_PropertyID
        {
            get
            {
                // Same number as the IPAddress case in GetValue and SetValue, which use literals
                // rather than this property.
                return 36;
            }
        }

        // Maximum value
        public static UInt32 ID_Max
        {
            get
            {
                // 4294967040 is 255 below UInt32.MaxValue (4294967295), and IsValidID uses the
                // same literal as its upper bound.
                return 4294967040;
            }
        }
        // Minimal value
        public static UInt32 ID_Min
        {
            get
            {
                return 0;
            }
        }
        // Default value
        public static UInt32 ID_Default
        {
            get
            {
                return 0;
            }
        }
        // Incremental value
        public static UInt32 ID_Increment
        {
            get
            {
                return 1;
            }
        }
        // Precision(used for floating point values)
        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }
        // Determines if the ID is Read-Only
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        // Array depth
        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        // Description Max 512 characters	ID is a value that will uniquely identify an object. For example, it can be the serial number that is imprinted on the device or a bar code. 
        public static string ID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }
        // IDs are used to find the correct member when processing a packet.	154 
        public static UInt32 ID_PropertyID
        {
            get
            {
                // Must stay equal to case 154 in GetValue and SetValue.
                return 154;
            }
        }

        // Maximum value
        public static UInt32 DomainName_Max
        {
            get
            {
                // Same 255 limit as the literal in IsValidDomainName.
                return 255;
            }
        }
        // Minimal value
        public static UInt32 DomainName_Min
        {
            get
            {
                return 0;
            }
        }
        // Default value
        public static UInt32 DomainName_Default
        {
            get
            {
                return 0;
            }
        }
        // Incremental value
        public static UInt32 DomainName_Increment
        {
            get
            {
                return 1;
            }
        }
        // Precision(used for floating point values)
        public static byte DomainName_Precision
        {
            get
            {
                return 1;
            }
        }
        // Determines if the DomainName is Read-Only
        public static bool DomainName_ReadOnly
        {
            get
            {
                return true;
            }
        }
        // Array depth
        public static UInt32 DomainName_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        // Description Max 512 characters	 
        public static string DomainName_Description
        {
            get
            {
                return "DomainName will store the domain name of the network to use.";
            }
        }
        // IDs are used to find the correct member when processing a packet.	 
        public static UInt32 DomainName_PropertyID
        {
            get
            {
                // Equals case 65577 in GetValue and SetValue.
                return 65577;
            }
        }

        // Maximum value
        public static UInt32 DNSAddress1_Max
        {
            get
            {
                // Same 20-character limit as the literal in IsValidDNSAddress1.
                return 20;
            }
        }
        // Minimal value
        public static UInt32 DNSAddress1_Min
        {
            get
            {
                return 0;
            }
        }
        // Default value
        public static UInt32 DNSAddress1_Default
        {
            get
            {
                return 0;
            }
        }
        // Incremental value
        public static UInt32 DNSAddress1_Increment
        {
            get
            {
                return 1;
            }
        }
        // Precision(used for floating point values)
        public static byte DNSAddress1_Precision
        {
            get
            {
                return 1;
            }
        }
        // Determines if the DNSAddress1 is Read-Only
        public static bool DNSAddress1_ReadOnly
        {
            get
            {
                return false;
            }
        }
        // Array depth
        public static UInt32 DNSAddress1_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        // Description Max 512 characters	 
        public static string DNSAddress1_Description
        {
            get
            {
                return "DNSAddress1 will store the first DNS address.";
            }
        }
        // IDs are used to find the correct member when processing a packet.	 
        public static UInt32 DNSAddress1_PropertyID
        {
            get
            {
                // Equals case 65578 in GetValue and SetValue.
                return 65578;
            }
        }

        // Maximum value
        public static UInt32 DNSAddress2_Max
        {
            get
            {
                // Same 20-character limit as the literal in IsValidDNSAddress2.
                return 20;
            }
        }
        // Minimal value
        public static UInt32 DNSAddress2_Min
        {
            get
            {
                return 0;
            }
        }
        // Default value
        public static UInt32 DNSAddress2_Default
        {
            get
            {
                return 0;
            }
        }
        // Incremental value
        public static UInt32 DNSAddress2_Increment
        {
            get
            {
                return 1;
            }
        }
        // Precision(used for floating point values)
        public static byte DNSAddress2_Precision
        {
            get
            {
                return 1;
            }
        }
        // Determines if the DNSAddress2 is Read-Only
        public static bool DNSAddress2_ReadOnly
        {
            get
            {
                return false;
            }
        }
        // Array depth
        public static UInt32 DNSAddress2_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        // Description Max 512 characters	 
        public static string DNSAddress2_Description
        {
            get
            {
                return "DNSAddress2 will store the second DNS address.";
            }
        }
        // IDs are used to find the correct member when processing a packet.	 
        public static UInt32 DNSAddress2_PropertyID
        {
            get
            {
                // Equals case 65579 in GetValue and SetValue.
                return 65579;
            }
        }

        // Maximum value
        public static UInt32 Gateway_Max
        {
            get
            {
                // Same 20-character limit as the literal in IsValidGateway.
                return 20;
            }
        }
        // Minimal value
        public static UInt32 Gateway_Min
        {
            get
            {
                return 0;
            }
        }
        // Default value
        public static UInt32 Gateway_Default
        {
            get
            {
                return 0;
            }
        }
        // Incremental value
        public static UInt32 Gateway_Increment
        {
            get
            {
                return 1;
            }
        }
        // Precision(used for floating point values)
        public static byte Gateway_Precision
        {
            get
            {
                return 1;
            }
        }
        // Determines if the Gateway is Read-Only
        public static bool Gateway_ReadOnly
        {
            get
            {
                return false;
            }
        }
        // Array depth
        public static UInt32 Gateway_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        // Description Max 512 characters	 
        public static string Gateway_Description
        {
            get
            {
                return "Gateway will store the network gateway address.";
            }
        }
        // IDs are used to find the correct member when processing a packet.	 
        public static UInt32 Gateway_PropertyID
        {
            get
            {
                // Equals case 65580 in GetValue and SetValue.
                return 65580;
            }
        }

        // Maximum value
        public static UInt32 SubnetMask_Max
        {
            get
            {
                // Same 20-character limit as the literal in IsValidSubnetMask.
                return 20;
            }
        }
        // Minimal value
        public static UInt32 SubnetMask_Min
        {
            get
            {
                return 0;
            }
        }
        // Default value
        public static UInt32 SubnetMask_Default
        {
            get
            {
                return 0;
            }
        }
        // Incremental value
        public static UInt32 SubnetMask_Increment
        {
            get
            {
                return 1;
            }
        }
        // Precision(used for floating point values)
        public static byte SubnetMask_Precision
        {
            get
            {
                return 1;
            }
        }
        // Determines if the SubnetMask is Read-Only
        public static bool SubnetMask_ReadOnly
        {
            get
            {
                return false;
            }
        }
        // Array depth
        public static UInt32 SubnetMask_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        // Description Max 512 characters	 
        public static string SubnetMask_Description
        {
            get
            {
                return "SubnetMask will store the subnet mask.";
            }
        }
        // IDs are used to find the correct member when processing a packet.	 
        public static UInt32 SubnetMask_PropertyID
        {
            get
            {
                // Equals case 65581 in GetValue and SetValue.
                return 65581;
            }
        }

        // Maximum value
        public static bool DHCPEnable_Max
        {
            get
            {
                // Max and Min together span both bool values, and IsValidDHCPEnable accepts
                // either.
                return true;
            }
        } // Minimal value
        public static bool DHCPEnable_Min
        {
            get
            {
                return false;
            }
        } // Default value
        public static bool DHCPEnable_Default
        {
            get
            {
                // Matches the false that SetDefaultValues assigns.
                return false;
            }
        } // Incremental value
        public static bool DHCPEnable_Increment
        {
            get
            {
                return true;
            }
        } // Precision(used for floating point values)
        public static byte DHCPEnable_Precision
        {
            get
            {
                return 1;
            }
        } // Determines if the DHCPEnable is Read-Only
        public static bool DHCPEnable_ReadOnly
        {
            get
            {
                return false;
            }
        } // Array depth
        public static UInt32 DHCPEnable_ArrayCount
        {
            get
            {
                return 0;
            }
        } // Description Max 512 characters	Enable DHCP or no
        public static string DHCPEnable_Description
        {
            get
            {
                return "Enable DHCP or no";
            }
        } // IDs are used to find the correct member when processing a packet.	65842
        public static UInt32 DHCPEnable_PropertyID
        {
            get
            {
                // Equals case 65842 in GetValue and SetValue.
                return 65842;
            }
        }

        // Maximum value
        public static bool DNSEnable_Max
        {
            get
            {
                return true;
            }
        } // Minimal value
        public static bool DNSEnable_Min
        {
            get
            {
                return false;
            }
        } // Default value
        public static bool DNSEnable_Default
        {
            get
            {
                // Matches the false that SetDefaultValues assigns to DNSEnable.
                return false;
            }
        } // Incremental value
        public static bool DNSEnable_Increment
        {
            get
            {
                return true;
            }
        } // Precision(used for floating point values)
        public static byte DNSEnable_Precision
        {
            get
            {
                return 1;
            }
        } // Determines if the DNSEnable is Read-Only
        public static bool DNSEnable_ReadOnly
        {
            get
            {
                return false;
            }
        } // Array depth
        public static UInt32 DNSEnable_ArrayCount
        {
            get
            {
                return 0;
            }
        } // Description Max 512 characters	Enable DNS or not
        public static string DNSEnable_Description
        {
            get
            {
                return "Enable DNS or not";
            }
        } // IDs are used to find the correct member when processing a packet.	65843
        public static UInt32 DNSEnable_PropertyID
        {
            get
            {
                // Equals case 65843 in GetValue and SetValue.
                return 65843;
            }
        }
        #endregion
        #region CObjectBase Implementation(default)
        public virtual void SetDefaultValues()
        {
            // Goes through the setters, so each field raises PropertyChanged. Every value here
            // ("", 0, false) passes its check, so all nine are stored.
            IPAddress = "";
            ID = 0;
            DomainName = "";
            DNSAddress1 = "";
            DNSAddress2 = "";
            Gateway = "";
            SubnetMask = "";
            DHCPEnable = false;
            DNSEnable = false;
            // Calls SetDefaultValues on the current location object instead of replacing it, so
            // the same instance is kept.
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies through the setters, so each field raises PropertyChanged. The location is
        /// copied into a new instance and raises no event. A null argument throws.
        /// </summary>
        public void SetValues(CEthernetValues ethernetvalues)
        {
            // The source's values passed the same non-virtual checks this object uses, so each
            // setter accepts them.
            IPAddress = ethernetvalues.IPAddress;
            ID = ethernetvalues.ID;
            DomainName = ethernetvalues.DomainName;
            DNSAddress1 = ethernetvalues.DNSAddress1;
            DNSAddress2 = ethernetvalues.DNSAddress2;
            Gateway = ethernetvalues.Gateway;
            SubnetMask = ethernetvalues.SubnetMask;
            DHCPEnable = ethernetvalues.DHCPEnable;
            DNSEnable = ethernetvalues.DNSEnable;
            CLocationID locationcopy = new CLocationID();
            C1Packet.SPayload locationpayload;
            // Serializing the source location and parsing it into a fresh CLocationID gives this
            // object its own instance rather than the source's reference.
            ethernetvalues.LocationID.GetPayloadData(out locationpayload);
            locationcopy.SetPayloadData(locationpayload, false);
            LocationID = locationcopy;
        }

        public override bool Equals(object other)
        {
            bool eq = ((other is CEthernetValues) &&
                     (this._EthernetValues.IPAddress == ((CEthernetValues)other)._EthernetValues.IPAddress) &&
                     (this._EthernetValues.ID == ((CEthernetValues)other)._EthernetValues.ID) &&
                     (this._EthernetValues.DomainName == ((CEthernetValues)other)._EthernetValues.DomainName) &&
                     (this._EthernetValues.DNSAddress1 == ((CEthernetValues)other)._EthernetValues.DNSAddress1) &&
                     (this._EthernetValues.DNSAddress2 == ((CEthernetValues)other)._EthernetValues.DNSAddress2) &&
                     (this._EthernetValues.Gateway == ((CEthernetValues)other)._EthernetValues.Gateway) &&
                     (this._EthernetValues.SubnetMask == ((CEthernetValues)other)._EthernetValues.SubnetMask) &&
                     (this._EthernetValues.DHCPEnable == ((CEthernetValues)other)._EthernetValues.DHCPEnable) &&
                     (this._EthernetValues.DNSEnable == ((CEthernetValues)other)._EthernetValues.DNSEnable) &&
                     this._LocationID.Equals(((CEthernetValues)other)._LocationID));
            return eq;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            bool valid =    IsValidIPAddress(_EthernetValues.IPAddress) ||
                            IsValidID(_EthernetValues.ID) ||
                            IsValidDomainName(_EthernetValues.DomainName) ||
                            IsValidDNSAddress1(_EthernetValues.DNSAddress1) ||
                            IsValidDNSAddress2(_EthernetValues.DNSAddress2) ||
                            IsValidGateway(_EthernetValues.Gateway) ||
                            IsValidSubnetMask(_EthernetValues.SubnetMask) ||
                            IsValidDHCPEnable(_EthernetValues.DHCPEnable) ||
                            IsValidDNSEnable(_EthernetValues.DNSEnable);

            return valid;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            C1Packet.SPayload temppayload;
            bool getpdsuccess = true;
            // The out parameter is assigned before the try, so the caller gets a payload header
            // even when false is returned.
            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.EthernetValues, 1);
            try
            {
                // Each string becomes its own nested payload, and its Header.PayloadLength is the
                // amount the offset advances by below.
                C1Packet.SPayload IPAddress_Payload = C1Packet.CreateStringPayload(_EthernetValues.IPAddress);
                C1Packet.SPayload DomainName_Payload = C1Packet.CreateStringPayload(_EthernetValues.DomainName);
                C1Packet.SPayload DNSAddress1_Payload = C1Packet.CreateStringPayload(_EthernetValues.DNSAddress1);
                C1Packet.SPayload DNSAddress2_Payload = C1Packet.CreateStringPayload(_EthernetValues.DNSAddress2);
                C1Packet.SPayload Gateway_Payload = C1Packet.CreateStringPayload(_EthernetValues.Gateway);
                C1Packet.SPayload SubnetMask_Payload = C1Packet.CreateStringPayload(_EthernetValues.SubnetMask);
                _LocationID.GetPayloadData(out temppayload);

                UInt32 offset = 0;
                // The body size is the six string payloads, plus 4 bytes for the UInt32 ID, one
                // byte for each bool, and the location payload. For example, if the string lengths
                // sum to 60 and the location's is 20, the array is 60 + 4 + 1 + 1 + 20 = 86 bytes.
                UInt32 payloadlength = IPAddress_Payload.Header.PayloadLength + 4 + DomainName_Payload.Header.PayloadLength + DNSAddress1_Payload.Header.PayloadLength + DNSAddress2_Payload.Header.PayloadLength + Gateway_Payload.Header.PayloadLength + SubnetMask_Payload.Header.PayloadLength + 1 + 1 + temppayload.Header.PayloadLength;
                payload.Payload = new byte[payloadlength];

                // Fields are written in a fixed order: IPAddress, ID, DomainName, DNSAddress1,
                // DNSAddress2, Gateway, SubnetMask, DHCPEnable, DNSEnable, then the location.
                // SetPayloadData reads them back in the same order, so reordering one side breaks
                // the other.
                C1Packet.PayloadToByteArray(IPAddress_Payload).CopyTo(payload.Payload, offset);
                offset += IPAddress_Payload.Header.PayloadLength;
                // BitConverter uses the machine's byte order, and SetPayloadData reads these 4
                // bytes back with BitConverter.ToUInt32.
                BitConverter.GetBytes(_EthernetValues.ID).CopyTo(payload.Payload, offset);
                offset += 4;
                C1Packet.PayloadToByteArray(DomainName_Payload).CopyTo(payload.Payload, offset);
                offset += DomainName_Payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(DNSAddress1_Payload).CopyTo(payload.Payload, offset);
                offset += DNSAddress1_Payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(DNSAddress2_Payload).CopyTo(payload.Payload, offset);
                offset += DNSAddress2_Payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(Gateway_Payload).CopyTo(payload.Payload, offset);
                offset += Gateway_Payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(SubnetMask_Payload).CopyTo(payload.Payload, offset);
                offset += SubnetMask_Payload.Header.PayloadLength;
                // BitConverter.GetBytes(bool) yields a single byte, 1 for true and 0 for false,
                // which matches the 1 reserved in the length sum.
                BitConverter.GetBytes(_EthernetValues.DHCPEnable).CopyTo(payload.Payload, offset);
                offset += 1;
                BitConverter.GetBytes(_EthernetValues.DNSEnable).CopyTo(payload.Payload, offset);
                offset += 1;
                C1Packet.PayloadToByteArray(temppayload).CopyTo(payload.Payload, offset);
                offset += temppayload.Header.PayloadLength;

                // Called only after every field has been copied in, so it works on the completed
                // payload.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // An exception from any step, such as a nested GetPayloadData or a CopyTo, is
                // swallowed and reported only through the false return.
                getpdsuccess = false;
            }
            return getpdsuccess;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool setpdsuccess = true;
            // A payload of any other type is refused with false and leaves every field untouched.
            if (payload.Header.PayloadType == (byte)Constants.EPayloadType.EthernetValues)
            {
                try
                {
                    UInt32 offset = 0;
                                            // Process IPAddress   C1Packet.SPayload
                    C1Packet.SPayload IPAddress_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // Text is decoded as UTF-8 and then goes through the setter, so a decoded
                    // string over 20 characters is dropped silently and the old IPAddress stays
                    // while the method still returns true.
                    IPAddress = Encoding.UTF8.GetString(IPAddress_Payload.Payload);
                                            // Process ID   Uint32
                if (!isCopy)
                    ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    // The offset moves past the 4 ID bytes even when isCopy skips the assignment,
                    // which keeps the later fields aligned.
                    offset += 4;
                                            // Process DomainName   C1Packet.SPayload
                    C1Packet.SPayload DomainName_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    DomainName = Encoding.UTF8.GetString(DomainName_Payload.Payload);
                                            // Process DNSAddress1   C1Packet.SPayload
                    C1Packet.SPayload DNSAddress1_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    DNSAddress1 = Encoding.UTF8.GetString(DNSAddress1_Payload.Payload);
                                            // Process DNSAddress2   C1Packet.SPayload
                    C1Packet.SPayload DNSAddress2_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    DNSAddress2 = Encoding.UTF8.GetString(DNSAddress2_Payload.Payload);
                                            // Process Gateway   C1Packet.SPayload
                    C1Packet.SPayload Gateway_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    Gateway = Encoding.UTF8.GetString(Gateway_Payload.Payload);
                                            // Process SubnetMask   C1Packet.SPayload
                    C1Packet.SPayload SubnetMask_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    SubnetMask = Encoding.UTF8.GetString(SubnetMask_Payload.Payload);
                                            // Process DHCPEnable   bool
                    DHCPEnable = BitConverter.ToBoolean(payload.Payload, (int)offset);
                    offset += 1;
                                            // Process DNSEnable   bool
                    DNSEnable = BitConverter.ToBoolean(payload.Payload, (int)offset);
                    offset += 1;
                                            // Process LocationID   C1Packet.SPayload
                    if(!isCopy)
                    {
                        // Reached only when isCopy is false, so the nested SetPayloadData call
                        // also receives false. With isCopy set, the location bytes are not read
                        // and the current LocationID is kept.
                        C1Packet.SPayload LocationID_Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        LocationID.SetPayloadData(LocationID_Payload,isCopy);
                    }
                }
                catch
                {
                    // Fields assigned before the exception keep their new values, so a failure can
                    // leave the object partly updated.
                    setpdsuccess = false;
                }
            }
            else
            {
                setpdsuccess = false;
            }
            return setpdsuccess;
        }
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // With addNode false the method does nothing; with true, nodes must be non-null
            // because its Length is read.
            if (addNode)
            {
                CIDNode newnode = new CIDNode();
                // The node records the ID as it is now; changing ID later does not update the
                // stored path.
                newnode.ObjectID = ID;
                newnode.Type = (ushort)Constants.EObjects.EthernetValues; ;
                // Copies the parent path into an array one element longer and puts this object's
                // node last. For example, two parent nodes give a three-node path with Count 3.
                CIDNode[] tmpnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tmpnodes[i] = nodes[i];
                }
                tmpnodes[tmpnodes.Length - 1] = newnode;

                LocationID.VersionNumber = 1;
                // The (byte) cast keeps only the low 8 bits in the default unchecked context, so
                // 256 nodes would give a Count of 0.
                LocationID.Count = (byte)tmpnodes.Length;
                LocationID.IDNode = tmpnodes;
                // TotalSize is taken from the serialized length only after VersionNumber, Count
                // and IDNode are set, so it reflects the new path.
                C1Packet.SPayload payload; LocationID.GetPayloadData(out payload); LocationID.TotalSize = payload.Header.PayloadLength; 
            }
        }
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;
            CLocationID myid = LocationID;
            // This object matches when its own path is a prefix of the requested one. With its own
            // path [A,B], a request for [A,B] returns this, [A,B,C] goes to
            // GetLocalObjectFromChild (null at this level), and [A] or [A,X] returns null.
            if ((myid.Count <= locationid.Count))
            {
                bool idsmatch = true;
                for (ushort i = 0; i < myid.Count; i++)
                {
                    // Compares node by node with CIDNode.Equals and stops at the first difference.
                    if (!myid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        idsmatch = false;
                        break;
                    }
                }
                if (idsmatch)
                {
                    if (locationid.Count > myid.Count)
                    {
                        obj = (GetLocalObjectFromChild(locationid));
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }
            return obj;
        }

        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool rc = false;
            CLocationID myid = LocationID;
            // Uses the same prefix match as GetLocalObject. An exact match copies obj into this
            // object through SetValues, and a longer path is handed to SetLocalObjectToChild.
            if ((myid.Count <= locationid.Count))
            {
                bool idsmatch = true;
                for (ushort i = 0; i < myid.Count; i++)
                {
                    if (!myid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        idsmatch = false;
                        break;
                    }
                }
                if (idsmatch)
                {
                    if (locationid.Count > myid.Count)
                    {
                        rc = (SetLocalObjectToChild(locationid, obj));
                    }
                    else
                    {
                        // Only a CEthernetValues is copied in; any other type is written to the
                        // debug output, and false is returned.
                        if (obj is CEthernetValues)
                        {
                            SetValues((CEthernetValues)obj);
                            rc = true;
                        }
                        else
                        {
                            System.Diagnostics.Debug.WriteLine("Unable to set value of type " + obj.GetType().ToString() + ".");
                        }
                    }
                }
            }
            return rc;
        }
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object value = null;
            // Resolves the location first, so a non-matching path yields null before the property
            // ID is looked at.
            object localobject = GetLocalObject(locationid);
            if (localobject != null)
            {
                if (localobject is CEthernetValues)
                {
                    // The switch reads this object's own properties, and an unknown ID leaves
                    // value null. For example, propertyid 65580 returns Gateway and 7 returns
                    // null.
                    switch (propertyid)
                    {
                        case 36:
		                    // IPAddress
                            value = IPAddress;
                            break;
                        case 154:
		                    // ID
                            value = ID;
                            break;
                        case 65577:
		                    // DomainName
                            value = DomainName;
                            break;
                        case 65578:
		                    // DNSAddress1
                            value = DNSAddress1;
                            break;
                        case 65579:
		                    // DNSAddress2
                            value = DNSAddress2;
                            break;
                        case 65580:
		                    // Gateway
                            value = Gateway;
                            break;
                        case 65581:
		                    // SubnetMask
                            value = SubnetMask;
                            break;
                        case 65842:
		                    // DHCPEnable
                            value = DHCPEnable;
                            break;
                        case 65843:
		                    // DNSEnable
                            value = DNSEnable;
                            break;
                    }
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine("Unable to get value of type " + localobject.GetType().ToString() + ".");
                }
            }
            return value;
        }

        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool rc = false;
            object localobject = GetLocalObject(locationid);
            if (localobject != null)
            {
                if (localobject is CEthernetValues)
                {
                    // Convert.ToUInt32 and Convert.ToBoolean throw on values they cannot convert,
                    // and nothing here catches that; for example, "12" becomes 12. Each assignment
                    // goes through its setter, so a value that fails its check is dropped without
                    // an event.
                    switch (propertyid)
                    {
                        case 36:
		                    // IPAddress
                            IPAddress = Convert.ToString(value);
                            break;
                        case 154:
		                    // ID
                            ID = Convert.ToUInt32(value);
                            break;
                        case 65577:
		                    // DomainName
                            DomainName = Convert.ToString(value);
                            break;
                        case 65578:
		                    // DNSAddress1
                            DNSAddress1 = Convert.ToString(value);
                            break;
                        case 65579:
		                    // DNSAddress2
                            DNSAddress2 = Convert.ToString(value);
                            break;
                        case 65580:
		                    // Gateway
                            Gateway = Convert.ToString(value);
                            break;
                        case 65581:
		                    // SubnetMask
                            SubnetMask = Convert.ToString(value);
                            break;
                        case 65842:
		                    // DHCPEnable
                            DHCPEnable = Convert.ToBoolean(value);
                            break;
                        case 65843:
		                    // DNSEnable
                            DNSEnable = Convert.ToBoolean(value);
                            break;
                    }
                    rc = true;
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine("Unable to set value of type " + localobject.GetType().ToString() + ".");
                }
            }
            return rc;
        }
        #endregion 
        #region Member constraint checkers

        protected bool IsValidIPAddress(string ipaddress)
        {
            bool isValid = true;
            if ((ipaddress == null) || (ipaddress.Length < 0) || (ipaddress.Length > 20))
                isValid = false;

            return isValid;
        }

        protected bool IsValidID(UInt32 id)
        {
            bool isValid = true;
            // Accepts 0 through 4294967040 inclusive. For example, 4294967041 fails, and the ID
            // setter then keeps its previous value.
            if ((id < 0) || (id > 4294967040))
                isValid = false;
            else if (((id - 0) % 1 != 0) && (id != 4294967040))
                isValid = false;

            return isValid;
        }

        protected bool IsValidDomainName(string domainname)
        {
            bool isValid = true;
            // Same rule as the address checks but with a 255-character bound, so a 256-character
            // name is rejected.
            if ((domainname == null) || (domainname.Length < 0) || (domainname.Length > 255))
                isValid = false;

            return isValid;
        }

        protected bool IsValidDNSAddress1(string dnsaddress1)
        {
            bool isValid = true;
            // Same null and 20-character rule as IsValidIPAddress.
            if ((dnsaddress1 == null) || (dnsaddress1.Length < 0) || (dnsaddress1.Length > 20))
                isValid = false;

            return isValid;
        }

        protected bool IsValidDNSAddress2(string dnsaddress2)
        {
            bool isValid = true;
            // Same null and 20-character rule as IsValidIPAddress.
            if ((dnsaddress2 == null) || (dnsaddress2.Length < 0) || (dnsaddress2.Length > 20))
                isValid = false;

            return isValid;
        }

        protected bool IsValidGateway(string gateway)
        {
            bool isValid = true;
            // Same null and 20-character rule as IsValidIPAddress.
            if ((gateway == null) || (gateway.Length < 0) || (gateway.Length > 20))
                isValid = false;

            return isValid;
        }

        protected bool IsValidSubnetMask(string subnetmask)
        {
            bool isValid = true;
            // Same null and 20-character rule as IsValidIPAddress; the text is not checked for
            // mask form.
            if ((subnetmask == null) || (subnetmask.Length < 0) || (subnetmask.Length > 20))
                isValid = false;

            return isValid;
        }

        protected bool IsValidDHCPEnable(bool dhcpenable)
        {
            // Both bool values are allowed, so this check returns true for either.
            bool isValid = true;
            // BOOLEAN
            return isValid;
        }

        protected bool IsValidDNSEnable(bool dnsenable)
        {
            // Both bool values are allowed, so this check returns true for either.
            bool isValid = true;
            // BOOLEAN
            return isValid;
        }
        #endregion


        #region Address operator functions

        public bool LocationIDEquals(CLocationID other)
        {
            bool addressesMatch = true;
            // The result comes entirely from CLocationID.Equals on the stored location.
            addressesMatch = (this._LocationID.Equals(other));
            return (addressesMatch);
        }

        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            // At this level any path longer than this object's own resolves to null; a derived
            // class can override this to resolve deeper paths.
            return null;
        }

        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            // At this level a write to a longer path returns false; a derived class can override
            // this to reach deeper objects.
            return false;
        }
        #endregion
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(String name)
        {
            // With no subscribers nothing is raised. The event carries only the property name,
            // spelled as in the property that raised it.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
