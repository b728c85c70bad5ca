using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Version-1 box settings block 3: CLOCK_DATE, CLOCK_TIME, CLOCK_ALL, CLOCK_TIME_ZONE,
	/// CLOCK_DAYLIGHT_SAVING, CLOCK_NTP_IP, CLOCK_NTP_NAME and an ID, each checked by its setter
	/// against the Constants.cs limits, and converted to and from a binary payload and EPA config
	/// lines.
	/// </summary>
	public class CBoxDevCLOCK : IBoxDevCLOCK, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SBoxDevCLOCK
		{
			public string CLOCK_DATE;
			public string CLOCK_TIME;
			public string CLOCK_ALL;
			public string CLOCK_TIME_ZONE;
			public byte CLOCK_DAYLIGHT_SAVING;
			public string CLOCK_NTP_IP;
			public string CLOCK_NTP_NAME;
			public UInt32 ID;
		}

		private SBoxDevCLOCK _BoxDevCLOCK;

		public CBoxDevCLOCK()
		{
			_BoxDevCLOCK.CLOCK_DATE = string.Empty;
			_BoxDevCLOCK.CLOCK_TIME = string.Empty;
			_BoxDevCLOCK.CLOCK_ALL = string.Empty;
			_BoxDevCLOCK.CLOCK_TIME_ZONE = string.Empty;
			_BoxDevCLOCK.CLOCK_NTP_IP = string.Empty;
			_BoxDevCLOCK.CLOCK_NTP_NAME = string.Empty;
			SetDefaultValues();
		}

		public string CLOCK_DATE
		{
			get { return _BoxDevCLOCK.CLOCK_DATE; }
			set
			{
				if (IsValidCLOCK_DATE(value))
				{
					_BoxDevCLOCK.CLOCK_DATE = value;
					OnPropertyChanged("CLOCK_DATE");
				}
			}
		}

		public string CLOCK_TIME
		{
			get { return _BoxDevCLOCK.CLOCK_TIME; }
			set
			{
				if (IsValidCLOCK_TIME(value))
				{
					_BoxDevCLOCK.CLOCK_TIME = value;
					OnPropertyChanged("CLOCK_TIME");
				}
			}
		}

		public string CLOCK_ALL
		{
			get { return _BoxDevCLOCK.CLOCK_ALL; }
			set
			{
				if (IsValidCLOCK_ALL(value))
				{
					_BoxDevCLOCK.CLOCK_ALL = value;
					OnPropertyChanged("CLOCK_ALL");
				}
			}
		}

		public string CLOCK_TIME_ZONE
		{
			get { return _BoxDevCLOCK.CLOCK_TIME_ZONE; }
			set
			{
				if (IsValidCLOCK_TIME_ZONE(value))
				{
					_BoxDevCLOCK.CLOCK_TIME_ZONE = value;
					OnPropertyChanged("CLOCK_TIME_ZONE");
				}
			}
		}

		public byte CLOCK_DAYLIGHT_SAVING
		{
			get { return _BoxDevCLOCK.CLOCK_DAYLIGHT_SAVING; }
			set
			{
				if (IsValidCLOCK_DAYLIGHT_SAVING(value))
				{
					_BoxDevCLOCK.CLOCK_DAYLIGHT_SAVING = value;
					OnPropertyChanged("CLOCK_DAYLIGHT_SAVING");
				}
			}
		}

		public string CLOCK_NTP_IP
		{
			get { return _BoxDevCLOCK.CLOCK_NTP_IP; }
			set
			{
				if (IsValidCLOCK_NTP_IP(value))
				{
					_BoxDevCLOCK.CLOCK_NTP_IP = value;
					OnPropertyChanged("CLOCK_NTP_IP");
				}
			}
		}

		public string CLOCK_NTP_NAME
		{
			get { return _BoxDevCLOCK.CLOCK_NTP_NAME; }
			set
			{
				if (IsValidCLOCK_NTP_NAME(value))
				{
					_BoxDevCLOCK.CLOCK_NTP_NAME = value;
					OnPropertyChanged("CLOCK_NTP_NAME");
				}
			}
		}

		public UInt32 ID
		{
			get { return _BoxDevCLOCK.ID; }
			set
			{
				if (IsValidID(value))
				{
					_BoxDevCLOCK.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			CLOCK_DATE = "";
			CLOCK_TIME = "";
			CLOCK_ALL = "";
			CLOCK_TIME_ZONE = "";
			CLOCK_DAYLIGHT_SAVING = 1;
			CLOCK_NTP_IP = "";
			CLOCK_NTP_NAME = "";
			ID = 0;
		}

		public void SetValues(CBoxDevCLOCK boxdevclock)
		{
			CLOCK_DATE = boxdevclock.CLOCK_DATE;
			CLOCK_TIME = boxdevclock.CLOCK_TIME;
			CLOCK_ALL = boxdevclock.CLOCK_ALL;
			CLOCK_TIME_ZONE = boxdevclock.CLOCK_TIME_ZONE;
			CLOCK_DAYLIGHT_SAVING = boxdevclock.CLOCK_DAYLIGHT_SAVING;
			CLOCK_NTP_IP = boxdevclock.CLOCK_NTP_IP;
			CLOCK_NTP_NAME = boxdevclock.CLOCK_NTP_NAME;
			ID = boxdevclock.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CBoxDevCLOCK)
				&& (_BoxDevCLOCK.CLOCK_DATE == ((CBoxDevCLOCK)other)._BoxDevCLOCK.CLOCK_DATE)
				&& (_BoxDevCLOCK.CLOCK_TIME == ((CBoxDevCLOCK)other)._BoxDevCLOCK.CLOCK_TIME)
				&& (_BoxDevCLOCK.CLOCK_ALL == ((CBoxDevCLOCK)other)._BoxDevCLOCK.CLOCK_ALL)
				&& (_BoxDevCLOCK.CLOCK_TIME_ZONE == ((CBoxDevCLOCK)other)._BoxDevCLOCK.CLOCK_TIME_ZONE)
				&& (_BoxDevCLOCK.CLOCK_DAYLIGHT_SAVING == ((CBoxDevCLOCK)other)._BoxDevCLOCK.CLOCK_DAYLIGHT_SAVING)
				&& (_BoxDevCLOCK.CLOCK_NTP_IP == ((CBoxDevCLOCK)other)._BoxDevCLOCK.CLOCK_NTP_IP)
				&& (_BoxDevCLOCK.CLOCK_NTP_NAME == ((CBoxDevCLOCK)other)._BoxDevCLOCK.CLOCK_NTP_NAME)
				&& (_BoxDevCLOCK.ID == ((CBoxDevCLOCK)other)._BoxDevCLOCK.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidCLOCK_DATE(_BoxDevCLOCK.CLOCK_DATE)
				&& IsValidCLOCK_TIME(_BoxDevCLOCK.CLOCK_TIME)
				&& IsValidCLOCK_ALL(_BoxDevCLOCK.CLOCK_ALL)
				&& IsValidCLOCK_TIME_ZONE(_BoxDevCLOCK.CLOCK_TIME_ZONE)
				&& IsValidCLOCK_DAYLIGHT_SAVING(_BoxDevCLOCK.CLOCK_DAYLIGHT_SAVING)
				&& IsValidCLOCK_NTP_IP(_BoxDevCLOCK.CLOCK_NTP_IP)
				&& IsValidCLOCK_NTP_NAME(_BoxDevCLOCK.CLOCK_NTP_NAME)
				&& IsValidID(_BoxDevCLOCK.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 135 is Constants.EDataType.BoxDevCLOCK; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevCLOCK, 2);
			try
			{
				C1Packet.SPayload clock_date = C1Packet.CreateStringPayload(_BoxDevCLOCK.CLOCK_DATE, 0);
				C1Packet.SPayload clock_time = C1Packet.CreateStringPayload(_BoxDevCLOCK.CLOCK_TIME, 0);
				C1Packet.SPayload clock_all = C1Packet.CreateStringPayload(_BoxDevCLOCK.CLOCK_ALL, 0);
				C1Packet.SPayload clock_time_zone = C1Packet.CreateStringPayload(_BoxDevCLOCK.CLOCK_TIME_ZONE, 0);
				C1Packet.SPayload clock_ntp_ip = C1Packet.CreateStringPayload(_BoxDevCLOCK.CLOCK_NTP_IP, 0);
				C1Packet.SPayload clock_ntp_name = C1Packet.CreateStringPayload(_BoxDevCLOCK.CLOCK_NTP_NAME, 0);
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = clock_date.Header.PayloadLength + clock_time.Header.PayloadLength + clock_all.Header.PayloadLength + clock_time_zone.Header.PayloadLength + 1 + clock_ntp_ip.Header.PayloadLength + clock_ntp_name.Header.PayloadLength + 4;
				payload.Payload = new byte[payloadLength];
				C1Packet.PayloadToByteArray(clock_date).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += clock_date.Header.PayloadLength;
				C1Packet.PayloadToByteArray(clock_time).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += clock_time.Header.PayloadLength;
				C1Packet.PayloadToByteArray(clock_all).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += clock_all.Header.PayloadLength;
				C1Packet.PayloadToByteArray(clock_time_zone).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += clock_time_zone.Header.PayloadLength;
				payload.Payload[payloadOffSet++] = _BoxDevCLOCK.CLOCK_DAYLIGHT_SAVING;
				C1Packet.PayloadToByteArray(clock_ntp_ip).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += clock_ntp_ip.Header.PayloadLength;
				C1Packet.PayloadToByteArray(clock_ntp_name).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += clock_ntp_name.Header.PayloadLength;
				BitConverter.GetBytes(_BoxDevCLOCK.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevCLOCK)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					C1Packet.SPayload clock_date = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					CLOCK_DATE = Encoding.UTF8.GetString(clock_date.Payload);
					C1Packet.SPayload clock_time = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					CLOCK_TIME = Encoding.UTF8.GetString(clock_time.Payload);
					C1Packet.SPayload clock_all = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					CLOCK_ALL = Encoding.UTF8.GetString(clock_all.Payload);
					C1Packet.SPayload clock_time_zone = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					CLOCK_TIME_ZONE = Encoding.UTF8.GetString(clock_time_zone.Payload);
					CLOCK_DAYLIGHT_SAVING = payload.Payload[payloadOffSet++];
					C1Packet.SPayload clock_ntp_ip = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					CLOCK_NTP_IP = Encoding.UTF8.GetString(clock_ntp_ip.Payload);
					C1Packet.SPayload clock_ntp_name = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					CLOCK_NTP_NAME = Encoding.UTF8.GetString(clock_ntp_name.Payload);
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
			string configBeginning = string.Format("{0},{1},", Constants.BoxDevCLOCK_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevCLOCK_BlockNumber, Constants.CLOCK_DATE_ParameterNumber, CLOCK_DATE);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevCLOCK_BlockNumber, Constants.CLOCK_TIME_ParameterNumber, CLOCK_TIME);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevCLOCK_BlockNumber, Constants.CLOCK_ALL_ParameterNumber, CLOCK_ALL);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevCLOCK_BlockNumber, Constants.CLOCK_TIME_ZONE_ParameterNumber, CLOCK_TIME_ZONE);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevCLOCK_BlockNumber, Constants.CLOCK_DAYLIGHT_SAVING_ParameterNumber, CLOCK_DAYLIGHT_SAVING);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevCLOCK_BlockNumber, Constants.CLOCK_NTP_IP_ParameterNumber, CLOCK_NTP_IP);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevCLOCK_BlockNumber, Constants.CLOCK_NTP_NAME_ParameterNumber, CLOCK_NTP_NAME);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.BoxDevCLOCK_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			// Any other sub-block or parameter number leaves macrostring as it was.
			if (subBlockNumber == 3)
				switch (parameterNumber)
				{
				case 1:
					macrostring = string.Format("{0},{1}", prefix, CLOCK_DATE);
					break;
				case 2:
					macrostring = string.Format("{0},{1}", prefix, CLOCK_TIME);
					break;
				case 3:
					macrostring = string.Format("{0},{1}", prefix, CLOCK_ALL);
					break;
				case 4:
					macrostring = string.Format("{0},{1}", prefix, CLOCK_TIME_ZONE);
					break;
				case 5:
					macrostring = string.Format("{0},{1}", prefix, CLOCK_DAYLIGHT_SAVING);
					break;
				case 6:
					macrostring = string.Format("{0},{1}", prefix, CLOCK_NTP_IP);
					break;
				case 7:
					macrostring = string.Format("{0},{1}", prefix, CLOCK_NTP_NAME);
					break;
				}
		}

		protected bool IsValidCLOCK_DATE(string clock_date)
		{
			bool rValue = true;
			if (clock_date == null)
			{
				rValue = false;
			}
			else if (clock_date.Length < 0 || clock_date.Length > 15)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidCLOCK_TIME(string clock_time)
		{
			bool rValue = true;
			if (clock_time == null)
			{
				rValue = false;
			}
			else if (clock_time.Length < 0 || clock_time.Length > 15)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidCLOCK_ALL(string clock_all)
		{
			bool rValue = true;
			if (clock_all == null)
			{
				rValue = false;
			}
			else if (clock_all.Length < 0 || clock_all.Length > 30)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidCLOCK_TIME_ZONE(string clock_time_zone)
		{
			bool rValue = true;
			if (clock_time_zone == null)
			{
				rValue = false;
			}
			else if (clock_time_zone.Length < 0 || clock_time_zone.Length > 5)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidCLOCK_DAYLIGHT_SAVING(byte clock_daylight_saving)
		{
			bool rValue = true;
			if (clock_daylight_saving < 0 || clock_daylight_saving > 1)
			{
				rValue = false;
			}
			else if ((clock_daylight_saving - 0) % 1 != 0 && clock_daylight_saving != 1)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidCLOCK_NTP_IP(string clock_ntp_ip)
		{
			bool rValue = true;
			if (clock_ntp_ip == null)
			{
				rValue = false;
			}
			else if (clock_ntp_ip.Length < 0 || clock_ntp_ip.Length > 20)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidCLOCK_NTP_NAME(string clock_ntp_name)
		{
			bool rValue = true;
			if (clock_ntp_name == null)
			{
				rValue = false;
			}
			else if (clock_ntp_name.Length < 0 || clock_ntp_name.Length > 30)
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
