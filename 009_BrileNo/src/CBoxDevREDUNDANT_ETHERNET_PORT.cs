/*
 * Holds one record of settings (a one-byte flag, three short strings and a numeric ID) and moves
 * it between objects, a binary packet payload and comma-separated or fixed-width text forms. Every
 * public setter clamps or validates its input before it writes the private struct and raises
 * PropertyChanged. The constructors, the copy method, the payload loader and the text parser all
 * assign through those setters, so the same limits apply on every input path. GetPayloadData and
 * SetPayloadData write and read one byte layout in the same field order. GetEPACommandPayload and
 * SetEPACommandPayload share a 63-character fixed-width text layout. The static members supply the
 * per-field limits, widths and numbers that the validators and encoders read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BrileNo 
{
	public class CBoxDevREDUNDANT_ETHERNET_PORT : IBoxDevREDUNDANT_ETHERNET_PORT, INotifyPropertyChanged
	{
		/// <summary>
		/// Pack = 1 removes padding between the fields of the sequential layout, and CharSet.Auto
		/// picks the string encoding if the struct is marshalled.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)] 
		private struct SBoxDevREDUNDANT_ETHERNET_PORT 
		{ 
			public byte REDUNDANT_ETHERNET_PORT_DHCP_ENABLE; 
			public string REDUNDANT_ETHERNET_PORT_STATIC_IP; 
			public string REDUNDANT_ETHERNET_PORT_SUBNET_MASK; 
			public string REDUNDANT_ETHERNET_PORT_GATEWAY_IP; 
			public uint ID; 
		} 

		/// <summary>
		/// This is the single backing store for all five properties. Equals, GetHashCode,
		/// GetPayloadData and the validity checks read it directly rather than through the getters.
		/// </summary>
		private SBoxDevREDUNDANT_ETHERNET_PORT _BoxDevREDUNDANT_ETHERNET_PORT;

		// constructors

		public CBoxDevREDUNDANT_ETHERNET_PORT()
		{
			// A new struct starts with null strings. They are set to empty here, and
			// SetDefaultValues then assigns the same empty values through the setters.
			_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_STATIC_IP = string.Empty;
			_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_SUBNET_MASK = string.Empty;
			_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_GATEWAY_IP = string.Empty;
			
			// This runs the setters, so PropertyChanged fires for each field, though no handler
			// can be attached yet while the object is being constructed.
			SetDefaultValues();
		}

		public CBoxDevREDUNDANT_ETHERNET_PORT(CBoxDevREDUNDANT_ETHERNET_PORT boxdevredundant_ethernet_port) : this()
		{
			// this() sets up the defaults first. SetValues then copies each field through the
			// setters, ID included, so the new object equals the source under Equals.
			SetValues(boxdevredundant_ethernet_port);
		}

		// destructors
		
		~CBoxDevREDUNDANT_ETHERNET_PORT()
		{
		}

		// public properties
		
		public byte REDUNDANT_ETHERNET_PORT_DHCP_ENABLE
		{
			get
			{
				return _BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_DHCP_ENABLE;
			}
			set
			{
				byte newvalue = value;

				// Out-of-range input is clamped, not rejected. Setting 7 stores 1 (Max) and still
				// raises PropertyChanged.
				if (newvalue > REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Max)
				{
					newvalue = REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Max;
				}

				if (newvalue < REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Min)
				{
					newvalue = REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Min;
				}

				// After clamping, the value lies in 0..1 and the increment is 1, so this check
				// passes. The event is raised even when the stored value did not change.
				if (IsValidREDUNDANT_ETHERNET_PORT_DHCP_ENABLE(newvalue))
				{
					_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_DHCP_ENABLE = newvalue;
						OnPropertyChanged("REDUNDANT_ETHERNET_PORT_DHCP_ENABLE");
					}
				}
		}

		public string REDUNDANT_ETHERNET_PORT_STATIC_IP
		{
			get
			{
				return _BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_STATIC_IP;
			}
			set
			{
				string newvalue = value;

				// Strings are not clamped. A null string or one longer than 20 characters is
				// ignored: the old value stays and no event is raised, so a 21-character string
				// leaves the field unchanged.
				if (IsValidREDUNDANT_ETHERNET_PORT_STATIC_IP(newvalue))
				{
					_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_STATIC_IP = newvalue;
						OnPropertyChanged("REDUNDANT_ETHERNET_PORT_STATIC_IP");
					}
				}
		}

		public string REDUNDANT_ETHERNET_PORT_SUBNET_MASK
		{
			get
			{
				return _BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_SUBNET_MASK;
			}
			set
			{
				string newvalue = value;

				// Same rule as the static IP: null or more than 20 characters is silently dropped.
				if (IsValidREDUNDANT_ETHERNET_PORT_SUBNET_MASK(newvalue))
				{
					_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_SUBNET_MASK = newvalue;
						OnPropertyChanged("REDUNDANT_ETHERNET_PORT_SUBNET_MASK");
					}
				}
		}

		public string REDUNDANT_ETHERNET_PORT_GATEWAY_IP
		{
			get
			{
				return _BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_GATEWAY_IP;
			}
			set
			{
				string newvalue = value;

				// Same rule as the static IP: null or more than 20 characters is silently dropped.
				if (IsValidREDUNDANT_ETHERNET_PORT_GATEWAY_IP(newvalue))
				{
					_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_GATEWAY_IP = newvalue;
						OnPropertyChanged("REDUNDANT_ETHERNET_PORT_GATEWAY_IP");
					}
				}
		}

		public uint ID
		{
			get
			{
				return _BoxDevREDUNDANT_ETHERNET_PORT.ID;
			}
			set
			{
				uint newvalue = value;

				// Values above ID_Max are clamped down to it rather than rejected. For example,
				// uint.MaxValue is stored as ID_Max.
				if (newvalue > ID_Max)
				{
					newvalue = ID_Max;
				}

				if (newvalue < ID_Min)
				{
					newvalue = ID_Min;
				}

				// A clamped value is in range and the increment is 1, so this check passes and the
				// event fires.
				if (IsValidID(newvalue))
				{
					_BoxDevREDUNDANT_ETHERNET_PORT.ID = newvalue;
						OnPropertyChanged("ID");
					}
				}
		}

		// public static properties

		public static byte REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Max
		{
			get
			{
				// This is the upper clamp used by the setter and the validator. With Min 0, the
				// flag can hold only 0 or 1.
				return 1; 
			}
		}

		public static byte REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Min
		{
			get
			{
				return 0; 
			}
		}

		public static byte REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Default
		{
			get
			{
				// SetDefaultValues assigns this value, so a new or reset object has the flag set
				// to 1.
				return 1; 
			}
		}

		public static byte REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Increment
		{
			get
			{
				// This is the step size for the validator's modulo test. A step of 1 admits every
				// value in range.
				return 1; 
			}
		}

		public static byte REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Precision
		{
			get
			{
				return 1; 
			}
		}

		public static bool REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_ReadOnly
		{
			get
			{
				return false;
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_ArrayCount
		{
			get
			{
				return 0;
			}
		}

		public static string REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Description
		{
			get
			{
				return "DHCP_ENABLE"; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_ParameterNumber
		{
			get
			{
				// This must match the local constant 1 in the EPA config and macro methods. Those
				// methods use their own constants, so both must change together.
				return 1; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_MaxParameterSize
		{
			get
			{
				// This is the width of the flag field in the EPA command text and one term of the
				// 63 that GetEPAPayloadLength sums.
				return 3; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_PropertyID
		{
			get
			{
				return 132; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_STATIC_IP_Max
		{
			get
			{
				// For the string fields, Max and Min are length bounds in characters, checked by
				// the string validators.
				return 20; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_STATIC_IP_Min
		{
			get
			{
				return 0; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_STATIC_IP_Default
		{
			get
			{
				return 1; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_STATIC_IP_Increment
		{
			get
			{
				return 1; 
			}
		}

		public static byte REDUNDANT_ETHERNET_PORT_STATIC_IP_Precision
		{
			get
			{
				return 1; 
			}
		}

		public static bool REDUNDANT_ETHERNET_PORT_STATIC_IP_ReadOnly
		{
			get
			{
				return false;
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_STATIC_IP_ArrayCount
		{
			get
			{
				return 0;
			}
		}

		public static string REDUNDANT_ETHERNET_PORT_STATIC_IP_Description
		{
			get
			{
				return "STATIC_IP"; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_STATIC_IP_ParameterNumber
		{
			get
			{
				return 2; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_STATIC_IP_MaxParameterSize
		{
			get
			{
				// This fixed width is used to pad and slice the field in the EPA command text. It
				// equals the 20-character length limit, so a valid value never overruns its slice.
				return 20; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_STATIC_IP_PropertyID
		{
			get
			{
				return 133; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_SUBNET_MASK_Max
		{
			get
			{
				return 20; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_SUBNET_MASK_Min
		{
			get
			{
				return 0; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_SUBNET_MASK_Default
		{
			get
			{
				return 1; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_SUBNET_MASK_Increment
		{
			get
			{
				return 1; 
			}
		}

		public static byte REDUNDANT_ETHERNET_PORT_SUBNET_MASK_Precision
		{
			get
			{
				return 1; 
			}
		}

		public static bool REDUNDANT_ETHERNET_PORT_SUBNET_MASK_ReadOnly
		{
			get
			{
				return false;
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_SUBNET_MASK_ArrayCount
		{
			get
			{
				return 0;
			}
		}

		public static string REDUNDANT_ETHERNET_PORT_SUBNET_MASK_Description
		{
			get
			{
				return "SUBNET_MASK"; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_SUBNET_MASK_ParameterNumber
		{
			get
			{
				return 3; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_SUBNET_MASK_MaxParameterSize
		{
			get
			{
				return 20; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_SUBNET_MASK_PropertyID
		{
			get
			{
				return 134; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_GATEWAY_IP_Max
		{
			get
			{
				return 20; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_GATEWAY_IP_Min
		{
			get
			{
				return 0; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_GATEWAY_IP_Default
		{
			get
			{
				return 1; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_GATEWAY_IP_Increment
		{
			get
			{
				return 1; 
			}
		}

		public static byte REDUNDANT_ETHERNET_PORT_GATEWAY_IP_Precision
		{
			get
			{
				return 1; 
			}
		}

		public static bool REDUNDANT_ETHERNET_PORT_GATEWAY_IP_ReadOnly
		{
			get
			{
				return false;
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_GATEWAY_IP_ArrayCount
		{
			get
			{
				return 0;
			}
		}

		public static string REDUNDANT_ETHERNET_PORT_GATEWAY_IP_Description
		{
			get
			{
				return "GATEWAY_IP"; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_GATEWAY_IP_ParameterNumber
		{
			get
			{
				return 4; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_GATEWAY_IP_MaxParameterSize
		{
			get
			{
				return 20; 
			}
		}

		public static uint REDUNDANT_ETHERNET_PORT_GATEWAY_IP_PropertyID
		{
			get
			{
				return 135; 
			}
		}

		public static uint ID_Max
		{
			get
			{
				// This is the upper clamp for ID. The setter stores any larger value as this one.
				return 4294967040; 
			}
		}

		public static uint ID_Min
		{
			get
			{
				return 0; 
			}
		}

		public static uint ID_Default
		{
			get
			{
				return 0; 
			}
		}

		public static uint ID_Increment
		{
			get
			{
				return 1; 
			}
		}

		public static byte ID_Precision
		{
			get
			{
				return 1; 
			}
		}

		public static bool ID_ReadOnly
		{
			get
			{
				return false;
			}
		}

		public static uint ID_ArrayCount
		{
			get
			{
				return 0;
			}
		}

		public static string ID_Description
		{
			get
			{
				return "";
			}
		}

		public static uint ID_ParameterNumber
		{
			get
			{
				return 0; 
			}
		}

		public static uint ID_MaxParameterSize
		{
			get
			{
				// This is zero because ID is not written into the EPA command text.
				return 0; 
			}
		}

		public static uint ID_PropertyID
		{
			get
			{
				return 286; 
			}
		}
		
		// public methods

		public virtual void SetDefaultValues()
		{
			// Each assignment goes through its setter, so every field is validated and raises
			// PropertyChanged.
			REDUNDANT_ETHERNET_PORT_DHCP_ENABLE = REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Default;
			REDUNDANT_ETHERNET_PORT_STATIC_IP = "";
			REDUNDANT_ETHERNET_PORT_SUBNET_MASK = "";
			REDUNDANT_ETHERNET_PORT_GATEWAY_IP = "";
			ID = ID_Default;
		}
		
		public void SetValues(CBoxDevREDUNDANT_ETHERNET_PORT boxdevredundant_ethernet_port)
		{
			// A null argument throws NullReferenceException here, before any field changes. The
			// values go through the setters, so they are validated again and each one raises an
			// event.
			REDUNDANT_ETHERNET_PORT_DHCP_ENABLE = boxdevredundant_ethernet_port.REDUNDANT_ETHERNET_PORT_DHCP_ENABLE;
			REDUNDANT_ETHERNET_PORT_STATIC_IP = boxdevredundant_ethernet_port.REDUNDANT_ETHERNET_PORT_STATIC_IP;
			REDUNDANT_ETHERNET_PORT_SUBNET_MASK = boxdevredundant_ethernet_port.REDUNDANT_ETHERNET_PORT_SUBNET_MASK;
			REDUNDANT_ETHERNET_PORT_GATEWAY_IP = boxdevredundant_ethernet_port.REDUNDANT_ETHERNET_PORT_GATEWAY_IP;
			ID = boxdevredundant_ethernet_port.ID;
		}
		
		public override bool Equals(object other)
		{
			// The is test also accepts instances of subclasses.
			if (other is CBoxDevREDUNDANT_ETHERNET_PORT)
			{
				// This compares the stored fields directly. String == compares content, so two
				// objects with the same values are equal even when their strings are distinct
				// instances.
				return 
				_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_DHCP_ENABLE == ((CBoxDevREDUNDANT_ETHERNET_PORT)other)._BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_DHCP_ENABLE &&
				_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_STATIC_IP == ((CBoxDevREDUNDANT_ETHERNET_PORT)other)._BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_STATIC_IP &&
				_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_SUBNET_MASK == ((CBoxDevREDUNDANT_ETHERNET_PORT)other)._BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_SUBNET_MASK &&
				_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_GATEWAY_IP == ((CBoxDevREDUNDANT_ETHERNET_PORT)other)._BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_GATEWAY_IP &&
				_BoxDevREDUNDANT_ETHERNET_PORT.ID == ((CBoxDevREDUNDANT_ETHERNET_PORT)other)._BoxDevREDUNDANT_ETHERNET_PORT.ID;
			}
			else
			{
				return false;
			}
		}
		
		public override int GetHashCode()
		{
			unchecked
			{
				// This is a 17/31 combine over the same five fields Equals uses, so equal objects
				// hash alike. unchecked lets the multiplication wrap instead of throwing, and null
				// strings contribute 0.
				int hash = 17;
				hash = hash * 31 + _BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_DHCP_ENABLE.GetHashCode();
				hash = hash * 31 + (_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_STATIC_IP == null ? 0 : _BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_STATIC_IP.GetHashCode());
				hash = hash * 31 + (_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_SUBNET_MASK == null ? 0 : _BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_SUBNET_MASK.GetHashCode());
				hash = hash * 31 + (_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_GATEWAY_IP == null ? 0 : _BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_GATEWAY_IP.GetHashCode());
				hash = hash * 31 + _BoxDevREDUNDANT_ETHERNET_PORT.ID.GetHashCode();
				return hash;
			}
		}

		public virtual bool IsValid()
		{
			return IsValidREDUNDANT_ETHERNET_PORT_DHCP_ENABLE(_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_DHCP_ENABLE)
				|| IsValidREDUNDANT_ETHERNET_PORT_STATIC_IP(_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_STATIC_IP)
				|| IsValidREDUNDANT_ETHERNET_PORT_SUBNET_MASK(_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_SUBNET_MASK)
				|| IsValidREDUNDANT_ETHERNET_PORT_GATEWAY_IP(_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_GATEWAY_IP)
				|| IsValidID(_BoxDevREDUNDANT_ETHERNET_PORT.ID);
		}


		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			// This value is passed to InitPayload as a ushort. SetPayloadData accepts a payload
			// only when Header.PayloadType equals
			// Constants.EDataType.BoxDevREDUNDANT_ETHERNET_PORT.
			const uint boxdevicepayload = 146;

			bool retVal = true;
			C1Packet.InitPayload(out payload, (ushort)boxdevicepayload, 2);	
			try
			{
			
			// Each string becomes its own nested payload, so the reader can tell where each string
			// ends.
			C1Packet.SPayload spREDUNDANT_ETHERNET_PORT_STATIC_IP = C1Packet.CreateStringPayload(_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_STATIC_IP, 0);
			C1Packet.SPayload spREDUNDANT_ETHERNET_PORT_SUBNET_MASK = C1Packet.CreateStringPayload(_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_SUBNET_MASK, 0);
			C1Packet.SPayload spREDUNDANT_ETHERNET_PORT_GATEWAY_IP = C1Packet.CreateStringPayload(_BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_GATEWAY_IP, 0);
			
			uint index = 0;
			// The buffer size is 1 byte for the flag, plus each nested payload's PayloadLength,
			// plus 4 bytes for ID. The copies below advance index by the same PayloadLength
			// values, so the offsets and the buffer size stay in step.
			uint id_p = 1 + spREDUNDANT_ETHERNET_PORT_STATIC_IP.Header.PayloadLength + spREDUNDANT_ETHERNET_PORT_SUBNET_MASK.Header.PayloadLength + spREDUNDANT_ETHERNET_PORT_GATEWAY_IP.Header.PayloadLength + sizeof(uint); 
			payload.Payload = new byte[id_p]; 
			// The layout order is flag, static IP, mask, gateway, then ID. SetPayloadData reads
			// the fields in this same order.
			payload.Payload[index++] = _BoxDevREDUNDANT_ETHERNET_PORT.REDUNDANT_ETHERNET_PORT_DHCP_ENABLE;

			C1Packet.PayloadToByteArray(spREDUNDANT_ETHERNET_PORT_STATIC_IP).CopyTo(payload.Payload, index);
			index += spREDUNDANT_ETHERNET_PORT_STATIC_IP.Header.PayloadLength;
			
			C1Packet.PayloadToByteArray(spREDUNDANT_ETHERNET_PORT_SUBNET_MASK).CopyTo(payload.Payload, index);
			index += spREDUNDANT_ETHERNET_PORT_SUBNET_MASK.Header.PayloadLength;
			
			C1Packet.PayloadToByteArray(spREDUNDANT_ETHERNET_PORT_GATEWAY_IP).CopyTo(payload.Payload, index);
			index += spREDUNDANT_ETHERNET_PORT_GATEWAY_IP.Header.PayloadLength;
			
			// BitConverter writes the ID in the machine's byte order, and BitConverter.ToUInt32 in
			// SetPayloadData reads it back the same way.
			System.BitConverter.GetBytes(_BoxDevREDUNDANT_ETHERNET_PORT.ID).CopyTo(payload.Payload, index);
			index += sizeof(uint);
			// The header length is computed only after the whole body has been written.
			C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				// Any exception while building or copying the nested payloads turns into false. In
				// that case, payload keeps whatever was set up before the failure.
				retVal = false;
			}

			return retVal;
		}
		
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool retVal = true;
			// A payload of any other type is refused without touching the fields.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevREDUNDANT_ETHERNET_PORT)
			{
				try
				{
				uint index = 0;
				// The byte goes through the setter, so a value of 2 or more is stored as 1.
				REDUNDANT_ETHERNET_PORT_DHCP_ENABLE = payload.Payload[index++];
				
				// ByteArrayToPayload takes index by ref, so each call moves index past the nested
				// payload it read and onto the next field.
				C1Packet.SPayload p_REDUNDANT_ETHERNET_PORT_STATIC_IP = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
				// The string is decoded as UTF-8. If the decoded string is longer than 20
				// characters, the setter drops it and the old value stays.
				REDUNDANT_ETHERNET_PORT_STATIC_IP = System.Text.Encoding.UTF8.GetString(p_REDUNDANT_ETHERNET_PORT_STATIC_IP.Payload);
				
				C1Packet.SPayload p_REDUNDANT_ETHERNET_PORT_SUBNET_MASK = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
				REDUNDANT_ETHERNET_PORT_SUBNET_MASK = System.Text.Encoding.UTF8.GetString(p_REDUNDANT_ETHERNET_PORT_SUBNET_MASK.Payload);
				
				C1Packet.SPayload p_REDUNDANT_ETHERNET_PORT_GATEWAY_IP = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
				REDUNDANT_ETHERNET_PORT_GATEWAY_IP = System.Text.Encoding.UTF8.GetString(p_REDUNDANT_ETHERNET_PORT_GATEWAY_IP.Payload);
				
				// When isCopy is set, the object keeps its own ID and takes over only the
				// settings. index is still moved past the four ID bytes.
				if (!isCopy)
				{
					ID = System.BitConverter.ToUInt32(payload.Payload, (int)index);
				}
				index += sizeof(uint);	
				}
				catch
				{
					// Fields assigned before the exception keep their new values. The false result
					// only reports the failure.
					retVal = false;
				}
			}
			else
			{
				retVal = false;
			}
			return retVal;
		}

		public virtual void GetEPAConfigString(ref string configString)
		{
			const ushort boxdevicesubblocknumber = 14 ;
            // The default prefix is the sub-block number and the ID. For example, ID 5 gives
            // "14,5,".
            string configBeginning = string.Format("{0},{1},", boxdevicesubblocknumber, ID);
            GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			const ushort boxdevicesubblocknumber = 14 ;
			const ushort REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_PARAMETERNUMBER = 1;
			const ushort REDUNDANT_ETHERNET_PORT_STATIC_IP_PARAMETERNUMBER = 2;
			const ushort REDUNDANT_ETHERNET_PORT_SUBNET_MASK_PARAMETERNUMBER = 3;
			const ushort REDUNDANT_ETHERNET_PORT_GATEWAY_IP_PARAMETERNUMBER = 4;

			// One line is written per setting, with ID excluded. With prefix "14,5," and the flag
			// at 1, the first line is "14,5,14,1,1" plus CR LF. Lines are appended, so any text
			// already in configString is kept.
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, boxdevicesubblocknumber, REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_PARAMETERNUMBER, REDUNDANT_ETHERNET_PORT_DHCP_ENABLE);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, boxdevicesubblocknumber, REDUNDANT_ETHERNET_PORT_STATIC_IP_PARAMETERNUMBER, REDUNDANT_ETHERNET_PORT_STATIC_IP);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, boxdevicesubblocknumber, REDUNDANT_ETHERNET_PORT_SUBNET_MASK_PARAMETERNUMBER, REDUNDANT_ETHERNET_PORT_SUBNET_MASK);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, boxdevicesubblocknumber, REDUNDANT_ETHERNET_PORT_GATEWAY_IP_PARAMETERNUMBER, REDUNDANT_ETHERNET_PORT_GATEWAY_IP);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			const ushort boxdevicesubblocknumber = 14 ;
			
			// Unlike GetEPAConfigString, this overwrites configString. For example, ID 5 gives
			// "14,5".
			configString = string.Format("{0},{1}", boxdevicesubblocknumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			const uint BOXDEVREDUNDANT_ETHERNET_PORTSUBBLOCKNUMBER = 14;
			const uint REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_PARAMETERNUMBER = 1;
			const uint REDUNDANT_ETHERNET_PORT_STATIC_IP_PARAMETERNUMBER = 2;
			const uint REDUNDANT_ETHERNET_PORT_SUBNET_MASK_PARAMETERNUMBER = 3;
			const uint REDUNDANT_ETHERNET_PORT_GATEWAY_IP_PARAMETERNUMBER = 4;

			// For any other sub-block, or a parameter number outside 1 to 4, macrostring is left
			// as it was.
			if (subBlockNumber == BOXDEVREDUNDANT_ETHERNET_PORTSUBBLOCKNUMBER) 
			{
				switch (parameterNumber)
				{
					case REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_PARAMETERNUMBER:
						// For example, prefix "P" and flag 1 give "P,1".
						macrostring = string.Format("{0},{1}",prefix,REDUNDANT_ETHERNET_PORT_DHCP_ENABLE);
						break;

					case REDUNDANT_ETHERNET_PORT_STATIC_IP_PARAMETERNUMBER:
						macrostring = string.Format("{0},{1}",prefix,REDUNDANT_ETHERNET_PORT_STATIC_IP);
						break;

					case REDUNDANT_ETHERNET_PORT_SUBNET_MASK_PARAMETERNUMBER:
						macrostring = string.Format("{0},{1}",prefix,REDUNDANT_ETHERNET_PORT_SUBNET_MASK);
						break;

					case REDUNDANT_ETHERNET_PORT_GATEWAY_IP_PARAMETERNUMBER:
						macrostring = string.Format("{0},{1}",prefix,REDUNDANT_ETHERNET_PORT_GATEWAY_IP);
						break;

				}
			}
		}

		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// The sum is 3 + 20 + 20 + 20 + 0 = 63, the width that GetEPACommandPayload writes and
			// SetEPACommandPayload reads.
			uint payload = REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_MaxParameterSize + REDUNDANT_ETHERNET_PORT_STATIC_IP_MaxParameterSize + REDUNDANT_ETHERNET_PORT_SUBNET_MASK_MaxParameterSize + REDUNDANT_ETHERNET_PORT_GATEWAY_IP_MaxParameterSize + ID_MaxParameterSize;
			payloadLength = string.Format("{0}", payload);
		}

		public virtual void GetEPACommandPayload(ref string payload)
		{
			// DHCP_ENABLE is written through ConvertNumberToString with a field size of 3. The
			// address strings that follow are padded with spaces to their 20-character width.
			payload += C1Packet.ConvertNumberToString(REDUNDANT_ETHERNET_PORT_DHCP_ENABLE, REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_MaxParameterSize, REDUNDANT_ETHERNET_PORT_DHCP_ENABLE.ToString().Length);
			// PadRight never truncates, so the 20-character width holds only because the setter
			// rejects longer strings.
			payload += REDUNDANT_ETHERNET_PORT_STATIC_IP.PadRight((int)REDUNDANT_ETHERNET_PORT_STATIC_IP_MaxParameterSize);
			payload += REDUNDANT_ETHERNET_PORT_SUBNET_MASK.PadRight((int)REDUNDANT_ETHERNET_PORT_SUBNET_MASK_MaxParameterSize);
			payload += REDUNDANT_ETHERNET_PORT_GATEWAY_IP.PadRight((int)REDUNDANT_ETHERNET_PORT_GATEWAY_IP_MaxParameterSize);
		}

		/// <summary>
		/// The layout is the 3-character DHCP field followed by three fixed 20-character slices.
		/// The payload must reach at least 60 characters past the DHCP field, or Substring throws
		/// ArgumentOutOfRangeException. Trailing spaces in a slice are trimmed off the stored
		/// value.
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
			int index = 0;
			// ConvertStringToNumber moves index past the 3-character field. Convert.ToByte throws
			// if the number does not fit in a byte, and values from 2 to 255 are clamped to 1 by
			// the setter.
			REDUNDANT_ETHERNET_PORT_DHCP_ENABLE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_MaxParameterSize));
			// Each slice starts where the previous one ended, because index advances by the same
			// 20 that is used as the slice length.
			REDUNDANT_ETHERNET_PORT_STATIC_IP = payload.Substring(index, (int)REDUNDANT_ETHERNET_PORT_STATIC_IP_MaxParameterSize).TrimEnd(' ');
			index += (int)REDUNDANT_ETHERNET_PORT_STATIC_IP_MaxParameterSize;
			REDUNDANT_ETHERNET_PORT_SUBNET_MASK = payload.Substring(index, (int)REDUNDANT_ETHERNET_PORT_SUBNET_MASK_MaxParameterSize).TrimEnd(' ');
			index += (int)REDUNDANT_ETHERNET_PORT_SUBNET_MASK_MaxParameterSize;
			REDUNDANT_ETHERNET_PORT_GATEWAY_IP = payload.Substring(index, (int)REDUNDANT_ETHERNET_PORT_GATEWAY_IP_MaxParameterSize).TrimEnd(' ');
			index += (int)REDUNDANT_ETHERNET_PORT_GATEWAY_IP_MaxParameterSize;
		}

		// protected methods
		
		protected bool IsValidREDUNDANT_ETHERNET_PORT_DHCP_ENABLE(byte redundant_ethernet_port_dhcp_enable)
		{
			bool retVal = true;
			// A value is valid when it lies within Min..Max and sits on an Increment step from
			// Min, and Max itself passes even when it is off-step. With Min 0, Max 1 and Increment
			// 1, only 0 and 1 pass.
			if (redundant_ethernet_port_dhcp_enable < REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Min || redundant_ethernet_port_dhcp_enable > REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Max)
			{
				retVal = false;
			}
			else if (((redundant_ethernet_port_dhcp_enable - REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Min) % REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Increment != 0) && redundant_ethernet_port_dhcp_enable != REDUNDANT_ETHERNET_PORT_DHCP_ENABLE_Max)
			{
				retVal = false;
			}
			return retVal;
		}


		protected bool IsValidREDUNDANT_ETHERNET_PORT_STATIC_IP(string redundant_ethernet_port_static_ip)
		{
			bool retVal = true;
			// Null fails, and so does any length over 20. An empty string passes because Min is 0.
			if (redundant_ethernet_port_static_ip == null || redundant_ethernet_port_static_ip.Length < REDUNDANT_ETHERNET_PORT_STATIC_IP_Min || redundant_ethernet_port_static_ip.Length > REDUNDANT_ETHERNET_PORT_STATIC_IP_Max)
			{
				retVal = false;
			}
			return retVal;
		}


		protected bool IsValidREDUNDANT_ETHERNET_PORT_SUBNET_MASK(string redundant_ethernet_port_subnet_mask)
		{
			bool retVal = true;
			// This applies the same length rule as the static IP check: null fails, and 0 to 20
			// characters pass.
			if (redundant_ethernet_port_subnet_mask == null || redundant_ethernet_port_subnet_mask.Length < REDUNDANT_ETHERNET_PORT_SUBNET_MASK_Min || redundant_ethernet_port_subnet_mask.Length > REDUNDANT_ETHERNET_PORT_SUBNET_MASK_Max)
			{
				retVal = false;
			}
			return retVal;
		}


		protected bool IsValidREDUNDANT_ETHERNET_PORT_GATEWAY_IP(string redundant_ethernet_port_gateway_ip)
		{
			bool retVal = true;
			// This applies the same length rule as the static IP check: null fails, and 0 to 20
			// characters pass.
			if (redundant_ethernet_port_gateway_ip == null || redundant_ethernet_port_gateway_ip.Length < REDUNDANT_ETHERNET_PORT_GATEWAY_IP_Min || redundant_ethernet_port_gateway_ip.Length > REDUNDANT_ETHERNET_PORT_GATEWAY_IP_Max)
			{
				retVal = false;
			}
			return retVal;
		}


		protected bool IsValidID(uint id)
		{
			bool retVal = true;
			// This uses the same rule as the flag validator: the value must be in range and on a
			// step from ID_Min, or exactly ID_Max.
			if (id < ID_Min || id > ID_Max)
			{
				retVal = false;
			}
			else if (((id - ID_Min) % ID_Increment != 0) && id != ID_Max)
			{
				retVal = false;
			}
			return retVal;
		}


		// public event
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		// protected event handlers
	
		protected void OnPropertyChanged(string name)
		{
			// With no subscribers, the event is null and nothing is raised.
			if (PropertyChanged!= null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs(name));
				}
		}

	}
}
