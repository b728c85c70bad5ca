using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Text;
using IxteLix;

namespace IxteLix
{
    #region Class CVTable
    /// <summary>
    /// Virtual Table
    /// </summary>
    public class CVTable : IVTable, INotifyPropertyChanged
    {
		/// <summary>
		/// GetPayloadData writes these fields in this same order, one at a time, so this struct is
		/// never marshalled as a block.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SVTable
		{
			#region Declarations
			public string Name;
			public uint Status;
			public byte Count;
			public ushort AuthenticationPort;
			#endregion 
		}
        /// <summary>
        /// Holds the scalar values only. The device list lives in _VTableDevice and
        /// _VTableDeviceCount.
        /// </summary>
        private SVTable _VTable = new SVTable();

		// the following is to block the sending of OnPropertyChanged notifications
		// a value of true will allow the notifications to be sent
		// we want to prevent the notifications when deserializing
		private bool _SendNotification = true;

        /// <summary>
        /// Constructor #1
        /// </summary>
        public CVTable()
        {
			_VTable.Name = string.Empty;
			// The device array starts empty rather than null, so Equals, GetPayloadData and
			// VTableDeviceEquals can read its Length before any device is added.
			_VTableDeviceCount = 0;   
			_VTableDevice = new CVTableDevice[_VTableDeviceCount];   

            // SetDefaultValues is virtual, so an override runs here, before a derived class's
            // constructor body.
            SetDefaultValues();
        }

        #region Constructor #2
        /// <summary>
        /// Constructor #2
        /// </summary>
        public CVTable( RmrProtocol_V2.CVTable obj )
            : this()
        {
            // Scalars are copied first and the device array last. Each scalar setter rebuilds the
            // array with fresh default devices, which would wipe devices copied earlier. A source
            // Count of 0 is stored as 1.
            this.AuthenticationPort = obj.AuthenticationPort;
            this.Count = obj.Count;
            this.Name = obj.Name;
            this.Status = obj.Status;
            // obj.VTableDevice must not be null, because its Length sizes the copy.
            this.VTableDevice = new CVTableDevice[ obj.VTableDevice.Length ];
            for ( int i = 0; i < this.VTableDevice.Length; i++ )
            {
                this.VTableDevice[ i ] = new CVTableDevice( obj.VTableDevice[ i ] );
            }
        }
        #endregion

        #region Constructor #2
        /// <summary>
        /// Constructor #2
        /// </summary>
        public CVTable( RmrProtocol.CVTable obj )
            : this()
        {
            // Same order as the RmrProtocol_V2 constructor, for the same reason: the device array
            // is copied after the scalar setters have run.
            this.AuthenticationPort = obj.AuthenticationPort;
            this.Count = obj.Count;
            this.Name = obj.Name;
            this.Status = obj.Status;
            this.VTableDevice = new CVTableDevice[ obj.VTableDevice.Length ];
            for ( int i = 0; i < this.VTableDevice.Length; i++ )
            {
                this.VTableDevice[ i ] = new CVTableDevice( obj.VTableDevice[ i ] );
            }
        }
        #endregion

        #region Constructor #3
        /// <summary>
        /// Constructor #3
        /// </summary>
        /// <param name="vtable"></param>
        public CVTable(CVTable vtable)
            : this()
        {
            // Copies through SetValues, so this table gets its own device array.
            SetValues(vtable);
        }
        #endregion
        #region Destructor
        /// <summary>
        /// Destructor
        /// </summary>
        ~CVTable()
        {
        }
        #endregion

        #region Properties
        #region Name
        ///<summary>name is the user defined name that will be given to an object.</summary>
        /// <value>name is the user defined name that will be given to an object.</value>
        public string Name
		{
			get
			{
				return _VTable.Name;
			}
			set
			{
				string tempVal = value;

				// A null name, or one longer than 256 characters, is ignored without error. The
				// old name stays and no notification is raised.
				if (IsValidName(tempVal))
				{
					_VTable.Name = tempVal;
					// Replaces every device with a new default one and keeps only the count, so
					// any device data set earlier is lost.
					SetVTableDeviceArray();
					OnPropertyChanged("Name");
				}
			}
		}

