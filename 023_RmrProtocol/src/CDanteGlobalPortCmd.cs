using System;
using System.ComponentModel;
using System.Text;
using System.Linq;
using System.Timers;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
	/// <summary>
	/// Result of a network audio port command. It is built and parsed as a DanteGlobalPortResponse
	/// packet.
	/// </summary>
	public class CDanteGlobalPortCmd : IDanteGlobalPortCmd, INotifyPropertyChanged
	{
		#region Constructors

		public CDanteGlobalPortCmd()
		{
			// A new struct holds a null string, so the field is set before any setter or
			// comparison reads it.
			_DanteGlobalPortCmd.Message = string.Empty;

			SetDefaultValues();
		}	// End of constructor

		// Copy constructor that takes a DanteGlobalPortCmd object that will be deep copied
		public CDanteGlobalPortCmd(CDanteGlobalPortCmd danteglobalportcmd) : this()
		{
			SetValues(danteglobalportcmd);
		}

		~CDanteGlobalPortCmd()
		{
		}
		#endregion // Constructors

		#region Properties

		public bool SuccessStatus
		{
			get
			{
				return _DanteGlobalPortCmd.SuccessStatus;
			}
			set
			{
				// Setters drop rejected values. The field keeps its old value and no change
				// notification is raised.
				if (IsValidSuccessStatus(value))
				{
					_DanteGlobalPortCmd.SuccessStatus = value;
					OnPropertyChanged("SuccessStatus");
				}
			}
		}

		public uint ID
		{
			get
			{
				return _DanteGlobalPortCmd.ID;
			}
			set
			{
				if (IsValidID(value))
				{
					_DanteGlobalPortCmd.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public string Message
		{
			get
			{
				return _DanteGlobalPortCmd.Message;
			}
			set
			{
				if (IsValidMessage(value))
				{
					_DanteGlobalPortCmd.Message = value;
					OnPropertyChanged("Message");
				}
			}
		}

		#endregion // Properties

		public virtual void SetDefaultValues()
		{
			SuccessStatus = false;
			ID = 0;
			Message = "";
		}

		/// <summary>
		/// Sets the values of each member for the class using a CDanteGlobalPortCmd passed in
		/// </summary>
		/// <param name="danteglobalportcmd">The CDanteGlobalPortCmd to copy from</param>
		/// <returns>void</returns>
		public void SetValues(CDanteGlobalPortCmd danteglobalportcmd)
		{
			SuccessStatus = danteglobalportcmd.SuccessStatus;
			ID = danteglobalportcmd.ID;
			Message = danteglobalportcmd.Message;
		}

		public override bool Equals(object other)
		{
			return (other is CDanteGlobalPortCmd && _DanteGlobalPortCmd.SuccessStatus == ((CDanteGlobalPortCmd)other)._DanteGlobalPortCmd.SuccessStatus && _DanteGlobalPortCmd.ID == ((CDanteGlobalPortCmd)other)._DanteGlobalPortCmd.ID && _DanteGlobalPortCmd.Message == ((CDanteGlobalPortCmd)other)._DanteGlobalPortCmd.Message);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidSuccessStatus(_DanteGlobalPortCmd.SuccessStatus) || IsValidID(_DanteGlobalPortCmd.ID) || IsValidMessage(_DanteGlobalPortCmd.Message));
		}

		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			C1Packet.InitPacket(out packet, (byte)(Constants.EPayloadType.DanteGlobalPortCmd), (byte)C1Packet.PacketVersion);

			C1Packet.SPayload messagepayload = C1Packet.CreateStringPayload(_DanteGlobalPortCmd.Message,0);
			uint currentlocation = 0;
			// The layout is one byte for the flag, four for ID, then the string payload. A 20-byte
			// string payload gives 25.
			uint payloadlength = (sizeof(byte)+sizeof(uint)) + messagepayload.Header.PayloadLength;
			packet.Payload.Payload = new byte[payloadlength];

			// BitConverter writes a bool as a single byte, and writes numbers in the machine's
			// byte order.
			BitConverter.GetBytes(_DanteGlobalPortCmd.SuccessStatus).CopyTo(packet.Payload.Payload, currentlocation);
			currentlocation += sizeof(byte);
			BitConverter.GetBytes(_DanteGlobalPortCmd.ID).CopyTo(packet.Payload.Payload, currentlocation);
			currentlocation += sizeof(uint);
			C1Packet.PayloadToByteArray(messagepayload).CopyTo(packet.Payload.Payload, currentlocation);
			currentlocation += messagepayload.Header.PayloadLength;

			C1Packet.CalculatePacketLength(ref packet);

			return packet;
		}

		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool success = true;

			if (packet.Payload.Header.PayloadType == ((byte)Constants.EPayloadType.DanteGlobalPortCmd))
			{
				try
				{
					UInt32 currentlocation = 0;

					// Fields must be read in the order GetPacketData writes them. ToBoolean reads
					// any nonzero byte as true.
					SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)currentlocation);
					currentlocation += sizeof(byte);
					ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)currentlocation);
					currentlocation += sizeof(UInt32);
					C1Packet.SPayload MessagePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref currentlocation);
					Message = Encoding.UTF8.GetString(MessagePayload.Payload);
				}
				catch
				{
					// A short buffer throws and ends up here. Fields read before the failure keep
					// their new values.
					success = false;
				}
			}
			else
			{
				success = false;
			}

			return success;
		}

		protected bool IsValidSuccessStatus(bool successstatus)
		{
			bool valid = true;

			return valid;
		}

		protected bool IsValidID(uint id)
		{
			bool valid = true;
			if (id < 0 || id > 0xFFFFFF00)
			{
				valid = false;
			}
			else if (((id - 0) % 1) != 0 && id != 0xFFFFFF00)
			{
				valid = false;
			}
			return valid;
		}

		protected bool IsValidMessage(string message)
		{
			bool valid = true;
			// Length counts UTF-16 characters, not encoded bytes.
			if (message == null || message.Length < 0 || message.Length > 256)
			{
				valid = false;
			}

			return valid;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		#region DataMembers
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
		private struct SDanteGlobalPortCmd
		{
			public bool SuccessStatus;
			public uint ID;
			public string Message;
		};

		private SDanteGlobalPortCmd _DanteGlobalPortCmd = new SDanteGlobalPortCmd();

		#endregion // DataMembers
	}	// End of class

}	// end of namespace RmrProtocol
