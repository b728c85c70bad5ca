using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RmrProtocol
{
	#region Connection
	/// <summary>
	/// IConnection will interface an instance of the CConnection class.
	/// </summary>
	public partial interface IConnection : INotifyPropertyChanged
	{
		/// <summary>
		/// SuccessStatus will state the success status for a given operation.
		///
		/// </summary>
       bool SuccessStatus { get; set; }

		/// <summary>
		/// UserName the name of the user desiring to establish a connection with a system.
		///
		/// </summary>
       string UsrName { get; set; }

		/// <summary>
		/// Password will contain the authenication string used to establish a connection to a system.
		///
		/// </summary>
       string Password { get; set; }

		/// <summary>
		/// CommandPort will state the port number to use to establish a TCP connection to the system in order to send/receive commands to/from a system.
		///
		/// </summary>
       ushort CommandPort { get; set; }

		/// <summary>
		/// MeterPort will state the UDP port number to use to receive meter data from the system.
		///
		/// </summary>
       ushort MeterPort { get; set; }

		/// <summary>
		/// FirmwarePort will set the ethernet port for sending firmware to the system.
		///
		/// </summary>
       ushort FirmwarePort { get; set; }

		/// <summary>
		/// ID is a value that will uniquely identify an object.
		/// Special cases : 0 => no ID has been associated with the object , 0xFFFFFF00 => Unknown Id
		/// </summary>
       uint DeviceID { get; set; }

		/// <summary>
		/// Enumeration
		/// </summary>
       ushort DeviceType { get; set; }
	}

	/// <summary>
	/// CConnection defines a class that represents the Connection object model.
	/// </summary>
	public class CConnection : IConnection
	{
		#region Fields

		/// <summary>
		/// GetPayloadData writes these fields in the order declared here, and SetPayloadData reads
		/// them back in that order.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SConnection 
		{
			public bool SuccessStatus;
			public string UsrName;
			public string Password;
			public ushort CommandPort;
			public ushort MeterPort;
			public ushort FirmwarePort;
			public uint DeviceID;
			public ushort DeviceType;
		}
		private SConnection _Connection;


		#endregion

		#region Accessors

		/// <summary>
		/// Max will represent the maximum value contained with SuccessStatus.
		///
		/// </summary>
		static public bool SuccessStatus_Max
		{
		    get { return true;  }
		}

		/// <summary>
		/// Minimum will represent the minimum value contained within SuccessStatus.
		///
		/// </summary>
		static public bool SuccessStatus_Min
		{
		    get { return false;  }
		}

		/// <summary>
		/// Default will represent the default value for SuccessStatus if it exists.
		///
		/// </summary>
		static public bool SuccessStatus_Default
		{
		    get { return false;  }
		}

		/// <summary>
		/// Increment will represent the increment between valid values for SuccessStatus.
		///
		/// </summary>
		static public bool SuccessStatus_Increment
		{
		    get { return false;  }
		}
		/// <summary>
		/// Precision will represent the precision for SuccessStatus.
		///
		/// </summary>
		static public byte SuccessStatus_Precision
		{
		    get { return 1;  }
		}

		/// <summary>
		/// ReadOnly will represent whether SuccessStatus is read-only.
		///
		/// </summary>
		static public bool SuccessStatus_ReadOnly
		{
		    get { return false;  }
		}

		/// <summary>
		/// ArrayCount will represent the number of elements in the array, -1 if this is an unbounded array.
		///
		/// </summary>
		static public uint SuccessStatus_ArrayCount
		{
		    get { return 0;  }
		}
		
		/// <summary>
		/// Description will represent the description for SuccessStatus.
		///
		/// </summary>
		static public string SuccessStatus_Description
		{
		    get { return "SuccessStatus will state the success status for a given operation.";  }
		}
			
		/// <summary>
		/// ID will represent the enumeration representation for the property contained within SuccessStatus.
		///
		/// </summary>
		static public uint SuccessStatus_PropertyID
		{
		    get { return 148;  }
		}

		/// <summary>
		/// SuccessStatus will state the success status for a given operation.
		///
		/// </summary>
		public bool SuccessStatus
		{
			get { return _Connection.SuccessStatus;  } 
			set 
			{
				if( IsValidSuccessStatus(value) == true )
				{
					_Connection.SuccessStatus = value; 
					OnPropertyChanged("SuccessStatus"); 
				}
			}
		}

		/// <summary>
		/// Max will represent the maximum value contained with UsrName.
		///
		/// </summary>
		static public uint UsrName_Max
		{
		    // These limits count characters, and IsValidUsrName uses the same 1 to 256 range, so
		    // change both together.
		    get { return 256;  }
		}

		/// <summary>
		/// Minimum will represent the minimum value contained within UsrName.
		///
		/// </summary>
		static public uint UsrName_Min
		{
		    get { return 1;  }
		}

		/// <summary>
		/// Default will represent the default value for UsrName if it exists.
		///
		/// </summary>
		static public uint UsrName_Default
		{
		    get { return 1;  }
		}

		/// <summary>
		/// Increment will represent the increment between valid values for UsrName.
		///
		/// </summary>
		static public uint UsrName_Increment
		{
		    get { return 1;  }
		}
		/// <summary>
		/// Precision will represent the precision for UsrName.
		///
		/// </summary>
		static public byte UsrName_Precision
		{
		    get { return 1;  }
		}

		/// <summary>
		/// ReadOnly will represent whether UsrName is read-only.
		///
		/// </summary>
		static public bool UsrName_ReadOnly
		{
		    get { return false;  }
		}

		/// <summary>
		/// ArrayCount will represent the number of elements in the array, -1 if this is an unbounded array.
		///
		/// </summary>
		static public uint UsrName_ArrayCount
		{
		    get { return 0;  }
		}
		
		/// <summary>
		/// Description will represent the description for UsrName.
		///
		/// </summary>
		static public string UsrName_Description
		{
		    get { return "UserName the name of the user desiring to establish a connection with a system.";  }
		}
			
		/// <summary>
		/// ID will represent the enumeration representation for the property contained within UsrName.
		///
		/// </summary>
		static public uint UsrName_PropertyID
		{
		    get { return 65724;  }
		}

		/// <summary>
		/// UserName the name of the user desiring to establish a connection with a system.
		///
		/// </summary>
		public string UsrName
		{
			get { return _Connection.UsrName;  } 
			set 
			{
				// An empty name or one over 256 characters is dropped without error or event, and
				// the old value stays.
				if( IsValidUsrName(value) == true )
				{
					_Connection.UsrName = value; 
					OnPropertyChanged("UsrName"); 
				}
			}
		}

		/// <summary>
		/// Max will represent the maximum value contained with Password.
		///
		/// </summary>
		static public uint Password_Max
		{
		    // These limits count characters, and IsValidPassword uses the same 1 to 256 range, so
		    // change both together.
		    get { return 256;  }
		}

		/// <summary>
		/// Minimum will represent the minimum value contained within Password.
		///
		/// </summary>
		static public uint Password_Min
		{
		    get { return 1;  }
		}

		/// <summary>
		/// Default will represent the default value for Password if it exists.
		///
		/// </summary>
		static public uint Password_Default
		{
		    get { return 1;  }
		}

		/// <summary>
		/// Increment will represent the increment between valid values for Password.
		///
		/// </summary>
		static public uint Password_Increment
		{
		    get { return 1;  }
		}
		/// <summary>
		/// Precision will represent the precision for Password.
		///
		/// </summary>
		static public byte Password_Precision
		{
		    get { return 1;  }
		}

		/// <summary>
		/// ReadOnly will represent whether Password is read-only.
		///
		/// </summary>
		static public bool Password_ReadOnly
		{
		    get { return false;  }
		}

		/// <summary>
		/// ArrayCount will represent the number of elements in the array, -1 if this is an unbounded array.
		///
		/// </summary>
		static public uint Password_ArrayCount
		{
		    get { return 0;  }
		}
		
		/// <summary>
		/// Description will represent the description for Password.
		///
		/// </summary>
		static public string Password_Description
		{
		    get { return "Password will contain the authenication string used to establish a connection to a system.";  }
		}
			
		/// <summary>
		/// ID will represent the enumeration representation for the property contained within Password.
		///
		/// </summary>
		static public uint Password_PropertyID
		{
		    get { return 65725;  }
		}

		/// <summary>
		/// Password will contain the authenication string used to establish a connection to a system.
		///
		/// </summary>
		public string Password
		{
			get { return _Connection.Password;  } 
			set 
			{
				// Same rule as UsrName: 1 to 256 characters, otherwise the old value stays.
				if( IsValidPassword(value) == true )
				{
					_Connection.Password = value; 
					OnPropertyChanged("Password"); 
				}
			}
		}

		/// <summary>
		/// Max will represent the maximum value contained with CommandPort.
		///
		/// </summary>
		static public ushort CommandPort_Max
		{
		    // The port limits span the whole ushort range, matching the bounds in
		    // IsValidCommandPort.
		    get { return 65535;  }
		}

		/// <summary>
		/// Minimum will represent the minimum value contained within CommandPort.
		///
		/// </summary>
		static public ushort CommandPort_Min
		{
		    get { return 0;  }
		}

		/// <summary>
		/// Default will represent the default value for CommandPort if it exists.
		///
		/// </summary>
		static public ushort CommandPort_Default
		{
		    get { return 0;  }
		}

		/// <summary>
		/// Increment will represent the increment between valid values for CommandPort.
		///
		/// </summary>
		static public ushort CommandPort_Increment
		{
		    get { return 1;  }
		}
		/// <summary>
		/// Precision will represent the precision for CommandPort.
		///
		/// </summary>
		static public byte CommandPort_Precision
		{
		    get { return 1;  }
		}

		/// <summary>
		/// ReadOnly will represent whether CommandPort is read-only.
		///
		/// </summary>
		static public bool CommandPort_ReadOnly
		{
		    get { return false;  }
		}

		/// <summary>
		/// ArrayCount will represent the number of elements in the array, -1 if this is an unbounded array.
		///
		/// </summary>
		static public uint CommandPort_ArrayCount
		{
		    get { return 0;  }
		}
		
		/// <summary>
		/// Description will represent the description for CommandPort.
		///
		/// </summary>
		static public string CommandPort_Description
		{
		    get { return "CommandPort will state the port number to use to establish a TCP connection to the system in order to send/receive commands to/from a system.";  }
		}
			
		/// <summary>
		/// ID will represent the enumeration representation for the property contained within CommandPort.
		///
		/// </summary>
		static public uint CommandPort_PropertyID
		{
		    get { return 65726;  }
		}

		/// <summary>
		/// CommandPort will state the port number to use to establish a TCP connection to the system in order to send/receive commands to/from a system.
		///
		/// </summary>
		public ushort CommandPort
		{
			get { return _Connection.CommandPort;  } 
			set 
			{
				if( IsValidCommandPort(value) == true )
				{
					_Connection.CommandPort = value; 
					OnPropertyChanged("CommandPort"); 
				}
			}
		}

		/// <summary>
		/// Max will represent the maximum value contained with MeterPort.
		///
		/// </summary>
		static public ushort MeterPort_Max
		{
		    get { return 65535;  }
		}

		/// <summary>
		/// Minimum will represent the minimum value contained within MeterPort.
		///
		/// </summary>
		static public ushort MeterPort_Min
		{
		    get { return 0;  }
		}

		/// <summary>
		/// Default will represent the default value for MeterPort if it exists.
		///
		/// </summary>
		static public ushort MeterPort_Default
		{
		    get { return 0;  }
		}

		/// <summary>
		/// Increment will represent the increment between valid values for MeterPort.
		///
		/// </summary>
		static public ushort MeterPort_Increment
		{
		    get { return 1;  }
		}
		/// <summary>
		/// Precision will represent the precision for MeterPort.
		///
		/// </summary>
		static public byte MeterPort_Precision
		{
		    get { return 1;  }
		}

		/// <summary>
		/// ReadOnly will represent whether MeterPort is read-only.
		///
		/// </summary>
		static public bool MeterPort_ReadOnly
		{
		    get { return false;  }
		}

		/// <summary>
		/// ArrayCount will represent the number of elements in the array, -1 if this is an unbounded array.
		///
		/// </summary>
		static public uint MeterPort_ArrayCount
		{
		    get { return 0;  }
		}
		
		/// <summary>
		/// Description will represent the description for MeterPort.
		///
		/// </summary>
		static public string MeterPort_Description
		{
		    get { return "MeterPort will state the UDP port number to use to receive meter data from the system.";  }
		}
			
		/// <summary>
		/// ID will represent the enumeration representation for the property contained within MeterPort.
		///
		/// </summary>
		static public uint MeterPort_PropertyID
		{
		    get { return 65727;  }
		}

		/// <summary>
		/// MeterPort will state the UDP port number to use to receive meter data from the system.
		///
		/// </summary>
		public ushort MeterPort
		{
			get { return _Connection.MeterPort;  } 
			set 
			{
				if( IsValidMeterPort(value) == true )
				{
					_Connection.MeterPort = value; 
					OnPropertyChanged("MeterPort"); 
				}
			}
		}

		/// <summary>
		/// Max will represent the maximum value contained with FirmwarePort.
		///
		/// </summary>
		static public ushort FirmwarePort_Max
		{
		    get { return 65535;  }
		}

		/// <summary>
		/// Minimum will represent the minimum value contained within FirmwarePort.
		///
		/// </summary>
		static public ushort FirmwarePort_Min
		{
		    get { return 0;  }
		}

		/// <summary>
		/// Default will represent the default value for FirmwarePort if it exists.
		///
		/// </summary>
		static public ushort FirmwarePort_Default
		{
		    get { return 0;  }
		}

		/// <summary>
		/// Increment will represent the increment between valid values for FirmwarePort.
		///
		/// </summary>
		static public ushort FirmwarePort_Increment
		{
		    get { return 1;  }
		}
		/// <summary>
		/// Precision will represent the precision for FirmwarePort.
		///
		/// </summary>
		static public byte FirmwarePort_Precision
		{
		    get { return 1;  }
		}

		/// <summary>
		/// ReadOnly will represent whether FirmwarePort is read-only.
		///
		/// </summary>
		static public bool FirmwarePort_ReadOnly
		{
		    get { return false;  }
		}

		/// <summary>
		/// ArrayCount will represent the number of elements in the array, -1 if this is an unbounded array.
		///
		/// </summary>
		static public uint FirmwarePort_ArrayCount
		{
		    get { return 0;  }
		}
		
		/// <summary>
		/// Description will represent the description for FirmwarePort.
		///
		/// </summary>
		static public string FirmwarePort_Description
		{
		    get { return "FirmwarePort will set the ethernet port for sending firmware to the system.";  }
		}
			
		/// <summary>
		/// ID will represent the enumeration representation for the property contained within FirmwarePort.
		///
		/// </summary>
		static public uint FirmwarePort_PropertyID
		{
		    get { return 65728;  }
		}

		/// <summary>
		/// FirmwarePort will set the ethernet port for sending firmware to the system.
		///
		/// </summary>
		public ushort FirmwarePort
		{
			get { return _Connection.FirmwarePort;  } 
			set 
			{
				if( IsValidFirmwarePort(value) == true )
				{
					_Connection.FirmwarePort = value; 
					OnPropertyChanged("FirmwarePort"); 
				}
			}
		}

		/// <summary>
		/// Max will represent the maximum value contained with ID.
		///
		/// </summary>
		static public uint DeviceID_Max
		{
		    // 4294967040 is 0xFFFFFF00, the same bound IsValidDeviceID enforces. Keep the two in
		    // step.
		    get { return 4294967040;  }
		}

		/// <summary>
		/// Minimum will represent the minimum value contained within ID.
		///
		/// </summary>
		static public uint DeviceID_Min
		{
		    get { return 0;  }
		}

		/// <summary>
		/// Default will represent the default value for ID if it exists.
		///
		/// </summary>
		static public uint DeviceID_Default
		{
		    get { return 0;  }
		}

		/// <summary>
		/// Increment will represent the increment between valid values for ID.
		///
		/// </summary>
		static public uint DeviceID_Increment
		{
		    get { return 1;  }
		}
		/// <summary>
		/// Precision will represent the precision for ID.
		///
		/// </summary>
		static public byte DeviceID_Precision
		{
		    get { return 1;  }
		}

		/// <summary>
		/// ReadOnly will represent whether ID is read-only.
		///
		/// </summary>
		static public bool DeviceID_ReadOnly
		{
		    get { return false;  }
		}

		/// <summary>
		/// ArrayCount will represent the number of elements in the array, -1 if this is an unbounded array.
		///
		/// </summary>
		static public uint DeviceID_ArrayCount
		{
		    get { return 0;  }
		}
		
		/// <summary>
		/// Description will represent the description for ID.
		///
		/// </summary>
		static public string DeviceID_Description
		{
		    get { return "ID is a value that will uniquely identify an object.";  }
		}
			
		/// <summary>
		/// ID will represent the enumeration representation for the property contained within ID.
		///
		/// </summary>
		static public uint DeviceID_PropertyID
		{
		    get { return 65846;  }
		}

		/// <summary>
		/// ID is a value that will uniquely identify an object.
		/// Special cases : 0 => no ID has been associated with the object , 0xFFFFFF00 => Unknown Id
		/// </summary>
		public uint DeviceID
		{
			get { return _Connection.DeviceID;  } 
			set 
			{
				// A value above 4294967040 fails the check, so the assignment is ignored and no
				// event is raised.
				if( IsValidDeviceID(value) == true )
				{
					_Connection.DeviceID = value; 
					OnPropertyChanged("DeviceID"); 
				}
			}
		}

		/// <summary>
		/// Max will represent the maximum value contained with Type.
		///
		/// </summary>
		static public ushort DeviceType_Max
		{
		    get { return 65535;  }
		}

		/// <summary>
		/// Minimum will represent the minimum value contained within Type.
		///
		/// </summary>
		static public ushort DeviceType_Min
		{
		    get { return 0;  }
		}

		/// <summary>
		/// Default will represent the default value for Type if it exists.
		///
		/// </summary>
		static public ushort DeviceType_Default
		{
		    get { return 0;  }
		}

		/// <summary>
		/// Increment will represent the increment between valid values for Type.
		///
		/// </summary>
		static public ushort DeviceType_Increment
		{
		    get { return 1;  }
		}
		/// <summary>
		/// Precision will represent the precision for Type.
		///
		/// </summary>
		static public byte DeviceType_Precision
		{
		    get { return 1;  }
		}

		/// <summary>
		/// ReadOnly will represent whether Type is read-only.
		///
		/// </summary>
		static public bool DeviceType_ReadOnly
		{
		    get { return false;  }
		}

		/// <summary>
		/// ArrayCount will represent the number of elements in the array, -1 if this is an unbounded array.
		///
		/// </summary>
		static public uint DeviceType_ArrayCount
		{
		    get { return 0;  }
		}
		
		/// <summary>
		/// Description will represent the description for Type.
		///
		/// </summary>
		static public string DeviceType_Description
		{
		    get { return "Enumeration";  }
		}
			
		/// <summary>
		/// ID will represent the enumeration representation for the property contained within Type.
		///
		/// </summary>
		static public uint DeviceType_PropertyID
		{
		    get { return 65847;  }
		}

		/// <summary>
		/// Enumeration
		/// </summary>
		public ushort DeviceType
		{
			get { return _Connection.DeviceType;  } 
			set 
			{
				if( IsValidDeviceType(value) == true )
				{
					_Connection.DeviceType = value; 
					OnPropertyChanged("DeviceType"); 
				}
			}
		}

		#endregion

		#region Construction
		public CConnection()
		{
            // These are set first because the setters reject "", so SetDefaultValues cannot clear
            // them and they would otherwise stay null.
            _Connection.UsrName = string.Empty;
            _Connection.Password = string.Empty;
			SetDefaultValues();
		}

		public CConnection(CConnection connection)
            : this()
		{
			// Defaults run first through this(). The copy then skips any empty name or password in
			// the source, leaving string.Empty.
			SetValues(connection );
		}

		~CConnection()
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// SetDefaultValues will reset all values to their default value.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			SuccessStatus = false;

			// The empty string fails IsValidUsrName, so this line leaves UsrName unchanged and
			// raises no event. After construction it stays string.Empty; on an object already in
			// use it keeps the old name.
			UsrName = "";

			// As with UsrName, "" is rejected here, so Password keeps whatever value it already
			// had.
			Password = "";

			CommandPort = 0;

			MeterPort = 0;

			FirmwarePort = 0;

			DeviceID = 0;

			DeviceType = 0;
		}

		/// <summary>
		/// SetValues will set the values of this class equal to the values of the passed in class.
		/// </summary>
		/// <param name="connection">instance of a class with specified values to set.</param>
        public void SetValues( CConnection connection )
		{
				// Each value goes through its setter, so a rejected value, such as an empty name
				// in the source, is skipped without error and the target keeps what it had.
				SuccessStatus = connection.SuccessStatus;
				UsrName = connection.UsrName;
				Password = connection.Password;
				CommandPort = connection.CommandPort;
				MeterPort = connection.MeterPort;
				FirmwarePort = connection.FirmwarePort;
				DeviceID = connection.DeviceID;
				DeviceType = connection.DeviceType;
		}

		/// <summary>
		/// Boolean equivalence comparison between two instances of this class [CConnection].
		/// </summary>
		public override bool Equals(System.Object other)
		{
			// All eight fields must match. The strings are compared by value with ==.
			return (
				(other is CConnection ) &&
				(_Connection.SuccessStatus == ((CConnection)other)._Connection.SuccessStatus)	&&
				(_Connection.UsrName == ((CConnection)other)._Connection.UsrName)	&&
				(_Connection.Password == ((CConnection)other)._Connection.Password)	&&
				(_Connection.CommandPort == ((CConnection)other)._Connection.CommandPort)	&&
				(_Connection.MeterPort == ((CConnection)other)._Connection.MeterPort)	&&
				(_Connection.FirmwarePort == ((CConnection)other)._Connection.FirmwarePort)	&&
				(_Connection.DeviceID == ((CConnection)other)._Connection.DeviceID)	&&
				(_Connection.DeviceType == ((CConnection)other)._Connection.DeviceType)	);
		}

		/// <summary>
		/// HashCode for an instance of this class [CConnection].
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// IsValid will state whether an instance of this class represents a valid configuration.
		/// </summary>
		public virtual bool IsValid()
		{
			return !(
				(IsValidSuccessStatus(_Connection.SuccessStatus) == false)	||
				(IsValidUsrName(_Connection.UsrName) == false)	||
				(IsValidPassword(_Connection.Password) == false)	||
				(IsValidCommandPort(_Connection.CommandPort) == false)	||
				(IsValidMeterPort(_Connection.MeterPort) == false)	||
				(IsValidFirmwarePort(_Connection.FirmwarePort) == false)	||
				(IsValidDeviceID(_Connection.DeviceID) == false)	||
				(IsValidDeviceType(_Connection.DeviceType) == false)	);
		}


		/// <summary>
		/// GetPayloadData will convert an instance of this object to its byte array representation.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload) 
		{
			bool bRet = true;
		 	// Payload type 68 is the value SetPayloadData checks for.
		 	C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Connection , 1 );
			try
			{
			C1Packet.SPayload sUsrName = C1Packet.CreateStringPayload( _Connection.UsrName, 0 );
			C1Packet.SPayload sPassword = C1Packet.CreateStringPayload( _Connection.Password, 0 );
			uint offset = 0; // byte index to start writing data into packet buffer

			// The size is one byte for the bool, then both string payloads, then 14 bytes for the
			// three ushort ports, the uint DeviceID and the ushort DeviceType. With string
			// payloads of 10 and 12 bytes this gives 1 + 10 + 12 + 14 = 37.
			uint nSz = sizeof( bool ) + sUsrName.Header.PayloadLength + sPassword.Header.PayloadLength + 2  + 2  + 2  + 4  + 2;
			
			payload.Payload = new byte[ nSz ];


			// write data to payload
			byte[] twoByteArray;
			// SuccessStatus
			twoByteArray = System.BitConverter.GetBytes(_Connection.SuccessStatus);
			twoByteArray.CopyTo( payload.Payload, offset );
			offset += sizeof(bool);

            // UserName
            C1Packet.PayloadToByteArray(sUsrName).CopyTo(payload.Payload, offset );
            offset += sUsrName.Header.PayloadLength;

			// Password
            C1Packet.PayloadToByteArray(sPassword).CopyTo(payload.Payload, offset );
            offset += sPassword.Header.PayloadLength;

			// CommandPort
			twoByteArray = System.BitConverter.GetBytes(_Connection.CommandPort);
			twoByteArray.CopyTo( payload.Payload, offset );
			// The offset grows by the fixed size just written. The write order here must match the
			// read order in SetPayloadData, or every later field shifts.
			offset += 2;

			// MeterPort
			twoByteArray = System.BitConverter.GetBytes(_Connection.MeterPort);
			twoByteArray.CopyTo( payload.Payload, offset );
			offset += 2;

			// FirmwarePort
			twoByteArray = System.BitConverter.GetBytes(_Connection.FirmwarePort);
			twoByteArray.CopyTo( payload.Payload, offset );
			offset += 2;

			// DeviceID
			byte[] FourByteArray = System.BitConverter.GetBytes(_Connection.DeviceID);
			FourByteArray.CopyTo( payload.Payload, offset );
			offset += 4;

			// DeviceType
			twoByteArray = System.BitConverter.GetBytes(_Connection.DeviceType);
			twoByteArray.CopyTo( payload.Payload, offset );
			offset += 2;

			// The length is set only once the buffer is complete.
			C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
			// Any exception returns false. The payload was already initialized with type 68 before
			// the try.
			bRet = false;
			}

			return bRet;
		}


		/// <summary>
		/// SetPayloadData will convert the passed in packet to it's object representation.
		/// </summary>
		public virtual bool SetPayloadData( C1Packet.SPayload payload, bool isCopy = false ) 
		{
			bool bRet = true;

            // A payload of any other type is not read, and the call returns false with no field
            // changed.
            if( payload.Header.PayloadType == (ushort)Constants.EPayloadType.Connection )
			{
				try
				{
					uint offset = 0;
					// read in payload data
					SuccessStatus = System.BitConverter.ToBoolean(payload.Payload, (int)offset);
					offset += sizeof(bool);

					// ByteArrayToPayload moves offset past the whole string payload, so the
					// fixed-size reads below start right after the password.
					C1Packet.SPayload sUsrName = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
					UsrName = System.Text.Encoding.UTF8.GetString(sUsrName.Payload);

					C1Packet.SPayload sPassword = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
					// The bytes are decoded as UTF-8. If the result is empty or longer than 256
					// characters, the setter rejects it and keeps the old value, while the call
					// still returns true.
					Password = System.Text.Encoding.UTF8.GetString(sPassword.Payload);

					CommandPort = System.BitConverter.ToUInt16(payload.Payload, (int)offset);
					offset += 2;

					MeterPort = System.BitConverter.ToUInt16(payload.Payload, (int)offset);
					offset += 2;

					FirmwarePort = System.BitConverter.ToUInt16(payload.Payload, (int)offset);
					offset += 2;

					DeviceID = System.BitConverter.ToUInt32(payload.Payload, (int)offset);
					offset += 4;

					DeviceType = System.BitConverter.ToUInt16(payload.Payload, (int)offset);
					offset += 2;

				}
				catch
				{
					// An exception such as a short buffer gives false, but fields set before the
					// failure keep their new values.
					bRet = false;
				}
			}
			else
			{
				bRet = false;
			}

			return bRet;
		}

		#region Validity
		/// <summary>
		/// Valid will determine whether the specified value is an acceptable value for this property.
		/// </summary>
		protected bool IsValidSuccessStatus(bool successstatus) 
		{
			// Every bool is accepted.
			return true;
		}

		/// <summary>
		/// Valid will determine whether the specified value is an acceptable value for this property.
		/// </summary>
		protected bool IsValidUsrName(string usrname) 
		{
			bool bRet = true;

			// Length must be 1 to 256 characters. Null and "" both fail.
			if ((usrname == null) || ( (usrname.Length < 1) || 
				(usrname.Length > 256 )))
			{
				bRet = false;
			} 

			return bRet;
		}

		/// <summary>
		/// Valid will determine whether the specified value is an acceptable value for this property.
		/// </summary>
		protected bool IsValidPassword(string password) 
		{
			bool bRet = true;

			// Length must be 1 to 256 characters. Null and "" both fail.
			if ((password == null) || ( (password.Length < 1) || 
				(password.Length > 256 )))
			{
				bRet = false;
			} 

			return bRet;
		}

		/// <summary>
		/// Valid will determine whether the specified value is an acceptable value for this property.
		/// </summary>
		protected bool IsValidCommandPort(ushort commandport) 
		{
			bool bRet = true;
			
                // The range is the whole ushort range and the step is 1, so every ushort value
                // passes.
                if( (commandport < 0 ) || (commandport > 65535) )
                {
                    bRet = false;
                }
                else
                if( ((commandport - 0 ) % 1 != 0 ))
                {
                    if( ! (commandport == 65535 )  )
                        bRet = false;
                }
			

			return bRet;
		}

		/// <summary>
		/// Valid will determine whether the specified value is an acceptable value for this property.
		/// </summary>
		protected bool IsValidMeterPort(ushort meterport) 
		{
			bool bRet = true;
			
                // As with CommandPort, every ushort value passes.
                if( (meterport < 0 ) || (meterport > 65535) )
                {
                    bRet = false;
                }
                else
                if( ((meterport - 0 ) % 1 != 0 ))
                {
                    if( ! (meterport == 65535 )  )
                        bRet = false;
                }
			

			return bRet;
		}

		/// <summary>
		/// Valid will determine whether the specified value is an acceptable value for this property.
		/// </summary>
		protected bool IsValidFirmwarePort(ushort firmwareport) 
		{
			bool bRet = true;
			
                // As with CommandPort, every ushort value passes.
                if( (firmwareport < 0 ) || (firmwareport > 65535) )
                {
                    bRet = false;
                }
                else
                if( ((firmwareport - 0 ) % 1 != 0 ))
                {
                    if( ! (firmwareport == 65535 )  )
                        bRet = false;
                }
			

			return bRet;
		}

		/// <summary>
		/// Valid will determine whether the specified value is an acceptable value for this property.
		/// </summary>
		protected bool IsValidDeviceID(uint deviceid) 
		{
			bool bRet = true;
			
                // Only the upper bound can fail, because the step is 1 and uint is never below 0.
                // For example, 4294967040 passes and 4294967041 does not.
                if( (deviceid < 0 ) || (deviceid > 4294967040) )
                {
                    bRet = false;
                }
                else
                if( ((deviceid - 0 ) % 1 != 0 ))
                {
                    if( ! (deviceid == 4294967040 )  )
                        bRet = false;
                }
			

			return bRet;
		}

		/// <summary>
		/// Valid will determine whether the specified value is an acceptable value for this property.
		/// </summary>
		protected bool IsValidDeviceType(ushort devicetype) 
		{
			bool bRet = true;
			
                // As with the ports, every ushort value passes.
                if( (devicetype < 0 ) || (devicetype > 65535) )
                {
                    bRet = false;
                }
                else
                if( ((devicetype - 0 ) % 1 != 0 ))
                {
                    if( ! (devicetype == 65535 )  )
                        bRet = false;
                }
			

			return bRet;
		}

       #endregion
       #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event fires only from a setter whose check passed, and fires even when the new value
        /// equals the old one.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // if anything has subscribed to OnPropertyChanged, raise propertychanged event
            if( PropertyChanged != null )
                PropertyChanged( this, new PropertyChangedEventArgs( name ) );
        }

        #endregion
	}
	#endregion

}
