/*
 * Holds a device's version reply (success flag, device ID, device type and number, version text
 * and message) and converts it to and from a C1Packet. Every write goes through a validating
 * property setter, which stores into the packed SVersionCmd struct and raises PropertyChanged.
 * GetPacketData writes an 8-byte fixed block followed by two string sub-payloads. SetPacketData
 * reads them back in the same order, so the two methods must change together.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
/// <summary>
/// Packed, sequential storage for all six values; the class keeps no other copy of them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
struct SVersionCmd
{
	public bool SuccessStatus;

	public UInt32 DeviceID;

	public UInt16 DeviceType;

	public Byte DeviceTypeNumber;

	public String VersionString;

	public String Message;
}

public class CVersionCmd : IVersionCmd, INotifyPropertyChanged
{
	/// <summary>
	/// Values pass through the setters, so a null string or one over 256 characters is dropped and
	/// the default empty string stays.
	/// </summary>
	public CVersionCmd(RmrProtocol_V2.CVersionCmd obj) : this()
	{
		this.DeviceID = obj.DeviceID;
		this.DeviceType = obj.DeviceType;
		this.DeviceTypeNumber = obj.DeviceTypeNumber;
		this.Message = obj.Message;
		this.SuccessStatus = obj.SuccessStatus;
		this.VersionString = obj.VersionString;
	}

	public CVersionCmd(RmrProtocol.CVersionCmd obj) : this()
	{
		this.DeviceID = obj.DeviceID;
		this.DeviceType = obj.DeviceType;
		this.DeviceTypeNumber = obj.DeviceTypeNumber;
		this.Message = obj.Message;
		this.SuccessStatus = obj.SuccessStatus;
		this.VersionString = obj.VersionString;
	}

	public CVersionCmd() : base()
	{
		// Strings start non-null here, so Equals and GetPacketData see empty text even if an
		// override of the virtual SetDefaultValues skips them.
		_VersionCmd.VersionString = String.Empty;
		_VersionCmd.Message = String.Empty;
		SetDefaultValues();
	}

	public CVersionCmd(CVersionCmd versioncmd) : this()
	{
		SetValues(versioncmd);
	}

	~CVersionCmd()
	{
	}

	SVersionCmd _VersionCmd = new SVersionCmd();

	public bool SuccessStatus
	{
		get
		{
			return _VersionCmd.SuccessStatus;
		}
		set
		{
			bool newValue = value;
			// IsValidSuccessStatus accepts both values, so every assignment is stored and
			// announced.
			if (IsValidSuccessStatus(newValue))
			{
				_VersionCmd.SuccessStatus = newValue;
				OnPropertyChanged("SuccessStatus");
			}
		}
	}

	public UInt32 DeviceID
	{
		get
		{
			return _VersionCmd.DeviceID;
		}
		set
		{
			UInt32 newValue = value;
			// Values above 4294967000 are clamped to that ceiling; for example, 4294967295 is
			// stored as 4294967000.
			if (newValue > 4294967000)
				newValue = 4294967000;
			if (newValue < 0)
				newValue = 0;
			if (IsValidDeviceID(newValue))
			{
				_VersionCmd.DeviceID = newValue;
				OnPropertyChanged("DeviceID");
			}
		}
	}

	public UInt16 DeviceType
	{
		get
		{
			return _VersionCmd.DeviceType;
		}
		set
		{
			UInt16 newValue = value;
			if (newValue > 65535)
				newValue = 65535;
			if (newValue < 0)
				newValue = 0;
			if (IsValidDeviceType(newValue))
			{
				_VersionCmd.DeviceType = newValue;
				OnPropertyChanged("DeviceType");
			}
		}
	}

	public Byte DeviceTypeNumber
	{
		get
		{
			return _VersionCmd.DeviceTypeNumber;
		}
		set
		{
			Byte newValue = value;
			if (newValue > 255)
				newValue = 255;
			if (newValue < 0)
				newValue = 0;
			if (IsValidDeviceTypeNumber(newValue))
			{
				_VersionCmd.DeviceTypeNumber = newValue;
				OnPropertyChanged("DeviceTypeNumber");
			}
		}
	}

	public String VersionString
	{
		get
		{
			return _VersionCmd.VersionString;
		}
		set
		{
			String newValue = value;
			// A rejected value leaves the old text in place and raises no notification.
			if (IsValidVersionString(newValue))
			{
				_VersionCmd.VersionString = newValue;
				OnPropertyChanged("VersionString");
			}
		}
	}

	public String Message
	{
		get
		{
			return _VersionCmd.Message;
		}
		set
		{
			String newValue = value;
			if (IsValidMessage(newValue))
			{
				_VersionCmd.Message = newValue;
				OnPropertyChanged("Message");
			}
		}
	}

	public virtual void SetDefaultValues()
	{
		SuccessStatus = false;
		DeviceID = 0;
		DeviceType = 0;
		DeviceTypeNumber = 0;
		VersionString = "";
		Message = "";
	}

	public void SetValues(CVersionCmd versioncmd)
	{
		SuccessStatus = versioncmd.SuccessStatus;
		DeviceID = versioncmd.DeviceID;
		DeviceType = versioncmd.DeviceType;
		DeviceTypeNumber = versioncmd.DeviceTypeNumber;
		VersionString = versioncmd.VersionString;
		Message = versioncmd.Message;
	}

	public override bool Equals(Object other)
	{
		return 	(other is CVersionCmd) &&
			(_VersionCmd.SuccessStatus == ((CVersionCmd)other)._VersionCmd.SuccessStatus) &&
			(_VersionCmd.DeviceID == ((CVersionCmd)other)._VersionCmd.DeviceID) &&
			(_VersionCmd.DeviceType == ((CVersionCmd)other)._VersionCmd.DeviceType) &&
			(_VersionCmd.DeviceTypeNumber == ((CVersionCmd)other)._VersionCmd.DeviceTypeNumber) &&
			(_VersionCmd.VersionString == ((CVersionCmd)other)._VersionCmd.VersionString) &&
			(_VersionCmd.Message == ((CVersionCmd)other)._VersionCmd.Message);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	public virtual bool IsValid()
	{
		// The checks are joined with OR, and the first one accepts any bool, so this returns true
		// for every instance.
		return 	IsValidSuccessStatus(_VersionCmd.SuccessStatus) ||
			IsValidDeviceID(_VersionCmd.DeviceID) ||
			IsValidDeviceType(_VersionCmd.DeviceType) ||
			IsValidDeviceTypeNumber(_VersionCmd.DeviceTypeNumber) ||
			IsValidVersionString(_VersionCmd.VersionString) ||
			IsValidMessage(_VersionCmd.Message);
	}

	public virtual C1Packet.SPacket GetPacketData()
	{
		C1Packet.SPayload payload;

		C1Packet.SPacket rv;
		C1Packet.InitPacket(out rv, (ushort)Constants.EPayloadType.VersionCmd, 3);

		// The string sub-payloads are built first because their lengths size the buffer.
		payload = C1Packet.CreateStringPayload(_VersionCmd.VersionString, 0);
		C1Packet.SPayload payloadMessage = C1Packet.CreateStringPayload(_VersionCmd.Message, 0);
		uint destIndex = 0;
		// The fixed block is 8 bytes: bool 1, DeviceID 4, DeviceType 2 and DeviceTypeNumber 1.
		// With sub-payload lengths of 10 and 6, the buffer is 24 bytes.
		uint totalSize = 8 + payload.Header.PayloadLength + payloadMessage.Header.PayloadLength;
		rv.Payload.Payload = new byte[totalSize];

		// BitConverter writes in the host's byte order, and SetPacketData reads back in that same
		// order.
		BitConverter.GetBytes(_VersionCmd.SuccessStatus).CopyTo(rv.Payload.Payload, destIndex);
		destIndex = destIndex + sizeof(bool);

		BitConverter.GetBytes(_VersionCmd.DeviceID).CopyTo(rv.Payload.Payload, destIndex);
		destIndex = destIndex + sizeof(UInt32);

		BitConverter.GetBytes(_VersionCmd.DeviceType).CopyTo(rv.Payload.Payload, destIndex);
		destIndex = destIndex + sizeof(UInt16);

		rv.Payload.Payload[destIndex++] = _VersionCmd.DeviceTypeNumber;

		// Each sub-payload is copied whole, and the offset then advances by its header's
		// PayloadLength.
		C1Packet.PayloadToByteArray(payload).CopyTo(rv.Payload.Payload, destIndex);
		destIndex = destIndex + payload.Header.PayloadLength;

		C1Packet.PayloadToByteArray(payloadMessage).CopyTo(rv.Payload.Payload, destIndex);
		destIndex = destIndex + payloadMessage.Header.PayloadLength;

		// Runs only after the buffer is complete, because it measures the finished payload.
		C1Packet.CalculatePacketLength(ref rv);
		return rv;
	}

	public virtual bool SetPacketData(C1Packet.SPacket packet)
	{
		bool rv = true;
		// Any other payload type returns false before any field is touched.
		if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.VersionCmd)
		{
			try
			{
				uint index = 0;

		// Offsets follow GetPacketData exactly: the bool at 0, DeviceID at 1, DeviceType at 5,
		// DeviceTypeNumber at 7, and strings from 8.
		SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
		index = index + sizeof(bool);

		DeviceID = BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
		index = index + sizeof(UInt32);

		DeviceType = BitConverter.ToUInt16(packet.Payload.Payload, (int)index);
		index = index + sizeof(UInt16);

		DeviceTypeNumber = packet.Payload.Payload[index++];

		C1Packet.SPayload payload;
		// ByteArrayToPayload moves index past the sub-payload it reads, so Message is read from
		// where the version text ended.
		payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
		// Text decoded to more than 256 characters is silently dropped by the setter, and the
		// method still returns true.
		VersionString = Encoding.UTF8.GetString(payload.Payload);

		C1Packet.SPayload payloadMessage;
		payloadMessage = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
		Message = Encoding.UTF8.GetString(payloadMessage.Payload);

			}
			catch
			{
				// Fields assigned before the exception keep their new values, so a false result
				// can leave the object partly updated.
				rv = false;
			}
		}
		else
		{
			rv = false;
		}

		return rv;
	}

	protected bool IsValidSuccessStatus(bool successstatus)
	{
		return true;
	}

	protected bool IsValidDeviceID(UInt32 deviceid)
	{
		bool rv = true;

		// The valid range is 0 to 4294967000; with a step of 1, every integer in that range passes
		// the modulo test.
		if (deviceid < 0 || deviceid > 4294967000)
		{
			rv = false;
		}
		else if (((deviceid - 0) % 1) != 0 && deviceid != 4294967000)
		{
			rv = false;
		}
		return rv;
	}

	protected bool IsValidDeviceType(UInt16 devicetype)
	{
		bool rv = true;

		if (devicetype < 0 || devicetype > 65535)
		{
			rv = false;
		}
		else if (((devicetype - 0) % 1) != 0 && devicetype != 65535)
		{
			rv = false;
		}
		return rv;
	}

	protected bool IsValidDeviceTypeNumber(Byte devicetypenumber)
	{
		bool rv = true;

		if (devicetypenumber < 0 || devicetypenumber > 255)
		{
			rv = false;
		}
		else if (((devicetypenumber - 0) % 1) != 0 && devicetypenumber != 255)
		{
			rv = false;
		}
		return rv;
	}

	protected bool IsValidVersionString(String versionstring)
	{
		bool rv = true;

		// An empty string is valid; only null or a length above 256 is rejected.
		if (versionstring == null || versionstring.Length < 0 || versionstring.Length > 256)
		{
			rv = false;
		}
		return rv;
	}

	protected bool IsValidMessage(String message)
	{
		bool rv = true;

		if (message == null || message.Length < 0 || message.Length > 256)
		{
			rv = false;
		}
		return rv;
	}

	public virtual event PropertyChangedEventHandler PropertyChanged;

	protected virtual void OnPropertyChanged(String name)
	{
		// An event is raised only when a handler is attached and _SendNotification is true.
		if (PropertyChanged != null && _SendNotification)
		{
			PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
	}
	private bool _SendNotification = true;
}
}
