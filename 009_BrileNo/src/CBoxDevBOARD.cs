using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Version-1 box settings block 2: BOARD_IP_ADDRESS, BOARD_MODEL_TYPE, BOARD_SERIAL_NUMBER,
	/// BOARD_MAC_ADDRESS, BOARD_DID_NUMBER, BOARD_DEVICE_NAME, BOARD_EXP_CARD_TYPE and an ID, each
	/// checked by its setter against the Constants.cs limits, and converted to and from a binary
	/// payload and EPA config lines.
	/// </summary>
	public class CBoxDevBOARD : IBoxDevBOARD, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SBoxDevBOARD
		{
			public string BOARD_IP_ADDRESS;
			public string BOARD_MODEL_TYPE;
			public string BOARD_SERIAL_NUMBER;
			public string BOARD_MAC_ADDRESS;
			public byte BOARD_DID_NUMBER;
			public string BOARD_DEVICE_NAME;
			public UInt16 BOARD_EXP_CARD_TYPE;
			public UInt32 ID;
		}

		private SBoxDevBOARD _BoxDevBOARD;

		public CBoxDevBOARD()
		{
			_BoxDevBOARD.BOARD_IP_ADDRESS = string.Empty;
			_BoxDevBOARD.BOARD_MODEL_TYPE = string.Empty;
			_BoxDevBOARD.BOARD_SERIAL_NUMBER = string.Empty;
			_BoxDevBOARD.BOARD_MAC_ADDRESS = string.Empty;
			_BoxDevBOARD.BOARD_DEVICE_NAME = string.Empty;
			SetDefaultValues();
		}

		public string BOARD_IP_ADDRESS
		{
			get { return _BoxDevBOARD.BOARD_IP_ADDRESS; }
			set
			{
				if (IsValidBOARD_IP_ADDRESS(value))
				{
					_BoxDevBOARD.BOARD_IP_ADDRESS = value;
					OnPropertyChanged("BOARD_IP_ADDRESS");
				}
			}
		}

		public string BOARD_MODEL_TYPE
		{
			get { return _BoxDevBOARD.BOARD_MODEL_TYPE; }
			set
			{
				if (IsValidBOARD_MODEL_TYPE(value))
				{
					_BoxDevBOARD.BOARD_MODEL_TYPE = value;
					OnPropertyChanged("BOARD_MODEL_TYPE");
				}
			}
		}

		public string BOARD_SERIAL_NUMBER
		{
			get { return _BoxDevBOARD.BOARD_SERIAL_NUMBER; }
			set
			{
				if (IsValidBOARD_SERIAL_NUMBER(value))
				{
					_BoxDevBOARD.BOARD_SERIAL_NUMBER = value;
					OnPropertyChanged("BOARD_SERIAL_NUMBER");
				}
			}
		}

		public string BOARD_MAC_ADDRESS
		{
			get { return _BoxDevBOARD.BOARD_MAC_ADDRESS; }
			set
			{
				if (IsValidBOARD_MAC_ADDRESS(value))
				{
					_BoxDevBOARD.BOARD_MAC_ADDRESS = value;
					OnPropertyChanged("BOARD_MAC_ADDRESS");
				}
			}
		}

		public byte BOARD_DID_NUMBER
		{
			get { return _BoxDevBOARD.BOARD_DID_NUMBER; }
			set
			{
				if (IsValidBOARD_DID_NUMBER(value))
				{
					_BoxDevBOARD.BOARD_DID_NUMBER = value;
					OnPropertyChanged("BOARD_DID_NUMBER");
				}
			}
		}

		public string BOARD_DEVICE_NAME
		{
			get { return _BoxDevBOARD.BOARD_DEVICE_NAME; }
			set
			{
				if (IsValidBOARD_DEVICE_NAME(value))
				{
					_BoxDevBOARD.BOARD_DEVICE_NAME = value;
					OnPropertyChanged("BOARD_DEVICE_NAME");
				}
			}
		}

		public UInt16 BOARD_EXP_CARD_TYPE
		{
			get { return _BoxDevBOARD.BOARD_EXP_CARD_TYPE; }
			set
			{
				if (IsValidBOARD_EXP_CARD_TYPE(value))
				{
					_BoxDevBOARD.BOARD_EXP_CARD_TYPE = value;
					OnPropertyChanged("BOARD_EXP_CARD_TYPE");
				}
			}
		}

		public UInt32 ID
		{
			get { return _BoxDevBOARD.ID; }
			set
			{
				if (IsValidID(value))
				{
					_BoxDevBOARD.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			BOARD_IP_ADDRESS = "";
			BOARD_MODEL_TYPE = "";
			BOARD_SERIAL_NUMBER = "";
			BOARD_MAC_ADDRESS = "";
			BOARD_DID_NUMBER = 0;
			BOARD_DEVICE_NAME = "";
			BOARD_EXP_CARD_TYPE = 0;
			ID = 0;
		}

		public void SetValues(CBoxDevBOARD boxdevboard)
		{
			BOARD_IP_ADDRESS = boxdevboard.BOARD_IP_ADDRESS;
			BOARD_MODEL_TYPE = boxdevboard.BOARD_MODEL_TYPE;
			BOARD_SERIAL_NUMBER = boxdevboard.BOARD_SERIAL_NUMBER;
			BOARD_MAC_ADDRESS = boxdevboard.BOARD_MAC_ADDRESS;
			BOARD_DID_NUMBER = boxdevboard.BOARD_DID_NUMBER;
			BOARD_DEVICE_NAME = boxdevboard.BOARD_DEVICE_NAME;
			BOARD_EXP_CARD_TYPE = boxdevboard.BOARD_EXP_CARD_TYPE;
			ID = boxdevboard.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CBoxDevBOARD)
				&& (_BoxDevBOARD.BOARD_IP_ADDRESS == ((CBoxDevBOARD)other)._BoxDevBOARD.BOARD_IP_ADDRESS)
				&& (_BoxDevBOARD.BOARD_MODEL_TYPE == ((CBoxDevBOARD)other)._BoxDevBOARD.BOARD_MODEL_TYPE)
				&& (_BoxDevBOARD.BOARD_SERIAL_NUMBER == ((CBoxDevBOARD)other)._BoxDevBOARD.BOARD_SERIAL_NUMBER)
				&& (_BoxDevBOARD.BOARD_MAC_ADDRESS == ((CBoxDevBOARD)other)._BoxDevBOARD.BOARD_MAC_ADDRESS)
				&& (_BoxDevBOARD.BOARD_DID_NUMBER == ((CBoxDevBOARD)other)._BoxDevBOARD.BOARD_DID_NUMBER)
				&& (_BoxDevBOARD.BOARD_DEVICE_NAME == ((CBoxDevBOARD)other)._BoxDevBOARD.BOARD_DEVICE_NAME)
				&& (_BoxDevBOARD.BOARD_EXP_CARD_TYPE == ((CBoxDevBOARD)other)._BoxDevBOARD.BOARD_EXP_CARD_TYPE)
				&& (_BoxDevBOARD.ID == ((CBoxDevBOARD)other)._BoxDevBOARD.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidBOARD_IP_ADDRESS(_BoxDevBOARD.BOARD_IP_ADDRESS)
				&& IsValidBOARD_MODEL_TYPE(_BoxDevBOARD.BOARD_MODEL_TYPE)
				&& IsValidBOARD_SERIAL_NUMBER(_BoxDevBOARD.BOARD_SERIAL_NUMBER)
				&& IsValidBOARD_MAC_ADDRESS(_BoxDevBOARD.BOARD_MAC_ADDRESS)
				&& IsValidBOARD_DID_NUMBER(_BoxDevBOARD.BOARD_DID_NUMBER)
				&& IsValidBOARD_DEVICE_NAME(_BoxDevBOARD.BOARD_DEVICE_NAME)
				&& IsValidBOARD_EXP_CARD_TYPE(_BoxDevBOARD.BOARD_EXP_CARD_TYPE)
				&& IsValidID(_BoxDevBOARD.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 134 is Constants.EDataType.BoxDevBOARD; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevBOARD, 2);
			try
			{
				C1Packet.SPayload board_ip_address = C1Packet.CreateStringPayload(_BoxDevBOARD.BOARD_IP_ADDRESS, 0);
				C1Packet.SPayload board_model_type = C1Packet.CreateStringPayload(_BoxDevBOARD.BOARD_MODEL_TYPE, 0);
				C1Packet.SPayload board_serial_number = C1Packet.CreateStringPayload(_BoxDevBOARD.BOARD_SERIAL_NUMBER, 0);
				C1Packet.SPayload board_mac_address = C1Packet.CreateStringPayload(_BoxDevBOARD.BOARD_MAC_ADDRESS, 0);
				C1Packet.SPayload board_device_name = C1Packet.CreateStringPayload(_BoxDevBOARD.BOARD_DEVICE_NAME, 0);
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = board_ip_address.Header.PayloadLength + board_model_type.Header.PayloadLength + board_serial_number.Header.PayloadLength + board_mac_address.Header.PayloadLength + 1 + board_device_name.Header.PayloadLength + 2 + 4;
				payload.Payload = new byte[payloadLength];
				C1Packet.PayloadToByteArray(board_ip_address).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += board_ip_address.Header.PayloadLength;
				C1Packet.PayloadToByteArray(board_model_type).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += board_model_type.Header.PayloadLength;
				C1Packet.PayloadToByteArray(board_serial_number).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += board_serial_number.Header.PayloadLength;
				C1Packet.PayloadToByteArray(board_mac_address).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += board_mac_address.Header.PayloadLength;
				payload.Payload[payloadOffSet++] = _BoxDevBOARD.BOARD_DID_NUMBER;
				C1Packet.PayloadToByteArray(board_device_name).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += board_device_name.Header.PayloadLength;
				BitConverter.GetBytes(_BoxDevBOARD.BOARD_EXP_CARD_TYPE).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 2;
				BitConverter.GetBytes(_BoxDevBOARD.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevBOARD)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					C1Packet.SPayload board_ip_address = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					BOARD_IP_ADDRESS = Encoding.UTF8.GetString(board_ip_address.Payload);
					C1Packet.SPayload board_model_type = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					BOARD_MODEL_TYPE = Encoding.UTF8.GetString(board_model_type.Payload);
					C1Packet.SPayload board_serial_number = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					BOARD_SERIAL_NUMBER = Encoding.UTF8.GetString(board_serial_number.Payload);
					C1Packet.SPayload board_mac_address = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					BOARD_MAC_ADDRESS = Encoding.UTF8.GetString(board_mac_address.Payload);
					BOARD_DID_NUMBER = payload.Payload[payloadOffSet++];
					C1Packet.SPayload board_device_name = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					BOARD_DEVICE_NAME = Encoding.UTF8.GetString(board_device_name.Payload);
					BOARD_EXP_CARD_TYPE = BitConverter.ToUInt16(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 2;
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
			string configBeginning = string.Format("{0},{1},", Constants.BoxDevBOARD_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevBOARD_BlockNumber, Constants.BOARD_IP_ADDRESS_ParameterNumber, BOARD_IP_ADDRESS);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevBOARD_BlockNumber, Constants.BOARD_MODEL_TYPE_ParameterNumber, BOARD_MODEL_TYPE);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevBOARD_BlockNumber, Constants.BOARD_SERIAL_NUMBER_ParameterNumber, BOARD_SERIAL_NUMBER);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevBOARD_BlockNumber, Constants.BOARD_MAC_ADDRESS_ParameterNumber, BOARD_MAC_ADDRESS);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevBOARD_BlockNumber, Constants.BOARD_DID_NUMBER_ParameterNumber, BOARD_DID_NUMBER);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevBOARD_BlockNumber, Constants.BOARD_DEVICE_NAME_ParameterNumber, BOARD_DEVICE_NAME);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevBOARD_BlockNumber, Constants.BOARD_EXP_CARD_TYPE_ParameterNumber, BOARD_EXP_CARD_TYPE);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.BoxDevBOARD_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			// Any other sub-block or parameter number leaves macrostring as it was.
			if (subBlockNumber == 2)
				switch (parameterNumber)
				{
				case 1:
					macrostring = string.Format("{0},{1}", prefix, BOARD_IP_ADDRESS);
					break;
				case 2:
					macrostring = string.Format("{0},{1}", prefix, BOARD_MODEL_TYPE);
					break;
				case 3:
					macrostring = string.Format("{0},{1}", prefix, BOARD_SERIAL_NUMBER);
					break;
				case 4:
					macrostring = string.Format("{0},{1}", prefix, BOARD_MAC_ADDRESS);
					break;
				case 5:
					macrostring = string.Format("{0},{1}", prefix, BOARD_DID_NUMBER);
					break;
				case 6:
					macrostring = string.Format("{0},{1}", prefix, BOARD_DEVICE_NAME);
					break;
				case 7:
					macrostring = string.Format("{0},{1}", prefix, BOARD_EXP_CARD_TYPE);
					break;
				}
		}

		protected bool IsValidBOARD_IP_ADDRESS(string board_ip_address)
		{
			bool rValue = true;
			if (board_ip_address == null)
			{
				rValue = false;
			}
			else if (board_ip_address.Length < 0 || board_ip_address.Length > 20)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidBOARD_MODEL_TYPE(string board_model_type)
		{
			bool rValue = true;
			if (board_model_type == null)
			{
				rValue = false;
			}
			else if (board_model_type.Length < 0 || board_model_type.Length > 20)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidBOARD_SERIAL_NUMBER(string board_serial_number)
		{
			bool rValue = true;
			if (board_serial_number == null)
			{
				rValue = false;
			}
			else if (board_serial_number.Length < 0 || board_serial_number.Length > 20)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidBOARD_MAC_ADDRESS(string board_mac_address)
		{
			bool rValue = true;
			if (board_mac_address == null)
			{
				rValue = false;
			}
			else if (board_mac_address.Length < 0 || board_mac_address.Length > 20)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidBOARD_DID_NUMBER(byte board_did_number)
		{
			bool rValue = true;
			if (board_did_number < 0 || board_did_number > 15)
			{
				rValue = false;
			}
			else if ((board_did_number - 0) % 1 != 0 && board_did_number != 15)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidBOARD_DEVICE_NAME(string board_device_name)
		{
			bool rValue = true;
			if (board_device_name == null)
			{
				rValue = false;
			}
			else if (board_device_name.Length < 0 || board_device_name.Length > 100)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidBOARD_EXP_CARD_TYPE(UInt16 board_exp_card_type)
		{
			bool rValue = true;
			if (board_exp_card_type < 0 || board_exp_card_type > 999)
			{
				rValue = false;
			}
			else if ((board_exp_card_type - 0) % 1 != 0 && board_exp_card_type != 999)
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
