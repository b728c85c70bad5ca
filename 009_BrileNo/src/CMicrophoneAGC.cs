using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Version-1 microphone block 4: AGC_ENABLE, AGC_GAIN, AGC_TARGET_LEVEL, AGC_RESPONSE_TIME,
	/// AGC_THRESHOLD and an ID, each checked by its setter against the Constants.cs limits, and
	/// converted to and from a binary payload and EPA config lines.
	/// </summary>
	public class CMicrophoneAGC : IMicrophoneAGC, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SMicrophoneAGC
		{
			public byte AGC_ENABLE;
			public decimal AGC_GAIN;
			public decimal AGC_TARGET_LEVEL;
			public decimal AGC_RESPONSE_TIME;
			public decimal AGC_THRESHOLD;
			public UInt32 ID;
		}

		private SMicrophoneAGC _MicrophoneAGC;

		public CMicrophoneAGC()
		{
			SetDefaultValues();
		}

		public byte AGC_ENABLE
		{
			get { return _MicrophoneAGC.AGC_ENABLE; }
			set
			{
				if (IsValidAGC_ENABLE(value))
				{
					_MicrophoneAGC.AGC_ENABLE = value;
					OnPropertyChanged("AGC_ENABLE");
				}
			}
		}

		public decimal AGC_GAIN
		{
			get { return _MicrophoneAGC.AGC_GAIN; }
			set
			{
				if (IsValidAGC_GAIN(value))
				{
					_MicrophoneAGC.AGC_GAIN = value;
					OnPropertyChanged("AGC_GAIN");
				}
			}
		}

		public decimal AGC_TARGET_LEVEL
		{
			get { return _MicrophoneAGC.AGC_TARGET_LEVEL; }
			set
			{
				if (IsValidAGC_TARGET_LEVEL(value))
				{
					_MicrophoneAGC.AGC_TARGET_LEVEL = value;
					OnPropertyChanged("AGC_TARGET_LEVEL");
				}
			}
		}

		public decimal AGC_RESPONSE_TIME
		{
			get { return _MicrophoneAGC.AGC_RESPONSE_TIME; }
			set
			{
				if (IsValidAGC_RESPONSE_TIME(value))
				{
					_MicrophoneAGC.AGC_RESPONSE_TIME = value;
					OnPropertyChanged("AGC_RESPONSE_TIME");
				}
			}
		}

		public decimal AGC_THRESHOLD
		{
			get { return _MicrophoneAGC.AGC_THRESHOLD; }
			set
			{
				if (IsValidAGC_THRESHOLD(value))
				{
					_MicrophoneAGC.AGC_THRESHOLD = value;
					OnPropertyChanged("AGC_THRESHOLD");
				}
			}
		}

		public UInt32 ID
		{
			get { return _MicrophoneAGC.ID; }
			set
			{
				if (IsValidID(value))
				{
					_MicrophoneAGC.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			AGC_ENABLE = 0;
			AGC_GAIN = 9;
			AGC_TARGET_LEVEL = -5;
			AGC_RESPONSE_TIME = 500;
			AGC_THRESHOLD = -25;
			ID = 0;
		}

		public void SetValues(CMicrophoneAGC microphoneagc)
		{
			AGC_ENABLE = microphoneagc.AGC_ENABLE;
			AGC_GAIN = microphoneagc.AGC_GAIN;
			AGC_TARGET_LEVEL = microphoneagc.AGC_TARGET_LEVEL;
			AGC_RESPONSE_TIME = microphoneagc.AGC_RESPONSE_TIME;
			AGC_THRESHOLD = microphoneagc.AGC_THRESHOLD;
			ID = microphoneagc.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CMicrophoneAGC)
				&& (_MicrophoneAGC.AGC_ENABLE == ((CMicrophoneAGC)other)._MicrophoneAGC.AGC_ENABLE)
				&& (_MicrophoneAGC.AGC_GAIN == ((CMicrophoneAGC)other)._MicrophoneAGC.AGC_GAIN)
				&& (_MicrophoneAGC.AGC_TARGET_LEVEL == ((CMicrophoneAGC)other)._MicrophoneAGC.AGC_TARGET_LEVEL)
				&& (_MicrophoneAGC.AGC_RESPONSE_TIME == ((CMicrophoneAGC)other)._MicrophoneAGC.AGC_RESPONSE_TIME)
				&& (_MicrophoneAGC.AGC_THRESHOLD == ((CMicrophoneAGC)other)._MicrophoneAGC.AGC_THRESHOLD)
				&& (_MicrophoneAGC.ID == ((CMicrophoneAGC)other)._MicrophoneAGC.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidAGC_ENABLE(_MicrophoneAGC.AGC_ENABLE)
				&& IsValidAGC_GAIN(_MicrophoneAGC.AGC_GAIN)
				&& IsValidAGC_TARGET_LEVEL(_MicrophoneAGC.AGC_TARGET_LEVEL)
				&& IsValidAGC_RESPONSE_TIME(_MicrophoneAGC.AGC_RESPONSE_TIME)
				&& IsValidAGC_THRESHOLD(_MicrophoneAGC.AGC_THRESHOLD)
				&& IsValidID(_MicrophoneAGC.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 27 is Constants.EDataType.MicrophoneAGC; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneAGC, 2);
			try
			{
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 1 + 4 + 4 + 4 + 4 + 4;
				payload.Payload = new byte[payloadLength];
				payload.Payload[payloadOffSet++] = _MicrophoneAGC.AGC_ENABLE;
				BitConverter.GetBytes((float)_MicrophoneAGC.AGC_GAIN).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes((float)_MicrophoneAGC.AGC_TARGET_LEVEL).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes((float)_MicrophoneAGC.AGC_RESPONSE_TIME).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes((float)_MicrophoneAGC.AGC_THRESHOLD).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes(_MicrophoneAGC.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneAGC)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					AGC_ENABLE = payload.Payload[payloadOffSet++];
					AGC_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
					AGC_TARGET_LEVEL = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
					AGC_RESPONSE_TIME = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
					AGC_THRESHOLD = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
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
			string configBeginning = string.Format("{0},{1},", Constants.MicrophoneAGC_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneAGC_BlockNumber, Constants.AGC_ENABLE_ParameterNumber, AGC_ENABLE);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneAGC_BlockNumber, Constants.AGC_GAIN_ParameterNumber, AGC_GAIN);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneAGC_BlockNumber, Constants.AGC_TARGET_LEVEL_ParameterNumber, AGC_TARGET_LEVEL);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneAGC_BlockNumber, Constants.AGC_RESPONSE_TIME_ParameterNumber, AGC_RESPONSE_TIME);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MicrophoneAGC_BlockNumber, Constants.AGC_THRESHOLD_ParameterNumber, AGC_THRESHOLD);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.MicrophoneAGC_BlockNumber, ID);
		}

		protected bool IsValidAGC_ENABLE(byte agc_enable)
		{
			bool rValue = true;
			if (agc_enable < 0 || agc_enable > 1)
			{
				rValue = false;
			}
			else if ((agc_enable - 0) % 1 != 0 && agc_enable != 1)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidAGC_GAIN(decimal agc_gain)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(agc_gain * 1000.0m) < Convert.ToInt64(0m * 1000.0m) || Convert.ToInt64(agc_gain * 1000.0m) > Convert.ToInt64(18m * 1000.0m))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(agc_gain * 1000.0m) % Convert.ToInt64(0.5m * 1000.0m)) != 0 && agc_gain != 18m)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidAGC_TARGET_LEVEL(decimal agc_target_level)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(agc_target_level * 1000.0m) < Convert.ToInt64(-30m * 1000.0m) || Convert.ToInt64(agc_target_level * 1000.0m) > Convert.ToInt64(20m * 1000.0m))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(agc_target_level * 1000.0m) % Convert.ToInt64(0.5m * 1000.0m)) != 0 && agc_target_level != 20m)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidAGC_RESPONSE_TIME(decimal agc_response_time)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(agc_response_time * 1000.0m) < Convert.ToInt64(100m * 1000.0m) || Convert.ToInt64(agc_response_time * 1000.0m) > Convert.ToInt64(10000m * 1000.0m))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(agc_response_time * 1000.0m) % Convert.ToInt64(0.5m * 1000.0m)) != 0 && agc_response_time != 10000m)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidAGC_THRESHOLD(decimal agc_threshold)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(agc_threshold * 1000.0m) < Convert.ToInt64(-50m * 1000.0m) || Convert.ToInt64(agc_threshold * 1000.0m) > Convert.ToInt64(0m * 1000.0m))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(agc_threshold * 1000.0m) % Convert.ToInt64(0.5m * 1000.0m)) != 0 && agc_threshold != 0m)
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
