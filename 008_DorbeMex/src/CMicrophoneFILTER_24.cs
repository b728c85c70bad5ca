using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace DorbeMex
{
	/// <summary>
	/// Version-1 microphone block 30. It carries only its ID.
	/// </summary>
	public class CMicrophoneFILTER_24 : IMicrophoneFILTER_24, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SMicrophoneFILTER_24
		{
			public UInt32 ID;
		}

		private SMicrophoneFILTER_24 _MicrophoneFILTER_24;

		public CMicrophoneFILTER_24()
		{
			SetDefaultValues();
		}

		public UInt32 ID
		{
			get { return _MicrophoneFILTER_24.ID; }
			set
			{
				if (IsValidID(value))
				{
					_MicrophoneFILTER_24.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			ID = 0;
		}

		public void SetValues(CMicrophoneFILTER_24 microphonefilter_24)
		{
			ID = microphonefilter_24.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CMicrophoneFILTER_24)
				&& (_MicrophoneFILTER_24.ID == ((CMicrophoneFILTER_24)other)._MicrophoneFILTER_24.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidID(_MicrophoneFILTER_24.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 53 is Constants.EDataType.MicrophoneFILTER_24; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_24, 1);
			try
			{
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 4;
				payload.Payload = new byte[payloadLength];
				BitConverter.GetBytes(_MicrophoneFILTER_24.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_24)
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
			string configBeginning = string.Format("{0},{1},", Constants.MicrophoneFILTER_24_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_24_BlockNumber, ID);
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