		///<summary>Valid values for Name.</summary>
		///<value>Valid values for Name.</value>
		public static uint Name_Max
		{
			get
			{
				// The limit counts UTF-16 characters, because IsValidName compares string.Length.
				// Once encoded, the name can take more bytes than this.
				return 256;
			}
		}

		///<summary>Valid values for Name.</summary>
		///<value>Valid values for Name.</value>
		public static uint Name_Min
		{
			get
			{
				return 0;
			}
		}

        ///<summary>Valid values for Name.</summary>
        ///<value>Valid values for Name.</value>
        public static uint Name_Default
        {
            get
            {
                return 1;
            }
        }

         ///<summary>Valid values for Name.</summary>
        ///<value>Valid values for Name.</value>
        public static uint Name_Increment
        {
            get
            {
                return 1;
            }
        }
        ///<summary>Valid values for Name.</summary>
        ///<value>Valid values for Name.</value>
        public static byte Name_Precision
        {
            get
            {
                return 1;
            }
        }
        ///<summary>Valid values for Name.</summary>
        ///<value>Valid values for Name.</value>
        public static bool Name_ReadOnly
        {
            get
            {
                return false;
            }
        }
        ///<summary>Valid values for Name.</summary>
        ///<value>Valid values for Name.</value>
        public static uint Name_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        ///<summary>Friendly name for Name.</summary>
        ///<value>Friendly name for Name.</value>
        public static string Name_Description
        {
            get
            {
                return "Name is the user defined name that will be given to an object.";
            }
        }
        ///<summary>ID for Name.</summary>
        ///<value>ID for Name.</value>
        public static uint Name_PropertyID
        {
            get
            {
                return 0;
            }
        }
        #endregion
        #region Status
        ///<summary>status will hold a value that will be a status for whatever object uses this property.</summary>
        /// <value>status will hold a value that will be a status for whatever object uses this property.</value>
        public uint Status
		{
			get
			{
				return _VTable.Status;
			}
			set
			{
				uint tempVal = value;

				// Values above 4294967000 are clamped rather than rejected. For example,
				// 4294967295 is stored as 4294967000.
				if (tempVal > 4294967000)
					tempVal = 4294967000;
				if (tempVal < 0)
					tempVal = 0;

				if (IsValidStatus(tempVal))
				{
					_VTable.Status = tempVal;
					// This setter also rebuilds the device array, so Status must be set before
					// devices are assigned.
					SetVTableDeviceArray();
					OnPropertyChanged("Status");
				}
			}
		}

		///<summary>Valid values for Status.</summary>
		///<value>Valid values for Status.</value>
		public static uint Status_Max
		{
			get
			{
                // Matches the clamp in the Status setter and the upper bound in IsValidStatus.
                return 4294967000;
			}
		}

		///<summary>Valid values for Status.</summary>
		///<value>Valid values for Status.</value>
		public static uint Status_Min
		{
			get
			{
				return 0;
			}
		}

        ///<summary>Valid values for Status.</summary>
        ///<value>Valid values for Status.</value>
        public static uint Status_Default
        {
            get
            {
                return 0;
            }
        }

         ///<summary>Valid values for Status.</summary>
        ///<value>Valid values for Status.</value>
        public static uint Status_Increment
        {
            get
            {
                return 1;
            }
        }
        ///<summary>Valid values for Status.</summary>
        ///<value>Valid values for Status.</value>
        public static byte Status_Precision
        {
            get
            {
                return 1;
            }
        }
        ///<summary>Valid values for Status.</summary>
        ///<value>Valid values for Status.</value>
        public static bool Status_ReadOnly
        {
            get
            {
                return false;
            }
        }
        ///<summary>Valid values for Status.</summary>
        ///<value>Valid values for Status.</value>
        public static uint Status_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        ///<summary>Friendly name for Status.</summary>
        ///<value>Friendly name for Status.</value>
        public static string Status_Description
        {
            get
            {
                return "Status will hold a value that will be a status for whatever object uses this property.";
            }
        }
        ///<summary>ID for Status.</summary>
        ///<value>ID for Status.</value>
        public static uint Status_PropertyID
        {
            get
            {
                return 144;
            }
        }
        #endregion
        #region Count
        ///<summary>Count is the number of items within the object.</summary>
        /// <value>Count is the number of items within the object.</value>
        public byte Count
		{
			get
			{
				return _VTable.Count;
			}
			set
			{
				byte tempVal = value;

				if (tempVal > 255)
					tempVal = 255;
				// Count never drops below 1. Assigning 0 stores 1 and still raises the
				// notification. Count is not tied to the length of VTableDevice.
				if (tempVal < 1)
					tempVal = 1;

				if (IsValidCount(tempVal))
				{
					_VTable.Count = tempVal;
					SetVTableDeviceArray();
					OnPropertyChanged("Count");
				}
			}
		}

