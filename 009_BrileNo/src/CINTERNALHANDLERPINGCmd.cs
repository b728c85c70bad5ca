using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrileNo
{
	/// <summary>
	/// Wraps one ping as command packet type 0x11, whose payload is the ping's own 0x98 payload.
	/// </summary>
	public class CINTERNALHANDLERPINGCmd : IINTERNALHANDLERPINGCmd, INotifyPropertyChanged
	{
		/////////////////////////////////
		// PRIVATE MEMBERS
		/////////////////////////////////
		
		private CINTERNALHANDLERPING _INTERNALHANDLERPING = new CINTERNALHANDLERPING();
		
		public CINTERNALHANDLERPINGCmd()
		{
			SetDefaultValues();
		}
		
		public
		CINTERNALHANDLERPINGCmd(CINTERNALHANDLERPINGCmd internalhandlerpingcmd) : this()
		{
			SetValues(internalhandlerpingcmd);
		}
		
		~CINTERNALHANDLERPINGCmd() { }
		
		#region CINTERNALHANDLERPINGCmd Implementation
		public CINTERNALHANDLERPING
		INTERNALHANDLERPING { get { return _INTERNALHANDLERPING; } set { _INTERNALHANDLERPING = value; } }
		
		/// <summary>
		/// Acts on whatever ping the property holds, so when a ping is shared the other holder sees
		/// the reset too.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			INTERNALHANDLERPING.SetDefaultValues();
			INTERNALHANDLERPING.ID = 1; //Set ID to 1 for commands
		}
		
		public
		void SetValues(CINTERNALHANDLERPINGCmd internalhandlerpingcmd)
		{
			// Shares the source's ping object rather than copying it, so later changes made
			// through either command show in both. The ping created by this() is discarded.
			INTERNALHANDLERPING = internalhandlerpingcmd.INTERNALHANDLERPING;
		}
		#endregion

		public override bool
		Equals(Object other)
		{
			return (other is CINTERNALHANDLERPINGCmd) &&
			       _INTERNALHANDLERPING.Equals(((CINTERNALHANDLERPINGCmd)other)._INTERNALHANDLERPING);
		}
		
		public override int
		GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public virtual bool
		IsValid()
		{
			return true;
		}
		
		public virtual C1Packet.SPacket
		GetPacketData()
		{
			C1Packet.SPacket packet;
			// SetPacketData only accepts type 0x11.
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.INTERNALHANDLERPINGCmd, 1);
			C1Packet.SPayload payload;
			_INTERNALHANDLERPING.GetPayloadData(out payload);
			uint index = 0;
			uint arraysize = payload.Header.PayloadLength;
			packet.Payload.Payload = new byte[arraysize];
			C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, index); index += payload.Header.PayloadLength;
			C1Packet.CalculatePacketLength(ref packet);
			return packet;
		}

		public virtual bool
		SetPacketData(C1Packet.SPacket packet)
		{
			bool returnvalue = true;
			if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.INTERNALHANDLERPINGCmd)
			{
				try
				{
					uint index = 0;
					C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
					// isCopy is left false, so the ID from the packet replaces the current one.
					INTERNALHANDLERPING.SetPayloadData(payload);
				}
				catch
				{
					returnvalue = false;
				}
			}
			else
			{
				returnvalue = false;
			}

			return returnvalue;
		}
		
		public virtual void
		GetEPACommandTypeString(ref string commandType)
		{
			// Formats the int 0x11 in decimal, giving "17".
			commandType = string.Format("{0}", 0x11);
		}
		
		public virtual void
		GetEPACommandPayloadLength(ref string payloadLength)
		{
			_INTERNALHANDLERPING.GetEPAPayloadLength(ref payloadLength);
		}

		public virtual void
		GetEPACommandPayload(ref string payload)
		{
			// Cleared first because the ping's method appends.
			payload = string.Empty;
			_INTERNALHANDLERPING.GetEPACommandPayload(ref payload);
		}

		public virtual void
		SetEPACommandPayload(string payload)
		{
			_INTERNALHANDLERPING.SetEPACommandPayload(payload);
		}

		public
		bool INTERNALHANDLERPINGEquals(CINTERNALHANDLERPING other)
		{
			return _INTERNALHANDLERPING.Equals(other);
		}

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler
		PropertyChanged;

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
