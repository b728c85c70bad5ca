using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace DorbeMex
{
	/// <summary>
	/// Version-1 box settings block 6: ETHERNET_PORT_DHCP_ENABLE, ETHERNET_PORT_STATIC_IP,
	/// ETHERNET_PORT_SUBNET_MASK, ETHERNET_PORT_GATEWAY_IP, ETHERNET_PORT_DNS_IP,
	/// ETHERNET_PORT_ALT_DNS_IP, ETHERNET_PORT_DOMAIN_NAME and an ID, each checked by its setter
	/// against the Constants.cs limits, and converted to and from a binary payload and EPA config
	/// lines.
	/// </summary>
	public class CBoxDevETHERNET_PORT : IBoxDevETHERNET_PORT, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SBoxDevETHERNET_PORT
		{
			public byte ETHERNET_PORT_DHCP_ENABLE;
			public string ETHERNET_PORT_STATIC_IP;
			public string ETHERNET_PORT_SUBNET_MASK;
			public string ETHERNET_PORT_GATEWAY_IP;
			public string ETHERNET_PORT_DNS_IP;
			public string ETHERNET_PORT_ALT_DNS_IP;
			public string ETHERNET_PORT_DOMAIN_NAME;
			public UInt32 ID;
		}

		private SBoxDevETHERNET_PORT _BoxDevETHERNET_PORT;

		public CBoxDevETHERNET_PORT()
		{
			_BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP = string.Empty;
			_BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK = string.Empty;
			_BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP = string.Empty;
			_BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP = string.Empty;
			_BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP = string.Empty;
			_BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME = string.Empty;
			SetDefaultValues();
		}

		public byte ETHERNET_PORT_DHCP_ENABLE
		{
			get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE; }
			set
			{
				if (IsValidETHERNET_PORT_DHCP_ENABLE(value))
				{
					_BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE = value;
					OnPropertyChanged("ETHERNET_PORT_DHCP_ENABLE");
				}
			}
		}

		public string ETHERNET_PORT_STATIC_IP
		{
			get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP; }
			set
			{
				if (IsValidETHERNET_PORT_STATIC_IP(value))
				{
					_BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP = value;
					OnPropertyChanged("ETHERNET_PORT_STATIC_IP");
				}
			}
		}

		public string ETHERNET_PORT_SUBNET_MASK
		{
			get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK; }
			set
			{
				if (IsValidETHERNET_PORT_SUBNET_MASK(value))
				{
					_BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK = value;
					OnPropertyChanged("ETHERNET_PORT_SUBNET_MASK");
				}
			}
		}

		public string ETHERNET_PORT_GATEWAY_IP
		{
			get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP; }
			set
			{
				if (IsValidETHERNET_PORT_GATEWAY_IP(value))
				{
					_BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP = value;
					OnPropertyChanged("ETHERNET_PORT_GATEWAY_IP");
				}
			}
		}

		public string ETHERNET_PORT_DNS_IP
		{
			get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP; }
			set
			{
				if (IsValidETHERNET_PORT_DNS_IP(value))
				{
					_BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP = value;
					OnPropertyChanged("ETHERNET_PORT_DNS_IP");
				}
			}
		}

		public string ETHERNET_PORT_ALT_DNS_IP
		{
			get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP; }
			set
			{
				if (IsValidETHERNET_PORT_ALT_DNS_IP(value))
				{
					_BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP = value;
					OnPropertyChanged("ETHERNET_PORT_ALT_DNS_IP");
				}
			}
		}

		public string ETHERNET_PORT_DOMAIN_NAME
		{
			get { return _BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME; }
			set
			{
				if (IsValidETHERNET_PORT_DOMAIN_NAME(value))
				{
					_BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME = value;
					OnPropertyChanged("ETHERNET_PORT_DOMAIN_NAME");
				}
			}
		}

		public UInt32 ID
		{
			get { return _BoxDevETHERNET_PORT.ID; }
			set
			{
				if (IsValidID(value))
				{
					_BoxDevETHERNET_PORT.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			ETHERNET_PORT_DHCP_ENABLE = 1;
			ETHERNET_PORT_STATIC_IP = "";
			ETHERNET_PORT_SUBNET_MASK = "";
			ETHERNET_PORT_GATEWAY_IP = "";
			ETHERNET_PORT_DNS_IP = "";
			ETHERNET_PORT_ALT_DNS_IP = "";
			ETHERNET_PORT_DOMAIN_NAME = "";
			ID = 0;
		}

		public void SetValues(CBoxDevETHERNET_PORT boxdevethernet_port)
		{
			ETHERNET_PORT_DHCP_ENABLE = boxdevethernet_port.ETHERNET_PORT_DHCP_ENABLE;
			ETHERNET_PORT_STATIC_IP = boxdevethernet_port.ETHERNET_PORT_STATIC_IP;
			ETHERNET_PORT_SUBNET_MASK = boxdevethernet_port.ETHERNET_PORT_SUBNET_MASK;
			ETHERNET_PORT_GATEWAY_IP = boxdevethernet_port.ETHERNET_PORT_GATEWAY_IP;
			ETHERNET_PORT_DNS_IP = boxdevethernet_port.ETHERNET_PORT_DNS_IP;
			ETHERNET_PORT_ALT_DNS_IP = boxdevethernet_port.ETHERNET_PORT_ALT_DNS_IP;
			ETHERNET_PORT_DOMAIN_NAME = boxdevethernet_port.ETHERNET_PORT_DOMAIN_NAME;
			ID = boxdevethernet_port.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CBoxDevETHERNET_PORT)
				&& (_BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE)
				&& (_BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP)
				&& (_BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK)
				&& (_BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP)
				&& (_BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP)
				&& (_BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP)
				&& (_BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME)
				&& (_BoxDevETHERNET_PORT.ID == ((CBoxDevETHERNET_PORT)other)._BoxDevETHERNET_PORT.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidETHERNET_PORT_DHCP_ENABLE(_BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE)
				&& IsValidETHERNET_PORT_STATIC_IP(_BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP)
				&& IsValidETHERNET_PORT_SUBNET_MASK(_BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK)
				&& IsValidETHERNET_PORT_GATEWAY_IP(_BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP)
				&& IsValidETHERNET_PORT_DNS_IP(_BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP)
				&& IsValidETHERNET_PORT_ALT_DNS_IP(_BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP)
				&& IsValidETHERNET_PORT_DOMAIN_NAME(_BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME)
				&& IsValidID(_BoxDevETHERNET_PORT.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 138 is Constants.EDataType.BoxDevETHERNET_PORT; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevETHERNET_PORT, 1);
			try
			{
				C1Packet.SPayload ethernet_port_static_ip = C1Packet.CreateStringPayload(_BoxDevETHERNET_PORT.ETHERNET_PORT_STATIC_IP, 0);
				C1Packet.SPayload ethernet_port_subnet_mask = C1Packet.CreateStringPayload(_BoxDevETHERNET_PORT.ETHERNET_PORT_SUBNET_MASK, 0);
				C1Packet.SPayload ethernet_port_gateway_ip = C1Packet.CreateStringPayload(_BoxDevETHERNET_PORT.ETHERNET_PORT_GATEWAY_IP, 0);
				C1Packet.SPayload ethernet_port_dns_ip = C1Packet.CreateStringPayload(_BoxDevETHERNET_PORT.ETHERNET_PORT_DNS_IP, 0);
				C1Packet.SPayload ethernet_port_alt_dns_ip = C1Packet.CreateStringPayload(_BoxDevETHERNET_PORT.ETHERNET_PORT_ALT_DNS_IP, 0);
				C1Packet.SPayload ethernet_port_domain_name = C1Packet.CreateStringPayload(_BoxDevETHERNET_PORT.ETHERNET_PORT_DOMAIN_NAME, 0);
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 1 + ethernet_port_static_ip.Header.PayloadLength + ethernet_port_subnet_mask.Header.PayloadLength + ethernet_port_gateway_ip.Header.PayloadLength + ethernet_port_dns_ip.Header.PayloadLength + ethernet_port_alt_dns_ip.Header.PayloadLength + ethernet_port_domain_name.Header.PayloadLength + 4;
				payload.Payload = new byte[payloadLength];
				payload.Payload[payloadOffSet++] = _BoxDevETHERNET_PORT.ETHERNET_PORT_DHCP_ENABLE;
				C1Packet.PayloadToByteArray(ethernet_port_static_ip).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += ethernet_port_static_ip.Header.PayloadLength;
				C1Packet.PayloadToByteArray(ethernet_port_subnet_mask).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += ethernet_port_subnet_mask.Header.PayloadLength;
				C1Packet.PayloadToByteArray(ethernet_port_gateway_ip).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += ethernet_port_gateway_ip.Header.PayloadLength;
				C1Packet.PayloadToByteArray(ethernet_port_dns_ip).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += ethernet_port_dns_ip.Header.PayloadLength;
				C1Packet.PayloadToByteArray(ethernet_port_alt_dns_ip).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += ethernet_port_alt_dns_ip.Header.PayloadLength;
				C1Packet.PayloadToByteArray(ethernet_port_domain_name).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += ethernet_port_domain_name.Header.PayloadLength;
				BitConverter.GetBytes(_BoxDevETHERNET_PORT.ID).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				rValue = false;
			}
			return rValue;
		}

		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool rValue = true;
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevETHERNET_PORT)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					ETHERNET_PORT_DHCP_ENABLE = payload.Payload[payloadOffSet++];
					C1Packet.SPayload ethernet_port_static_ip = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					ETHERNET_PORT_STATIC_IP = Encoding.UTF8.GetString(ethernet_port_static_ip.Payload);
					C1Packet.SPayload ethernet_port_subnet_mask = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					ETHERNET_PORT_SUBNET_MASK = Encoding.UTF8.GetString(ethernet_port_subnet_mask.Payload);
					C1Packet.SPayload ethernet_port_gateway_ip = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					ETHERNET_PORT_GATEWAY_IP = Encoding.UTF8.GetString(ethernet_port_gateway_ip.Payload);
					C1Packet.SPayload ethernet_port_dns_ip = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					ETHERNET_PORT_DNS_IP = Encoding.UTF8.GetString(ethernet_port_dns_ip.Payload);
					C1Packet.SPayload ethernet_port_alt_dns_ip = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					ETHERNET_PORT_ALT_DNS_IP = Encoding.UTF8.GetString(ethernet_port_alt_dns_ip.Payload);
					C1Packet.SPayload ethernet_port_domain_name = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					ETHERNET_PORT_DOMAIN_NAME = Encoding.UTF8.GetString(ethernet_port_domain_name.Payload);
					// A copy keeps its own ID; the offset still moves past it.
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)payloadOffSet);
					}
					payloadOffSet += 4;
				}
				catch
				{
					rValue = false;
				}
			}
			else
			{
				rValue = false;
			}
			return rValue;
		}

		public virtual void GetEPAConfigString(ref string configString)
		{
			string configBeginning = string.Format("{0},{1},", Constants.BoxDevETHERNET_PORT_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber, Constants.ETHERNET_PORT_DHCP_ENABLE_ParameterNumber, ETHERNET_PORT_DHCP_ENABLE);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber, Constants.ETHERNET_PORT_STATIC_IP_ParameterNumber, ETHERNET_PORT_STATIC_IP);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber, Constants.ETHERNET_PORT_SUBNET_MASK_ParameterNumber, ETHERNET_PORT_SUBNET_MASK);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber, Constants.ETHERNET_PORT_GATEWAY_IP_ParameterNumber, ETHERNET_PORT_GATEWAY_IP);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber, Constants.ETHERNET_PORT_DNS_IP_ParameterNumber, ETHERNET_PORT_DNS_IP);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber, Constants.ETHERNET_PORT_ALT_DNS_IP_ParameterNumber, ETHERNET_PORT_ALT_DNS_IP);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevETHERNET_PORT_BlockNumber, Constants.ETHERNET_PORT_DOMAIN_NAME_ParameterNumber, ETHERNET_PORT_DOMAIN_NAME);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.BoxDevETHERNET_PORT_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			// Any other sub-block or parameter number leaves macrostring as it was.
			if (subBlockNumber == 6)
				switch (parameterNumber)
				{
				case 1:
					macrostring = string.Format("{0},{1}", prefix, ETHERNET_PORT_DHCP_ENABLE);
					break;
				case 2:
					macrostring = string.Format("{0},{1}", prefix, ETHERNET_PORT_STATIC_IP);
					break;
				case 3:
					macrostring = string.Format("{0},{1}", prefix, ETHERNET_PORT_SUBNET_MASK);
					break;
				case 4:
					macrostring = string.Format("{0},{1}", prefix, ETHERNET_PORT_GATEWAY_IP);
					break;
				case 5:
					macrostring = string.Format("{0},{1}", prefix, ETHERNET_PORT_DNS_IP);
					break;
				case 6:
					macrostring = string.Format("{0},{1}", prefix, ETHERNET_PORT_ALT_DNS_IP);
					break;
				case 7:
					macrostring = string.Format("{0},{1}", prefix, ETHERNET_PORT_DOMAIN_NAME);
					break;
				}
		}

		protected bool IsValidETHERNET_PORT_DHCP_ENABLE(byte ethernet_port_dhcp_enable)
		{
			bool rValue = true;
			if (ethernet_port_dhcp_enable < 0 || ethernet_port_dhcp_enable > 1)
			{
				rValue = false;
			}
			else if ((ethernet_port_dhcp_enable - 0) % 1 != 0 && ethernet_port_dhcp_enable != 1)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidETHERNET_PORT_STATIC_IP(string ethernet_port_static_ip)
		{
			bool rValue = true;
			if (ethernet_port_static_ip == null)
			{
				rValue = false;
			}
			else if (ethernet_port_static_ip.Length < 0 || ethernet_port_static_ip.Length > 20)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidETHERNET_PORT_SUBNET_MASK(string ethernet_port_subnet_mask)
		{
			bool rValue = true;
			if (ethernet_port_subnet_mask == null)
			{
				rValue = false;
			}
			else if (ethernet_port_subnet_mask.Length < 0 || ethernet_port_subnet_mask.Length > 20)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidETHERNET_PORT_GATEWAY_IP(string ethernet_port_gateway_ip)
		{
			bool rValue = true;
			if (ethernet_port_gateway_ip == null)
			{
				rValue = false;
			}
			else if (ethernet_port_gateway_ip.Length < 0 || ethernet_port_gateway_ip.Length > 20)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidETHERNET_PORT_DNS_IP(string ethernet_port_dns_ip)
		{
			bool rValue = true;
			if (ethernet_port_dns_ip == null)
			{
				rValue = false;
			}
			else if (ethernet_port_dns_ip.Length < 0 || ethernet_port_dns_ip.Length > 20)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidETHERNET_PORT_ALT_DNS_IP(string ethernet_port_alt_dns_ip)
		{
			bool rValue = true;
			if (ethernet_port_alt_dns_ip == null)
			{
				rValue = false;
			}
			else if (ethernet_port_alt_dns_ip.Length < 0 || ethernet_port_alt_dns_ip.Length > 20)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidETHERNET_PORT_DOMAIN_NAME(string ethernet_port_domain_name)
		{
			bool rValue = true;
			if (ethernet_port_domain_name == null)
			{
				rValue = false;
			}
			else if (ethernet_port_domain_name.Length < 0 || ethernet_port_domain_name.Length > 50)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidID(UInt32 id)
		{
			bool rValue = true;
			if (id < 0 || id > 4294967040)
			{
				rValue = false;
			}
			else if ((id - 0) % 1 != 0 && id != 4294967040)
			{
				rValue = false;
			}
			return rValue;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
