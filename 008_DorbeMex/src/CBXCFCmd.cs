/*
 * Wraps one CBXCF as a command. In binary form its payload is nested inside a packet tagged with
 * the BXCFCmd payload type. In text form the command type is "30", and the EPA payload calls go
 * straight to the inner object. Defaults give the inner object ID 1 instead of its own 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DorbeMex
{
	/// <summary>
	/// A command that carries one CBXCF, giving it packet type 30 and command type 30.
	/// </summary>
	public class CBXCFCmd : IBXCFCmd, INotifyPropertyChanged
	{		
		#region Private Fields
		/// <summary>
		/// Created here so the constructor's SetDefaultValues call has an object to reset.
		/// </summary>
		private CBXCF _BXCF = new CBXCF();
		#endregion
		#region Constructors
		
		public CBXCFCmd()
		{
			
			SetDefaultValues();
		}
		
		public CBXCFCmd(CBXCFCmd bxcfcmd) : this()
		{
			SetValues(bxcfcmd);
		}		
		#endregion

		#region Destructors
		~CBXCFCmd()
		{
		}		
		#endregion		
		
		#region Public Properties		
		public CBXCF BXCF
		{
			get { return _BXCF; }
			set { _BXCF = value; }
		}
		#endregion
		
		#region Public Methods
		public virtual void SetDefaultValues()
		{
			BXCF.SetDefaultValues();
			BXCF.ID = 1;
		}
		public void SetValues(CBXCFCmd bxcfcmd)
		{
			// Copies the reference, so both commands then share and edit one CBXCF.
			BXCF = bxcfcmd.BXCF;
		}
		public override bool Equals(object other)
		{
			return ((other is CBXCFCmd)
				&& (_BXCF.Equals(((CBXCFCmd)other)._BXCF)));		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public virtual bool IsValid()
		{
			return true;
		}
		/// <summary>
		/// The inner call's success flag is not checked. The packet payload is exactly the
		/// serialized inner payload, and CalculatePacketLength runs only after that payload is
		/// filled.
		/// </summary>
		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.BXCFCmd, 1);
			C1Packet.SPayload temp;
			_BXCF.GetPayloadData(out temp);
			UInt32 payloadOffSet = 0;
			UInt32 payloadLength = temp.Header.PayloadLength;
			packet.Payload.Payload = new byte[payloadLength];
			C1Packet.PayloadToByteArray(temp).CopyTo(packet.Payload.Payload, payloadOffSet);
			payloadOffSet += temp.Header.PayloadLength;
			C1Packet.CalculatePacketLength(ref packet);
			return packet;			
		}
		/// <summary>
		/// Packets of any other payload type return false. The nested payload is read from offset 0
		/// and applied with isCopy false, so the inner ID comes from the packet.
		/// </summary>
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool rValue = true;
			if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.BXCFCmd)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					C1Packet.SPayload temp = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref payloadOffSet);
					_BXCF.SetPayloadData(temp, false);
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
		public virtual void GetEPACommandTypeString(ref string commandType)
		{
			commandType = 30.ToString();
		}
		public virtual void GetEPACommandPayloadLength(ref string payloadLength)
		{
			BXCF.GetEPAPayloadLength(ref payloadLength);
		}
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Cleared first, so this replaces the text, whereas the CBXCF method appends to it.
			payload = string.Empty;
			BXCF.GetEPACommandPayload(ref payload);
		}
		public virtual void SetEPACommandPayload(string payload)
		{
			BXCF.SetEPACommandPayload(payload);
		}
		public bool BXCFEquals(CBXCF other)
		{
			return _BXCF.Equals(other);
		}
		#endregion		
		
		#region INotifyPropertyChanged Implementation
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}		
		#endregion        
	}
	
}
