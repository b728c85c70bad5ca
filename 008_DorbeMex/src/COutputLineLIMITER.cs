using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace DorbeMex
{
	/// <summary>
	/// Version-1 output line block 67. It carries only its ID.
	/// </summary>
	public class COutputLineLIMITER : IOutputLineLIMITER, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SOutputLineLIMITER
		{
			public UInt32 ID;
		}

		private SOutputLineLIMITER _OutputLineLIMITER;

		public COutputLineLIMITER()
		{
			SetDefaultValues();
		}

		public UInt32 ID
		{
			get { return _OutputLineLIMITER.ID; }
			set
			{
				if (IsValidID(value))
				{
					_OutputLineLIMITER.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			ID = 0;
		}

		public void SetValues(COutputLineLIMITER outputlinelimiter)
		{
			ID = outputlinelimiter.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is COutputLineLIMITER)
				&& (_OutputLineLIMITER.ID == ((COutputLineLIMITER)other)._OutputLineLIMITER.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidID(_OutputLineLIMITER.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 129 is Constants.EDataType.OutputLineLIMITER; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineLIMITER, 1);
			try
			{
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 4;
				payload.Payload = new byte[payloadLength];
				BitConverter.GetBytes(_OutputLineLIMITER.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineLIMITER)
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
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineLIMITER_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.OutputLineLIMITER_BlockNumber, ID);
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
