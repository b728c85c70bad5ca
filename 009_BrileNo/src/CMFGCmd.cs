using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrileNo
{
	/// <summary>
	/// A command that carries one CMFG, giving it packet type 26 and command type 26.
	/// </summary>
	public class CMFGCmd : IMFGCmd, INotifyPropertyChanged
	{		
		#region Private Fields
		private CMFG _MFG = new CMFG();
		#endregion
		#region Constructors
		
		public CMFGCmd()
		{
			
			SetDefaultValues();
		}
		
		public CMFGCmd(CMFGCmd mfgcmd) : this()
		{
			SetValues(mfgcmd);
		}		
		#endregion

		#region Destructors
		~CMFGCmd()
		{
		}		
		#endregion		
		
		#region Public Properties		
		public CMFG MFG
		{
			get { return _MFG; }
			// Replacing the instance raises no PropertyChanged. Listeners bound to the old CMFG
			// stay attached to it.
			set { _MFG = value; }
		}
		#endregion
		
		#region Public Methods
		public virtual void SetDefaultValues()
		{
			MFG.SetDefaultValues();
			// A new command's ID is 1, unlike CMFG's own default of 0.
			MFG.ID = 1;
		}
		public void SetValues(CMFGCmd mfgcmd)
		{
			// This copies the reference, so both commands then share one CMFG, and a change made
			// through either is seen by both.
			MFG = mfgcmd.MFG;
		}
		public override bool Equals(object other)
		{
			return ((other is CMFGCmd)
				&& (_MFG.Equals(((CMFGCmd)other)._MFG)));		}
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
			// Type 26 must match the check in SetPacketData.
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.MFGCmd, 1);
			C1Packet.SPayload temp;
			_MFG.GetPayloadData(out temp);
			UInt32 payloadOffSet = 0;
			UInt32 payloadLength = temp.Header.PayloadLength;
			packet.Payload.Payload = new byte[payloadLength];
			// The whole CMFG payload, its header included, is placed inside the packet payload.
			C1Packet.PayloadToByteArray(temp).CopyTo(packet.Payload.Payload, payloadOffSet);
			payloadOffSet += temp.Header.PayloadLength;
			C1Packet.CalculatePacketLength(ref packet);
			return packet;			
		}
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool rValue = true;
			if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.MFGCmd)
			{
				try
				{
					UInt32 payloadOffSet = 0;
					C1Packet.SPayload temp = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref payloadOffSet);
					// isCopy is false, so the ID is taken from the packet.
					_MFG.SetPayloadData(temp, false);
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
			commandType = 26.ToString();
		}
		public virtual void GetEPACommandPayloadLength(ref string payloadLength)
		{
			MFG.GetEPAPayloadLength(ref payloadLength);
		}
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Unlike CMFG.GetEPACommandPayload, this clears payload before filling it.
			payload = string.Empty;
			MFG.GetEPACommandPayload(ref payload);
		}
		public virtual void SetEPACommandPayload(string payload)
		{
			MFG.SetEPACommandPayload(payload);
		}
		public bool MFGEquals(CMFG other)
		{
			return _MFG.Equals(other);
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
