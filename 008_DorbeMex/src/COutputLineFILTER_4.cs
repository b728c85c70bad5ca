using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace DorbeMex
{
	/// <summary>
	/// Version-1 output line block 6. It carries only its ID.
	/// </summary>
	public class COutputLineFILTER_4 : IOutputLineFILTER_4, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SOutputLineFILTER_4
		{
			public UInt32 ID;
		}

		private SOutputLineFILTER_4 _OutputLineFILTER_4;

		public COutputLineFILTER_4()
		{
			SetDefaultValues();
		}

		public UInt32 ID
		{
			get { return _OutputLineFILTER_4.ID; }
			set
			{
				if (IsValidID(value))
				{
					_OutputLineFILTER_4.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			ID = 0;
		}

		public void SetValues(COutputLineFILTER_4 outputlinefilter_4)
		{
			ID = outputlinefilter_4.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is COutputLineFILTER_4)
				&& (_OutputLineFILTER_4.ID == ((COutputLineFILTER_4)other)._OutputLineFILTER_4.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidID(_OutputLineFILTER_4.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 68 is Constants.EDataType.OutputLineFILTER_4; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_4, 1);
			try
			{
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 4;
				payload.Payload = new byte[payloadLength];
				BitConverter.GetBytes(_OutputLineFILTER_4.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_4)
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
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineFILTER_4_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.OutputLineFILTER_4_BlockNumber, ID);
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