		///<summary>Valid values for Count.</summary>
		///<value>Valid values for Count.</value>
		public static byte Count_Max
		{
			get
			{
				return 255;
			}
		}

		///<summary>Valid values for Count.</summary>
		///<value>Valid values for Count.</value>
		public static byte Count_Min
		{
			get
			{
				return 1;
			}
		}

        ///<summary>Valid values for Count.</summary>
        ///<value>Valid values for Count.</value>
        public static byte Count_Default
        {
            get
            {
                return 1;
            }
        }

         ///<summary>Valid values for Count.</summary>
        ///<value>Valid values for Count.</value>
        public static byte Count_Increment
        {
            get
            {
                return 1;
            }
        }
        ///<summary>Valid values for Count.</summary>
        ///<value>Valid values for Count.</value>
        public static byte Count_Precision
        {
            get
            {
                return 1;
            }
        }
        ///<summary>Valid values for Count.</summary>
        ///<value>Valid values for Count.</value>
        public static bool Count_ReadOnly
        {
            get
            {
                return false;
            }
        }
        ///<summary>Valid values for Count.</summary>
        ///<value>Valid values for Count.</value>
        public static uint Count_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        ///<summary>Friendly name for Count.</summary>
        ///<value>Friendly name for Count.</value>
        public static string Count_Description
        {
            get
            {
                return "Count is the number of items within the object.";
            }
        }
        ///<summary>ID for Count.</summary>
        ///<value>ID for Count.</value>
        public static uint Count_PropertyID
        {
            get
            {
                return 65714;
            }
        }
        #endregion
        #region AuthenticationPort
        ///<summary>AuthenticationPort tells the software which port to use for authentication to the system.</summary>
        /// <value>AuthenticationPort tells the software which port to use for authentication to the system.</value>
        public ushort AuthenticationPort
		{
			get
			{
				return _VTable.AuthenticationPort;
			}
			set
			{
				ushort tempVal = value;

				if (tempVal > 65535)
					tempVal = 65535;
				if (tempVal < 0)
					tempVal = 0;

				// Every ushort passes this check, so each assignment stores the value, rebuilds
				// the devices and notifies.
				if (IsValidAuthenticationPort(tempVal))
				{
					_VTable.AuthenticationPort = tempVal;
					SetVTableDeviceArray();
					OnPropertyChanged("AuthenticationPort");
				}
			}
		}

		///<summary>Valid values for AuthenticationPort.</summary>
		///<value>Valid values for AuthenticationPort.</value>
		public static ushort AuthenticationPort_Max
		{
			get
			{
				return 65535;
			}
		}

		///<summary>Valid values for AuthenticationPort.</summary>
		///<value>Valid values for AuthenticationPort.</value>
		public static ushort AuthenticationPort_Min
		{
			get
			{
				return 0;
			}
		}

        ///<summary>Valid values for AuthenticationPort.</summary>
        ///<value>Valid values for AuthenticationPort.</value>
        public static ushort AuthenticationPort_Default
        {
            get
            {
                return 0;
            }
        }

