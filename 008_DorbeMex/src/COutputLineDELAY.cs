using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace DorbeMex
{
	/// <summary>
	/// Version-1 output line block 68: DELAY_ENABLE, DELAY_VALUE and an ID, each checked by its
	/// setter against the Constants.cs limits, and converted to and from a binary payload and EPA
	/// config lines.
	/// </summary>
	public class COutputLineDELAY : IOutputLineDELAY, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SOutputLineDELAY
		{
			public byte DELAY_ENABLE;
			public float DELAY_VALUE;
			public UInt32 ID;
		}

		private SOutputLineDELAY _OutputLineDELAY;

		public COutputLineDELAY()
		{
			SetDefaultValues();
		}

		public byte DELAY_ENABLE
		{
			get { return _OutputLineDELAY.DELAY_ENABLE; }
			set
			{
				if (IsValidDELAY_ENABLE(value))
				{
					_OutputLineDELAY.DELAY_ENABLE = value;
					OnPropertyChanged("DELAY_ENABLE");
				}
			}
		}

		public float DELAY_VALUE
		{
			get { return _OutputLineDELAY.DELAY_VALUE; }
			set
			{
				if (IsValidDELAY_VALUE(value))
				{
					_OutputLineDELAY.DELAY_VALUE = value;
					OnPropertyChanged("DELAY_VALUE");
				}
			}
		}

		public UInt32 ID
		{
			get { return _OutputLineDELAY.ID; }
			set
			{
				if (IsValidID(value))
				{
					_OutputLineDELAY.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			DELAY_ENABLE = 0;
			DELAY_VALUE = 0;
			ID = 0;
		}

		public void SetValues(COutputLineDELAY outputlinedelay)
		{
			DELAY_ENABLE = outputlinedelay.DELAY_ENABLE;
			DELAY_VALUE = outputlinedelay.DELAY_VALUE;
			ID = outputlinedelay.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is COutputLineDELAY)
				&& (_OutputLineDELAY.DELAY_ENABLE == ((COutputLineDELAY)other)._OutputLineDELAY.DELAY_ENABLE)
				&& (_OutputLineDELAY.DELAY_VALUE == ((COutputLineDELAY)other)._OutputLineDELAY.DELAY_VALUE)
				&& (_OutputLineDELAY.ID == ((COutputLineDELAY)other)._OutputLineDELAY.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidDELAY_ENABLE(_OutputLineDELAY.DELAY_ENABLE)
				&& IsValidDELAY_VALUE(_OutputLineDELAY.DELAY_VALUE)
				&& IsValidID(_OutputLineDELAY.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 130 is Constants.EDataType.OutputLineDELAY; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineDELAY, 1);
			try
			{
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 1 + 4 + 4;
				payload.Payload = new byte[payloadLength];
				payload.Payload[payloadOffSet++] = _OutputLineDELAY.DELAY_ENABLE;
				BitConverter.GetBytes(_OutputLineDELAY.DELAY_VALUE).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes(_OutputLineDELAY.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineDELAY)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					DELAY_ENABLE = payload.Payload[payloadOffSet++];
					DELAY_VALUE = BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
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
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineDELAY_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineDELAY_BlockNumber, Constants.DELAY_ENABLE_ParameterNumber, DELAY_ENABLE);
			configString += string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineDELAY_BlockNumber, Constants.DELAY_VALUE_ParameterNumber, DELAY_VALUE);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.OutputLineDELAY_BlockNumber, ID);
		}

		protected bool IsValidDELAY_ENABLE(byte delay_enable)
		{
			bool rValue = true;
			if (delay_enable < 0 || delay_enable > 1)
			{
				rValue = false;
			}
			else if ((delay_enable - 0) % 1 != 0 && delay_enable != 1)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidDELAY_VALUE(float delay_value)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(delay_value * 1000.0f) < Convert.ToInt64(0f * 1000.0f) || Convert.ToInt64(delay_value * 1000.0f) > Convert.ToInt64(250f * 1000.0f))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(delay_value * 1000.0f) % Convert.ToInt64(0.5f * 1000.0f)) != 0 && delay_value != 250f)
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
