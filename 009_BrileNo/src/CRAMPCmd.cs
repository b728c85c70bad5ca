using System;
using System.ComponentModel;

	namespace BrileNo
	{
       public  class CRAMPCmd : IRAMPCmd, INotifyPropertyChanged
	    {
        private CRAMP _RAMP = new CRAMP();

		public CRAMPCmd()
		{
			SetDefaultValues();
		}
		public CRAMPCmd(CRAMPCmd rampcmd) : this()
		{
			SetValues(rampcmd);
		}
		~CRAMPCmd()
		{
		}

		public CRAMP RAMP
		{
			get
			{
				return _RAMP;
			}
			set
			{
				_RAMP = value;
			}
		}

		public virtual void SetDefaultValues()
		{
			_RAMP.SetDefaultValues();
			// Must follow SetDefaultValues, which would otherwise reset it, so a new command
			// starts with ID 1.
			_RAMP.ID = 1;
		}
		public void SetValues(CRAMPCmd rampcmd)
		{
			// Replaces the whole RAMP with the source's, so the defaults and the ID of 1 set by
			// the constructor do not survive.
			_RAMP = rampcmd.RAMP;
		}

		public override bool Equals(object other)
		{
			if(!(other is CRAMPCmd)) return false;
			return _RAMP.Equals(((CRAMPCmd)other)._RAMP);
		}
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
			// Type 0x13 must match the check in SetPacketData and the text from
			// GetEPACommandTypeString.
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.RAMPCmd, (ushort)0x01U);

			C1Packet.SPayload rampPayload;
			_RAMP.GetPayloadData(out rampPayload);

			UInt32 payloadBufferC1Index = 0;
			UInt32 payloadLength = rampPayload.Header.PayloadLength;
			// The buffer is sized to exactly the RAMP payload, the packet's only content, before
			// the packet length is calculated.
			packet.Payload.Payload = new byte[payloadLength];
			C1Packet.PayloadToByteArray(rampPayload).CopyTo(packet.Payload.Payload, payloadBufferC1Index);
			payloadBufferC1Index += rampPayload.Header.PayloadLength;

			C1Packet.CalculatePacketLength(ref packet);
			return packet;
		}

        public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool result = true;
			if (packet.Payload.Header.PayloadType == (uint)Constants.EPayloadType.RAMPCmd) {
				try
				{
					UInt32 bufferCurrentIndex = 0;
					C1Packet.SPayload rampPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref bufferCurrentIndex);
					RAMP.SetPayloadData(rampPayload);
				}
				catch
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

        public virtual void GetEPACommandTypeString(ref string commandType)
		{
			commandType = ((uint)Constants.EPayloadType.RAMPCmd).ToString();
		}

		public virtual void GetEPACommandPayloadLength(ref string payloadLength)
		{
			_RAMP.GetEPAPayloadLength(ref payloadLength);
		}

		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Starts from empty, so the caller's incoming text is discarded.
			payload = string.Empty;
			_RAMP.GetEPACommandPayload(ref payload);
		}
		public virtual void SetEPACommandPayload(string payload)
		{
			_RAMP.SetEPACommandPayload(payload);
		}

		public bool RAMPEquals(CRAMP other)
		{
			return _RAMP.Equals(other);
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(String name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
}
	}
