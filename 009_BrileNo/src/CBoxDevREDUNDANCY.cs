using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Version-1 box settings block 7: REDUNDANCY_MODE and an ID, each checked by its setter
	/// against the Constants.cs limits, and converted to and from a binary payload and EPA config
	/// lines.
	/// </summary>
	public class CBoxDevREDUNDANCY : IBoxDevREDUNDANCY, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SBoxDevREDUNDANCY
		{
			public byte REDUNDANCY_MODE;
			public UInt32 ID;
		}

		private SBoxDevREDUNDANCY _BoxDevREDUNDANCY;

		public CBoxDevREDUNDANCY()
		{
			SetDefaultValues();
		}

		public byte REDUNDANCY_MODE
		{
			get { return _BoxDevREDUNDANCY.REDUNDANCY_MODE; }
			set
			{
				if (IsValidREDUNDANCY_MODE(value))
				{
					_BoxDevREDUNDANCY.REDUNDANCY_MODE = value;
					OnPropertyChanged("REDUNDANCY_MODE");
				}
			}
		}

		public UInt32 ID
		{
			get { return _BoxDevREDUNDANCY.ID; }
			set
			{
				if (IsValidID(value))
				{
					_BoxDevREDUNDANCY.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			REDUNDANCY_MODE = 0;
			ID = 0;
		}

		public void SetValues(CBoxDevREDUNDANCY boxdevredundancy)
		{
			REDUNDANCY_MODE = boxdevredundancy.REDUNDANCY_MODE;
			ID = boxdevredundancy.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CBoxDevREDUNDANCY)
				&& (_BoxDevREDUNDANCY.REDUNDANCY_MODE == ((CBoxDevREDUNDANCY)other)._BoxDevREDUNDANCY.REDUNDANCY_MODE)
				&& (_BoxDevREDUNDANCY.ID == ((CBoxDevREDUNDANCY)other)._BoxDevREDUNDANCY.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidREDUNDANCY_MODE(_BoxDevREDUNDANCY.REDUNDANCY_MODE)
				&& IsValidID(_BoxDevREDUNDANCY.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 139 is Constants.EDataType.BoxDevREDUNDANCY; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevREDUNDANCY, 2);
			try
			{
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 1 + 4;
				payload.Payload = new byte[payloadLength];
				payload.Payload[payloadOffSet++] = _BoxDevREDUNDANCY.REDUNDANCY_MODE;
				BitConverter.GetBytes(_BoxDevREDUNDANCY.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevREDUNDANCY)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					REDUNDANCY_MODE = payload.Payload[payloadOffSet++];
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
			string configBeginning = string.Format("{0},{1},", Constants.BoxDevREDUNDANCY_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevREDUNDANCY_BlockNumber, Constants.REDUNDANCY_MODE_ParameterNumber, REDUNDANCY_MODE);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.BoxDevREDUNDANCY_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			// Any other sub-block or parameter number leaves macrostring as it was.
			if (subBlockNumber == 7)
				switch (parameterNumber)
				{
				case 1:
					macrostring = string.Format("{0},{1}", prefix, REDUNDANCY_MODE);
					break;
				}
		}

		protected bool IsValidREDUNDANCY_MODE(byte redundancy_mode)
		{
			bool rValue = true;
			if (redundancy_mode < 0 || redundancy_mode > 1)
			{
				rValue = false;
			}
			else if ((redundancy_mode - 0) % 1 != 0 && redundancy_mode != 1)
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
