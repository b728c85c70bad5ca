namespace BrileNo
{
	using System;
	using System.Collections.Generic;
	using System.Net.Sockets;
	using System.ComponentModel;

	/// <summary>
	/// Wraps one CDNLOAD and packs it as the payload of a DNLOAD_CMD packet.
	/// </summary>
	public class CDNLOADCmd : IDNLOADCmd, INotifyPropertyChanged
	{
		private CDNLOAD _DNLOAD = new CDNLOAD();


		//CONSTRUCTORS
		public CDNLOADCmd()
		{
			SetDefaultValues();
		}

		//COPY CONSTRUCTORS
		public CDNLOADCmd(CDNLOADCmd dnloadcmd) : this()
		{
			SetValues(dnloadcmd);
		}

		~CDNLOADCmd()
		{
		}

		//PROPERTIES
		public CDNLOAD DNLOAD
		{
			get { return _DNLOAD; }
			set { _DNLOAD = value; }
		}

		public virtual void SetDefaultValues()
		{
			DNLOAD.SetDefaultValues();
			// A command defaults its message ID to 1, while a bare message defaults to 0.
			DNLOAD.ID = 1;
		}

		public void SetValues(CDNLOADCmd dnloadcmd)
		{
			// Assigns the reference, so both commands share one message object. A later change
			// through either command shows in both.
			DNLOAD = dnloadcmd.DNLOAD;
		}

		public override bool Equals(object other)
		{
			return (other is CDNLOADCmd &&this._DNLOAD.Equals(((CDNLOADCmd)other)._DNLOAD));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		//FUNCTIONS
		public virtual bool IsValid() { return true; }
		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			C1Packet.SPayload payload;
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.DNLOADCmd, 0x01);
			DNLOAD.GetPayloadData(out payload);
			uint uIndex = 0;
			// The packet payload holds exactly the nested message payload and nothing else.
			uint totalSize = payload.Header.PayloadLength;
			packet.Payload.Payload = new byte[totalSize];
			
			C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, uIndex);
			uIndex += payload.Header.PayloadLength;
			
			
			C1Packet.CalculatePacketLength(ref packet);
			return packet;
		}
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool ret = true;
			if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.DNLOADCmd)
			{
				try
				{
					uint uIndex = 0;
					C1Packet.SPayload payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref uIndex);
					// isCopy is left false, so the message ID is taken from the packet.
					DNLOAD.SetPayloadData(payload);
				}
				catch
				{
					ret = false;
				}
			}
			else
			{
				ret = false;
			}
			return ret;
		}
		public virtual void GetEPACommandTypeString(ref string commandType)
		{
			commandType = ((ushort)Constants.EPayloadType.DNLOADCmd).ToString();
		}
		public virtual void GetEPACommandPayloadLength(ref string payloadLength)
		{
			DNLOAD.GetEPAPayloadLength(ref payloadLength);
		}
		public virtual void GetEPACommandPayload(ref string payload)
		{
			payload = string.Empty;
			DNLOAD.GetEPACommandPayload(ref payload);
		}
		public virtual void SetEPACommandPayload(string payload)
		{
			DNLOAD.SetEPACommandPayload(payload);
		}
		

		public Boolean DNLOADEquals (CDNLOAD other)
		{
			return (this._DNLOAD.Equals(other));
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name) { if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(name)); } }
	};
}
