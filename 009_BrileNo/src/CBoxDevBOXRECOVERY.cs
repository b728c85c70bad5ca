using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Version-1 box settings block 8: BOXRECOVERY_MODE and an ID, each checked by its setter
	/// against the Constants.cs limits, and converted to and from a binary payload and EPA config
	/// lines.
	/// </summary>
	public class CBoxDevBOXRECOVERY : IBoxDevBOXRECOVERY, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SBoxDevBOXRECOVERY
		{
			public byte BOXRECOVERY_MODE;
			public UInt32 ID;
		}

		private SBoxDevBOXRECOVERY _BoxDevBOXRECOVERY;

		public CBoxDevBOXRECOVERY()
		{
			SetDefaultValues();
		}

		public byte BOXRECOVERY_MODE
		{
			get { return _BoxDevBOXRECOVERY.BOXRECOVERY_MODE; }
			set
			{
				if (IsValidBOXRECOVERY_MODE(value))
				{
					_BoxDevBOXRECOVERY.BOXRECOVERY_MODE = value;
					OnPropertyChanged("BOXRECOVERY_MODE");
				}
			}
		}

		public UInt32 ID
		{
			get { return _BoxDevBOXRECOVERY.ID; }
			set
			{
				if (IsValidID(value))
				{
					_BoxDevBOXRECOVERY.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			BOXRECOVERY_MODE = 0;
			ID = 0;
		}

		public void SetValues(CBoxDevBOXRECOVERY boxdevboxrecovery)
		{
			BOXRECOVERY_MODE = boxdevboxrecovery.BOXRECOVERY_MODE;
			ID = boxdevboxrecovery.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CBoxDevBOXRECOVERY)
				&& (_BoxDevBOXRECOVERY.BOXRECOVERY_MODE == ((CBoxDevBOXRECOVERY)other)._BoxDevBOXRECOVERY.BOXRECOVERY_MODE)
				&& (_BoxDevBOXRECOVERY.ID == ((CBoxDevBOXRECOVERY)other)._BoxDevBOXRECOVERY.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidBOXRECOVERY_MODE(_BoxDevBOXRECOVERY.BOXRECOVERY_MODE)
				&& IsValidID(_BoxDevBOXRECOVERY.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 140 is Constants.EDataType.BoxDevBOXRECOVERY; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevBOXRECOVERY, 2);
			try
			{
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 1 + 4;
				payload.Payload = new byte[payloadLength];
				payload.Payload[payloadOffSet++] = _BoxDevBOXRECOVERY.BOXRECOVERY_MODE;
				BitConverter.GetBytes(_BoxDevBOXRECOVERY.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevBOXRECOVERY)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					BOXRECOVERY_MODE = payload.Payload[payloadOffSet++];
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
			string configBeginning = string.Format("{0},{1},", Constants.BoxDevBOXRECOVERY_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevBOXRECOVERY_BlockNumber, Constants.BOXRECOVERY_MODE_ParameterNumber, BOXRECOVERY_MODE);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.BoxDevBOXRECOVERY_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			// Any other sub-block or parameter number leaves macrostring as it was.
			if (subBlockNumber == 8)
				switch (parameterNumber)
				{
				case 1:
					macrostring = string.Format("{0},{1}", prefix, BOXRECOVERY_MODE);
					break;
				}
		}

		protected bool IsValidBOXRECOVERY_MODE(byte boxrecovery_mode)
		{
			bool rValue = true;
			if (boxrecovery_mode < 0 || boxrecovery_mode > 1)
			{
				rValue = false;
			}
			else if ((boxrecovery_mode - 0) % 1 != 0 && boxrecovery_mode != 1)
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
