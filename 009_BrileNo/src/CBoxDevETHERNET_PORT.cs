/*
 * Holds one configuration record in a private struct: a one-byte flag, five strings of up to 20
 * characters, one string of up to 50 characters, and a 32-bit ID. Each field is exposed through a
 * property that clamps or validates the value, stores it only if accepted, and raises
 * PropertyChanged. Static per-field metadata (limits, defaults, parameter numbers, maximum sizes)
 * drives the validation and the text formats. The record is written and read in three forms: a
 * binary C1Packet payload, where GetPayloadData and SetPayloadData must keep the same field order;
 * comma-separated config and macro strings built from Constants block and parameter numbers; and a
 * command string whose fields have fixed widths. Every loader assigns through the properties, so
 * incoming values are re-checked and listeners are notified, while Equals and GetHashCode read the
 * raw struct fields.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;

namespace BrileNo
{
    /// <summary>
    /// This class contains the definitions and methods of BoxDevETHERNET_PORT.
    /// This class implements IBoxDevETHERNET_PORT
    /// </summary> 
    public class CBoxDevETHERNET_PORT : IBoxDevETHERNET_PORT, INotifyPropertyChanged
    {
        // The private members and properties for this class
        // These coorespond exactly to a struct that defines this class. This is not a property of this class
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SBoxDevETHERNET_PORT {
            /// <summary>
            /// Backing storage for every property. Equals, GetHashCode, GetPayloadData and IsValid
            /// read these fields directly and bypass the setters, so they see exactly what was last
            /// accepted.
            /// </summary>
            public Byte ETHERNET_PORT_DHCP_ENABLE;
            /// <summary>
            /// The string fields are never null in practice. The constructor seeds them with empty
            /// strings, and every string setter rejects null, so GetHashCode and the payload
            /// builder can call members on them without a null check.
            /// </summary>
            public string ETHERNET_PORT_STATIC_IP;
            public string ETHERNET_PORT_SUBNET_MASK;
            public string ETHERNET_PORT_GATEWAY_IP;
            public string ETHERNET_PORT_DNS_IP;
            public string ETHERNET_PORT_ALT_DNS_IP;
            public string ETHERNET_PORT_DOMAIN_NAME;
            /// <summary>
            /// ID is part of the binary payload, equality and hash. It is left out of the
            /// per-parameter config lines and the command payload, and it appears only in the
            /// config prefix and the group string.
            /// </summary>
            public UInt32 ID;

            }

        // The SPropertyBag structure that holds all the variables that this property bag implmentas
        private SBoxDevETHERNET_PORT _BoxDevETHERNET_PORT;

        /// <summary>
        /// Constructor for the CBoxDevETHERNET_PORT class.
        /// </summary>
        public CBoxDevETHERNET_PORT()
        {
            // Seeds the strings before any setter runs. A rejected assignment leaves the old field
            // value in place, so without this seeding a field could stay null and GetHashCode
            // would throw.
            _BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP = string.Empty;
            _BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK = string.Empty;
            _BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP = string.Empty;
            _BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP = string.Empty;
            _BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP = string.Empty;
            _BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME = string.Empty;


            // Assigns through the setters, so PropertyChanged fires for each field during
            // construction. Because SetDefaultValues is virtual, an override in a derived class
            // runs before that class's constructor body.
            SetDefaultValues();
        }

        /// <summary>
        /// Constructor for the CBoxDevETHERNET_PORT class.
        /// </summary>
        public CBoxDevETHERNET_PORT(CBoxDevETHERNET_PORT boxdevethernet_port)
            : this()
        {
            // Runs after this(), so the new object first gets defaults and then the other object's
            // values, re-validated by the setters. A null argument throws NullReferenceException
            // inside SetValues.
            SetValues(boxdevethernet_port);
        }


        /// <summary>
        /// Destructor for the CBoxDevETHERNET_PORT class.
        /// </summary>
        ~CBoxDevETHERNET_PORT()
        {


        }

        // Properties defined in the IBoxDevETHERNET_PORT interface

        public byte ETHERNET_PORT_DHCP_ENABLE
        {
            get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE; }
            set 
            {
                // Out-of-range values are clamped, not rejected. For example, 5 becomes
                // ETHERNET_PORT_DHCP_ENABLE_Max (1). A byte can never be below Min (0), so the
                // second branch never changes the value.
                byte tempValue = value;

                // Enforce the limits of the value being changed
                if (tempValue > ETHERNET_PORT_DHCP_ENABLE_Max)
                    tempValue = ETHERNET_PORT_DHCP_ENABLE_Max;
                else if (tempValue < ETHERNET_PORT_DHCP_ENABLE_Min)
                    tempValue = ETHERNET_PORT_DHCP_ENABLE_Min;

                // After clamping, this check always passes with the current limits and an
                // increment of 1. The event is raised on every accepted assignment, even when the
                // stored value does not change.
                if (IsValidETHERNET_PORT_DHCP_ENABLE(tempValue))
                {
                    _BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE = tempValue;
                        OnPropertyChanged("ETHERNET_PORT_DHCP_ENABLE");
                }

            }
        }
        public string ETHERNET_PORT_STATIC_IP
        {
            get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP; }
            set 
            {
                // Strings are not trimmed or truncated. A null or over-long value (more than
                // ETHERNET_PORT_STATIC_IP_Max, 20 characters) is dropped without an exception or
                // an event, and the previous value stays. A 21-character string is ignored.
                string tempValue = value;

                // Enforce the limits of the value being changed
                if (IsValidETHERNET_PORT_STATIC_IP(tempValue))
                {
                    _BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP = tempValue;
                        OnPropertyChanged("ETHERNET_PORT_STATIC_IP");
                }

            }
        }
        public string ETHERNET_PORT_SUBNET_MASK
        {
            get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK; }
            set 
            {
                // Same silent-rejection rule as the static IP, bounded by
                // ETHERNET_PORT_SUBNET_MASK_Max of 20 characters.
                string tempValue = value;

                // Enforce the limits of the value being changed
                if (IsValidETHERNET_PORT_SUBNET_MASK(tempValue))
                {
                    _BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK = tempValue;
                        OnPropertyChanged("ETHERNET_PORT_SUBNET_MASK");
                }

            }
        }
        public string ETHERNET_PORT_GATEWAY_IP
        {
            get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP; }
            set 
            {
                // Same rule, bounded by ETHERNET_PORT_GATEWAY_IP_Max of 20 characters; the empty
                // string is accepted because Min is 0.
                string tempValue = value;

                // Enforce the limits of the value being changed
                if (IsValidETHERNET_PORT_GATEWAY_IP(tempValue))
                {
                    _BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP = tempValue;
                        OnPropertyChanged("ETHERNET_PORT_GATEWAY_IP");
                }

            }
        }
        public string ETHERNET_PORT_DNS_IP
        {
            get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP; }
            set 
            {
                // Same rule, bounded by ETHERNET_PORT_DNS_IP_Max of 20 characters.
                string tempValue = value;

                // Enforce the limits of the value being changed
                if (IsValidETHERNET_PORT_DNS_IP(tempValue))
                {
                    _BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP = tempValue;
                        OnPropertyChanged("ETHERNET_PORT_DNS_IP");
                }

            }
        }
        public string ETHERNET_PORT_ALT_DNS_IP
        {
            get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP; }
            set 
            {
                // Same rule, bounded by ETHERNET_PORT_ALT_DNS_IP_Max of 20 characters.
                string tempValue = value;

                // Enforce the limits of the value being changed
                if (IsValidETHERNET_PORT_ALT_DNS_IP(tempValue))
                {
                    _BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP = tempValue;
                        OnPropertyChanged("ETHERNET_PORT_ALT_DNS_IP");
                }

            }
        }
        public string ETHERNET_PORT_DOMAIN_NAME
        {
            get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME; }
            set 
            {
                // The longest field: up to 50 characters (ETHERNET_PORT_DOMAIN_NAME_Max). A
                // 51-character value is dropped and the old name kept.
                string tempValue = value;

                // Enforce the limits of the value being changed
                if (IsValidETHERNET_PORT_DOMAIN_NAME(tempValue))
                {
                    _BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME = tempValue;
                        OnPropertyChanged("ETHERNET_PORT_DOMAIN_NAME");
                }

            }
        }
        public uint ID
        {
            get { return _BoxDevETHERNET_PORT.ID; }
            set 
            {
                // Clamps like the DHCP flag. uint.MaxValue, 4294967295, becomes ID_Max,
                // 4294967040. Nothing is below ID_Min (0) for a uint, so the lower branch never
                // changes the value.
                uint tempValue = value;

                // Enforce the limits of the value being changed
                if (tempValue > ID_Max)
                    tempValue = ID_Max;
                else if (tempValue < ID_Min)
                    tempValue = ID_Min;

                if (IsValidID(tempValue))
                {
                    _BoxDevETHERNET_PORT.ID = tempValue;
                        // Raised only when IsValidID accepts the clamped value, which with these
                        // limits is every assignment.
                        OnPropertyChanged("ID");
                }

            }
        }

        /// <summary>
        /// Gets the Maximum value that ETHERNET_PORT_DHCP_ENABLE can be set to.
        /// </summary>
        public static byte ETHERNET_PORT_DHCP_ENABLE_Max 
        {
            // With Min 0 this gives the flag a range of 0..1, enforced by the clamp in the setter.
            get { return 1; } 
        }
        public static byte ETHERNET_PORT_DHCP_ENABLE_Min 
        {
            get { return 0; } 
        }
        public static byte ETHERNET_PORT_DHCP_ENABLE_Default 
        {
            // Used by SetDefaultValues, so every new instance starts with the flag at 1.
            get { return 1; } 
        }
        public static byte ETHERNET_PORT_DHCP_ENABLE_Increment 
        {
            get { return 1; } 
        }
        public static byte ETHERNET_PORT_DHCP_ENABLE_Precision 
        {
            get { return 1; } 
        }
        public static bool ETHERNET_PORT_DHCP_ENABLE_ReadOnly 
        {
            get { return false; } 
        }
        public static uint ETHERNET_PORT_DHCP_ENABLE_ArrayCount 
        {
            get { return 0; } 
        }
        public static string ETHERNET_PORT_DHCP_ENABLE_Description 
        {
            get { return "DHCP_ENABLE"; } 
        }
        public static uint ETHERNET_PORT_DHCP_ENABLE_ParameterNumber 
        {
            // Matches case 1 in GetEPAMacroString. GetEPAConfigString takes its parameter numbers
            // from Constants instead of from these properties.
            get { return 1; } 
        }
        public static uint ETHERNET_PORT_DHCP_ENABLE_MaxParameterSize 
        {
            // Character width given to ConvertNumberToString in GetEPACommandPayload and read back
            // in SetEPACommandPayload. It also contributes 3 to the GetEPAPayloadLength total.
            get { return 3; } 
        }
        public static uint ETHERNET_PORT_DHCP_ENABLE_PropertyID 
        {
            get { return 100; } 
        }
        public static uint ETHERNET_PORT_STATIC_IP_Max 
        {
            // For string fields, Max and Min are bounds on string length, compared in the IsValid
            // methods against string.Length, which counts UTF-16 characters.
            get { return 20; } 
        }
        public static uint ETHERNET_PORT_STATIC_IP_Min 
        {
            get { return 0; } 
        }
        public static uint ETHERNET_PORT_STATIC_IP_Default 
        {
            // SetDefaultValues assigns string.Empty to the string fields rather than reading this
            // value.
            get { return 1; } 
        }
        public static uint ETHERNET_PORT_STATIC_IP_Increment 
        {
            get { return 1; } 
        }
        public static byte ETHERNET_PORT_STATIC_IP_Precision 
        {
            get { return 1; } 
        }
        public static bool ETHERNET_PORT_STATIC_IP_ReadOnly 
        {
            get { return false; } 
        }
        public static uint ETHERNET_PORT_STATIC_IP_ArrayCount 
        {
            get { return 0; } 
        }
        public static string ETHERNET_PORT_STATIC_IP_Description 
        {
            get { return "STATIC_IP"; } 
        }
        public static uint ETHERNET_PORT_STATIC_IP_ParameterNumber 
        {
            get { return 2; } 
        }
        public static uint ETHERNET_PORT_STATIC_IP_MaxParameterSize 
        {
            // Width of the slice that SetEPACommandPayload takes for this field, and its share of
            // the GetEPAPayloadLength total.
            get { return 20; } 
        }
        public static uint ETHERNET_PORT_STATIC_IP_PropertyID 
        {
            get { return 101; } 
        }
        public static uint ETHERNET_PORT_SUBNET_MASK_Max 
        {
            get { return 20; } 
        }
        public static uint ETHERNET_PORT_SUBNET_MASK_Min 
        {
            get { return 0; } 
        }
        public static uint ETHERNET_PORT_SUBNET_MASK_Default 
        {
            get { return 1; } 
        }
        public static uint ETHERNET_PORT_SUBNET_MASK_Increment 
        {
            get { return 1; } 
        }
        public static byte ETHERNET_PORT_SUBNET_MASK_Precision 
        {
            get { return 1; } 
        }
        public static bool ETHERNET_PORT_SUBNET_MASK_ReadOnly 
        {
            get { return false; } 
        }
        public static uint ETHERNET_PORT_SUBNET_MASK_ArrayCount 
        {
            get { return 0; } 
        }
        public static string ETHERNET_PORT_SUBNET_MASK_Description 
        {
            get { return "SUBNET_MASK"; } 
        }
        public static uint ETHERNET_PORT_SUBNET_MASK_ParameterNumber 
        {
            get { return 3; } 
        }
        public static uint ETHERNET_PORT_SUBNET_MASK_MaxParameterSize 
        {
            get { return 20; } 
        }
        public static uint ETHERNET_PORT_SUBNET_MASK_PropertyID 
        {
            get { return 102; } 
        }
        public static uint ETHERNET_PORT_GATEWAY_IP_Max 
        {
            get { return 20; } 
        }
        public static uint ETHERNET_PORT_GATEWAY_IP_Min 
        {
            get { return 0; } 
        }
        public static uint ETHERNET_PORT_GATEWAY_IP_Default 
        {
            get { return 1; } 
        }
        public static uint ETHERNET_PORT_GATEWAY_IP_Increment 
        {
            get { return 1; } 
        }
        public static byte ETHERNET_PORT_GATEWAY_IP_Precision 
        {
            get { return 1; } 
        }
        public static bool ETHERNET_PORT_GATEWAY_IP_ReadOnly 
        {
            get { return false; } 
        }
        public static uint ETHERNET_PORT_GATEWAY_IP_ArrayCount 
        {
            get { return 0; } 
        }
        public static string ETHERNET_PORT_GATEWAY_IP_Description 
        {
            get { return "GATEWAY_IP"; } 
        }
        public static uint ETHERNET_PORT_GATEWAY_IP_ParameterNumber 
        {
            get { return 4; } 
        }
        public static uint ETHERNET_PORT_GATEWAY_IP_MaxParameterSize 
        {
            get { return 20; } 
        }
        public static uint ETHERNET_PORT_GATEWAY_IP_PropertyID 
        {
            get { return 103; } 
        }
        public static uint ETHERNET_PORT_DNS_IP_Max 
        {
            get { return 20; } 
        }
        public static uint ETHERNET_PORT_DNS_IP_Min 
        {
            get { return 0; } 
        }
        public static uint ETHERNET_PORT_DNS_IP_Default 
        {
            get { return 1; } 
        }
        public static uint ETHERNET_PORT_DNS_IP_Increment 
        {
            get { return 1; } 
        }
        public static byte ETHERNET_PORT_DNS_IP_Precision 
        {
            get { return 1; } 
        }
        public static bool ETHERNET_PORT_DNS_IP_ReadOnly 
        {
            get { return false; } 
        }
        public static uint ETHERNET_PORT_DNS_IP_ArrayCount 
        {
            get { return 0; } 
        }
        public static string ETHERNET_PORT_DNS_IP_Description 
        {
            get { return "DNS_IP"; } 
        }
        public static uint ETHERNET_PORT_DNS_IP_ParameterNumber 
        {
            get { return 5; } 
        }
        public static uint ETHERNET_PORT_DNS_IP_MaxParameterSize 
        {
            get { return 20; } 
        }
        public static uint ETHERNET_PORT_DNS_IP_PropertyID 
        {
            get { return 104; } 
        }
        public static uint ETHERNET_PORT_ALT_DNS_IP_Max 
        {
            get { return 20; } 
        }
        public static uint ETHERNET_PORT_ALT_DNS_IP_Min 
        {
            get { return 0; } 
        }
        public static uint ETHERNET_PORT_ALT_DNS_IP_Default 
        {
            get { return 1; } 
        }
        public static uint ETHERNET_PORT_ALT_DNS_IP_Increment 
        {
            get { return 1; } 
        }
        public static byte ETHERNET_PORT_ALT_DNS_IP_Precision 
        {
            get { return 1; } 
        }
        public static bool ETHERNET_PORT_ALT_DNS_IP_ReadOnly 
        {
            get { return false; } 
        }
        public static uint ETHERNET_PORT_ALT_DNS_IP_ArrayCount 
        {
            get { return 0; } 
        }
        public static string ETHERNET_PORT_ALT_DNS_IP_Description 
        {
            get { return "ALT_DNS_IP"; } 
        }
        public static uint ETHERNET_PORT_ALT_DNS_IP_ParameterNumber 
        {
            get { return 6; } 
        }
        public static uint ETHERNET_PORT_ALT_DNS_IP_MaxParameterSize 
        {
            get { return 20; } 
        }
        public static uint ETHERNET_PORT_ALT_DNS_IP_PropertyID 
        {
            get { return 105; } 
        }
        public static uint ETHERNET_PORT_DOMAIN_NAME_Max 
        {
            // Length limit of 50 characters, larger than the 20 allowed for the other strings.
            get { return 50; } 
        }
        public static uint ETHERNET_PORT_DOMAIN_NAME_Min 
        {
            get { return 0; } 
        }
        public static uint ETHERNET_PORT_DOMAIN_NAME_Default 
        {
            get { return 1; } 
        }
        public static uint ETHERNET_PORT_DOMAIN_NAME_Increment 
        {
            get { return 1; } 
        }
        public static byte ETHERNET_PORT_DOMAIN_NAME_Precision 
        {
            get { return 1; } 
        }
        public static bool ETHERNET_PORT_DOMAIN_NAME_ReadOnly 
        {
            get { return false; } 
        }
        public static uint ETHERNET_PORT_DOMAIN_NAME_ArrayCount 
        {
            get { return 0; } 
        }
        public static string ETHERNET_PORT_DOMAIN_NAME_Description 
        {
            get { return "DOMAIN_NAME"; } 
        }
        public static uint ETHERNET_PORT_DOMAIN_NAME_ParameterNumber 
        {
            get { return 7; } 
        }
        public static uint ETHERNET_PORT_DOMAIN_NAME_MaxParameterSize 
        {
            // A 50-character slice in SetEPACommandPayload, matching the length limit, so a full
            // slice always passes validation.
            get { return 50; } 
        }
        public static uint ETHERNET_PORT_DOMAIN_NAME_PropertyID 
        {
            get { return 106; } 
        }
        public static uint ID_Max 
        {
            // 255 below uint.MaxValue, so the top 255 values of a uint are clamped down to this
            // one by the ID setter.
            get { return 4294967040; } 
        }
        public static uint ID_Min 
        {
            get { return 0; } 
        }
        public static uint ID_Default 
        {
            get { return 0; } 
        }
        public static uint ID_Increment 
        {
            get { return 1; } 
        }
        public static byte ID_Precision 
        {
            get { return 1; } 
        }
        public static bool ID_ReadOnly 
        {
            get { return false; } 
        }
        public static uint ID_ArrayCount 
        {
            get { return 0; } 
        }
        public static string ID_Description 
        {
            get { return ""; } 
        }
        public static uint ID_ParameterNumber 
        {
            get { return 0; } 
        }
        public static uint ID_MaxParameterSize 
        {
            // Zero, so the ID adds nothing to GetEPAPayloadLength, consistent with the ID not
            // being part of the command payload.
            get { return 0; } 
        }
        public static uint ID_PropertyID 
        {
            get { return 286; } 
        }


        // Methods defined in the IBoxDevETHERNET_PORT interface

        /// <summary>
        /// Sets default values for all data that goes into CBoxDevETHERNET_PORT.
        /// </summary>
        public virtual void SetDefaultValues()
        {
                // Every default goes through its setter, so calling this raises PropertyChanged
                // eight times, once per property, even on an object that already holds defaults.
                ETHERNET_PORT_DHCP_ENABLE = ETHERNET_PORT_DHCP_ENABLE_Default;
                // The string fields reset to empty text, which passes validation because each Min
                // is 0.
                ETHERNET_PORT_STATIC_IP = string.Empty;
                                               ETHERNET_PORT_SUBNET_MASK = string.Empty;
                                               ETHERNET_PORT_GATEWAY_IP = string.Empty;
                                               ETHERNET_PORT_DNS_IP = string.Empty;
                                               ETHERNET_PORT_ALT_DNS_IP = string.Empty;
                                               ETHERNET_PORT_DOMAIN_NAME = string.Empty;
                // ID_Default is 0, so a fresh instance compares equal to any other fresh instance.
                ID = ID_Default;
        }

        /// <summary>
        ///  Sets all data with the specified struct that goes into CBoxDevETHERNET_PORT.
        /// </summary>
        public void SetValues(CBoxDevETHERNET_PORT boxdevethernet_port)
        {
            // Copies property by property through the setters, so each value is re-clamped and
            // re-validated and each change is announced. Any value the setter would reject keeps
            // this object's current value.
            ETHERNET_PORT_DHCP_ENABLE = boxdevethernet_port.ETHERNET_PORT_DHCP_ENABLE;
            ETHERNET_PORT_STATIC_IP = boxdevethernet_port.ETHERNET_PORT_STATIC_IP;
            ETHERNET_PORT_SUBNET_MASK = boxdevethernet_port.ETHERNET_PORT_SUBNET_MASK;
            ETHERNET_PORT_GATEWAY_IP = boxdevethernet_port.ETHERNET_PORT_GATEWAY_IP;
            ETHERNET_PORT_DNS_IP = boxdevethernet_port.ETHERNET_PORT_DNS_IP;
            ETHERNET_PORT_ALT_DNS_IP = boxdevethernet_port.ETHERNET_PORT_ALT_DNS_IP;
            ETHERNET_PORT_DOMAIN_NAME = boxdevethernet_port.ETHERNET_PORT_DOMAIN_NAME;
            ID = boxdevethernet_port.ID;
        }

        /// <summary>
        /// Equals method for CBoxDevETHERNET_PORT.
        /// </summary>
        public override bool Equals(Object other)
        {
            // Only another CBoxDevETHERNET_PORT can be equal; null or any other type falls through
            // to false. Strings are compared with ==, which is ordinal and case-sensitive, so "A"
            // and "a" differ.
            if (other is CBoxDevETHERNET_PORT)
				return ((this._BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE)
				&& (this._BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP)
				&& (this._BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK)
				&& (this._BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP)
				&& (this._BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP)
				&& (this._BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP)
				&& (this._BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME)
				&& (this._BoxDevETHERNET_PORT.ID == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ID)
				);
            // Reached for null and for objects of other types.
            return false;
        }

        /// <summary>
        /// GetHashCode method for CBoxDevETHERNET_PORT.
        /// </summary>
        public override int GetHashCode()
        {
            // Overflow wraps instead of throwing, which the repeated multiply-by-31 relies on.
            unchecked
            {
                // Combines the same eight fields that Equals compares, so equal objects get equal
                // hashes. Traced for defaults: 17*31 + 1 (hash of byte 1) gives 528, which is then
                // multiplied by 31 and the static IP's hash added, and so on through ID.
                int hash = 17;
                hash = hash * 31 + _BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE.GetHashCode();
                hash = hash * 31 + _BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP.GetHashCode();
                hash = hash * 31 + _BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK.GetHashCode();
                hash = hash * 31 + _BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP.GetHashCode();
                hash = hash * 31 + _BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP.GetHashCode();
                hash = hash * 31 + _BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP.GetHashCode();
                hash = hash * 31 + _BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME.GetHashCode();
                hash = hash * 31 + _BoxDevETHERNET_PORT.ID.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// This method checks whether the current data stored in CBoxDevETHERNET_PORT is valid.
        /// </summary>
        public virtual bool IsValid()
        {
            return  IsValidETHERNET_PORT_DHCP_ENABLE(_BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE)
            || IsValidETHERNET_PORT_STATIC_IP(_BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP)
            || IsValidETHERNET_PORT_SUBNET_MASK(_BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK)
            || IsValidETHERNET_PORT_GATEWAY_IP(_BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP)
            || IsValidETHERNET_PORT_DNS_IP(_BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP)
            || IsValidETHERNET_PORT_ALT_DNS_IP(_BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP)
            || IsValidETHERNET_PORT_DOMAIN_NAME(_BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME)
            || IsValidID(_BoxDevETHERNET_PORT.ID)
            ;
        }

        /// <summary>
        /// This method creates a packet that represents the data stored in CBoxDevETHERNET_PORT.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            // Stays true unless an exception is thrown while the body is assembled.
            bool ret = true;

            // Runs before the try, so the out parameter is always assigned even when serialization
            // fails and false is returned.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevETHERNET_PORT, 2);

            try
            {
            // Create the payloads for parameters that are arrays.
            C1Packet.SPayload ethernet_port_static_ipPayload = C1Packet.CreateStringPayload(_BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP);
            // Each string is wrapped in its own nested payload, whose Header.PayloadLength is used
            // below to size the buffer and to advance the write offset.
            C1Packet.SPayload ethernet_port_subnet_maskPayload = C1Packet.CreateStringPayload(_BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK);
            C1Packet.SPayload ethernet_port_gateway_ipPayload = C1Packet.CreateStringPayload(_BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP);
            C1Packet.SPayload ethernet_port_dns_ipPayload = C1Packet.CreateStringPayload(_BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP);
            C1Packet.SPayload ethernet_port_alt_dns_ipPayload = C1Packet.CreateStringPayload(_BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP);
            C1Packet.SPayload ethernet_port_domain_namePayload = C1Packet.CreateStringPayload(_BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME);
            
            uint sourceIndex = 0;
            // Buffer size is one byte for the flag, the six nested string payload lengths, and
            // four bytes for the ID. The write order below must match the read order in
            // SetPayloadData.
            uint payloadLength = sizeof(byte)
            + ethernet_port_static_ipPayload.Header.PayloadLength
            + ethernet_port_subnet_maskPayload.Header.PayloadLength
            + ethernet_port_gateway_ipPayload.Header.PayloadLength
            + ethernet_port_dns_ipPayload.Header.PayloadLength
            + ethernet_port_alt_dns_ipPayload.Header.PayloadLength
            + ethernet_port_domain_namePayload.Header.PayloadLength
            + sizeof(UInt32);
            
            // Allocated at the computed size. If a copy runs past the end, the exception is caught
            // and the method returns false.
            payload.Payload = new byte[payloadLength];

            // The flag byte goes first, at offset 0, and sourceIndex moves to 1.
            payload.Payload[sourceIndex++] = _BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE;
            C1Packet.PayloadToByteArray(ethernet_port_static_ipPayload).CopyTo(payload.Payload, sourceIndex);
            sourceIndex += ethernet_port_static_ipPayload.Header.PayloadLength;
            C1Packet.PayloadToByteArray(ethernet_port_subnet_maskPayload).CopyTo(payload.Payload, sourceIndex);
            sourceIndex += ethernet_port_subnet_maskPayload.Header.PayloadLength;
            C1Packet.PayloadToByteArray(ethernet_port_gateway_ipPayload).CopyTo(payload.Payload, sourceIndex);
            sourceIndex += ethernet_port_gateway_ipPayload.Header.PayloadLength;
            C1Packet.PayloadToByteArray(ethernet_port_dns_ipPayload).CopyTo(payload.Payload, sourceIndex);
            sourceIndex += ethernet_port_dns_ipPayload.Header.PayloadLength;
            C1Packet.PayloadToByteArray(ethernet_port_alt_dns_ipPayload).CopyTo(payload.Payload, sourceIndex);
            sourceIndex += ethernet_port_alt_dns_ipPayload.Header.PayloadLength;
            C1Packet.PayloadToByteArray(ethernet_port_domain_namePayload).CopyTo(payload.Payload, sourceIndex);
            sourceIndex += ethernet_port_domain_namePayload.Header.PayloadLength;
            // BitConverter uses the machine's byte order; SetPayloadData reads it back with
            // BitConverter.ToUInt32, so both sides agree when run on the same architecture.
            BitConverter.GetBytes(_BoxDevETHERNET_PORT.ID).CopyTo(payload.Payload, sourceIndex);
            sourceIndex += sizeof(UInt32);
            // establish payload length
            C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any failure while building the payload is reported only through the return
                // value; the exception itself is discarded.
                ret = false;
            }

            return ret;
        }
        
        /// <summary>
        /// This method parses a packet that represents the data to be stored in CBoxDevETHERNET_PORT.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            // Stays true unless the type check fails or reading throws.
            bool ret = true;

            // A payload of any other data type is refused without touching any field.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevETHERNET_PORT)
            {
                try
                {
                    // Read cursor shared by every step below; each nested read advances it through
                    // ref.
                    uint payloadIndex = 0;

                    // Assigned through the setter, so a byte above 1 is stored as 1, not rejected.
                    ETHERNET_PORT_DHCP_ENABLE = payload.Payload[payloadIndex++];

			// ByteArrayToPayload reads a nested payload at payloadIndex and moves the cursor past
			// it, so the next field starts where this one ends.
			C1Packet.SPayload ethernet_port_static_ipPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
			// Bytes are decoded as UTF-8. A decoded string longer than 20 characters is dropped by
			// the setter, and the field keeps its previous value without any error.
			ETHERNET_PORT_STATIC_IP = Encoding.UTF8.GetString(ethernet_port_static_ipPayload.Payload);

			C1Packet.SPayload ethernet_port_subnet_maskPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
			ETHERNET_PORT_SUBNET_MASK = Encoding.UTF8.GetString(ethernet_port_subnet_maskPayload.Payload);

			C1Packet.SPayload ethernet_port_gateway_ipPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
			ETHERNET_PORT_GATEWAY_IP = Encoding.UTF8.GetString(ethernet_port_gateway_ipPayload.Payload);

			C1Packet.SPayload ethernet_port_dns_ipPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
			ETHERNET_PORT_DNS_IP = Encoding.UTF8.GetString(ethernet_port_dns_ipPayload.Payload);

			C1Packet.SPayload ethernet_port_alt_dns_ipPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
			ETHERNET_PORT_ALT_DNS_IP = Encoding.UTF8.GetString(ethernet_port_alt_dns_ipPayload.Payload);

			C1Packet.SPayload ethernet_port_domain_namePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
			// Last string field; the 50-character limit applies here.
			ETHERNET_PORT_DOMAIN_NAME = Encoding.UTF8.GetString(ethernet_port_domain_namePayload.Payload);
			
			        	// When isCopy is true the ID bytes are skipped and the object keeps its
			        	// own ID, so only the configuration values are taken from the payload.
			        	if (!isCopy)
        	{
            	ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex);
			}
			
                    // The cursor advances past the ID whether or not it was read.
                    payloadIndex += sizeof(UInt32);
                }
                catch
                {
                    // Fields assigned before the exception keep their new values. A truncated
                    // payload can therefore leave the object partly updated while the method
                    // returns false.
                    ret = false;
                }
            }
            else
            {
                // Wrong payload type: nothing changed, false returned.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// This method creates a string representing the data stored in CBoxDevETHERNET_PORT.
        /// </summary>
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning;

            // Prefix of block number and ID. For example, with ID 7 the prefix is the block
            // number, a comma, 7, and a trailing comma.
            configBeginning = String.Format("{0},{1},",Constants.BoxDevETHERNET_PORT_BlockNumber,ID);

            GetEPAConfigString(configBeginning, ref configString);
        }
        
        /// <summary>
        /// This method creates a string representing the data stored in CBoxDevETHERNET_PORT.
        /// </summary>
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            //get string for each member variable
            configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber,Constants.ETHERNET_PORT_DHCP_ENABLE_ParameterNumber, ETHERNET_PORT_DHCP_ENABLE);
            // Each line is the prefix, the block number again, the parameter number from
            // Constants, and the value, ending in CRLF. The text is appended to configString, so
            // callers can build several blocks into one string.
            configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber,Constants.ETHERNET_PORT_STATIC_IP_ParameterNumber, ETHERNET_PORT_STATIC_IP);
            configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber,Constants.ETHERNET_PORT_SUBNET_MASK_ParameterNumber, ETHERNET_PORT_SUBNET_MASK);
            configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber,Constants.ETHERNET_PORT_GATEWAY_IP_ParameterNumber, ETHERNET_PORT_GATEWAY_IP);
            configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber,Constants.ETHERNET_PORT_DNS_IP_ParameterNumber, ETHERNET_PORT_DNS_IP);
            configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber,Constants.ETHERNET_PORT_ALT_DNS_IP_ParameterNumber, ETHERNET_PORT_ALT_DNS_IP);
            // The domain name is the last line; the ID has no line of its own because it is
            // already in the prefix.
            configString = configString + String.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber,Constants.ETHERNET_PORT_DOMAIN_NAME_ParameterNumber, ETHERNET_PORT_DOMAIN_NAME);

        }
        
        /// <summary>
        /// This method creates a string representing the data stored in CBoxDevETHERNET_PORT.
        /// </summary>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString instead of appending to it, unlike GetEPAConfigString.
            configString = String.Format("{0},{1}", Constants.BoxDevETHERNET_PORT_BlockNumber,ID);
        }
        
        /// <summary>
        /// This method creates a string representing the macro for data to be returned in a configure request.
        /// </summary>
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string configBeginning;

            configBeginning = String.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
            
            // Only sub block 6 produces output; for any other sub block, macrostring is returned
            // unchanged.
            if (subBlockNumber == 6)
            {
                // Cases 1 to 7 follow the ParameterNumber properties of this class. Any other
                // parameterNumber leaves macrostring unchanged.
                switch (parameterNumber)
                {
                    //get string for each member variable
                    case 1 : 
                        // Output is the prefix, a comma and the current value, for example the
                        // prefix followed by ",1" when DHCP is enabled.
                        macrostring = String.Format("{0},{1}", prefix, ETHERNET_PORT_DHCP_ENABLE);
                        break;
                    case 2 : 
                        macrostring = String.Format("{0},{1}", prefix, ETHERNET_PORT_STATIC_IP);
                        break;
                    case 3 : 
                        macrostring = String.Format("{0},{1}", prefix, ETHERNET_PORT_SUBNET_MASK);
                        break;
                    case 4 : 
                        macrostring = String.Format("{0},{1}", prefix, ETHERNET_PORT_GATEWAY_IP);
                        break;
                    case 5 : 
                        macrostring = String.Format("{0},{1}", prefix, ETHERNET_PORT_DNS_IP);
                        break;
                    case 6 : 
                        macrostring = String.Format("{0},{1}", prefix, ETHERNET_PORT_ALT_DNS_IP);
                        break;
                    case 7 : 
                        macrostring = String.Format("{0},{1}", prefix, ETHERNET_PORT_DOMAIN_NAME);
                        break;
                }
            }

        }

        /// <summary>
        /// This method creates a string representing the data stored in CBoxDevETHERNET_PORT.
        /// </summary>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Sum of the maximum sizes: 3 + 20*5 + 50 + 0 = 153.
            uint totalLength = 
            ETHERNET_PORT_DHCP_ENABLE_MaxParameterSize+
            ETHERNET_PORT_STATIC_IP_MaxParameterSize+
            ETHERNET_PORT_SUBNET_MASK_MaxParameterSize+
            ETHERNET_PORT_GATEWAY_IP_MaxParameterSize+
            ETHERNET_PORT_DNS_IP_MaxParameterSize+
            ETHERNET_PORT_ALT_DNS_IP_MaxParameterSize+
            ETHERNET_PORT_DOMAIN_NAME_MaxParameterSize+
            ID_MaxParameterSize;

            // Returned as decimal text, for example "153".
            payloadLength = string.Format("{0}", totalLength);
        }
        
        /// <summary>
        /// This method returns a string used for configuring a device.
        /// </summary>
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // The flag is converted to double and passed with its maximum width (3) and the
            // character count of its current value (1 for 0 or 1).
            payload = payload + C1Packet.ConvertNumberToString((double)(decimal)ETHERNET_PORT_DHCP_ENABLE, ETHERNET_PORT_DHCP_ENABLE_MaxParameterSize, ETHERNET_PORT_DHCP_ENABLE.ToString().Length);
            // The strings are appended exactly as stored, with no padding, separator or length
            // prefix.
            payload = payload + ETHERNET_PORT_STATIC_IP;
            payload = payload + ETHERNET_PORT_SUBNET_MASK;
            payload = payload + ETHERNET_PORT_GATEWAY_IP;
            payload = payload + ETHERNET_PORT_DNS_IP;
            payload = payload + ETHERNET_PORT_ALT_DNS_IP;
            payload = payload + ETHERNET_PORT_DOMAIN_NAME;
        }
        
        public virtual void SetEPACommandPayload(string payload)
        {
            // Character cursor through the fixed-width string.
            int payloadIndex = 0;

            // ConvertStringToNumber receives payloadIndex by reference, and the string slices
            // start wherever it leaves the cursor. Convert.ToByte throws OverflowException for
            // values outside 0..255, before the setter's clamp can apply.
            ETHERNET_PORT_DHCP_ENABLE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref payloadIndex, ETHERNET_PORT_DHCP_ENABLE_MaxParameterSize));
            // Each string is a fixed-width slice of MaxParameterSize characters, taken as-is with
            // any padding kept. A 20-character slice always passes the 20-character limit.
            ETHERNET_PORT_STATIC_IP = payload.Substring(payloadIndex, (int)ETHERNET_PORT_STATIC_IP_MaxParameterSize);
            payloadIndex += (int)ETHERNET_PORT_STATIC_IP_MaxParameterSize;
            ETHERNET_PORT_SUBNET_MASK = payload.Substring(payloadIndex, (int)ETHERNET_PORT_SUBNET_MASK_MaxParameterSize);
            payloadIndex += (int)ETHERNET_PORT_SUBNET_MASK_MaxParameterSize;
            ETHERNET_PORT_GATEWAY_IP = payload.Substring(payloadIndex, (int)ETHERNET_PORT_GATEWAY_IP_MaxParameterSize);
            payloadIndex += (int)ETHERNET_PORT_GATEWAY_IP_MaxParameterSize;
            ETHERNET_PORT_DNS_IP = payload.Substring(payloadIndex, (int)ETHERNET_PORT_DNS_IP_MaxParameterSize);
            payloadIndex += (int)ETHERNET_PORT_DNS_IP_MaxParameterSize;
            ETHERNET_PORT_ALT_DNS_IP = payload.Substring(payloadIndex, (int)ETHERNET_PORT_ALT_DNS_IP_MaxParameterSize);
            payloadIndex += (int)ETHERNET_PORT_ALT_DNS_IP_MaxParameterSize;
            // If the flag leaves the cursor at 3, the fields span characters 3-22, 23-42, 43-62,
            // 63-82, 83-102 and 103-152. A payload shorter than 153 characters makes Substring
            // throw ArgumentOutOfRangeException, which is not caught here.
            ETHERNET_PORT_DOMAIN_NAME = payload.Substring(payloadIndex, (int)ETHERNET_PORT_DOMAIN_NAME_MaxParameterSize);
            payloadIndex += (int)ETHERNET_PORT_DOMAIN_NAME_MaxParameterSize;
        }

        /// <summary>
        /// Validates a flag value against Min, Max and Increment; the DHCP setter calls it after
        /// clamping.
        /// </summary>
        protected bool IsValidETHERNET_PORT_DHCP_ENABLE(Byte ethernet_port_dhcp_enable)
        {
            bool isValid = true;

            // A byte can never be below 0, so only the Max test can fail here.
            if ((ethernet_port_dhcp_enable < ETHERNET_PORT_DHCP_ENABLE_Min) || (ethernet_port_dhcp_enable > ETHERNET_PORT_DHCP_ENABLE_Max))
            {
                isValid = false;
            }
            else if (((ethernet_port_dhcp_enable - ETHERNET_PORT_DHCP_ENABLE_Min) % ETHERNET_PORT_DHCP_ENABLE_Increment != 0) && (ethernet_port_dhcp_enable != ETHERNET_PORT_DHCP_ENABLE_Max))
            {
                // With Increment 1, (value - 0) % 1 is always 0, so this branch never rejects. Max
                // is exempt in any case, so the top of the range is valid even when it is off the
                // step grid.
                isValid = false;
            }

            return isValid;
        }
        /// <summary>
        /// Accepts any non-null string whose length is between Min and Max inclusive; the content
        /// itself is not checked.
        /// </summary>
        protected bool IsValidETHERNET_PORT_STATIC_IP(string ethernet_port_static_ip)
        {
            bool isValid = true;

            // Null is rejected first, so the Length reads never throw.
            if ((ethernet_port_static_ip == null) || (ethernet_port_static_ip.Length < ETHERNET_PORT_STATIC_IP_Min) || (ethernet_port_static_ip.Length > ETHERNET_PORT_STATIC_IP_Max))
            {
                isValid = false;
            }
        
            return isValid;
        }
        protected bool IsValidETHERNET_PORT_SUBNET_MASK(string ethernet_port_subnet_mask)
        {
            bool isValid = true;

            if ((ethernet_port_subnet_mask == null) || (ethernet_port_subnet_mask.Length < ETHERNET_PORT_SUBNET_MASK_Min) || (ethernet_port_subnet_mask.Length > ETHERNET_PORT_SUBNET_MASK_Max))
            {
                isValid = false;
            }
        
            return isValid;
        }
        protected bool IsValidETHERNET_PORT_GATEWAY_IP(string ethernet_port_gateway_ip)
        {
            bool isValid = true;

            if ((ethernet_port_gateway_ip == null) || (ethernet_port_gateway_ip.Length < ETHERNET_PORT_GATEWAY_IP_Min) || (ethernet_port_gateway_ip.Length > ETHERNET_PORT_GATEWAY_IP_Max))
            {
                isValid = false;
            }
        
            return isValid;
        }
        protected bool IsValidETHERNET_PORT_DNS_IP(string ethernet_port_dns_ip)
        {
            bool isValid = true;

            if ((ethernet_port_dns_ip == null) || (ethernet_port_dns_ip.Length < ETHERNET_PORT_DNS_IP_Min) || (ethernet_port_dns_ip.Length > ETHERNET_PORT_DNS_IP_Max))
            {
                isValid = false;
            }
        
            return isValid;
        }
        protected bool IsValidETHERNET_PORT_ALT_DNS_IP(string ethernet_port_alt_dns_ip)
        {
            bool isValid = true;

            if ((ethernet_port_alt_dns_ip == null) || (ethernet_port_alt_dns_ip.Length < ETHERNET_PORT_ALT_DNS_IP_Min) || (ethernet_port_alt_dns_ip.Length > ETHERNET_PORT_ALT_DNS_IP_Max))
            {
                isValid = false;
            }
        
            return isValid;
        }
        protected bool IsValidETHERNET_PORT_DOMAIN_NAME(string ethernet_port_domain_name)
        {
            bool isValid = true;

            if ((ethernet_port_domain_name == null) || (ethernet_port_domain_name.Length < ETHERNET_PORT_DOMAIN_NAME_Min) || (ethernet_port_domain_name.Length > ETHERNET_PORT_DOMAIN_NAME_Max))
            {
                isValid = false;
            }
        
            return isValid;
        }
        /// <summary>
        /// Same range and step logic as the flag check, applied to a uint.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool isValid = true;

            if ((id < ID_Min) || (id > ID_Max))
            {
                isValid = false;
            }
            else if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
            {
                // With ID_Increment 1 this never triggers, so every value from 0 to 4294967040 is
                // valid.
                isValid = false;
            }

            return isValid;
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised synchronously from the setters, on whichever thread made the assignment.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means that a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
}
}
