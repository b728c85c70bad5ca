/*
 * Holds a record with a success flag, a name string, a byte log with a declared length and a
 * message, and converts it to and from a C1Packet. All values live in one private struct. Each
 * public setter validates its value and raises PropertyChanged only when the value is accepted; a
 * rejected value is dropped silently and the old one stays. GetPacketData and SetPacketData write
 * and read the fields in the same fixed order, so a change to one must be mirrored in the other.
 */
namespace IxteLix {

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;



public class CGetLog : IGetLog, INotifyPropertyChanged
{
	/// <summary>
	/// Copies through the validating setters. SystemLogLength is assigned before SystemLog because
	/// IsValidSystemLog compares the array length with the stored length. A rejected value leaves
	/// the default in place.
	/// </summary>
	public CGetLog(RmrProtocol_V2.CGetLog obj) : this()
	{
		this.Message = obj.Message;
		this.Name = obj.Name;
		this.SuccessStatus = obj.SuccessStatus;
		this.SystemLogLength = obj.SystemLogLength;
		// The array is stored by reference, not copied.
		this.SystemLog = obj.SystemLog;
	}
	public CGetLog(RmrProtocol.CGetLog obj) : this()
	{
		this.Message = obj.Message;
		this.Name = obj.Name;
		this.SuccessStatus = obj.SuccessStatus;
		this.SystemLogLength = obj.SystemLogLength;
		this.SystemLog = obj.SystemLog;
	}
	/// <summary>
	/// Backing store for every property; the setters, the validators and the packet methods all
	/// read and write it directly.
	/// </summary>
	private SGetLog _GetLog;

