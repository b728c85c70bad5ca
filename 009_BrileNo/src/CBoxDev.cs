using System;
using System.ComponentModel;

namespace BrileNo
{
	/// <summary>
	/// Version-1 box settings: an ID and its 12 blocks, in the fixed order of IBoxDev. The payload holds the
	/// ID, then each block's payload in that order; the EPA config lines are the blocks' lines
	/// behind the prefix "13,<ID>,".
	/// </summary>
	public class CBoxDev : IBoxDev, INotifyPropertyChanged
	{
		private UInt32 _BoxDevID;
		private CBoxDevLEVEL _BoxDevLEVEL = new CBoxDevLEVEL();
		private CBoxDevBOARD _BoxDevBOARD = new CBoxDevBOARD();
		private CBoxDevCLOCK _BoxDevCLOCK = new CBoxDevCLOCK();
		private CBoxDevLOCATION _BoxDevLOCATION = new CBoxDevLOCATION();
		private CBoxDevSERIAL_PORT _BoxDevSERIAL_PORT = new CBoxDevSERIAL_PORT();
		private CBoxDevETHERNET_PORT _BoxDevETHERNET_PORT = new CBoxDevETHERNET_PORT();
		private CBoxDevREDUNDANCY _BoxDevREDUNDANCY = new CBoxDevREDUNDANCY();
		private CBoxDevBOXRECOVERY _BoxDevBOXRECOVERY = new CBoxDevBOXRECOVERY();
		private CBoxDevSMTP _BoxDevSMTP = new CBoxDevSMTP();
		private CBoxDevCREDENTIALS _BoxDevCREDENTIALS = new CBoxDevCREDENTIALS();
		private CBoxDevDANTE_MAIN _BoxDevDANTE_MAIN = new CBoxDevDANTE_MAIN();
		private CBoxDevDANTE_EXP _BoxDevDANTE_EXP = new CBoxDevDANTE_EXP();
		private CBoxDevTEST _BoxDevTEST = new CBoxDevTEST();
		private CBoxDevREDUNDANT_ETHERNET_PORT _BoxDevREDUNDANT_ETHERNET_PORT = new CBoxDevREDUNDANT_ETHERNET_PORT();
		private CBoxDevRESPONSE _BoxDevRESPONSE = new CBoxDevRESPONSE();
		private CBoxDevLOCATE_BUTTON _BoxDevLOCATE_BUTTON = new CBoxDevLOCATE_BUTTON();

		public CBoxDev()
		{
			SetDefaultValues();
		}

