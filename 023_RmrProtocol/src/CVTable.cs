/*
 * Holds a table record made of a name, a 32-bit status, a one-byte count, a 16-bit authentication
 * port and an array of CVTableDevice entries, and converts it to and from a C1Packet payload. Each
 * property setter checks the value's range, then calls SetVTableDeviceArray to rebuild the device
 * array if its length differs from _VTableDeviceCount, then raises PropertyChanged. GetPayloadData
 * writes the name sub-payload, status, count, port, device count and each device's own payload, in
 * that order. SetPayloadData reads them back in the same order, so the two methods must change
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RmrProtocol
{
	/// <summary>
	/// The Virtual Table (VTable) object.
	/// </summary>
	public class CVTable : IVTable, INotifyPropertyChanged
	{
		/// <summary>
		/// Sequential layout with Pack = 1 groups the four scalar fields; within this class the
		/// struct is read and written only field by field.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SVTable
		{
			public string Name;
			public UInt32 Status;
			public Byte Count;
			public UInt16 AuthenticationPort;
		}
		private SVTable _VTable = new SVTable();
		private CVTableDevice[] _VTableDevice;
		/// <summary>
		/// The number of devices the array is expected to hold; SetVTableDeviceArray compares the
		/// array length against it, and GetPayloadData writes it as the device count.
		/// </summary>
		private UInt32 _VTableDeviceCount;
		public CVTable()
		{
			_VTable.Name = String.Empty;
			_VTableDeviceCount = 0;
			// Starts with an empty array matching a count of zero, so the setters called from
			// SetDefaultValues find the lengths equal and leave it alone.
			_VTableDevice = new CVTableDevice[_VTableDeviceCount];

			SetDefaultValues();
		}
		/// <summary>
		/// Copy constructor: this() applies the defaults first, then SetValues copies the source's
		/// values, including its device array reference.
		/// </summary>
		public CVTable(CVTable vtable)
			: this()
		{
			SetValues(vtable);
		}
		~CVTable()
		{
		}
		/// <summary>
		/// Name is the user defined name that will be given to an object.
		/// </summary>
		public String Name
		{
			get { return (_VTable.Name); }
			set
			{
				if (IsValidName(value))
				{
					_VTable.Name = value;
					// Each scalar setter refills the device array with _VTableDeviceCount new
					// default devices only when its length does not match that count.
					SetVTableDeviceArray();
					this.OnPropertyChanged("Name");
				}
			}
		}
		/// <summary>
		/// Status will hold a value that will be a status for whatever object uses this property.
		/// </summary>
		public UInt32 Status
		{
			get { return (_VTable.Status); }
			set
			{
				if (IsValidStatus(value))
				{
					_VTable.Status = value;
					SetVTableDeviceArray();
					this.OnPropertyChanged("Status");
				}
			}
		}
		/// <summary>
		/// Count is the number of items within the object.
		/// </summary>
		public byte Count
		{
			get { return (_VTable.Count); }
			set
			{
				if (IsValidCount(value))
				{
					_VTable.Count = value;
					SetVTableDeviceArray();
					this.OnPropertyChanged("Count");
				}
			}
		}
		/// <summary>
		/// AuthenticationPort tells the software which port to use for authentication to the system.
		/// </summary>
		public ushort AuthenticationPort
		{
			get { return (_VTable.AuthenticationPort); }
			set
			{
				if (IsValidAuthenticationPort(value))
				{
					_VTable.AuthenticationPort = value;
					SetVTableDeviceArray();
					this.OnPropertyChanged("AuthenticationPort");
				}
			}
		}

		/// <summary>
		/// The setter takes the array as given and sets _VTableDeviceCount to its length, so a
		/// later scalar setter will not replace it; passing null throws when Length is read.
		/// </summary>
		public CVTableDevice[] VTableDevice
		{
			get { return (_VTableDevice); }
			set
			{
				_VTableDevice = value;
#pragma warning disable
				_VTableDeviceCount = (uint)value.Length;
#pragma warning restore
			}
		}

		/// <summary>
		/// These static members describe each field's range, default and metadata; the IsValid
		/// methods below use the same literal limits rather than reading these properties.
		/// </summary>
		public static uint Name_Max { get { return (256); } }
		public static uint Name_Min { get { return (0); } }
		public static uint Name_Default { get { return (1); } }
		public static uint Name_Increment { get { return (1); } }
		public static byte Name_Precision { get { return (1); } }
		public static bool Name_ReadOnly { get { return (false); } }
		public static uint Name_ArrayCount { get { return (0); } }
		public static string Name_Description { get { return ("Name is the user defined name that will be given to an object."); } }
		public static uint Name_PropertyID { get { return (0); } }
		public static uint Status_Max { get { return (4294967040); } }
		public static uint Status_Min { get { return (0); } }
		public static uint Status_Default { get { return (0); } }
		public static uint Status_Increment { get { return (1); } }
		public static byte Status_Precision { get { return (1); } }
		public static bool Status_ReadOnly { get { return (false); } }
		public static uint Status_ArrayCount { get { return (0); } }
		public static string Status_Description { get { return ("Status will hold a value that will be a status for whatever object uses this property."); } }
		public static uint Status_PropertyID { get { return (144); } }
		public static byte Count_Max { get { return (255); } }
		public static byte Count_Min { get { return (1); } }
		public static byte Count_Default { get { return (1); } }
		public static byte Count_Increment { get { return (1); } }
		public static byte Count_Precision { get { return (1); } }
		public static bool Count_ReadOnly { get { return (false); } }
		public static uint Count_ArrayCount { get { return (0); } }
		public static string Count_Description { get { return ("Count is the number of items within the object."); } }
		public static uint Count_PropertyID { get { return (65714); } }
		public static ushort AuthenticationPort_Max { get { return (65535); } }
		public static ushort AuthenticationPort_Min { get { return (0); } }
		public static ushort AuthenticationPort_Default { get { return (0); } }
		public static ushort AuthenticationPort_Increment { get { return (1); } }
		public static byte AuthenticationPort_Precision { get { return (1); } }
		public static bool AuthenticationPort_ReadOnly { get { return (false); } }
		public static uint AuthenticationPort_ArrayCount { get { return (0); } }
		public static string AuthenticationPort_Description { get { return ("AuthenticationPort tells the software which port to use for authentication to the system."); } }
		public static uint AuthenticationPort_PropertyID { get { return (65715); } }

		/// <summary>
		/// Resets each scalar through its setter, so every value passes validation and raises
		/// PropertyChanged, then installs an empty device array; with the count at zero the loop
		/// creates no devices.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			this.Name = "";
			this.Status = 0;
			this.Count = 1;
			this.AuthenticationPort = 0;
			_VTableDeviceCount = 0;
			this.VTableDevice = new CVTableDevice[_VTableDeviceCount];
			for (int index = 0; index < _VTableDevice.Length; index++)
				this.VTableDevice[index] = new CVTableDevice();
		}
		public void SetValues(CVTable vtable)
		{
			this.Name = vtable.Name;
			this.Status = vtable.Status;
			this.Count = vtable.Count;
			this.AuthenticationPort = vtable.AuthenticationPort;
			// This must stay after the four setters above, since each of them may rebuild the device
			// array. The array is shared with the source, not cloned.
			this.VTableDevice = vtable.VTableDevice;

		}
		/// <summary>
		/// Compares the four scalars, then the device arrays element by element through
		/// VTableDeviceEquals; an argument that is not a CVTable, including null, gives false.
		/// </summary>
		public override bool Equals(object other)
		{
			return ((other is CVTable)
				&& (_VTable.Name == ((CVTable)other)._VTable.Name)
				&& (_VTable.Status == ((CVTable)other)._VTable.Status)
				&& (_VTable.Count == ((CVTable)other)._VTable.Count)
				&& (_VTable.AuthenticationPort == ((CVTable)other)._VTable.AuthenticationPort)
				&& (this.VTableDeviceEquals(((CVTable)other)._VTableDevice)));
		}
		public override int GetHashCode()
		{
			return (base.GetHashCode());
		}
		public virtual bool IsValid()
		{
			return (IsValidName(_VTable.Name)
				|| IsValidStatus(_VTable.Status)
				|| IsValidCount(_VTable.Count)
				|| IsValidAuthenticationPort(_VTable.AuthenticationPort));
		}
		/// <summary>
		/// InitPayload runs before the try, so payload is assigned even when a later step throws
		/// and the method returns false.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool status = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VTable, 1);

			try
			{
				C1Packet.SPayload nameString = C1Packet.CreateStringPayload(_VTable.Name, 0);
				UInt32 vTableDevicePayloadLength = 0;
				// Each device builds its own sub-payload first, so their total length is known
				// before the outer buffer is allocated.
				C1Packet.SPayload[] vTableDevicePayload = new C1Packet.SPayload[_VTableDevice.Length];
				for (int index = 0; index < _VTableDevice.Length; index++)
				{
					(_VTableDevice[index]).GetPayloadData(out vTableDevicePayload[index]);
					vTableDevicePayloadLength += vTableDevicePayload[index].Header.PayloadLength;
				}
				uint iPayloadLoc = 0;
				// The size is the name sub-payload + 4 (status) + 1 (count) + 2 (port) + 4 (device
				// count) + all device payloads; an 8-byte name payload and two 10-byte devices
				// give 8+4+1+2+4+20 = 39 bytes.
				uint payloadLength = nameString.Header.PayloadLength + sizeof(UInt32) + sizeof(Byte) + sizeof(UInt16) + sizeof(UInt32) + vTableDevicePayloadLength;
				payload.Payload = new byte[payloadLength];
#pragma warning disable
				C1Packet.PayloadToByteArray(nameString).CopyTo(payload.Payload, iPayloadLoc);
#pragma warning restore
				iPayloadLoc += nameString.Header.PayloadLength;
#pragma warning disable
				// BitConverter writes in the machine's byte order, and SetPayloadData reads the
				// value back with BitConverter in the same way.
				BitConverter.GetBytes(_VTable.Status).CopyTo(payload.Payload, iPayloadLoc);
#pragma warning restore
				iPayloadLoc += sizeof(UInt32);
				payload.Payload[iPayloadLoc] = _VTable.Count;
				iPayloadLoc += sizeof(Byte);
#pragma warning disable
				BitConverter.GetBytes(_VTable.AuthenticationPort).CopyTo(payload.Payload, iPayloadLoc);
#pragma warning restore
				iPayloadLoc += sizeof(UInt16);
#pragma warning disable
				// The reader uses this number to decide how many device payloads to parse, so it
				// has to equal the array length written below; the VTableDevice setter,
				// SetVTableDeviceArray and SetPayloadData keep the two in step.
				BitConverter.GetBytes(_VTableDeviceCount).CopyTo(payload.Payload, iPayloadLoc);
#pragma warning restore
				iPayloadLoc += sizeof(UInt32);
				for (int index = 0; index < vTableDevicePayload.Length; index++)
				{
					C1Packet.PayloadToByteArray(vTableDevicePayload[index]).CopyTo(payload.Payload, iPayloadLoc);
					iPayloadLoc += vTableDevicePayload[index].Header.PayloadLength;
				}

				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				status = false;
			}

			return (status);
		}
		/// <summary>
		/// Only the VTable payload type is accepted; any other type returns false without changing
		/// the object. When isCopy is true, Name is left unchanged, and the flag is passed on to
		/// each device. The method returns false on an exception, on a device count larger than the
		/// bytes left, or when a device fails to parse. Fields set before the failure keep their
		/// new values.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool status = true;

			// set payload based on payload type
			switch (payload.Header.PayloadType)
			{
				case ((ushort)Constants.EPayloadType.VTable):
					{
						try
						{
							uint swap_bytes = 0;
							// The ref offset is passed in and then used as the starting point for
							// the status read, so the name sub-payload must come first and must
							// move swap_bytes past itself.
							C1Packet.SPayload nameString = C1Packet.ByteArrayToPayload(payload.Payload, ref swap_bytes);
                            if (!isCopy)
                            {
                                this.Name = Encoding.UTF8.GetString(nameString.Payload);
                            }
#pragma warning disable
							this.Status = (BitConverter.ToUInt32(payload.Payload, (int)swap_bytes));
#pragma warning restore
							swap_bytes += sizeof(UInt32);
							this.Count = payload.Payload[swap_bytes];
							swap_bytes += sizeof(Byte);
#pragma warning disable
							this.AuthenticationPort = (BitConverter.ToUInt16(payload.Payload, (int)swap_bytes));
#pragma warning restore
							swap_bytes += sizeof(UInt16);
#pragma warning disable
							UInt32 vTableDeviceCount = BitConverter.ToUInt32(payload.Payload, (int)swap_bytes);
#pragma warning restore
							swap_bytes += sizeof(UInt32);
							// Rejects a count larger than the bytes left before allocating the
							// array; for example, with 5 bytes left, a count of 6 fails here.
							// Status, Count and AuthenticationPort have already been changed at
							// this point.
							if (vTableDeviceCount > (uint)payload.Payload.Length - swap_bytes)
							{
								status = false;
								break;
							}
							// Devices are filled only after Name, Status, Count and
							// AuthenticationPort have been set, because those setters could
							// replace the array again.
							_VTableDeviceCount = vTableDeviceCount;
							// The fields are written directly so the array and count are replaced
							// together; each element is then created fresh before its payload is
							// applied.
							_VTableDevice = new CVTableDevice[_VTableDeviceCount];
							for (int index = 0; index < _VTableDeviceCount; index++)
							{
								C1Packet.SPayload vTableDevicePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref swap_bytes);
                                this.VTableDevice[index] = new CVTableDevice();
								if (!this.VTableDevice[index].SetPayloadData(vTableDevicePayload, isCopy))
								{
									status = false;
									// This break leaves only the loop, so elements after the
									// failing one stay null.
									break;
								}
							}
						}
						catch
						{
							status = false;
						}
					}
					break;
				default:
					{
						status = false;
						break;
					}
			}

			return (status);
		}
		/// <summary>
		/// Accepts any non-null string of up to 256 characters, including the empty string; a
		/// rejected value makes the Name setter keep the old name.
		/// </summary>
		protected bool IsValidName(String name)
		{
			bool isValid = true;
			if ((name == null) || (name.Length < 0) || (name.Length > 256))
			{
				isValid = false;
			}
			return (isValid);
		}
		/// <summary>
		/// Accepts 0 through 4294967040; for larger values the Status setter leaves the current
		/// status unchanged without reporting it.
		/// </summary>
		protected bool IsValidStatus(UInt32 status)
		{
			bool isValid = true;
			if ((status < 0) || (status > 4294967040))
				isValid = false;
			else if (((status - 0) % 1 != 0) && (status != 4294967040))
				isValid = false;
			return (isValid);
		}
		/// <summary>
		/// Accepts 1 through 255, so a zero count is refused and the Count setter keeps its old
		/// value.
		/// </summary>
		protected bool IsValidCount(Byte count)
		{
			bool isValid = true;
			if ((count < 1) || (count > 255))
				isValid = false;
			else if (((count - 1) % 1 != 0) && (count != 255))
				isValid = false;
			return (isValid);
		}
		/// <summary>
		/// Every ushort lies within 0 through 65535, so every value passes.
		/// </summary>
		protected bool IsValidAuthenticationPort(UInt16 authenticationport)
		{
			bool isValid = true;
			if ((authenticationport < 0) || (authenticationport > 65535))
				isValid = false;
			else if (((authenticationport - 0) % 1 != 0) && (authenticationport != 65535))
				isValid = false;
			return (isValid);
		}
		/// <summary>
		/// Rebuilds only when the array is null or its length differs from _VTableDeviceCount. A
		/// rebuild discards the current devices and fills every slot with a new default
		/// CVTableDevice.
		/// </summary>
		private void SetVTableDeviceArray()
		{
			if ((_VTableDevice != null) && (_VTableDevice.Length == _VTableDeviceCount))
				return;
			_VTableDevice = new CVTableDevice[_VTableDeviceCount];
			for (int index = 0; index < _VTableDeviceCount; index++)
				_VTableDevice[index] = new CVTableDevice();
		}

		/// <summary>
		/// Returns false at once when the lengths differ; otherwise it stops at the first element
		/// whose Equals fails. Two empty arrays compare equal.
		/// </summary>
		public Boolean VTableDeviceEquals(CVTableDevice[] other)
		{
			Boolean equal = true;
			if (other.Length != _VTableDevice.Length)
				return (false);
			for (int index = 0; index < other.Length; index++)
			{
				equal = _VTableDevice[index].Equals(other[index]);
				if (!equal)
					break;
			}
			return (equal);
		}

		/// <summary>
		/// This property changed event is called any time the value changes locally.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// This function is called when the value of an object has changed locally.
		/// </summary>
		/// <param name="name">The name of the property that has changed.</param>
		protected void OnPropertyChanged(string name)
		{
			// Subscribers are checked first because, with no handlers attached, the event delegate
			// is null.
			if (null != PropertyChanged)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
