/*
 * Holds a success flag, a file name, a byte file with its length and a message, and converts it to
 * and from a C1Packet. The values sit in one private struct, and validating setters raise
 * PropertyChanged only for accepted values. It follows the same pattern as the log record, but the
 * packet order differs: the bool comes first and the 4-byte length comes before the file bytes. It
 * also has no ToString override. GetPacketData and SetPacketData must keep the same order.
 */
namespace IxteLix {

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;



public class CGetSystemFileCmd : IGetSystemFileCmd, INotifyPropertyChanged
{
	/// <summary>
	/// SystemFileLength is set first, and a new zeroed array of that size is allocated. The source
	/// bytes are then copied in, so this object owns its own array. The source array must fit in
	/// SystemFileLength bytes, or CopyTo throws. A shorter source leaves trailing zero bytes.
	/// </summary>
	public CGetSystemFileCmd(RmrProtocol_V2.CGetSystemFileCmd obj) : this()
	{
		this.BinaryFilename = obj.BinaryFilename;
		this.Message = obj.Message;
		this.SuccessStatus = obj.SuccessStatus;
		this.SystemFileLength = obj.SystemFileLength;
		this.SystemFile = new byte[this.SystemFileLength];
		obj.SystemFile.CopyTo(this.SystemFile, 0);
	}
	/// <summary>
	/// The same copy from the other protocol type.
	/// </summary>
	public CGetSystemFileCmd(RmrProtocol.CGetSystemFileCmd obj) : this()
	{
		this.BinaryFilename = obj.BinaryFilename;
		this.Message = obj.Message;
		this.SuccessStatus = obj.SuccessStatus;
		this.SystemFileLength = obj.SystemFileLength;
		this.SystemFile = new byte[this.SystemFileLength];
		obj.SystemFile.CopyTo(this.SystemFile, 0);
	}
	/// <summary>
	/// Backing store shared by the properties, the validators and the packet methods.
	/// </summary>
	private SGetSystemFileCmd _GetSystemFileCmd;

