using System;
using System.ComponentModel;
using System.Text;
using System.Linq;
using System.Timers;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
	/// <summary>
	/// File deletion command, built and parsed as a DeleteFiles packet. It carries a result flag,
	/// an ID, a command type and two strings.
	/// </summary>
	public class CDeleteFiles : IDeleteFiles, INotifyPropertyChanged
	{
		#region Constructors

		public CDeleteFiles()
		{
			// A new struct holds null strings, so both fields are set before any setter or
			// comparison reads them.
			_DeleteFiles.Message = string.Empty;
			_DeleteFiles.FileName = string.Empty;

			SetDefaultValues();
		}	// End of constructor

		// Copy constructor that takes a DeleteFiles object that will be deep copied
		public CDeleteFiles(CDeleteFiles deletefiles) : this()
		{
			SetValues(deletefiles);
		}

		~CDeleteFiles()
		{
		}
		#endregion // Constructors

		#region Properties

		public bool SuccessStatus
		{
			get
			{
				return _DeleteFiles.SuccessStatus;
			}
			set
			{
				// A rejected value leaves the field unchanged and raises no notification.
				if (IsValidSuccessStatus(value))
				{
					_DeleteFiles.SuccessStatus = value;
					OnPropertyChanged("SuccessStatus");
				}
			}
		}

		public uint ID
		{
			get
			{
				return _DeleteFiles.ID;
			}
			set
			{
				if (IsValidID(value))
				{
					_DeleteFiles.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		public byte CommandType
		{
			get
			{
				return _DeleteFiles.CommandType;
			}
			set
			{
				if (IsValidCommandType(value))
				{
					_DeleteFiles.CommandType = value;
					OnPropertyChanged("CommandType");
				}
			}
		}

		public string Message
		{
			get
			{
				return _DeleteFiles.Message;
			}
			set
			{
				if (IsValidMessage(value))
				{
					_DeleteFiles.Message = value;
					OnPropertyChanged("Message");
				}
			}
		}

		public string FileName
		{
			get
			{
				return _DeleteFiles.FileName;
			}
			set
			{
				if (IsValidFileName(value))
				{
					_DeleteFiles.FileName = value;
					OnPropertyChanged("FileName");
				}
			}
		}

		#endregion // Properties

		public virtual void SetDefaultValues()
		{
			SuccessStatus = false;
			ID = 0;
			CommandType = 0;
			Message = "";
			FileName = "";
		}

		/// <summary>
		/// Sets the values of each member for the class using a CDeleteFiles passed in
		/// </summary>
		/// <param name="deletefiles">The CDeleteFiles to copy from</param>
		/// <returns>void</returns>
		public void SetValues(CDeleteFiles deletefiles)
		{
			SuccessStatus = deletefiles.SuccessStatus;
			ID = deletefiles.ID;
			CommandType = deletefiles.CommandType;
			Message = deletefiles.Message;
			FileName = deletefiles.FileName;
		}

		public override bool Equals(object other)
		{
			return (other is CDeleteFiles && _DeleteFiles.SuccessStatus == ((CDeleteFiles)other)._DeleteFiles.SuccessStatus && _DeleteFiles.ID == ((CDeleteFiles)other)._DeleteFiles.ID && _DeleteFiles.CommandType == ((CDeleteFiles)other)._DeleteFiles.CommandType && _DeleteFiles.Message == ((CDeleteFiles)other)._DeleteFiles.Message && _DeleteFiles.FileName == ((CDeleteFiles)other)._DeleteFiles.FileName);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidSuccessStatus(_DeleteFiles.SuccessStatus) || IsValidID(_DeleteFiles.ID) || IsValidCommandType(_DeleteFiles.CommandType) || IsValidMessage(_DeleteFiles.Message) || IsValidFileName(_DeleteFiles.FileName));
		}

		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			C1Packet.InitPacket(out packet, (byte)(Constants.EPayloadType.DeleteFiles), (byte)C1Packet.PacketVersion);

			C1Packet.SPayload messagepayload = C1Packet.CreateStringPayload(_DeleteFiles.Message,0);
			C1Packet.SPayload filenamepayload = C1Packet.CreateStringPayload(_DeleteFiles.FileName,0);
			uint currentlocation = 0;
			// The layout is 1 byte flag, 4 bytes ID, 1 byte CommandType, then the message and file
			// name payloads. Payloads of 10 and 30 bytes give 46.
			uint payloadlength = (sizeof(byte)+sizeof(uint)+sizeof(byte)) + messagepayload.Header.PayloadLength + filenamepayload.Header.PayloadLength;
			packet.Payload.Payload = new byte[payloadlength];

			BitConverter.GetBytes(_DeleteFiles.SuccessStatus).CopyTo(packet.Payload.Payload, currentlocation);
			currentlocation += sizeof(byte);
			BitConverter.GetBytes(_DeleteFiles.ID).CopyTo(packet.Payload.Payload, currentlocation);
			currentlocation += sizeof(uint);
			packet.Payload.Payload[currentlocation++] = _DeleteFiles.CommandType;
			C1Packet.PayloadToByteArray(messagepayload).CopyTo(packet.Payload.Payload, currentlocation);
			currentlocation += messagepayload.Header.PayloadLength;
			C1Packet.PayloadToByteArray(filenamepayload).CopyTo(packet.Payload.Payload, currentlocation);
			currentlocation += filenamepayload.Header.PayloadLength;

			C1Packet.CalculatePacketLength(ref packet);

			return packet;
		}

		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool success = true;

			if (packet.Payload.Header.PayloadType == ((byte)Constants.EPayloadType.DeleteFiles))
			{
				try
				{
					UInt32 currentlocation = 0;

					// Fields must be read in the order GetPacketData writes them. currentlocation
					// is passed by reference, so the file name read continues where the message
					// read leaves it.
					SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)currentlocation);
					currentlocation += sizeof(byte);
					ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)currentlocation);
					currentlocation += sizeof(UInt32);
					CommandType = packet.Payload.Payload[currentlocation++];
					C1Packet.SPayload MessagePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref currentlocation);
					Message = Encoding.UTF8.GetString(MessagePayload.Payload);
					C1Packet.SPayload FileNamePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref currentlocation);
					FileName = Encoding.UTF8.GetString(FileNamePayload.Payload);
				}
				catch
				{
					// A read past the end of the buffer ends up here. Fields already read keep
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

		protected bool IsValidCommandType(byte commandtype)
		{
			bool valid = true;

			// Every byte value passes, so CommandType accepts 0 to 255.
			if (commandtype < 0 || commandtype > 0xFF)
			{
				valid = false;
			}
			else if (((commandtype - 0) % 1) != 0 && commandtype != 0xFF)
			{
				valid = false;
			}

			return valid;
		}

		protected bool IsValidMessage(string message)
		{
			bool valid = true;
			if (message == null || message.Length < 0 || message.Length > 256)
			{
				valid = false;
			}

			return valid;
		}

		protected bool IsValidFileName(string filename)
		{
			bool valid = true;
			// Null, or more than 256 UTF-16 characters, is rejected. The setter then keeps the old
			// name, and a parsed packet still reports success.
			if (filename == null || filename.Length < 0 || filename.Length > 256)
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
		private struct SDeleteFiles
		{
			public bool SuccessStatus;
			public uint ID;
			public byte CommandType;
			public string Message;
			public string FileName;
		};

		private SDeleteFiles _DeleteFiles = new SDeleteFiles();

		#endregion // DataMembers
	}	// End of class

}	// end of namespace RmrProtocol