		public UInt32 ID
		{
			get { return _BoxDevID; }
			set
			{
				if (IsValidID(value))
				{
					_BoxDevID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public CBoxDevLEVEL BoxDevLEVEL
		{
			get { return _BoxDevLEVEL; }
			set { _BoxDevLEVEL = value; }
		}

		public CBoxDevBOARD BoxDevBOARD
		{
			get { return _BoxDevBOARD; }
			set { _BoxDevBOARD = value; }
		}

		public CBoxDevCLOCK BoxDevCLOCK
		{
			get { return _BoxDevCLOCK; }
			set { _BoxDevCLOCK = value; }
		}

		public CBoxDevLOCATION BoxDevLOCATION
		{
			get { return _BoxDevLOCATION; }
			set { _BoxDevLOCATION = value; }
		}

		public CBoxDevSERIAL_PORT BoxDevSERIAL_PORT
		{
			get { return _BoxDevSERIAL_PORT; }
			set { _BoxDevSERIAL_PORT = value; }
		}

		public CBoxDevETHERNET_PORT BoxDevETHERNET_PORT
		{
			get { return _BoxDevETHERNET_PORT; }
			set { _BoxDevETHERNET_PORT = value; }
		}

		public CBoxDevREDUNDANCY BoxDevREDUNDANCY
		{
			get { return _BoxDevREDUNDANCY; }
			set { _BoxDevREDUNDANCY = value; }
		}

		public CBoxDevBOXRECOVERY BoxDevBOXRECOVERY
		{
			get { return _BoxDevBOXRECOVERY; }
			set { _BoxDevBOXRECOVERY = value; }
		}

		public CBoxDevSMTP BoxDevSMTP
		{
			get { return _BoxDevSMTP; }
			set { _BoxDevSMTP = value; }
		}

		public CBoxDevCREDENTIALS BoxDevCREDENTIALS
		{
			get { return _BoxDevCREDENTIALS; }
			set { _BoxDevCREDENTIALS = value; }
		}

		public CBoxDevDANTE_MAIN BoxDevDANTE_MAIN
		{
			get { return _BoxDevDANTE_MAIN; }
			set { _BoxDevDANTE_MAIN = value; }
		}

		public CBoxDevDANTE_EXP BoxDevDANTE_EXP
		{
			get { return _BoxDevDANTE_EXP; }
			set { _BoxDevDANTE_EXP = value; }
		}

		public CBoxDevTEST BoxDevTEST
		{
			get { return _BoxDevTEST; }
			set { _BoxDevTEST = value; }
		}

		public CBoxDevREDUNDANT_ETHERNET_PORT BoxDevREDUNDANT_ETHERNET_PORT
		{
			get { return _BoxDevREDUNDANT_ETHERNET_PORT; }
			set { _BoxDevREDUNDANT_ETHERNET_PORT = value; }
		}

		public CBoxDevRESPONSE BoxDevRESPONSE
		{
			get { return _BoxDevRESPONSE; }
			set { _BoxDevRESPONSE = value; }
		}

		public CBoxDevLOCATE_BUTTON BoxDevLOCATE_BUTTON
		{
			get { return _BoxDevLOCATE_BUTTON; }
			set { _BoxDevLOCATE_BUTTON = value; }
		}

		public virtual void SetDefaultValues()
		{
			ID = 0;
			_BoxDevLEVEL.SetDefaultValues();
			_BoxDevBOARD.SetDefaultValues();
			_BoxDevCLOCK.SetDefaultValues();
			_BoxDevLOCATION.SetDefaultValues();
			_BoxDevSERIAL_PORT.SetDefaultValues();
			_BoxDevETHERNET_PORT.SetDefaultValues();
			_BoxDevREDUNDANCY.SetDefaultValues();
			_BoxDevBOXRECOVERY.SetDefaultValues();
			_BoxDevSMTP.SetDefaultValues();
			_BoxDevCREDENTIALS.SetDefaultValues();
			_BoxDevDANTE_MAIN.SetDefaultValues();
			_BoxDevDANTE_EXP.SetDefaultValues();
			_BoxDevTEST.SetDefaultValues();
			_BoxDevREDUNDANT_ETHERNET_PORT.SetDefaultValues();
			_BoxDevRESPONSE.SetDefaultValues();
			_BoxDevLOCATE_BUTTON.SetDefaultValues();
		}

		public void SetValues(CBoxDev boxdev)
		{
			ID = boxdev.ID;
			_BoxDevLEVEL.SetValues(boxdev.BoxDevLEVEL);
			_BoxDevBOARD.SetValues(boxdev.BoxDevBOARD);
			_BoxDevCLOCK.SetValues(boxdev.BoxDevCLOCK);
			_BoxDevLOCATION.SetValues(boxdev.BoxDevLOCATION);
			_BoxDevSERIAL_PORT.SetValues(boxdev.BoxDevSERIAL_PORT);
			_BoxDevETHERNET_PORT.SetValues(boxdev.BoxDevETHERNET_PORT);
			_BoxDevREDUNDANCY.SetValues(boxdev.BoxDevREDUNDANCY);
			_BoxDevBOXRECOVERY.SetValues(boxdev.BoxDevBOXRECOVERY);
			_BoxDevSMTP.SetValues(boxdev.BoxDevSMTP);
			_BoxDevCREDENTIALS.SetValues(boxdev.BoxDevCREDENTIALS);
			_BoxDevDANTE_MAIN.SetValues(boxdev.BoxDevDANTE_MAIN);
			_BoxDevDANTE_EXP.SetValues(boxdev.BoxDevDANTE_EXP);
			_BoxDevTEST.SetValues(boxdev.BoxDevTEST);
			_BoxDevREDUNDANT_ETHERNET_PORT.SetValues(boxdev.BoxDevREDUNDANT_ETHERNET_PORT);
			_BoxDevRESPONSE.SetValues(boxdev.BoxDevRESPONSE);
			_BoxDevLOCATE_BUTTON.SetValues(boxdev.BoxDevLOCATE_BUTTON);
		}

		public override bool Equals(object other)
		{
			return ((other is CBoxDev)
				&& (_BoxDevID == ((CBoxDev)other)._BoxDevID)
				&& _BoxDevLEVEL.Equals(((CBoxDev)other)._BoxDevLEVEL)
				&& _BoxDevBOARD.Equals(((CBoxDev)other)._BoxDevBOARD)
				&& _BoxDevCLOCK.Equals(((CBoxDev)other)._BoxDevCLOCK)
				&& _BoxDevLOCATION.Equals(((CBoxDev)other)._BoxDevLOCATION)
				&& _BoxDevSERIAL_PORT.Equals(((CBoxDev)other)._BoxDevSERIAL_PORT)
				&& _BoxDevETHERNET_PORT.Equals(((CBoxDev)other)._BoxDevETHERNET_PORT)
				&& _BoxDevREDUNDANCY.Equals(((CBoxDev)other)._BoxDevREDUNDANCY)
				&& _BoxDevBOXRECOVERY.Equals(((CBoxDev)other)._BoxDevBOXRECOVERY)
				&& _BoxDevSMTP.Equals(((CBoxDev)other)._BoxDevSMTP)
				&& _BoxDevCREDENTIALS.Equals(((CBoxDev)other)._BoxDevCREDENTIALS)
				&& _BoxDevDANTE_MAIN.Equals(((CBoxDev)other)._BoxDevDANTE_MAIN)
				&& _BoxDevDANTE_EXP.Equals(((CBoxDev)other)._BoxDevDANTE_EXP)
				&& _BoxDevTEST.Equals(((CBoxDev)other)._BoxDevTEST)
				&& _BoxDevREDUNDANT_ETHERNET_PORT.Equals(((CBoxDev)other)._BoxDevREDUNDANT_ETHERNET_PORT)
				&& _BoxDevRESPONSE.Equals(((CBoxDev)other)._BoxDevRESPONSE)
				&& _BoxDevLOCATE_BUTTON.Equals(((CBoxDev)other)._BoxDevLOCATE_BUTTON));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidID(_BoxDevID)
				&& _BoxDevLEVEL.IsValid()
				&& _BoxDevBOARD.IsValid()
				&& _BoxDevCLOCK.IsValid()
				&& _BoxDevLOCATION.IsValid()
				&& _BoxDevSERIAL_PORT.IsValid()
				&& _BoxDevETHERNET_PORT.IsValid()
				&& _BoxDevREDUNDANCY.IsValid()
				&& _BoxDevBOXRECOVERY.IsValid()
				&& _BoxDevSMTP.IsValid()
				&& _BoxDevCREDENTIALS.IsValid()
				&& _BoxDevDANTE_MAIN.IsValid()
				&& _BoxDevDANTE_EXP.IsValid()
				&& _BoxDevTEST.IsValid()
				&& _BoxDevREDUNDANT_ETHERNET_PORT.IsValid()
				&& _BoxDevRESPONSE.IsValid()
				&& _BoxDevLOCATE_BUTTON.IsValid());
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 23 is Constants.EDataType.BoxDev.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDev, 2);
			try
			{
				C1Packet.SPayload[] blocks = new C1Packet.SPayload[16];
				_BoxDevLEVEL.GetPayloadData(out blocks[0]);
				_BoxDevBOARD.GetPayloadData(out blocks[1]);
				_BoxDevCLOCK.GetPayloadData(out blocks[2]);
				_BoxDevLOCATION.GetPayloadData(out blocks[3]);
				_BoxDevSERIAL_PORT.GetPayloadData(out blocks[4]);
				_BoxDevETHERNET_PORT.GetPayloadData(out blocks[5]);
				_BoxDevREDUNDANCY.GetPayloadData(out blocks[6]);
				_BoxDevBOXRECOVERY.GetPayloadData(out blocks[7]);
				_BoxDevSMTP.GetPayloadData(out blocks[8]);
				_BoxDevCREDENTIALS.GetPayloadData(out blocks[9]);
				_BoxDevDANTE_MAIN.GetPayloadData(out blocks[10]);
				_BoxDevDANTE_EXP.GetPayloadData(out blocks[11]);
				_BoxDevTEST.GetPayloadData(out blocks[12]);
				_BoxDevREDUNDANT_ETHERNET_PORT.GetPayloadData(out blocks[13]);
				_BoxDevRESPONSE.GetPayloadData(out blocks[14]);
				_BoxDevLOCATE_BUTTON.GetPayloadData(out blocks[15]);
				UInt32 payloadLength = 4;
				foreach (C1Packet.SPayload block in blocks)
				{
					payloadLength += block.Header.PayloadLength;
				}
				payload.Payload = new byte[payloadLength];
				UInt32 payloadOffSet = 0;
				BitConverter.GetBytes(_BoxDevID).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += 4;
				foreach (C1Packet.SPayload block in blocks)
				{
					C1Packet.PayloadToByteArray(block).CopyTo(payload.Payload, payloadOffSet);
					payloadOffSet += block.Header.PayloadLength;
				}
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDev)
			{
				try
				{
					UInt32 index = 0;
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					}
					index += 4;
					_BoxDevLEVEL.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevBOARD.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevCLOCK.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevLOCATION.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevSERIAL_PORT.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevETHERNET_PORT.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevREDUNDANCY.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevBOXRECOVERY.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevSMTP.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevCREDENTIALS.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevDANTE_MAIN.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevDANTE_EXP.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevTEST.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevREDUNDANT_ETHERNET_PORT.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevRESPONSE.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
					_BoxDevLOCATE_BUTTON.SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy);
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
			string configBeginning = string.Format("{0},{1},", Constants.BoxDev_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
			_BoxDevLEVEL.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevBOARD.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevCLOCK.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevLOCATION.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevSERIAL_PORT.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevETHERNET_PORT.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevREDUNDANCY.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevBOXRECOVERY.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevSMTP.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevCREDENTIALS.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevDANTE_MAIN.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevDANTE_EXP.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevTEST.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevREDUNDANT_ETHERNET_PORT.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevRESPONSE.GetEPAConfigString(configBeginning, ref configString);
			_BoxDevLOCATE_BUTTON.GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.BoxDev_BlockNumber, ID);
		}

		/// <summary>
		/// Hands the request to the block whose number is subBlockNumber with the prefix
		/// "prefix,subBlock,parameter", so a block with a value gives "prefix,subBlock,parameter,value".
		/// </summary>
		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			string macroPrefix = string.Format("{0},{1},{2}", prefix, subBlockNumber, parameterNumber);
			switch (subBlockNumber)
			{
				case 1:
					_BoxDevLEVEL.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 2:
					_BoxDevBOARD.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 3:
					_BoxDevCLOCK.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 4:
					_BoxDevLOCATION.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 5:
					_BoxDevSERIAL_PORT.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 6:
					_BoxDevETHERNET_PORT.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 7:
					_BoxDevREDUNDANCY.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 8:
					_BoxDevBOXRECOVERY.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 9:
					_BoxDevSMTP.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 10:
					_BoxDevCREDENTIALS.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 11:
					_BoxDevDANTE_MAIN.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 12:
					_BoxDevDANTE_EXP.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 13:
					_BoxDevTEST.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 14:
					_BoxDevREDUNDANT_ETHERNET_PORT.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 15:
					_BoxDevRESPONSE.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
				case 16:
					_BoxDevLOCATE_BUTTON.GetEPAMacroString(macroPrefix, subBlockNumber, parameterNumber, ref macrostring);
					break;
			}
		}

		protected bool IsValidID(UInt32 id)
		{
			return (id <= 4294967040);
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
