using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace IxteLix
{
	/// <summary> TransferFile class.  This class was created for use with manipulating files on the media server. </summary>
	/// <remarks> This is functionally the same as the STransferFile structure. </remarks>
	/// <remarks> This class was generated automatically by a tool. If it is altered, it may cause the assembly to not operate correctly.  </remarks>
	public class CTransferFile : ITransferFile, INotifyPropertyChanged
	{
		// Constructor
		// This constructor was specifically added for Version 3 and constructs this object from the V2 object.
		public CTransferFile(RmrProtocol_V2.CTransferFile obj) : this()
		{
			// Each value goes through its property setter, so a value that fails validation is
			// dropped without error and the default set by this() stays in place.
			FileType = obj.FileType;
			Message = obj.Message;
			Name = obj.Name;
			SuccessStatus = obj.SuccessStatus;
			ToDevice = obj.ToDevice;
		}

		// This constructor was specifically added for Version 3 and constructs this object from the Version 1 object.
		public CTransferFile(RmrProtocol.CTransferFile obj) : this()
		{
			// The same conversion as the V2 constructor. Values are validated by the setters, and
			// any rejected value keeps its default.
			FileType = obj.FileType;
			Message = obj.Message;
			Name = obj.Name;
			SuccessStatus = obj.SuccessStatus;
			ToDevice = obj.ToDevice;
		}

		/// <summary> STransferFile This structure was created for use with manipulating files on the media server. </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)] private struct STransferFile
		{
			public string Name; // Array Size=256 Optional=False
			public bool SuccessStatus; // Optional=False
			public bool ToDevice; // True=To Device False=From Device Optional=False
			public byte FileType; // This value specifies the type of file being transferred, System = 1, File = 2 and User = 3. Optional=False
			public string Message; // Array Size=256 Optional=False
		}

		/// <summary>
		/// Private backing store for every property. The getters read it directly, while the
		/// setters write it only after validation.
		/// </summary>
		private STransferFile _TransferFile = new STransferFile();
		/// <summary> Name proeprty. </summary>
		/// <remarks> This specifies the name of the file. </remarks>
		public string Name
		{
			get { return _TransferFile.Name; }
			// A null name, or one longer than 256 characters, is ignored without any notification.
			// An empty name is accepted.
			set { string val = value; if (IsValidName(val) == true) { _TransferFile.Name = val; OnPropertyChanged("Name"); } }
		}

		/// <summary> SuccessStatus proeprty. </summary>
		/// <remarks> Specifies if the last transfer of this file was successful. </remarks>
		public bool SuccessStatus
		{
			get { return _TransferFile.SuccessStatus; }
			set { bool val = value; if (IsValidSuccessStatus(val) == true) { _TransferFile.SuccessStatus = val; OnPropertyChanged("SuccessStatus"); } }
		}

		/// <summary> ToDevice proeprty. </summary>
		/// <remarks> Specifies the direction of the transfer. True means uploading and false means downloading. </remarks>
		public bool ToDevice
		{
			get { return _TransferFile.ToDevice; }
			set { bool val = value; if (IsValidToDevice(val) == true) { _TransferFile.ToDevice = val; OnPropertyChanged("ToDevice"); } }
		}

		/// <summary> FileType proeprty. </summary>
		/// <remarks> This value specifies the type of file being transferred, System = 1, File = 2 and User = 3. </remarks>
		public byte FileType
		{
			get { return _TransferFile.FileType; }
			// Every byte value passes the clamp and IsValidFileType, so FileType is not limited to
			// 1, 2 or 3 here. The default 0 is also stored.
			set { byte val = value; if (val > 255) val = 255; if (val < 0) val = 0; if (IsValidFileType(val) == true) { _TransferFile.FileType = val; OnPropertyChanged("FileType"); } }
		}

		/// <summary> Message proeprty. </summary>
		/// <remarks> This string value signifies the success or failure of the file transfer. </remarks>
		public string Message
		{
			get { return _TransferFile.Message; }
			set { string val = value; if (IsValidMessage(val) == true) { _TransferFile.Message = val; OnPropertyChanged("Message"); } }
		}

		/// <summary> Constructor. </summary>
		public CTransferFile()
		{
			// The backing strings start empty so that Name and Message never read as null, even
			// when a later setter rejects its value.
			_TransferFile.Name = string.Empty;
			_TransferFile.Message = string.Empty;
			SetDefaultValues();
		}

		/// <summary> Copy Constructor. </summary>
		public CTransferFile(CTransferFile transferfile) : this()
		{
			// this() applies the defaults first. SetValues then overwrites them through the
			// setters. A null source throws NullReferenceException.
			SetValues(transferfile);
		}


		/// <summary> Destructor. </summary>
		~CTransferFile()
		{
		}


		/// <summary> SetDefaultValues function. </summary>
		/// <remarks> Sets all the properties in this object to their default values. </remarks>
		public virtual void SetDefaultValues()
		{
			Name = "";
			SuccessStatus = false;
			// A new object describes a transfer to the device by default.
			ToDevice = true;
			FileType = 0;
			Message = "";
		}

		/// <summary> This function copies all the value from another instance of this object into this instance. </summary>
		public void SetValues(CTransferFile transferfile)
		{
			Name = transferfile.Name;
			SuccessStatus = transferfile.SuccessStatus;
			ToDevice = transferfile.ToDevice;
			FileType = transferfile.FileType;
			Message = transferfile.Message;
		}

		/// <summary> This function checks this instance of the CTransferFile object with another CTransferFile object to determine if they are equal. </summary>
		public override bool Equals(object other)
		{
			// The backing fields are compared directly, so two objects are equal when all five
			// values match.
			return other is CTransferFile
			         && _TransferFile.Name == ((CTransferFile)other)._TransferFile.Name
			         && _TransferFile.SuccessStatus == ((CTransferFile)other)._TransferFile.SuccessStatus
			         && _TransferFile.ToDevice == ((CTransferFile)other)._TransferFile.ToDevice
			         && _TransferFile.FileType == ((CTransferFile)other)._TransferFile.FileType
			         && _TransferFile.Message == ((CTransferFile)other)._TransferFile.Message;
		}

		/// <summary> GetHashCode function built from the same values that Equals compares. </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + (_TransferFile.Name == null ? 0 : _TransferFile.Name.GetHashCode());
				hash = hash * 31 + _TransferFile.SuccessStatus.GetHashCode();
				hash = hash * 31 + _TransferFile.ToDevice.GetHashCode();
				hash = hash * 31 + _TransferFile.FileType.GetHashCode();
				hash = hash * 31 + (_TransferFile.Message == null ? 0 : _TransferFile.Message.GetHashCode());
				return hash;
			}
		}

		/// <summary> Returns a textual representation of this class depending on the name property of the class. </summary>
		public override string ToString()
		{
			string val = Name;
			// An object with an empty name shows the type name instead, so lists never display a
			// blank entry.
			if (val == string.Empty) val = base.ToString();
			return val;
		}

		/// <summary> IsValid function. </summary>
		/// <remarks> Checks the validity of the current values of this object. </remarks>
		public virtual bool IsValid()
		{
			return !(IsValidName(_TransferFile.Name) == false
			         && IsValidSuccessStatus(_TransferFile.SuccessStatus) == false
			         && IsValidToDevice(_TransferFile.ToDevice) == false
			         && IsValidFileType(_TransferFile.FileType) == false)
			         || IsValidMessage(_TransferFile.Message) == true;
		}

		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			// Payload type 24 must match the type that SetPacketData accepts.
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.TransferFile, 3);
			C1Packet.SPayload name_payload = C1Packet.CreateStringPayload(_TransferFile.Name, 0);
			C1Packet.SPayload message_payload = C1Packet.CreateStringPayload(_TransferFile.Message, 0);

			UInt32 buffer_pos = 0;
			// The payload layout is the name payload, then one byte each for SuccessStatus,
			// ToDevice and FileType, then the message payload. For example, a 10-byte name payload
			// and a 12-byte message payload give 10 + 3 + 12 = 25 bytes.
			UInt32 packPayLen = name_payload.Header.PayloadLength + 1 + 1 + 1 + message_payload.Header.PayloadLength;
			packet.Payload.Payload = new byte[packPayLen];
			// The write position advances by the header's PayloadLength, so each serialized nested
			// payload must be exactly that long. SetPacketData reads the fields back in this same
			// order.
			C1Packet.PayloadToByteArray(name_payload).CopyTo(packet.Payload.Payload, buffer_pos);
			buffer_pos += name_payload.Header.PayloadLength;
			BitConverter.GetBytes(_TransferFile.SuccessStatus).CopyTo(packet.Payload.Payload, buffer_pos);
			buffer_pos += 1;
			BitConverter.GetBytes(_TransferFile.ToDevice).CopyTo(packet.Payload.Payload, buffer_pos);
			buffer_pos += 1;
			packet.Payload.Payload[buffer_pos++] = _TransferFile.FileType;
			C1Packet.PayloadToByteArray(message_payload).CopyTo(packet.Payload.Payload, buffer_pos);
			buffer_pos += message_payload.Header.PayloadLength;

			// The packet length is computed only after the payload buffer is complete.
			C1Packet.CalculatePacketLength(ref packet);
			return packet;
		}

		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool status = true;
			// Only payload type 24 is parsed. Any other type returns false and leaves the object
			// unchanged.
			if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.TransferFile)
			{
				try
				{
					UInt32 buffer_pos = 0;
					// ByteArrayToPayload takes buffer_pos by ref and leaves it just past the
					// nested name payload.
					C1Packet.SPayload name_payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref buffer_pos);
					// Values arrive through the setters, so an invalid value is dropped while the
					// other fields still update. A buffer that is too short throws here, returns
					// false, and leaves the fields assigned before it changed.
					Name = Encoding.UTF8.GetString(name_payload.Payload);
					// BitConverter.ToBoolean treats any nonzero byte as true.
					SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)buffer_pos);
					buffer_pos += 1;
					ToDevice = BitConverter.ToBoolean(packet.Payload.Payload, (int)buffer_pos);
					buffer_pos += 1;
					FileType = packet.Payload.Payload[buffer_pos++];
					C1Packet.SPayload message_payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref buffer_pos);
					Message = Encoding.UTF8.GetString(message_payload.Payload);
				}
				catch
				{
					status = false;
				}
			}
			else
			{
				status = false;
			}
			return status;
		}


		// Validate Functions

		/// <summary> The IsValidName function detects whether the passed value is valid to be stored in the Name property. </summary>
		protected bool IsValidName(string name)
		{
			bool ret_val = true;
			// The limit counts UTF-16 characters, not UTF-8 bytes. An empty name is allowed here.
			if ((name == null || name.Length < 0) || name.Length > 256)
			{
				ret_val = false;
			}
			return ret_val;
		}
		/// <summary> The IsValidSuccessStatus function detects whether the passed value is valid to be stored in the SuccessStatus property. </summary>
		protected bool IsValidSuccessStatus(bool successstatus)
		{
			return true;
		}
		/// <summary> The IsValidToDevice function detects whether the passed value is valid to be stored in the ToDevice property. </summary>
		protected bool IsValidToDevice(bool todevice)
		{
			return true;
		}
		/// <summary> The IsValidFileType function detects whether the passed value is valid to be stored in the FileType property. </summary>
		protected bool IsValidFileType(byte filetype)
		{
			bool ret_val = true;
			if (filetype < 0 || filetype > 255)
			{
				ret_val = false;
			}
			else if ((filetype - 0) % 1 != 0 && filetype != 255)
			{
				ret_val = false;
			}
			return ret_val;
		}
		/// <summary> The IsValidMessage function detects whether the passed value is valid to be stored in the Message property. </summary>
		protected bool IsValidMessage(string message)
		{
			bool ret_val = true;
			if ((message == null || message.Length < 0) || message.Length > 256)
			{
				ret_val = false;
			}
			return ret_val;
		}

		// INotifyPropertyChanged Implementations

		/// <summary> This event handler can be subscribed to in order to proactively be notified of changes in this object. </summary>
		public virtual event PropertyChangedEventHandler PropertyChanged;

		// Prevents all notifications from being sent out for bulk updates. The updated function should send this notification so users know they can requery for the updated values.
		private bool _SendNotification = true;

		/// <summary> This function is used to send a notification out to the users that a property in this object has changed. </summary>
		protected virtual void OnPropertyChanged(string name)
		{
			// No event is raised when no handler is attached or while notifications are
			// suppressed.
			if (PropertyChanged != null && _SendNotification)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