	[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
	private struct SGetSystemFileCmd
	{
		public bool SuccessStatus;
		public string BinaryFilename;
		public uint SystemFileLength;
		public byte[] SystemFile;
		public string Message;
	}

	/// <summary>
	/// Fills the fields directly, then applies the defaults through the setters. No event fires
	/// during construction because no handler can be attached yet.
	/// </summary>
	public CGetSystemFileCmd()
	{
		_GetSystemFileCmd.BinaryFilename = string.Empty;
		_GetSystemFileCmd.SystemFileLength = 0;
		_GetSystemFileCmd.SystemFile = new byte[_GetSystemFileCmd.SystemFileLength];
		_GetSystemFileCmd.Message = string.Empty;
		SetDefaultValues();
	}

	/// <summary>
	/// Copies another instance through SetValues after the defaults are in place.
	/// </summary>
	public CGetSystemFileCmd(CGetSystemFileCmd getsystemfilecmd) : this()
	{
		SetValues(getsystemfilecmd);
	}

	~CGetSystemFileCmd()
	{
	}

	public bool SuccessStatus
	{
		get { return _GetSystemFileCmd.SuccessStatus; }
		set
		{
			bool temp = value;
			if(IsValidSuccessStatus(temp))
			{
				_GetSystemFileCmd.SuccessStatus = temp;
				OnPropertyChanged("SuccessStatus");
			}
		}
	}

	public string BinaryFilename
	{
		get { return _GetSystemFileCmd.BinaryFilename; }
		set
		{
			string temp = value;
			if(IsValidBinaryFilename(temp))
			{
				_GetSystemFileCmd.BinaryFilename = temp;
				OnPropertyChanged("BinaryFilename");
			}
		}
	}

	public UInt32 SystemFileLength
	{
		get { return _GetSystemFileCmd.SystemFileLength; }
		set
		{
			UInt32 temp = value;
			
			// Clamps values above 4294967000: 4294967295 becomes 4294967000.
			if( temp > 4294967000 )
				temp = 4294967000;
			if( temp < 0 )
				temp = 0;
				
			if(IsValidSystemFileLength(temp))
			{
				_GetSystemFileCmd.SystemFileLength = temp;
				OnPropertyChanged("SystemFileLength");
			}
		}
	}

	/// <summary>
	/// IsValidSystemFile compares the array length with the stored SystemFileLength, so set the
	/// length first.
	/// </summary>
	public byte[] SystemFile
	{
		get { return _GetSystemFileCmd.SystemFile; }
		set
		{
			byte[] temp = value;
			if(IsValidSystemFile(temp))
			{
				_GetSystemFileCmd.SystemFile = temp;
				OnPropertyChanged("SystemFile");
			}
		}
	}

	public string Message
	{
		get { return _GetSystemFileCmd.Message; }
		set
		{
			string temp = value;
			if(IsValidMessage(temp))
			{
				_GetSystemFileCmd.Message = temp;
				OnPropertyChanged("Message");
			}
		}
	}

	public virtual void SetDefaultValues()
	{
		SuccessStatus = false;
		BinaryFilename = "";
		SystemFileLength = 0;
		SystemFile = new byte[0];
		Message = "";
	}

	/// <summary>
	/// The length is copied before the array. The array is then placed straight into the field,
	/// bypassing the validator, and filled with the source bytes, so the two objects do not share
	/// it.
	/// </summary>
	public void SetValues(CGetSystemFileCmd getsystemfilecmd)
	{
		SuccessStatus = getsystemfilecmd.SuccessStatus;
		BinaryFilename = getsystemfilecmd.BinaryFilename;
		SystemFileLength = getsystemfilecmd.SystemFileLength;
		_GetSystemFileCmd.SystemFile = new byte[getsystemfilecmd.SystemFile.Length];
		getsystemfilecmd.SystemFile.CopyTo(SystemFile, 0);
		Message = getsystemfilecmd.Message;
	}

	/// <summary>
	/// File contents are not compared. Only the flag, the file name, the length and the message
	/// decide equality.
	/// </summary>
	public override bool Equals(object other)
	{
		return other is CGetSystemFileCmd
			&& _GetSystemFileCmd.SuccessStatus == ((CGetSystemFileCmd)other)._GetSystemFileCmd.SuccessStatus
			&& _GetSystemFileCmd.BinaryFilename == ((CGetSystemFileCmd)other)._GetSystemFileCmd.BinaryFilename
			&& _GetSystemFileCmd.SystemFileLength == ((CGetSystemFileCmd)other)._GetSystemFileCmd.SystemFileLength
			&& _GetSystemFileCmd.Message == ((CGetSystemFileCmd)other)._GetSystemFileCmd.Message;

	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	/// <summary>
	/// Applies each validator to the stored values. A SystemFile longer than SystemFileLength makes
	/// this false.
	/// </summary>
	public virtual bool IsValid()
	{
		return IsValidSuccessStatus(_GetSystemFileCmd.SuccessStatus)
			&& IsValidBinaryFilename(_GetSystemFileCmd.BinaryFilename)
			&& IsValidSystemFileLength(_GetSystemFileCmd.SystemFileLength)
			&& IsValidSystemFile(_GetSystemFileCmd.SystemFile)
			&& IsValidMessage(_GetSystemFileCmd.Message);
	}

	/// <summary>
	/// Payload layout: one bool byte, the BinaryFilename string payload, SystemFileLength as 4
	/// bytes, SystemFile as a variable-length byte-array payload, and then the Message string
	/// payload.
	/// </summary>
	public virtual C1Packet.SPacket GetPacketData()
	{
		C1Packet.SPacket packet;
		C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.GetSystemFileCmd, 3);

		C1Packet.SPayload BinaryFilename = C1Packet.CreateStringPayload(_GetSystemFileCmd.BinaryFilename, 0);

		C1Packet.SPayload payloadSystemFile;
		C1Packet.InitPayload(out payloadSystemFile, (ushort)Constants.EPayloadType.VariableLengthByteArray, 1);
		payloadSystemFile.Payload = _GetSystemFileCmd.SystemFile;
		C1Packet.CalculatePayloadLength(ref payloadSystemFile);

		C1Packet.SPayload Message = C1Packet.CreateStringPayload(_GetSystemFileCmd.Message, 0);

		UInt32 ByteCount = 0;
		// Sums the pieces. A 12-byte name payload, a 40-byte file payload and a 6-byte message
		// give 1 + 12 + 4 + 40 + 6 = 63.
		UInt32 PayloadLength = 1 + BinaryFilename.Header.PayloadLength + 4 + payloadSystemFile.Header.PayloadLength + Message.Header.PayloadLength;
		packet.Payload.Payload = new byte[PayloadLength];
		BitConverter.GetBytes(_GetSystemFileCmd.SuccessStatus).CopyTo(packet.Payload.Payload, ByteCount);
		ByteCount++;

		C1Packet.PayloadToByteArray(BinaryFilename).CopyTo(packet.Payload.Payload, ByteCount);
		ByteCount += BinaryFilename.Header.PayloadLength;

		// Four bytes in the machine's byte order.
		BitConverter.GetBytes(_GetSystemFileCmd.SystemFileLength).CopyTo(packet.Payload.Payload, ByteCount);
		ByteCount += 4;

		C1Packet.PayloadToByteArray(payloadSystemFile).CopyTo(packet.Payload.Payload, ByteCount);
		ByteCount += payloadSystemFile.Header.PayloadLength;

		C1Packet.PayloadToByteArray(Message).CopyTo(packet.Payload.Payload, ByteCount);
		ByteCount += Message.Header.PayloadLength;
		
		C1Packet.CalculatePacketLength(ref packet);
		return packet;
	}

	/// <summary>
	/// Reads in the same order GetPacketData writes. ByteArrayToPayload advances ByteCount through
	/// its ref argument.
	/// </summary>
	public virtual bool SetPacketData(C1Packet.SPacket packet)
	{
		bool result = true;
		if(packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GetSystemFileCmd)
		{
			try
			{
				UInt32 ByteCount = 0;

				this.SuccessStatus = System.BitConverter.ToBoolean(packet.Payload.Payload, (int)ByteCount);
				ByteCount++;

				C1Packet.SPayload BinaryFilename = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref ByteCount);
				this.BinaryFilename = System.Text.Encoding.UTF8.GetString(BinaryFilename.Payload);
						
				// The transmitted length is applied here but is replaced two lines later.
				this.SystemFileLength = System.BitConverter.ToUInt32(packet.Payload.Payload, (int)ByteCount);
				ByteCount += 4;
				
				C1Packet.SPayload SystemFile = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref ByteCount);
				// Set to the received array's length so that the SystemFile setter's length check
				// passes. The final SystemFileLength is therefore always the actual byte count,
				// not the transmitted one.
				this.SystemFileLength = (uint)SystemFile.Payload.Length;
				this.SystemFile = SystemFile.Payload;
				
				C1Packet.SPayload Message = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref ByteCount);
				this.Message = System.Text.Encoding.UTF8.GetString(Message.Payload);
			}
			catch
			{
				// Any exception yields false, and values already assigned stay changed.
				result = false;
			}
		}
		else
		{
			// A packet of another payload type is rejected without touching any field.
			result = false;
		}
		return result;
	}

	protected bool IsValidSuccessStatus(bool successstatus)
	{
		return true;
	}

	protected bool IsValidBinaryFilename(string binaryfilename)
	{
		bool IsValid = true;
		// Null is rejected before Length is read. Empty names are accepted, and names over 256
		// characters are rejected.
		if (!(binaryfilename != null && binaryfilename.Length >= 0) || binaryfilename.Length > 256)
		{
			IsValid = false;
		}
		return IsValid;
	}

	protected bool IsValidSystemFileLength(System.UInt32 systemfilelength)
	{
		bool IsValid = true;
		if (systemfilelength < 0 || systemfilelength > 4294967000)
		{
			IsValid = false;
		}
		else if ((systemfilelength - 0) % 1 != 0 && !(systemfilelength == 4294967000))
		{
			IsValid = false;
		}
		return IsValid;
	}

	protected bool IsValidSystemFile(byte[] systemfile)
	{
		bool IsValid = true;
		// The file may not exceed the currently stored SystemFileLength.
		if (systemfile.Length > _GetSystemFileCmd.SystemFileLength || systemfile.Length > 4294967000)
		{
			IsValid = false;
		}
		return IsValid;
	}

	protected bool IsValidMessage(string message)
	{
		bool IsValid = true;
		// The same rule as the file name: not null and at most 256 characters.
		if (!(message != null && message.Length >= 0) || message.Length > 256)
		{
			IsValid = false;
		}
		return IsValid;
	}

	public virtual event PropertyChangedEventHandler PropertyChanged;
	/// <summary>
	/// The event fires only when a handler is attached and _SendNotification is true, which nothing
	/// in this class ever changes.
	/// </summary>
	protected virtual void OnPropertyChanged(string name)
	{
		if (PropertyChanged != null)
		{
			if(_SendNotification)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
	private bool _SendNotification = true;
}
}
