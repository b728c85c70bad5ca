using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Version-1 microphone block 5. It carries only its ID.
	/// </summary>
	public class CMicrophoneALC : IMicrophoneALC, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SMicrophoneALC
		{
			public UInt32 ID;
		}

		private SMicrophoneALC _MicrophoneALC;

		public CMicrophoneALC()
		{
			SetDefaultValues();
		}

		public UInt32 ID
		{
			get { return _MicrophoneALC.ID; }
			set
			{
				if (IsValidID(value))
				{
					_MicrophoneALC.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			ID = 0;
		}

		public void SetValues(CMicrophoneALC microphonealc)
		{
			ID = microphonealc.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CMicrophoneALC)
				&& (_MicrophoneALC.ID == ((CMicrophoneALC)other)._MicrophoneALC.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidID(_MicrophoneALC.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 28 is Constants.EDataType.MicrophoneALC; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneALC, 2);
			try
			{
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 4;
				payload.Payload = new byte[payloadLength];
				BitConverter.GetBytes(_MicrophoneALC.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneALC)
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
			string configBeginning = string.Format("{0},{1},", Constants.MicrophoneALC_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.MicrophoneALC_BlockNumber, ID);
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
