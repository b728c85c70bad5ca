using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace DorbeMex
{
	/// <summary>
	/// Version-1 output line block 35: GRAPHICEQ_1_ACTION, GRAPHICEQ_1_GAIN and an ID, each checked
	/// by its setter against the Constants.cs limits, and converted to and from a binary payload
	/// and EPA config lines.
	/// </summary>
	public class COutputLineGRAPHICEQ_1 : IOutputLineGRAPHICEQ_1, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SOutputLineGRAPHICEQ_1
		{
			public byte GRAPHICEQ_1_ACTION;
			public float GRAPHICEQ_1_GAIN;
			public UInt32 ID;
		}

		private SOutputLineGRAPHICEQ_1 _OutputLineGRAPHICEQ_1;

		public COutputLineGRAPHICEQ_1()
		{
			SetDefaultValues();
		}

		public byte GRAPHICEQ_1_ACTION
		{
			get { return _OutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION; }
			set
			{
				if (IsValidGRAPHICEQ_1_ACTION(value))
				{
					_OutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION = value;
					OnPropertyChanged("GRAPHICEQ_1_ACTION");
				}
			}
		}

		public float GRAPHICEQ_1_GAIN
		{
			get { return _OutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN; }
			set
			{
				if (IsValidGRAPHICEQ_1_GAIN(value))
				{
					_OutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN = value;
					OnPropertyChanged("GRAPHICEQ_1_GAIN");
				}
			}
		}

		public UInt32 ID
		{
			get { return _OutputLineGRAPHICEQ_1.ID; }
			set
			{
				if (IsValidID(value))
				{
					_OutputLineGRAPHICEQ_1.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			GRAPHICEQ_1_ACTION = 0;
			GRAPHICEQ_1_GAIN = 0;
			ID = 0;
		}

		public void SetValues(COutputLineGRAPHICEQ_1 outputlinegraphiceq_1)
		{
			GRAPHICEQ_1_ACTION = outputlinegraphiceq_1.GRAPHICEQ_1_ACTION;
			GRAPHICEQ_1_GAIN = outputlinegraphiceq_1.GRAPHICEQ_1_GAIN;
			ID = outputlinegraphiceq_1.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is COutputLineGRAPHICEQ_1)
				&& (_OutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION == ((COutputLineGRAPHICEQ_1)other)._OutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION)
				&& (_OutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN == ((COutputLineGRAPHICEQ_1)other)._OutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN)
				&& (_OutputLineGRAPHICEQ_1.ID == ((COutputLineGRAPHICEQ_1)other)._OutputLineGRAPHICEQ_1.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidGRAPHICEQ_1_ACTION(_OutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION)
				&& IsValidGRAPHICEQ_1_GAIN(_OutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN)
				&& IsValidID(_OutputLineGRAPHICEQ_1.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 97 is Constants.EDataType.OutputLineGRAPHICEQ_1; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_1, 1);
			try
			{
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 1 + 4 + 4;
				payload.Payload = new byte[payloadLength];
				payload.Payload[payloadOffSet++] = _OutputLineGRAPHICEQ_1.GRAPHICEQ_1_ACTION;
				BitConverter.GetBytes(_OutputLineGRAPHICEQ_1.GRAPHICEQ_1_GAIN).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes(_OutputLineGRAPHICEQ_1.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_1)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					GRAPHICEQ_1_ACTION = payload.Payload[payloadOffSet++];
					GRAPHICEQ_1_GAIN = BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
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
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_1_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_1_BlockNumber, Constants.GRAPHICEQ_1_ACTION_ParameterNumber, GRAPHICEQ_1_ACTION);
			configString += string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_1_BlockNumber, Constants.GRAPHICEQ_1_GAIN_ParameterNumber, GRAPHICEQ_1_GAIN);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_1_BlockNumber, ID);
		}

		protected bool IsValidGRAPHICEQ_1_ACTION(byte graphiceq_1_action)
		{
			bool rValue = true;
			if (graphiceq_1_action < 0 || graphiceq_1_action > 3)
			{
				rValue = false;
			}
			else if ((graphiceq_1_action - 0) % 1 != 0 && graphiceq_1_action != 3)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidGRAPHICEQ_1_GAIN(float graphiceq_1_gain)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(graphiceq_1_gain * 1000.0f) < Convert.ToInt64(-12f * 1000.0f) || Convert.ToInt64(graphiceq_1_gain * 1000.0f) > Convert.ToInt64(12f * 1000.0f))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(graphiceq_1_gain * 1000.0f) % Convert.ToInt64(0.5f * 1000.0f)) != 0 && graphiceq_1_gain != 12f)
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
