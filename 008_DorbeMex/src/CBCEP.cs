using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace DorbeMex
{
	/// <summary>
	/// Version-1 command block 0: BCEP_BXN, BCEP_EPT, BCEP_EPN, BCEP_BN, BCEP_PN, BCEP_PV,
	/// BCEP_MSGL, BCEP_MSG and an ID, each checked by its setter against the Constants.cs limits,
	/// and converted to and from a binary payload and EPA config lines.
	/// </summary>
	public class CBCEP : IBCEP, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SBCEP
		{
			public float BCEP_BXN;
			public float BCEP_EPT;
			public float BCEP_EPN;
			public float BCEP_BN;
			public float BCEP_PN;
			public float BCEP_PV;
			public float BCEP_MSGL;
			public string BCEP_MSG;
			public UInt32 ID;
		}

		private SBCEP _BCEP;

		public CBCEP()
		{
			_BCEP.BCEP_MSG = string.Empty;
			SetDefaultValues();
		}

		public float BCEP_BXN
		{
			get { return _BCEP.BCEP_BXN; }
			set
			{
				if (IsValidBCEP_BXN(value))
				{
					_BCEP.BCEP_BXN = value;
					OnPropertyChanged("BCEP_BXN");
				}
			}
		}

		public float BCEP_EPT
		{
			get { return _BCEP.BCEP_EPT; }
			set
			{
				if (IsValidBCEP_EPT(value))
				{
					_BCEP.BCEP_EPT = value;
					OnPropertyChanged("BCEP_EPT");
				}
			}
		}

		public float BCEP_EPN
		{
			get { return _BCEP.BCEP_EPN; }
			set
			{
				if (IsValidBCEP_EPN(value))
				{
					_BCEP.BCEP_EPN = value;
					OnPropertyChanged("BCEP_EPN");
				}
			}
		}

		public float BCEP_BN
		{
			get { return _BCEP.BCEP_BN; }
			set
			{
				if (IsValidBCEP_BN(value))
				{
					_BCEP.BCEP_BN = value;
					OnPropertyChanged("BCEP_BN");
				}
			}
		}

		public float BCEP_PN
		{
			get { return _BCEP.BCEP_PN; }
			set
			{
				if (IsValidBCEP_PN(value))
				{
					_BCEP.BCEP_PN = value;
					OnPropertyChanged("BCEP_PN");
				}
			}
		}

		public float BCEP_PV
		{
			get { return _BCEP.BCEP_PV; }
			set
			{
				if (IsValidBCEP_PV(value))
				{
					_BCEP.BCEP_PV = value;
					OnPropertyChanged("BCEP_PV");
				}
			}
		}

		public float BCEP_MSGL
		{
			get { return _BCEP.BCEP_MSGL; }
			set
			{
				if (IsValidBCEP_MSGL(value))
				{
					_BCEP.BCEP_MSGL = value;
					OnPropertyChanged("BCEP_MSGL");
				}
			}
		}

		public string BCEP_MSG
		{
			get { return _BCEP.BCEP_MSG; }
			set
			{
				if (IsValidBCEP_MSG(value))
				{
					_BCEP.BCEP_MSG = value;
					OnPropertyChanged("BCEP_MSG");
				}
			}
		}

		public UInt32 ID
		{
			get { return _BCEP.ID; }
			set
			{
				if (IsValidID(value))
				{
					_BCEP.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			BCEP_BXN = 0;
			BCEP_EPT = 0;
			BCEP_EPN = 0;
			BCEP_BN = 0;
			BCEP_PN = 0;
			BCEP_PV = 0;
			BCEP_MSGL = 0;
			BCEP_MSG = "";
			ID = 0;
		}

		public void SetValues(CBCEP bcep)
		{
			BCEP_BXN = bcep.BCEP_BXN;
			BCEP_EPT = bcep.BCEP_EPT;
			BCEP_EPN = bcep.BCEP_EPN;
			BCEP_BN = bcep.BCEP_BN;
			BCEP_PN = bcep.BCEP_PN;
			BCEP_PV = bcep.BCEP_PV;
			BCEP_MSGL = bcep.BCEP_MSGL;
			BCEP_MSG = bcep.BCEP_MSG;
			ID = bcep.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CBCEP)
				&& (_BCEP.BCEP_BXN == ((CBCEP)other)._BCEP.BCEP_BXN)
				&& (_BCEP.BCEP_EPT == ((CBCEP)other)._BCEP.BCEP_EPT)
				&& (_BCEP.BCEP_EPN == ((CBCEP)other)._BCEP.BCEP_EPN)
				&& (_BCEP.BCEP_BN == ((CBCEP)other)._BCEP.BCEP_BN)
				&& (_BCEP.BCEP_PN == ((CBCEP)other)._BCEP.BCEP_PN)
				&& (_BCEP.BCEP_PV == ((CBCEP)other)._BCEP.BCEP_PV)
				&& (_BCEP.BCEP_MSGL == ((CBCEP)other)._BCEP.BCEP_MSGL)
				&& (_BCEP.BCEP_MSG == ((CBCEP)other)._BCEP.BCEP_MSG)
				&& (_BCEP.ID == ((CBCEP)other)._BCEP.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidBCEP_BXN(_BCEP.BCEP_BXN)
				&& IsValidBCEP_EPT(_BCEP.BCEP_EPT)
				&& IsValidBCEP_EPN(_BCEP.BCEP_EPN)
				&& IsValidBCEP_BN(_BCEP.BCEP_BN)
				&& IsValidBCEP_PN(_BCEP.BCEP_PN)
				&& IsValidBCEP_PV(_BCEP.BCEP_PV)
				&& IsValidBCEP_MSGL(_BCEP.BCEP_MSGL)
				&& IsValidBCEP_MSG(_BCEP.BCEP_MSG)
				&& IsValidID(_BCEP.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 156 is Constants.EDataType.BCEP; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BCEP, 1);
			try
			{
				C1Packet.SPayload bcep_msg = C1Packet.CreateStringPayload(_BCEP.BCEP_MSG, 0);
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = 4 + 4 + 4 + 4 + 4 + 4 + 4 + bcep_msg.Header.PayloadLength + 4;
				payload.Payload = new byte[payloadLength];
				BitConverter.GetBytes(_BCEP.BCEP_BXN).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes(_BCEP.BCEP_EPT).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes(_BCEP.BCEP_EPN).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes(_BCEP.BCEP_BN).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes(_BCEP.BCEP_PN).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes(_BCEP.BCEP_PV).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				BitConverter.GetBytes(_BCEP.BCEP_MSGL).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				C1Packet.PayloadToByteArray(bcep_msg).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += bcep_msg.Header.PayloadLength;
				BitConverter.GetBytes(_BCEP.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BCEP)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					BCEP_BXN = BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
					BCEP_EPT = BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
					BCEP_EPN = BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
					BCEP_BN = BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
					BCEP_PN = BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
					BCEP_PV = BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
					BCEP_MSGL = BitConverter.ToSingle(payload.Payload, (int)payloadOffSet);
					payloadOffSet += 4;
					C1Packet.SPayload bcep_msg = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					BCEP_MSG = Encoding.UTF8.GetString(bcep_msg.Payload);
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
			string configBeginning = string.Format("{0},{1},", Constants.BCEP_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_BXN_ParameterNumber, BCEP_BXN);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_EPT_ParameterNumber, BCEP_EPT);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_EPN_ParameterNumber, BCEP_EPN);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_BN_ParameterNumber, BCEP_BN);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_PN_ParameterNumber, BCEP_PN);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_PV_ParameterNumber, BCEP_PV);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_MSGL_ParameterNumber, BCEP_MSGL);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BCEP_BlockNumber, Constants.BCEP_MSG_ParameterNumber, BCEP_MSG);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.BCEP_BlockNumber, ID);
		}

		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			UInt32 payloadLen = 4 + 2 + 4 + 4 + 2 + 10 + 4 + 0;
			payloadLength = string.Format("{0}", payloadLen);
		}

		/// <summary>
		/// Appends the numbers in the fixed widths of their _MaxParameterSize constants, then the
		/// message with no length or terminator. ID is not included.
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{
			payload += C1Packet.ConvertNumberToString(BCEP_BXN, 4, BCEP_BXN.ToString().Length);
			payload += C1Packet.ConvertNumberToString(BCEP_EPT, 2, BCEP_EPT.ToString().Length);
			payload += C1Packet.ConvertNumberToString(BCEP_EPN, 4, BCEP_EPN.ToString().Length);
			payload += C1Packet.ConvertNumberToString(BCEP_BN, 4, BCEP_BN.ToString().Length);
			payload += C1Packet.ConvertNumberToString(BCEP_PN, 2, BCEP_PN.ToString().Length);
			payload += C1Packet.ConvertNumberToString(BCEP_PV, 10, BCEP_PV.ToString().Length);
			payload += C1Packet.ConvertNumberToString(BCEP_MSGL, 4, BCEP_MSGL.ToString().Length);
			payload += BCEP_MSG;
		}

		/// <summary>
		/// Reads the fields in the order and widths GetEPACommandPayload writes them; the message
		/// takes whatever remains. ID keeps its current value.
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
			int startIdx = 0;
			BCEP_BXN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, 4));
			BCEP_EPT = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, 2));
			BCEP_EPN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, 4));
			BCEP_BN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, 4));
			BCEP_PN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, 2));
			BCEP_PV = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, 10));
			BCEP_MSGL = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref startIdx, 4));
			BCEP_MSG = payload.Substring(startIdx);
		}

		protected bool IsValidBCEP_BXN(float bcep_bxn)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(bcep_bxn * 1000.0f) < Convert.ToInt64(-999f * 1000.0f) || Convert.ToInt64(bcep_bxn * 1000.0f) > Convert.ToInt64(9999f * 1000.0f))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(bcep_bxn * 1000.0f) % Convert.ToInt64(0.01f * 1000.0f)) != 0 && bcep_bxn != 9999f)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidBCEP_EPT(float bcep_ept)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(bcep_ept * 1000.0f) < Convert.ToInt64(-9f * 1000.0f) || Convert.ToInt64(bcep_ept * 1000.0f) > Convert.ToInt64(99f * 1000.0f))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(bcep_ept * 1000.0f) % Convert.ToInt64(0.01f * 1000.0f)) != 0 && bcep_ept != 99f)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidBCEP_EPN(float bcep_epn)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(bcep_epn * 1000.0f) < Convert.ToInt64(-999f * 1000.0f) || Convert.ToInt64(bcep_epn * 1000.0f) > Convert.ToInt64(9999f * 1000.0f))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(bcep_epn * 1000.0f) % Convert.ToInt64(0.01f * 1000.0f)) != 0 && bcep_epn != 9999f)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidBCEP_BN(float bcep_bn)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(bcep_bn * 1000.0f) < Convert.ToInt64(-999f * 1000.0f) || Convert.ToInt64(bcep_bn * 1000.0f) > Convert.ToInt64(9999f * 1000.0f))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(bcep_bn * 1000.0f) % Convert.ToInt64(0.01f * 1000.0f)) != 0 && bcep_bn != 9999f)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidBCEP_PN(float bcep_pn)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(bcep_pn * 1000.0f) < Convert.ToInt64(-9f * 1000.0f) || Convert.ToInt64(bcep_pn * 1000.0f) > Convert.ToInt64(99f * 1000.0f))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(bcep_pn * 1000.0f) % Convert.ToInt64(0.01f * 1000.0f)) != 0 && bcep_pn != 99f)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidBCEP_PV(float bcep_pv)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(bcep_pv * 1000.0f) < Convert.ToInt64(-1000000000f * 1000.0f) || Convert.ToInt64(bcep_pv * 1000.0f) > Convert.ToInt64(10000000000f * 1000.0f))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(bcep_pv * 1000.0f) % Convert.ToInt64(0.01f * 1000.0f)) != 0 && bcep_pv != 10000000000f)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidBCEP_MSGL(float bcep_msgl)
		{
			bool rValue = true;
			// Compared in thousandths, as the sibling blocks do.
			if (Convert.ToInt64(bcep_msgl * 1000.0f) < Convert.ToInt64(-999f * 1000.0f) || Convert.ToInt64(bcep_msgl * 1000.0f) > Convert.ToInt64(9999f * 1000.0f))
			{
				rValue = false;
			}
			else if ((Convert.ToInt64(bcep_msgl * 1000.0f) % Convert.ToInt64(0.01f * 1000.0f)) != 0 && bcep_msgl != 9999f)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidBCEP_MSG(string bcep_msg)
		{
			bool rValue = true;
			if (bcep_msg == null)
			{
				rValue = false;
			}
			else if (bcep_msg.Length < 0 || bcep_msg.Length > 8192)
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
