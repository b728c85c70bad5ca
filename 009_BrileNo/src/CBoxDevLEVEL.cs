using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Version-1 box settings block 1: LEVEL_MUTEOP and an ID, each checked by its setter against
	/// the Constants.cs limits, and converted to and from a binary payload and EPA config lines.
	/// </summary>
	public class CBoxDevLEVEL : IBoxDevLEVEL, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SBoxDevLEVEL
		{
			public byte LEVEL_MUTEOP;
			public UInt32 ID;
		}

		private SBoxDevLEVEL _BoxDevLEVEL;

		public CBoxDevLEVEL()
		{
			SetDefaultValues();
		}

		public byte LEVEL_MUTEOP
		{
			get { return _BoxDevLEVEL.LEVEL_MUTEOP; }
			set
			{
				if (IsValidLEVEL_MUTEOP(value))
				{
					_BoxDevLEVEL.LEVEL_MUTEOP = value;
					OnPropertyChanged("LEVEL_MUTEOP");
				}
			}
		}

		public UInt32 ID
		{
			get { return _BoxDevLEVEL.ID; }
			set
			{
				if (IsValidID(value))
				{
					_BoxDevLEVEL.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			LEVEL_MUTEOP = 0;
			ID = 0;
		}

		public void SetValues(CBoxDevLEVEL boxdevlevel)
		{
			LEVEL_MUTEOP = boxdevlevel.LEVEL_MUTEOP;
			ID = boxdevlevel.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CBoxDevLEVEL)
				&& (_BoxDevLEVEL.LEVEL_MUTEOP == ((CBoxDevLEVEL)other)._BoxDevLEVEL.LEVEL_MUTEOP)
				&& (_BoxDevLEVEL.ID == ((CBoxDevLEVEL)other)._BoxDevLEVEL.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidLEVEL_MUTEOP(_BoxDevLEVEL.LEVEL_MUTEOP)
				&& IsValidID(_BoxDevLEVEL.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 133 is Constants.EDataType.BoxDevLEVEL; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevLEVEL, 2);
			try
			{
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 1 + 4;
				payload.Payload = new byte[payloadLength];
				payload.Payload[payloadOffSet++] = _BoxDevLEVEL.LEVEL_MUTEOP;
				BitConverter.GetBytes(_BoxDevLEVEL.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevLEVEL)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					LEVEL_MUTEOP = payload.Payload[payloadOffSet++];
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
			string configBeginning = string.Format("{0},{1},", Constants.BoxDevLEVEL_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevLEVEL_BlockNumber, Constants.LEVEL_MUTEOP_ParameterNumber, LEVEL_MUTEOP);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.BoxDevLEVEL_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			// Any other sub-block or parameter number leaves macrostring as it was.
			if (subBlockNumber == 1)
				switch (parameterNumber)
				{
				case 1:
					macrostring = string.Format("{0},{1}", prefix, LEVEL_MUTEOP);
					break;
				}
		}

		protected bool IsValidLEVEL_MUTEOP(byte level_muteop)
		{
			bool rValue = true;
			if (level_muteop < 0 || level_muteop > 1)
			{
				rValue = false;
			}
			else if ((level_muteop - 0) % 1 != 0 && level_muteop != 1)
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
