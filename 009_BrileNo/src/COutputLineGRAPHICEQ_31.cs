using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Version-1 output line block 65. It carries only its ID.
	/// </summary>
	public class COutputLineGRAPHICEQ_31 : IOutputLineGRAPHICEQ_31, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SOutputLineGRAPHICEQ_31
		{
			public UInt32 ID;
		}

		private SOutputLineGRAPHICEQ_31 _OutputLineGRAPHICEQ_31;

		public COutputLineGRAPHICEQ_31()
		{
			SetDefaultValues();
		}

		public COutputLineGRAPHICEQ_31(COutputLineGRAPHICEQ_31 outputlinegraphiceq_31)
			: this()
		{
			SetValues(outputlinegraphiceq_31);
		}

		public UInt32 ID
		{
			get { return _OutputLineGRAPHICEQ_31.ID; }
			set
			{
				if (IsValidID(value))
				{
					_OutputLineGRAPHICEQ_31.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			ID = 0;
		}

		public void SetValues(COutputLineGRAPHICEQ_31 outputlinegraphiceq_31)
		{
			ID = outputlinegraphiceq_31.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is COutputLineGRAPHICEQ_31)
				&& (_OutputLineGRAPHICEQ_31.ID == ((COutputLineGRAPHICEQ_31)other)._OutputLineGRAPHICEQ_31.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidID(_OutputLineGRAPHICEQ_31.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 127 is Constants.EDataType.OutputLineGRAPHICEQ_31; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_31, 2);
			try
			{
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 4;
				payload.Payload = new byte[payloadLength];
				BitConverter.GetBytes(_OutputLineGRAPHICEQ_31.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_31)
			{
				try
				{
					UInt32 payloadOffSet = 0;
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
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_31_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}

		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_31_BlockNumber, ID);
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