         ///<summary>Valid values for AuthenticationPort.</summary>
        ///<value>Valid values for AuthenticationPort.</value>
        public static ushort AuthenticationPort_Increment
        {
            get
            {
                return 1;
            }
        }
        ///<summary>Valid values for AuthenticationPort.</summary>
        ///<value>Valid values for AuthenticationPort.</value>
        public static byte AuthenticationPort_Precision
        {
            get
            {
                return 1;
            }
        }
        ///<summary>Valid values for AuthenticationPort.</summary>
        ///<value>Valid values for AuthenticationPort.</value>
        public static bool AuthenticationPort_ReadOnly
        {
            get
            {
                return false;
            }
        }
        ///<summary>Valid values for AuthenticationPort.</summary>
        ///<value>Valid values for AuthenticationPort.</value>
        public static uint AuthenticationPort_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        ///<summary>Friendly name for AuthenticationPort.</summary>
        ///<value>Friendly name for AuthenticationPort.</value>
        public static string AuthenticationPort_Description
        {
            get
            {
                return "AuthenticationPort tells the software which port to use for authentication to the system.";
            }
        }
        ///<summary>ID for AuthenticationPort.</summary>
        ///<value>ID for AuthenticationPort.</value>
        public static uint AuthenticationPort_PropertyID
        {
            get
            {
                return 65715;
            }
        }
        #endregion
        #region VTableDevice

        /// <summary>
        /// _VTableDeviceCount must equal _VTableDevice.Length. It is the count written into the
        /// payload and the size SetVTableDeviceArray rebuilds to.
        /// </summary>
        private CVTableDevice[] _VTableDevice;
        private uint _VTableDeviceCount;

		///<summary>VTableDevice is an array of VTableDevices that are part of the VTable.</summary>
		/// <value>VTableDevice is an array of VTableDevices that are part of the VTable.</value>
		public CVTableDevice[] VTableDevice 
		{
			get
			{
				return _VTableDevice;
			}
            set 
            {
                _VTableDevice = value;
                // value must not be null, because its Length is read. The array is stored as
                // given, not copied, and no notification is raised.
                _VTableDeviceCount = (uint)value.Length;
            }
		}
		
		#endregion

		#endregion

        #region Where Clause Helper Methods
        /// <summary>
        /// Set default values for the object
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // These setters rebuild the device array at the old count and raise notifications. The
            // next two lines then leave the table with no devices.
            this.Name = "";
            this.Status = 0;
            this.Count = 1;
            this.AuthenticationPort = 0;
			_VTableDeviceCount = 0;   
			_VTableDevice = new CVTableDevice[_VTableDeviceCount];   	
			for (int i = 0; i < _VTableDevice.Length; i++)
			{
				VTableDevice[i] = new CVTableDevice();
			}   
        }

        /// <summary>
        /// Set the values of this object equal to another object's values
        /// </summary>
        /// <param name="vtable"></param>
        public void SetValues(CVTable vtable)
        {
            // vtable must not be null. Scalars are set first and devices last, because each scalar
            // setter rebuilds the device array.
            this.Name = vtable.Name;
            this.Status = vtable.Status;
            this.Count = vtable.Count;
            this.AuthenticationPort = vtable.AuthenticationPort;
            this.VTableDevice = new CVTableDevice[vtable.VTableDevice.Length];
            for (int i = 0; i < this.VTableDevice.Length; i++)
            {
                // Each device goes through the copy constructor, so the two tables never share one
                // array.
                this.VTableDevice[i] = new CVTableDevice(vtable.VTableDevice[i]);
            }
        }
        #endregion

        #region Interface Implementation
		/// <summary>
		/// Determine if the other object and this object are equal
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public override bool Equals(object other)
		{
            // Compares the scalars against the other table's public properties. Devices are
            // compared in order, element by element.
            return (other is CVTable &&
					this._VTable.Name == ((CVTable)other).Name &&
					this._VTable.Status == ((CVTable)other).Status &&
					this._VTable.Count == ((CVTable)other).Count &&
					this._VTable.AuthenticationPort == ((CVTable)other).AuthenticationPort &&
					VTableDeviceEquals(((CVTable)other)._VTableDevice));
		}

		/// <summary>
		/// Get the hashcode for this object
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

        /// <summary>
        /// Get the name of this object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            String name = this.Name;
            // An empty name falls back to the full type name from object.ToString.
            if (name == string.Empty)
                name = base.ToString();

