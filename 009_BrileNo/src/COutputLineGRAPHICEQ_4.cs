using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Version-1 output line block 38: GRAPHICEQ_4_ACTION, GRAPHICEQ_4_GAIN and an ID, each checked
	/// by its setter against the Constants.cs limits, and converted to and from a binary payload
	/// and EPA config lines.
	/// </summary>
	public class COutputLineGRAPHICEQ_4 : IOutputLineGRAPHICEQ_4, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SOutputLineGRAPHICEQ_4
		{
			public byte GRAPHICEQ_4_ACTION;
			public decimal GRAPHICEQ_4_GAIN;
			public UInt32 ID;
		}

		private SOutputLineGRAPHICEQ_4 _OutputLineGRAPHICEQ_4;

		public COutputLineGRAPHICEQ_4()
		{
			SetDefaultValues();
		}

		public COutputLineGRAPHICEQ_4(COutputLineGRAPHICEQ_4 outputlinegraphiceq_4)
			: this()
		{
			SetValues(outputlinegraphiceq_4);
		}

		public byte GRAPHICEQ_4_ACTION
		{
			get { return _OutputLineGRAPHICEQ_4.GRAPHICEQ_4_ACTION; }
			set
			{
				if (IsValidGRAPHICEQ_4_ACTION(value))
				{
					_OutputLineGRAPHICEQ_4.GRAPHICEQ_4_ACTION = value;
					OnPropertyChanged("GRAPHICEQ_4_ACTION");
				}
			}
		}

		public decimal GRAPHICEQ_4_GAIN
		{
			get { return _OutputLineGRAPHICEQ_4.GRAPHICEQ_4_GAIN; }
			set
			{
				if (IsValidGRAPHICEQ_4_GAIN(value))
				{
					_OutputLineGRAPHICEQ_4.GRAPHICEQ_4_GAIN = value;
					OnPropertyChanged("GRAPHICEQ_4_GAIN");
				}
			}
		}

		public UInt32 ID
		{
			get { return _OutputLineGRAPHICEQ_4.ID; }
			set
			{
				if (IsValidID(value))
				{
					_OutputLineGRAPHICEQ_4.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			GRAPHICEQ_4_ACTION = 0;
			GRAPHICEQ_4_GAIN = 0;
			ID = 0;
		}

		public void SetValues(COutputLineGRAPHICEQ_4 outputlinegraphiceq_4)
		{
			GRAPHICEQ_4_ACTION = outputlinegraphiceq_4.GRAPHICEQ_4_ACTION;
			GRAPHICEQ_4_GAIN = outputlinegraphiceq_4.GRAPHICEQ_4_GAIN;
			ID = outputlinegraphiceq_4.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is COutputLineGRAPHICEQ_4)
				&& (_OutputLineGRAPHICEQ_4.GRAPHICEQ_4_ACTION == ((COutputLineGRAPHICEQ_4)other)._OutputLineGRAPHICEQ_4.GRAPHICEQ_4_ACTION)
				&& (_OutputLineGRAPHICEQ_4.GRAPHICEQ_4_GAIN == ((COutputLineGRAPHICEQ_4)other)._OutputLineGRAPHICEQ_4.GRAPHICEQ_4_GAIN)
				&& (_OutputLineGRAPHICEQ_4.ID == ((COutputLineGRAPHICEQ_4)other)._OutputLineGRAPHICEQ_4.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidGRAPHICEQ_4_ACTION(_OutputLineGRAPHICEQ_4.GRAPHICEQ_4_ACTION)
				&& IsValidGRAPHICEQ_4_GAIN(_OutputLineGRAPHICEQ_4.GRAPHICEQ_4_GAIN)
				&& IsValidID(_OutputLineGRAPHICEQ_4.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 100 is Constants.EDataType.OutputLineGRAPHICEQ_4; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_4, 2);
			try
			{
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 1 + 4 + 4;
				payload.Payload = new byte[payloadLength];
				payload.Payload[payloadOffSet++] = _OutputLineGRAPHICEQ_4.GRAPHICEQ_4_ACTION;
				BitConverter.GetBytes((float)_OutputLineGRAPHICEQ_4.GRAPHICEQ_4_GAIN).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes(_OutputLineGRAPHICEQ_4.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_4)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					GRAPHICEQ_4_ACTION = payload.Payload[payloadOffSet++];
					GRAPHICEQ_4_GAIN = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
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
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_4_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_4_BlockNumber, Constants.GRAPHICEQ_4_ACTION_ParameterNumber, GRAPHICEQ_4_ACTION);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_4_BlockNumber, Constants.GRAPHICEQ_4_GAIN_ParameterNumber, GRAPHICEQ_4_GAIN);
		}

		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			if (subBlockNumber == Constants.OutputLineGRAPHICEQ_4_BlockNumber)
			{
				switch (parameterNumber)
				{
					case Constants.GRAPHICEQ_4_ACTION_ParameterNumber:
						macrostring = string.Format("{0},{1}", prefix, GRAPHICEQ_4_ACTION);
						break;
					case Constants.GRAPHICEQ_4_GAIN_ParameterNumber:
						macrostring = string.Format("{0},{1}", prefix, GRAPHICEQ_4_GAIN);
						break;
				}
			}
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_4_BlockNumber, ID);
		}

		protected bool IsValidGRAPHICEQ_4_ACTION(byte graphiceq_4_action)
		{
			bool rValue = true;
			if (graphiceq_4_action < 0 || graphiceq_4_action > 3)
			{
				rValue = false;
			}
			else if ((graphiceq_4_action - 0) % 1 != 0 && graphiceq_4_action != 3)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidGRAPHICEQ_4_GAIN(decimal graphiceq_4_gain)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(graphiceq_4_gain * 1000.0m) < Convert.ToInt64(-12m * 1000.0m) || Convert.ToInt64(graphiceq_4_gain * 1000.0m) > Convert.ToInt64(12m * 1000.0m))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(graphiceq_4_gain * 1000.0m) % Convert.ToInt64(0.5m * 1000.0m)) != 0 && graphiceq_4_gain != 12m)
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
