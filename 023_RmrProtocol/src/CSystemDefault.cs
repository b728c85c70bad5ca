using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
	/// <summary>
	/// The system default (factory settings) command packet: the ID of the device it is for, and in the reply whether it
	/// succeeded and a message. Reset, shutdown and default differ only in their packet type.
	/// </summary>
	public class CSystemDefault : ISystemDefault, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SSystemDefault
		{
			public bool SuccessStatus;
			public uint ID;
			public string Message;
		}
		private SSystemDefault _SystemDefault = new SSystemDefault();

		public CSystemDefault()
		{
			SetDefaultValues();
		}

		public CSystemDefault(CSystemDefault systemdefault) : this()
		{
			SetValues(systemdefault);
		}

		public bool SuccessStatus
		{
			get { return _SystemDefault.SuccessStatus; }
			set
			{
				_SystemDefault.SuccessStatus = value;
				OnPropertyChanged("SuccessStatus");
			}
		}

		public uint ID
		{
			get { return _SystemDefault.ID; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidID(value))
				{
					_SystemDefault.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public string Message
		{
			get { return _SystemDefault.Message; }
			set
			{
				if (IsValidMessage(value))
				{
					_SystemDefault.Message = value;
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

		public void SetValues(CSystemDefault systemdefault)
		{
			SuccessStatus = systemdefault.SuccessStatus;
			ID = systemdefault.ID;
			Message = systemdefault.Message;
		}

		public override bool Equals(object other)
		{
			return (other is CSystemDefault)
				&& _SystemDefault.SuccessStatus == ((CSystemDefault)other)._SystemDefault.SuccessStatus
				&& _SystemDefault.ID == ((CSystemDefault)other)._SystemDefault.ID
				&& _SystemDefault.Message == ((CSystemDefault)other)._SystemDefault.Message;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return IsValidID(_SystemDefault.ID) || IsValidMessage(_SystemDefault.Message);
		}

		/// <summary>
		/// One status byte, four ID bytes, then the message as a nested string payload.
		/// </summary>
		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.SystemDefault, 1);
			C1Packet.SPayload message = C1Packet.CreateStringPayload(_SystemDefault.Message);
			uint index = 0;
			packet.Payload.Payload = new byte[1 + 4 + message.Header.PayloadLength];
			BitConverter.GetBytes(_SystemDefault.SuccessStatus).CopyTo(packet.Payload.Payload, index);
			index += 1;
			BitConverter.GetBytes(_SystemDefault.ID).CopyTo(packet.Payload.Payload, index);
			index += 4;
			C1Packet.PayloadToByteArray(message).CopyTo(packet.Payload.Payload, index);
			C1Packet.CalculatePacketLength(ref packet);
			return packet;
		}

		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool success = true;
			if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.SystemDefault)
			{
				try
				{
					uint index = 0;
					SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
					index += 1;
					ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
					index += 4;
					C1Packet.SPayload message = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
					Message = System.Text.Encoding.UTF8.GetString(message.Payload);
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

		protected bool IsValidID(uint id)
		{
			return id <= 0xFFFFFF00;
		}

		protected bool IsValidMessage(string message)
		{
			return message != null && message.Length <= 256;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(name));
		}
	}
}
