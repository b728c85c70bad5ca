using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DorbeMex
{
	/// <summary>
	/// A command that carries one CBCEP, giving it packet type 21 and command type 21.
	/// </summary>
	public class CBCEPCmd : IBCEPCmd, INotifyPropertyChanged
	{		
		#region Private Fields
		private CBCEP _BCEP = new CBCEP();
		#endregion
		#region Constructors
		
		public CBCEPCmd()
		{
			
			SetDefaultValues();
		}
		
		public CBCEPCmd(CBCEPCmd bcepcmd) : this()
		{
			SetValues(bcepcmd);
		}		
		#endregion

		#region Destructors
		~CBCEPCmd()
		{
		}		
		#endregion		
		
		#region Public Properties		
		public CBCEP BCEP
		{
			get { return _BCEP; }
			// Replacing the instance raises no PropertyChanged. Listeners bound to the old CBCEP
			// stay attached to it.
			set { _BCEP = value; }
		}
		#endregion
		
		#region Public Methods
		public virtual void SetDefaultValues()
		{
			BCEP.SetDefaultValues();
			// A new command's ID is 1, unlike CBCEP's own default of 0.
			BCEP.ID = 1;
		}
		public void SetValues(CBCEPCmd bcepcmd)
		{
			// This copies the reference, so both commands then share one CBCEP, and a change made
			// through either is seen by both.
			BCEP = bcepcmd.BCEP;
		}
		public override bool Equals(object other)
		{
			return ((other is CBCEPCmd)
				&& (_BCEP.Equals(((CBCEPCmd)other)._BCEP)));		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public virtual bool IsValid()
		{
			return true;
		}
		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			// Type 21 must match the check in SetPacketData.
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.BCEPCmd, 1);
			C1Packet.SPayload temp;
			_BCEP.GetPayloadData(out temp);
			UInt32 payloadOffSet = 0;
			UInt32 payloadLength = temp.Header.PayloadLength;
			packet.Payload.Payload = new byte[payloadLength];
			// The whole CBCEP payload, its header included, is placed inside the packet payload.
			C1Packet.PayloadToByteArray(temp).CopyTo(packet.Payload.Payload, payloadOffSet);
			payloadOffSet += temp.Header.PayloadLength;
			C1Packet.CalculatePacketLength(ref packet);
			return packet;			
		}
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool rValue = true;
			if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.BCEPCmd)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					C1Packet.SPayload temp = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref payloadOffSet);
					// isCopy is false, so the ID is taken from the packet.
					_BCEP.SetPayloadData(temp, false);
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
			commandType = 21.ToString();
		}
		public virtual void GetEPACommandPayloadLength(ref string payloadLength)
		{
			BCEP.GetEPAPayloadLength(ref payloadLength);
		}
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Unlike CBCEP.GetEPACommandPayload, this clears payload before filling it.
			payload = string.Empty;
			BCEP.GetEPACommandPayload(ref payload);
		}
		public virtual void SetEPACommandPayload(string payload)
		{
			BCEP.SetEPACommandPayload(payload);
		}
		public bool BCEPEquals(CBCEP other)
		{
			return _BCEP.Equals(other);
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