	[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
	private struct SGetLog
	{
		public string Name;
		public bool SuccessStatus;
		public byte[] SystemLog;
		public uint SystemLogLength;
		public string Message;
	}

	/// <summary>
	/// Fills the fields directly, then assigns the same defaults through the setters. No
	/// PropertyChanged is raised here because no handler can be attached yet.
	/// </summary>
	public CGetLog()
	{
		_GetLog.Name = string.Empty;
		_GetLog.SystemLogLength = 0;
		_GetLog.SystemLog = new byte[_GetLog.SystemLogLength];
		_GetLog.Message = string.Empty;
		SetDefaultValues();
	}

	public CGetLog(CGetLog getlog) : this()
	{
		SetValues(getlog);
	}

	~CGetLog()
	{
	}

	public string Name
	{
		get { return _GetLog.Name; }
		set
		{
			string temp = value;
			if(IsValidName(temp))
			{
				_GetLog.Name = temp;
				OnPropertyChanged("Name");
			}
		}
	}

	public bool SuccessStatus
	{
		get { return _GetLog.SuccessStatus; }
		set
		{
			bool temp = value;
			if(IsValidSuccessStatus(temp))
			{
				_GetLog.SuccessStatus = temp;
				OnPropertyChanged("SuccessStatus");
			}
		}
	}

	public byte[] SystemLog
	{
		get { return _GetLog.SystemLog; }
		set
		{
			byte[] temp = value;
			if(IsValidSystemLog(temp))
			{
				_GetLog.SystemLog = temp;
				OnPropertyChanged("SystemLog");
			}
		}
	}

	public UInt32 SystemLogLength
	{
		get { return _GetLog.SystemLogLength; }
		set
		{
			UInt32 temp = value;
			
			// Clamps instead of rejecting: 30000000 becomes 20971520, which IsValidSystemLogLength
			// then accepts.
			if( temp > 20971520 )
				temp = 20971520;
			if( temp < 0 )
				temp = 0;
				
			if(IsValidSystemLogLength(temp))
			{
				_GetLog.SystemLogLength = temp;
				OnPropertyChanged("SystemLogLength");
			}
		}
	}

	public string Message
	{
		get { return _GetLog.Message; }
		set
		{
			string temp = value;
			if(IsValidMessage(temp))
			{
				_GetLog.Message = temp;
				OnPropertyChanged("Message");
			}
		}
	}

	public virtual void SetDefaultValues()
	{
		Name = "";
		SuccessStatus = false;
		SystemLog = new byte[0];
		SystemLogLength = 0;
		Message = "";
	}

	/// <summary>
	/// The array is assigned straight to the field, so IsValidSystemLog does not run. Its check
	/// against this object's current SystemLogLength could otherwise reject a source array that is
	/// longer. The bytes are then copied, so the two objects do not share the array.
	/// </summary>
	public void SetValues(CGetLog getlog)
	{
		Name = getlog.Name;
		SuccessStatus = getlog.SuccessStatus;
		_GetLog.SystemLog = new byte[getlog.SystemLog.Length];
		getlog.SystemLog.CopyTo(SystemLog, 0);
		SystemLogLength = getlog.SystemLogLength;
		Message = getlog.Message;
	}

	/// <summary>
	/// SystemLog bytes are not compared. Two objects with the same SystemLogLength but different
	/// log contents are equal.
	/// </summary>
	public override bool Equals(object other)
	{
		return other is CGetLog
			&& _GetLog.Name == ((CGetLog)other)._GetLog.Name
			&& _GetLog.SuccessStatus == ((CGetLog)other)._GetLog.SuccessStatus
			&& _GetLog.SystemLogLength == ((CGetLog)other)._GetLog.SystemLogLength
			&& _GetLog.Message == ((CGetLog)other)._GetLog.Message;

	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	/// <summary>
	/// Falls back to object's type name when Name is empty; Name "a" gives "a".
	/// </summary>
	public override string ToString()
	{
		string s = Name;
		if(s == string.Empty)
			s = base.ToString();
		return s;
	}

	/// <summary>
	/// Re-checks the stored values with the same rules the setters use.
	/// </summary>
	public virtual bool IsValid()
	{
		return IsValidName(_GetLog.Name)
			&& IsValidSuccessStatus(_GetLog.SuccessStatus)
			&& IsValidSystemLog(_GetLog.SystemLog)
			&& IsValidSystemLogLength(_GetLog.SystemLogLength)
			&& IsValidMessage(_GetLog.Message);
	}

	/// <summary>
	/// Packet payload layout: Name string payload, one bool byte, SystemLog as a variable-length
	/// byte-array payload, SystemLogLength as 4 bytes, and then the Message string payload.
	/// </summary>
	public virtual C1Packet.SPacket GetPacketData()
	{
		C1Packet.SPacket packet;
		C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.GetLog, 3);
		C1Packet.SPayload Name = C1Packet.CreateStringPayload(_GetLog.Name, 0);

		C1Packet.SPayload payloadSystemLog;
		C1Packet.InitPayload(out payloadSystemLog, (ushort)Constants.EPayloadType.VariableLengthByteArray, 1);
		payloadSystemLog.Payload = _GetLog.SystemLog;
		C1Packet.CalculatePayloadLength(ref payloadSystemLog);

		C1Packet.SPayload Message = C1Packet.CreateStringPayload(_GetLog.Message, 0);

		UInt32 ByteCount = 0;
		// Each sub-payload takes Header.PayloadLength bytes. For example, Name 10, log 50 and
		// Message 8 give 10 + 1 + 50 + 4 + 8 = 73.
		UInt32 PayloadLength = Name.Header.PayloadLength + 1 + payloadSystemLog.Header.PayloadLength + 4 + Message.Header.PayloadLength;
		packet.Payload.Payload = new byte[PayloadLength];
		C1Packet.PayloadToByteArray(Name).CopyTo(packet.Payload.Payload, ByteCount);
		ByteCount += Name.Header.PayloadLength;

		BitConverter.GetBytes(_GetLog.SuccessStatus).CopyTo(packet.Payload.Payload, ByteCount);
		ByteCount++;

		C1Packet.PayloadToByteArray(payloadSystemLog).CopyTo(packet.Payload.Payload, ByteCount);
		ByteCount += payloadSystemLog.Header.PayloadLength;

		// Four bytes in the machine's byte order, written after the log payload.
		BitConverter.GetBytes(_GetLog.SystemLogLength).CopyTo(packet.Payload.Payload, ByteCount);
		ByteCount += 4;

		C1Packet.PayloadToByteArray(Message).CopyTo(packet.Payload.Payload, ByteCount);
		ByteCount += Message.Header.PayloadLength;
		
		C1Packet.CalculatePacketLength(ref packet);
		return packet;
	}

	/// <summary>
	/// Reads the fields in the order GetPacketData writes them. ByteCount is advanced by
	/// ByteArrayToPayload through its ref argument.
	/// </summary>
	public virtual bool SetPacketData(C1Packet.SPacket packet)
	{
		bool result = true;
		if(packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GetLog)
		{
			try
			{
				UInt32 ByteCount = 0;

				C1Packet.SPayload Name = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref ByteCount);
				this.Name = System.Text.Encoding.UTF8.GetString(Name.Payload);
						
				this.SuccessStatus = System.BitConverter.ToBoolean(packet.Payload.Payload, (int)ByteCount);
				ByteCount++;

				C1Packet.SPayload SystemLog = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref ByteCount);
				// The length is first set to the received array's length, so the SystemLog
				// setter's check (array length not above SystemLogLength) passes.
				this.SystemLogLength = (uint)SystemLog.Payload.Length;
				this.SystemLog = SystemLog.Payload;

				// It is then overwritten with the transmitted value. A 100-byte log sent with 80
				// keeps all 100 bytes, while SystemLogLength becomes 80.
				this.SystemLogLength = System.BitConverter.ToUInt32(packet.Payload.Payload, (int)ByteCount);
				ByteCount += 4;
				
				C1Packet.SPayload Message = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref ByteCount);
				this.Message = System.Text.Encoding.UTF8.GetString(Message.Payload);
			}
			catch
			{
				// Any exception, such as a buffer that is too short, yields false. Fields set
				// before the failure keep their new values.
				result = false;
			}
		}
		else
		{
			// A packet of another payload type changes nothing.
			result = false;
		}
		return result;
	}

	protected bool IsValidName(string name)
	{
		bool IsValid = true;
		// Null is rejected before Length is read. Empty is accepted, and more than 256 characters
		// is rejected.
		if (!(name != null && name.Length >= 0) || name.Length > 256)
		{
			IsValid = false;
		}
		return IsValid;
	}

	protected bool IsValidSuccessStatus(bool successstatus)
	{
		return true;
	}

	protected bool IsValidSystemLog(byte[] systemlog)
	{
		bool IsValid = true;
		// The array may not be longer than the currently stored SystemLogLength, nor longer than
		// 20971520 bytes.
		if (systemlog.Length > _GetLog.SystemLogLength || systemlog.Length > 20971520)
		{
			IsValid = false;
		}
		return IsValid;
	}

	protected bool IsValidSystemLogLength(UInt32 systemloglength)
	{
		bool IsValid = true;
		if (systemloglength < 0 || systemloglength > 20971520)
		{
			IsValid = false;
		}
		else if ((systemloglength - 0) % 1 != 0 && !(systemloglength == 20971520))
		{
			IsValid = false;
		}
		return IsValid;
	}

	protected bool IsValidMessage(string message)
	{
		bool IsValid = true;
		if (!(message != null && message.Length >= 0) || message.Length > 256)
		{
			IsValid = false;
		}
		return IsValid;
	}

	public virtual event PropertyChangedEventHandler PropertyChanged;
	/// <summary>
	/// Raises the event only when a handler is attached and _SendNotification is true. Nothing in
	/// this class sets it to false.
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
