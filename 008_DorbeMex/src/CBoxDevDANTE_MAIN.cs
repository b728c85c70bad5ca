using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace DorbeMex
{
	/// <summary>
	/// Version-1 box settings block 11: DANTE_MAIN_MAC_ADDRESS1, DANTE_MAIN_MAC_ADDRESS2,
	/// DANTE_MAIN_IP_ADDRESS1, DANTE_MAIN_IP_ADDRESS2 and an ID, each checked by its setter against
	/// the Constants.cs limits, and converted to and from a binary payload and EPA config lines.
	/// </summary>
	public class CBoxDevDANTE_MAIN : IBoxDevDANTE_MAIN, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SBoxDevDANTE_MAIN
		{
			public string DANTE_MAIN_MAC_ADDRESS1;
			public string DANTE_MAIN_MAC_ADDRESS2;
			public string DANTE_MAIN_IP_ADDRESS1;
			public string DANTE_MAIN_IP_ADDRESS2;
			public UInt32 ID;
		}

		private SBoxDevDANTE_MAIN _BoxDevDANTE_MAIN;

		public CBoxDevDANTE_MAIN()
		{
			_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1 = string.Empty;
			_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2 = string.Empty;
			_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1 = string.Empty;
			_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2 = string.Empty;
			SetDefaultValues();
		}

		public string DANTE_MAIN_MAC_ADDRESS1
		{
			get { return _BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1; }
			set
			{
				if (IsValidDANTE_MAIN_MAC_ADDRESS1(value))
				{
					_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1 = value;
					OnPropertyChanged("DANTE_MAIN_MAC_ADDRESS1");
				}
			}
		}

		public string DANTE_MAIN_MAC_ADDRESS2
		{
			get { return _BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2; }
			set
			{
				if (IsValidDANTE_MAIN_MAC_ADDRESS2(value))
				{
					_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2 = value;
					OnPropertyChanged("DANTE_MAIN_MAC_ADDRESS2");
				}
			}
		}

		public string DANTE_MAIN_IP_ADDRESS1
		{
			get { return _BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1; }
			set
			{
				if (IsValidDANTE_MAIN_IP_ADDRESS1(value))
				{
					_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1 = value;
					OnPropertyChanged("DANTE_MAIN_IP_ADDRESS1");
				}
			}
		}

		public string DANTE_MAIN_IP_ADDRESS2
		{
			get { return _BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2; }
			set
			{
				if (IsValidDANTE_MAIN_IP_ADDRESS2(value))
				{
					_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2 = value;
					OnPropertyChanged("DANTE_MAIN_IP_ADDRESS2");
				}
			}
		}

		public UInt32 ID
		{
			get { return _BoxDevDANTE_MAIN.ID; }
			set
			{
				if (IsValidID(value))
				{
					_BoxDevDANTE_MAIN.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			DANTE_MAIN_MAC_ADDRESS1 = "";
			DANTE_MAIN_MAC_ADDRESS2 = "";
			DANTE_MAIN_IP_ADDRESS1 = "";
			DANTE_MAIN_IP_ADDRESS2 = "";
			ID = 0;
		}

		public void SetValues(CBoxDevDANTE_MAIN boxdevdante_main)
		{
			DANTE_MAIN_MAC_ADDRESS1 = boxdevdante_main.DANTE_MAIN_MAC_ADDRESS1;
			DANTE_MAIN_MAC_ADDRESS2 = boxdevdante_main.DANTE_MAIN_MAC_ADDRESS2;
			DANTE_MAIN_IP_ADDRESS1 = boxdevdante_main.DANTE_MAIN_IP_ADDRESS1;
			DANTE_MAIN_IP_ADDRESS2 = boxdevdante_main.DANTE_MAIN_IP_ADDRESS2;
			ID = boxdevdante_main.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CBoxDevDANTE_MAIN)
				&& (_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1 == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1)
				&& (_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2 == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2)
				&& (_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1 == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1)
				&& (_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2 == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2)
				&& (_BoxDevDANTE_MAIN.ID == ((CBoxDevDANTE_MAIN)other)._BoxDevDANTE_MAIN.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidDANTE_MAIN_MAC_ADDRESS1(_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1)
				&& IsValidDANTE_MAIN_MAC_ADDRESS2(_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2)
				&& IsValidDANTE_MAIN_IP_ADDRESS1(_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1)
				&& IsValidDANTE_MAIN_IP_ADDRESS2(_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2)
				&& IsValidID(_BoxDevDANTE_MAIN.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 143 is Constants.EDataType.BoxDevDANTE_MAIN; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevDANTE_MAIN, 1);
			try
			{
				C1Packet.SPayload dante_main_mac_address1 = C1Packet.CreateStringPayload(_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS1, 0);
				C1Packet.SPayload dante_main_mac_address2 = C1Packet.CreateStringPayload(_BoxDevDANTE_MAIN.DANTE_MAIN_MAC_ADDRESS2, 0);
				C1Packet.SPayload dante_main_ip_address1 = C1Packet.CreateStringPayload(_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS1, 0);
				C1Packet.SPayload dante_main_ip_address2 = C1Packet.CreateStringPayload(_BoxDevDANTE_MAIN.DANTE_MAIN_IP_ADDRESS2, 0);
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = dante_main_mac_address1.Header.PayloadLength + dante_main_mac_address2.Header.PayloadLength + dante_main_ip_address1.Header.PayloadLength + dante_main_ip_address2.Header.PayloadLength + 4;
				payload.Payload = new byte[payloadLength];
				C1Packet.PayloadToByteArray(dante_main_mac_address1).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += dante_main_mac_address1.Header.PayloadLength;
				C1Packet.PayloadToByteArray(dante_main_mac_address2).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += dante_main_mac_address2.Header.PayloadLength;
				C1Packet.PayloadToByteArray(dante_main_ip_address1).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += dante_main_ip_address1.Header.PayloadLength;
				C1Packet.PayloadToByteArray(dante_main_ip_address2).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += dante_main_ip_address2.Header.PayloadLength;
				BitConverter.GetBytes(_BoxDevDANTE_MAIN.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevDANTE_MAIN)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					C1Packet.SPayload dante_main_mac_address1 = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					DANTE_MAIN_MAC_ADDRESS1 = Encoding.UTF8.GetString(dante_main_mac_address1.Payload);
					C1Packet.SPayload dante_main_mac_address2 = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					DANTE_MAIN_MAC_ADDRESS2 = Encoding.UTF8.GetString(dante_main_mac_address2.Payload);
					C1Packet.SPayload dante_main_ip_address1 = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					DANTE_MAIN_IP_ADDRESS1 = Encoding.UTF8.GetString(dante_main_ip_address1.Payload);
					C1Packet.SPayload dante_main_ip_address2 = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					DANTE_MAIN_IP_ADDRESS2 = Encoding.UTF8.GetString(dante_main_ip_address2.Payload);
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
			string configBeginning = string.Format("{0},{1},", Constants.BoxDevDANTE_MAIN_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_MAIN_BlockNumber, Constants.DANTE_MAIN_MAC_ADDRESS1_ParameterNumber, DANTE_MAIN_MAC_ADDRESS1);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_MAIN_BlockNumber, Constants.DANTE_MAIN_MAC_ADDRESS2_ParameterNumber, DANTE_MAIN_MAC_ADDRESS2);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_MAIN_BlockNumber, Constants.DANTE_MAIN_IP_ADDRESS1_ParameterNumber, DANTE_MAIN_IP_ADDRESS1);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevDANTE_MAIN_BlockNumber, Constants.DANTE_MAIN_IP_ADDRESS2_ParameterNumber, DANTE_MAIN_IP_ADDRESS2);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.BoxDevDANTE_MAIN_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			// Any other sub-block or parameter number leaves macrostring as it was.
			if (subBlockNumber == 11)
				switch (parameterNumber)
				{
				case 1:
					macrostring = string.Format("{0},{1}", prefix, DANTE_MAIN_MAC_ADDRESS1);
					break;
				case 2:
					macrostring = string.Format("{0},{1}", prefix, DANTE_MAIN_MAC_ADDRESS2);
					break;
				case 3:
					macrostring = string.Format("{0},{1}", prefix, DANTE_MAIN_IP_ADDRESS1);
					break;
				case 4:
					macrostring = string.Format("{0},{1}", prefix, DANTE_MAIN_IP_ADDRESS2);
					break;
				}
		}

		protected bool IsValidDANTE_MAIN_MAC_ADDRESS1(string dante_main_mac_address1)
		{
			bool rValue = true;
			if (dante_main_mac_address1 == null)
			{
				rValue = false;
			}
			else if (dante_main_mac_address1.Length < 0 || dante_main_mac_address1.Length > 50)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidDANTE_MAIN_MAC_ADDRESS2(string dante_main_mac_address2)
		{
			bool rValue = true;
			if (dante_main_mac_address2 == null)
			{
				rValue = false;
			}
			else if (dante_main_mac_address2.Length < 0 || dante_main_mac_address2.Length > 50)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidDANTE_MAIN_IP_ADDRESS1(string dante_main_ip_address1)
		{
			bool rValue = true;
			if (dante_main_ip_address1 == null)
			{
				rValue = false;
			}
			else if (dante_main_ip_address1.Length < 0 || dante_main_ip_address1.Length > 50)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidDANTE_MAIN_IP_ADDRESS2(string dante_main_ip_address2)
		{
			bool rValue = true;
			if (dante_main_ip_address2 == null)
			{
				rValue = false;
			}
			else if (dante_main_ip_address2.Length < 0 || dante_main_ip_address2.Length > 50)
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
