using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace BrileNo
{
	/// <summary>
	/// Version-1 box settings block 10: CREDENTIALS_USERNAME, CREDENTIALS_PASSWORD and an ID, each
	/// checked by its setter against the Constants.cs limits, and converted to and from a binary
	/// payload and EPA config lines.
	/// </summary>
	public class CBoxDevCREDENTIALS : IBoxDevCREDENTIALS, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SBoxDevCREDENTIALS
		{
			public string CREDENTIALS_USERNAME;
			public string CREDENTIALS_PASSWORD;
			public UInt32 ID;
		}

		private SBoxDevCREDENTIALS _BoxDevCREDENTIALS;

		public CBoxDevCREDENTIALS()
		{
			_BoxDevCREDENTIALS.CREDENTIALS_USERNAME = string.Empty;
			_BoxDevCREDENTIALS.CREDENTIALS_PASSWORD = string.Empty;
			SetDefaultValues();
		}

		public string CREDENTIALS_USERNAME
		{
			get { return _BoxDevCREDENTIALS.CREDENTIALS_USERNAME; }
			set
			{
				if (IsValidCREDENTIALS_USERNAME(value))
				{
					_BoxDevCREDENTIALS.CREDENTIALS_USERNAME = value;
					OnPropertyChanged("CREDENTIALS_USERNAME");
				}
			}
		}

		public string CREDENTIALS_PASSWORD
		{
			get { return _BoxDevCREDENTIALS.CREDENTIALS_PASSWORD; }
			set
			{
				if (IsValidCREDENTIALS_PASSWORD(value))
				{
					_BoxDevCREDENTIALS.CREDENTIALS_PASSWORD = value;
					OnPropertyChanged("CREDENTIALS_PASSWORD");
				}
			}
		}

		public UInt32 ID
		{
			get { return _BoxDevCREDENTIALS.ID; }
			set
			{
				if (IsValidID(value))
				{
					_BoxDevCREDENTIALS.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			CREDENTIALS_USERNAME = "";
			CREDENTIALS_PASSWORD = "";
			ID = 0;
		}

		public void SetValues(CBoxDevCREDENTIALS boxdevcredentials)
		{
			CREDENTIALS_USERNAME = boxdevcredentials.CREDENTIALS_USERNAME;
			CREDENTIALS_PASSWORD = boxdevcredentials.CREDENTIALS_PASSWORD;
			ID = boxdevcredentials.ID;
		}

		public override bool Equals(object other)
		{
			return ((other is CBoxDevCREDENTIALS)
				&& (_BoxDevCREDENTIALS.CREDENTIALS_USERNAME == ((CBoxDevCREDENTIALS)other)._BoxDevCREDENTIALS.CREDENTIALS_USERNAME)
				&& (_BoxDevCREDENTIALS.CREDENTIALS_PASSWORD == ((CBoxDevCREDENTIALS)other)._BoxDevCREDENTIALS.CREDENTIALS_PASSWORD)
				&& (_BoxDevCREDENTIALS.ID == ((CBoxDevCREDENTIALS)other)._BoxDevCREDENTIALS.ID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidCREDENTIALS_USERNAME(_BoxDevCREDENTIALS.CREDENTIALS_USERNAME)
				&& IsValidCREDENTIALS_PASSWORD(_BoxDevCREDENTIALS.CREDENTIALS_PASSWORD)
				&& IsValidID(_BoxDevCREDENTIALS.ID));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool rValue = true;
			// Payload type 142 is Constants.EDataType.BoxDevCREDENTIALS; SetPayloadData accepts only this type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevCREDENTIALS, 2);
			try
			{
				C1Packet.SPayload credentials_username = C1Packet.CreateStringPayload(_BoxDevCREDENTIALS.CREDENTIALS_USERNAME, 0);
				C1Packet.SPayload credentials_password = C1Packet.CreateStringPayload(_BoxDevCREDENTIALS.CREDENTIALS_PASSWORD, 0);
				UInt32 payloadOffSet = 0;
				UInt32 payloadLength = credentials_username.Header.PayloadLength + credentials_password.Header.PayloadLength + 4;
				payload.Payload = new byte[payloadLength];
				C1Packet.PayloadToByteArray(credentials_username).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += credentials_username.Header.PayloadLength;
				C1Packet.PayloadToByteArray(credentials_password).CopyTo(payload.Payload, payloadOffSet);
				payloadOffSet += credentials_password.Header.PayloadLength;
				BitConverter.GetBytes(_BoxDevCREDENTIALS.ID).CopyTo(payload.Payload, payloadOffSet);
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
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevCREDENTIALS)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					C1Packet.SPayload credentials_username = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					CREDENTIALS_USERNAME = Encoding.UTF8.GetString(credentials_username.Payload);
					C1Packet.SPayload credentials_password = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadOffSet);
					CREDENTIALS_PASSWORD = Encoding.UTF8.GetString(credentials_password.Payload);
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
			string configBeginning = string.Format("{0},{1},", Constants.BoxDevCREDENTIALS_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevCREDENTIALS_BlockNumber, Constants.CREDENTIALS_USERNAME_ParameterNumber, CREDENTIALS_USERNAME);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.BoxDevCREDENTIALS_BlockNumber, Constants.CREDENTIALS_PASSWORD_ParameterNumber, CREDENTIALS_PASSWORD);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.BoxDevCREDENTIALS_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			// Any other sub-block or parameter number leaves macrostring as it was.
			if (subBlockNumber == 10)
				switch (parameterNumber)
				{
				case 1:
					macrostring = string.Format("{0},{1}", prefix, CREDENTIALS_USERNAME);
					break;
				case 2:
					macrostring = string.Format("{0},{1}", prefix, CREDENTIALS_PASSWORD);
					break;
				}
		}

		protected bool IsValidCREDENTIALS_USERNAME(string credentials_username)
		{
			bool rValue = true;
			if (credentials_username == null)
			{
				rValue = false;
			}
			else if (credentials_username.Length < 0 || credentials_username.Length > 100)
			{
				rValue = false;
			}
			return rValue;
		}

		protected bool IsValidCREDENTIALS_PASSWORD(string credentials_password)
		{
			bool rValue = true;
			if (credentials_password == null)
			{
				rValue = false;
			}
			else if (credentials_password.Length < 0 || credentials_password.Length > 50)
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
