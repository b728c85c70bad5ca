using System;   // Needed for Byte type. 
using System.ComponentModel;

namespace DorbeMex
{
	/// <summary>
	/// This is code is for the MCCF Object Command.
	/// </summary>
	public class CMCCFCmd : IMCCFCmd, INotifyPropertyChanged
	{
		/// <summary>
		/// Created at the field so SetDefaultValues, called from the constructor, has an object to
		/// work on.
		/// </summary>
		private CMCCF _MCCF = new CMCCF();

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="CMCCFCmd"/> class.
		/// </summary>

		public CMCCFCmd()
		{
			SetDefaultValues();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CMCCFCmd"/> class.
		/// </summary>
		/// <param name="mccfcmd">The MCCF command.</param>

		public CMCCFCmd(CMCCFCmd mccfcmd)
			: this()
		{
			SetValues(mccfcmd);
		}

		~CMCCFCmd()
		{
		}

		#endregion

		#region Properties
		public CMCCF MCCF
		{
			get { return _MCCF; }
			set { _MCCF = value; }
		}

		#endregion Properties


		#region Methods
		/// <summary>
		/// Sets the default values.
		/// </summary>

		public virtual void SetDefaultValues()
		{
			MCCF.SetDefaultValues();
			// A command defaults to ID 1, not the 0 that CMCCF uses.
			MCCF.ID = 1;

		}

		/// <summary>
		/// Sets the member variables of this object with the values of the passed in object.
		/// </summary>
		/// <param name="mccfcmd">The MCCF command.</param>

		public void SetValues(CMCCFCmd mccfcmd)
		{
			// Copies the contents into this command's own CMCCF instance, ID included.
			C1Packet.SPayload pMCCF;
			mccfcmd.MCCF.GetPayloadData(out pMCCF);
			MCCF.SetPayloadData(pMCCF, false);
		}

		/// <summary>
		/// Determines whether the specified <see cref="DorbeMex.CMCCFCmd" /> is equal to the current <see cref="DorbeMex.CMCCFCmd" />.
		/// </summary>
		/// <param name="other">The <see cref="DorbeMex.CMCCFCmd" /> to compare with the current <see cref="DorbeMex.CMCCFCmd" /></param>
		/// <returns>
		/// true if the specified <see cref="DorbeMex.CMCCFCmd" /> is equal to the current
		/// <see cref="DorbeMex.CMCCFCmd" />; otherwise, false.
		/// </returns>

		public override bool Equals(object other)
		{
			return ((other is CMCCFCmd) &&
					(_MCCF.Equals((other as CMCCFCmd)._MCCF)));
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// Hash code for the current <see cref="DorbeMex.CMCCFCmd" />.
		/// </returns>

		public override int GetHashCode()
		{
			return (_MCCF.ID.GetHashCode());
		}

		/// <summary>
		/// Determines whether the settings is valid.
		/// </summary>
		/// <returns></returns>

		public virtual bool IsValid()
		{
			bool IsValidSettings = true;

			// SOLRORA_5201: No settings to be valid.
			return (IsValidSettings);
		}

		/// <summary>
		/// Gets the packet.
		/// </summary>
		/// <returns></returns>
		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.MCCFCmd);

			C1Packet.SPayload pMCCF;
			_MCCF.GetPayloadData(out pMCCF);
			UInt32 pos = 0;
			UInt32 size = pMCCF.Header.PayloadLength;

			// The packet payload holds exactly one nested MCCF payload, sized to that payload's
			// length.
			packet.Payload.Payload = new byte[size];
			C1Packet.PayloadToByteArray(pMCCF).CopyTo(packet.Payload.Payload, pos);
			pos += pMCCF.Header.PayloadLength;

			// The packet length is computed only after the payload bytes are copied in.
			C1Packet.CalculatePacketLength(ref packet);

			return (packet);
		}

		/// <summary>
		/// Sets the EPA packet data.
		/// </summary>
		/// <param name="packet">The packet.</param>
		/// <returns></returns>
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool success = true;

			if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.MCCFCmd)
			{
				try
				{
					UInt32 pos = 0;

					C1Packet.SPayload pMCCF = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref pos);
					// isCopy is false, so the ID is taken from the payload as well.
					MCCF.SetPayloadData(pMCCF, false);
				}
				catch
				{
					success = false;
				}
			}
			else
			{
				success = false;
			}
			return (success);
		}

		/// <summary>
		/// EPA XML Generation
		/// </summary>
		/// <returns></returns>

		public virtual void GetEPACommandTypeString(ref string commandType)
		{
			// The command type is the numeric value of MCCF_CMD written as decimal text.
			commandType = ((byte)Constants.EPayloadType.MCCFCmd).ToString();
		}

		public virtual void GetEPACommandPayloadLength(ref string payloadLength)
		{
			_MCCF.GetEPAPayloadLength(ref payloadLength);
		}

		public virtual void GetEPACommandPayload(ref string payload)
		{
			payload = string.Empty; //this is always called from Group.cs which is used for macros and payload generation.
			_MCCF.GetEPACommandPayload(ref payload);

		}

		public virtual void SetEPACommandPayload(string payload)
		{
			_MCCF.SetEPACommandPayload(payload);
		}

		/// <summary>
		/// Equal means equal length, name and ID, as defined by CMCCF.Equals.
		/// </summary>
		public bool MCCFEquals(CMCCF other)
		{
			return (_MCCF.Equals(other));
		}

		#endregion Methods

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		#endregion
	}
}
