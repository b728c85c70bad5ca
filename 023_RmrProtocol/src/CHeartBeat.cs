/*
 * Carries a heartbeat status (a success flag, an ID and a text message of up to 256 characters)
 * and converts it to and from a whole C1Packet. The property setters validate values and raise
 * PropertyChanged; invalid values are ignored rather than rejected. GetPacketData writes the flag,
 * the ID and a string sub-payload in that order, and SetPacketData reads them back in the same
 * order.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
	public class CHeartBeat : IHeartBeat, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SHeartBeat
		{
			public bool SuccessStatus;
			public UInt32 ID;
			public string Message;
		}

		private SHeartBeat _HeartBeat = new SHeartBeat();

		public CHeartBeat()
		{
			_HeartBeat.Message = string.Empty;
			SetDefaultValues();
		}

		public CHeartBeat(CHeartBeat heartbeat)
			: this()
		{
			// this() sets defaults first. SetValues then copies through the setters, raising
			// PropertyChanged for each property.
			SetValues(heartbeat);
		}

		~CHeartBeat() { }

		public bool SuccessStatus
		{
			get { return _HeartBeat.SuccessStatus; }
			set
			{
				if (IsValidSuccessStatus(value))
				{
					_HeartBeat.SuccessStatus = value;
					OnPropertyChanged("SuccessStatus");
				}
			}
		}

		public UInt32 ID
		{
			get { return _HeartBeat.ID; }
			set
			{
				// IDs above 4294967040 are dropped silently.
				if (IsValidID(value))
				{
					_HeartBeat.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public string Message
		{
			get { return _HeartBeat.Message; }
			set
			{
				// A null message, or one longer than 256 characters, is ignored silently and the
				// old message is kept.
				if (IsValidMessage(value))
				{
					_HeartBeat.Message = value;
					OnPropertyChanged("Message");
				}
			}
		}

		public virtual void SetDefaultValues()
		{
			SuccessStatus = false;
			ID = 0;
			Message = "";
		}
		public void SetValues(CHeartBeat heartbeat)
		{
			SuccessStatus = heartbeat.SuccessStatus;
			ID = heartbeat.ID;
			Message = heartbeat.Message;
		}

		public override bool Equals(object other)
		{
			return (other is CHeartBeat) &&
				(_HeartBeat.SuccessStatus == ((CHeartBeat)other)._HeartBeat.SuccessStatus) &&
				(_HeartBeat.ID == ((CHeartBeat)other)._HeartBeat.ID) &&
				(_HeartBeat.Message == ((CHeartBeat)other)._HeartBeat.Message);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return IsValidSuccessStatus(_HeartBeat.SuccessStatus) ||
				IsValidID(_HeartBeat.ID) ||
				IsValidMessage(_HeartBeat.Message);
		}

		/// <summary>
		/// Layout: the flag as one byte at offset 0, the ID at offset 1 (BitConverter machine byte
		/// order), then the message sub-payload from CreateStringPayload at offset 5. Unlike
		/// SetPacketData, there is no exception handling here, so failures reach the caller.
		/// </summary>
		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.HeartBeat, 1);
			C1Packet.SPayload payload = C1Packet.CreateStringPayload(_HeartBeat.Message, 0);

			uint index = 0;

			uint payloadsize = sizeof(bool) +
				sizeof(UInt32) +
				payload.Header.PayloadLength;
			packet.Payload.Payload = new byte[payloadsize];
			BitConverter.GetBytes(_HeartBeat.SuccessStatus).CopyTo(packet.Payload.Payload, index);
			index += sizeof(bool);
			BitConverter.GetBytes(_HeartBeat.ID).CopyTo(packet.Payload.Payload, index);
			index += sizeof(UInt32);
			C1Packet.PayloadToByteArray(payload).CopyTo(packet.Payload.Payload, (int)index);
			index += payload.Header.PayloadLength;
			// Computed last so the packet header reflects the filled payload.
			C1Packet.CalculatePacketLength(ref packet);
			return packet;
		}

		/// <summary>
		/// Other payload types return false with nothing changed. An exception while reading also
		/// returns false, but fields already assigned keep their new values.
		/// </summary>
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool success = true;
			if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.HeartBeat)
			{
				try
				{
					uint index = 0;
					SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
					index += sizeof(bool);
					ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
					index += sizeof(UInt32);
					C1Packet.SPayload temp_message_subpayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
					// The message bytes are decoded as UTF-8. A result over 256 characters fails
					// IsValidMessage and is ignored, while the call still returns true.
					Message = UTF8Encoding.UTF8.GetString(temp_message_subpayload.Payload);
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
			return success;
		}

		/// <summary>
		/// Every flag value is accepted.
		/// </summary>
		protected bool IsValidSuccessStatus(bool successstatus)
		{
			return true;
		}

		protected bool IsValidID(UInt32 id)
		{
			bool success = true;
			if (id < 0 ||
				id > 4294967040)
			{ success = false; }
			else if (((id - 0) % 1 != 0) && (id != 4294967040)) { success = false; }
			return success;
		}

		/// <summary>
		/// Length counts UTF-16 characters, not bytes.
		/// </summary>
		protected bool IsValidMessage(string message)
		{
			bool success = true;
			if (message == null ||
				message.Length < 0 ||
				message.Length > 256)
			{ success = false; }
			return success;
		}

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