            return name;
        }

        /// <summary>
        /// Determine if this is a valid object
        /// </summary>
        /// <returns></returns>
        public virtual bool IsValid()
        {
			return !(!IsValidName(_VTable.Name) &&
				!IsValidStatus(_VTable.Status) &&
				!IsValidCount(_VTable.Count))
				|| IsValidAuthenticationPort(_VTable.AuthenticationPort);
        }

        /// <summary>
        /// Gets the payload data of this object
        /// </summary>
        /// <param name="payload"></param>
        /// <returns>Returns true if successful and false if not</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool isSuccessful = true;

            C1Packet.InitPayload(out payload, (uint)Constants.EPayloadType.VTable, 3);
            try
            {
                // Layout: name sub-payload, Status (4 bytes), Count (1), AuthenticationPort (2),
                // device count (4), then one sub-payload per device. SetPayloadData reads the
                // fields back in this order.
                C1Packet.SPayload payloadName = C1Packet.CreateStringPayload(_VTable.Name, 0);
		        UInt32 payloadTotalSize_VTableDevice = 0;
				C1Packet.SPayload[] payloadVTableDevice = new C1Packet.SPayload[_VTableDevice.Length];
				for (int i = 0; i < _VTableDevice.Length; i++)
				{
					_VTableDevice[i].GetPayloadData(out payloadVTableDevice[i]);
					payloadTotalSize_VTableDevice += payloadVTableDevice[i].Header.PayloadLength;
				}
                int offset = 0;
                // Example: a 20-byte name payload and two 30-byte device payloads give 20 + 4 + 1
                // + 2 + 4 + 60 = 91 bytes.
                UInt32 totalSize = payloadName.Header.PayloadLength + sizeof(UInt32) + sizeof(Byte) + sizeof(UInt16) + sizeof(UInt32) + payloadTotalSize_VTableDevice;
                payload.Payload = new byte[totalSize];
                
                C1Packet.PayloadToByteArray(payloadName).CopyTo(payload.Payload, offset);
                offset += (int)payloadName.Header.PayloadLength;
                // BitConverter writes in the machine's byte order, and SetPayloadData reads these
                // fields back with BitConverter as well.
                BitConverter.GetBytes(_VTable.Status).CopyTo(payload.Payload, offset);
                offset += sizeof(UInt32);
                payload.Payload[offset++] = _VTable.Count;
                BitConverter.GetBytes(_VTable.AuthenticationPort).CopyTo(payload.Payload, offset);
                offset += sizeof(UInt16);
				// The count comes from _VTableDeviceCount, so it must match the number of device
				// payloads written below.
				BitConverter.GetBytes(_VTableDeviceCount).CopyTo(payload.Payload, offset);
                offset += sizeof(UInt32);
				for (int i = 0; i < payloadVTableDevice.Length; i++)
				{
					C1Packet.PayloadToByteArray(payloadVTableDevice[i]).CopyTo(payload.Payload, offset);
					offset += (int)payloadVTableDevice[i].Header.PayloadLength;
				}

                // Runs only after every field has been copied into payload.Payload.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception returns false, and payload is left as far as it was built.
                isSuccessful = false;
            }

            return isSuccessful;
        }

     
		/// <summary>
        /// Sets the payload data for this object
        /// </summary>
        /// <param name="payload"></param>
        /// <param name="isCopy"></param>
        /// <param name="sendNotifications">if true then the VTable notification may be sent, if false then notifications are surpressed.</param>
        /// <returns>Returns true if successful and false if not</returns>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
		{
			bool isSuccessful = true;

            // Payloads of any other type are rejected and leave this table unchanged.
            if (payload.Header.PayloadType == (UInt32)Constants.EPayloadType.VTable)
			{
				try
				{
                    // Suppression covers the whole parse, so the setters below raise no per-field
                    // events.
                    if (!sendNotifications)
                        _SendNotification = false;

                    UInt32 offset = 0;
                    // Reads the name sub-payload and advances offset past it, even when isCopy
                    // skips applying the name.
                    C1Packet.SPayload payloadName = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // With isCopy set, the current name is kept.
                    if (!isCopy)
                    {
                        Encoding ascii = Encoding.UTF8;
                        this.Name = ascii.GetString(payloadName.Payload);
                    }
                    // Scalars are read before the devices because each scalar setter rebuilds the
                    // device array. Out-of-range values are clamped by the setters, so a Count
                    // byte of 0 becomes 1.
                    this.Status = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    offset += sizeof(UInt32);
                    this.Count = payload.Payload[offset++];
                    this.AuthenticationPort = BitConverter.ToUInt16(payload.Payload, (int)offset);
                    offset += sizeof(UInt16);
					UInt32 deviceCount = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    offset += sizeof(UInt32);
					// every device occupies at least one byte of the remaining payload
					if (deviceCount > payload.Payload.Length - offset)
					{
						isSuccessful = false;
					}
					else
					{
						// Count and array are replaced together so they stay equal. A device that
						// fails to parse stops the loop and makes the result false.
						_VTableDeviceCount = deviceCount;
						_VTableDevice = new CVTableDevice[_VTableDeviceCount];
 						for (int i = 0; i < _VTableDeviceCount; i++)
						{
							C1Packet.SPayload payloadVTableDevice = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
							VTableDevice[i] = new CVTableDevice();
							// Each child device gets the same isCopy and notification settings.
							if (!VTableDevice[i].SetPayloadData(payloadVTableDevice, isCopy, sendNotifications))
							{
								isSuccessful = false;
								break;
							}
						}
					}

                    // After a suppressed parse, one "VTable" notification stands in for the
                    // per-field ones. With notifications on, no extra event is sent.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("VTable");
                    }
				}
				catch 
				{
					_SendNotification = true;
					isSuccessful = false;
				}
			}
			else
			{
				isSuccessful = false;
			}

			return isSuccessful;
		}
        #endregion

        #region Testing Methods
        /// <summary>
        /// Determines if a name is valid
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        protected bool IsValidName(String name)
        {
            bool isValid = true;

            // Empty names pass. Only null and names over 256 characters fail.
            if (name == null || name.Length < 0 || name.Length > 256)
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Determines if a status is valid
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        protected bool IsValidStatus(UInt32 status)
        {
            bool isValid = true;

            if (status < 0 || status > 4294967000)
            {
                isValid = false;
            }
            else if (((status - 0) % 1) != 0 && status != 4294967000)
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Determines if a count is valid
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected bool IsValidCount(byte count)
        {
            bool isValid = true;

            if (count < 1 || count > 255)
            {
                isValid = false;
            }
            else if (((count - 1) % 1) != 0 && count != 255)
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Determines if a authenticationport is valid
        /// </summary>
        /// <param name="authenticationport"></param>
        /// <returns></returns>
        protected bool IsValidAuthenticationPort(ushort authenticationport)
        {
            bool isValid = true;

            if (authenticationport < 0 || authenticationport > 65535)
            {
                isValid = false;
            }
            else if (((authenticationport - 0) % 1) != 0 && authenticationport != 65535)
            {
                isValid = false;
            }

            return isValid;
        }


		/// <summary>
		/// Resizes the VTableDevice array
		/// </summary>
		private void SetVTableDeviceArray()
		{
			// Every accepted scalar assignment calls this. Only the count survives, and each slot
			// gets a new default device.
			_VTableDevice = new CVTableDevice[_VTableDeviceCount];
 			for (int i = 0; i < _VTableDeviceCount; i++)
			{
				_VTableDevice[i] = new CVTableDevice();
			}
		}
		
		/// <summary>
		/// Determines if this instance is eqaul to the others instance.
		/// </summary>
		/// <param name="other"></param>
		/// <returns>Returns true if they are equal and false if not</returns>
		public bool VTableDeviceEquals(CVTableDevice[] other)
		{
			bool isEqual = true;
			// A null array or one of a different length is unequal. Two empty arrays are equal.
			if (other == null || _VTableDevice.Length != other.Length)
			{
				return false;
			}
			for (int i = 0; i < other.Length; i++)
			{
				// Stops at the first device that differs.
				isEqual = _VTableDevice[i].Equals(other[i]);
				if (!isEqual)
                {
					break;
                }
			}
			return isEqual;
		}
		#endregion
		
		#region Events
		#region PropertyChanged
		/// <summary>
		/// Occurs when at least once piece of data changes in this interface.
		/// </summary>
		public virtual event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Sends a notification via the PropertyChanged event that a piece of data was changed.
		/// </summary>
		/// <param name="name">Name of the data that was changed</param>
		protected virtual void OnPropertyChanged(string name)
		{
			// While _SendNotification is false, events are dropped, not queued.
			if (PropertyChanged != null && _SendNotification)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
        #endregion
        #endregion
	}
	#endregion
}
