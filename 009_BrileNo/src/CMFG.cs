using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Version-1 command block 0: MFG_BXN, MFG_MSGL, MFG_MSG and an ID, each checked by its setter
	/// against the Constants.cs limits, and converted to and from a binary payload and EPA config
	/// lines.
	/// </summary>
	public class CMFG : IMFG, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SMFG
		{
			public decimal MFG_BXN;
			public decimal MFG_MSGL;
			public string MFG_MSG;
			public UInt32 ID;
		}

		private SMFG _MFG;

		public CMFG()
		{
			_MFG.MFG_MSG = string.Empty;
			SetDefaultValues();
		}

		public decimal MFG_BXN
		{
			get { return _MFG.MFG_BXN; }
			set
			{
				if (IsValidMFG_BXN(value))
				{
					_MFG.MFG_BXN = value;
					OnPropertyChanged("MFG_BXN");
				}
			}
		}

		public decimal MFG_MSGL
		{
			get { return _MFG.MFG_MSGL; }
			set
			{
				if (IsValidMFG_MSGL(value))
				{
					_MFG.MFG_MSGL = value;
					OnPropertyChanged("MFG_MSGL");
				}
			}
		}

		public string MFG_MSG
		{
			get { return _MFG.MFG_MSG; }
			set
			{
				if (IsValidMFG_MSG(value))
				{
					_MFG.MFG_MSG = value;
					OnPropertyChanged("MFG_MSG");
				}
			}
		}

		public UInt32 ID
		{
			get { return _MFG.ID; }
			set
			{
				if (IsValidID(value))
				{
					_MFG.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			MFG_BXN = 0;
			MFG_MSGL = 0;
			MFG_MSG = "";
			ID = 0;
		}

		public void SetValues(CMFG mfg)
		{
			MFG_BXN = mfg.MFG_BXN;
			MFG_MSGL = mfg.MFG_MSGL;
			MFG_MSG = mfg.MFG_MSG;
			ID = mfg.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CMFG)
				&& (_MFG.MFG_BXN == ((CMFG)other)._MFG.MFG_BXN)
				&& (_MFG.MFG_MSGL == ((CMFG)other)._MFG.MFG_MSGL)
				&& (_MFG.MFG_MSG == ((CMFG)other)._MFG.MFG_MSG)
				&& (_MFG.ID == ((CMFG)other)._MFG.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidMFG_BXN(_MFG.MFG_BXN)
				&& IsValidMFG_MSGL(_MFG.MFG_MSGL)
				&& IsValidMFG_MSG(_MFG.MFG_MSG)
				&& IsValidID(_MFG.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 165 is Constants.EDataType.MFG; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MFG, 2);
			try
			{
				C1Packet.SPayload mfg_msg = C1Packet.CreateStringPayload(_MFG.MFG_MSG, 0);
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 4 + 4 + mfg_msg.Header.PayloadLength + 4;
				payload.Payload = new byte[payloadLength];
				BitConverter.GetBytes((float)_MFG.MFG_BXN).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes((float)_MFG.MFG_MSGL).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				C1Packet.PayloadToByteArray(mfg_msg).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += mfg_msg.Header.PayloadLength;
				BitConverter.GetBytes(_MFG.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.MFG)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					MFG_BXN = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
					MFG_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
					C1Packet.SPayload mfg_msg = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					MFG_MSG = Encoding.UTF8.GetString(mfg_msg.Payload);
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
			string configBeginning = string.Format("{0},{1},", Constants.MFG_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MFG_BlockNumber, Constants.MFG_BXN_ParameterNumber, MFG_BXN);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MFG_BlockNumber, Constants.MFG_MSGL_ParameterNumber, MFG_MSGL);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.MFG_BlockNumber, Constants.MFG_MSG_ParameterNumber, MFG_MSG);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.MFG_BlockNumber, ID);
		}

		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			UInt32 payloadLen = 4 + 4 + 0;
			payloadLength = string.Format("{0}", payloadLen);
		}

		/// <summary>
		/// Appends the numbers in the fixed widths of their _MaxParameterSize constants, then the
		/// message with no length or terminator. ID is not included.
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{
			payload += C1Packet.ConvertNumberToString((double)MFG_BXN, 4, MFG_BXN.ToString().Length);
			payload += C1Packet.ConvertNumberToString((double)MFG_MSGL, 4, MFG_MSGL.ToString().Length);
			payload += MFG_MSG;
		}

		/// <summary>
		/// Reads the fields in the order and widths GetEPACommandPayload writes them; the message
		/// takes whatever remains. ID keeps its current value.
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
			int startIdx = 0;
			MFG_BXN = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, 4));
			MFG_MSGL = (decimal)Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, 4));
			MFG_MSG = payload.Substring(startIdx);
		}

		protected bool IsValidMFG_BXN(decimal mfg_bxn)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(mfg_bxn * 1000.0m) < Convert.ToInt64(-999m * 1000.0m) || Convert.ToInt64(mfg_bxn * 1000.0m) > Convert.ToInt64(9999m * 1000.0m))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(mfg_bxn * 1000.0m) % Convert.ToInt64(0.01m * 1000.0m)) != 0 && mfg_bxn != 9999m)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidMFG_MSGL(decimal mfg_msgl)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(mfg_msgl * 1000.0m) < Convert.ToInt64(-999m * 1000.0m) || Convert.ToInt64(mfg_msgl * 1000.0m) > Convert.ToInt64(9999m * 1000.0m))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(mfg_msgl * 1000.0m) % Convert.ToInt64(0.01m * 1000.0m)) != 0 && mfg_msgl != 9999m)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidMFG_MSG(string mfg_msg)
		{
			bool rValue = true;
			if (mfg_msg == null)
			{
				rValue = false;
			}
			else if (mfg_msg.Length < 0 || mfg_msg.Length > 8192)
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
