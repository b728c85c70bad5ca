using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Version-1 output line block 64. It carries only its ID.
	/// </summary>
	public class COutputLineGRAPHICEQ_30 : IOutputLineGRAPHICEQ_30, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SOutputLineGRAPHICEQ_30
		{
			public UInt32 ID;
		}

		private SOutputLineGRAPHICEQ_30 _OutputLineGRAPHICEQ_30;

		public COutputLineGRAPHICEQ_30()
		{
			SetDefaultValues();
		}

		public COutputLineGRAPHICEQ_30(COutputLineGRAPHICEQ_30 outputlinegraphiceq_30)
			: this()
		{
			SetValues(outputlinegraphiceq_30);
		}

		public UInt32 ID
		{
			get { return _OutputLineGRAPHICEQ_30.ID; }
			set
			{
				if (IsValidID(value))
				{
					_OutputLineGRAPHICEQ_30.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			ID = 0;
		}

		public void SetValues(COutputLineGRAPHICEQ_30 outputlinegraphiceq_30)
		{
			ID = outputlinegraphiceq_30.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is COutputLineGRAPHICEQ_30)
				&& (_OutputLineGRAPHICEQ_30.ID == ((COutputLineGRAPHICEQ_30)other)._OutputLineGRAPHICEQ_30.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidID(_OutputLineGRAPHICEQ_30.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 126 is Constants.EDataType.OutputLineGRAPHICEQ_30; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_30, 2);
			try
			{
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 4;
				payload.Payload = new byte[payloadLength];
				BitConverter.GetBytes(_OutputLineGRAPHICEQ_30.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_30)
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
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_30_BlockNumber, ID);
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
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_30_BlockNumber, ID);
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
