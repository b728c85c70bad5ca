/*
 * Holds the settings of one serial port (a baud-rate code, flow control, ID, data bits, stop bits,
 * parity and echo) plus a composite location ID, and converts them to and from a flat byte
 * payload. Each numeric setter clamps its input to static Min/Max bounds, checks it with a
 * matching IsValid method, stores it in the packed struct and raises PropertyChanged. The
 * constructors, SetDefaultValues, SetValues, SetPayloadData and SetValue all write the numeric
 * fields through these setters. GetPayloadData and SetPayloadData use the same fixed field order,
 * with the location ID nested at the end. GetValue and SetValue first resolve a location path
 * through GetLocalObject, then select a field by a numeric property ID that matches the
 * *_PropertyID statics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices; // StructLayout, LayoutKind, CharSet, DllImport
using System.ComponentModel; // INotifyPropertyChanged

namespace IxteLix
{
	public class CSerialPort : ISerialPort, INotifyPropertyChanged
	{
		/// <summary>
		/// Runs the default constructor first, so defaults are in place before each field is
		/// copied. Each field is copied through its clamping setter. The location ID is given a new
		/// CLocationID built from the source's.
		/// </summary>
		public CSerialPort(RmrProtocol_V2.CSerialPort obj) : this()
		{
			LocationID = new CLocationID(obj.LocationID);
			BaudRate = obj.BaudRate;
			DataBits = obj.DataBits;
			Echo = obj.Echo;
			FlowControl = obj.FlowControl;
			ID = obj.ID;
			Parity = obj.Parity;
			StopBits = obj.StopBits;
		}

		// Block of data defined in an enumeration for bulk data transfer:
		// The order must match the property list and align to 1 byte boundaries
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SSerialPort
		{
			public byte BaudRate;
			public byte FlowControl;
			public uint ID;
			public byte DataBits;
			public byte StopBits;
			public byte Parity;
			public byte Echo;
		}
		// The underlying list of data:
		private SSerialPort _SerialPort = new SSerialPort();
		// Property data:
		// composite
		private CLocationID _LocationID = new CLocationID();

        // mute notifications while setting values
        private bool _SendNotification = true;

		// ByteNumeric
		/// <summary>
		/// Byte baud rate for the serial port
		/// </summary>
		public byte BaudRate 
		{
			get
			{
				return _SerialPort.BaudRate;
			}
			// Out-of-range input is clamped, not rejected: 7 becomes BaudRate_Max 4. Because the
			// increment is 1, any clamped value passes IsValidBaudRate and is stored with a
			// notification.
			set
			{
				byte v = value;
				if (v > CSerialPort.BaudRate_Max) v = CSerialPort.BaudRate_Max;
				if (v < CSerialPort.BaudRate_Min) v = CSerialPort.BaudRate_Min;
				if (IsValidBaudRate(v))
				{
					_SerialPort.BaudRate = v;
				    OnPropertyChanged("BaudRate");
				}
			}
		}

		/// <summary>
		/// The Max, Min, Default and Increment values drive both the setter's clamping and the
		/// IsValid check. Precision, ReadOnly, ArrayCount and Description are not read anywhere in
		/// this class.
		/// </summary>
		public static byte BaudRate_Max { get { return 4; } }
		public static byte BaudRate_Min { get { return 0; } }
		public static byte BaudRate_Default { get { return 3; } }
        public static byte BaudRate_Increment { get { return 1; } }
        public static byte BaudRate_Precision { get { return 1; } }
        public static bool BaudRate_ReadOnly { get { return false; } }
        public static uint BaudRate_ArrayCount { get { return 0; } }
        public static string BaudRate_Description { get { return "BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200."; } }
		/// <summary>
		/// 109 is the key that GetValue and SetValue switch on for BaudRate, so those switches must
		/// change together with this value.
		/// </summary>
		public static uint BaudRate_PropertyID { get { return 109; } }

		// ByteNumeric
		/// <summary>
		/// Byte flow control for the serial port
		/// </summary>
		public byte FlowControl 
		{
			get
			{
				return _SerialPort.FlowControl;
			}
			set
			{
				byte v = value;
				if (v > CSerialPort.FlowControl_Max) v = CSerialPort.FlowControl_Max;
				if (v < CSerialPort.FlowControl_Min) v = CSerialPort.FlowControl_Min;
				if (IsValidFlowControl(v))
				{
					_SerialPort.FlowControl = v;
				    OnPropertyChanged("FlowControl");
				}
			}
		}

		public static byte FlowControl_Max { get { return 2; } }
		public static byte FlowControl_Min { get { return 0; } }
		public static byte FlowControl_Default { get { return 0; } }
        public static byte FlowControl_Increment { get { return 1; } }
        public static byte FlowControl_Precision { get { return 1; } }
        public static bool FlowControl_ReadOnly { get { return false; } }
        public static uint FlowControl_ArrayCount { get { return 0; } }
        public static string FlowControl_Description { get { return "FlowControl will set the type of control to use 0 = none, 1 = hardware, 2 = software."; } }
		public static uint FlowControl_PropertyID { get { return 110; } }

		// UIntNumeric
		/// <summary>
		/// Id
		/// </summary>
		public uint ID 
		{
			get
			{
				return _SerialPort.ID;
			}
			// ID_Max is 4294967000, which is below uint.MaxValue, so an input of 4294967295 is
			// clamped and stored as 4294967000.
			set
			{
				uint v = value;
				if (v > CSerialPort.ID_Max) v = CSerialPort.ID_Max;
				if (v < CSerialPort.ID_Min) v = CSerialPort.ID_Min;
				if (IsValidID(v))
				{
					_SerialPort.ID = v;
				    OnPropertyChanged("ID");
				}
			}
		}

		public static uint ID_Max { get { return 4294967000; } }
		public static uint ID_Min { get { return 0; } }
		public static uint ID_Default { get { return 0; } }
        public static uint ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static uint ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
		public static uint ID_PropertyID { get { return 154; } }

		// ByteNumeric
		/// <summary>
		/// Byte data bits for the serial port
		/// </summary>
		public byte DataBits 
		{
			get
			{
				return _SerialPort.DataBits;
			}
			// The range is 8 to 10, so 7 is raised to 8 and 12 is lowered to 10 before it is
			// stored.
			set
			{
				byte v = value;
				if (v > CSerialPort.DataBits_Max) v = CSerialPort.DataBits_Max;
				if (v < CSerialPort.DataBits_Min) v = CSerialPort.DataBits_Min;
				if (IsValidDataBits(v))
				{
					_SerialPort.DataBits = v;
				    OnPropertyChanged("DataBits");
				}
			}
		}

		public static byte DataBits_Max { get { return 10; } }
		public static byte DataBits_Min { get { return 8; } }
		public static byte DataBits_Default { get { return 8; } }
        public static byte DataBits_Increment { get { return 1; } }
        public static byte DataBits_Precision { get { return 1; } }
        public static bool DataBits_ReadOnly { get { return false; } }
        public static uint DataBits_ArrayCount { get { return 0; } }
        public static string DataBits_Description { get { return "DataBits will specify how many bits are used by the serial port."; } }
		public static uint DataBits_PropertyID { get { return 180; } }

		// ByteNumeric
		/// <summary>
		/// Byte stop bits for the serial port
		/// </summary>
		public byte StopBits 
		{
			get
			{
				return _SerialPort.StopBits;
			}
			set
			{
				byte v = value;
				if (v > CSerialPort.StopBits_Max) v = CSerialPort.StopBits_Max;
				if (v < CSerialPort.StopBits_Min) v = CSerialPort.StopBits_Min;
				if (IsValidStopBits(v))
				{
					_SerialPort.StopBits = v;
				    OnPropertyChanged("StopBits");
				}
			}
		}

		/// <summary>
		/// Stop bits accept 0 to 2; SetDefaultValues applies 1.
		/// </summary>
		public static byte StopBits_Max { get { return 2; } }
		public static byte StopBits_Min { get { return 0; } }
		public static byte StopBits_Default { get { return 1; } }
        public static byte StopBits_Increment { get { return 1; } }
        public static byte StopBits_Precision { get { return 1; } }
        public static bool StopBits_ReadOnly { get { return false; } }
        public static uint StopBits_ArrayCount { get { return 0; } }
        public static string StopBits_Description { get { return "StopBits is the number of bits used to tell the serial port to stop."; } }
		public static uint StopBits_PropertyID { get { return 181; } }

		// ByteNumeric
		/// <summary>
		/// Byte parity for the serial port
		/// </summary>
		public byte Parity 
		{
			get
			{
				return _SerialPort.Parity;
			}
			// Any input above 1, such as 5, is clamped to 1, so parity is stored as 0 or 1.
			set
			{
				byte v = value;
				if (v > CSerialPort.Parity_Max) v = CSerialPort.Parity_Max;
				if (v < CSerialPort.Parity_Min) v = CSerialPort.Parity_Min;
				if (IsValidParity(v))
				{
					_SerialPort.Parity = v;
				    OnPropertyChanged("Parity");
				}
			}
		}

		public static byte Parity_Max { get { return 1; } }
		public static byte Parity_Min { get { return 0; } }
		public static byte Parity_Default { get { return 0; } }
        public static byte Parity_Increment { get { return 1; } }
        public static byte Parity_Precision { get { return 1; } }
        public static bool Parity_ReadOnly { get { return false; } }
        public static uint Parity_ArrayCount { get { return 0; } }
        public static string Parity_Description { get { return "Parity is used for the serial port"; } }
		public static uint Parity_PropertyID { get { return 182; } }

		// ByteNumeric
		/// <summary>
		/// Byte echo for the serial port
		/// </summary>
		public byte Echo 
		{
			get
			{
				return _SerialPort.Echo;
			}
			// As with Parity, any nonzero input ends up stored as 1.
			set
			{
				byte v = value;
				if (v > CSerialPort.Echo_Max) v = CSerialPort.Echo_Max;
				if (v < CSerialPort.Echo_Min) v = CSerialPort.Echo_Min;
				if (IsValidEcho(v))
				{
					_SerialPort.Echo = v;
				    OnPropertyChanged("Echo");
				}
			}
		}

		public static byte Echo_Max { get { return 1; } }
		public static byte Echo_Min { get { return 0; } }
		public static byte Echo_Default { get { return 0; } }
        public static byte Echo_Increment { get { return 1; } }
        public static byte Echo_Precision { get { return 1; } }
        public static bool Echo_ReadOnly { get { return false; } }
        public static uint Echo_ArrayCount { get { return 0; } }
        public static string Echo_Description { get { return "Echo wil state whether to echo data out the serial port"; } }
		public static uint Echo_PropertyID { get { return 183; } }

		// Composite
		/// <summary>
		/// LocationId of the SerialPort
		/// </summary>
		public CLocationID LocationID
		{
			get
			{
				return _LocationID;
			}
			// Assigns without validation and without a PropertyChanged notification, unlike the
			// numeric properties.
			set
			{
				_LocationID = value;
			}
		}


        // Constructors/Destructor:
		public CSerialPort()
		{
			// Each numeric field starts at its *_Default value through its setter, and the
			// location ID is reset by its own SetDefaultValues.
			SetDefaultValues();
		}

		/// <summary>
		/// this() applies the defaults first, then SetValues overwrites every field from the
		/// source.
		/// </summary>
		public CSerialPort(CSerialPort serialport) : this()
		{
			SetValues(serialport);
		}

        ~CSerialPort()
        {
        }

		// Virtual Methods:
        public virtual void SetDefaultValues()
        {
			BaudRate = CSerialPort.BaudRate_Default;
			FlowControl = CSerialPort.FlowControl_Default;
			ID = CSerialPort.ID_Default;
			DataBits = CSerialPort.DataBits_Default;
			StopBits = CSerialPort.StopBits_Default;
			Parity = CSerialPort.Parity_Default;
			Echo = CSerialPort.Echo_Default;
			LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies each numeric field through its clamping setter. The location ID is replaced by a
        /// new CLocationID built from the source's, instead of being assigned the source's
        /// instance.
        /// </summary>
        public void SetValues(CSerialPort serialport)
        {
			BaudRate = serialport.BaudRate;
			FlowControl = serialport.FlowControl;
			ID = serialport.ID;
			DataBits = serialport.DataBits;
			StopBits = serialport.StopBits;
			Parity = serialport.Parity;
			Echo = serialport.Echo;
			LocationID = new CLocationID(serialport.LocationID);
        }

		// Operations:
        public override bool Equals(object other)
        {
            return (other is CSerialPort) &&
				(_SerialPort.BaudRate == ((CSerialPort)other)._SerialPort.BaudRate) &&
				(_SerialPort.FlowControl == ((CSerialPort)other)._SerialPort.FlowControl) &&
				(_SerialPort.ID == ((CSerialPort)other)._SerialPort.ID) &&
				(_SerialPort.DataBits == ((CSerialPort)other)._SerialPort.DataBits) &&
				(_SerialPort.StopBits == ((CSerialPort)other)._SerialPort.StopBits) &&
				(_SerialPort.Parity == ((CSerialPort)other)._SerialPort.Parity) &&
				(_SerialPort.Echo == ((CSerialPort)other)._SerialPort.Echo) &&
				_LocationID.Equals(((CSerialPort)other)._LocationID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
	        return (
				(IsValidBaudRate(_SerialPort.BaudRate)) ||
				(IsValidFlowControl(_SerialPort.FlowControl)) ||
				(IsValidID(_SerialPort.ID)) ||
				(IsValidDataBits(_SerialPort.DataBits)) ||
				(IsValidStopBits(_SerialPort.StopBits)) ||
				(IsValidParity(_SerialPort.Parity)) ||
				(IsValidEcho(_SerialPort.Echo)) 
			);
        }

        /// <summary>
        /// Writes the fields in fixed order: byte 0 BaudRate, 1 FlowControl, 2 to 5 ID in
        /// BitConverter's host byte order, 6 DataBits, 7 StopBits, 8 Parity, 9 Echo, then the
        /// nested location payload from byte 10. Any exception during the build is swallowed and
        /// reported as false.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true; // Hope. 
            // Sets the header to the SerialPort payload type before the body is filled. The length
            // is filled in at the end by CalculatePayloadLength.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.SerialPort, 3);
            try
            {

				// The location ID is serialized before the buffer is allocated because its length
				// is needed to size the buffer.
				C1Packet.SPayload temp;
				// LocationID
				_LocationID.GetPayloadData(out temp);
				
				uint offset = 0;
				// 10 is the fixed part: six single-byte fields plus the 4-byte ID. For example, a
				// 12-byte location payload gives a 22-byte buffer.
				uint size = 10 + temp.Header.PayloadLength;
				payload.Payload = new byte[size];

				// BaudRate
				payload.Payload[offset++] = _SerialPort.BaudRate;

				// FlowControl
				payload.Payload[offset++] = _SerialPort.FlowControl;

				// ID
				BitConverter.GetBytes(_SerialPort.ID).CopyTo(payload.Payload, offset); offset += 4;

				// DataBits
				payload.Payload[offset++] = _SerialPort.DataBits;

				// StopBits
				payload.Payload[offset++] = _SerialPort.StopBits;

				// Parity
				payload.Payload[offset++] = _SerialPort.Parity;

				// Echo
				payload.Payload[offset++] = _SerialPort.Echo;

				// LocationID
				C1Packet.PayloadToByteArray(temp).CopyTo(payload.Payload, offset);
				offset += temp.Header.PayloadLength;

                // Runs after the body is complete so that the header length matches the final
                // buffer.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Reads the layout that GetPayloadData writes. If the payload type is not SerialPort, it
        /// returns false and changes nothing. Every byte goes through its setter, so out-of-range
        /// values are clamped. With isCopy true, the ID and location ID are left unchanged, but the
        /// offset still moves past them. An exception, for example from a payload that is too
        /// short, returns false, and fields set before it keep their new values.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool success = true; // hope
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.SerialPort)
            {
                try
                {
                    // Muting has to happen before the first setter runs, so that none of the
                    // per-field notifications fire.
                    if (!sendNotifications) _SendNotification = false;
                    uint offset = 0;
                    // BaudRate
                    BaudRate = payload.Payload[offset++];

                    // FlowControl
                    FlowControl = payload.Payload[offset++];

                    // ID
                    if (!isCopy)
                    {
                    ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    }
                    // Advances past the ID even when it is skipped, which keeps DataBits at byte
                    // 6.
                    offset += 4;

                    // DataBits
                    DataBits = payload.Payload[offset++];

                    // StopBits
                    StopBits = payload.Payload[offset++];

                    // Parity
                    Parity = payload.Payload[offset++];

                    // Echo
                    Echo = payload.Payload[offset++];

                    // Parses the nested location payload starting at byte 10 and moves offset past
                    // it.
                    C1Packet.SPayload LocationID_Temp = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    if (!isCopy)
                    {
                    LocationID.SetPayloadData(LocationID_Temp, isCopy, sendNotifications);
                    }
					// Notifications are switched back on before the aggregate "SerialPort" change
					// is raised, because OnPropertyChanged drops events while muted.
					if (!sendNotifications) 
					{ 
						_SendNotification = true; 
						OnPropertyChanged("SerialPort");
					}
                }
                catch
                {
                    success = false;
                    // Re-enables notifications on failure so the object does not stay muted.
                    if (!sendNotifications) _SendNotification = true;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }

		/// <summary>
		/// Builds this port's location as the given parent path plus one final node for the port
		/// itself, carrying its ID and the SerialPort type. For example, two parent nodes give a
		/// Count of 3 with this port in the last position. With addNode false, nothing changes.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
 	        if (addNode)
			{
				CIDNode temp = new CIDNode();
				temp.ObjectID = ID;
				temp.Type = (ushort)Constants.EObjects.SerialPort;

				CIDNode[] temparray = new CIDNode[nodes.Length+1];
				for (int i = 0; i < nodes.Length; ++i)
				{
					temparray[i] = nodes[i];
				}
				temparray[temparray.Length-1] = temp;

				LocationID.VersionNumber = 1;
				LocationID.Count = (byte)temparray.Length;
				LocationID.IDNode = temparray;
				C1Packet.SPayload localpayload;
				// TotalSize comes from serializing the updated location, so this must run after
				// Count and IDNode are set.
				LocationID.GetPayloadData(out localpayload);
				LocationID.TotalSize = localpayload.Header.PayloadLength;
			}
		}

		/// <summary>
		/// Every node of this object's path must equal the node at the same position in the
		/// request. With a local path [A,B], the request [A,B] returns this and [A,B,C] goes to
		/// GetLocalObjectFromChild. The requests [A,X] and [A] both return null.
		/// </summary>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object obj = null;

			CLocationID localid = LocationID;
			if (localid.Count <= locationid.Count)
			{
				bool isineq = true;
				for (ushort i = 0; i < localid.Count; ++i)
				{
					if (!localid.IDNode[i].Equals(locationid.IDNode[i]))
					{
						isineq = false;
						break;
					}
				}
				if (isineq)
				{
					if (locationid.Count > localid.Count)
					{
						obj = GetLocalObjectFromChild(locationid);
					}
					else
					{
						obj = this;
					}
				}
			}

			return obj;
		}

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match, a CSerialPort argument
        /// has its values copied in through SetValues. Any other object type leaves success false.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool success = false;

			CLocationID localid = LocationID;
			if (localid.Count <= locationid.Count)
			{
				bool isineq = true;
				for (ushort i = 0; i < localid.Count; ++i)
				{
					if (!localid.IDNode[i].Equals(locationid.IDNode[i]))
					{
						isineq = false;
						break;
					}
				}
				if (isineq)
				{
					if (locationid.Count > localid.Count)
					{
						success = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						if (obj is CSerialPort)
						{
							SetValues((CSerialPort)(obj));
							success = true;
						}
					}
				}
			}

			return success;
		}

		/// <summary>
		/// Returns the selected property boxed, and only when the path resolves to a CSerialPort.
		/// An unknown property ID or an unresolved path gives null.
		/// </summary>
		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object val = null;
			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CSerialPort)
				{
					switch(propertyid)
					{
						case 109:
							val = BaudRate;
							break;
						case 110:
							val = FlowControl;
							break;
						case 154:
							val = ID;
							break;
						case 180:
							val = DataBits;
							break;
						case 181:
							val = StopBits;
							break;
						case 182:
							val = Parity;
							break;
						case 183:
							val = Echo;
							break;
						default:
							break;
					}
				}
				else //asset or a child was returned
				{
					//do nothing
				}
			}
			return val;
		}

		/// <summary>
		/// Convert.ToByte and Convert.ToUInt32 throw when a value cannot be parsed or does not fit,
		/// for example 300 for BaudRate, and that exception is not caught here. A value that does
		/// convert is then clamped by the setter.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool success = false;
			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CSerialPort)
				{
					switch (propertyid)
					{
						case 109:
							BaudRate = Convert.ToByte(value);
							break;
						case 110:
							FlowControl = Convert.ToByte(value);
							break;
						case 154:
							ID = Convert.ToUInt32(value);
							break;
						case 180:
							DataBits = Convert.ToByte(value);
							break;
						case 181:
							StopBits = Convert.ToByte(value);
							break;
						case 182:
							Parity = Convert.ToByte(value);
							break;
						case 183:
							Echo = Convert.ToByte(value);
							break;
						default:
							break;
					}
					success = true;
				}
				else //asset or a child was returned
				{
					//do nothing
				}
			}
			return success;
		}

        // Validations:
        protected bool IsValidBaudRate(byte baudrate)
        {
            // First checks the range, then checks that the value lies a whole number of Increment
            // steps above Min, with Max exempt from the step test. With an increment of 1 the step
            // test never fails, so only the range matters. The other IsValid methods follow this
            // same pattern.
            bool isvalid = true;
            if ((baudrate < CSerialPort.BaudRate_Min) || (baudrate > CSerialPort.BaudRate_Max))
            {
                isvalid = false;
            }
			else if (((baudrate - CSerialPort.BaudRate_Min) % CSerialPort.BaudRate_Increment != 0) && (baudrate != CSerialPort.BaudRate_Max))
			{
			    isvalid = false;
			}
            return isvalid;
        }
        protected bool IsValidFlowControl(byte flowcontrol)
        {
            bool isvalid = true;
            if ((flowcontrol < CSerialPort.FlowControl_Min) || (flowcontrol > CSerialPort.FlowControl_Max))
            {
                isvalid = false;
            }
			else if (((flowcontrol - CSerialPort.FlowControl_Min) % CSerialPort.FlowControl_Increment != 0) && (flowcontrol != CSerialPort.FlowControl_Max))
			{
			    isvalid = false;
			}
            return isvalid;
        }
        protected bool IsValidID(uint id)
        {
            bool isvalid = true;
            if ((id < CSerialPort.ID_Min) || (id > CSerialPort.ID_Max))
            {
                isvalid = false;
            }
			else if (((id - CSerialPort.ID_Min) % CSerialPort.ID_Increment != 0) && (id != CSerialPort.ID_Max))
			{
			    isvalid = false;
			}
            return isvalid;
        }
        protected bool IsValidDataBits(byte databits)
        {
            bool isvalid = true;
            if ((databits < CSerialPort.DataBits_Min) || (databits > CSerialPort.DataBits_Max))
            {
                isvalid = false;
            }
			else if (((databits - CSerialPort.DataBits_Min) % CSerialPort.DataBits_Increment != 0) && (databits != CSerialPort.DataBits_Max))
			{
			    isvalid = false;
			}
            return isvalid;
        }
        protected bool IsValidStopBits(byte stopbits)
        {
            bool isvalid = true;
            if ((stopbits < CSerialPort.StopBits_Min) || (stopbits > CSerialPort.StopBits_Max))
            {
                isvalid = false;
            }
			else if (((stopbits - CSerialPort.StopBits_Min) % CSerialPort.StopBits_Increment != 0) && (stopbits != CSerialPort.StopBits_Max))
			{
			    isvalid = false;
			}
            return isvalid;
        }
        protected bool IsValidParity(byte parity)
        {
            bool isvalid = true;
            if ((parity < CSerialPort.Parity_Min) || (parity > CSerialPort.Parity_Max))
            {
                isvalid = false;
            }
			else if (((parity - CSerialPort.Parity_Min) % CSerialPort.Parity_Increment != 0) && (parity != CSerialPort.Parity_Max))
			{
			    isvalid = false;
			}
            return isvalid;
        }
        protected bool IsValidEcho(byte echo)
        {
            bool isvalid = true;
            if ((echo < CSerialPort.Echo_Min) || (echo > CSerialPort.Echo_Max))
            {
                isvalid = false;
            }
			else if (((echo - CSerialPort.Echo_Min) % CSerialPort.Echo_Increment != 0) && (echo != CSerialPort.Echo_Max))
			{
			    isvalid = false;
			}
            return isvalid;
        }
		// IdSubunit
		public bool LocationIDEquals(CLocationID other)  // compares ID properties - not validity
		{
			bool isequal = true;
		    isequal = _LocationID.Equals(other);
	        return isequal;
		}

		/// <summary>
		/// Returns null here. A subclass can override it so that paths longer than this port's
		/// resolve below it.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			return null;
		}

		/// <summary>
		/// Returns false here, so SetLocalObject fails for any path longer than this port's unless
		/// this is overridden.
		/// </summary>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			return false;
		}

        /////////////////////////////////////////////
        // Observable Stuff:
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached and SetPayloadData has not muted
        /// notifications.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if ((PropertyChanged != null) && _SendNotification)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        //
        /////////////////////////////////////////////
	}
}
